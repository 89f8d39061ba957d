/*
 * Turns prior query results into payroll report data: a monthly PF register, a daily wages
 * statement, and a PF challan text export. PFRegister_Click copies company and employee rows into
 * typed Payroll tables, then sums contributions, applies rates and minimum charges fetched from
 * PFESIRateManagement for the salary month, and stores the totals on the first report row.
 * DailyWagesReport_Click builds one earnings row per input row and, for each day in the range and
 * each distinct employee, adds deduction rows, then copies net-earning rows.
 * PFChallanDailyWageReport_Click runs its own queries, adds up each employee's daily figures and
 * writes delimited or CSV lines, stopping early with an error line when an employee fails
 * validation. Each method relies on fixed table positions and column names, and builds its helper
 * managers from the inherited _tenantDbContext and objSessionSystemUser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using eTimeMate_Library.ClassObj;
using MoreLinq;
using SmartOfficeStoreProcedureLibrary.Models;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// Expects at least five tables in this fixed order: company rows, employee PF rows, a
        /// table whose first row is read, PF/ESI figures per company, and absent days per employee.
        /// Returns two tables, company information first and the monthly report second. SalaryMonth
        /// must be parseable by Convert.ToDateTime, or the first employee row throws.
        /// </summary>
        public List<DataTable> PFRegister_Click(DataSet objDataSet, string SalaryMonth)
        {
            List<DataTable> dt = new List<DataTable>();
            // Tables are taken by position only, so a change in the order of result sets in the
            // caller's query silently sends columns to the wrong place or throws on a missing
            // column.
            DataTable CompanyDataTable = objDataSet.Tables[0];
            DataTable EmployeeDataTable = objDataSet.Tables[1];
            DataTable SANDataTable = objDataSet.Tables[2];
            DataTable PFESIGrossAmountDataTable = objDataSet.Tables[3];
            DataTable AbsentDaysDataTable = objDataSet.Tables[4];

            Payroll.CompanyPFInformationDataTable dtCompanyInformation = new Payroll.CompanyPFInformationDataTable();
            Payroll.PFMonthlyReportDataTable dtPFMonthlyReport = new Payroll.PFMonthlyReportDataTable();

            // These hold the values from the last company row read, which are then stamped on
            // every employee row. With several company rows the last one wins; with none, every
            // employee row gets empty strings.
            string strMasterCompanyName = "",
            strMasterCompanyAddress = "";

            foreach (DataRow dr in CompanyDataTable.Rows)
            {
                Payroll.CompanyPFInformationRow drCompanyInformation = dtCompanyInformation.NewCompanyPFInformationRow();
                drCompanyInformation.ResponsiblePerosnName = dr["ResponsiblePerosnName"].ToString();
                drCompanyInformation.EstablishmentAddress = dr["MasterCompanyAddress"].ToString();
                drCompanyInformation.EstablishmentName = dr["MasterCompanyName"].ToString();
                strMasterCompanyName = dr["MasterCompanyName"].ToString();
                strMasterCompanyAddress = dr["MasterCompanyAddress"].ToString();
                drCompanyInformation.EstablishmentCode = dr["MasterCompanyCode"].ToString();
                drCompanyInformation.GroupCode = dr["MasterCompanyGroupCode"].ToString();
                drCompanyInformation.MasterCompanyPFNo = dr["MasterCompanyPFNo"].ToString();
                // The month is stored as the caller's text, unparsed, whereas the employee rows
                // below store it as a parsed DateTime.
                drCompanyInformation.StatementMonth = SalaryMonth;
                dtCompanyInformation.AddCompanyPFInformationRow(drCompanyInformation);
            }

            // Reading row 0 requires the third table to have at least one row. If it is empty this
            // throws IndexOutOfRangeException before any employee row is built.
            DataRow drSanRow = SANDataTable.Rows[0];

            foreach (DataRow dr in EmployeeDataTable.Rows)
            {
                Payroll.PFMonthlyReportRow drPFMonthlyReport = dtPFMonthlyReport.NewPFMonthlyReportRow();

                //COmpany Details
                int intCompanyId = Convert.ToInt16(dr["CompanyId"]);
                // The id is converted with Convert.ToInt16 on the line above, so CompanyId values
                // outside the Int16 range (above 32767) throw OverflowException there.
                string strFilter = "CompanyId=" + intCompanyId.ToString();
                // Only the first matching company row is used. When none matches, CompanyPFNumber
                // and CompanySName are left unassigned on this report row.
                DataRow drCompany = PFESIGrossAmountDataTable.Select(strFilter).FirstOrDefault();
                if (drCompany != null)
                {
                    drPFMonthlyReport.CompanyPFNumber = drCompany["PFNumber"] == DBNull.Value ? "" : Convert.ToString(drCompany["PFNumber"]);
                    drPFMonthlyReport.CompanySName = drCompany["CompanySName"] == DBNull.Value ? "" : Convert.ToString(drCompany["CompanySName"]);

                }
                drPFMonthlyReport.EmployeePFNumber = dr["PFNo"].ToString();
                string strEmployeeId = dr["EmployeeId"].ToString();
                drPFMonthlyReport.EmployeeName = dr["EmployeeName"].ToString();
                drPFMonthlyReport.EmployeeCode = dr["EmployeeCode"].ToString();
                // DBNull becomes 0. If the column holds a decimal, Convert.ToInt32 rounds half to
                // even, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
                drPFMonthlyReport.EmployeePFGross = dr["PFGrossAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PFGrossAmount"]);
                drPFMonthlyReport.EmployerPFGross = dr["EmployerPFGross"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployerPFGross"]);

                // Only the employer gross is capped, not the employee gross. For example 18000
                // becomes 15000 while 12000 stays 12000. The capped value is the one summed into
                // the employer totals below.
                if (drPFMonthlyReport.EmployerPFGross > 15000)
                    drPFMonthlyReport.EmployerPFGross = 15000;

                // Each contribution amount is rounded to a whole number by Convert.ToInt32 before
                // it is stored, and DBNull becomes 0.
                drPFMonthlyReport.EmployeeContriEPF = dr["PF_EmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PF_EmployeePFAmount"]);
                drPFMonthlyReport.EmployerContritEPF = dr["EmprPFContri"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmprPFContri"]);
                drPFMonthlyReport.VPFAmount = dr["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PF_EmployeeVolPFAmount"]);
                drPFMonthlyReport.VPFAmount = dr["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PF_EmployeeVolPFAmount"]);
                drPFMonthlyReport.EPSWage = dr["EPSWage"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EPSWage"]);
                drPFMonthlyReport.UANNo = dr["UANNo"] == DBNull.Value ? "" : Convert.ToString(dr["UANNo"]);


                decimal DecDifference = dr["EPF_EPS_DiffContri"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EPF_EPS_DiffContri"]);

                // The difference amount is folded into the employer EPF contribution, e.g. 1800 +
                // 50 = 1850. The combined figure is what feeds the Acc1 total computed later.
                drPFMonthlyReport.EmployerContritEPF += DecDifference;

                drPFMonthlyReport.EmployerContritEPS = dr["PFEmployeerPensionFundAmount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["PFEmployeerPensionFundAmount"]);
                // Parsed again for every employee row, so an unparseable SalaryMonth throws as
                // soon as the first employee is reached.
                drPFMonthlyReport.SalaryMonth = Convert.ToDateTime(SalaryMonth);
                drPFMonthlyReport.MasterCompanyName = strMasterCompanyName;
                drPFMonthlyReport.MasterCompanyAddress = strMasterCompanyAddress;


                // This is only the fallback value. When the absent-days table has a row for the
                // employee, it is replaced below.
                drPFMonthlyReport.AbsentDays = dr["AbsentDays"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["AbsentDays"]);


                // The employee id goes into the filter unquoted, so it must be numeric text. An
                // empty id produces "EmployeeId=", which DataTable.Select rejects with an
                // exception.
                strFilter = "EmployeeId=" + strEmployeeId;
                DataRow drAbs = AbsentDaysDataTable.Select(strFilter).FirstOrDefault();
                if (drAbs != null)
                    drPFMonthlyReport.AbsentDays = Convert.ToDecimal(drAbs["SalaryCalendarDays"]) - Convert.ToDecimal(drAbs["SalaryPayDays"]);

                dtPFMonthlyReport.AddPFMonthlyReportRow(drPFMonthlyReport);
            }

            //Calculate Contribution
            decimal decTotalEmployerPFGross = 0,
                    decTotalEmployeePFGross = 0,
                    decTotalContributionWages = 0,
                    decAccountNoamount = 0,
                    decAccountTotalDue = 0;

            float decEPF_EmployerRate = 0,
                  decEPFEmployer_EmpRate = 0,
                  decEPS_EmployerRate = 0,
                  decEPF_MinContributionRs = 0,
                  decEPFEmpr_Minrate = 0,
                  decEPS_MinContributionRs = 0;

            //FROM AND TO DATE WHICH FALLS ON THIS ID
            PFESIRateManagement objPFESIRateManagement = new PFESIRateManagement(_tenantDbContext, objSessionSystemUser);
            // Rates are looked up by the salary month as a yyyy-MM-dd string. The result is read
            // directly below, so the lookup must return a record for that date.
            PF_ESICRate PFESIRateDetailsModel = objPFESIRateManagement.GePFESIRateDetailsByEffectiveFrom(Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd"));

            // In this method the AccNo2 rate and minimum apply to the employee gross total, while
            // the AccNo21 and AccNo22 rates and minimums apply to the capped employer gross total.
            decEPF_EmployerRate = PFESIRateDetailsModel.AccNo2Percentage;
            decEPFEmployer_EmpRate = PFESIRateDetailsModel.AccNo22Percentage;
            decEPS_EmployerRate = PFESIRateDetailsModel.AccNo21Percentage;
            decEPF_MinContributionRs = PFESIRateDetailsModel.AccNo2MinCharges;
            decEPFEmpr_Minrate = PFESIRateDetailsModel.AccNo22MinCharges;
            decEPS_MinContributionRs = PFESIRateDetailsModel.AccNo21MinCharges;

            //Calculate
            foreach (DataRow dr in dtPFMonthlyReport.Rows)
            {
                // Employer gross totals use the values already capped at 15000 per employee, so a
                // company's total is at most 15000 times its number of employees.
                decTotalEmployerPFGross += dr["EmployerPFGross"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EmployerPFGross"] == DBNull.Value ? 0 : dr["EmployerPFGross"]);

                decTotalEmployeePFGross += dr["EmployeePFGross"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["EmployeePFGross"] == DBNull.Value ? 0 : dr["EmployeePFGross"]);

                // The Acc1 total is employee EPF plus employer EPF (including the difference
                // amount) plus VPF for every row. Every row built above sets these three columns,
                // so they are read without a DBNull check. Convert.ToInt64 rounds each value
                // before it is added.
                decAccountNoamount += Convert.ToInt64(dr["EmployeeContriEPF"]) + Convert.ToInt64(dr["EmployerContritEPF"]) + Convert.ToInt64(dr["VPFAmount"]);
                decAccountTotalDue += dr["EmployerContritEPS"] == DBNull.Value ? 0 : Convert.ToInt64(dr["EmployerContritEPS"]);
            }

            // Each charge is a percentage of a gross total. For example, 100000 of employee gross
            // at an AccNo2 rate of 0.5 gives 100000 × 0.005 = 500. The float rate is divided
            // before it is converted, so it keeps only about seven significant digits.
            decTotalContributionWages = decTotalEmployeePFGross * Convert.ToDecimal(decEPF_EmployerRate / 100);
            var Account21Amount = decTotalEmployerPFGross * Convert.ToDecimal(decEPS_EmployerRate / 100);
            var OutputEmployerEPF = decTotalEmployerPFGross * Convert.ToDecimal(decEPFEmployer_EmpRate / 100);
            // Each computed charge is raised to its configured minimum, e.g. 500 against a minimum
            // of 750 becomes 750. With no employee rows every total is 0, so each charge equals
            // its minimum, but those values are then not stored.
            if (decTotalContributionWages < Convert.ToDecimal(decEPF_MinContributionRs))
                decTotalContributionWages = Convert.ToDecimal(decEPF_MinContributionRs);

            if (Account21Amount < Convert.ToDecimal(decEPS_MinContributionRs))
                Account21Amount = Convert.ToDecimal(decEPS_MinContributionRs);

            if (OutputEmployerEPF < Convert.ToDecimal(decEPFEmpr_Minrate))
                OutputEmployerEPF = Convert.ToDecimal(decEPFEmpr_Minrate);

            // The five totals are written only on the first report row, and the other rows leave
            // these columns unset. An empty report stores nothing.
            if (dtPFMonthlyReport.Rows.Count > 0)
            {
                // Convert.ToInt64 on a decimal rounds half to even, so a charge of 500.5 is stored
                // as 500 and 501.5 as 502.
                dtPFMonthlyReport.Rows[0]["CompleteAcc1Amount"] = Convert.ToInt64(decAccountNoamount);
                dtPFMonthlyReport.Rows[0]["CompleteAcc2Amount"] = Convert.ToInt64(decTotalContributionWages);
                dtPFMonthlyReport.Rows[0]["CompleteAcc10Amount"] = Convert.ToInt64(decAccountTotalDue);
                dtPFMonthlyReport.Rows[0]["CompleteAcc21Amount"] = Convert.ToInt64(Account21Amount);
                dtPFMonthlyReport.Rows[0]["CompleteAcc22Amount"] = Convert.ToInt64(OutputEmployerEPF);
            }

            // Callers receive the tables by position: index 0 is company information and index 1
            // is the monthly report.
            dt.Add(dtCompanyInformation);
            dt.Add(dtPFMonthlyReport);

            return dt;
        }

        /// <summary>
        /// Expects four tables: per-head earnings rows (0), daily PF/ESI rows (1), net-earning rows
        /// (2) and extra daily statutory heads (3). Returns the earnings/deductions table followed
        /// by the net-earnings table.
        /// </summary>
        public List<DataTable> DailyWagesReport_Click(DataSet objEarnedSalaryDataTable, DateTime FromDate, DateTime ToDate)
        {

            List<DataTable> dt = new List<DataTable>();
            Payroll.EmployeeDailyWagesDataTable dtEarningsAndDeductions = new Payroll.EmployeeDailyWagesDataTable();
            Payroll.EmployeeDailyWageStatuoryDataTable dtStatuotyAndDeductions = new Payroll.EmployeeDailyWageStatuoryDataTable();

            Payroll.EmployeeDailyWageNetEarningDataTable dtEmployeeDailyWageNetEarning = new Payroll.EmployeeDailyWageNetEarningDataTable();

            DataTable dtEmployeeFilter = new DataTable();
            // The distinct EmployeeId values of table 1 drive the day loop. An employee who
            // appears only in table 3 never gets its statutory rows added.
            dtEmployeeFilter = objEarnedSalaryDataTable.Tables[1].DefaultView.ToTable(true, "EmployeeId");

            //Earning and Deduction Details
            DataTable dtDetails = objEarnedSalaryDataTable.Tables[1];

            //For Employee NetEarnings
            DataTable dtEmployeeNetEarning = objEarnedSalaryDataTable.Tables[2];

            //For Statuory
            DataTable dtStatuory = objEarnedSalaryDataTable.Tables[3];

            //For All Employee
            foreach (DataRow drEmployee in objEarnedSalaryDataTable.Tables[0].Rows)
            {
                // Every row of table 0 becomes exactly one earning row, with IsEarning true and no
                // date filtering. The FromDate/ToDate range applies only to the deduction rows.
                Payroll.EmployeeDailyWagesRow drEarningsAndDeductions = dtEarningsAndDeductions.NewEmployeeDailyWagesRow();
                Payroll.EmployeeDailyWageStatuoryRow drStatuortDetails = dtStatuotyAndDeductions.NewEmployeeDailyWageStatuoryRow();

                drEarningsAndDeductions.EmployeeId = drEmployee["EmployeeId"].ToString();
                drEarningsAndDeductions.EmployeeName = drEmployee["EmployeeName"].ToString();
                drEarningsAndDeductions.EmployeeCode = drEmployee["EmployeeCode"].ToString();
                drEarningsAndDeductions.Designation = drEmployee["Designation"].ToString();
                drEarningsAndDeductions.Grade = drEmployee["Grade"].ToString();
                drEarningsAndDeductions.Team = drEmployee["Team"].ToString();
                // The date is stored as text. MMM follows the current culture's month
                // abbreviations, so the output depends on the thread culture.
                drEarningsAndDeductions.AttendanceDate = Convert.ToDateTime(drEmployee["AttendanceDate"]).ToString("dd-MMM-yyyy");
                // AbsentDays is converted without a DBNull check, so a null value throws
                // InvalidCastException. The amount columns below default to 0 instead.
                drEarningsAndDeductions.AbsentDays = Convert.ToDecimal(drEmployee["AbsentDays"]);

                drEarningsAndDeductions.SalaryHeadName = drEmployee["SalaryHeadName"].ToString();
                drEarningsAndDeductions.SalaryHeadPrintName = drEmployee["SalaryHeadPrintName"].ToString();
                drEarningsAndDeductions.SalaryHeadAmount = drEmployee["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drEmployee["SalaryHeadAmount"]);
                drEarningsAndDeductions.NetEarning = drEmployee["NetEarning"] == DBNull.Value ? 0 : Convert.ToDecimal(drEmployee["NetEarning"]);
                drEarningsAndDeductions.IsEarning = true;

                dtEarningsAndDeductions.AddEmployeeDailyWagesRow(drEarningsAndDeductions);

            }
            // Both ends of the range are inclusive, and the time of day is carried forward. From
            // 00:00 on day 1 to 00:00 on day 3 runs for days 1, 2 and 3. Starting at 10:00 instead
            // runs only days 1 and 2, because 10:00 on day 3 is past ToDate. When FromDate is
            // after ToDate no deduction rows are added.
            while (FromDate <= ToDate)
            {
                foreach (DataRow drEmployee in dtEmployeeFilter.Rows)
                {
                    int Employeeid = Convert.ToInt32(drEmployee["EmployeeId"]);
                    // The employee lookup runs once per employee per day, so 30 days for 50
                    // employees means 1500 GetEmployeeDetails calls.
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

                    Employee EmployeeDetailsModelData = objEmployeeManagement.GetEmployeeDetails(Employeeid, "");
                    // Both filters match one calendar day from 00:00 to 23:59 against the date
                    // string, so rows stamped within the last minute after 23:59 fall outside. Of
                    // table 1 only the first match is used, while every match in table 3 is used.
                    DataRow ESIPFStatuoryRow = dtDetails.Select("EmployeeId=" + Employeeid.ToString() +
                        " and AttendanceDate >= '" + FromDate.ToString("yyyy-MM-dd") + " 00:00' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + " 23:59'").FirstOrDefault();
                    DataRow[] StaturoyRow = dtStatuory.Select("EmployeeId=" + Employeeid.ToString() +
                        " and AttendanceDate >= '" + FromDate.ToString("yyyy-MM-dd") + " 00:00' and AttendanceDate<='" + FromDate.ToString("yyyy-MM-dd") + " 23:59'");

                    // When a daily PF/ESI row exists, five deduction rows are added in a fixed
                    // order: PFEmployeeAmount, PFEmployerAmount, PFPensionFundAmount,
                    // EmployeeESIAmount, EmployerESI. Each has its head name written as a literal
                    // string.
                    if (ESIPFStatuoryRow != null)
                    {
                        decimal decPFEmployeeAmount = ESIPFStatuoryRow["PFEmployeeAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(ESIPFStatuoryRow["PFEmployeeAmount"]);
                        decimal decPFEmployerAmount = ESIPFStatuoryRow["PFEmployerAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(ESIPFStatuoryRow["PFEmployerAmount"]);
                        decimal decPFPensionFundAmount = ESIPFStatuoryRow["PFPensionFundAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(ESIPFStatuoryRow["PFPensionFundAmount"]);
                        decimal decEmployeeESIAmount = ESIPFStatuoryRow["EmployeeESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(ESIPFStatuoryRow["EmployeeESIAmount"]);
                        decimal decEmployerESI = ESIPFStatuoryRow["EmployerESI"] == DBNull.Value ? 0 : Convert.ToDecimal(ESIPFStatuoryRow["EmployerESI"]);
                        decimal decESIGrossAmount = ESIPFStatuoryRow["ESIGrossAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(ESIPFStatuoryRow["ESIGrossAmount"]);


                        //For PFEmployee
                        Payroll.EmployeeDailyWagesRow drEarningsAndDeductions = dtEarningsAndDeductions.NewEmployeeDailyWagesRow();

                        // Identity fields come from the daily row itself, so table 1 must carry
                        // EmployeeName, EmployeeCode, Designation, Grade and Team columns as well
                        // as the amounts.
                        drEarningsAndDeductions.EmployeeId = ESIPFStatuoryRow["EmployeeId"].ToString();
                        drEarningsAndDeductions.EmployeeName = ESIPFStatuoryRow["EmployeeName"].ToString();
                        drEarningsAndDeductions.EmployeeCode = ESIPFStatuoryRow["EmployeeCode"].ToString();
                        drEarningsAndDeductions.Designation = ESIPFStatuoryRow["Designation"].ToString();
                        drEarningsAndDeductions.Grade = ESIPFStatuoryRow["Grade"].ToString();
                        drEarningsAndDeductions.Team = ESIPFStatuoryRow["Team"].ToString();

                        drEarningsAndDeductions.AttendanceDate = Convert.ToDateTime(ESIPFStatuoryRow["AttendanceDate"]).ToString("dd-MMM-yyyy");

                        drEarningsAndDeductions.SalaryHeadName = "PFEmployeeAmount";
                        drEarningsAndDeductions.SalaryHeadAmount = decPFEmployeeAmount;
                        // Every non-earning row, employer amounts included, is flagged IsEarning
                        // false, so consumers separate the two groups only by this flag.
                        drEarningsAndDeductions.IsEarning = false;
                        dtEarningsAndDeductions.AddEmployeeDailyWagesRow(drEarningsAndDeductions);

                        //For PFEmployer
                        Payroll.EmployeeDailyWagesRow drEarningsAndDeductions2 = dtEarningsAndDeductions.NewEmployeeDailyWagesRow();

                        drEarningsAndDeductions2.EmployeeId = ESIPFStatuoryRow["EmployeeId"].ToString();
                        drEarningsAndDeductions2.EmployeeName = ESIPFStatuoryRow["EmployeeName"].ToString();
                        drEarningsAndDeductions2.EmployeeCode = ESIPFStatuoryRow["EmployeeCode"].ToString();
                        drEarningsAndDeductions2.Designation = ESIPFStatuoryRow["Designation"].ToString();
                        drEarningsAndDeductions2.Grade = ESIPFStatuoryRow["Grade"].ToString();
                        drEarningsAndDeductions2.Team = ESIPFStatuoryRow["Team"].ToString();


                        drEarningsAndDeductions2.AttendanceDate = Convert.ToDateTime(ESIPFStatuoryRow["AttendanceDate"]).ToString("dd-MMM-yyyy");
                        drEarningsAndDeductions2.SalaryHeadName = "PFEmployerAmount";
                        drEarningsAndDeductions2.SalaryHeadAmount = decPFEmployerAmount;
                        drEarningsAndDeductions2.IsEarning = false;
                        dtEarningsAndDeductions.AddEmployeeDailyWagesRow(drEarningsAndDeductions2);

                        //PFPensionFundAmount
                        Payroll.EmployeeDailyWagesRow drEarningsAndDeductions3 = dtEarningsAndDeductions.NewEmployeeDailyWagesRow();

                        drEarningsAndDeductions3.EmployeeId = ESIPFStatuoryRow["EmployeeId"].ToString();
                        drEarningsAndDeductions3.EmployeeName = ESIPFStatuoryRow["EmployeeName"].ToString();
                        drEarningsAndDeductions3.EmployeeCode = ESIPFStatuoryRow["EmployeeCode"].ToString();
                        drEarningsAndDeductions3.Designation = ESIPFStatuoryRow["Designation"].ToString();
                        drEarningsAndDeductions3.Grade = ESIPFStatuoryRow["Grade"].ToString();
                        drEarningsAndDeductions3.Team = ESIPFStatuoryRow["Team"].ToString();

                        drEarningsAndDeductions3.AttendanceDate = Convert.ToDateTime(ESIPFStatuoryRow["AttendanceDate"]).ToString("dd-MMM-yyyy");
                        drEarningsAndDeductions3.SalaryHeadName = "PFPensionFundAmount";
                        drEarningsAndDeductions3.SalaryHeadAmount = decPFPensionFundAmount;
                        drEarningsAndDeductions3.IsEarning = false;
                        dtEarningsAndDeductions.AddEmployeeDailyWagesRow(drEarningsAndDeductions3);

                        //EmployeeESIAmount
                        Payroll.EmployeeDailyWagesRow drEarningsAndDeductions4 = dtEarningsAndDeductions.NewEmployeeDailyWagesRow();
                        drEarningsAndDeductions4.EmployeeId = ESIPFStatuoryRow["EmployeeId"].ToString();
                        drEarningsAndDeductions4.EmployeeName = ESIPFStatuoryRow["EmployeeName"].ToString();
                        drEarningsAndDeductions4.EmployeeCode = ESIPFStatuoryRow["EmployeeCode"].ToString();
                        drEarningsAndDeductions4.Designation = ESIPFStatuoryRow["Designation"].ToString();
                        drEarningsAndDeductions4.Grade = ESIPFStatuoryRow["Grade"].ToString();
                        drEarningsAndDeductions4.Team = ESIPFStatuoryRow["Team"].ToString();

                        drEarningsAndDeductions4.AttendanceDate = Convert.ToDateTime(ESIPFStatuoryRow["AttendanceDate"]).ToString("dd-MMM-yyyy");
                        drEarningsAndDeductions4.SalaryHeadName = "EmployeeESIAmount";
                        drEarningsAndDeductions4.SalaryHeadAmount = decEmployeeESIAmount;
                        drEarningsAndDeductions4.IsEarning = false;
                        dtEarningsAndDeductions.AddEmployeeDailyWagesRow(drEarningsAndDeductions4);

                        //EmployerESI
                        Payroll.EmployeeDailyWagesRow drEarningsAndDeductions5 = dtEarningsAndDeductions.NewEmployeeDailyWagesRow();
                        drEarningsAndDeductions5.EmployeeId = ESIPFStatuoryRow["EmployeeId"].ToString();
                        drEarningsAndDeductions5.EmployeeName = ESIPFStatuoryRow["EmployeeName"].ToString();
                        drEarningsAndDeductions5.EmployeeCode = ESIPFStatuoryRow["EmployeeCode"].ToString();
                        drEarningsAndDeductions5.Designation = ESIPFStatuoryRow["Designation"].ToString();
                        drEarningsAndDeductions5.Grade = ESIPFStatuoryRow["Grade"].ToString();
                        drEarningsAndDeductions5.Team = ESIPFStatuoryRow["Team"].ToString();

                        drEarningsAndDeductions5.AttendanceDate = Convert.ToDateTime(ESIPFStatuoryRow["AttendanceDate"]).ToString("dd-MMM-yyyy");
                        drEarningsAndDeductions5.SalaryHeadName = "EmployerESI";
                        drEarningsAndDeductions5.SalaryHeadAmount = decEmployerESI;
                        drEarningsAndDeductions5.IsEarning = false;
                        dtEarningsAndDeductions.AddEmployeeDailyWagesRow(drEarningsAndDeductions5);

                    }

                    //For Statuory Details
                    foreach (DataRow drRow in StaturoyRow)
                    {
                        // Identity here comes from the employee lookup rather than from the row,
                        // so table 3 only needs AttendanceDate, SalaryHeadName and
                        // SalaryHeadAmount.
                        Payroll.EmployeeDailyWagesRow drEarningsAndDeductions6 = dtEarningsAndDeductions.NewEmployeeDailyWagesRow();

                        drEarningsAndDeductions6.EmployeeId = Employeeid.ToString();
                        drEarningsAndDeductions6.EmployeeName = EmployeeDetailsModelData.EmployeeName;
                        drEarningsAndDeductions6.EmployeeCode = EmployeeDetailsModelData.EmployeeCode;
                        drEarningsAndDeductions6.Designation = EmployeeDetailsModelData.Designation;
                        drEarningsAndDeductions6.Grade = EmployeeDetailsModelData.Grade;
                        drEarningsAndDeductions6.Team = EmployeeDetailsModelData.Team;

                        drEarningsAndDeductions6.AttendanceDate = Convert.ToDateTime(drRow["AttendanceDate"]).ToString("dd-MMM-yyyy");
                        drEarningsAndDeductions6.SalaryHeadName = drRow["SalaryHeadName"].ToString();
                        // A null amount is stored as 0, like the other amounts.
                        drEarningsAndDeductions6.SalaryHeadAmount = drRow["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(drRow["SalaryHeadAmount"]);
                        drEarningsAndDeductions6.IsEarning = false;
                        dtEarningsAndDeductions.AddEmployeeDailyWagesRow(drEarningsAndDeductions6);
                    }
                }
                // FromDate is a value parameter, so advancing it affects only this loop.
                // AddDays(1) keeps the time of day, which is what allows the skipped-final-day
                // case described at the loop.
                FromDate = FromDate.AddDays(1);
            }


            //Employee Daily Wage Net Earnings
            foreach (DataRow drTemp in dtEmployeeNetEarning.Rows)
            {
                // Net-earning rows are copied one-to-one from table 2, without reference to the
                // date range. AbsentDays must be non-null here too.
                Payroll.EmployeeDailyWageNetEarningRow deDailyWages = dtEmployeeDailyWageNetEarning.NewEmployeeDailyWageNetEarningRow();
                deDailyWages.EmployeeId = drTemp["EmployeeId"].ToString();
                deDailyWages.EmployeeName = drTemp["EmployeeName"].ToString();
                deDailyWages.EmployeeCode = drTemp["EmployeeCode"].ToString();
                deDailyWages.Designation = drTemp["Designation"].ToString();
                deDailyWages.Grade = drTemp["Grade"].ToString();
                deDailyWages.Team = drTemp["Team"].ToString();

                deDailyWages.AttendanceDate = Convert.ToDateTime(drTemp["AttendanceDate"]).ToString("dd-MMM-yyyy");
                deDailyWages.AbsentDays = Convert.ToDecimal(drTemp["AbsentDays"]);
                deDailyWages.NetEarning = drTemp["NetEarning"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["NetEarning"]);

                dtEmployeeDailyWageNetEarning.AddEmployeeDailyWageNetEarningRow(deDailyWages);
            }


            // Callers index the result: position 0 holds earnings and deductions and position 1
            // holds net earnings.
            dt.Add(dtEarningsAndDeductions);
            dt.Add(dtEmployeeDailyWageNetEarning);

            return dt;
        }

        /// <summary>
        /// EmployeeIds is a comma-separated list and the dates are free-form strings. The returned
        /// builder holds either a single "Error-" line or one line per employee, using "#~#" as the
        /// separator, or CSV with a header and a totals line when IsCSVFile is set.
        /// </summary>
        public StringBuilder PFChallanDailyWageReport_Click(string EmployeeIds, string FromDate, string ToDate, bool IsCSVFile)
        {

            DataTable dt = new DataTable();
            int intEmployeeId;
            // Only parts that int.TryParse accepts are kept, and each is normalised through
            // int.Parse, so "12, 007,abc" becomes "12,7". If no part parses, the list is empty.
            string strEmployeeIds = string.Join(",", EmployeeIds.Split(',').Where(id => int.TryParse(id, out intEmployeeId)).Select(id => int.Parse(id).ToString()));
            DateTime dtFromDate, dtToDate;
            // Dates are rewritten in an invariant yyyy-MM-dd HH:mm:ss form before they go into the
            // query. A string that does not parse becomes empty.
            string strFromDate = DateTime.TryParse(FromDate, out dtFromDate) ? dtFromDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "";
            string strToDate = DateTime.TryParse(ToDate, out dtToDate) ? dtToDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "";

            // Joins each daily statutory row to its employee's name, code and grouping fields for
            // the listed ids. BETWEEN includes both boundary timestamps.
            string strQuery = "SELECT Proll_EmployeeDailyStatuory.EmployeeId, Proll_EmployeeDailyStatuory.AttendanceDate, Proll_EmployeeDailyStatuory.PFEmployeeAmount, Proll_EmployeeDailyStatuory.PFEmployerAmount, Proll_EmployeeDailyStatuory.PFPensionFundAmount, Proll_EmployeeDailyStatuory.EmployeeESIAmount, Proll_EmployeeDailyStatuory.EmployerESI, Proll_EmployeeDailyStatuory.ESIGrossAmount, Proll_EmployeeDailyStatuory.GrossSalaryChallan, Employees.EmployeeName, Employees.EmployeeCode, Employees.Designation, Employees.Team, Employees.Grade FROM Proll_EmployeeDailyStatuory INNER JOIN Employees ON (Proll_EmployeeDailyStatuory.EmployeeId = Employees.EmployeeId) AND (Proll_EmployeeDailyStatuory.EmployeeId = Employees.EmployeeId)  " +
                                " where Employees.EmployeeId in (" + strEmployeeIds + ") and Proll_EmployeeDailyStatuory.AttendanceDate between #" + strFromDate + "# and #" + strToDate + "#";

            SmartOfficePayroll_FillDataTable(strQuery, "", dt, "");

            DataTable dtEmployeePresent = new DataTable();
            // Daily present-day rows for the same ids and range. Only their AbsentDays column is
            // used below, to count NCP days.
            strQuery = "SELECT * from PRoll_EmployeeDailyActualPresentDays " +
                                " where EmployeeId in (" + strEmployeeIds + ") and AttendanceDate between #" + strFromDate + "# and #" + strToDate + "#";

            SmartOfficePayroll_FillDataTable(strQuery, "", dtEmployeePresent, "");

            StringBuilder strData = new StringBuilder();

            // Error collects validation messages. The check after the UAN and name tests returns
            // as soon as it is non-empty, and the builder then holds only that error line, because
            // report lines are appended only after the loop.
            string Error = "";
            // The loop walks the raw input list rather than the cleaned one, skipping blank
            // entries. Each id is put into the filters and Convert.ToInt32 as given, so it must be
            // numeric text.
            string[] IdsList = EmployeeIds.Split(',');
            Payroll.PFChallanReportDataTable dtPFChallanReport = new Payroll.PFChallanReportDataTable();

            foreach (string id in IdsList)
            {
                if (!string.IsNullOrWhiteSpace(id))
                {
                    DataRow[] dr = dt.Select("EmployeeId=" + id);
                    DataRow[] drPresent = dtEmployeePresent.Select("EmployeeId=" + id);
                    //Employee Details
                    EmployeeManagement objEmployeeManagement = new EmployeeManagement(_tenantDbContext, objSessionSystemUser);

                    Employee EmployeeDetailsModelData = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(id), "");

                    Payroll.PFChallanReportRow dtrow = dtPFChallanReport.NewPFChallanReportRow();

                    string PFNo = EmployeeDetailsModelData.PFNo;
                    string UAN = EmployeeDetailsModelData.UANNo;
                    string UANNo = EmployeeDetailsModelData.UANNo;
                    string EmpCode = EmployeeDetailsModelData.EmployeeCode;
                    dtrow.MemberID = PFNo;
                    dtrow.UANNo = UAN;
                    dtrow.MemberName = EmployeeDetailsModelData.EmployeeName;
                    bool IsNameIsInValid = false;
                    // Whether the name is accepted depends entirely on ContainsSpecialChars. The
                    // result is used below only when the UAN is present.
                    IsNameIsInValid = ContainsSpecialChars(dtrow.MemberName);
                    // The UAN check reads the employee's UAN. A name with special characters is
                    // reported only when that value is present.
                    if (string.IsNullOrWhiteSpace(UANNo))
                        Error += "UAN Number is not available for EmployeeCode-" + EmpCode + "." + Environment.NewLine;
                    else if (IsNameIsInValid)
                        Error += "Name should not contains Special Character for EmployeeCode-" + EmpCode + "." + Environment.NewLine;
                    if (!string.IsNullOrWhiteSpace(Error))
                    {
                        strData.AppendLine("Error-" + Error);
                        return strData;
                    }

                    // DOJ and DOR serve only as fallbacks for the EPF joining and exit dates
                    // below.
                    DateTime DOB = Convert.ToDateTime(EmployeeDetailsModelData.DOB);
                    DateTime DOJ = Convert.ToDateTime(EmployeeDetailsModelData.DOJ);
                    DateTime DOR = Convert.ToDateTime(EmployeeDetailsModelData.DOR);
                    string Status = EmployeeDetailsModelData.Status;

                    // Status is compared case-sensitively. Only "Working" fills the joining fields
                    // and only "Resigned" fills the exit fields, so any other status leaves both
                    // sets blank.
                    if (Status == "Working")
                    {
                        dtrow.DateOfJoiningEPF = Convert.ToDateTime(EmployeeDetailsModelData.DateOfJoiningPF).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                        // Any Gender other than exactly "Male" is written as "F". The relation
                        // code follows the gender: "F" for "M", and "S" otherwise.
                        dtrow.Gender = EmployeeDetailsModelData.Gender == "Male" ? "M" : "F";
                        dtrow.FatherHusbandName = dtrow.Gender == "M" ? Convert.ToString((EmployeeDetailsModelData.FatherName)) : Convert.ToString(EmployeeDetailsModelData.FatherName);
                        dtrow.RelationWithMember = dtrow.Gender == "M" ? "F" : "S";
                        dtrow.DOB = Convert.ToDateTime(EmployeeDetailsModelData.DOB).ToString("dd/MM/yyyy");

                        IsNameIsInValid = false;
                        IsNameIsInValid = ContainsSpecialChars(dtrow.FatherHusbandName);

                        // When DateOfJoiningPF converts to DateTime.MinValue, its formatted text
                        // parses back to MinValue, so the joining date is replaced by DOJ.
                        if (dtrow.DateOfJoiningEPF == "")
                            dtrow.DateOfJoiningEPF = DOJ.ToString("dd/MM/yyyy");
                        else if (DateTime.ParseExact(dtrow.DateOfJoiningEPF, "dd/MM/yyyy", CultureInfo.InvariantCulture) == DateTime.MinValue)
                            dtrow.DateOfJoiningEPF = DOJ.ToString("dd/MM/yyyy");

                        // The EPS joining date always mirrors the final EPF joining date,
                        // including the DOJ fallback.
                        dtrow.DateOfJoiningEPS = dtrow.DateOfJoiningEPF;

                        // This message is added to Error after that employee's early-return check
                        // has already run.
                        if (IsNameIsInValid)
                            Error += "Father/Husband Name should not contains Special Character for EmployeeCode-" + EmpCode + "." + Environment.NewLine;

                    }
                    if (Status == "Resigned")
                    {
                        dtrow.DateOfExitingEPF = Convert.ToDateTime(EmployeeDetailsModelData.DateOfExitPF).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                        dtrow.DateOfExitingEPS = Convert.ToDateTime(EmployeeDetailsModelData.DateOfExitPF).ToString("dd/MM/yyyy");
                        // Only the first character of ReasonForLeaving is kept, and an empty
                        // reason stays empty.
                        dtrow.ReasonForLeaving = (EmployeeDetailsModelData.ReasonForLeaving == string.Empty) ? "" : EmployeeDetailsModelData.ReasonForLeaving.Substring(0, 1);
                        // The exit date falls back to DOR in the same way the joining date falls
                        // back to DOJ. The EPS exit date above does not receive this fallback.
                        if (dtrow.DateOfExitingEPF == "")
                            dtrow.DateOfExitingEPF = DOR.ToString("dd/MM/yyyy");
                        else if (DateTime.ParseExact(dtrow.DateOfExitingEPF, "dd/MM/yyyy", CultureInfo.InvariantCulture) == DateTime.MinValue)
                            dtrow.DateOfExitingEPF = DOR.ToString("dd/MM/yyyy");
                    }


                    // EPFEPSRemittedDiffAmount and AccNo21Amount are never changed, so every row
                    // reports 0 for both.
                    int EPFWage = 0, EPSWage = 0, EmployeeEPFAmount = 0, EmployeePFPensionFundAmount = 0, EmployeerEPFAmount = 0, EDLIWage = 0, EPFEPSRemittedDiffAmount = 0, AccNo21Amount = 0;

                    // Daily figures are rounded to whole numbers with Convert.ToInt32 and then
                    // summed. EPS and EDLI wages always equal the EPF wage total: days of 500, 520
                    // and 480 give 1500 for all three.
                    foreach (DataRow drRow in dr)
                    {
                        EPFWage += Convert.ToInt32(drRow["GrossSalaryChallan"]);
                        EPSWage = EPFWage;
                        EDLIWage = EPFWage;
                        EmployeeEPFAmount += Convert.ToInt32(drRow["PFEmployeeAmount"]);
                        EmployeePFPensionFundAmount += Convert.ToInt32(drRow["PFPensionFundAmount"]);
                        EmployeerEPFAmount += Convert.ToInt32(drRow["PFEmployerAmount"]);
                    }
                    int AbsentDays = 0;
                    // A day counts only when AbsentDays rounds to exactly 1 through
                    // Convert.ToInt16, which rounds half to even. Values 1, 0, 1 and 0.5 give 2,
                    // because 0.5 rounds to 0, and 1.5 rounds to 2 so it is not counted either.
                    foreach (DataRow drRow in drPresent)
                    {
                        AbsentDays += Convert.ToInt16(drRow["AbsentDays"]) == 1 ? 1 : 0;
                    }
                    dtrow.EPFWage = EPFWage;
                    dtrow.EPSWage = EPSWage;
                    dtrow.EPFContriRemitt = EmployeeEPFAmount;
                    dtrow.EPSContriRemitt = EmployeePFPensionFundAmount;
                    dtrow.VolPFContri = 0;
                    // Gross wages equal the EPF wage total, and the employer due and remitted
                    // amounts both equal the summed employer PF amount.
                    dtrow.GrossSalaryChallan = EPFWage;
                    dtrow.EPF_EPS_DiffContri = EPFEPSRemittedDiffAmount;
                    dtrow.EmprPFContri = EmployeerEPFAmount;
                    dtrow.AccNo21Amount = AccNo21Amount;
                    dtrow.EmployerEPFContriDue = EmployeerEPFAmount;
                    dtrow.EmployerEPFContriRemitt = EmployeerEPFAmount;
                    dtrow.NCPDays = Convert.ToInt16(AbsentDays);
                    dtPFChallanReport.AddPFChallanReportRow(dtrow);
                }
            }

            // The header has eleven columns, matching the eleven fields joined into each line
            // below. It is written only for CSV output.
            string Header = "UAN,Member Name,Gross Wages,EPF Wages,EPS WAGES,EDLI WAGES,EPF CONTRI REMITTED,EPS CONTRI REMITTED,EPF EPS DIFF REMITTED,NCP DAYS,REFUND OF ADVANCES";

            if (IsCSVFile)
                strData.AppendLine(Header);

            foreach (DataRow drs in dtPFChallanReport.Rows)
            {

                // The EDLI column is filled from EPSWage, which always equals EPFWage here. The
                // EPF column adds VolPFContri, which is always 0, and the difference column adds
                // EPF_EPS_DiffContri, also 0. RefundOfAdvance is never assigned in this method,
                // and a DBNull value concatenates as an empty string.
                string strtext = drs["UANNo"] + "#~#"
                                        + drs["MemberName"] + "#~#"
                                        + drs["GrossSalaryChallan"] + "#~#"
                                        + drs["EPFWage"] + "#~#"
                                        + drs["EPSWage"] + "#~#"
                                        + drs["EPSWage"] + "#~#"
                                        + (Convert.ToInt64(drs["EPFContriRemitt"]) + Convert.ToInt64(drs["VolPFContri"])) + "#~#"
                                        + Convert.ToInt64(drs["EPSContriRemitt"]) + "#~#"
                                        + (Convert.ToDecimal(drs["EmprPFContri"]) + Convert.ToDecimal(drs["EPF_EPS_DiffContri"])) + "#~#"
                                        + drs["NCPDays"] + "#~#" + drs["RefundOfAdvance"];
                // For CSV output each "#~#" separator becomes a comma, so a comma inside a field
                // value would add an extra column.
                if (IsCSVFile)
                    strtext = strtext.Replace("#~#", ",");

                strData.AppendLine(strtext);

            }


            float decEPF_EmployerRate = 0,
                  decEPF_EmployeerRate = 0,
                  decEPS_EmployerRate = 0,
                  decEPF_MinContributionRs = 0,
                  decEPFEmpr_Minrate = 0,
                  decEPS_MinContributionRs = 0;


            PFESIRateManagement objPFESIRateManagement = new PFESIRateManagement(_tenantDbContext, objSessionSystemUser);
            // Rates are looked up by the end date as a yyyy-MM-dd string, and they are fetched
            // even when the summary below is not written. Here the AccNo2 and AccNo21 rates apply
            // to the summed EPF wages and the AccNo22 rate applies to the summed EPS wages.
            PF_ESICRate PFESIRateDetailsModel = objPFESIRateManagement.GePFESIRateDetailsByEffectiveFrom(Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd"));

            decEPF_EmployerRate = PFESIRateDetailsModel.AccNo2Percentage;
            decEPF_EmployeerRate = PFESIRateDetailsModel.AccNo21Percentage;
            decEPS_EmployerRate = PFESIRateDetailsModel.AccNo22Percentage;
            decEPF_MinContributionRs = PFESIRateDetailsModel.AccNo2MinCharges;
            decEPFEmpr_Minrate = PFESIRateDetailsModel.AccNo21MinCharges;
            decEPS_MinContributionRs = PFESIRateDetailsModel.AccNo22MinCharges;

            // The totals line is produced only for CSV output, so the "#~#" form ends after the
            // employee lines.
            if (IsCSVFile)
            {
                decimal decEmployerPFGrossSum = 0, decEmployeeEPSSum = 0, decEmployeeEPFSum = 0, decEPSContriSum = 0, decAccNo21Sum = 0;
                foreach (DataRow drs in dtPFChallanReport.Rows)
                {
                    decEmployeeEPSSum += drs["EPSWage"] == DBNull.Value ? 0 : Convert.ToDecimal(drs["EPSWage"]);
                    decEmployerPFGrossSum += drs["EPFWage"] == DBNull.Value ? 0 : Convert.ToDecimal(drs["EPFWage"]);
                    // The Account1 total is the employer PF contribution plus voluntary PF plus
                    // the employee EPF contribution of every row, each rounded with
                    // Convert.ToInt64.
                    decEmployeeEPFSum += Convert.ToInt64(drs["EmprPFContri"]) + Convert.ToInt64(drs["VolPFContri"])
                        + Convert.ToInt64(drs["EPFContriRemitt"]);
                    decEPSContriSum += Convert.ToInt64(drs["EPSContriRemitt"]);
                    decAccNo21Sum += Convert.ToInt64(drs["AccNo21Amount"]);
                }

                // The accumulated AccNo21 values, all 0, are replaced by a rate on the EPF wage
                // total and then raised to the minimum. For example, 150000 at 0.5 gives 750, or
                // the minimum if that is higher.
                decAccNo21Sum = decEmployerPFGrossSum * Convert.ToDecimal(decEPF_EmployeerRate / 100);
                if (decAccNo21Sum < Convert.ToDecimal(decEPFEmpr_Minrate))
                    decAccNo21Sum = Convert.ToDecimal(decEPFEmpr_Minrate);

                // Account2 is a rate on the EPF wage total and Account22 a rate on the EPS wage
                // total. Each is raised to its own minimum charge.
                decimal TotalContributionWages = decEmployerPFGrossSum * Convert.ToDecimal(decEPF_EmployerRate / 100);
                decimal Account22Amount = decEmployeeEPSSum * Convert.ToDecimal(decEPS_EmployerRate / 100);
                if (TotalContributionWages < Convert.ToDecimal(decEPF_MinContributionRs))
                    TotalContributionWages = Convert.ToDecimal(decEPF_MinContributionRs);

                if (Account22Amount < Convert.ToDecimal(decEPS_MinContributionRs))
                    Account22Amount = Convert.ToDecimal(decEPS_MinContributionRs);



                // Five empty lines separate the employee rows from the totals line that follows.
                strData.AppendLine("");
                strData.AppendLine("");
                strData.AppendLine("");
                strData.AppendLine("");
                strData.AppendLine("");
                // The totals are written as label,value pairs on a single CSV line. The values are
                // decimals and are printed unrounded.
                strData.AppendLine("TotalPFGross," + decEmployerPFGrossSum.ToString() + ",Account1Amount," + decEmployeeEPFSum.ToString()
                    + ",Account10Amount," + (decEPSContriSum).ToString() + ",Account2Amount," + (TotalContributionWages).ToString()
                    + ",Account21Amount," + (decAccNo21Sum).ToString() + ",Account22Amount," + (Account22Amount).ToString());
            }

            // The same builder is returned on every path that gets past validation, with CSV or
            // "#~#" lines depending on IsCSVFile.
            return strData;
        }

    }
}
