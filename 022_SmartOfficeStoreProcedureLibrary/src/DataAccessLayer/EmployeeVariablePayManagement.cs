/*
 * Stores and reads rows of PRoll_EmployeeVariablePay, each linking an employee to a variable head
 * with a paid flag, by building SQL text and handing it to the SmartOfficePayroll_* helpers
 * inherited from DatabaseGlobal. Each public method opens the inherited connection, runs its
 * statements and closes the connection in a finally block, so callers need nothing beyond
 * construction. Adding takes a comma-separated list of employee ids and refuses any employee who
 * already holds the head. Updating refuses rows already marked paid. The two list queries share
 * one five-table join and append caller-supplied filter and sort text to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using log4net;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Gets connection handling and the payroll query helpers from DatabaseGlobal, which is given
    /// the same tenant context as this class.
    /// </summary>
    public class EmployeeVariablePayManagement : DatabaseGlobal
    {
        readonly TenantDbContext _tenantDbContext;
        readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Keeps the tenant and session user, and builds an AuditLogManagement for that same pair.
        /// </summary>
        public EmployeeVariablePayManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        // INSERT 
        public void AddEmployeeVariablePay(EmployeeVariablePay objEmployeeVariablePay)
        {
            try
            {
                OpenConnection();
                // Entries that are blank or not integers are skipped without error, so "12,
                // 15,,abc" produces rows for employees 12 and 15 only.
                var EmployeeIds = objEmployeeVariablePay.EmployeeIds.Split(',');
                foreach (var EmpId in EmployeeIds)
                {
                    int employeeId;
                    if (!string.IsNullOrWhiteSpace(EmpId) && int.TryParse(EmpId.Trim(), out employeeId))
                    {
                        // The query yields 1 when the employee already has this head; if the
                        // scalar comes back null, Convert.ToInt16 turns it into 0 and the insert
                        // goes ahead.
                        string SQLCommand = "select 1 from PRoll_EmployeeVariablePay where EmployeeId=" + employeeId.ToString() + " and VariableHeadId=" + objEmployeeVariablePay.VariableHeadId.ToString();
                        Int16 i = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLCommand));
                        if (i > 0)
                        {
                            SQLCommand = "select EmployeeCode from Employees where EmployeeId=" + employeeId.ToString();
                            string EmployeeCode = Convert.ToString(SmartOfficePayroll_ExecuteScalar(SQLCommand));
                            // Ids are checked and inserted one at a time, so rows added for
                            // earlier ids stay in place when a later id fails here; for "3,4",
                            // where 4 already has the head, 3 gets its row before the exception
                            // names employee 4's code.
                            throw new System.Exception("Mentioned variable is already assigned to Employee - '" + EmployeeCode + "', 18, 0");
                        }
                        string strSQLCommand;
                        strSQLCommand = " INSERT INTO PRoll_EmployeeVariablePay (EmployeeId, VariableHeadId, IsPaid) " + "Values(" + employeeId.ToString() + ", " + objEmployeeVariablePay.VariableHeadId.ToString() + ", " + objEmployeeVariablePay.IsPaid.ToString() + " )";

                        SmartOfficePayroll_ExecuteNonQuery(strSQLCommand);
                    }
                }
            }
            finally
            {
                CloseConnection();
            }
        }

        // UPDATE
        public void UpdateEmployeeVariablePay(EmployeeVariablePay objEmployeeVariablePay)
        {
            try
            {
                OpenConnection();
                // The check reads the stored row, not the incoming object: a row saved as paid can
                // no longer be changed, even back to unpaid, while an unpaid row may be updated,
                // including setting IsPaid to true, which blocks any later update.
                string SQLCommand = "select 1 from PRoll_EmployeeVariablePay where EmployeeVariablePayId=" + objEmployeeVariablePay.EmployeeVariablePayId.ToString() + " and IsPaid='true'";
                Int16 i = Convert.ToInt16(SmartOfficePayroll_ExecuteScalar(SQLCommand));
                if (i > 0)
                {
                    throw new System.Exception("Since that variable component has already been paid to employee, so you cannot update it., 18, 0");
                }
                string strSQLCommand;
                // Overwrites employee, head and paid flag on the row whose EmployeeVariablePayId
                // matches the incoming object.
                strSQLCommand = " UPDATE PRoll_EmployeeVariablePay " + " SET    EmployeeId = " + objEmployeeVariablePay.EmployeeId.ToString() + ", VariableHeadId = " + objEmployeeVariablePay.VariableHeadId.ToString() + ", IsPaid = '" + objEmployeeVariablePay.IsPaid.ToString() + "'  WHERE  EmployeeVariablePayId = " + objEmployeeVariablePay.EmployeeVariablePayId.ToString() + " ";

                SmartOfficePayroll_ExecuteNonQuery(strSQLCommand);
            }
            finally
            {
                CloseConnection();
            }
        }

        // SELECT ONE EmployeeVariablePay
        public EmployeeVariablePay GetEmployeeVariablePayDetails(Int32 EmployeeVariablePayId)
        {
            DataSet objDataSet = new DataSet();
            // Starting with id 0 lets callers detect a missing row: when the query returns
            // nothing, the object comes back with EmployeeVariablePayId 0 and its other properties
            // unset.
            EmployeeVariablePay objTraining_Venue = new EmployeeVariablePay { EmployeeVariablePayId = 0 };
            try
            {
                OpenConnection();
                string SQLCommand = "SELECT * FROM   PRoll_EmployeeVariablePay " + "WHERE " + " EmployeeVariablePayId = " + EmployeeVariablePayId.ToString() + " OR " + EmployeeVariablePayId.ToString() + " IS NULL ";

                SmartOfficePayroll_FillDataset(SQLCommand, "", objDataSet);
                // The connection is released as soon as the data is loaded; the finally block then
                // calls CloseConnection again.
                CloseConnection();
                // Only the first returned row is mapped into the result.
                if (objDataSet.Tables[0].Rows.Count > 0)
                {
                    objTraining_Venue.EmployeeVariablePayId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeVariablePayId"]);
                    objTraining_Venue.EmployeeId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["EmployeeId"]);
                    objTraining_Venue.VariableHeadId = Convert.ToInt32(objDataSet.Tables[0].Rows[0]["VariableHeadId"]);
                    objTraining_Venue.IsPaid = Convert.ToBoolean(objDataSet.Tables[0].Rows[0]["IsPaid"]);
                }
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objTraining_Venue;
        }

        // SELECT ALL EmployeeVariablePay Collection 
        public List<EmployeeVariablePay> GetEmployeeVariablePays(string FilterExpression, string SortExpression)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeVariablePay> objEmployeeVariablePay_List = new List<EmployeeVariablePay>();
            try
            {
                OpenConnection();
                // Because every join is an inner join, a pay row is listed only when its employee,
                // head settings, salary head and the employee's salary structure all exist.
                string SQLCommand = "SELECT EmployeeVariablePayId, PRoll_EmployeeVariablePay.EmployeeId, PRoll_EmployeeVariablePay.VariableHeadId, IsPaid, EmployeeCode, EmployeeName, PayMonth, SalaryHeadName, SalaryStructureName FROM PRoll_EmployeeVariablePay INNER JOIN Employees ON PRoll_EmployeeVariablePay.EmployeeId = Employees.EmployeeId INNER JOIN PRoll_VariableHeadSettings ON PRoll_EmployeeVariablePay.VariableHeadId = PRoll_VariableHeadSettings.VariableHeadId INNER JOIN PRoll_SalaryHeads ON PRoll_VariableHeadSettings.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId  ";

                // The filter and sort text are appended as raw SQL after the join, so any column
                // they name, such as EmployeeId, must be qualified when more than one joined table
                // has it.
                if (FilterExpression != "")
                {
                    SQLCommand = SQLCommand + "Where " + FilterExpression;
                }
                if (SortExpression != "")
                {
                    SQLCommand = SQLCommand + "order by " + SortExpression;
                }
                SmartOfficePayroll_FillDataset(SQLCommand, "", objDataSet);
                // CommonFunction.ConvertDataTable builds the returned list from the single filled
                // table.
                objEmployeeVariablePay_List = CommonFunction.ConvertDataTable<EmployeeVariablePay>(objDataSet.Tables[0]);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objEmployeeVariablePay_List;
        }
        /// <summary>
        /// Runs the same join, filter and sort as GetEmployeeVariablePays but returns the filled
        /// DataTable instead of mapped objects, so columns such as EmployeeName and SalaryHeadName
        /// stay available.
        /// </summary>
        public DataTable GetEmployeeVariablePaysDataTable(string FilterExpression, string SortExpression)
        {
            DataSet objDataSet = new DataSet();
            List<EmployeeVariablePay> objEmployeeVariablePay_List = new List<EmployeeVariablePay>();
            try
            {
                OpenConnection();
                string SQLCommand = "SELECT EmployeeVariablePayId, PRoll_EmployeeVariablePay.EmployeeId, PRoll_EmployeeVariablePay.VariableHeadId, IsPaid, EmployeeCode, EmployeeName, PayMonth, SalaryHeadName, SalaryStructureName FROM PRoll_EmployeeVariablePay INNER JOIN Employees ON PRoll_EmployeeVariablePay.EmployeeId = Employees.EmployeeId INNER JOIN PRoll_VariableHeadSettings ON PRoll_EmployeeVariablePay.VariableHeadId = PRoll_VariableHeadSettings.VariableHeadId INNER JOIN PRoll_SalaryHeads ON PRoll_VariableHeadSettings.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId INNER JOIN PRoll_SalaryStructure ON Employees.SalaryStructureId = PRoll_SalaryStructure.SalaryStructureId  ";

                if (FilterExpression != "")
                {
                    SQLCommand = SQLCommand + "Where " + FilterExpression;
                }
                if (SortExpression != "")
                {
                    SQLCommand = SQLCommand + "order by " + SortExpression;
                }
                SmartOfficePayroll_FillDataset(SQLCommand, "", objDataSet);
            }
            finally
            {
                objDataSet.Dispose();
                CloseConnection();
            }
            return objDataSet.Tables[0];
        }

        // DELETE
        public void DeleteEmployeeVariablePay(Int32 EmployeeVariablePayId)
        {
            try
            {
                OpenConnection();
                // Unlike the update path, the delete does not look at IsPaid, so paid rows are
                // removed too.
                string SQLCommand = "DELETE  FROM  PRoll_EmployeeVariablePay " + "WHERE EmployeeVariablePayId = " + EmployeeVariablePayId.ToString();

                SmartOfficePayroll_ExecuteNonQuery(SQLCommand);
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
