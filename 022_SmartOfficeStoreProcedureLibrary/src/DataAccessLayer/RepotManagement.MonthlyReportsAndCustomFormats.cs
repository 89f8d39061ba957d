/*
 * Gathers payroll report data: each monthly method opens a connection, runs several SELECTs
 * filtered by an employee id list and a salary date, and returns the tables in a DataSet in a
 * fixed order. Callers read those tables by index, and the connection is closed in a finally
 * block. Dates are reformatted to yyyy-MM-dd and written into the SQL between # delimiters.
 * CalculateGratuity fills a stored formula with salary-head amounts and Gross/CTC values, then
 * evaluates it with NCalc. ArrearSheetReport pivots arrear rows into one row per employee. The
 * last methods store, update, delete and list customized report formats in
 * PRoll_CustomizePayrollReport.
 */
using eTimeMate_Library;
using NCalc;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RepotManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns four tables: master company, ESI deduction rows, attendance, and companies with
        /// their ESI group number. EmployeeIds goes straight into an IN (...) list, so it must be a
        /// comma-separated id list. SortBy is appended as given to the deduction and attendance
        /// queries. SalaryMonth is parsed with Convert.ToDateTime and compared with '=', so only
        /// rows stored on exactly that day match. The month string must name the same day the
        /// payroll rows use.
        /// </summary>
        public DataSet ESIMonthlyReport(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            // Tables are added at the end in a fixed order, so index 0 is master company, 1 is ESI
            // rows, 2 is attendance and 3 is companies.
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                // This query has no filter, so every master company row is returned whatever
                // employees are asked for.
                string strSqlCmd = "select ResponsiblePerosnName,MasterCompanyAddress,MasterCompanyName,MasterCompanyCode,MasterCompanyGroupCode from PRoll_MasterCompany";
                DataTable MasterCompanyDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", MasterCompanyDatatable);
                // isnull turns a missing ESIGrossAmount into 0. IsESINo=1 keeps only flagged
                // employees. The inner joins drop any employee whose company has no matching ESI
                // group row.
                strSqlCmd = "SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.ESINo, Employees.ESIDispensary, Employees.CompanyId, PRoll_ESIGroup.ESINumber as CompanyESINumber, isnull(PRoll_ActualEmployeePF_ESI_PT_Deductions.ESIGrossAmount , 0) as ESIGrossAmount  , PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeESIAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployerESIAmount, Companies.CompanySName, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear as SalaryMonth FROM ((Employees INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId where PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId in (" + EmployeeIds + ") and PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# and IsESINo=1 " + SortBy + "";
                DataTable ESICalculationDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", ESICalculationDatatable);
                // Attendance rows are keyed by EmployeeId and carry no company data. The caller
                // matches them to the ESI rows by id. SortBy is appended here too, so its columns
                // must resolve in this join as well.
                strSqlCmd = "SELECT PRoll_EmployeeActualPresentDays.SalaryPayDays as PayDays, PRoll_EmployeeActualPresentDays.PresentDays as PresentCount, PRoll_EmployeeActualPresentDays.EmployeeId FROM PRoll_EmployeeActualPresentDays INNER JOIN Employees ON PRoll_EmployeeActualPresentDays.EmployeeId = Employees.EmployeeId where PRoll_EmployeeActualPresentDays.EmployeeId in (" + EmployeeIds + ") and PRoll_EmployeeActualPresentDays.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# " + SortBy + "";
                DataTable AttendanceDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", AttendanceDatatable);
                // Not filtered by the employee list. It returns every company that has an ESI
                // group, together with that group's ESINumber.
                strSqlCmd = "select Companies.*,ESINumber from Companies inner join PRoll_ESIGroup on Companies.ESIGroupId=PRoll_ESIGroup.ESIGroupId";
                DataTable CompaniesDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", CompaniesDatatable);

                // The order of these Add calls sets the table indexes that report consumers read.
                objDataSet.Tables.Add(MasterCompanyDatatable);
                objDataSet.Tables.Add(ESICalculationDatatable);
                objDataSet.Tables.Add(AttendanceDatatable);
                objDataSet.Tables.Add(CompaniesDatatable);
            }
            finally
            {
                // Runs even when a query or the date conversion throws, so the connection is not
                // left open.
                CloseConnection();
            }
            return objDataSet;

        }

        /// <summary>
        /// Same four-table shape and order as ESIMonthlyReport. The deduction columns come from the
        /// supplementary amounts, aliased as EmployeeESIAmount and EmployerESIAmount, so code that
        /// reads the regular report can read this one unchanged.
        /// </summary>
        public DataSet SupplementaryESIMonthlyReport(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string strSqlCmd = "select ResponsiblePerosnName,MasterCompanyAddress,MasterCompanyName,MasterCompanyCode,MasterCompanyGroupCode from PRoll_MasterCompany";
                DataTable MasterCompanyDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", MasterCompanyDatatable);
                // SupplementaryEmployeeESIAmount>0 leaves out employees with no supplementary
                // deduction that month. The attendance table can still hold rows for them, because
                // that query does not apply this filter.
                strSqlCmd = "SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.ESINo, Employees.ESIDispensary, Employees.CompanyId, PRoll_ESIGroup.ESINumber as CompanyESINumber, isnull(PRoll_ActualEmployeePF_ESI_PT_Deductions.ESIGrossAmount , 0) as ESIGrossAmount  , PRoll_ActualEmployeePF_ESI_PT_Deductions.SupplementaryEmployeeESIAmount as EmployeeESIAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.SupplementaryEmployerESIAmount as EmployerESIAmount, Companies.CompanySName, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear as SalaryMonth FROM ((Employees INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId where SupplementaryEmployeeESIAmount>0 and PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId in (" + EmployeeIds + ") and PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# and IsESINo=1 " + SortBy + "";
                DataTable ESICalculationDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", ESICalculationDatatable);
                strSqlCmd = "SELECT PRoll_EmployeeActualPresentDays.SalaryPayDays as PayDays, PRoll_EmployeeActualPresentDays.PresentDays as PresentCount, PRoll_EmployeeActualPresentDays.EmployeeId FROM PRoll_EmployeeActualPresentDays INNER JOIN Employees ON PRoll_EmployeeActualPresentDays.EmployeeId = Employees.EmployeeId where PRoll_EmployeeActualPresentDays.EmployeeId in (" + EmployeeIds + ") and PRoll_EmployeeActualPresentDays.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# " + SortBy + "";
                DataTable AttendanceDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", AttendanceDatatable);
                strSqlCmd = "select Companies.*,ESINumber from Companies inner join PRoll_ESIGroup on Companies.ESIGroupId=PRoll_ESIGroup.ESIGroupId";
                DataTable CompaniesDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", CompaniesDatatable);

                objDataSet.Tables.Add(MasterCompanyDatatable);
                objDataSet.Tables.Add(ESICalculationDatatable);
                objDataSet.Tables.Add(AttendanceDatatable);
                objDataSet.Tables.Add(CompaniesDatatable);
            }
            finally
            {
                CloseConnection();
            }
            return objDataSet;

        }
        /// <summary>
        /// Returns three tables and no companies table: master company at index 0, LWF rows at 1,
        /// attendance at 2. Unlike the ESI reports there is no IsESINo filter.
        /// </summary>
        public DataSet LWFMonthlyReport(string EmployeeIds, string SalaryMonth, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string strSqlCmd = "select ResponsiblePerosnName,MasterCompanyAddress,MasterCompanyName,MasterCompanyCode,MasterCompanyGroupCode from PRoll_MasterCompany";
                DataTable MasterCompanyDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", MasterCompanyDatatable);
                // PRoll_ESIGroup is joined but none of its columns are selected. Its only effect
                // is to drop employees whose company has no ESI group. ESIGrossAmount is not
                // wrapped in isnull here, so it can arrive as DBNull.
                strSqlCmd = "SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName,Grade,Team,Designation,  Employees.CompanyId,  ESIGrossAmount , LWFEmployeeContri, LWFEmployerContri, Companies.CompanySName, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear as SalaryMonth FROM ((Employees INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN PRoll_ESIGroup ON Companies.ESIGroupId = PRoll_ESIGroup.ESIGroupId where PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId in (" + EmployeeIds + ") and PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# " + SortBy + "";
                DataTable LWFCalculationDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", LWFCalculationDatatable);
                strSqlCmd = "SELECT PRoll_EmployeeActualPresentDays.SalaryPayDays as PayDays, PRoll_EmployeeActualPresentDays.PresentDays as PresentCount, PRoll_EmployeeActualPresentDays.EmployeeId FROM PRoll_EmployeeActualPresentDays INNER JOIN Employees ON PRoll_EmployeeActualPresentDays.EmployeeId = Employees.EmployeeId where PRoll_EmployeeActualPresentDays.EmployeeId in (" + EmployeeIds + ") and PRoll_EmployeeActualPresentDays.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd") + "# " + SortBy + "";
                DataTable AttendanceDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", AttendanceDatatable);

                objDataSet.Tables.Add(MasterCompanyDatatable);
                objDataSet.Tables.Add(LWFCalculationDatatable);
                objDataSet.Tables.Add(AttendanceDatatable);
            }
            finally
            {
                CloseConnection();
            }
            return objDataSet;

        }
        /// <summary>
        /// Returns four tables in this order: master company, PT deduction rows, companies with
        /// their PT certificate number, and slab rows. The same rules hold for EmployeeIds, SortBy
        /// and exact-date matching as in the ESI report.
        /// </summary>
        public DataSet PTMonthlyReport(string EmployeeIds, string SalaryMonthYear, string SortBy = " order by stringCode,NumericCode")
        {
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                string strSqlCmd = "select ResponsiblePerosnName,MasterCompanyAddress,MasterCompanyName,MasterCompanyCode,MasterCompanyGroupCode from PRoll_MasterCompany";
                DataTable MasterCompanyDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", MasterCompanyDatatable);
                // Joins only Employees and the deduction table, so employees are returned whatever
                // group their company belongs to.
                strSqlCmd = "SELECT Employees.EmployeeId, Employees.EmployeeCode, Employees.EmployeeName, Employees.CompanyId, PRoll_ActualEmployeePF_ESI_PT_Deductions.PTGrossAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.PTAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear FROM Employees INNER JOIN PRoll_ActualEmployeePF_ESI_PT_Deductions ON Employees.EmployeeId = PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId where PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId in (" + EmployeeIds + ") and PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# " + SortBy + "";
                DataTable PTCalculationDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", PTCalculationDatatable);
                // The inner join on PRoll_PTGroup leaves out companies that have no PT group.
                strSqlCmd = "select Companies.*,CertificateNo from Companies inner join PRoll_PTGroup on Companies.PTGroupId=PRoll_PTGroup.PTGroupId";
                DataTable CompaniesDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", CompaniesDatatable);
                // Pairs each deduction row with the rate row it recorded through PTGroupRateId,
                // giving its min/max slab, rate and gender. It adds the state of the employee's
                // company, so a report can show which slab produced each PTAmount.
                strSqlCmd = "SELECT PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId, PRoll_ActualEmployeePF_ESI_PT_Deductions.PTGroupRateId, PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear, PRoll_ActualEmployeePF_ESI_PT_Deductions.PTGrossAmount, PRoll_ActualEmployeePF_ESI_PT_Deductions.PTAmount, PRoll_PTGroupRate.MiniumSlab, PRoll_PTGroupRate.MaxiumSlab, PRoll_PTGroupRate.PTRate, PRoll_PTGroupRate.Gender, PRoll_States.StateId, PRoll_States.StateName FROM (((PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN PRoll_PTGroupRate ON PRoll_ActualEmployeePF_ESI_PT_Deductions.PTGroupRateId = PRoll_PTGroupRate.PTGroupRateId) INNER JOIN Employees ON (PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId) AND (PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId)) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN PRoll_States ON Companies.StateId = PRoll_States.StateId  where PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId in (" + EmployeeIds + ") and PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# " + SortBy + "";
                DataTable SlabCalculationDatatable = new DataTable();
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", SlabCalculationDatatable);

                objDataSet.Tables.Add(MasterCompanyDatatable);
                objDataSet.Tables.Add(PTCalculationDatatable);
                objDataSet.Tables.Add(CompaniesDatatable);
                objDataSet.Tables.Add(SlabCalculationDatatable);
            }
            finally
            {
                CloseConnection();
            }
            return objDataSet;

        }
        /// <summary>
        /// Returns four tables covering a date range, in this order: earnings per salary head per
        /// day, daily statutory amounts, daily presence, and theoretical deductions. Both dates are
        /// parsed and reformatted before the connection opens, so a bad date throws without
        /// touching the database. The range uses BETWEEN, so both end dates are included.
        /// </summary>
        public DataSet DailyWageReport(string EmployeeIds, string FromDate, string ToDate, string SortBy = " order by stringCode,NumericCode")
        {
            DataTable objDailyEarningDataTable = new DataTable();
            DataTable objDailyStatuoryDataTble = new DataTable();
            DataTable objDailyActualPresentDataTable = new DataTable();
            DataTable objDailyDeductionTable = new DataTable();
            FromDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
            ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
            // The id list is passed through SafeIdList before it is concatenated into every IN
            // clause below.
            EmployeeIds = SafeIdList(EmployeeIds);
            DataSet objDataSet = new DataSet();
            try
            {
                OpenConnection();
                // Gives one row per employee, day and salary head. A single day therefore repeats
                // once for each head with a positive amount. Heads with SalaryHeadAmount of 0 or
                // less are not returned.
                string strSqlCmd = "SELECT Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.Grade, Employees.Team, PRoll_EmployeeDailyActualPresentDays.AttendanceDate, PRoll_EmployeeDailyActualPresentDays.AbsentDays, PRoll_EmployeeDailyActualPresentDays.NetEarning, PRoll_SalaryHeads.SalaryHeadName, PRoll_SalaryHeads.SalaryHeadPrintName, Proll_EmployeeDailyEarnedSalary.SalaryHeadAmount FROM ((Employees INNER JOIN PRoll_EmployeeDailyActualPresentDays ON Employees.EmployeeId = PRoll_EmployeeDailyActualPresentDays.EmployeeId) INNER JOIN Proll_EmployeeDailyEarnedSalary ON (Employees.EmployeeId = Proll_EmployeeDailyEarnedSalary.EmployeeId) AND (PRoll_EmployeeDailyActualPresentDays.AttendanceDate = Proll_EmployeeDailyEarnedSalary.AttendanceDate)) INNER JOIN PRoll_SalaryHeads ON Proll_EmployeeDailyEarnedSalary.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId where Employees.EmployeeId in (" + EmployeeIds + ") and Proll_EmployeeDailyEarnedSalary.AttendanceDate between #" + FromDate + "# and #" + ToDate + "# and SalaryHeadAmount>0 " + SortBy + "";
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", objDailyEarningDataTable);
                // Daily PF, pension and ESI amounts, one row per employee per attendance date,
                // with employee descriptors for grouping.
                strSqlCmd = "SELECT Proll_EmployeeDailyStatuory.EmployeeId, Proll_EmployeeDailyStatuory.AttendanceDate, Proll_EmployeeDailyStatuory.PFEmployeeAmount, Proll_EmployeeDailyStatuory.PFEmployerAmount, Proll_EmployeeDailyStatuory.PFPensionFundAmount, Proll_EmployeeDailyStatuory.EmployeeESIAmount, Proll_EmployeeDailyStatuory.EmployerESI, Proll_EmployeeDailyStatuory.ESIGrossAmount, Proll_EmployeeDailyStatuory.GrossSalaryChallan, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.Team, Employees.Grade FROM Proll_EmployeeDailyStatuory INNER JOIN Employees ON (Proll_EmployeeDailyStatuory.EmployeeId = Employees.EmployeeId) AND (Proll_EmployeeDailyStatuory.EmployeeId = Employees.EmployeeId)  where Employees.EmployeeId in (" + EmployeeIds + ") and Proll_EmployeeDailyStatuory.AttendanceDate between #" + FromDate + "# and #" + ToDate + "# " + SortBy + "";
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", objDailyStatuoryDataTble);
                // One row per employee per day with AbsentDays and NetEarning. It duplicates the
                // day-level columns of the earnings query without repeating them per head.
                strSqlCmd = "SELECT Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.Grade, Employees.Team, Employees.Designation, PRoll_EmployeeDailyActualPresentDays.AttendanceDate, PRoll_EmployeeDailyActualPresentDays.AbsentDays, PRoll_EmployeeDailyActualPresentDays.NetEarning FROM PRoll_EmployeeDailyActualPresentDays INNER JOIN Employees ON PRoll_EmployeeDailyActualPresentDays.EmployeeId = Employees.EmployeeId  where Employees.EmployeeId in (" + EmployeeIds + ") and AttendanceDate between #" + FromDate + "# and #" + ToDate + "# " + SortBy + "";
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", objDailyActualPresentDataTable);
                // SortBy is not appended here, so the deduction rows come back in whatever order
                // the database returns.
                strSqlCmd = "SELECT  Proll_EmpActualDailyTheoriticalDeduction.*,SalaryHeadName from Proll_EmpActualDailyTheoriticalDeduction inner join Proll_SalaryHeads on Proll_EmpActualDailyTheoriticalDeduction.SalaryHeadId=Proll_SalaryHeads.SalaryHeadId where EmployeeId in (" + EmployeeIds + ") and AttendanceDate between #" + FromDate + "# and #" + ToDate + "# ";
                SmartOfficePayroll_FillDataTable(strSqlCmd, "", objDailyDeductionTable);
            }
            finally
            {
                CloseConnection();
            }
            // The tables are added after the finally block. They stay filled after the connection
            // closes and are returned in the order listed above.
            objDataSet.Tables.Add(objDailyEarningDataTable);
            objDataSet.Tables.Add(objDailyStatuoryDataTble);
            objDataSet.Tables.Add(objDailyActualPresentDataTable);
            objDataSet.Tables.Add(objDailyDeductionTable);
            return objDataSet;

        }
        /// <summary>
        /// Returns 0 when gratuity is not applicable, when the master company has no gratuity head
        /// (id 0 or less), or when no formula expression is found. Otherwise it takes the head's
        /// formula from the salary structure, valid on the month and with the latest ValidFrom. It
        /// replaces each Component{HeadName} token with that head's amount from
        /// objTheoriticalDataTable, replaces {Gross Salary} and {CTC}, and evaluates the result
        /// with NCalc. For example, with a row Basic = 26000, the expression Component{Basic} * 15
        /// / 26 becomes 26000 * 15 / 26, which gives 15000.
        /// </summary>
        public decimal CalculateGratuity(bool IsGartuityApplicable, int EmployeeId, int SalaryStructureId, string SalaryMonthYear, DataTable objTheoriticalDataTable)
        {
            decimal decGratuityAmount = 0;
            if (IsGartuityApplicable)
            {
                // Reads the master company record only to learn which salary head holds the
                // gratuity formula.
                MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
                MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();
                int GratutityHeadId = objMasterCompany.GratuityDedutionSalaryHeadId;
                if (GratutityHeadId > 0)
                {
                    SalaryMonthYear = Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd");
                    // '#date# between ValidFrom and ValidTo' with 'top 1 ... order by ValidFrom
                    // desc' picks the newest structure line covering the month when ranges
                    // overlap.
                    string TextCmd = "Select top 1 FormulaId from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() + " and SalaryHeadId=" + GratutityHeadId + " and #" + SalaryMonthYear + "# between ValidFrom and ValidTo order by ValidFrom desc";
                    int FormulaId = SmartOfficePayroll_ExecuteScalarInt(TextCmd);
                    TextCmd = "Select top 1 Expression from PRoll_Formula where FormulaId=" + FormulaId.ToString();
                    string FormulaExpression = SmartOfficePayroll_ExecuteScalarString(TextCmd);
                    // An empty or missing expression ends the calculation with 0 before any
                    // substitution or evaluation.
                    if (string.IsNullOrEmpty(FormulaExpression))
                        return decGratuityAmount;
                    // The table must have SalaryHeadAmount and SalaryHeadName columns. Replace is
                    // ordinal and case-sensitive, so a token matches only when its name is written
                    // exactly as the head name in the table.
                    for (int i = 0; i < objTheoriticalDataTable.Rows.Count; i++)
                    {
                        Decimal decAmount = Convert.ToDecimal(objTheoriticalDataTable.Rows[i]["SalaryHeadAmount"]);
                        string SalaryHeadName = Convert.ToString(objTheoriticalDataTable.Rows[i]["SalaryHeadName"]);
                        SalaryHeadName = "Component{" + SalaryHeadName + "}";
                        FormulaExpression = FormulaExpression.Replace(SalaryHeadName, decAmount.ToString());
                    }

                    // These stay 0 when the employee has no Gross/CTC row, so the placeholders are
                    // replaced with 0 rather than left in the expression.
                    decimal decGross = 0, decCTC = 0;

                    DataTable objGrossCTCDataTable = new DataTable();
                    // Takes the latest EffectiveFrom that is on or before the salary date.
                    TextCmd = "select top 1 GrossSalary,CTC from EmployeesGrossCTC where #" + SalaryMonthYear + "#>=EffectiveFrom and EmployeeId=" + EmployeeId.ToString() + " order by EffectiveFrom desc";
                    SmartOfficePayroll_FillDataTable(TextCmd, "", objGrossCTCDataTable);
                    if (objGrossCTCDataTable.Rows.Count > 0)
                    {
                        decGross = Convert.ToDecimal(objGrossCTCDataTable.Rows[0]["GrossSalary"]);
                        decCTC = Convert.ToDecimal(objGrossCTCDataTable.Rows[0]["CTC"]);
                    }
                    FormulaExpression = FormulaExpression.Replace("{Gross Salary}", decGross.ToString());
                    FormulaExpression = FormulaExpression.Replace("{CTC}", decCTC.ToString());
                    Expression objExpression = new Expression(FormulaExpression);
                    // NCalc returns an object. Convert.ToDecimal turns an integer, double or
                    // decimal result into the returned amount.
                    object value1 = objExpression.Evaluate();
                    decGratuityAmount = Convert.ToDecimal(value1);
                }
            }
            return decGratuityAmount;
        }

        /// <summary>
        /// Returns one table of gratuity disbursement rows with employee, company and department
        /// details. FilterExpression is placed after 'where' as given, so it must be a complete,
        /// non-empty SQL condition. The inner join on Departments leaves out employees with no
        /// matching department.
        /// </summary>
        public DataSet EmployeeGratuityReport(string FilterExpression)
        {


            DataSet dataSet = new DataSet();
            DataTable EmployeeGratuity = new DataTable();

            string TextCmd = "SELECT " +
                            "Employees.EmployeeId, Employees.EmployeeName, Employees.EmployeeCode, Employees.CompanyId, Employees.DepartmentId, PRoll_EmployeeGratuityDisbrusment.*, Departments.DepartmentFName, Companies.CompanyFName, Employees.DOJ, Employees.DOR, Employees.Designation, Employees.DOB " +
                             "FROM((Employees INNER JOIN PRoll_EmployeeGratuityDisbrusment ON Employees.EmployeeId = PRoll_EmployeeGratuityDisbrusment.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId" +
                             " where " + FilterExpression;
            SmartOfficePayroll_FillDataTable(TextCmd, "", EmployeeGratuity);
            dataSet.Tables.Add(EmployeeGratuity);
            return dataSet;

        }
        /// <summary>
        /// Pivots arrear rows into one row per employee. The columns are EmployeeCode and
        /// EmployeeName, then one column per distinct salary head found in the month's arrears,
        /// then fixed summary columns. Each head cell holds that employee's arrear amount.
        /// Arr_Earning_Total is their sum, and Arr_Days comes from the arrear-days lookup.
        /// </summary>
        public DataTable ArrearSheetReport(string SalaryMonthYear, string EmployeeIds, string SortBy = " order by stringCode,NumericCode")
        {
            DataTable ArrearTable = new DataTable();
            DataTable SalaryHeadTable = new DataTable();

            DataTable EmployeeArrearTable = new DataTable();
            // Columns added by name only are string columns, so the decimal amounts stored below
            // are held and returned as text.
            EmployeeArrearTable.Columns.Add("EmployeeCode");
            EmployeeArrearTable.Columns.Add("EmployeeName");
            EmployeeIds = SafeIdList(EmployeeIds);
            string TextCmd = " SELECT PRoll_EmployeeArrearAmount.*, PRoll_SalaryHeads.SalaryHeadName, Employees.EmployeeCode, Employees.EmployeeName " +
                             " FROM(PRoll_EmployeeArrearAmount INNER JOIN Employees ON PRoll_EmployeeArrearAmount.EmployeeId = Employees.EmployeeId) INNER JOIN PRoll_SalaryHeads ON PRoll_EmployeeArrearAmount.SalaryHeadId = PRoll_SalaryHeads.SalaryHeadId" +
                             " where Employees.EmployeeId in(" + EmployeeIds + ") and PRoll_EmployeeArrearAmount.PayrollMonth=#" + Convert.ToDateTime(SalaryMonthYear).ToString("yyyy-MM-dd") + "# " + SortBy + "";

            SmartOfficePayroll_FillDataTable(TextCmd, "", ArrearTable);

            TextCmd = "Select *from PRoll_SalaryHeads";

            SmartOfficePayroll_FillDataTable(TextCmd, "", SalaryHeadTable);
            // ToTable(true, ...) returns distinct values. For rows (E1, Basic), (E1, HRA), (E2,
            // Basic), this gives head columns Basic and HRA and two employee rows. E2's HRA cell
            // stays DBNull.
            DataTable dtSalaryHeadDistinct = ArrearTable.DefaultView.ToTable(true, new[] { "SalaryHeadName" });
            DataTable dtEmployeeIdDistinct = ArrearTable.DefaultView.ToTable(true, new[] { "EmployeeId" });
            foreach (DataRow dr in dtSalaryHeadDistinct.Rows)
            {

                // If a head name equals one of the fixed column names, Columns.Add throws
                // DuplicateNameException.
                EmployeeArrearTable.Columns.Add(dr["SalaryHeadName"].ToString());
            }

            EmployeeArrearTable.Columns.Add("Arr_Earning_Total");
            EmployeeArrearTable.Columns.Add("Actual_Arr_ESIC");
            EmployeeArrearTable.Columns.Add("Arr_Deduction_Total");
            EmployeeArrearTable.Columns.Add("Arr_Net Amount");
            EmployeeArrearTable.Columns.Add("Arr_Days");
            EmployeeTheoriticalAndActualFixedSalaryHeadManagement objSalarySheetManagement = new EmployeeTheoriticalAndActualFixedSalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            foreach (DataRow dr in dtEmployeeIdDistinct.Rows)
            {
                int EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                // Gathers this employee's arrear rows, one per salary head, from the already
                // loaded table, with no further query.
                DataRow[] drArr = ArrearTable.Select("EmployeeId=" + EmployeeId.ToString());
                DataRow drNew = EmployeeArrearTable.NewRow();
                EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);
                // Code and name come from the employee record, not from the arrear row, so they
                // reflect the current employee details.
                Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(EmployeeId);
                drNew["EmployeeCode"] = objEmployee.EmployeeCode;
                drNew["EmployeeName"] = objEmployee.EmployeeName;
                Decimal decEarningTotalAmount = 0;
                foreach (DataRow item in drArr)
                {

                    // A null ArrearAmount counts as 0 in both the head cell and the total. For
                    // example, Basic 1200 and HRA 300 give an Arr_Earning_Total of 1500.
                    Decimal decAmount = item["ArrearAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(item["ArrearAmount"]);
                    drNew[item["SalaryHeadName"].ToString()] = decAmount;
                    decEarningTotalAmount = decEarningTotalAmount + decAmount;
                }

                drNew["Arr_Earning_Total"] = decEarningTotalAmount;
                // Arrear days are looked up for each employee for the same month, through the
                // fixed-salary-head manager created once before the loop.
                decimal decDays = objSalarySheetManagement.GetEmployeeArrearDays(Convert.ToDateTime(SalaryMonthYear), EmployeeId.ToString());
                drNew["Arr_Days"] = decDays;
                EmployeeArrearTable.Rows.Add(drNew);
            }
            return EmployeeArrearTable;
        }

        /// <summary>
        /// Reads the IsIncludeAttendanceData flag of one stored format, selected by its id.
        /// </summary>
        public bool IsIncludeAttendanceData(int CustomizePayrollReportId)
        {

            string TextCmd = "select IsIncludeAttendanceData from PRoll_CustomizePayrollReport where  CustomizePayrollReportId = '" + CustomizePayrollReportId.ToString() + "'";
            return SmartOfficePayroll_ExecuteScalarBool(TextCmd);

        }


        /// <summary>
        /// Saves a format, keyed by CustomizeFormatName. If no format with this name exists it
        /// inserts one; otherwise it overwrites every other field of the row with that name. The
        /// name itself is never changed by the update. The existence check runs before
        /// OpenConnection.
        /// </summary>
        public void AddCustomizedPayrollReport(ReportModel objReportModel)
        {
            string TextCmd = "select * from PRoll_CustomizePayrollReport where  CustomizeFormatName = '" + EscapeSqlText(objReportModel.CustomizeFormatName) + "'";
            // An OutIndex of 0 chooses the insert branch. Any other value sends the call to the
            // update branch.
            int OutIndex = SmartOfficePayroll_ExecuteScalarInt(TextCmd);


            try
            {

                OpenConnection();

                if (OutIndex == 0)
                {

                    // Text fields are quoted and passed through EscapeSqlText. The boolean flags
                    // are written unquoted from bool.ToString().
                    TextCmd = " INSERT INTO PRoll_CustomizePayrollReport ( CustomizeFormatName,FieldName,FieldHaderName,IsVerticalReport,ReportTopField,ReportBottomField,IsShowDetailedEmployee,GroupByFields,IsIncludeAttendanceData,IsClassifiedAggregate) Values " +
                              "('" + EscapeSqlText(objReportModel.CustomizeFormatName) + "','" + EscapeSqlText(objReportModel.FieldName) + "','" + EscapeSqlText(objReportModel.FieldHaderName) + "'," + objReportModel.IsVerticalReport.ToString()
                              + ",'" + EscapeSqlText(objReportModel.ReportTopField) + "','" + EscapeSqlText(objReportModel.ReportBottomField) + "'," + objReportModel.IsShowDetailedEmployee.ToString() + ",'" + EscapeSqlText(objReportModel.GroupByFields)
                              + "'," + objReportModel.IsIncludeAttendanceData.ToString() + "," + objReportModel.IsClassifiedAggregate.ToString() + ")";


                    SmartOfficePayroll_ExecuteNonQuery(TextCmd);
                }

                else
                {
                    // The WHERE clause matches on the format name, so every row with that name is
                    // updated.
                    TextCmd = "UPDATE PRoll_CustomizePayrollReport  SET   FieldName='" + EscapeSqlText(objReportModel.FieldName) + "',FieldHaderName='" + EscapeSqlText(objReportModel.FieldHaderName)
                              + "',ReportTopField='" + EscapeSqlText(objReportModel.ReportTopField) + "',IsIncludeAttendanceData='" + objReportModel.IsIncludeAttendanceData.ToString()
                              + "',GroupByFields='" + EscapeSqlText(objReportModel.GroupByFields) + "',ReportBottomField='" + EscapeSqlText(objReportModel.ReportBottomField) + "',IsVerticalReport=" + objReportModel.IsVerticalReport.ToString()
                              + ",IsClassifiedAggregate=" + objReportModel.IsClassifiedAggregate.ToString() + ",IsShowDetailedEmployee=" + objReportModel.IsShowDetailedEmployee.ToString() + " WHERE  CustomizeFormatName = '" + EscapeSqlText(objReportModel.CustomizeFormatName) + "'";

                    SmartOfficePayroll_ExecuteNonQuery(TextCmd);
                }
            }

            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Deletes the stored format with the given id. No rows are affected if the id does not
        /// exist.
        /// </summary>
        public void RemoveCustomizedFormat(int CustomizedFormatId)
        {
            try
            {
                OpenConnection();
                string TextCmd = "Delete From PRoll_CustomizePayrollReport Where CustomizePayrollReportId = '" + CustomizedFormatId.ToString() + "'";
                SmartOfficePayroll_ExecuteNonQuery(TextCmd);

            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Runs caller-built SQL and a filter through the fill helper into the caller's table. It
        /// returns the same table instance it was given.
        /// </summary>
        public DataTable GetDatasForSelectedFields(string TextCmd, string FilterExpression, ref DataTable objGetDataTable)
        {

            SmartOfficePayroll_FillDataTable(TextCmd, FilterExpression, objGetDataTable);
            return objGetDataTable;
        }


        /// <summary>
        /// Returns the stored formats whose IsVerticalReport matches the argument. Each row of the
        /// first result table is mapped to a ReportModel, and an empty table gives an empty list.
        /// </summary>
        public List<ReportModel> GetCustomizePayrollReportFormat(bool IsVerticalReport)
        {
            DataSet objDataSet = new DataSet();
            List<ReportModel> objList = new List<ReportModel>();

            try
            {
                OpenConnection();
                string TextCmd = "SELECT * FROM   PRoll_CustomizePayrollReport where IsVerticalReport=" + IsVerticalReport.ToString();
                SmartOfficePayroll_FillDataset(TextCmd, "", objDataSet);
                objList = CommonFunction.ConvertDataTable<ReportModel>(objDataSet.Tables[0]);
            }
            finally
            {
                // The DataSet is disposed after conversion. The returned list holds its own
                // ReportModel objects.
                objDataSet.Dispose();
                CloseConnection();
            }
            return objList;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
        /// Men's Wear becomes Men''s Wear. Null is returned unchanged, and string concatenation
        /// then writes it as an empty string.
        /// </summary>
        private static string EscapeSqlText(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }

    }
}
