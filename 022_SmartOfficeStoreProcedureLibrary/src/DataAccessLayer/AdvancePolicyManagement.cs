/*
 * Stores, reads and deletes advance policy rows in proll_AdvancePolicy for one tenant, using the
 * payroll query helpers of the DatabaseGlobal base class. AddUpdateAdvancePolicy first runs
 * validateCompany, which checks that a name is present and not used by another policy. It then
 * chooses an update or an insert from the AdvancePolicyId in the hashtable and writes a log entry
 * through LoggingDAL. The readers build AdvancePolicy objects from Select * results, and
 * DeleteAdvancePolicy refuses to remove a policy that active employees still reference. The
 * reading and deleting methods open the connection themselves and close it in a finally block, so
 * callers need not manage it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class AdvancePolicyManagement : DatabaseGlobal
    {
        /// <summary>
        /// Passes the tenant to DatabaseGlobal and keeps it with the session user, which
        /// AddUpdateAdvancePolicy hands to each LoggingDAL it creates.
        /// </summary>
        public AdvancePolicyManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The hashtable maps column names to values. An AdvancePolicyId above zero means update;
        /// zero, a missing key or a null value means insert, because Convert.ToInt32 gives 0 for
        /// null. A missing name comes back as a message, but a duplicate name surfaces as the
        /// exception thrown by validateCompany, which is not caught here.
        /// </summary>
        public string AddUpdateAdvancePolicy(Hashtable objHashtable, string FilterExpression)
        {
            LoggingDAL objinsertlog = new LoggingDAL(_tenantDbContext, objSessionSystemUser);
                // Validation must run before AdvancePolicyId is removed below, because
                // validateCompany reads that key to leave the policy's own row out of the
                // duplicate count.
                string ValidationStr = validateCompany(objHashtable);

                string SQlCommand = "";
                if (ValidationStr == "")
                {
                    if (Convert.ToInt32(objHashtable["AdvancePolicyId"]) > 0)
                    {
                        // The key is removed from the caller's own hashtable, so the caller sees
                        // the table changed afterwards; the only thing passed to pick the row to
                        // update is FilterExpression.
                        objHashtable.Remove("AdvancePolicyId");


                        SQlCommand = generateUpdateCommand("proll_AdvancePolicy", objHashtable, FilterExpression);
                        SmartOfficePayroll_ExecuteNonQuery(SQlCommand);

                        // AdvancePolicyName is known to be non-null here because validation
                        // passed, so ToString cannot fail; the trim applies only to the log text,
                        // not to the hashtable value.
                        objinsertlog.InserLog(" Advance Policy  updated  - " + objHashtable["AdvancePolicyName"].ToString().Trim(), "0", "0", "");
                        return "Advance Policy Update Successfully.";
                    }
                    else
                    {
                        // The id key is removed for inserts as well, so it is not among the
                        // hashtable entries given to generateInsertCommand.
                        objHashtable.Remove("AdvancePolicyId");
                        SQlCommand = generateInsertCommand("proll_AdvancePolicy", objHashtable);
                        SmartOfficePayroll_ExecuteNonQuery(SQlCommand);

                        objinsertlog.InserLog(" Advance Policy   Added  - " + objHashtable["AdvancePolicyName"].ToString().Trim(), "0", "0", "");
                        return "Advance Policy Saved Successfully.";
                    }
                }
                else
                {
                    return ValidationStr;
                }
        }
        /// <summary>
        /// An empty string means the data is acceptable, and AddUpdateAdvancePolicy treats it as
        /// success. A null or missing name (the Hashtable indexer gives null for a missing key)
        /// returns a message, while a duplicate name throws.
        /// </summary>
        public string validateCompany(Hashtable objHashtable)
        {
            if (objHashtable["AdvancePolicyName"] == null)
                return "Advance Policy Name Can Not be Null ";

            else
            {

                // Single quotes are doubled in both values before they go into the literals, so
                // Staff's Plan becomes 'Staff''s Plan'. Because the current id is excluded, a
                // policy with id 5 can be saved again under its own name: only other rows with
                // that name are counted.
                string sql = string.Format("Select count(*) from proll_AdvancePolicy where AdvancePolicyName='{0}' and  AdvancePolicyId<> '{1}'", objHashtable["AdvancePolicyName"].ToString().Replace("'", "''"), Convert.ToString(objHashtable["AdvancePolicyId"]).Replace("'", "''"));
                int count = Convert.ToInt32(SmartOfficePayroll_ExecuteScalarInt(sql));
                if (count > 0)
                {
                    throw new Exception("Advance Policy is already exists.");
                }
                return "";
            }
        }
       
        /// <summary>
        /// When no row has the id, a freshly constructed AdvancePolicy is returned unchanged.
        /// Unlike GetAdvancePolicy, every column except the id is checked for DBNull and replaced
        /// with an empty name or 0.
        /// </summary>
        public  AdvancePolicy GetGetAdvancePolicyDetails(int AdvancePolicyId)
        {

            AdvancePolicy objAdvancePolicy = new AdvancePolicy();
            try
            {
                OpenConnection();

                string SQL;

                SQL = string.Format(" Select * from proll_AdvancePolicy where AdvancePolicyId='{0}'", AdvancePolicyId);
                DataTable dt = SmartOfficePayroll_ReturnDataTable(SQL);
               
                foreach (DataRow dr in dt.Rows)
                {
                    // Every pass copies from Rows[0], so the object holds the values of the first
                    // returned row.
                    objAdvancePolicy.AdvancePolicyId = Convert.ToInt32(dt.Rows[0]["AdvancePolicyId"]);
                    objAdvancePolicy.AdvancePolicyName = dt.Rows[0]["AdvancePolicyName"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["AdvancePolicyName"]);
                    objAdvancePolicy.CompletedMonth = dt.Rows[0]["CompletedMonth"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["CompletedMonth"]);
                    objAdvancePolicy.MaxAdvanceNTimeGross = dt.Rows[0]["MaxAdvanceNTimeGross"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["MaxAdvanceNTimeGross"]);
                    objAdvancePolicy.IsAllowAdvanceIfRunningAdvance = dt.Rows[0]["IsAllowAdvanceIfRunningAdvance"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsAllowAdvanceIfRunningAdvance"]);
                    objAdvancePolicy.MaxEligibleAdvanceAmount = dt.Rows[0]["MaxEligibleAdvanceAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["MaxEligibleAdvanceAmount"]);
                    objAdvancePolicy.MaxNoOfInstallmentForAdvance = dt.Rows[0]["MaxNoOfInstallmentForAdvance"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["MaxNoOfInstallmentForAdvance"]);
                }
                dt.Dispose();
               
            }
            finally
            {
                CloseConnection();
            }
            
           
            return objAdvancePolicy;
        }
        /// <summary>
        /// Reads the same row as GetGetAdvancePolicyDetails but converts the columns directly. A
        /// NULL in any numeric column therefore makes Convert throw InvalidCastException, and an id
        /// or MaxAdvanceNTimeGross above 32767 makes ToInt16 throw OverflowException.
        /// </summary>
        public AdvancePolicy GetAdvancePolicy(int AdvancePolicyId)
        {

            AdvancePolicy objAdvancePolicy = new AdvancePolicy();
            try
            {
                OpenConnection();

                string SQL;

                SQL = string.Format(" Select * from proll_AdvancePolicy where AdvancePolicyId='{0}'", AdvancePolicyId);
                DataTable dt = SmartOfficePayroll_ReturnDataTable(SQL);
               
                foreach (DataRow dr in dt.Rows)
                {

                    objAdvancePolicy.AdvancePolicyId = Convert.ToInt16(dr["AdvancePolicyId"]);
                    objAdvancePolicy.AdvancePolicyName = dr["AdvancePolicyName"].ToString();
                    objAdvancePolicy.CompletedMonth = Convert.ToInt16(dr["CompletedMonth"]);
                    objAdvancePolicy.MaxAdvanceNTimeGross = Convert.ToInt16(dr["MaxAdvanceNTimeGross"]);
                    objAdvancePolicy.IsAllowAdvanceIfRunningAdvance = Convert.ToInt16(dr["IsAllowAdvanceIfRunningAdvance"]);
                    objAdvancePolicy.MaxEligibleAdvanceAmount = Convert.ToInt32(dr["MaxEligibleAdvanceAmount"]);
                    objAdvancePolicy.MaxNoOfInstallmentForAdvance = Convert.ToInt16(dr["MaxNoOfInstallmentForAdvance"]);
                }
            }
            finally
            {
                CloseConnection();
            }
            return objAdvancePolicy;
        }
        /// <summary>
        /// The query has no filter, so every policy row becomes one AdvancePolicy in the list; an
        /// empty table gives an empty list. Here MaxAdvanceNTimeGross is read with ToInt32, so it
        /// accepts values that GetAdvancePolicy would reject.
        /// </summary>
        public  List<AdvancePolicy> GetEmployeeAdvancePolicy()
        {
            List<AdvancePolicy> objAdvancePolicyList = new List<AdvancePolicy>();
            try
            {
                OpenConnection();

                string SQL;
                
                SQL = " Select * from proll_AdvancePolicy ";
                DataTable dt = SmartOfficePayroll_ReturnDataTable(SQL);
               
                foreach (DataRow dr in dt.Rows)
                {
                    AdvancePolicy objAdvancePolicy = new AdvancePolicy();

                    objAdvancePolicy.AdvancePolicyId = Convert.ToInt16(dr["AdvancePolicyId"]);
                    objAdvancePolicy.AdvancePolicyName = dr["AdvancePolicyName"].ToString();
                    objAdvancePolicy.CompletedMonth = Convert.ToInt16(dr["CompletedMonth"]);
                    objAdvancePolicy.MaxAdvanceNTimeGross = Convert.ToInt32(dr["MaxAdvanceNTimeGross"]);
                    objAdvancePolicy.IsAllowAdvanceIfRunningAdvance = Convert.ToInt16(dr["IsAllowAdvanceIfRunningAdvance"]);
                    objAdvancePolicy.MaxEligibleAdvanceAmount = Convert.ToInt32(dr["MaxEligibleAdvanceAmount"]);
                    objAdvancePolicy.MaxNoOfInstallmentForAdvance = Convert.ToInt16(dr["MaxNoOfInstallmentForAdvance"]);
                    objAdvancePolicyList.Add(objAdvancePolicy);
                }
            }
            finally
            {
                CloseConnection();
            }
            return objAdvancePolicyList;
        }
        /// <summary>
        /// Only employees with RecordStatus=1 that still point at the policy block the delete; rows
        /// with any other status do not. With 3 such employees it returns the message ending
        /// 'assigned to 3 Employees.', and that early return still passes through the finally block
        /// that closes the connection.
        /// </summary>
        public  string DeleteAdvancePolicy(int AdvancePolicyId)
        {
            try
            {
                OpenConnection();
                string SQL;

                SQL = "select count(*) FROM  Employees WHERE RecordStatus=1 and AdvancePolicyId = " + AdvancePolicyId.ToString();
                int count = SmartOfficePayroll_ExecuteScalarInt(SQL);
                if (count > 0)
                    return "Advance Policy cannot be deleted, Since it is already assigned to " + count.ToString() + " Employees.";


                SQL = "DELETE FROM  proll_AdvancePolicy WHERE AdvancePolicyId = " + AdvancePolicyId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(SQL);
            }
            finally
            {
                CloseConnection();
            }
            // This success message is reached only after the DELETE has run without throwing.
            return "Advance Policy Deleted Successfully.";
        }
    }


}
