/*
 * Manages expense policies in Proll_ExpensePolicy together with their per-sub-category limits in
 * ExpensePolicy_SubCategory. Saving checks that the name is unique, inserts or renames the policy,
 * reads its id back by name, then deletes and reinserts all its limit rows. GetExpensePolicy loads
 * a policy with its assigned sub-categories, and GetExpensePolicyWithExpenseSubCategory can then
 * pad that list with every unassigned sub-category. Listing builds a comma-joined name string per
 * policy, and deletion is refused while employees with RecordStatus 1 still reference the policy.
 * Each method opens the base-class connection and closes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;

using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ExpensePolicyManagement:DatabaseGlobal
    {
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        public ExpensePolicyManagement(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Doubles single quotes so names can be embedded in quoted SQL literals; a null name stays
        /// null and concatenates as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Throws when another policy already has the name; returns the same success message for
        /// new and existing policies.
        /// </summary>
        public string AddUpdateExpensePolicy(SmartOfficeStoreProcedureLibrary.Models.ExpensePolicy objExpensePolicy)
        {
            try
            {
                OpenConnection();
                string strquery;
                string policyName = EscapeSql(objExpensePolicy.ExpensePolicyName);
                // The id filter excludes the policy itself, so saving policy 4 under its own name
                // counts 0 and passes, while a different policy holding the name makes the count 1
                // and stops the save.
                strquery = "Select count(*) from Proll_ExpensePolicy where ExpensePolicyName='" + policyName + "' and ExpensePolicyId<>" + objExpensePolicy.ExpensePolicyId;
                int cnt = SmartOfficePayroll_ExecuteScalarInt(strquery, "");
                if (cnt > 0)
                    throw new Exception("ExpensePolicy is already exists.");

                // An id of 0 means a new policy; any other id renames that existing row.
                if (objExpensePolicy.ExpensePolicyId == 0)
                    strquery = " INSERT INTO Proll_ExpensePolicy (ExpensePolicyName)  " +
                      "Values ( '" + policyName + "')";
                else
                    strquery = "Update Proll_ExpensePolicy set ExpensePolicyName='" + policyName + "' where ExpensePolicyId=" + objExpensePolicy.ExpensePolicyId;

                SmartOfficePayroll_ExecuteNonQuery(strquery, "");

                // The id is read back by name, which the duplicate check keeps unique, so a newly
                // inserted policy gets its database-assigned id here before the child rows are
                // written.
                strquery = "select ExpensePolicyId from Proll_ExpensePolicy where ExpensePolicyName='" + policyName + "'";
                objExpensePolicy.ExpensePolicyId = SmartOfficePayroll_ExecuteScalarInt(strquery, "");


                // Limit rows are rebuilt from scratch: all existing rows are removed, then one row
                // is inserted per list item, so items dropped from the list disappear.
                strquery = "Delete from ExpensePolicy_SubCategory where ExpensePolicyId=" + objExpensePolicy.ExpensePolicyId;
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");

                // Every list entry is inserted whatever its IsIncluded value; a null list throws
                // here after the policy row has already been written.
                foreach(ExpensePolicy_SubCategory obj in objExpensePolicy.ExpensePolicy_SubCategoryList)
                {
                    strquery = " INSERT INTO ExpensePolicy_SubCategory (ExpensePolicyId,ExpenseSubCategoryId,PerInstanceLimit,PerMonthLimit)  " +
                      "Values ( '" + objExpensePolicy.ExpensePolicyId.ToString() + "','" + obj.ExpenseSubCategoryId + "','" + obj.PerInstanceLimit + "','" + obj.PerMonthLimit + "')";
                    SmartOfficePayroll_ExecuteNonQuery(strquery, "");
                }

               
                return "Expense Policy Added Successfully.";
            }
            finally
            {
                CloseConnection();
            }

        }
        /// <summary>
        /// With no policy for the id, the object comes back as constructed, with neither its id nor
        /// its sub-category list set; a found policy gets only its assigned sub-categories, each
        /// marked IsIncluded true.
        /// </summary>
        public ExpensePolicy GetExpensePolicy(int ExpensePolicyId)
        {
            DataSet ds = new DataSet();
            ExpensePolicy ObjExpensePolicy = new ExpensePolicy();
            try
            {
                OpenConnection();
                 
                string strquery = " Select ExpensePolicyName from Proll_ExpensePolicy  " +
                             " WHERE  ExpensePolicyId = " + ExpensePolicyId;
                SmartOfficePayroll_FillDataset(strquery, "", ds, "");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ObjExpensePolicy.ExpensePolicyId = ExpensePolicyId;
                    ObjExpensePolicy.ExpensePolicyName = Convert.ToString(ds.Tables[0].Rows[0]["ExpensePolicyName"]);

                    ObjExpensePolicy.ExpensePolicy_SubCategoryList = new List<ExpensePolicy_SubCategory>();
                    strquery = " Select ExpensePolicy_SubCategory.*,ExpenseSubCategory from ExpensePolicy_SubCategory inner join PRoll_ExpenseSubCategory on ExpensePolicy_SubCategory.ExpenseSubCategoryId=PRoll_ExpenseSubCategory.ExpenseSubCategoryId " +
                        " where ExpensePolicyId=" + ObjExpensePolicy.ExpensePolicyId;
                   DataTable dt = SmartOfficePayroll_ReturnDataTable(strquery, "");
                    foreach (DataRow dr in dt.Rows)
                    {
                        ExpensePolicy_SubCategory objSubCategory = new ExpensePolicy_SubCategory();
                        // Ids go through Convert.ToInt16, which throws once a value exceeds 32767;
                        // limits are read as 64-bit values.
                        objSubCategory.ExpensePolicy_SubCategoryId = Convert.ToInt16(dr["ExpensePolicy_SubCategoryId"]);
                        objSubCategory.ExpenseSubCategoryId = Convert.ToInt16(dr["ExpenseSubCategoryId"]);
                        objSubCategory.ExpenseSubCategory = Convert.ToString(dr["ExpenseSubCategory"]);
                        objSubCategory.PerInstanceLimit= Convert.ToInt64(dr["PerInstanceLimit"]);
                        objSubCategory.PerMonthLimit = Convert.ToInt64(dr["PerMonthLimit"]);
                        objSubCategory.IsIncluded = true;
                        ObjExpensePolicy.ExpensePolicy_SubCategoryList.Add(objSubCategory);
                    }
                }
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ObjExpensePolicy;
        }
        /// <summary>
        /// Pads the list with every sub-category it lacks, at limits 0 and IsIncluded false; e.g. a
        /// list holding ids 2 and 5 against a table holding 1, 2 and 5 gains an entry for 1. The
        /// list must already be non-null, as GetExpensePolicy leaves it for a found policy.
        /// </summary>
        public ExpensePolicy GetExpensePolicyWithExpenseSubCategory(ExpensePolicy objExpensePolicy)
        {
            try
            {
                OpenConnection();

                string strquery = "Select * from Proll_ExpenseSubCategory";
                DataTable dt = SmartOfficePayroll_ReturnDataTable(strquery, "");
                foreach (DataRow dr in dt.Rows)
                {
                    int ExpenseSubCategoryId = Convert.ToInt16(dr["ExpenseSubCategoryId"]);
                    string ExpenseSubCategory = Convert.ToString(dr["ExpenseSubCategory"]);
                    if (objExpensePolicy.ExpensePolicy_SubCategoryList.Any(obj => obj.ExpenseSubCategoryId == ExpenseSubCategoryId) == false)
                    {
                        ExpensePolicy_SubCategory objSubCategory = new ExpensePolicy_SubCategory();
                        objSubCategory.ExpenseSubCategoryId = ExpenseSubCategoryId;
                        objSubCategory.ExpenseSubCategory = ExpenseSubCategory;
                        objSubCategory.PerInstanceLimit = 0;
                        objSubCategory.PerMonthLimit = 0;
                        objSubCategory.IsIncluded = false;
                        objExpensePolicy.ExpensePolicy_SubCategoryList.Add(objSubCategory);
                    }
                }
             }
            finally
            {
                CloseConnection();
            }
            return objExpensePolicy;
        }
        /// <summary>
        /// Runs one extra query per policy to collect its sub-category names.
        /// </summary>
        public List<ExpensePolicy> GetEmployeeExpensePolicy()
        {
            List<ExpensePolicy> objEPList = new List<ExpensePolicy>();
            try
            {
                OpenConnection();

                    

                    string strquery = " Select * from Proll_ExpensePolicy";
                    DataTable dt = SmartOfficePayroll_ReturnDataTable(strquery, "");
                    foreach (DataRow dr in dt.Rows)
                    {
                        ExpensePolicy objEp = new ExpensePolicy();
                        objEp.ExpensePolicyId = Convert.ToInt16(dr["ExpensePolicyId"]);
                        objEp.ExpensePolicyName = Convert.ToString(dr["ExpensePolicyName"]);
                        objEp.ExpensePolicy_SubCategoryList = new List<ExpensePolicy_SubCategory>();

                        strquery = " Select ExpensePolicy_SubCategory.*,ExpenseSubCategory from ExpensePolicy_SubCategory inner join PRoll_ExpenseSubCategory on ExpensePolicy_SubCategory.ExpenseSubCategoryId=PRoll_ExpenseSubCategory.ExpenseSubCategoryId " +
                     " where ExpensePolicyId=" + objEp.ExpensePolicyId;

                        DataTable dtSubCategory = SmartOfficePayroll_ReturnDataTable(strquery, "");
                        // Each name is followed by a comma, so Travel and Meals give Travel,Meals,
                        // and a policy without sub-categories gets an empty string.
                        string Subcategories = "";
                        foreach (DataRow drSubCategory in dtSubCategory.Rows)
                            Subcategories = Subcategories + drSubCategory["ExpenseSubCategory"]?.ToString()+",";
                        objEp.ExpensePolicy_SubCateGoryItems = Subcategories;

                        objEPList.Add(objEp);
                    }
                }
            
            finally
            {
                CloseConnection();
            }
            return objEPList;
        }
        /// <summary>
        /// Returns a refusal message rather than throwing while the policy is in use, e.g. three
        /// such employees give "...assigned to 3 Employees."
        /// </summary>
        public string DeleteExpensePolicy(int ExpensePolicyId)
        {
            try
            {
                OpenConnection();
                string strquery = "select count(*) FROM  Employees WHERE RecordStatus=1 and ExpensePolicyId = " + ExpensePolicyId;
                int cnt= SmartOfficePayroll_ExecuteScalarInt(strquery, "");
                if (cnt > 0)
                    return "ExpensePolicy cannot be deleted, Since it is already assigned to " + cnt + " Employees.";
               // The policy row is deleted first, then its limit rows, as two separate statements.
               strquery = "DELETE FROM  Proll_ExpensePolicy WHERE ExpensePolicyId = " + ExpensePolicyId;
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");
                strquery = " DELETE FROM  ExpensePolicy_SubCategory WHERE ExpensePolicyId = " + ExpensePolicyId;
                SmartOfficePayroll_ExecuteNonQuery(strquery, "");
            }

            finally
            {

                CloseConnection();
            }
            return "Expense Policy Deleted Successfully.";

        }

    }
}
