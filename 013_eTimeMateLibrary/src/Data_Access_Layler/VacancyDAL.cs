/*
 * Validates, saves, deletes and loads rows of the Vacancies table by building SQL text for the
 * DatabaseGlobal helpers. AddorEditVacancy runs validateVacancy and then updates when VacancyId is
 * above zero, or inserts otherwise. DeleteVacancy refuses to remove a vacancy that rows in
 * Candidates refer to. GetVacancyDetails copies one row into a Vacancy.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class VacancyDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        #endregion Variable Declration

        #region Constructor

        public VacancyDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        #endregion Constructor

        #region Vacancy Details

        public string AddorEditVacancy(Hashtable objHashtable, string FilterExpression)
        {
            // Validation reads VacancyId for its duplicate check, so it must come before the key
            // is removed.
            string msg = validateVacancy(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // A missing id becomes 0 and inserts, while a non-numeric id throws before any
                // write.
                if (Convert.ToInt32(objHashtable["VacancyId"]) > 0)
                {
                    // The key is dropped from the caller's hashtable so it is not a generated
                    // column. FilterExpression picks the row to update.
                    objHashtable.Remove("VacancyId");
                    cmdstrsave = generateUpdateCommand("Vacancies", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Vacancy Updated Successfully.";
                }
                else
                {
                    objHashtable.Remove("VacancyId");
                    cmdstrsave = generateInsertCommand("Vacancies", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Vacancy Added Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        public string validateVacancy(Hashtable objHashtable)
        {
            string msg = "";
            // Checks run in order and return the first message: name empty, name over 50 trimmed
            // characters, position count empty, position count not numeric, then duplicate name. A
            // missing key throws on ToString.
            if (objHashtable["VacancyName"].ToString().Trim() == "")
            {
                return "Please enter the Vacancy name.";
            }
            if (objHashtable["VacancyName"].ToString().Trim().Length > 50)
            {
                return "Please enter the Vacancy name with less than 50 character.";
            }
            if (objHashtable["NumberOfPosition"].ToString().Trim() == "")
            {
                return "Please enter the NumberOfPosition.";
            }
            // Runs only after the empty check, so an empty string is reported as missing rather
            // than as not numeric.
            if (!CommonFunction.IsValidNumeric(objHashtable["NumberOfPosition"].ToString()))
            {
                return "Please enter the NumberOfPosition as numric value.";
            }
            // Leaving out the current id lets an edited vacancy keep its name, while a new one
            // with id 0 is compared against all rows.
            string strisexists = "SELECT Count(*) from Vacancies where VacancyName='" + MySqlHelper.EscapeString(objHashtable["VacancyName"].ToString()) + "' and VacancyId<>" + Convert.ToInt32(objHashtable["VacancyId"]).ToString();
            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "Vacancy Name is already exists";
            }
            return msg;
        }

        public string DeleteVacancy(int VacancyId)
        {
            string strisexists = "SELECT Count(*) from Candidates where VacancyId=" + VacancyId;
            string cmdstrDelete = "Delete from Vacancies where VacancyId=" + VacancyId;
            
            // Any candidate linked to this vacancy blocks the delete, and the vacancy row is left
            // untouched.
            if (Convert.ToInt32(eTime_ExecuteScalar(strisexists)) > 0)
            {
                return "Candidates exists in this Vacancy, You can not delete";
            }
            eTime_ExecuteNonQuery(cmdstrDelete);
            return "Vacancy Deleted Successfully.";
        }
        public Vacancy GetVacancyDetails(int VacancyId)
        {
            Vacancy objVacancy = new Vacancy();
            string cmdstrSearch = "select * from Vacancies where VacancyId=" + VacancyId.ToString();
            DataTable dtfillData = eTime_ReturnDataTable(cmdstrSearch);
            // All seven fields, including VacancyId, come from the first matching row. With no
            // match the new Vacancy is returned with its default values.
            if (dtfillData.Rows.Count > 0)
            {
                objVacancy.Description = dtfillData.Rows[0]["Description"].ToString();
                objVacancy.HiringManagerId = Convert.ToInt32(dtfillData.Rows[0]["HiringManagerId"]);
                objVacancy.IsActive = Convert.ToInt32(dtfillData.Rows[0]["IsActive"]);
                objVacancy.JobTitleId = Convert.ToInt32(dtfillData.Rows[0]["JobTitleId"]);
                objVacancy.NumberOfPosition = Convert.ToInt32(dtfillData.Rows[0]["NumberOfPosition"]);
                objVacancy.VacancyId = Convert.ToInt32(dtfillData.Rows[0]["VacancyId"]);
                objVacancy.VacancyName = dtfillData.Rows[0]["VacancyName"].ToString();
            }
            dtfillData.Dispose();
            return objVacancy;
        }


        #endregion Vacancy Details
    }
}
