/*
 * Manages the PRoll_ExpenseSubCategory table, where each row carries the ExpenseCategoryId of a
 * row in PRoll_ExpenseCategory. Before adding or updating, the proposed name is checked by
 * IsValidateName against the salary head, additional deduction, additional earning and advance
 * tables. If a match is found, the write is skipped and the message is returned; otherwise the
 * write runs and an empty string comes back. As in the other managers, each public call opens the
 * inherited connection, builds SQL text with EscapeSql for text values and closes the connection
 * in finally. Reads either map one row, using defaults for null columns, or join to
 * PRoll_ExpenseCategory to add ExpenseName to list results.
 */
using eTimeMate_Library;
using System;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ExpenseSubCategoryManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Hands the tenant to the DatabaseGlobal base and keeps the session user. An
        /// AuditLogManagement is built from the same tenant and user.
        /// </summary>
        public ExpenseSubCategoryManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {

            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;

            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside its '...' literal; for example,
        /// Men's Travel becomes Men''s Travel. A null input returns null, which turns into an empty
        /// literal when concatenated.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Returns an empty string on success or the message from IsValidateName. The early return
        /// inside try still runs the finally, so the connection is closed in both cases.
        /// </summary>
        public String AddExpenseSubCategory(ExpenseSubCategoryMaster objExpenseSubCategory)
        {

            try
            {
                OpenConnection();

                // check duplicate Name with Salary Head.
               string Name = IsValidateName(objExpenseSubCategory.ExpenseSubCategory);
               // A non-blank message means a clash was found, so nothing is inserted and the
               // message is passed back to the caller.
               if (!String.IsNullOrWhiteSpace(Name))
                    return Name;

                // IsShowInPayslip is written as 1 or 0 through Convert.ToInt16. IsActive,
                // IsPaidInSalary and JVID are written with ToString, so the two booleans appear as
                // True or False text inside quotes.
                string Query = "INSERT INTO PRoll_ExpenseSubCategory (ExpenseCategoryId, IsActive, ExpenseSubCategory,Remarks,ExpenseType,IsShowInPayslip,IsPaidInSalary,JVID)" +
                               " Values (" + objExpenseSubCategory.ExpenseCategoryId.ToString() + ", '" + objExpenseSubCategory.IsActive.ToString() +
                               "', '" + EscapeSql(objExpenseSubCategory.ExpenseSubCategory) + "','" + EscapeSql(objExpenseSubCategory.Remarks) + "','" + EscapeSql(objExpenseSubCategory.ExpenseType) + "','" + Convert.ToInt16(objExpenseSubCategory.IsShowInPayslip).ToString() + "','" + objExpenseSubCategory.IsPaidInSalary.ToString() + "','" + objExpenseSubCategory.JVID.ToString() + "')";
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
                

            }
            finally
            {
                CloseConnection();
              
            }
            return "";
        }
        /// <summary>
        /// Checks the four tables in a fixed order and returns the message for the first one that
        /// holds a row whose name column equals Name, or an empty string when none does.
        /// PRoll_ExpenseSubCategory itself is not searched, so an update that keeps a subcategory's
        /// own name is not rejected. The method opens no connection of its own; Add and Update call
        /// it after OpenConnection.
        /// </summary>
        public String IsValidateName(String Name)
        {
            // For example, a name that exists only as an AdvanceCode passes the first three counts
            // with 0 and stops at the fourth, returning the Advance message.
            string Query = "Select count(*) from PRoll_SalaryHeads where SalaryHeadName='" + EscapeSql(Name) + "'";
            int nRowCount = SmartOfficePayroll_ExecuteScalarInt(Query, "");
            if (nRowCount > 0) return "Duplicate Name. Exists in SalaryHeads.";

            Query = "Select count(*) from PRoll_AdditionalDeductions where AdditionalDeductionName='" + EscapeSql(Name) + "'";
            nRowCount = SmartOfficePayroll_ExecuteScalarInt(Query, "");
            if (nRowCount > 0) return "Duplicate Name. Exists in AdditionalEarning.";

            Query = "Select count(*) from PRoll_AdditionalEarning where AdditionalEarningName='" + EscapeSql(Name) + "'";
            nRowCount = SmartOfficePayroll_ExecuteScalarInt(Query, "");
            if (nRowCount > 0) return "Duplicate Name. Exists in AdditionalEarning.";
           
            Query = "Select count(*) from PRoll_Advance where AdvanceCode='" + EscapeSql(Name) + "'";
            nRowCount = SmartOfficePayroll_ExecuteScalarInt(Query, "");
            if (nRowCount > 0) return "Duplicate Name. Exists in Advance.";

            return "";
        }
        /// <summary>
        /// Follows the same flow as AddExpenseSubCategory: validate the name and return its message
        /// if there is one, otherwise update the row with the matching ExpenseSubCategoryId and
        /// return an empty string.
        /// </summary>
        public String UpdateExpenseSubCategory(ExpenseSubCategoryMaster objExpenseSubCategory)
        {
            try
            {
                OpenConnection();

                string Name = IsValidateName(objExpenseSubCategory.ExpenseSubCategory);
                if (!String.IsNullOrWhiteSpace(Name))
                    return Name;

                string Query = " UPDATE PRoll_ExpenseSubCategory" +
                               " SET ExpenseCategoryId = " + objExpenseSubCategory.ExpenseCategoryId.ToString() + ", IsActive = '" + objExpenseSubCategory.IsActive.ToString() + "'," +
                               " ExpenseSubCategory = '" + EscapeSql(objExpenseSubCategory.ExpenseSubCategory) + "',Remarks='" + EscapeSql(objExpenseSubCategory.Remarks) + "', ExpenseType = '" + EscapeSql(objExpenseSubCategory.ExpenseType) + "'," +
                               "IsShowInPayslip='" + Convert.ToInt16(objExpenseSubCategory.IsShowInPayslip).ToString() + "',JVID='" + Convert.ToInt16(objExpenseSubCategory.JVID).ToString() + "',IsPaidInSalary='" + Convert.ToInt16(objExpenseSubCategory.IsPaidInSalary).ToString() + "'  " +
                               " WHERE  ExpenseSubCategoryId = " + objExpenseSubCategory.ExpenseSubCategoryId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            finally
            {
                CloseConnection();
            }
            return "";
        }

        public ExpenseSubCategoryMaster GetExpenseSubCategoryDetails(int ExpenseSubCategoryId)
        {
            DataSet objDataSet = new DataSet();
            ExpenseSubCategoryMaster objExpenseSubCategory = new ExpenseSubCategoryMaster();
            // An ExpenseSubCategoryId of 0 on the result tells the caller that no row matched the
            // requested id.
            objExpenseSubCategory.ExpenseSubCategoryId = 0;

            try
            {
                OpenConnection();
                string Query = "SELECT * FROM   PRoll_ExpenseSubCategory " +
                               " WHERE  ExpenseSubCategoryId =" + ExpenseSubCategoryId.ToString();
                SmartOfficePayroll_FillDataset(Query, "", objDataSet, "");
                // The connection is closed as soon as the data set is filled, and the mapping
                // reads only the in-memory rows.
                CloseConnection();
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objExpenseSubCategory.ExpenseSubCategoryId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["ExpenseSubCategoryId"]);
                    objExpenseSubCategory.ExpenseCategoryId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["ExpenseCategoryId"]);
                    objExpenseSubCategory.IsActive = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsActive"]);
                    objExpenseSubCategory.ExpenseSubCategory = Convert.ToString(objDataSet.Tables[0].Rows[0]["ExpenseSubCategory"]);
                    objExpenseSubCategory.Remarks = Convert.ToString(objDataSet.Tables[0].Rows[0]["Remarks"]);
                    // Nullable columns get fallbacks: a DBNull IsShowInPayslip or IsPaidInSalary
                    // reads as false, a DBNull ExpenseType as Personal Expense, and a DBNull JVID
                    // as 0. Each DBNull test runs first, so the conversion is never applied to a
                    // null value.
                    objExpenseSubCategory.IsShowInPayslip = (objDataSet.Tables[0].Rows[0]["IsShowInPayslip"] != DBNull.Value && Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsShowInPayslip"]) == true ? true : false);
                    objExpenseSubCategory.ExpenseType = (objDataSet.Tables[0].Rows[0]["ExpenseType"] == DBNull.Value ? "Personal Expense" : Convert.ToString(objDataSet.Tables[0].Rows[0]["ExpenseType"]));
                    objExpenseSubCategory.IsPaidInSalary = (objDataSet.Tables[0].Rows[0]["IsPaidInSalary"] != DBNull.Value && Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsPaidInSalary"]) == true ? true : false);
                    objExpenseSubCategory.JVID = (objDataSet.Tables[0].Rows[0]["JVID"] != DBNull.Value ? Convert.ToInt16(objDataSet.Tables[0].Rows[0]["JVID"]) : 0);
                }


            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objExpenseSubCategory;

        }
        public List<ExpenseSubCategoryMaster> GetExpenseSubCategorys()
        {
            DataSet objDataSet = new DataSet();
            List<ExpenseSubCategoryMaster> oRteList = new List<ExpenseSubCategoryMaster>();
            try
            {
                OpenConnection();
                // The inner join drops any subcategory whose ExpenseCategoryId has no matching
                // category row, and it adds the parent's ExpenseName to each row before
                // CommonFunction.ConvertDataTable builds the list.
                string Query = "SELECT  PRoll_ExpenseSubCategory.*, PRoll_ExpenseCategory.ExpenseName " +
                               " FROM         PRoll_ExpenseSubCategory INNER JOIN" +
                               "                        PRoll_ExpenseCategory ON PRoll_ExpenseSubCategory.ExpenseCategoryId = PRoll_ExpenseCategory.ExpenseCategoryId " +
                               "";
                SmartOfficePayroll_FillDataset(Query, "", objDataSet, "");
                oRteList = CommonFunction.ConvertDataTable<ExpenseSubCategoryMaster>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return oRteList;
        }
        public DataTable GetExpenseSubCategorysDataTable()
        {
            DataSet objDataSet = new DataSet();
            List<ExpenseSubCategoryMaster> oRteList = new List<ExpenseSubCategoryMaster>();
            try
            {
                OpenConnection();
                // The columns are listed explicitly, so IsPaidInSalary and JVID are not in the
                // returned table, unlike the full subcategory column set that
                // GetExpenseSubCategorys selects.
                string Query = "SELECT PRoll_ExpenseSubCategory.ExpenseSubCategoryId, PRoll_ExpenseSubCategory.ExpenseCategoryId, PRoll_ExpenseSubCategory.ExpenseType, PRoll_ExpenseSubCategory.IsShowInPayslip, PRoll_ExpenseSubCategory.IsActive, " +
                               " PRoll_ExpenseSubCategory.ExpenseSubCategory, PRoll_ExpenseSubCategory.Remarks, PRoll_ExpenseCategory.ExpenseName FROM " +
                               " PRoll_ExpenseSubCategory INNER JOIN PRoll_ExpenseCategory ON PRoll_ExpenseSubCategory.ExpenseCategoryId = PRoll_ExpenseCategory.ExpenseCategoryId " +
                               "";
                SmartOfficePayroll_FillDataset(Query, "", objDataSet, "");
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }
        /// <summary>
        /// Deletes only the subcategory row. Rows in PRoll_ExpenseSubCategoryApplicability that
        /// refer to it are not touched by this method.
        /// </summary>
        public void DeleteExpenseSubCategory(int ExpenseSubCategoryId)
        {
            try
            {
                OpenConnection();

                string Query = "DELETE   FROM   PRoll_ExpenseSubCategory" +
                        " WHERE  ExpenseSubCategoryId = " + ExpenseSubCategoryId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
