/*
 * Gathers the inputs for one employee's income tax statement for one financial year into a single
 * DataSet. GetITStatementDataSet reads the employee row, declared TDS exemptions split by
 * category, PRoll_EmployeeFBPDeclaration rows, self-occupied property, other income and two
 * category totals. It also builds two small tables by hand, one for HRA and one for the 80TTA
 * group. The HRA figure comes either from one declared exemption or from a sum of monthly rent,
 * depending on the master company's IsCalculateHRAMonthly flag. All queries run while one
 * connection is open, and that connection is closed in finally.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Gets its connection and the fill and scalar helpers from DatabaseGlobal for the given
    /// tenant.
    /// </summary>
    public class EmployeeITStatementManagent : DatabaseGlobal
    {
             
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Stores the tenant context and session user; GetITStatementDataSet passes both on to
        /// MasterCompanyManagement.
        /// </summary>
        public EmployeeITStatementManagent(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }
        /// <summary>
        /// The DataSet holds eight tables in the order they are added: employee row, Chapter VI A
        /// exemptions, other exemption categories, FBP declarations, HRA, other income,
        /// self-occupied property, and the combined 80TTA and Rajiv Ghandhi scheme totals. Each
        /// table's index in ds.Tables follows that order.
        /// </summary>
        public DataSet GetITStatementDataSet(int EmployeeId,int FinancialYear)
        {
            DataSet ds = new DataSet();
            DataTable EmployeeDetailsDt = new DataTable();
            DataTable Section80GHeadDT = new DataTable();
            DataTable Section80OtherHeadDT = new DataTable();
            DataTable PRoll_EmployeeFBPDeclaration = new DataTable();
            DataTable HRAExemptionDT = new DataTable();
            // Columns added by name alone are string-typed, so the amounts put into HRAExemptionDT
            // and M_80TTADT are stored as text.
            HRAExemptionDT.Columns.Add("MainCategory");
            HRAExemptionDT.Columns.Add("DeclaredAmount");
            HRAExemptionDT.Columns.Add("ExemptionName");
            DataTable dt = new DataTable();
            DataTable SelfOccupiedPropertyDT = new DataTable();
            DataTable OtherIncomeDT = new DataTable();
            DataTable Rajiv_Ghandhi_Equity_Saving_SchemeDT = new DataTable();
            DataTable M_80TTADT = new DataTable();
            M_80TTADT.Columns.Add("MainCategory");
            M_80TTADT.Columns.Add("DeclaredAmount");
            M_80TTADT.Columns.Add("ExemptionName");

            string str = "";
            string section80G = "";
            try
            {
                OpenConnection();
                // The master company record is loaded first because its IsCalculateHRAMonthly flag
                // decides below how HRA is computed.
                MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
                MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
                // The begin and end dates of the requested financial year come from CommonFunction
                // and are used only by the monthly HRA branch.
                string FinancialYearBeginDate = CommonFunction.GetFinancialYearBeginDateByYear(FinancialYear);
                string FinancialYearEndDate = CommonFunction.GetFinancialYearEndDateByYear(FinancialYear); 
                str = "SELECT *from Employees where   EmployeeId="+ EmployeeId.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", EmployeeDetailsDt, "");

                // The two exemption queries split the same join by whether ExemptionCategory
                // equals 'C. Deduction Under Chapter VI A', so each declared exemption lands in
                // one of the two tables. A NULL category matches neither comparison.
                str = "SELECT PRoll_EmployeeTDSExemption.DeclaredAmount, PRoll_TDSExemption.ExemptionCategory, PRoll_TDSExemption.ExemptionName FROM PRoll_EmployeeTDSExemption INNER JOIN PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId where ExemptionCategory = 'C. Deduction Under Chapter VI A'  and  EmployeeId=" + EmployeeId.ToString() + " and FinancialYear="+ FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", Section80GHeadDT, "");

                str = "SELECT PRoll_EmployeeTDSExemption.DeclaredAmount, PRoll_TDSExemption.ExemptionCategory, PRoll_TDSExemption.ExemptionName FROM PRoll_EmployeeTDSExemption INNER JOIN PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId where ExemptionCategory != 'C. Deduction Under Chapter VI A'  and  EmployeeId=" + EmployeeId.ToString() + " and FinancialYear="+ FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", Section80OtherHeadDT, "");


                if(objMasterCompany.IsCalculateHRAMonthly == false)
                    {

                    // When HRA is not monthly, the figure is the DeclaredAmount of exemption id 1
                    // for this employee and year; top 1 keeps one value if several rows exist.
                    string StrSQLHRAExemptionHead = "select top 1 DeclaredAmount from PRoll_EmployeeTDSExemption where TDSExemptionId=1  and EmployeeId=" + EmployeeId.ToString() + " and FinancialYear="+ FinancialYear + "";
                    decimal HRAExemptionHeadvalue = SmartOfficePayroll_ExecuteScalarDecimal(StrSQLHRAExemptionHead, "");
                    HRAExemptionDT.Rows.Add("Exemptions under section 10 & 17", HRAExemptionHeadvalue, "1. HRA Exemption (sec 10 (13A))");
                }
                else {
                    // Monthly mode sums DeclaredAmount over rent rows whose RentPaidMonth lies
                    // between the year's begin and end dates, ends included; twelve monthly rows
                    // of 10000 give 120000.
                    string StrSQLHRAExemptionHead = "select  sum(DeclaredAmount) from Proll_EmployeeMonthlyRentPaid where  EmployeeId=" + EmployeeId.ToString() + " and RentPaidMonth between #"+ FinancialYearBeginDate + "# and #"+ FinancialYearEndDate + "#";
                    decimal HRAExemptionHeadvalue = SmartOfficePayroll_ExecuteScalarDecimal(StrSQLHRAExemptionHead, "");

                    // Both branches add the same single HRA row with identical labels, so
                    // HRAExemptionDT always has exactly one row.
                    HRAExemptionDT.Rows.Add("Exemptions under section 10 & 17", HRAExemptionHeadvalue, "1. HRA Exemption (sec 10 (13A))");
                }
            
                // Joins declarations to salary structure heads and PRoll_TDSRef so each
                // AnnualDeclared amount carries its TDSRef. The inner joins drop a declaration
                // whose head has no matching reference, and the year column in this table is
                // FinalcialYear.
                str = "SELECT        PRoll_EmployeeFBPDeclaration.EmployeeId, PRoll_SalaryStructureHeads.TDSExemptionReferenceId, PRoll_TDSRef.TDSRef, PRoll_EmployeeFBPDeclaration.AnnualDeclared, PRoll_EmployeeFBPDeclaration.FinalcialYear " +
                        " FROM            PRoll_EmployeeFBPDeclaration INNER JOIN " +
                         "            PRoll_SalaryStructureHeads ON PRoll_EmployeeFBPDeclaration.SalaryHeadId = PRoll_SalaryStructureHeads.SalaryHeadId INNER JOIN " +
                        "           PRoll_TDSRef ON PRoll_SalaryStructureHeads.TDSExemptionReferenceId = PRoll_TDSRef.TDSRefId where EmployeeId="+ EmployeeId.ToString() + " and FinalcialYear="+ FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", PRoll_EmployeeFBPDeclaration, "");


                // top 1 keeps at most one self-occupied property row for the employee and year.
                str = "select  top 1  * from  PRoll_EmployeeSelfOccupiedHouseProperty where EmployeeId="+ EmployeeId.ToString() + " and FinancialYear="+ FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", SelfOccupiedPropertyDT, "");

                str = "select * from PRoll_EmployeeOtherIncome where EmployeeId="+ EmployeeId.ToString() + " and FinancialYear="+ FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", OtherIncomeDT, "");

                // SUM without GROUP BY always returns one row, NULL when nothing matches, so the
                // loop below adds exactly one 80TTA row with 0 in place of NULL.
                str = "SELECT  Sum(PRoll_EmployeeTDSExemption.DeclaredAmount) as DeclaredAmount" +
                    "  FROM PRoll_EmployeeTDSExemption INNER JOIN PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId where ExemptionCategory = 'M. 80TTA' and  EmployeeId=" + EmployeeId.ToString() + " and FinancialYear="+ FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", dt, "");
                  
                foreach (DataRow drM in dt.Rows)
                {
                    M_80TTADT.Rows.Add("M. 80TTA", drM["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drM["DeclaredAmount"]), "M. 80TTA");
                }

                // Same single-row sum for the Rajiv Ghandhi category, appended after the 80TTA
                // row. M_80TTADT therefore ends with two rows, for example 80TTA at 5000 and the
                // scheme at 0 when nothing was declared for it.
                str = "SELECT  Sum(PRoll_EmployeeTDSExemption.DeclaredAmount) as DeclaredAmount FROM PRoll_EmployeeTDSExemption INNER JOIN PRoll_TDSExemption ON PRoll_EmployeeTDSExemption.TDSExemptionId = PRoll_TDSExemption.TDSExemptionId where ExemptionCategory = 'D. Rajiv Ghandhi Equity Saving Scheme' and  EmployeeId=" + EmployeeId.ToString() + " and FinancialYear="+ FinancialYear.ToString() + "";
                SmartOfficePayroll_FillDataTable(str, "", Rajiv_Ghandhi_Equity_Saving_SchemeDT, "");
                foreach (DataRow drM in Rajiv_Ghandhi_Equity_Saving_SchemeDT.Rows)
                {
                    M_80TTADT.Rows.Add("D. Rajiv Ghandhi Equity Saving Scheme", drM["DeclaredAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drM["DeclaredAmount"]), "D. Rajiv Ghandhi Equity Saving Scheme");
                }
                dt.Merge(Rajiv_Ghandhi_Equity_Saving_SchemeDT);
                // The table holding the raw 80TTA sum is not added itself; its value reaches the
                // DataSet only through M_80TTADT.
                ds.Tables.Add(EmployeeDetailsDt);
                ds.Tables.Add(Section80GHeadDT);
                ds.Tables.Add(Section80OtherHeadDT);
                ds.Tables.Add(PRoll_EmployeeFBPDeclaration);
                ds.Tables.Add(HRAExemptionDT);
                ds.Tables.Add(OtherIncomeDT);
                ds.Tables.Add(SelfOccupiedPropertyDT);
                ds.Tables.Add(M_80TTADT);

            }
            finally
            {

                ds.Dispose();
                CloseConnection();
            }
            return ds;
        }  
    }
}
