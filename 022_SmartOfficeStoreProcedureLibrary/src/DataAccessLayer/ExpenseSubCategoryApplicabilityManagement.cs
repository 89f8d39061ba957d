/*
 * Maintains PRoll_ExpenseSubCategoryApplicability, which ties an expense subcategory to a company,
 * department, category, salary structure, location and designation. Each method opens the
 * inherited connection, runs SQL text built from the passed ids and closes the connection in
 * finally. Adding works as a replace: the existing rows for the subcategory are deleted and one
 * new row is inserted, so after an add the subcategory has a single applicability row. Reading
 * looks rows up by ExpenseSubCategoryId, whereas update and delete address one row by its
 * ExpenseSubCategoryApplicableId.
 */
using System;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class ExpenseSubCategoryApplicabilityManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// Hands the tenant to the DatabaseGlobal base and keeps the session user. An
        /// AuditLogManagement is built from the same tenant and user.
        /// </summary>
        public ExpenseSubCategoryApplicabilityManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {

            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;

            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// Saves the scope of a subcategory by replacing whatever rows it had before with the
        /// values on the passed object.
        /// </summary>
        public void AddExpenseSubCategoryApplicability(ExpenseSubCategoryApplicability objExpenseSubCategoryApplicability)
        {

            try
            {
                OpenConnection();

                // Clears every existing applicability row for this subcategory before inserting,
                // so repeated saves for the same subcategory do not accumulate rows.
                string Query = " delete from PRoll_ExpenseSubCategoryApplicability where ExpenseSubCategoryId=" + objExpenseSubCategoryApplicability.ExpenseSubCategoryId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(Query, "");

                // The new row carries the subcategory id and all six scope ids from the object,
                // with no ExpenseSubCategoryApplicableId column listed. The delete and the insert
                // run as separate statements, so an insert that throws leaves the subcategory with
                // no applicability row.
                Query = " INSERT INTO PRoll_ExpenseSubCategoryApplicability" +
                 " ( ExpenseSubCategoryId, CompanyId, DepartmentId, CategoryId, SalaryStructureId, LocationId, DesignationId)" +
                   " Values ('" + objExpenseSubCategoryApplicability.ExpenseSubCategoryId.ToString() + "', '" + objExpenseSubCategoryApplicability.CompanyId.ToString() + "', '" + objExpenseSubCategoryApplicability.DepartmentId.ToString() + "', '" +
                   objExpenseSubCategoryApplicability.CategoryId.ToString() + "', '" + objExpenseSubCategoryApplicability.SalaryStructureId.ToString() + "', '" + objExpenseSubCategoryApplicability.LocationId.ToString() + "', '" + objExpenseSubCategoryApplicability.DesignationId.ToString() + "')  ";

                SmartOfficePayroll_ExecuteNonQuery(Query, "");

            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Changes one existing row in place instead of replacing the subcategory's rows as the add
        /// does.
        /// </summary>
        public void UpdateExpenseSubCategoryApplicability(ExpenseSubCategoryApplicability objExpenseSubCategoryApplicability)
        {
            try
            {
                OpenConnection();

                // The row is matched on ExpenseSubCategoryApplicableId and every column is
                // rewritten, including ExpenseSubCategoryId, so an update can move the row to a
                // different subcategory.
                string Query = "UPDATE PRoll_ExpenseSubCategoryApplicability " +
                               " SET   ExpenseSubCategoryId = " + objExpenseSubCategoryApplicability.ExpenseSubCategoryId.ToString() + ", CompanyId = " + objExpenseSubCategoryApplicability.CompanyId.ToString() + "," +
                               " DepartmentId = " + objExpenseSubCategoryApplicability.DepartmentId.ToString() + ", CategoryId = " + objExpenseSubCategoryApplicability.CategoryId.ToString() + "," +
                               "SalaryStructureId = " + objExpenseSubCategoryApplicability.SalaryStructureId.ToString() + ",LocationId = '" + objExpenseSubCategoryApplicability.LocationId.ToString() + "'" +
                               ", DesignationId = '" + objExpenseSubCategoryApplicability.DesignationId.ToString() + "' WHERE  ExpenseSubCategoryApplicableId = " + objExpenseSubCategoryApplicability.ExpenseSubCategoryApplicableId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Looks up by subcategory id, not by the row's own ExpenseSubCategoryApplicableId that
        /// update and delete use.
        /// </summary>
        public ExpenseSubCategoryApplicability GetExpenseSubCategoryApplicabilityDetails(int ExpenseSubCategoryId)
        {
            DataSet objDataSet = new DataSet();
            ExpenseSubCategoryApplicability objExpenseSubCategoryApplicability = new ExpenseSubCategoryApplicability();
            // An ExpenseSubCategoryId of 0 on the returned object means no row was found for the
            // requested subcategory; the other ids keep the defaults of a new object.
            objExpenseSubCategoryApplicability.ExpenseSubCategoryId = 0;

            try
            {
                OpenConnection();
                string Query = " SELECT * FROM  PRoll_ExpenseSubCategoryApplicability WHERE ExpenseSubCategoryId = " + ExpenseSubCategoryId.ToString();
                SmartOfficePayroll_FillDataset(Query, "", objDataSet, "");
                // The connection is closed right after filling, and the mapping below reads only
                // the in-memory table.
                CloseConnection();
                // Only the first row is mapped, even if several rows share the requested
                // subcategory id.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objExpenseSubCategoryApplicability.ExpenseSubCategoryApplicableId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["ExpenseSubCategoryApplicableId"]);
                    objExpenseSubCategoryApplicability.ExpenseSubCategoryId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["ExpenseSubCategoryId"]);
                    objExpenseSubCategoryApplicability.CompanyId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["CompanyId"]);
                    objExpenseSubCategoryApplicability.DepartmentId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["DepartmentId"]);
                    objExpenseSubCategoryApplicability.CategoryId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["CategoryId"]);
                    objExpenseSubCategoryApplicability.SalaryStructureId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["SalaryStructureId"]);
                    objExpenseSubCategoryApplicability.LocationId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["LocationId"]);
                    objExpenseSubCategoryApplicability.DesignationId = Convert.ToInt16(objDataSet.Tables[0].Rows[0]["DesignationId"]);
                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objExpenseSubCategoryApplicability;
        }


        /// <summary>
        /// Removes a single applicability row by its own id. By contrast,
        /// AddExpenseSubCategoryApplicability clears all rows of a subcategory.
        /// </summary>
        public void DeleteExpenseSubCategoryApplicability(int ExpenseSubCategoryApplicableId)
        {
            try
            {
                OpenConnection();
                string Query = "DELETE FROM PRoll_ExpenseSubCategoryApplicability" +
                               " WHERE  ExpenseSubCategoryApplicableId = " + ExpenseSubCategoryApplicableId.ToString();
                SmartOfficePayroll_ExecuteNonQuery(Query, "");
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
