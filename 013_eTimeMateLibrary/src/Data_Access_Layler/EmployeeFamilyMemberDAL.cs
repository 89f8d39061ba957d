/*
 * Saves, deletes and reads rows of the EmployeeFamilyMember table in the tenant database through
 * query helpers inherited from DatabaseGlobal. A save picks update or insert from the
 * EmployeeFamilyMemberId in the passed Hashtable, removes that key and runs the generated command.
 * It then writes a log entry tagged with the employee's id. No validation runs before writing. A
 * read maps one row onto an EmployeeFamilyMember object.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class EmployeeFamilyMemberDAL : eTimeMate.DatabaseGlobal
    {
        LoggingDAL objLoggingManagement;
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        public EmployeeFamilyMemberDAL(TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }
        /// <summary>
        /// FilterExpression selects the row on the update path and is ignored on insert; an id that
        /// is missing or null converts to 0 and inserts. The caller's Hashtable loses
        /// EmployeeFamilyMemberId, and it must hold EmployeeId because both log calls read it.
        /// </summary>
        public string AddorEditEmployeeFamilyMember(Hashtable objHashtable, string FilterExpression)
        {
            string Qry = "";
            if (Convert.ToInt32(objHashtable["EmployeeFamilyMemberId"]) > 0)
            {
                objHashtable.Remove("EmployeeFamilyMemberId");
                Qry = generateUpdateCommand("EmployeeFamilyMember", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(Qry);
                objLoggingManagement.InserLog("Modified EmployeeFamilyMember for  -" + objHashtable["EmployeeId"].ToString(), objHashtable["EmployeeId"].ToString(), "0", "");
                return "EmployeeFamilyMember Saved Successfully.";
            }
            else
            {
                objHashtable.Remove("EmployeeFamilyMemberId");
                Qry = generateInsertCommand("EmployeeFamilyMember", objHashtable);
                eTime_ExecuteNonQuery(Qry);
                objLoggingManagement.InserLog("Added New  EmployeeFamilyMember for  -" + objHashtable["EmployeeId"].ToString(), objHashtable["EmployeeId"].ToString(), "0", "");
                return "EmployeeFamilyMember Saved Successfully.";
            }
        }

        public string DeleteEmployeeFamilyMember(int EmployeeFamilyMemberId)
        {
            // Removes the row outright rather than flagging it inactive. The success message is
            // returned whatever the number of rows affected, and the log entry carries no id.
            string Qry = "Delete from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();
             eTime_ExecuteNonQuery(Qry);
            objLoggingManagement.InserLog("Deleted  EmployeeFamilyMember ", "0", "0", "");
            return "EmployeeFamilyMember Deleted Successfully.";


        }


        /// <summary>
        /// An unknown id returns a new, unfilled object.
        /// </summary>
        public eTimeMate_Library.ClassObj.EmployeeFamilyMember GetEmployeeFamilyMemberDetails(int EmployeeFamilyMemberId)
        {
            eTimeMate_Library.ClassObj.EmployeeFamilyMember objEmployeeFamilyMember = new eTimeMate_Library.ClassObj.EmployeeFamilyMember();
            string Qry = "select * from EmployeeFamilyMember where EmployeeFamilyMemberId=" + EmployeeFamilyMemberId.ToString();
            DataTable dt1 = eTime_ReturnDataTable(Qry);
            if (dt1.Rows.Count > 0)
            {
                // Integer columns must be non-NULL. For the columns read through ToString, a NULL
                // becomes an empty string that Convert.ToInt32 rejects. IsDependent is converted
                // directly, and Convert.ToInt32 rejects DBNull as well.
                objEmployeeFamilyMember.EmployeeFamilyMemberId = Convert.ToInt32(dt1.Rows[0]["EmployeeFamilyMemberId"].ToString());
                objEmployeeFamilyMember.EmployeeId = Convert.ToInt32(dt1.Rows[0]["EmployeeId"].ToString());
                objEmployeeFamilyMember.Name = dt1.Rows[0]["Name"].ToString();
                objEmployeeFamilyMember.IsNominated = Convert.ToInt32(dt1.Rows[0]["IsNominated"].ToString());
                objEmployeeFamilyMember.DateOfBirth = dt1.Rows[0]["DateOfBirth"].ToString();
                objEmployeeFamilyMember.Nationality = dt1.Rows[0]["Nationality"].ToString();
                objEmployeeFamilyMember.Gender = dt1.Rows[0]["Gender"].ToString();
                objEmployeeFamilyMember.BloodGroup = dt1.Rows[0]["BloodGroup"].ToString();
                objEmployeeFamilyMember.Profession = dt1.Rows[0]["Profession"].ToString();
                objEmployeeFamilyMember.Relationship = dt1.Rows[0]["Relationship"].ToString();
                objEmployeeFamilyMember.IsDependent = Convert.ToInt32(dt1.Rows[0]["IsDependent"]);
                objEmployeeFamilyMember.IsCoveredUnderMediclaim = Convert.ToInt32(dt1.Rows[0]["IsCoveredUnderMediclaim"].ToString());
                objEmployeeFamilyMember.MedicalHistory = dt1.Rows[0]["MedicalHistory"].ToString();
            }
            dt1.Dispose();
            return objEmployeeFamilyMember;
        }
    }
}
