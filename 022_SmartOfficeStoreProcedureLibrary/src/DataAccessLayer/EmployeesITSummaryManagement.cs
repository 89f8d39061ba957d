/*
 * Reads income-tax summary data for a financial year: one query lists each active employee's tax
 * summary joined with their declared exemptions and limited to the current user's employee access,
 * another lists the summaries alone for all employees, and a third fetches an employee's
 * computation description for a payroll month. Each query text is built from parsed numbers or
 * dates, so non-numeric ids or years and unparsable dates throw before any SQL runs.
 */
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Data;
using System.Linq;
using System.Web;

//Database
using eTimeMate_Library.ClassObj;
using System.Data.SqlClient;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Built like the other DatabaseGlobal classes: a tenant context plus the session user, used
    /// for connections and for access filtering.
    /// </summary>
    public class EmployeesITSummaryManagement:DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;

        public EmployeesITSummaryManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Returns one row per employee exemption, with the summary totals repeated on each row and
        /// a null ActualAmount shown as 0 in QualifyAmount. An employee with no exemption rows does
        /// not appear.
        /// </summary>
        public DataTable GetEmployeesITSummaryDataTable(string FinancialYear)
        {
            DataSet dsDeductions = new DataSet();
            try
            {
                OpenConnection();
                // Passing FinancialYear through int.Parse throws FormatException for text like
                // "2024-25", and the query keeps only employees with RecordStatus 1.
                string strSql = "SELECT PRoll_EmployeeITSummary.EmployeeId,PRoll_EmployeeITSummary.FinancialYear, EmployeeITSummaryId,TotalTaxableIncome, TotalPayableTax,TotalTaxDeductedAsof, ExemptionName, ExemptionCategory,IsNull(ActualAmount,0) as QualifyAmount, EmployeeName,EmployeePhotoVersion, EmployeeCode FROM ((PRoll_TDSExemption INNER JOIN PRoll_EmployeeTDSExemption ON PRoll_TDSExemption.TDSExemptionId = PRoll_EmployeeTDSExemption.TDSExemptionId ) INNER JOIN PRoll_EmployeeITSummary ON PRoll_EmployeeTDSExemption.EmployeeId = PRoll_EmployeeITSummary.EmployeeId AND PRoll_EmployeeTDSExemption.FinancialYear = PRoll_EmployeeITSummary.FinancialYear ) INNER JOIN  Employees ON PRoll_EmployeeTDSExemption.EmployeeId = Employees.EmployeeId   where  Employees.RecordStatus=1 and  PRoll_EmployeeITSummary.FinancialYear=" + int.Parse(FinancialYear).ToString();
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // The access filter is appended after the where clause with "and"; a blank filter
                // leaves every matching employee in the result.
                string Filter = objEmployeeManagement.GetEmployeeAccessWiseFilterExpression("", "");
                if (!string.IsNullOrWhiteSpace(Filter))
                    strSql = strSql + " and " + Filter;
                SmartOfficePayroll_FillDataset(strSql, "", dsDeductions, "");
            }
            finally
            {
                dsDeductions.Dispose();
                CloseConnection();
            }
            return dsDeductions.Tables[0];
        }
        /// <summary>
        /// Returns one row per tax summary in the year, with no RecordStatus, exemption or access
        /// filter, and includes CompanyId.
        /// </summary>
        public DataTable GetEmployeesITSummaryDataTableWithOutDeclaration(string FinancialYear)
        {
            DataSet dsDeductions = new DataSet();
            try
            {
                OpenConnection();
                string strSql = "SELECT Employees.EmployeeId,Employees.CompanyId, PRoll_EmployeeITSummary.FinancialYear, PRoll_EmployeeITSummary.EmployeeITSummaryId, PRoll_EmployeeITSummary.TotalTaxableIncome, PRoll_EmployeeITSummary.TotalPayableTax, PRoll_EmployeeITSummary.TotalTaxDeductedAsof, Employees.EmployeeName, Employees.EmployeeCode  FROM PRoll_EmployeeITSummary INNER JOIN Employees ON PRoll_EmployeeITSummary.EmployeeId = Employees.EmployeeId   where PRoll_EmployeeITSummary.FinancialYear=" + int.Parse(FinancialYear).ToString();
                SmartOfficePayroll_FillDataset(strSql, "", dsDeductions, "");
            }
            finally
            {
                dsDeductions.Dispose();
                CloseConnection();
            }
            return dsDeductions.Tables[0];
        }
        public string GetEmployeesITDecription(string PayrollMonth, string EmployeeId)
        {
            string Description = "";
            // PayrollMonth may be any text Convert.ToDateTime accepts; it is reduced to a
            // yyyy-MM-dd date between # delimiters and must equal the stored PayrollMonth exactly.
            string sqlDescription = "select Description from PRoll_EmployeeITComputation where PayrollMonth=#" + Convert.ToDateTime(PayrollMonth).ToString("yyyy-MM-dd") + "# and EmployeeId=" + int.Parse(EmployeeId).ToString();
            Description=SmartOfficePayroll_ExecuteScalarString(sqlDescription, "");
            return Description;

        }





    }

}
