/*
 * Saves and loads branch rows, checking a branch's name and code before anything is written.
 * AddorEditBranch calls validateBranch first and returns its message as it is when that message is
 * not empty, so a failed check writes no row and no log entry. A successful save runs one
 * parameterized insert or update. It then records a log line through the LoggingDAL built in the
 * constructor with the same tenant and user. GetBranchDetails maps the single row for an id onto a
 * Branch object.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Branches (table Branch), written from its caller 006 AddEditBranchDetails, in the form of
    /// ZoneDAL: save (insert when FilterExpression is empty, else update) and load one branch.
    /// </summary>
    public class BranchDAL : DatabaseGlobal
    {
        private readonly SystemUser objSessionSystemUser;
        /// <summary>
        /// Created once per BranchDAL, so every save logs against the tenant and user this instance
        /// was built with.
        /// </summary>
        private LoggingDAL objLoggingManagement;

        public BranchDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        public string AddorEditBranch(Hashtable objHashtable, string FilterExpression)
        {
            string msg = validateBranch(objHashtable);
            if (msg != "")
            {
                return msg;
            }
            // A missing BranchId converts to 0, which sends the save down the insert path.
            int BranchId = Convert.ToInt32(objHashtable["BranchId"]);
            // Code and name can be read with ToString because validateBranch has already turned
            // away null or blank values. Address and description go through Convert.ToString, so a
            // missing value becomes an empty string, and a missing ZoneId becomes 0.
            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@BranchCode", objHashtable["BranchCode"].ToString().Trim()),
                new SqlParameter("@BranchName", objHashtable["BranchName"].ToString().Trim()),
                new SqlParameter("@BranchAddress", Convert.ToString(objHashtable["BranchAddress"])),
                new SqlParameter("@BranchDescription", Convert.ToString(objHashtable["BranchDescription"])),
                new SqlParameter("@ZoneId", Convert.ToInt32(objHashtable["ZoneId"]))
            };
            // Both conditions are needed for an update: an id of 5 with an empty FilterExpression
            // still inserts a new row. FilterExpression only picks the path and is not part of the
            // SQL, where BranchId alone selects the row to change.
            if (BranchId > 0 && FilterExpression != "")
            {
                parameters.Add(new SqlParameter("@BranchId", BranchId));
                eTime_ExecuteNonQueryWithTryCatch("update Branch set BranchCode=@BranchCode, BranchName=@BranchName, BranchAddress=@BranchAddress, BranchDescription=@BranchDescription, ZoneId=@ZoneId where BranchId=@BranchId", parameters);
                objLoggingManagement.InserLog(" Branch  updated  - " + objHashtable["BranchCode"].ToString().Trim(), "0", "0", "");
            }
            else
            {
                eTime_ExecuteNonQueryWithTryCatch("insert into Branch(BranchCode, BranchName, BranchAddress, BranchDescription, ZoneId) values(@BranchCode, @BranchName, @BranchAddress, @BranchDescription, @ZoneId)", parameters);
                objLoggingManagement.InserLog(" Branch  Added  - " + objHashtable["BranchCode"].ToString().Trim(), "0", "0", "");
            }
            // The same message is returned for an insert and an update.
            return "Branch Saved Successfully.";
        }

        /// <summary>
        /// Returns "" when the branch passes, else the first failing message; the name is checked
        /// before the code.
        /// </summary>
        private string validateBranch(Hashtable objHashtable)
        {
            string BranchCode = Convert.ToString(objHashtable["BranchCode"]).Trim();
            if (Convert.ToString(objHashtable["BranchName"]).Trim() == "")
            {
                return "Please enter the Branch name.";
            }
            if (BranchCode == "")
            {
                return "Please enter the Branch Code.";
            }
            // Loads every other branch and compares codes in memory, trimmed and ignoring case, so
            // an existing "br01 " blocks a new "BR01". Leaving out the branch's own id lets an
            // edited branch keep its code.
            DataTable dtBranch = eTime_ReturnDataTable("select BranchId, BranchCode from Branch where BranchId<>" + Convert.ToInt32(objHashtable["BranchId"]).ToString());
            foreach (DataRow dr in dtBranch.Rows)
            {
                if (string.Equals(Convert.ToString(dr["BranchCode"]).Trim(), BranchCode, StringComparison.OrdinalIgnoreCase))
                {
                    return "Branch Code is already exists";
                }
            }
            return "";
        }

        public Branch GetBranchDetails(int BranchId)
        {
            Branch objBranch = new Branch();
            DataTable dtfillData = eTime_ReturnDataTable("select * from Branch where BranchId=" + BranchId.ToString());
            // When no row matches, the Branch comes back with its default values.
            if (dtfillData.Rows.Count > 0)
            {
                DataRow dr = dtfillData.Rows[0];
                objBranch.BranchId = Convert.ToInt32(dr["BranchId"]);
                objBranch.BranchCode = dr["BranchCode"].ToString();
                objBranch.BranchName = dr["BranchName"].ToString();
                objBranch.BranchAddress = dr["BranchAddress"].ToString();
                objBranch.BranchDescription = dr["BranchDescription"].ToString();
                // ZoneId is the only column with a null check; the text columns turn DBNull into
                // "" through ToString.
                objBranch.ZoneId = dr["ZoneId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ZoneId"]);
            }
            dtfillData.Dispose();
            return objBranch;
        }
    }
}
