/*
 * Reads and writes rows of the PRoll_ExpenseCategory table. It builds SQL text and passes it to
 * the SmartOfficePayroll_* helpers inherited from DatabaseGlobal. Each public method opens the
 * connection, runs one or two statements and closes the connection in a finally block, so the
 * connection is released even when a statement throws. Text values go through EscapeSql before
 * they are placed inside quotes, while integer ids are appended as they are. Deleting a category
 * first checks PRoll_ExpenseSubCategory, so a category's subcategories must be removed before the
 * category itself can be.
 */
using eTimeMate_Library;
using System;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ExpenseCategoryManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Hands the tenant to the DatabaseGlobal base and keeps the session user. An
        /// AuditLogManagement is built from the same tenant and user.
        /// </summary>
        public ExpenseCategoryManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {

            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;

            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding '...' literal; for
        /// example, Men's Travel becomes Men''s Travel. A null input returns null, and
        /// concatenating null into the query text gives an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public void AddExpenseCategory(ExpenseCategory objExpenseCategory)
        {

            try
            {

                OpenConnection();

                // Only ExpenseName and Remarks are listed; the insert supplies no
                // ExpenseCategoryId.
                string Query = " INSERT INTO PRoll_ExpenseCategory ( ExpenseName,Remarks)" +
                               " Values ('" + EscapeSql(objExpenseCategory.ExpenseName) + "','" + EscapeSql(objExpenseCategory.Remarks) + "' )";
                SmartOfficePayroll_ExecuteNonQuery(Query, "");

            }
            finally
            {
                CloseConnection();
            }
        }
        public void UpdateExpenseCategory(ExpenseCategory objExpenseCategory)
        {
            try
            {
                OpenConnection();

                // The row is chosen by ExpenseCategoryId on the passed object. An id that matches
                // no row leaves the table unchanged.
                string Query = "UPDATE PRoll_ExpenseCategory " +
                               " SET    ExpenseName = '" + EscapeSql(objExpenseCategory.ExpenseName) + "' ,Remarks='" + EscapeSql(objExpenseCategory.Remarks) + "'" +
                               " WHERE  ExpenseCategoryId = " + objExpenseCategory.ExpenseCategoryId.ToString() + " ";
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            finally
            {
                CloseConnection();
            }
        }
        public ExpenseCategory GetExpenseCategoryDetails(int ExpenseCategoryId)
        {
            DataSet objDataSet = new DataSet();
            // The defaults of id 0 and an empty name are what the caller receives when no row
            // matches, so an id of 0 on the result means the category was not found.
            ExpenseCategory objExpenseCategory = new ExpenseCategory();
            objExpenseCategory.ExpenseCategoryId = 0;
            objExpenseCategory.ExpenseName = "";

            try
            {
                OpenConnection();
                string Query = "SELECT * FROM   PRoll_ExpenseCategory" +
                               " WHERE ExpenseCategoryId = " + ExpenseCategoryId.ToString();
                SmartOfficePayroll_FillDataset(Query, "", objDataSet, "");
                // The connection is closed as soon as the data set is filled, and the mapping
                // below works only on the in-memory rows.
                CloseConnection();
                // Only the first returned row is mapped onto the result.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objExpenseCategory.ExpenseCategoryId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["ExpenseCategoryId"]);
                    objExpenseCategory.ExpenseName = Convert.ToString(objDataSet.Tables[0].Rows[0]["ExpenseName"]);
                    objExpenseCategory.Remarks = Convert.ToString(objDataSet.Tables[0].Rows[0]["Remarks"]);
                }

            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objExpenseCategory;

        }
        public List<ExpenseCategory> GetExpenseCategorys()
        {
            DataSet objDataSet = new DataSet();
            List<ExpenseCategory> oRteList = new List<ExpenseCategory>();
            try
            {
                OpenConnection();
                string Query = " SELECT *" +
                               "  FROM   PRoll_ExpenseCategory " +
                               "";
                SmartOfficePayroll_FillDataset(Query, "", objDataSet, "");
                // Every row of the first table is handed to CommonFunction.ConvertDataTable, which
                // builds the list that is returned.
                oRteList = CommonFunction.ConvertDataTable<ExpenseCategory>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return oRteList;
        }
        /// <summary>
        /// Runs the same query as GetExpenseCategorys but returns the first DataTable as it is,
        /// instead of converting it to ExpenseCategory objects.
        /// </summary>
        public DataTable GetExpenseCategorysDataTable()
        {
            DataSet objDataSet = new DataSet();
            List<ExpenseCategory> oRteList = new List<ExpenseCategory>();
            try
            {
                OpenConnection();
                string Query = " SELECT *" +
                               "  FROM   PRoll_ExpenseCategory " +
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
        public void DeleteExpenseCategory(int ExpenseCategoryId)
        {
            try
            {
                OpenConnection();
                // Looks for any subcategory that still refers to this category; select 1 produces
                // a value only when such a row exists.
                string Query = "select 1 from PRoll_ExpenseSubCategory where ExpenseCategoryId=" + ExpenseCategoryId.ToString() + "";
                int duplicateId = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(Query, ""));
                // When a dependent subcategory is found, the method throws before the DELETE runs,
                // so the category stays in place. The finally block still closes the connection.
                if (duplicateId > 0)
                {
                    throw (new Exception("ExpenseSubCategory is exists for that Expense Master., 18, 0"));
                }
                Query = "DELETE  FROM   PRoll_ExpenseCategory" +
                        " WHERE  ExpenseCategoryId = " + ExpenseCategoryId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
