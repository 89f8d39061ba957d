/*
 * Adds, updates, deletes and loads candidate rows, and also reads and writes a few onboarding and
 * help desk tables. The save path validates first. It then builds an insert or update command from
 * the caller's key/value table, after taking the id key out of it. Deletes, loads and the
 * onboarding lookups and inserts go through parameterized helpers, with the id or name bound as a
 * parameter. No method here logs its changes.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data access for candidates (table Candidates), for the onboarding key results and
    /// objectives that are imported from files, and for the help desk categories.
    /// </summary>
    public class CandidateDAL : DatabaseGlobal
    {
        #region Variable Declration

        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        #endregion Variable Declration

        #region Constructor

        public CandidateDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        #endregion Constructor

        #region Candidate Details

        /// <summary>
        /// Adds the candidate when CandidateId is 0, otherwise updates the rows that
        /// FilterExpression selects. Returns the message to show.
        /// </summary>
        public string AddorEditCandidate(Hashtable objHashtable, string FilterExpression)
        {
            // Validation runs before the id is read, so a blank name returns its message with
            // nothing written and the hashtable left as it was.
            string msg = validateCandidate(objHashtable);
            string cmdstrsave = "";
            if (msg == "")
            {
                // A missing, zero or negative CandidateId goes to the insert branch.
                if (Convert.ToInt32(objHashtable["CandidateId"]) > 0)
                {
                    // Removing the id also changes the caller's Hashtable, since the same object
                    // is passed in; after this call it no longer holds CandidateId. The key is
                    // dropped before the command is generated, so it is not among the values
                    // handed to generateUpdateCommand.
                    objHashtable.Remove("CandidateId");
                    cmdstrsave = generateUpdateCommand("Candidates", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Candidate Updated Successfully.";
                }
                else
                {
                    // The id is dropped here too, so it is not among the values handed to
                    // generateInsertCommand.
                    objHashtable.Remove("CandidateId");
                    cmdstrsave = generateInsertCommand("Candidates", objHashtable);
                    eTime_ExecuteNonQuery(cmdstrsave);
                    return "Candidate Added Successfully.";
                }
            }
            else
            {
                return msg;
            }
        }

        /// <summary>
        /// Only the name is required; a missing key reads as "" through Convert.ToString and fails
        /// the check.
        /// </summary>
        public string validateCandidate(Hashtable objHashtable)
        {
            if (Convert.ToString(objHashtable["CandidateName"]).Trim() == "")
            {
                return "Please enter the Candidate name.";
            }
            return "";
        }

        public string DeleteCandidate(int CandidateId)
        {
            // The delete checks no dependent rows and returns the success text whether or not a
            // row matched.
            eTime_ExecuteNonQuery_Parameterize("Delete from Candidates where CandidateId=@CandidateId", "", ("@CandidateId", CandidateId));
            return "Candidate Deleted Successfully.";
        }

        public Candidate GetCandidateDetails(int CandidateId)
        {
            Candidate objCandidate = new Candidate();
            // When no row matches, the Candidate keeps its default values.
            DataTable dtfillData = eTime_ExecuteDataTable_Parameterize("select * from Candidates where CandidateId=@CandidateId", "", ("@CandidateId", CandidateId));
            if (dtfillData.Rows.Count > 0)
            {
                DataRow dr = dtfillData.Rows[0];
                objCandidate.CandidateId = Convert.ToInt32(dr["CandidateId"]);
                objCandidate.CandidateName = dr["CandidateName"].ToString();
                objCandidate.CandidateStatus = dr["CandidateStatus"].ToString();
                objCandidate.Address = dr["Address"].ToString();
                objCandidate.City = dr["City"].ToString();
                objCandidate.State = dr["State"].ToString();
                objCandidate.ZipCode = dr["ZipCode"].ToString();
                objCandidate.Country = dr["Country"].ToString();
                objCandidate.MobileNumber = dr["MobileNumber"].ToString();
                objCandidate.eMail = dr["eMail"].ToString();
                objCandidate.Keywords = dr["Keywords"].ToString();
                objCandidate.Comment = dr["Comment"].ToString();
                // The text columns turn DBNull into "" through ToString, but DateOfApplication and
                // VacancyId are converted directly, and Convert throws on DBNull, so these two
                // columns need values.
                objCandidate.DateOfApplication = Convert.ToDateTime(dr["DateOfApplication"]);
                objCandidate.MaritialStatus = dr["MaritialStatus"].ToString();
                objCandidate.VacancyId = Convert.ToInt32(dr["VacancyId"]);
            }
            dtfillData.Dispose();
            return objCandidate;
        }

        #endregion Candidate Details

        #region Onboarding

        /// <summary>
        /// The id of the unit with this name (table Onboarding_Unit), or 0 when there is none.
        /// </summary>
        public int GetUnitId(string UnitName)
        {
            // A null name is looked up as "", and surrounding spaces are trimmed before the match.
            return eTime_ExecuteScalarInt_Parameterize("select UnitId from Onboarding_Unit where UnitName=@UnitName", "", ("@UnitName", (UnitName ?? "").Trim()));
        }

        public void Add_Onboarding_keyresult(Onboarding_keyresult objOnboarding_keyresult)
        {
            // Null text fields are stored as empty strings; UnitId and TargetToAchieved are
            // written as given.
            eTime_ExecuteNonQuery_Parameterize("Insert into Onboarding_keyresult(KeyResultName,KeyResult,UnitId,TargetToAchieved) values(@KeyResultName,@KeyResult,@UnitId,@TargetToAchieved)", "",
                ("@KeyResultName", objOnboarding_keyresult.KeyResultName ?? ""),
                ("@KeyResult", objOnboarding_keyresult.KeyResult ?? ""),
                ("@UnitId", objOnboarding_keyresult.UnitId),
                ("@TargetToAchieved", objOnboarding_keyresult.TargetToAchieved));
        }

        public void AddOnboarding_Onboarding_objective(Onboarding_objective objOnboarding_objective)
        {
            // A null name or description is written as an empty string.
            eTime_ExecuteNonQuery_Parameterize("Insert into Onboarding_objective(ObjectiveName,ObjectiveDescription) values(@ObjectiveName,@ObjectiveDescription)", "",
                ("@ObjectiveName", objOnboarding_objective.ObjectiveName ?? ""),
                ("@ObjectiveDescription", objOnboarding_objective.ObjectiveDescription ?? ""));
        }

        /// <summary>
        /// The days after which an open ticket of this help desk category is escalated; 0 when
        /// the category has none.
        /// </summary>
        public int GetEscalateAfterDays(int HelpDeskCategoryId, string AccountName = "")
        {
            // AccountName is passed on to the helper unchanged; its default "" is the value every
            // other call in this class passes.
            return eTime_ExecuteScalarInt_Parameterize("select EscalateAfterDays from Onboarding_HelpdeskCategory where HelpDeskCategoryId=@HelpDeskCategoryId", AccountName, ("@HelpDeskCategoryId", HelpDeskCategoryId));
        }

        #endregion Onboarding
    }
}
