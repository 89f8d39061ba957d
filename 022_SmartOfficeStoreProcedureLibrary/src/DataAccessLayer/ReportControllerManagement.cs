/*
 * Builds payroll report tables for one tenant database: a yearly attendance summary, a
 * month-by-month wage and leave register, an LWF contribution return, employee detail rows and an
 * earned-leave register. Each public method runs SQL through the base-class helpers or a
 * DataGridDAL, then walks the results with DataTable.Select to fill one typed Payroll table, which
 * it returns. The tenant context and session user given to the constructor are passed to every
 * settings, company and grid helper created along the way. Methods that put the caller's employee
 * ID list into SQL first pass it through ToSafeIdList. The methods do not call each other and
 * share only the constructor state, so they can be called in any order.
 */
using eTimeMate_Library;
using ClosedXML.Excel;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.Models;
using log4net;
using NCalc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class ReportControllerManagement : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context kept so that each report can build its own SettingsDAL, DataGridDAL and
        /// MasterCompanyManagement against the same database the base class was given.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user passed along with the tenant context to every helper object this class
        /// creates.
        /// </summary>
        readonly SystemUser objSessionSystemUser;
        AuditLogManagement objAuditLogManagement;
        /// <summary>
        /// Hands the tenant to the base class, whose SmartOfficePayroll_* query helpers the reports
        /// use, and keeps the tenant and user for the helper objects built later.
        /// </summary>
        public ReportControllerManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            this.objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Rebuilds a comma-separated ID list from only the parts that parse as a long, written
        /// back in canonical form. For example " 12, abc,7 " becomes "12,7". Null or empty input
        /// returns "", as does a list in which no part parses.
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids)) return "";
            List<string> safeIds = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long id;
                // Parts that fail to parse are dropped silently rather than raising an error, so
                // the result may be shorter than the input.
                if (long.TryParse(part.Trim(), out id)) safeIds.Add(id.ToString());
            }
            return string.Join(",", safeIds);
        }

        /// <summary>
        /// Adds up twelve monthly attendance figures for Year, split by the Gender values 'Male'
        /// and 'Female' of employees with RecordStatus 1, and returns them in a single Form21 row
        /// together with the master company's details.
        /// </summary>
        public Payroll.Form21DataTable Form21Report(string EmployeeIds,int Year)
        {
            // The year is glued into ISO date text and parsed, so Year 2024 gives 1 January 2024
            // to 31 December 2024. FDate and TDate keep the same bounds as text for the
            // resignation query.
            DateTime FromDate = Convert.ToDateTime(Year.ToString() + "-01-01");
            DateTime ToDate = Convert.ToDateTime(Year.ToString() + "-12-31");
            string FDate = FromDate.ToString("yyyy-MM-dd");
            string TDate = ToDate.ToString("yyyy-MM-dd");

            SettingsDAL objDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // This setting decides whether attendance lives in one AttendanceLogs table or in one
            // table per month.
            bool IsSingleAttTable = objDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable","");

            long TotalMenDaysAttendance = 0;
            long TotalWomenDaysAttendance = 0;
            long TotalHoursWorkedMen = 0;
            long TotalHoursWorkedWomen = 0;
            long TotalWorkersOnLeaveMen = 0;
            long TotalWorkersOnLeaveWomen = 0;
            long TotalResignedEmployee = 0;
            // The four average fields are fixed numbers written straight into the row; none of the
            // queries below changes them.
            long AvrageDailyMenWorker = 50;
            long AvrageDailyWomenWorker = 50;
            long AvrageWeeklyMenHour = 50;
            long AvrageWeeklyWomenHour = 48;

            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            MasterCompany objMasterCompany = objMasterCompanyManagement.GetMasterCompanyDetails();

            // FromDate moves forward one month per pass, so the loop runs exactly twelve times,
            // from January to December, and ends once FromDate passes 31 December.
            while (FromDate <= ToDate)
            {                
                string AttendanceTabName = "AttendanceLogs";
                // With per-month tables the name comes from format "M_yyyy", which has no leading
                // zero, so March 2024 reads AttendanceLogs_3_2024 and November 2024 reads
                // AttendanceLogs_11_2024.
                if (!IsSingleAttTable) AttendanceTabName = "AttendanceLogs_" + FromDate.ToString("M_yyyy");

                // Each query counts attendance rows, so a person with 20 rows in a month adds 20
                // to the yearly total for their gender.
                long TotalPresentDaysMen = SmartOfficePayroll_ExecuteScalarWithTryCathLong("Select Count(*)  from "+ AttendanceTabName + " where EmployeeId in (Select distinct EmployeeId from Employees where RecordStatus=1 and Gender='Male')", "");
                long TotalPresentDaysWomen = SmartOfficePayroll_ExecuteScalarWithTryCathLong("Select Count(*)  from " + AttendanceTabName + " where EmployeeId in (Select distinct EmployeeId from Employees where RecordStatus=1 and Gender='Female')", "");
                TotalMenDaysAttendance += TotalPresentDaysMen;
                TotalWomenDaysAttendance += TotalPresentDaysWomen;                

                long TotalHoursMen = SmartOfficePayroll_ExecuteScalarWithTryCathLong("Select Sum(TotalDuration)  from " + AttendanceTabName + " where EmployeeId in (Select distinct EmployeeId from Employees where RecordStatus=1 and Gender='Male')", "");
                long TotalHoursWomen = SmartOfficePayroll_ExecuteScalarWithTryCathLong("Select Sum(TotalDuration)  from " + AttendanceTabName + " where EmployeeId in (Select distinct EmployeeId from Employees where RecordStatus=1 and Gender='Female')", "");
                TotalHoursWorkedMen += TotalHoursMen;
                TotalHoursWorkedWomen += TotalHoursWomen;

                // Leave is added up as the sum of LeaveStatus on rows flagged IsOnLeave, not as a
                // row count, so fractional statuses carry into the total.
                long TotalLeaveMen = SmartOfficePayroll_ExecuteScalarWithTryCathLong("Select Sum(LeaveStatus)  from " + AttendanceTabName + " where IsOnLeave=1 and EmployeeId in (Select distinct EmployeeId from Employees where RecordStatus=1 and Gender='Male')", "");
                long TotalLeaveWomen = SmartOfficePayroll_ExecuteScalarWithTryCathLong("Select Sum(LeaveStatus)  from " + AttendanceTabName + " where IsOnLeave=1 and  EmployeeId in (Select distinct EmployeeId from Employees where RecordStatus=1 and Gender='Female')", "");
                TotalWorkersOnLeaveMen += TotalLeaveMen;
                TotalWorkersOnLeaveWomen += TotalLeaveWomen;

                FromDate = FromDate.AddMonths(1);
            }

            // Counts every employee whose DOR falls inside the calendar year. Unlike the
            // attendance queries, this one has no gender or RecordStatus condition.
            TotalResignedEmployee = SmartOfficePayroll_ExecuteScalarWithTryCathLong("Select Count(*)  from Employees where DOR Between #" + FDate + "# and #" + TDate + "#", "");

            Payroll.Form21DataTable form21DataTable = new Payroll.Form21DataTable();
            Payroll.Form21Row rowForm21 = form21DataTable.NewForm21Row();

            rowForm21.TotalMenDaysAttendance = TotalMenDaysAttendance.ToString();
            rowForm21.TotalWomenDaysAttendance = TotalWomenDaysAttendance.ToString();
            // The summed TotalDuration is divided by 60 in long arithmetic, which drops the
            // remainder, so 125 becomes 2.
            rowForm21.TotalHoursWorkedMen = (TotalHoursWorkedMen / 60).ToString();
            rowForm21.TotalHoursWorkedWomen = (TotalHoursWorkedWomen / 60).ToString();
            rowForm21.TotalWorkersOnLeaveMen = TotalWorkersOnLeaveMen.ToString();
            rowForm21.TotalWorkersOnLeaveWomen = TotalWorkersOnLeaveWomen.ToString();
            rowForm21.TotalResignedEmployee = TotalResignedEmployee.ToString();
            rowForm21.AvrageDailyMenWorker = AvrageDailyMenWorker.ToString();
            rowForm21.AvrageDailyWomenWorker = AvrageDailyWomenWorker.ToString();
            rowForm21.AvrageWeeklyMenHour = AvrageWeeklyMenHour.ToString();
            rowForm21.AvrageWeeklyWomenHour = AvrageWeeklyWomenHour.ToString();
            rowForm21.TotalResignedEmployee = TotalResignedEmployee.ToString();
            rowForm21.FactoryRegNumber = "";
            rowForm21.FactoryName = objMasterCompany.MasterCompanyName;
            rowForm21.FactoryAddress = objMasterCompany.MasterCompanyAddress;
            rowForm21.NatureOfIndustry = objMasterCompany.MasterCompanyType;
            rowForm21.CodeNo = objMasterCompany.MasterCompanyCode;

            form21DataTable.AddForm21Row(rowForm21);
            return form21DataTable;
        }
        /// <summary>
        /// Builds one Form14 row for each distinct employee code found in the year's payroll, with
        /// per-month columns from January to December for wages, pay days, leave earned and taken,
        /// and the day numbers on which leave entries start and end.
        /// </summary>
        public Payroll.Form14DataTable Form14Report(string EmployeeIds, int Year)
        {
            EmployeeIds = ToSafeIdList(EmployeeIds);
            SettingsDAL objDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Day of the month on which leave credits fall. A setting of 0 is treated as day 1,
            // because that day forms part of the CreditedCycle key matched below.
            int CreditedDate = objDAL.GetSettingsScalerInt("MasterSettings", "LeaveCreditDay", "");
            if (CreditedDate == 0) CreditedDate = 1;

            DateTime FromDate = Convert.ToDateTime(Year.ToString() + "-01-01");
            DateTime ToDate = Convert.ToDateTime(Year.ToString() + "-12-31");
            // Shared date-range clause for the queries below, covering 1 January to 31 December of
            // Year.
            string filter = " Between #" + FromDate.ToString("yyyy-MM-dd") + "# and #" + ToDate.ToString("yyyy-MM-dd") + "#";

            DataGridDAL objDataGridSPDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            string strSQL;

            // Joins net earnings with actual present days on employee and payroll month, plus
            // employee, company, department and location details. Employees missing any joined
            // record are left out, and so is every month without both payroll rows.
            strSQL = @"SELECT        PRoll_EmployeeNetEarnings.EmployeeId, PRoll_EmployeeNetEarnings.EmployeeNetEarningId, PRoll_EmployeeNetEarnings.PayrollMonth, PRoll_EmployeeNetEarnings.NetEarning, PRoll_EmployeeNetEarnings.GrossTotal, " +
                    "   PRoll_EmployeeNetEarnings.TheoriticalGrossSalary,                        PRoll_EmployeeNetEarnings.TotalDeduction, PRoll_EmployeeActualPresentDays.SalaryMonthYear, PRoll_EmployeeActualPresentDays.SalaryPayDays, " +
                    " PRoll_EmployeeActualPresentDays.TotalPaidLeaveTaken, " +
                    " PRoll_EmployeeActualPresentDays.PresentDays, Employees.EmployeeCode, Employees.EmployeeName, Employees.Gender, Employees.DOJ, Employees.DOC, Employees.DOR,FatherName,FatherName, " +
                    "                   Companies.CompanySName, Departments.DepartmentSName, Locations.LocationName FROM            PRoll_EmployeeNetEarnings INNER JOIN " +
                    " PRoll_EmployeeActualPresentDays ON PRoll_EmployeeNetEarnings.EmployeeId = PRoll_EmployeeActualPresentDays.EmployeeId AND PRoll_EmployeeNetEarnings.PayrollMonth = PRoll_EmployeeActualPresentDays.SalaryMonthYear INNER JOIN " +
                    " Employees ON PRoll_EmployeeNetEarnings.EmployeeId = Employees.EmployeeId INNER JOIN  Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                    " Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN  Locations ON Employees.Location = Locations.LocationId " +
                    " where PRoll_EmployeeNetEarnings.PayrollMonth " + filter + " and PRoll_EmployeeActualPresentDays.EmployeeId in (" + EmployeeIds + ") and PRoll_EmployeeActualPresentDays.SalaryMonthYear " + filter;

            DataTable dtPayroll = objDataGridSPDAL.getDataGridRecordsWithSQL(strSQL, "");

            // Yearly leave credits per employee and credit cycle, excluding zero credits and the
            // 1900-01-01 placeholder cycle. They are matched to months later through
            // CreditedCycle.
            strSQL = string.Format("select sum(Credited) as Credited,CreditedCycle,EmployeeId from EmployeeLeaveCreditHistory " +
                      "where EmployeeLeaveCreditHistory.EmployeeId in ({0}) " +
                      "and  LeaveAllotYear={1} and Credited>0 " +
                      "and CreditedCycle<>'1900-01-01' group by EmployeeId,CreditedCycle", EmployeeIds, Year);

            DataTable dtLeave = objDataGridSPDAL.getDataGridRecordsWithSQL(strSQL, "");

            // Opening balances carried over from the previous year are read from manual entries
            // with this exact Remarks text, for use as PreviousYearLeave.
            strSQL = string.Format("select sum(Credited) as Credited,CreditedCycle,EmployeeId from EmployeeLeaveManualEntry " +
                      "where EmployeeLeaveManualEntry.EmployeeId in ({0}) " +
                      "and Remarks='Previous Year Closing Balance' and LeaveManualYear={1} group by EmployeeId,CreditedCycle", EmployeeIds, Year);

            DataTable dtLeavePrevManual = objDataGridSPDAL.getDataGridRecordsWithSQL(strSQL, "");

            // Approved leave is totalled per employee and month, with each entry counting its
            // inclusive day span times LeaveStatus. An entry from the 3rd to the 5th with status
            // 0.5 counts (2 + 1) × 0.5 = 1.5 days.
            strSQL = @"SELECT FORMAT(LeaveDate, 'MMM-yyyy') AS MonthName,EmployeeId," +
                     "COUNT(*) AS LeaveCount,SUM((DATEDIFF(DAY, LeaveDate, ToDate) + 1) * CAST(LeaveStatus AS DECIMAL(10, 2))) AS NoOfDaysLeave " +
                     "FROM EmployeeLeaveEntries WHERE EmployeeLeaveEntries.EmployeeId in (" + EmployeeIds + ") and    LeaveDate " + filter +
                     "    AND IsApproved = 1 GROUP BY     EmployeeId,FORMAT(LeaveDate, 'MMM-yyyy')";
            DataTable dtLeaveInfo = objDataGridSPDAL.getDataGridRecordsWithSQL(strSQL, "");

            // Distinct EmployeeCode values from the payroll result drive the report, so an
            // employee with no payroll row in the year gets no Form14 row.
            DataTable DNames = dtPayroll.DefaultView.ToTable(true, new string[] { "EmployeeCode" });
            Payroll.Form14DataTable form14DataTable = new Payroll.Form14DataTable();
            foreach (DataRow DRName in DNames.Rows)
            {
                Payroll.Form14Row rowForm14 = form14DataTable.NewForm14Row();                
                string EmployeeCode = DRName["EmployeeCode"].ToString();
                rowForm14.EmployeeCode = EmployeeCode;

                // Indexing [0] is safe here because every code in DNames came from dtPayroll.
                // Personal and organisation fields are taken from the first payroll row of that
                // employee.
                DataRow drNominal = dtPayroll.Select("EmployeeCode='" + EmployeeCode + "'")[0];
                rowForm14.DOJ = drNominal["DOJ"].ToString();
                rowForm14.DOR = drNominal["DOR"].ToString();
                rowForm14.EmployeeName = drNominal["EmployeeName"].ToString();
                rowForm14.FatherName = drNominal["FatherName"].ToString();
                rowForm14.Company = drNominal["CompanySName"].ToString();
                rowForm14.Department = drNominal["DepartmentSName"].ToString();
                string EmpId = drNominal["EmployeeId"].ToString();

                DateTime dtFrom = FromDate;
                DateTime dtTo = ToDate;

                // Looked up once per employee, since the opening balance does not change from
                // month to month.
                DataRow drPreviousLeaveManual = dtLeavePrevManual.Select("EmployeeId='" + EmpId + "'").FirstOrDefault();

                // Steps through the twelve months of Year for this employee. Each pass fills the
                // columns of the month named by dtFrom.
                while (dtFrom <= dtTo)
                {
                    string Filter1 = dtFrom.ToString("yyyy-MM") + "-01";
                    string Filter2 = dtFrom.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(dtFrom.Year, dtFrom.Month);
                    // Unlike the approved-leave summary, this query reads every leave entry
                    // starting in the month, approved or not, and is run once per employee per
                    // month.
                    strSQL = "select leavedate,ToDate from EmployeeLeaveEntries where leavedate between '" + Filter1 + "' and '" + Filter2 + "' and EmployeeId=" + EmpId + " order by leavedate";
                    DataTable dtLeavei = SmartOfficePayroll_ReturnDataTable(strSQL, "");
                    DataRow drPayroll = dtPayroll.Select("EmployeeCode='" + EmployeeCode + "' and PayrollMonth='" + dtFrom.ToString("yyy-MM-dd") + "'").FirstOrDefault();
                    // A credit matches only when its CreditedCycle equals this month's year and
                    // month followed by the configured credit day.
                    DataRow drLeave = dtLeave.Select("EmployeeId='" + EmpId + "' and CreditedCycle='" + dtFrom.ToString("yyy-MM-") + CreditedDate.ToString() + "'").FirstOrDefault();
                    DataRow drLeaveInfo = dtLeaveInfo.Select("EmployeeId='" + EmpId + "' and MonthName='" + dtFrom.ToString("MMM-yyyy") + "'").FirstOrDefault();

                    // Column names are built from the month abbreviation under the current
                    // culture, for example "Jan" + "EarnedWage", so they must match the typed
                    // table's column names.
                    string Month = dtFrom.ToString("MMM");

                    // Months without a payroll row keep their wage, pay-day and leave-taken
                    // columns unset.
                    if (drPayroll != null)
                    {
                        rowForm14[Month + "EarnedWage"] = Convert.ToDecimal(drPayroll["NetEarning"]);
                        rowForm14[Month + "GrossSalary"] = Convert.ToDecimal(drPayroll["GrossTotal"]);

                        // When the payroll row has no theoretical gross, it uses the GrossSalary
                        // of the most recent EmployeesGrossCTC record whose EffectiveFrom is on or
                        // before the first of the month.
                        if (drPayroll["TheoriticalGrossSalary"] == System.DBNull.Value)
                        {
                            String LatestCTCFilterQuery = "select top 1 GrossSalary from EmployeesGrossCTC where #" + dtFrom.ToString("yyyy-MM-dd") + "#>=EffectiveFrom and EmployeeId=" + EmpId + " order by EffectiveFrom desc";
                            decimal LatestGross = SmartOfficePayroll_ExecuteScalarDecimal(LatestCTCFilterQuery, "");
                            rowForm14[Month + "TheoriticalGrossSalary"] = LatestGross;
                        }
                        else
                            rowForm14[Month + "TheoriticalGrossSalary"] = Convert.ToDecimal(drPayroll["TheoriticalGrossSalary"]);

                        rowForm14[Month + "PayDays"] = Convert.ToDecimal(drPayroll["SalaryPayDays"]);
                        rowForm14[Month + "PresentDays"] = Convert.ToDecimal(drPayroll["PresentDays"]);
                        rowForm14[Month + "LeaveTaken"] = Convert.ToDecimal(drPayroll["TotalPaidLeaveTaken"]);
                    }


                    if (drLeave != null)
                        rowForm14[Month + "LeaveEarned"] = Convert.ToDecimal(drLeave["Credited"]);

                    if (drLeaveInfo != null)
                        rowForm14[Month + "TotalLeaveDays"] = Convert.ToDecimal(drLeaveInfo["NoOfDaysLeave"]);

                    string FromDateL = "";
                    string ToDateL = "";
                    // Collects the start day and end day of each entry as comma lists in
                    // leave-date order. Entries from the 3rd to the 4th and from the 10th to the
                    // 12th give "3,10" and "4,12".
                    if (dtLeavei.Rows.Count > 0)
                    {
                        foreach (DataRow drLeavei in dtLeavei.Rows)
                        {
                            int FromD = Convert.ToDateTime(drLeavei["leavedate"]).Day;
                            int ToD = Convert.ToDateTime(drLeavei["ToDate"]).Day;
                            FromDateL = FromDateL + FromD.ToString() + ",";
                            ToDateL = ToDateL + ToD.ToString() + ",";
                        }
                        FromDateL = FromDateL.TrimEnd(',');
                        ToDateL = ToDateL.TrimEnd(',');
                    }

                    // Written on every pass, so a month without leave entries gets empty strings.
                    rowForm14[Month + "FromDate"] = FromDateL;
                    rowForm14[Month + "ToDate"] = ToDateL;

                    dtFrom = dtFrom.AddMonths(1);
                }
                // PreviousYearLeave is set only when a matching opening-balance entry exists.
                if (drPreviousLeaveManual != null) 
                    rowForm14["PreviousYearLeave"] = drPreviousLeaveManual["Credited"];              

                form14DataTable.AddForm14Row(rowForm14);
            }
            return form14DataTable;
        }
        /// <summary>
        /// Builds one LWF return row for each distinct employee code in the payroll range, with
        /// personal details and the employee and employer LWF contributions added up over the
        /// months from FromDate to ToDate.
        /// </summary>
        public Payroll.LWFReturnDataTable LWFReturnReport(string EmployeeIds,DateTime FromDate,DateTime ToDate)
        {   
            string filter = " Between #" + FromDate.ToString("yyyy-MM-dd") + "# and #" + ToDate.ToString("yyyy-MM-dd") + "#";
            // Joins deduction rows with net earnings on employee and month, so only months that
            // have both records appear.
            string strSQL = @"SELECT        Employees.EmployeeCode, Employees.EmployeeName, Employees.FatherName, Employees.UIDNo, Employees.ESINo, Employees.PFNo, Employees.Gender, Employees.ContactNo, Employees.DOB, Employees.DOR, Employees.DOJ," +
                "PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear, PRoll_ActualEmployeePF_ESI_PT_Deductions.LWFEmployeeContri, PRoll_ActualEmployeePF_ESI_PT_Deductions.LWFEmployerContri, PRoll_EmployeeNetEarnings.GrossTotal " +
                "FROM            PRoll_ActualEmployeePF_ESI_PT_Deductions INNER JOIN  Employees ON PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = Employees.EmployeeId " +
                "INNER JOIN  PRoll_EmployeeNetEarnings ON Employees.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId AND PRoll_ActualEmployeePF_ESI_PT_Deductions.EmployeeId = PRoll_EmployeeNetEarnings.EmployeeId AND " +
                " PRoll_ActualEmployeePF_ESI_PT_Deductions.SalaryMonthYear = PRoll_EmployeeNetEarnings.PayrollMonth " +
                " where PRoll_EmployeeNetEarnings.PayrollMonth " + filter + " and PRoll_EmployeeNetEarnings.PayrollMonth " + filter;

            DataGridDAL objDataGridSPDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtMinimWage = objDataGridSPDAL.getDataGridRecordsWithSQL(strSQL, "");

            // Distinct employee codes decide the output rows, and the first matching row supplies
            // the personal fields below.
            DataTable DNames = dtMinimWage.DefaultView.ToTable(true, new string[] { "EmployeeCode" });
            Payroll.LWFReturnDataTable lwfReturnDataTable = new Payroll.LWFReturnDataTable();
            foreach (DataRow DRName in DNames.Rows)
            {
                Payroll.LWFReturnRow lwfReturnRow = lwfReturnDataTable.NewLWFReturnRow();
                string EmployeeCode = DRName["EmployeeCode"].ToString();
                lwfReturnRow.EmployeeCode = EmployeeCode;
                DataRow DRCommon = dtMinimWage.Select("EmployeeCode='" + EmployeeCode + "'").FirstOrDefault();

                // Every code in DNames came from dtMinimWage, so this lookup always finds a row.
                if (DRCommon != null)
                {
                    lwfReturnRow.DOJ = Convert.ToDateTime(DRCommon["DOJ"]).ToString("dd-MMM-yyyy");
                    lwfReturnRow.DOL = DRCommon["DOR"] == DBNull.Value ? "" : Convert.ToDateTime(DRCommon["DOR"]).ToString("dd-MMM-yyyy");
                    lwfReturnRow.DOB = Convert.ToDateTime(DRCommon["DOB"]).ToString("dd-MMM-yyyy");
                    lwfReturnRow.FatherName = DRCommon["FatherName"] == DBNull.Value ? "" : DRCommon["FatherName"].ToString();
                    lwfReturnRow.AadharNumber = DRCommon["UIDNo"] == DBNull.Value ? "" : DRCommon["UIDNo"].ToString();
                    lwfReturnRow.ESINo = DRCommon["ESINo"] == DBNull.Value ? "" : DRCommon["ESINo"].ToString();
                    lwfReturnRow.EmployeeName = DRCommon["EmployeeName"] == DBNull.Value ? "" : DRCommon["EmployeeName"].ToString();
                    lwfReturnRow.PFNo = DRCommon["PFNo"] == DBNull.Value ? "" : DRCommon["PFNo"].ToString();
                    lwfReturnRow.Gender = DRCommon["Gender"] == DBNull.Value ? "" : DRCommon["Gender"].ToString();
                    lwfReturnRow.MobileNo = DRCommon["ContactNo"] == DBNull.Value ? "" : DRCommon["ContactNo"].ToString();                    
                    // GrossWage is the GrossTotal of that first row alone, not a total across the
                    // months.
                    lwfReturnRow.GrossWage = Convert.ToDecimal(DRCommon["GrossTotal"]);

                    DateTime dtFrom = FromDate;
                    DateTime dtTo = ToDate;
                    decimal EmployeeContri = 0, EmployerContri = 0, TotalContri = 0;

                    // Steps one month at a time from FromDate. A month's deduction is found only
                    // when SalaryMonthYear equals the stepped date, so a range starting on the 1st
                    // checks the 1st of each later month.
                    while (dtFrom <= dtTo)
                    {

                        DataRow drDetails = dtMinimWage.Select("EmployeeCode='" + EmployeeCode + "' and SalaryMonthYear='" + dtFrom.ToString("yyy-MM-dd") + "'").FirstOrDefault();
                        if (drDetails != null)
                        {
                            EmployeeContri = EmployeeContri + Convert.ToDecimal(drDetails["LWFEmployeeContri"]);
                            EmployerContri = EmployerContri + Convert.ToDecimal(drDetails["LWFEmployerContri"]);
                            // Worked out again after each matched month, so it ends as the sum of
                            // both running totals, for example 10 + 20 = 30.
                            TotalContri = (EmployeeContri) + (EmployerContri);
                        }
                        dtFrom = dtFrom.AddMonths(1);
                    }

                    lwfReturnRow.EmployeeShare = EmployeeContri;
                    lwfReturnRow.EmployerShare = EmployerContri;
                    lwfReturnRow.TotalAmount = TotalContri;
                    lwfReturnDataTable.AddLWFReturnRow(lwfReturnRow);
                }
            }
            return lwfReturnDataTable;
        }
        /// <summary>
        /// Returns one detail row per listed employee who has department, company, designation and
        /// location records. Missing optional fields become empty strings, and a missing marital
        /// status becomes "Unmarried".
        /// </summary>
        public Payroll.EmployeeDetailsDataTable Form11_FormF(string EmployeeIds, int Year)
        {
            EmployeeIds = ToSafeIdList(EmployeeIds);
            string strSQL = "SELECT Employees.EmployeeCode,ifsccode, Employees.EmployeeName, Employees.FatherName,UANNo, Employees.DOJ,ContactNo,ESINo,PFNo,Gender, Employees.DOR, Employees.DOB, Employees.ContactNo, Employees.MaritialStatus, Employees.Email, Employees.UIDNo, Employees.PANNo, Employees.BankAccountNumber, Employees.ResidentialAddress, Employees.PermanentAddress, Employees.Nomenee1, Employees.Nomenee2, Employees.Nomenee1Per, Employees.Nomenee2Per, Designations.DesignationsName, Companies.CompanySName, Departments.DepartmentSName, Locations.LocationName " +
                "FROM            Employees INNER JOIN " +
                     "Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN " +
                     "Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                     "Designations ON Employees.Designation = Designations.DesignationId INNER JOIN " +
                     "Locations ON Employees.Location = Locations.LocationId where Employees.EmployeeId in (" + EmployeeIds + ")";

            DataGridDAL objDataGridSPDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dt = objDataGridSPDAL.getDataGridRecordsWithSQL(strSQL, "");            
            Payroll.EmployeeDetailsDataTable form11DataTable = new Payroll.EmployeeDetailsDataTable();

            MasterCompanyManagement objMasterCompanyManagement = new MasterCompanyManagement(_tenantDbContext, objSessionSystemUser);
            // Fetched once before the loop and copied into every row.
            string MasterCompanyName = objMasterCompanyManagement.GetMasterCompanyDetails().MasterCompanyName;

            foreach (DataRow drEmployee in dt.Rows)
            {
                Payroll.EmployeeDetailsRow rowForm11 = form11DataTable.NewEmployeeDetailsRow();
                rowForm11.EmployeeCode = drEmployee["EmployeeCode"].ToString();
                rowForm11.EmployeeName = drEmployee["EmployeeName"].ToString();
                rowForm11.FatherName = drEmployee["FatherName"] == DBNull.Value ? "" : drEmployee["FatherName"].ToString();
                rowForm11.AadharNumber = drEmployee["UIDNo"] == DBNull.Value ? "" : drEmployee["UIDNo"].ToString();
                rowForm11.ESINo = drEmployee["ESINo"] == DBNull.Value ? "" : drEmployee["ESINo"].ToString();
                rowForm11.PFNo = drEmployee["PFNo"] == DBNull.Value ? "" : drEmployee["PFNo"].ToString();
                rowForm11.Gender = drEmployee["Gender"].ToString();
                rowForm11.MobileNo = drEmployee["ContactNo"] == DBNull.Value ? "" : drEmployee["ContactNo"].ToString();
                // Joining and birth dates are formatted as dd-MMM-yyyy. A null DOR becomes an
                // empty leaving date.
                rowForm11.DOJ = Convert.ToDateTime(drEmployee["DOJ"]).ToString("dd-MMM-yyyy");
                rowForm11.DOL = drEmployee["DOR"] == DBNull.Value ? "" : Convert.ToDateTime(drEmployee["DOR"]).ToString("dd-MMM-yyyy");
                rowForm11.DOB = Convert.ToDateTime(drEmployee["DOB"]).ToString("dd-MMM-yyyy");

                rowForm11.MaritialStatus = drEmployee["MaritialStatus"] == DBNull.Value ? "Unmarried" : drEmployee["MaritialStatus"].ToString();
                rowForm11.Email = drEmployee["Email"] == DBNull.Value ? "" : drEmployee["Email"].ToString();
                rowForm11.PANNo = drEmployee["PANNo"] == DBNull.Value ? "" : drEmployee["PANNo"].ToString();
                rowForm11.BankAccountNumber = drEmployee["BankAccountNumber"] == DBNull.Value ? "" : drEmployee["BankAccountNumber"].ToString();
                rowForm11.IFSCCode = drEmployee["ifsccode"] == DBNull.Value ? "" : drEmployee["ifsccode"].ToString();
                rowForm11.UANNo = drEmployee["UANNo"] == DBNull.Value ? "" : drEmployee["UANNo"].ToString();

                rowForm11.DepartmentSName = drEmployee["DepartmentSName"].ToString();
                rowForm11.CompanySName = drEmployee["CompanySName"].ToString();

                rowForm11.ResidentialAddress = drEmployee["ResidentialAddress"].ToString();
                rowForm11.PermanentAddress = drEmployee["PermanentAddress"].ToString();
                rowForm11.MasterCompanyName = MasterCompanyName;                                
                form11DataTable.AddEmployeeDetailsRow(rowForm11);
            }
            return form11DataTable;
        }
        /// <summary>
        /// Builds an earned-leave register over the financial year derived from Year. For each
        /// payroll month of each active listed employee it adds one row per earned-leave entry
        /// starting in that month, or a single row with blank leave fields when there is none.
        /// </summary>
        public Payroll.EmployeeEarnedLeaveDataTable FormHReportEarned(string EmployeeIds, int Year)
        {
            EmployeeIds = ToSafeIdList(EmployeeIds);
            string strSQL = "SELECT Employees.EmployeeId,Employees.EmployeeCode, Employees.EmployeeName, Employees.FatherName, Employees.DOJ,ESINo,PFNo,Gender, Employees.DOR, Employees.DOB, Employees.ContactNo, Employees.MaritialStatus, Employees.Email, Employees.UIDNo, Employees.PANNo, Employees.BankAccountNumber, Employees.ResidentialAddress, Employees.PermanentAddress, Employees.Nomenee1, Employees.Nomenee2, Employees.Nomenee1Per, Employees.Nomenee2Per, Designations.DesignationsName, Companies.CompanySName, Departments.DepartmentSName, Locations.LocationName " +
                "FROM            Employees INNER JOIN " +
                     "Departments ON Employees.DepartmentId = Departments.DepartmentId INNER JOIN " +
                     "Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN " +
                     "Designations ON Employees.Designation = Designations.DesignationId INNER JOIN " +
                     "Locations ON Employees.Location = Locations.LocationId where Employees.RecordStatus=1";

            strSQL = strSQL + " and EmployeeId in (" + EmployeeIds + ")";

            DataGridDAL objDataGridSPDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dt = objDataGridSPDAL.getDataGridRecordsWithSQL(strSQL, "");
            Payroll.EmployeeEarnedLeaveDataTable form11DataTable = new Payroll.EmployeeEarnedLeaveDataTable();

            strSQL = "SELECT LeaveTypeId FROM LeaveTypes WHERE IsEarnedLeave=1";
            // Leave type ID used to filter both the credits and the entries below. It is read as a
            // single scalar from LeaveTypes flagged IsEarnedLeave.
            int LeaveTypeId = SmartOfficePayroll_ExecuteScalarInt(strSQL, "");

            // Financial-year bounds returned as strings by CommonFunction for Year. They limit
            // both the payroll months and the credit cycles queried for each employee.
            string FromDateP = CommonFunction.GetFinancialYearBeginDateByYear(Year);
            string ToDateP = CommonFunction.GetFinancialYearEndDateByYear(Year);

            foreach (DataRow drEmployee in dt.Rows)
            {
                strSQL = "SELECT * FROM PRoll_EmployeeActualPresentDays WHERE EmployeeId=" + drEmployee["EmployeeId"].ToString() +
                    " AND SalaryMonthYear between '" + FromDateP + "' and '" + ToDateP + "'";
                // Payroll months and earned-leave credit history are loaded per employee, so this
                // runs two queries per employee and one more per payroll month.
                DataTable dtPayroll = SmartOfficePayroll_FillDataTable(strSQL, "");

                strSQL = "SELECT * FROM EmployeeLeaveCreditHistory WHERE LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + drEmployee["EmployeeId"].ToString() +
                               " AND CreditedCycle between '" + FromDateP + "' and '" + ToDateP + "'";
                DataTable dtLeaveHistory = SmartOfficePayroll_FillDataTable(strSQL, "");

                foreach (DataRow drPayroll in dtPayroll.Rows)
                {
                    string FromDateS = Convert.ToDateTime(drPayroll["SalaryMonthYear"]).ToString("yyyy-MM-dd");
                    // The month window runs from SalaryMonthYear to one day before the same day
                    // next month, so 2024-04-01 gives 2024-04-01 to 2024-04-30.
                    string ToDateS = Convert.ToDateTime(drPayroll["SalaryMonthYear"]).AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd");

                    strSQL = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveTypeId=" + LeaveTypeId.ToString() + " and EmployeeId=" + drEmployee["EmployeeId"].ToString() +
                            " AND LeaveDate between '" + FromDateS + "' and '" + ToDateS + "'";
                    DataTable dtLeave = SmartOfficePayroll_FillDataTable(strSQL, "");

                    // Either branch adds at least one row per payroll month, so every month
                    // appears in the register even without leave.
                    if (dtLeave.Rows.Count > 0)
                    {
                        foreach (DataRow drLeave in dtLeave.Rows)
                        {
                            Payroll.EmployeeEarnedLeaveRow rowForm11 = form11DataTable.NewEmployeeEarnedLeaveRow();
                            rowForm11.EmployeeCode = drEmployee["EmployeeCode"].ToString();
                            rowForm11.EmployeeName = drEmployee["EmployeeName"].ToString();
                            rowForm11.FatherName = drEmployee["FatherName"].ToString();
                            rowForm11.DOJ = Convert.ToDateTime(drEmployee["DOJ"]).ToString("dd/MM/yyyy");
                            rowForm11.ResidentalAddress = drEmployee["ResidentialAddress"].ToString();

                            rowForm11.FromDate = FromDateS;
                            rowForm11.ToDate = ToDateS;
                            rowForm11.PayDays = drPayroll["PresentDays"].ToString();

                            decimal AttendanceDays = Convert.ToDecimal(drPayroll["SalaryCalendarDays"]);

                            decimal PayDays = Convert.ToDecimal(drPayroll["PresentDays"]);

                            // The first credit whose cycle falls inside the month window supplies
                            // LeaveEarned. When none does, the field is left unset.
                            DataRow drHistory = dtLeaveHistory.Select("CreditedCycle>='" + FromDateS + "' AND CreditedCycle<='" + ToDateS + "'").FirstOrDefault();

                            if (drHistory != null)
                                rowForm11.LeaveEarned = drHistory["Credited"].ToString();

                            rowForm11.LA_FromDate = Convert.ToDateTime(drLeave["LeaveDate"]).ToString("dd-MMM-yyyy");
                            rowForm11.LA_Todate = Convert.ToDateTime(drLeave["ToDate"]).ToString("dd-MMM-yyyy");
                            // Adds one to the day difference so that both end dates count, making
                            // a leave from the 10th to the 12th three days.
                            rowForm11.LA_Days = (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(drLeave["LeaveDate"]).Date, Convert.ToDateTime(drLeave["ToDate"]).Date) + 1).ToString();
                            form11DataTable.AddEmployeeEarnedLeaveRow(rowForm11);
                        }
                    }
                    else
                    {
                        Payroll.EmployeeEarnedLeaveRow rowForm11 = form11DataTable.NewEmployeeEarnedLeaveRow();
                        rowForm11.EmployeeCode = drEmployee["EmployeeCode"].ToString();
                        rowForm11.EmployeeName = drEmployee["EmployeeName"].ToString();
                        rowForm11.FatherName = drEmployee["FatherName"].ToString();
                        rowForm11.DOJ = Convert.ToDateTime(drEmployee["DOJ"]).ToString("dd/MM/yyyy");
                        rowForm11.ResidentalAddress = drEmployee["ResidentialAddress"].ToString();

                        rowForm11.FromDate = FromDateS;
                        rowForm11.ToDate = ToDateS;
                        rowForm11.PayDays = drPayroll["PresentDays"].ToString();

                        DataRow drHistory = dtLeaveHistory.Select("CreditedCycle>='" + FromDateS + "' AND CreditedCycle<='" + ToDateS + "'").FirstOrDefault();

                        if (drHistory != null)
                            rowForm11.LeaveEarned = drHistory["Credited"].ToString();
                        // Leave-application fields are set to empty strings when no earned-leave
                        // entry starts in the month.
                        rowForm11.LA_FromDate = "";
                        rowForm11.LA_Todate = "";
                        rowForm11.LA_Days = "";
                        form11DataTable.AddEmployeeEarnedLeaveRow(rowForm11);
                    }
                }
            }
            return form11DataTable;
        }
    }
}
