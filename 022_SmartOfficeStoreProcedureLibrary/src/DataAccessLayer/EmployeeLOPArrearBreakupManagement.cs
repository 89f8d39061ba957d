/*
 * Reads payroll breakup rows for one reference month. Arrear amounts per employee and salary head
 * come back as a raw table or as a model list, and loss-of-pay reversal amounts come back as a
 * table. Each query joins the amount table to Employees and PRoll_SalaryHeads, keeps only
 * employees whose RecordStatus is 1, and matches the month column against a #-delimited date
 * literal built from the caller's string. Every method opens the inherited connection before
 * filling and closes it in a finally block, so the connection is released even when the query or
 * the date conversion throws.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public class EmployeeLOPArrearBreakupManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The tenant is passed to the base class, which supplies the connection and fill helpers
        /// the query methods use. The same tenant and user also build the audit log helper.
        /// </summary>
        public EmployeeLOPArrearBreakupManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        public DataTable GetEmployeesArrearBreakupsDataTable(string ArrearRefMonth)
        {
            DataSet dataSet = new DataSet();
            try
            {
                OpenConnection();

                // Convert.ToDateTime throws on text it cannot parse, and the yyyy-MM-dd format
                // drops any time of day, so a month string that carries a time still matches on
                // the date alone. A null string becomes DateTime.MinValue rather than an error.
                string sSmartOfficePayroll_Query = "SELECT Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeArrearAmount.ArrearAmount, ArrearMonthEarnedAmount,ReferMonthTheoActualAmount,ArrearMonthPayDays,ReferMonthActualAmount, PRoll_EmployeeArrearAmount.ArrearRefMonth, PRoll_EmployeeArrearAmount.EmployeeId,ArrearEarnedMonth FROM (PRoll_EmployeeArrearAmount INNER JOIN Employees ON PRoll_EmployeeArrearAmount.EmployeeId = Employees.EmployeeId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeArrearAmount.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where  Employees.RecordStatus=1 and  ArrearRefMonth=#" + Convert.ToDateTime(ArrearRefMonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataset(sSmartOfficePayroll_Query, "", dataSet, "");
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            // Callers receive the first table of the filled set, whose columns are those listed in
            // the query's SELECT.
            return dataSet.Tables[0];
        }

        public List<SmartOfficeStoreProcedureLibrary.Models.EmployeeArrearBreakup> GetEmployeesArrearBreakupsList(string ArrearRefMonth)
        {
            DataTable dataTable = new DataTable();
            List<SmartOfficeStoreProcedureLibrary.Models.EmployeeArrearBreakup> lstEmployeeArrearBreakup = new List<Models.EmployeeArrearBreakup>();
            try
            {
                OpenConnection();

                // This is the same query text as the DataTable variant, but it is filled directly
                // into a DataTable instead of a DataSet.
                string sSmartOfficePayroll_Query = "SELECT Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeArrearAmount.ArrearAmount, ArrearMonthEarnedAmount,ReferMonthTheoActualAmount,ArrearMonthPayDays,ReferMonthActualAmount, PRoll_EmployeeArrearAmount.ArrearRefMonth, PRoll_EmployeeArrearAmount.EmployeeId,ArrearEarnedMonth FROM (PRoll_EmployeeArrearAmount INNER JOIN Employees ON PRoll_EmployeeArrearAmount.EmployeeId = Employees.EmployeeId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeArrearAmount.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where  Employees.RecordStatus=1 and  ArrearRefMonth=#" + Convert.ToDateTime(ArrearRefMonth).ToString("yyyy-MM-dd") + "#";
                SmartOfficePayroll_FillDataTable(sSmartOfficePayroll_Query, "", dataTable, "");
                // CommonFunction.ConvertDataTable turns the filled rows into EmployeeArrearBreakup
                // models, and that list is what the method returns.
                lstEmployeeArrearBreakup = CommonFunction.ConvertDataTable<SmartOfficeStoreProcedureLibrary.Models.EmployeeArrearBreakup>(dataTable);
            }
            finally
            {
                dataTable.Dispose();
                CloseConnection();
            }
            return lstEmployeeArrearBreakup;
        }

        public DataTable GetEmployeesLOPReversalBreakupsDataTable(string LOPReversalRefMonth)
        {
            DataSet dataSet = new DataSet();
            try
            {
                OpenConnection();

                DateTime dtLOPReversalRefMonth;
                // Unlike the arrear methods, this uses TryParse, so unparsable or null text does
                // not throw. Instead it yields an empty string, and the query is sent with nothing
                // between the # delimiters.
                string sLOPReversalRefMonth = DateTime.TryParse(LOPReversalRefMonth, out dtLOPReversalRefMonth) ? dtLOPReversalRefMonth.ToString("yyyy-MM-dd") : string.Empty;
                // This join selects only the employee identity, salary head, reversal amount and
                // month columns. It has no counterpart to the arrear query's earned-amount and
                // pay-day columns.
                string sSmartOfficePayroll_Query = "SELECT Employees.EmployeeName,Employees.EmployeePhotoVersion, Employees.EmployeeCode, PRoll_SalaryHeads.SalaryHeadName, PRoll_EmployeeLOPReversalAmount.EmployeeId,PRoll_EmployeeLOPReversalAmount.LOPReversalAmount, PRoll_EmployeeLOPReversalAmount.LOPReversalRefMonth FROM PRoll_EmployeeLOPReversalAmount INNER JOIN Employees ON PRoll_EmployeeLOPReversalAmount.EmployeeId = Employees.EmployeeId INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeLOPReversalAmount.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where  Employees.RecordStatus=1 and  LOPReversalRefMonth=#" + sLOPReversalRefMonth + "#";
                SmartOfficePayroll_FillDataset(sSmartOfficePayroll_Query, "", dataSet, "");
            }
            finally
            {
                dataSet.Dispose();
                CloseConnection();
            }
            return dataSet.Tables[0];
        }
    }
}
