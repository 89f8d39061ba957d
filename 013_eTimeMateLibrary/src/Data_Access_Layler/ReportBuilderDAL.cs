/*
 * Builds attendance report data for one tenant and one session user. GenerateReportBuilder loads a
 * saved report definition. For monthly-style reports it reads daily attendance joined to employee,
 * company, shift and device lookups, then folds those rows into one summary row per employee with
 * numbered per-day columns before handing the result to CustomizeAttendanceReportDAL. Daily rows
 * are read from a per-month AttendanceLogs_M_yyyy table, or from a single AttendanceLogs table
 * when the IsSingleAttTable setting is on, and later months are queried and merged in. Extra
 * report columns written as bracketed formulas in the report's FieldName are filled by
 * substituting row values and evaluating the text with NCalc. Two further loaders turn punch
 * strings into paired slot columns and in/out duration totals, and ConvertMinuteToProperFormat
 * renders every minute total as hours:minutes text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Windows;
using System.Windows.Forms;
using System.Threading;

using System.IO;
using System.Xml.Linq;
using System.Data.OleDb;
using System.Data.Odbc;
using MySql.Data.MySqlClient;

using System.Text;
using System.Security.Cryptography;
using eTimeMate;
using System.Web.Script.Serialization;
using ClosedXML.Excel;
using NCalc;
using Expression = NCalc.Expression;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Each collaborator DAL created in these methods gets the same tenant context and session user
    /// held in the two readonly fields, so every query here runs against one tenant database on
    /// behalf of one user. The base class receives the tenant in the constructor and supplies
    /// eTime_ReturnDataTable and eTime_ExecuteScalarInt, which are called unqualified below.
    /// </summary>
    public class ReportBuilderDAL : DatabaseGlobal
    {
        /// <summary>
        /// Tenant context passed to every DAL constructed here; its DatabaseName also forms part of
        /// the cloud logo and photo paths when no cloud account name is supplied.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user forwarded to every collaborator DAL. Its IsComplnFreeLogin flag switches
        /// both CTE queries to the alternate column set, and its LoginName is passed to the report
        /// file generator. GetDailyTableForMonthlyReport takes a parameter of the same name, which
        /// hides this field inside that method.
        /// </summary>
        private readonly eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");
        private Attendance.DailyAttendanceDataTable objReturnDailyAttendanceDataTable = new Attendance.DailyAttendanceDataTable();

        /// <summary>
        /// Only stores the two references; nothing is queried until a method runs, and each method
        /// builds its own DAL instances from these values.
        /// </summary>
        public ReportBuilderDAL(eTimeMate_Library.ClassObj.TenantDbContext tenant, eTimeMate_Library.ClassObj.SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;


        }
        /// <summary>
        /// Returns the file path produced by CustomizeAttendanceReportDAL for the saved report with
        /// the given id. The report's IsMothlyAttendanceData flag picks the path. When the flag is
        /// set, daily rows are loaded here and summarised per employee first. When it is not, the
        /// filter is cleaned and passed straight through with an empty table. The token is checked
        /// only inside the summary step and the report generator.
        /// </summary>
        public string GenerateReportBuilder(int CustomizeAttendanceReportId, string Attendancelogs_filterExpression, string EmployeeFilterExpression, DateTime dtp_FromDate, DateTime dtp_ToDate, string EmployeesIds, bool IsCheckPayollOverrideValue, string CloudAccountName, CancellationToken token)
        {
            // Day count with both ends included, so a range that starts and ends on the same day
            // gives 1. It is used later as the divisor for the average hours per day.
            double TotalDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate, dtp_ToDate) + 1;
            CustomizeAttendanceReportDAL objCustomizeAttendanceReportDAL = new CustomizeAttendanceReportDAL(_tenantDbContext, objSessionSystemUser);
            // Loads the report definition whose flag and FieldName decide the path below and which
            // calculated columns get added.
            eTimeMate_Library.ClassObj.CustomizeAttendanceReport objCustomizeAttendanceReport = objCustomizeAttendanceReportDAL.GetCustomizeAttendanceReport(CustomizeAttendanceReportId, CloudAccountName);


            Attendance.DailyAttendanceDataTable objGenReportDailyAttendanceDataTable = new Attendance.DailyAttendanceDataTable();

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Read once here and forwarded to the report generator; the daily loader reads the
            // same setting again on its own.
            bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", CloudAccountName);
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            DataTable dtcustomFields = objEmployeeDAL.GetEmployeeCustomFields(CloudAccountName);
            string FilePath = "";
            string CommaSepratedCustomColumns = "";

            // Each custom employee field becomes a string column on the table and is collected
            // into a comma list, which the daily loader appends to its SQL select lists.
            foreach (DataRow drcolumn in dtcustomFields.Rows)
            {
                string clmname = drcolumn["COLUMN_NAME"].ToString();
                objGenReportDailyAttendanceDataTable.Columns.Add(clmname, typeof(string));
                CommaSepratedCustomColumns += clmname + ",";
            }
            // Strips the trailing comma left by the loop. For example, "Shirt,Blood," becomes
            // "Shirt,Blood". An empty list stays empty, so the SQL below adds no extra columns.
            if (!string.IsNullOrWhiteSpace(CommaSepratedCustomColumns))
            {
                if (CommaSepratedCustomColumns.EndsWith(","))
                {
                    CommaSepratedCustomColumns = CommaSepratedCustomColumns.Remove(CommaSepratedCustomColumns.LastIndexOf(","));
                }
            }

            // Monthly path: restrict the attendance filter to the chosen employees, load the
            // joined daily rows, and build the per-employee summary table that the report
            // generator receives.
            if (Convert.ToBoolean(objCustomizeAttendanceReport.IsMothlyAttendanceData))
            {
                // The search is case-sensitive, so only a lowercase "order by" is found. The
                // employee clause has to sit before the ordering clause to stay part of the WHERE
                // condition.
                int OrderByIndex = Attendancelogs_filterExpression.LastIndexOf("order by");
                if (OrderByIndex >= 0)
                {
                    // Example: with "Present=1 order by EmployeeCode" and ids "4,7", this produces
                    // "Present=1  and EmployeeId in (4,7) order by EmployeeCode".
                    Attendancelogs_filterExpression = Attendancelogs_filterExpression.Insert(OrderByIndex, " and EmployeeId in (" + EmployeesIds + ") ");
                }
                else
                {
                    Attendancelogs_filterExpression += " and EmployeeId in (" + EmployeesIds + ")";
                }

                // The loader is declared to return object, so the result is cast through dynamic
                // back to the typed daily table. This replaces the table built above, whose custom
                // columns the loader adds again itself.
                objGenReportDailyAttendanceDataTable = (dynamic)LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC(CommaSepratedCustomColumns, Attendancelogs_filterExpression, EmployeeFilterExpression, dtp_FromDate, dtp_ToDate, objCustomizeAttendanceReport, CloudAccountName);

                // An empty join result stops the monthly report here, so no summary or file is
                // produced. The message reaches the caller as a plain Exception.
                if (objGenReportDailyAttendanceDataTable.Rows.Count == 0)
                {
                    throw new Exception("No Attendance logs exists.");
                }

                //Start Adding Work Duration Logs For Employee
                Attendance.WorkDurationDataTable objWorkDurationDataTable = GetWorkDurationDataTableDataTable(TotalDays, EmployeesIds, objGenReportDailyAttendanceDataTable, dtp_FromDate, dtp_ToDate, "", objCustomizeAttendanceReport, IsCheckPayollOverrideValue, CloudAccountName, token);
                // Passes the summary table with false as the flag. The filter passed still
                // contains the inserted employee clause and its order by. The three dates are sent
                // as dd-MMM-yyyy text, and the generation stamp has no space between year and
                // time.
                FilePath = objCustomizeAttendanceReportDAL.GetCustomizeReportByCustomizeAttendanceReportId(Attendancelogs_filterExpression, CommaSepratedCustomColumns, dtp_FromDate.ToString("dd-MMM-yyyy"), dtp_ToDate.ToString("dd-MMM-yyyy"), DateTime.Now.ToString("dd-MMM-yyyyHH:mm:ss"), objSessionSystemUser.LoginName, CustomizeAttendanceReportId, EmployeesIds, objWorkDurationDataTable, false, IsSingleAttTable, CloudAccountName, token);
            }
            else
            {

                // Non-monthly path: the trailing ordering clause is cut off, from its last
                // occurrence to the end, before the filter goes to the report generator.
                if (Attendancelogs_filterExpression.Contains("order by"))
                {
                    Attendancelogs_filterExpression = Attendancelogs_filterExpression.Remove(Attendancelogs_filterExpression.LastIndexOf("order by"));
                }
                // Here the table passed holds only the custom field columns and no rows, with true
                // as the flag, so the generator works from the filter text and the employee id
                // list.
                FilePath = objCustomizeAttendanceReportDAL.GetCustomizeReportByCustomizeAttendanceReportId(Attendancelogs_filterExpression, CommaSepratedCustomColumns, dtp_FromDate.ToString("dd-MMM-yyyy"), dtp_ToDate.ToString("dd-MMM-yyyy"), DateTime.Now.ToString("dd-MMM-yyyyHH:mm:ss"), objSessionSystemUser.LoginName, CustomizeAttendanceReportId, EmployeesIds, objGenReportDailyAttendanceDataTable, true, IsSingleAttTable, CloudAccountName, token);
            }
            return FilePath;
        }

        /// <summary>
        /// Returns a typed daily attendance table built from one CTE query per month table, with
        /// custom employee fields as extra string columns. When the report is not monthly, it also
        /// adds one column per bracketed formula in FieldName. The result is returned as object,
        /// and callers cast it back.
        /// </summary>
        public object LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC(string CommaSepratedCustomColumns, string Attendancelogs_filterExpression, string EmployeesFilterExpression, DateTime FromDate, DateTime ToDate, eTimeMate_Library.ClassObj.CustomizeAttendanceReport objCustomizeAttendanceReport, string CloudAccountName = "")
        {

            // Adds a lower bound on the employee DOR column, written as "DOR>='yyyy-MM-dd
            // 00:00:00'" from FromDate. Only employees whose DOR falls on or after the start of
            // the range reach CTE2.
            if (!string.IsNullOrWhiteSpace(EmployeesFilterExpression))
            {
                EmployeesFilterExpression = EmployeesFilterExpression + " and DOR>='" + FromDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            else
            {
                EmployeesFilterExpression = "DOR>='" + FromDate.ToString("yyyy-MM-dd") + " 00:00:00'";
            }
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            // The employee filter goes through GetSystemUserfilterExpression only when no cloud
            // account name is given; with a cloud account name the filter is used as built above.
            if (string.IsNullOrWhiteSpace(CloudAccountName))
            {
                EmployeesFilterExpression = objEmployeeDAL.GetSystemUserfilterExpression(EmployeesFilterExpression, false);
            }
            Attendance.DailyAttendanceDataTable objCalculatedDailyWisePoliciesDataTable = new Attendance.DailyAttendanceDataTable();
            DatabaseSettingsDAL objDataBaseSettingsDAL = new DatabaseSettingsDAL(_tenantDbContext, objSessionSystemUser);

            // Pre-adding the custom fields as string columns lets the fill below place those
            // values in named columns alongside the typed ones.
            DataTable dtcustomFields = objEmployeeDAL.GetEmployeeCustomFields(CloudAccountName);
            foreach (DataRow drcolumn in dtcustomFields.Rows)
            {
                string clmname = drcolumn["COLUMN_NAME"].ToString();
                objCalculatedDailyWisePoliciesDataTable.Columns.Add(clmname, typeof(string));
            }

            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsSingleAttTable = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSingleAttTable", CloudAccountName);
            // Stripping happens only when the filter carries a lowercase "order by". In that case
            // everything from its last occurrence onward is removed, the "Employees." and
            // "Shifts." qualifiers are dropped because CTE1 reads a single table, and each "#"
            // becomes a single quote. A filter without an ordering clause is used exactly as
            // given.
            if (Attendancelogs_filterExpression.Contains("order by"))
            {
                Attendancelogs_filterExpression = Attendancelogs_filterExpression.Remove(Attendancelogs_filterExpression.LastIndexOf("order by")).Replace("Employees.", "").Replace("Shifts.", "").Replace("#", "'");
            }

            // The first month of the range names the table. For example, a FromDate in month 3
            // gives "AttendanceLogs_3_" followed by the four-digit year, since the M format has no
            // leading zero.
            string MonthYearAttTableName = "AttendanceLogs_" + FromDate.ToString("M_yyyy");

            if (IsSingleAttTable)
            {
                MonthYearAttTableName = "AttendanceLogs";
            }

            // CTE1 selects the attendance columns from the month table under the attendance
            // filter. It exposes minute values under *Numeric names and the HHMM text under the
            // plain names, so Duration is text and DurationNumeric is minutes. CTE2 selects active
            // employees (RecordStatus=1) under the employee filter plus the custom columns. The
            // outer SELECT joins both with the lookup tables and returns codes and names in place
            // of ids for team, grade, designation, employment type and location.
            string query = "WITH    CTE1   AS (" +
                " select OverTime as OverTimeNumeric,TotalDuration,Duration,LateBy,EarlyBy,AttendanceLogId,AttendanceDate,AttendanceDateStr,InTimeDateTime,OutTimeDateTime,TotalDurationInHHMM,InTime," +
                "			OutTime,ShiftDuration,IsPartialDay,DurationHHMM,LateGoingInHHMM,EarlyComingInHHMM,IsOnLeave,IsOnCompOff,LeaveTypeId,LeaveTypeId2,LeaveType,LeaveDuration,LeaveRemarks,LeaveStatus,LeaveStatus2,IsonSpecialOff,IsOnRestrictedHoliday,SpecialOffType,SpecialOffRemark,WeeklyOff,Holiday,PunchRecords,ReportPunchRecords,CompOff,PunchDirections,PunchDevicesName,Present,Absent,DailyLateLOP,DailyEarlyLOP,Status AS AttStatus, StatusCode, DetailedStatusCode, DetailedStatus, P1Status, P2Status, P3Status,P1InTime,P1Duration,P1OutTime,P2InTime,P2OutTime,P2Duration, OverTimeHHMM AS OverTime,OverTimeE, MissedOutPunch, MissedInPunch, LateByAdjustment, LateComEarlygoingAdjustment, OverTime1, OverTime2,OverTime3,DeductedBreakDuration, EarlyByAdjustment, Remarks AS Remarks, SMSFlag,BeginTime,EndTime,ActualHourInTime,ActualHourOutTime,ActualHourWorked,Status,OverTimeHHMM,InDeviceId,OutDeviceId,ShiftId,EmployeeId from " + MonthYearAttTableName + " where " + Attendancelogs_filterExpression + ")," +
                    " CTE2     AS (        select EmployeeId,EmployeeName,FatherName,BankAccountNumber,PermanentAddress,ResidentialAddress, ESINo, PFNo, Email AS Email, SalaryStructureId, EmployeeCode,StringCode, ReportTo, NumericCode, PANNo, Team, UIDNo,UANNo, VoterIdNo, DepartmentId,Gender, Designation,DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, DOB, RecordStatus,Grade,Location,CategoryId,CompanyId" + (!string.IsNullOrWhiteSpace(CommaSepratedCustomColumns) ? "," + CommaSepratedCustomColumns : "") + " from employees where  RecordStatus=1 and " + EmployeesFilterExpression + " ) " +
                    " SELECT CTE1.OverTime3,CTE1.DeductedBreakDuration as DeductedBreakDurationNumeric,CTE1.TotalDuration as TotalDiurationnumeric,CTE1.Duration as DurationNumeric,OverTimeNumeric ,CTE1.LateBy as LateByNumeric,CTE1.EarlyBy as EarlyByNumeric, Team.TeamName as Team,EmploymentType.EmploymentTypeName as EmployementType,Grade.GradeName as Grade,CTE1.AttendanceLogId,CTE1.AttendanceDate AS AttendanceDateDateTime, CTE1.AttendanceDateStr AS AttendanceDate, CTE2.EmployeeId, CTE2.EmployeeName,Designations.DesignationCode as Designation, CTE2.FatherName, Companies.CompanyAddress, CTE2.PermanentAddress, CTE2.ResidentialAddress, CTE2.BankAccountNumber, CTE2.ESINo, CTE2.PFNo, CTE2.Email AS Email, CTE2.SalaryStructureId, CTE2.EmployeeCode,ActualHourInTime,ActualHourOutTime,ActualHourWorked, CTE2.StringCode, CTE2.ReportTo, CTE2.NumericCode, CTE2.PANNo, CTE2.Team, CTE2.UIDNo, CTE1.InTimeDateTime, CTE1.OutTimeDateTime, CTE2.UANNo, CTE2.VoterIdNo, Categories.TotalDurationFormula, CTE1.TotalDurationInHHMM AS TotalDuration, CTE1.InTime, CTE1.OutTime, CTE1.ShiftDuration, CTE1.IsPartialDay, CTE1.DurationHHMM AS Duration, CTE1.LateGoingInHHMM AS LateBy, CTE1.EarlyComingInHHMM AS EarlyBy, CTE1.IsOnLeave, CTE1.IsOnCompOff, CTE1.LeaveTypeId,CTE1.LeaveTypeId2, CTE1.LeaveType, CTE1.LeaveDuration, CTE1.LeaveRemarks, CTE1.LeaveStatus,CTE1.LeaveStatus2, CTE1.IsonSpecialOff, CTE1.IsOnRestrictedHoliday, CTE1.SpecialOffType, CTE1.SpecialOffRemark, CTE1.WeeklyOff, CTE1.Holiday, CTE1.PunchRecords, CTE1.ReportPunchRecords, CTE1.CompOff, CTE1.PunchDirections, CTE1.PunchDevicesName, CTE1.Present, CTE1.Absent, CTE1.DailyLateLOP, CTE1.DailyEarlyLOP, CTE1.Status AS AttStatus, CTE1.StatusCode, CTE1.DetailedStatusCode, CTE1.DetailedStatus, CTE1.P1Status, CTE1.P2Status, CTE1.P3Status, CTE1.P1InTime,CTE1.P1OutTime,CTE1.P1Duration,CTE1.P2InTime,CTE1.P2OutTime,CTE1.P2Duration,CTE1.OverTimeHHMM AS OverTime, CTE1.OverTimeE, CTE1.MissedOutPunch, CTE1.MissedInPunch, CTE1.LateByAdjustment, CTE1.LateComEarlygoingAdjustment, CTE1.OverTime1, CTE1.OverTime2,CTE1.OverTime3, CTE1.DeductedBreakDuration, CTE1.EarlyByAdjustment, CTE1.Remarks AS Remarks, CTE1.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, CTE2.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName,Categories.CategoryName, Categories.IsDeductBreakHourFromD, Devices.DeviceId AS InDeviceId, Devices.DeviceSName AS InDeviceName, Devices_1.DeviceId AS OutDeviceId, Devices_1.DeviceSName AS OutDeviceName, Shifts.ShiftId,Shifts.ShiftScheduleType, Shifts.ShiftName, Shifts.FlexiShiftDuration, Shifts.ShiftCode, CTE1.BeginTime, CTE1.EndTime, Shifts.PartialDayBeginTime, Shifts.PartialDayEndTime, Shifts.Break1, Shifts.Break2, Shifts.Break1BeginTime, Shifts.Break2BeginTime, Shifts.Break1EndTime, Shifts.Break2EndTime, CTE2.Gender, CTE2.Designation, CTE2.DOJ, CTE2.DOR, CTE2.DOC, CTE2.EmployeeCodeInDevice, CTE2.EmployementType, CTE2.Status, CTE2.DOB, CTE2.RecordStatus, Locations.LocationCode AS Location, CTE2.Grade, Locations_1.LocationCode as InDeviceLocation, Locations_2.LocationCode  as OutDeviceLocation " + (!string.IsNullOrWhiteSpace(CommaSepratedCustomColumns) ? "," + CommaSepratedCustomColumns : "") +
                    " FROM ((((((((((((((CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN Categories ON CTE2.CategoryId = Categories.CategoryId) INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId)INNER JOIN Grade ON CTE2.Grade = Grade.GradeId) INNER JOIN Team ON CTE2.Team = Team.TeamId)  INNER JOIN EmploymentType ON CTE2.EmployementType = EmploymentType.EmploymentTypeId)  INNER JOIN Designations ON CTE2.Designation = Designations.DesignationId) INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON CTE1.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON CTE1.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON CTE1.ShiftId = Shifts.ShiftId) left JOIN Zones ON Companies.ZoneId = Zones.ZoneId) INNER JOIN Locations ON CTE2.Location = Locations.LocationId) LEFT JOIN Locations AS Locations_1 ON Devices.DeviceLocation = Locations_1.LocationId) LEFT JOIN Locations AS Locations_2 ON Devices_1.DeviceLocation = Locations_2.LocationId";
            //Complin Free start
            if (objSessionSystemUser.IsComplnFreeLogin)
            {
                // For an IsComplnFreeLogin user, the same query shape reads the
                // ComplinFree-prefixed attendance columns and aliases each back to its regular
                // name, for example ComplinFreeDuration as Duration and ComplinFreeStatus as
                // AttStatus. The outer SELECT and every later reader therefore work unchanged.
                // LateBy, the P1 and P2 columns and the leave columns are still read from their
                // regular columns.
                query = "WITH    CTE1   AS (" +
                    " select ComplinFreeOverTime as OverTimeNumeric,complinfreeTotalduration as TotalDuration ,ComplinFreeDuration as Duration,LateBy,ComplinFreeEarlyBy as EarlyBy,AttendanceLogId,AttendanceDate,AttendanceDateStr,InTimeDateTime,OutTimeDateTime,ComplinFreeTotalDurationInHHMM as TotalDurationInHHMM ,ComplinFreeInTime as InTime," +
                    "			ComplinFreeOutTime as OutTime,ShiftDuration,IsPartialDay,ComplinFreeDurationHHMM as DurationHHMM,ComplinLateGoingInHHMM as LateGoingInHHMM,ComplinEarlyComingInHHMM as EarlyComingInHHMM,IsOnLeave,IsOnCompOff,LeaveTypeId,LeaveTypeId2,LeaveType,LeaveDuration,LeaveRemarks,LeaveStatus,LeaveStatus2,IsonSpecialOff,IsOnRestrictedHoliday,SpecialOffType,SpecialOffRemark,WeeklyOff,Holiday,ComplinFreePunchRecords as PunchRecords,ComplinReportPunchRecords as ReportPunchRecords,CompOff,PunchDirections,PunchDevicesName,Present,Absent,DailyLateLOP,DailyEarlyLOP,ComplinFreeStatus as AttStatus, ComplinFreeStatusCode as StatusCode, ComplinFreeDetailedStatusCode as DetailedStatusCode,ComplinFreeDetailedStatus as DetailedStatus, P1Status, P2Status, P3Status,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration, ComplinFreeOverTime as OverTime,OverTimeE, MissedOutPunch, MissedInPunch, LateByAdjustment, LateComEarlygoingAdjustment, ComplinFreeOverTime1 as OverTime1,ComplinFreeOverTime2 as OverTime2,ComplinFreeOverTime3 as OverTime3,DeductedBreakDuration, EarlyByAdjustment, Remarks AS Remarks, SMSFlag,BeginTime,EndTime,ActualHourInTime,ActualHourOutTime,ActualHourWorked,Status,ComplinFreeOverTimeHHMM as OverTimeHHMM,InDeviceId,OutDeviceId,ShiftId,EmployeeId from " + MonthYearAttTableName + " where " + Attendancelogs_filterExpression + ")," +
                        " CTE2     AS (        select EmployeeId,EmployeeName,FatherName,BankAccountNumber,PermanentAddress,ResidentialAddress, ESINo, PFNo, Email AS Email, SalaryStructureId, EmployeeCode,StringCode, ReportTo, NumericCode, PANNo, Team, UIDNo,UANNo, VoterIdNo, DepartmentId,Gender, Designation,DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, DOB, RecordStatus,Grade,Location,CategoryId,CompanyId from employees where  RecordStatus=1 and " + EmployeesFilterExpression + " ) " +
                        " SELECT CTE1.OverTime3,CTE1.DeductedBreakDuration as DeductedBreakDurationNumeric,CTE1.TotalDuration as TotalDiurationnumeric,CTE1.Duration as DurationNumeric,OverTimeNumeric ,CTE1.LateBy as LateByNumeric,CTE1.EarlyBy as EarlyByNumeric, Team.TeamName as Team,EmploymentType.EmploymentTypeName as EmployementType,Grade.GradeName as Grade,CTE1.AttendanceLogId,CTE1.AttendanceDate AS AttendanceDateDateTime, CTE1.AttendanceDateStr AS AttendanceDate, CTE2.EmployeeId, CTE2.EmployeeName,Designations.DesignationCode as Designation, CTE2.FatherName, Companies.CompanyAddress, CTE2.PermanentAddress, CTE2.ResidentialAddress, CTE2.BankAccountNumber, CTE2.ESINo, CTE2.PFNo, CTE2.Email AS Email, CTE2.SalaryStructureId, CTE2.EmployeeCode,ActualHourInTime,ActualHourOutTime,ActualHourWorked, CTE2.StringCode, CTE2.ReportTo, CTE2.NumericCode, CTE2.PANNo, CTE2.Team, CTE2.UIDNo, CTE1.InTimeDateTime, CTE1.OutTimeDateTime, CTE2.UANNo, CTE2.VoterIdNo, Categories.TotalDurationFormula, CTE1.TotalDurationInHHMM AS TotalDuration, CTE1.InTime, CTE1.OutTime, CTE1.ShiftDuration, CTE1.IsPartialDay, CTE1.DurationHHMM AS Duration, CTE1.LateGoingInHHMM AS LateBy, CTE1.EarlyComingInHHMM AS EarlyBy, CTE1.IsOnLeave, CTE1.IsOnCompOff, CTE1.LeaveTypeId,CTE1.LeaveTypeId2, CTE1.LeaveType, CTE1.LeaveDuration, CTE1.LeaveRemarks, CTE1.LeaveStatus,CTE1.LeaveStatus2, CTE1.IsonSpecialOff, CTE1.IsOnRestrictedHoliday, CTE1.SpecialOffType, CTE1.SpecialOffRemark, CTE1.WeeklyOff, CTE1.Holiday, CTE1.PunchRecords, CTE1.ReportPunchRecords, CTE1.CompOff, CTE1.PunchDirections, CTE1.PunchDevicesName, CTE1.Present, CTE1.Absent, CTE1.DailyLateLOP, CTE1.DailyEarlyLOP, CTE1.AttStatus AS AttStatus, CTE1.StatusCode, CTE1.DetailedStatusCode, CTE1.DetailedStatus, CTE1.P1Status, CTE1.P2Status, CTE1.P3Status, CTE1.P1InTime,CTE1.P1OutTime,CTE1.P1Duration,CTE1.P2InTime,CTE1.P2OutTime,CTE1.P2Duration,CTE1.OverTimeHHMM AS OverTime, CTE1.OverTimeE, CTE1.MissedOutPunch, CTE1.MissedInPunch, CTE1.LateByAdjustment, CTE1.LateComEarlygoingAdjustment, CTE1.OverTime1, CTE1.OverTime2,CTE1.OverTime3, CTE1.DeductedBreakDuration, CTE1.EarlyByAdjustment, CTE1.Remarks AS Remarks, CTE1.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, CTE2.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName,Categories.CategoryName, Categories.IsDeductBreakHourFromD, Devices.DeviceId AS InDeviceId, Devices.DeviceSName AS InDeviceName, Devices_1.DeviceId AS OutDeviceId, Devices_1.DeviceSName AS OutDeviceName, Shifts.ShiftId,Shifts.ShiftScheduleType, Shifts.ShiftName, Shifts.FlexiShiftDuration, Shifts.ShiftCode, CTE1.BeginTime, CTE1.EndTime, Shifts.PartialDayBeginTime, Shifts.PartialDayEndTime, Shifts.Break1, Shifts.Break2, Shifts.Break1BeginTime, Shifts.Break2BeginTime, Shifts.Break1EndTime, Shifts.Break2EndTime, CTE2.Gender, CTE2.Designation, CTE2.DOJ, CTE2.DOR, CTE2.DOC, CTE2.EmployeeCodeInDevice, CTE2.EmployementType, CTE2.Status, CTE2.DOB, CTE2.RecordStatus, Locations.LocationCode AS Location, CTE2.Grade, Locations_1.LocationCode as InDeviceLocation, Locations_2.LocationCode  as OutDeviceLocation FROM ((((((((((((((CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN Categories ON CTE2.CategoryId = Categories.CategoryId) INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId)INNER JOIN Grade ON CTE2.Grade = Grade.GradeId) INNER JOIN Team ON CTE2.Team = Team.TeamId)  INNER JOIN EmploymentType ON CTE2.EmployementType = EmploymentType.EmploymentTypeId)  INNER JOIN Designations ON CTE2.Designation = Designations.DesignationId) INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON CTE1.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON CTE1.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON CTE1.ShiftId = Shifts.ShiftId) left JOIN Zones ON Companies.ZoneId = Zones.ZoneId) INNER JOIN Locations ON CTE2.Location = Locations.LocationId) LEFT JOIN Locations AS Locations_1 ON Devices.DeviceLocation = Locations_1.LocationId) LEFT JOIN Locations AS Locations_2 ON Devices_1.DeviceLocation = Locations_2.LocationId";
            }
            //Complin Free  end       
            query = query.Replace("=true ", "=1 ").Replace("= true ", "= 1 ");
            // Together with the line above, this rewrites boolean literals coming from the filters
            // into the numeric form the SQL uses, so "=true " becomes "=1 " and "=false" becomes
            // "=0 ".
            query = query.Replace("=false", "=0 ").Replace("=false", "=0 ");

            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            // Appended after the query variant is chosen, so both variants sort by employee code
            // and then attendance date. The per-month copies below carry the same ordering.
            query += " ORDER BY CTE2.EmployeeCode,CTE1.AttendanceDate ASC";

            // Every lookup except zones and the two device locations is an inner join. An
            // attendance row whose employee, category, company, grade, team, employment type,
            // designation, department, in device, out device, shift or location has no matching
            // record is left out of the result.
            objDataGridDAL.eTime_FillDataTable(query, "", objCalculatedDailyWisePoliciesDataTable, CloudAccountName);

            // Extra months are read only when the range crosses a month boundary and per-month
            // tables are in use. Example: FromDate on day 15 of month 3 and ToDate on day 10 of
            // month 5. The loop starts at day 1 of month 4, reads months 4 and 5, and stops at day
            // 1 of month 6. A December-to-January range moves into the next year's table through
            // AddMonths.
            if (FromDate.ToString("M_yyyy") != ToDate.ToString("M_yyyy") && (IsSingleAttTable == false))
            {
                for (DateTime MonthDate = new DateTime(FromDate.Year, FromDate.Month, 1).AddMonths(1); MonthDate <= ToDate; MonthDate = MonthDate.AddMonths(1))
                {
                    // Each month gets a fresh typed table with the same custom columns, so the
                    // merge below lines up column for column with the first table.
                    Attendance.DailyAttendanceDataTable objCalculatedDailyWisePoliciesDataTable2 = new Attendance.DailyAttendanceDataTable();
                    foreach (DataRow drcolumn in dtcustomFields.Rows)
                    {
                        string clmname = drcolumn["COLUMN_NAME"].ToString();
                        objCalculatedDailyWisePoliciesDataTable2.Columns.Add(clmname, typeof(string));
                    }
                    // Swaps every occurrence of the first month's table name in the finished query
                    // text. The attendance filter is reused unchanged, so its date condition
                    // decides which rows of each month table qualify.
                    string MonthQuery = query.Replace(MonthYearAttTableName, "AttendanceLogs_" + MonthDate.ToString("M_yyyy"));
                    objDataGridDAL.eTime_FillDataTable(MonthQuery, "", objCalculatedDailyWisePoliciesDataTable2, CloudAccountName);
                    // Rows from each later month are merged into the first table, so the result is
                    // grouped by month, with each month sorted by its own query.
                    objCalculatedDailyWisePoliciesDataTable.Merge(objCalculatedDailyWisePoliciesDataTable2);
                }
            }
            // Formula columns are added only for non-monthly report definitions.
            // GenerateReportBuilder calls this loader only when the flag is non-zero, so from that
            // caller this block is skipped and the formulas are applied to the summary table
            // instead.
            if (objCustomizeAttendanceReport != null)
            {
                if (objCustomizeAttendanceReport.IsMothlyAttendanceData == 0)
                {
                    if (objCustomizeAttendanceReport.FieldName.Contains("["))
                    {
                        // FieldName is a comma list of report fields. Only entries starting with
                        // "[" are formulas; plain field names are ignored here.
                        string[] AdditonalClmsArr = objCustomizeAttendanceReport.FieldName.Split(',');

                        foreach (string AdditonalClm in AdditonalClmsArr)
                        {
                            if (!string.IsNullOrWhiteSpace(AdditonalClm) && AdditonalClm.StartsWith("["))
                            {
                                // The column is named by the full formula text. A formula listed
                                // twice would make Columns.Add throw DuplicateNameException for
                                // the repeated name.
                                objCalculatedDailyWisePoliciesDataTable.Columns.Add(AdditonalClm, typeof(string));
                                foreach (DataRow dr in objCalculatedDailyWisePoliciesDataTable.Rows)
                                {
                                    string FinalExpressions = AdditonalClm;
                                    // Each "{ColumnName}" placeholder is replaced with that row's
                                    // value as text, in column order. For example,
                                    // "[{Present}+{Absent}]" on a row with Present 1 and Absent 0
                                    // becomes "[1+0]".
                                    foreach (DataColumn drcolmn in objCalculatedDailyWisePoliciesDataTable.Columns)
                                    {
                                        string ColumnNameWithBraket = "{" + drcolmn.ColumnName + "}";
                                        FinalExpressions = FinalExpressions.Replace(ColumnNameWithBraket, dr[drcolmn].ToString());
                                    }
                                    // "$" stands in for a comma because FieldName itself is split
                                    // on commas, so "[if({Present}>0$1$0)]" ends up as
                                    // "if(1>0,1,0)". Square brackets are removed, and any braces
                                    // left over become single quotes, so a placeholder naming no
                                    // column turns into a string literal.
                                    FinalExpressions = FinalExpressions.Replace("$", ",").Replace("[", "").Replace("]", "").Replace("{", "'").Replace("}", "'");
                                    try
                                    {
                                        // NCalc evaluates the text and the result is stored as a
                                        // string, for example "1+0" gives "1". Any parse or
                                        // evaluation error leaves that cell as an empty string
                                        // instead of stopping the report.
                                        Expression ex = new Expression(FinalExpressions);
                                        var Result = ex.Evaluate();
                                        dr[AdditonalClm] = Result.ToString();
                                    }
                                    catch (Exception Ex)
                                    {
                                        dr[AdditonalClm] = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Boxed as object to match the declared return type; GenerateReportBuilder casts it
            // back through dynamic.
            return objCalculatedDailyWisePoliciesDataTable;
        }


        /// <summary>
        /// Returns the stored override figures for one employee and one salary month. Only rows
        /// flagged IsOverrideValue=1 are selected. The summary step calls it with the first day of
        /// ToDate's month as "yyyy-MM-01".
        /// </summary>
        public DataTable GetEmployeeActualPresentDaysByEmployeeIdAndSalaryMonthYear(string EmployeeId, string SalaryMonthYear)
        {
            long EmployeeIdValue;
            // A non-numeric id parses to 0 and is used as 0 in the query.
            long.TryParse(EmployeeId, out EmployeeIdValue);
            // Single quotes in the month text are doubled and null becomes an empty string before
            // the value is placed in the SQL literal.
            string stm = "select * from PRoll_EmployeeActualPresentDays where SalaryMonthYear='" + (SalaryMonthYear ?? "").Replace("'", "''") + "' and EmployeeId=" + EmployeeIdValue + " and IsOverrideValue=1";
            return eTime_ReturnDataTable(stm, "");
        }
        /// <summary>
        /// Returns the joined daily rows for one employee between two dates, using the same CTE
        /// shape as the loader above but without custom fields or formula columns. The result is a
        /// plain DataTable whose columns come entirely from the query.
        /// </summary>
        public DataTable GetDailyTableForMonthlyReport(eTimeMate_Library.ClassObj.SystemUser objSessionSystemUser, string EmployeeId, DateTime FromDate, DateTime ToDate, bool IsSingleAttTable)
        {
            // A plain DataTable rather than the typed one, so the fill creates whatever columns
            // the query returns, with LeaveTypeId2 first.
            DataTable objCalculatedDailyWisePoliciesDataTable = new DataTable();


            string MonthYearAttTableName = "AttendanceLogs_" + FromDate.ToString("M_yyyy");

            if (IsSingleAttTable)
            {
                MonthYearAttTableName = "AttendanceLogs";
            }

            long EmployeeIdValue;
            long.TryParse(EmployeeId, out EmployeeIdValue);
            // Both filters are built here from the parsed id. The date bound uses between with
            // date-only strings, so both FromDate and ToDate are included at midnight.
            string Attendancelogs_filterExpression = "EmployeeId=" + EmployeeIdValue + " and AttendanceDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "'";
            string EmployeesFilterExpression = "EmployeeId=" + EmployeeIdValue;

            // Same join layout as the daily loader. CTE1 also lists LeaveTypeId2 and P1/P2 times,
            // and CTE2 selects no custom columns.
            string query = "WITH    CTE1   AS (" +
                " select OverTime as OverTimeNumeric,TotalDuration,Duration,LateBy,EarlyBy,AttendanceLogId,AttendanceDate,AttendanceDateStr,InTimeDateTime,OutTimeDateTime,TotalDurationInHHMM,InTime," +
                "			OutTime,ShiftDuration,IsPartialDay,DurationHHMM,LateGoingInHHMM,EarlyComingInHHMM,IsOnLeave,IsOnCompOff,LeaveTypeId,LeaveType,LeaveDuration,LeaveRemarks,LeaveStatus,LeaveStatus2,IsonSpecialOff,IsOnRestrictedHoliday,SpecialOffType,SpecialOffRemark,WeeklyOff,Holiday,PunchRecords,ReportPunchRecords,CompOff,PunchDirections,PunchDevicesName,Present,Absent,DailyLateLOP,DailyEarlyLOP,Status AS AttStatus, StatusCode, DetailedStatusCode, DetailedStatus,LeaveTypeId2, P1Status, P2Status, P3Status,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration, OverTimeHHMM AS OverTime,OverTimeE, MissedOutPunch, MissedInPunch, LateByAdjustment, LateComEarlygoingAdjustment, OverTime1, OverTime2,OverTime3,DeductedBreakDuration, EarlyByAdjustment, Remarks AS Remarks, SMSFlag,BeginTime,EndTime,ActualHourInTime,ActualHourOutTime,ActualHourWorked,Status,OverTimeHHMM,InDeviceId,OutDeviceId,ShiftId,EmployeeId from " + MonthYearAttTableName + " where " + Attendancelogs_filterExpression + ")," +
                    " CTE2     AS (        select EmployeeId,EmployeeName,FatherName,BankAccountNumber,PermanentAddress,ResidentialAddress, ESINo, PFNo, Email AS Email, SalaryStructureId, EmployeeCode,StringCode, ReportTo, NumericCode, PANNo, Team, UIDNo,UANNo, VoterIdNo, DepartmentId,Gender, Designation,DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, DOB, RecordStatus,Grade,Location,CategoryId,CompanyId from employees where  RecordStatus=1 and " + EmployeesFilterExpression + " ) " +
                    " SELECT CTE1.LeaveTypeId2,CTE1.OverTime3,CTE1.DeductedBreakDuration as DeductedBreakDurationNumeric,CTE1.TotalDuration as TotalDiurationnumeric,CTE1.Duration as DurationNumeric,OverTimeNumeric ,CTE1.LateBy as LateByNumeric,CTE1.EarlyBy as EarlyByNumeric, Team.TeamName as Team,EmploymentType.EmploymentTypeName as EmployementType,Grade.GradeName as Grade,CTE1.AttendanceLogId,CTE1.AttendanceDate AS AttendanceDateDateTime, CTE1.AttendanceDateStr AS AttendanceDate, CTE2.EmployeeId, CTE2.EmployeeName,Designations.DesignationCode as Designation, CTE2.FatherName, Companies.CompanyAddress, CTE2.PermanentAddress, CTE2.ResidentialAddress, CTE2.BankAccountNumber, CTE2.ESINo, CTE2.PFNo, CTE2.Email AS Email, CTE2.SalaryStructureId, CTE2.EmployeeCode,ActualHourInTime,ActualHourOutTime,ActualHourWorked, CTE2.StringCode, CTE2.ReportTo, CTE2.NumericCode, CTE2.PANNo, CTE2.Team, CTE2.UIDNo, CTE1.InTimeDateTime, CTE1.OutTimeDateTime, CTE2.UANNo, CTE2.VoterIdNo, Categories.TotalDurationFormula, CTE1.TotalDurationInHHMM AS TotalDuration, CTE1.InTime, CTE1.OutTime, CTE1.ShiftDuration,CTE1.P1InTime,CTE1.P1OutTime,CTE1.P1Duration,CTE1.P2InTime,CTE1.P2OutTime,CTE1.P2Duration, CTE1.IsPartialDay, CTE1.DurationHHMM AS Duration, CTE1.LateGoingInHHMM AS LateBy, CTE1.EarlyComingInHHMM AS EarlyBy, CTE1.IsOnLeave, CTE1.IsOnCompOff, CTE1.LeaveTypeId, CTE1.LeaveType, CTE1.LeaveDuration, CTE1.LeaveRemarks, CTE1.LeaveStatus,CTE1.LeaveStatus2, CTE1.IsonSpecialOff, CTE1.IsOnRestrictedHoliday, CTE1.SpecialOffType, CTE1.SpecialOffRemark, CTE1.WeeklyOff, CTE1.Holiday, CTE1.PunchRecords, CTE1.ReportPunchRecords, CTE1.CompOff, CTE1.PunchDirections, CTE1.PunchDevicesName, CTE1.Present, CTE1.Absent, CTE1.DailyLateLOP, CTE1.DailyEarlyLOP, CTE1.Status AS AttStatus, CTE1.StatusCode, CTE1.DetailedStatusCode, CTE1.DetailedStatus, CTE1.P1Status, CTE1.P2Status, CTE1.P3Status, CTE1.OverTimeHHMM AS OverTime, CTE1.OverTimeE, CTE1.MissedOutPunch, CTE1.MissedInPunch, CTE1.LateByAdjustment, CTE1.LateComEarlygoingAdjustment, CTE1.OverTime1, CTE1.OverTime2,CTE1.OverTime3, CTE1.DeductedBreakDuration, CTE1.EarlyByAdjustment, CTE1.Remarks AS Remarks, CTE1.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, CTE2.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName,Categories.CategoryName, Categories.IsDeductBreakHourFromD, Devices.DeviceId AS InDeviceId, Devices.DeviceSName AS InDeviceName, Devices_1.DeviceId AS OutDeviceId, Devices_1.DeviceSName AS OutDeviceName, Shifts.ShiftId,Shifts.ShiftScheduleType, Shifts.ShiftName, Shifts.FlexiShiftDuration, Shifts.ShiftCode, CTE1.BeginTime, CTE1.EndTime, Shifts.PartialDayBeginTime, Shifts.PartialDayEndTime, Shifts.Break1, Shifts.Break2, Shifts.Break1BeginTime, Shifts.Break2BeginTime, Shifts.Break1EndTime, Shifts.Break2EndTime, CTE2.Gender, CTE2.Designation, CTE2.DOJ, CTE2.DOR, CTE2.DOC, CTE2.EmployeeCodeInDevice, CTE2.EmployementType, CTE2.Status, CTE2.DOB, CTE2.RecordStatus, Locations.LocationCode AS Location, CTE2.Grade, Locations_1.LocationCode as InDeviceLocation, Locations_2.LocationCode  as OutDeviceLocation " +
                    " FROM ((((((((((((((CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN Categories ON CTE2.CategoryId = Categories.CategoryId) INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId)INNER JOIN Grade ON CTE2.Grade = Grade.GradeId) INNER JOIN Team ON CTE2.Team = Team.TeamId)  INNER JOIN EmploymentType ON CTE2.EmployementType = EmploymentType.EmploymentTypeId)  INNER JOIN Designations ON CTE2.Designation = Designations.DesignationId) INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON CTE1.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON CTE1.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON CTE1.ShiftId = Shifts.ShiftId) left JOIN Zones ON Companies.ZoneId = Zones.ZoneId) INNER JOIN Locations ON CTE2.Location = Locations.LocationId) LEFT JOIN Locations AS Locations_1 ON Devices.DeviceLocation = Locations_1.LocationId) LEFT JOIN Locations AS Locations_2 ON Devices_1.DeviceLocation = Locations_2.LocationId";

            //Complin free start
            if (objSessionSystemUser.IsComplnFreeLogin)
            {
                // IsComplnFreeLogin variant: the same swap of ComplinFree-prefixed columns aliased
                // to regular names, so callers read the same column names either way.
                query = "WITH    CTE1   AS (" +
                " select ComplinFreeOverTime as OverTimeNumeric,ComplinFreeTotalDuration as TotalDuration,ComplinFreeDuration as Duration,LateBy,ComplinFreeEarlyBy as EarlyBy,AttendanceLogId,AttendanceDate,AttendanceDateStr,InTimeDateTime,OutTimeDateTime,ComplinFreeTotalDurationInHHMM as TotalDurationInHHMM,ComplinFreeInTime as InTime," +
                "			ComplinFreeOutTime as OutTime,ShiftDuration,IsPartialDay,ComplinFreeDurationHHMM as DurationHHMM,ComplinLateGoingInHHMM as LateGoingInHHMM,ComplinEarlyComingInHHMM as EarlyComingInHHMM,IsOnLeave,IsOnCompOff,LeaveTypeId,LeaveType,LeaveDuration,LeaveRemarks,LeaveStatus,LeaveStatus2,IsonSpecialOff,IsOnRestrictedHoliday,SpecialOffType,SpecialOffRemark,WeeklyOff,Holiday,ComplinFreePunchRecords as PunchRecords,ComplinReportPunchRecords as ReportPunchRecords,CompOff,PunchDirections,PunchDevicesName,Present,Absent,DailyLateLOP,DailyEarlyLOP,ComplinFreeStatus as AttStatus, ComplinFreeStatusCode as StatusCode, ComplinFreeDetailedStatusCode as DetailedStatusCode,ComplinFreeDetailedStatus as DetailedStatus,LeaveTypeId2, P1Status, P2Status, P3Status,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration, ComplinFreeOverTime as OverTime,OverTimeE, MissedOutPunch, MissedInPunch, LateByAdjustment, LateComEarlygoingAdjustment, ComplinFreeOverTime1 as OverTime1,ComplinFreeOverTime2 as OverTime2,ComplinFreeOverTime3 as OverTime3,DeductedBreakDuration, EarlyByAdjustment, Remarks AS Remarks, SMSFlag,BeginTime,EndTime,ActualHourInTime,ActualHourOutTime,ActualHourWorked,Status,ComplinFreeOverTimeHHMM as OverTimeHHMM,InDeviceId,OutDeviceId,ShiftId,EmployeeId from " + MonthYearAttTableName + " where " + Attendancelogs_filterExpression + ")," +
                " CTE2     AS (        select EmployeeId,EmployeeName,FatherName,BankAccountNumber,PermanentAddress,ResidentialAddress, ESINo, PFNo, Email AS Email, SalaryStructureId, EmployeeCode,StringCode, ReportTo, NumericCode, PANNo, Team, UIDNo,UANNo, VoterIdNo, DepartmentId,Gender, Designation,DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, DOB, RecordStatus,Grade,Location,CategoryId,CompanyId from employees where  RecordStatus=1 and " + EmployeesFilterExpression + " ) " +
                " SELECT CTE1.LeaveTypeId2,CTE1.OverTime3,CTE1.DeductedBreakDuration as DeductedBreakDurationNumeric,CTE1.TotalDuration as TotalDiurationnumeric,CTE1.Duration as DurationNumeric,OverTimeNumeric ,CTE1.LateBy as LateByNumeric,CTE1.EarlyBy as EarlyByNumeric, Team.TeamName as Team,EmploymentType.EmploymentTypeName as EmployementType,Grade.GradeName as Grade,CTE1.AttendanceLogId,CTE1.AttendanceDate AS AttendanceDateDateTime, CTE1.AttendanceDateStr AS AttendanceDate, CTE2.EmployeeId, CTE2.EmployeeName,Designations.DesignationCode as Designation, CTE2.FatherName, Companies.CompanyAddress, CTE2.PermanentAddress, CTE2.ResidentialAddress, CTE2.BankAccountNumber, CTE2.ESINo, CTE2.PFNo, CTE2.Email AS Email, CTE2.SalaryStructureId, CTE2.EmployeeCode,ActualHourInTime,ActualHourOutTime,ActualHourWorked, CTE2.StringCode, CTE2.ReportTo, CTE2.NumericCode, CTE2.PANNo, CTE2.Team, CTE2.UIDNo, CTE1.InTimeDateTime, CTE1.OutTimeDateTime, CTE2.UANNo, CTE2.VoterIdNo, Categories.TotalDurationFormula, CTE1.TotalDurationInHHMM AS TotalDuration, CTE1.InTime, CTE1.OutTime, CTE1.ShiftDuration,CTE1.P1InTime,CTE1.P1OutTime,CTE1.P1Duration,CTE1.P2InTime,CTE1.P2OutTime,CTE1.P2Duration, CTE1.IsPartialDay, CTE1.DurationHHMM AS Duration, CTE1.LateGoingInHHMM AS LateBy, CTE1.EarlyComingInHHMM AS EarlyBy, CTE1.IsOnLeave, CTE1.IsOnCompOff, CTE1.LeaveTypeId, CTE1.LeaveType, CTE1.LeaveDuration, CTE1.LeaveRemarks, CTE1.LeaveStatus,CTE1.LeaveStatus2, CTE1.IsonSpecialOff, CTE1.IsOnRestrictedHoliday, CTE1.SpecialOffType, CTE1.SpecialOffRemark, CTE1.WeeklyOff, CTE1.Holiday, CTE1.PunchRecords, CTE1.ReportPunchRecords, CTE1.CompOff, CTE1.PunchDirections, CTE1.PunchDevicesName, CTE1.Present, CTE1.Absent, CTE1.DailyLateLOP, CTE1.DailyEarlyLOP, CTE1.Status AS AttStatus, CTE1.StatusCode, CTE1.DetailedStatusCode, CTE1.DetailedStatus, CTE1.P1Status, CTE1.P2Status, CTE1.P3Status, CTE1.OverTimeHHMM AS OverTime, CTE1.OverTimeE, CTE1.MissedOutPunch, CTE1.MissedInPunch, CTE1.LateByAdjustment, CTE1.LateComEarlygoingAdjustment, CTE1.OverTime1, CTE1.OverTime2,CTE1.OverTime3, CTE1.DeductedBreakDuration, CTE1.EarlyByAdjustment, CTE1.Remarks AS Remarks, CTE1.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, CTE2.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName,Categories.CategoryName, Categories.IsDeductBreakHourFromD, Devices.DeviceId AS InDeviceId, Devices.DeviceSName AS InDeviceName, Devices_1.DeviceId AS OutDeviceId, Devices_1.DeviceSName AS OutDeviceName, Shifts.ShiftId,Shifts.ShiftScheduleType, Shifts.ShiftName, Shifts.FlexiShiftDuration, Shifts.ShiftCode, CTE1.BeginTime, CTE1.EndTime, Shifts.PartialDayBeginTime, Shifts.PartialDayEndTime, Shifts.Break1, Shifts.Break2, Shifts.Break1BeginTime, Shifts.Break2BeginTime, Shifts.Break1EndTime, Shifts.Break2EndTime, CTE2.Gender, CTE2.Designation, CTE2.DOJ, CTE2.DOR, CTE2.DOC, CTE2.EmployeeCodeInDevice, CTE2.EmployementType, CTE2.Status, CTE2.DOB, CTE2.RecordStatus, Locations.LocationCode AS Location, CTE2.Grade, Locations_1.LocationCode as InDeviceLocation, Locations_2.LocationCode  as OutDeviceLocation FROM ((((((((((((((CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN Categories ON CTE2.CategoryId = Categories.CategoryId) INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId)INNER JOIN Grade ON CTE2.Grade = Grade.GradeId) INNER JOIN Team ON CTE2.Team = Team.TeamId)  INNER JOIN EmploymentType ON CTE2.EmployementType = EmploymentType.EmploymentTypeId)  INNER JOIN Designations ON CTE2.Designation = Designations.DesignationId) INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON CTE1.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON CTE1.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON CTE1.ShiftId = Shifts.ShiftId) left JOIN Zones ON Companies.ZoneId = Zones.ZoneId) INNER JOIN Locations ON CTE2.Location = Locations.LocationId) LEFT JOIN Locations AS Locations_1 ON Devices.DeviceLocation = Locations_1.LocationId) LEFT JOIN Locations AS Locations_2 ON Devices_1.DeviceLocation = Locations_2.LocationId";
            }
            //complin free end
            query = query.Replace("=true ", "=1 ").Replace("= true ", "= 1 ");
            // With the previous line, turns "=true " and "=false" in the query into numeric
            // literals.
            query = query.Replace("=false", "=0 ").Replace("=false", "=0 ");

            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Filled with an empty account name, unlike the daily loader, which forwards the
            // caller's CloudAccountName.
            objDataGridDAL.eTime_FillDataTable(query, "", objCalculatedDailyWisePoliciesDataTable, "");

            // Same month walk as the daily loader: later months are read only for a range spanning
            // months with per-month tables. Each month's result is merged and its temporary table
            // disposed.
            if (FromDate.ToString("M_yyyy") != ToDate.ToString("M_yyyy") && (IsSingleAttTable == false))
            {
                for (DateTime MonthDate = new DateTime(FromDate.Year, FromDate.Month, 1).AddMonths(1); MonthDate <= ToDate; MonthDate = MonthDate.AddMonths(1))
                {
                    DataTable objCalculatedDailyWisePoliciesDataTable2 = new DataTable();
                    string MonthQuery = query.Replace(MonthYearAttTableName, "AttendanceLogs_" + MonthDate.ToString("M_yyyy"));
                    objDataGridDAL.eTime_FillDataTable(MonthQuery, "", objCalculatedDailyWisePoliciesDataTable2, "");
                    objCalculatedDailyWisePoliciesDataTable.Merge(objCalculatedDailyWisePoliciesDataTable2);
                    objCalculatedDailyWisePoliciesDataTable2.Dispose();
                }
            }

            // No ORDER BY is appended in this method, so row order within each month is whatever
            // the database returns.
            return objCalculatedDailyWisePoliciesDataTable;
        }


        /// <summary>
        /// Produces one punch-report row per attendance record. Punches are laid out as numbered
        /// Log and Device column pairs, so each "in" is followed by its "out" or by a blank slot.
        /// Employee details and company logo path come from the same record. ToDateTime is used
        /// only as a date.
        /// </summary>
        public Attendance.DailyInOutPunchReportDataTable LoadDailyInOutPunchDatatable(string Attendancelogs_filterExpression, DateTime FromDate, DateTime ToDateTime)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // Decides whether the company logo path is built from the cloud photo root and
            // database name or from the application folder.
            bool IsCloudApp = objSettingsDAL.GetCloudApp();

            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            DataTable objDataTable;

            // Reads the attendance grid with the caller's filter and both dates as yyyy-MM-dd
            // text.
            objDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), ToDateTime.ToString("yyyy-MM-dd"), "");

            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // The setting is placed on the DAL before UpdateDetailsAsPerTransferPromotion runs, so
            // that call sees it when it rewrites the rows.
            objAttendanceLogDAL.IsCheckTransferPromotion = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsCheckTransferPromotion", "");
            objDataTable = objAttendanceLogDAL.UpdateDetailsAsPerTransferPromotion(objDataTable);
            Attendance.DailyInOutPunchReportDataTable objDailyInOutPunchReportDataTable = new Attendance.DailyInOutPunchReportDataTable();

            double ActdrwCnt = 0;
            EmploymentTypeDAL objEmploymentTypeDAL = new EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);
            GradeDAL objGradeDAL = new GradeDAL(_tenantDbContext, objSessionSystemUser);
            TeamDAL objTeamDAL = new TeamDAL(_tenantDbContext, objSessionSystemUser);

            // Each source row becomes exactly one report row; AttendanceDate is reformatted to
            // dd-MMM-yyyy text.
            foreach (DataRow drowcount in objDataTable.Rows)
            {
                Attendance.DailyInOutPunchReportRow objDailyInOutPunchReportRow = objDailyInOutPunchReportDataTable.NewDailyInOutPunchReportRow();
                objDailyInOutPunchReportRow.AttendanceDate = Convert.ToDateTime(drowcount["AttendanceDate"]).ToString("dd-MMM-yyyy");
                objDailyInOutPunchReportRow.EmployeeCode = drowcount["EmployeeCode"].ToString();
                objDailyInOutPunchReportRow.StringCode = drowcount["StringCode"].ToString();
                // A null or non-numeric NumericCode makes the conversion throw, and the row then
                // gets 0 instead.
                try
                {
                    objDailyInOutPunchReportRow.NumericCode = Convert.ToInt64(drowcount["NumericCode"]);
                }
                catch (Exception Ex)
                {
                    objDailyInOutPunchReportRow.NumericCode = 0;
                }
                objDailyInOutPunchReportRow.EmployeeName = drowcount["EmployeeName"].ToString();
                objDailyInOutPunchReportRow.Designation = drowcount["Designation"].ToString();
                objDailyInOutPunchReportRow.Location = drowcount["Location"].ToString();
                objDailyInOutPunchReportRow.CompanyFName = drowcount["CompanyFName"].ToString();
                objDailyInOutPunchReportRow.DepartmentSName = drowcount["DepartmentSName"].ToString();
                objDailyInOutPunchReportRow.EmployementType = drowcount["EmployementType"].ToString();
                objDailyInOutPunchReportRow.Grade = drowcount["Grade"].ToString();
                objDailyInOutPunchReportRow.Team = drowcount["Team"].ToString();
                // Team and employment type are re-resolved through the name lookups, and grade
                // through GetGradeCodeById. Each lookup result replaces the value just copied from
                // the record.
                objDailyInOutPunchReportRow.Team = objTeamDAL.GetTeamByName(objDailyInOutPunchReportRow.Team);
                objDailyInOutPunchReportRow.EmployementType = objEmploymentTypeDAL.GetEmploymentTypeByName(objDailyInOutPunchReportRow.EmployementType);
                objDailyInOutPunchReportRow.Grade = objGradeDAL.GetGradeCodeById(objDailyInOutPunchReportRow.Grade);

                objDailyInOutPunchReportRow.CategorySName = drowcount["CategorySName"].ToString();
                // The logo is expected as "<company short name>.jpg" under "Company Logos". The
                // stored value gets a "File:\\" prefix, and no existence check is made here,
                // unlike the in/out duration method.
                String CompanyPhotoPath = AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + drowcount["CompanySName"].ToString() + ".jpg";
                if (IsCloudApp)
                {
                    CompanyPhotoPath = objSettingsDAL.GetEmployeePhotoCloudPath() + _tenantDbContext.DatabaseName + "\\Company Logos\\" + drowcount["CompanySName"].ToString() + ".jpg";
                }
                objDailyInOutPunchReportRow.CompanyLogo = "File:\\\\" + CompanyPhotoPath;
                // ReportPunchRecords is the comma list that drives the slot layout below.
                string PunchLogRecord = drowcount["ReportPunchRecords"].ToString();
                string dr = drowcount["PunchDirections"].ToString();

                string PunchDevicesName = drowcount["PunchDevicesName"].ToString();

                // Each entry is read as time text, then "(in)" or "(out)", then a device name. For
                // example, "09:05(in)Gate,13:00(out)Gate" gives directions [in, out] and devices
                // [Gate, Gate]. Entries with neither marker add nothing to the two lists.
                string[] PunchDate_DevName_Arr = PunchLogRecord.Split(',');
                List<string> STACTDWIN = new List<string>();
                List<string> DevNames = new List<string>();
                foreach (string _PunchRecords in PunchDate_DevName_Arr)
                {
                    if (_PunchRecords.Contains("(in)"))
                    {
                        string DevName = _PunchRecords.Split(new string[] { "(in)" }, StringSplitOptions.None)[1].ToString();
                        STACTDWIN.Add("in");
                        DevNames.Add(DevName);
                    }
                    else if (_PunchRecords.Contains("(out)"))
                    {
                        string DevName = _PunchRecords.Split(new string[] { "(out)" }, StringSplitOptions.None)[1].ToString();
                        STACTDWIN.Add("out");
                        DevNames.Add(DevName);
                    }
                }
                // Slots are filled only when the record string is non-empty; an empty one leaves
                // every Log and Device column unset.
                if (PunchLogRecord != "")
                {
                    int DevCnt = 0;
                    for (int k = 0; k <= PunchDate_DevName_Arr.Length - 1; k++)
                    {
                        try
                        {
                            // Only the first 29 entries (k from 0 to 28) are placed, and the
                            // DevCnt checks stop writing once the slot number would reach 31.
                            if (k <= 28)
                            {
                                // An "in" fills the next odd slot with its time (text before "(")
                                // and device, then the following even slot with the next entry if
                                // it is an "out". Otherwise that even slot is left blank. For
                                // "09:05(in)Gate,13:00(out)Gate", Log1 is 09:05 and Log2 is 13:00.
                                // Any error inside a step is caught below, and the remaining
                                // entries continue.
                                if (STACTDWIN.Count > k && STACTDWIN[k].Equals("in"))
                                {
                                    DevCnt++;
                                    if (DevCnt >= 31) { continue; }
                                    objDailyInOutPunchReportRow["Log" + DevCnt.ToString()] = PunchDate_DevName_Arr[k].Remove(PunchDate_DevName_Arr[k].IndexOf('('));
                                    objDailyInOutPunchReportRow["Device" + DevCnt.ToString()] = DevNames[k].ToString(); ;
                                    DevCnt++;
                                    if (STACTDWIN[k + 1].Equals("out"))
                                    {
                                        objDailyInOutPunchReportRow["Log" + DevCnt.ToString()] = PunchDate_DevName_Arr[k + 1].Remove(PunchDate_DevName_Arr[k + 1].IndexOf('('));
                                        objDailyInOutPunchReportRow["Device" + DevCnt.ToString()] = DevNames[k + 1].ToString();
                                    }
                                    else
                                    {
                                        objDailyInOutPunchReportRow["Log" + DevCnt.ToString()] = "";
                                        objDailyInOutPunchReportRow["Device" + DevCnt.ToString()] = "";
                                    }
                                }
                                else if (k > 0)
                                {
                                    // Two "out" entries in a row mean the second has no matching
                                    // "in". It gets a blank odd slot and is placed in the even
                                    // slot. For in, out, out, Log1 and Log2 hold the first pair,
                                    // Log3 is blank and Log4 holds the last out. An "out" that
                                    // directly follows an "in" was already placed by the branch
                                    // above.
                                    if (STACTDWIN.Count > k && STACTDWIN[k].Equals("out") && STACTDWIN[k - 1].Equals("out"))
                                    {
                                        DevCnt++;
                                        if (DevCnt >= 31) { continue; }
                                        objDailyInOutPunchReportRow["Log" + DevCnt.ToString()] = "";
                                        objDailyInOutPunchReportRow["Device" + DevCnt.ToString()] = "";
                                        DevCnt++;
                                        objDailyInOutPunchReportRow["Log" + DevCnt.ToString()] = PunchDate_DevName_Arr[k].Remove(PunchDate_DevName_Arr[k].IndexOf('('));
                                        objDailyInOutPunchReportRow["Device" + DevCnt.ToString()] = DevNames[k].ToString();
                                    }
                                }
                            }
                        }
                        catch (Exception Ex)
                        {

                        }
                    }
                }

                // A null total counts as 0 minutes. Convert.ToInt16 accepts values up to 32767 and
                // throws on anything larger.
                int TotalDuration;
                if (drowcount["TotalDuration"] != DBNull.Value)
                {
                    TotalDuration = Convert.ToInt16(drowcount["TotalDuration"]);
                }
                else
                {
                    TotalDuration = 0;
                }

                // The minute total is shown as hours:minutes text, for example 485 gives "08:05".
                objDailyInOutPunchReportRow.TotalDuration = ConvertMinuteToProperFormat(TotalDuration);
                objDailyInOutPunchReportDataTable.AddDailyInOutPunchReportRow(objDailyInOutPunchReportRow);
                ActdrwCnt++;

                double ActualPercent = (ActdrwCnt / objDataTable.Rows.Count) * 100;
            }


            return objDailyInOutPunchReportDataTable;


        }


        /// <summary>
        /// Produces one row per attendance record with the total minutes inside (in to out) and
        /// outside (out to next in), shown as hours:minutes. The totals are computed only for
        /// records whose StatusCode contains a p. Other records get "00:00" for both.
        /// </summary>
        public Attendance.EmployeeInOutDurationDataTable getEmployeeInOutDurationDatatable(string Attendancelogs_filterExpression, DateTime FromDate, DateTime ToDate)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsCloudApp = objSettingsDAL.GetCloudApp();

            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);

            DataTable objDataTable;
            Attendance.EmployeeInOutDurationDataTable objEmployeeInOutDurationDataTable = new Attendance.EmployeeInOutDurationDataTable();

            objDataTable = objDataGridDAL.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), "");
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.IsCheckTransferPromotion = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsCheckTransferPromotion", "");
            objDataTable = objAttendanceLogDAL.UpdateDetailsAsPerTransferPromotion(objDataTable);
            EmploymentTypeDAL objEmploymentTypeDAL = new EmploymentTypeDAL(_tenantDbContext, objSessionSystemUser);
            GradeDAL objGradeDAL = new GradeDAL(_tenantDbContext, objSessionSystemUser);
            TeamDAL objTeamDAL = new TeamDAL(_tenantDbContext, objSessionSystemUser);
            foreach (DataRow drowcount in objDataTable.Rows)
            {
                Attendance.EmployeeInOutDurationRow objEmployeeInOutDuration = objEmployeeInOutDurationDataTable.NewEmployeeInOutDurationRow();
                objEmployeeInOutDuration.AttendanceDate = Convert.ToDateTime(drowcount["AttendanceDate"]).ToString("dd-MMM-yyyy");
                objEmployeeInOutDuration.EmployeeCode = drowcount["EmployeeCode"].ToString();
                objEmployeeInOutDuration.StringCode = drowcount["StringCode"].ToString();
                try
                {
                    objEmployeeInOutDuration.NumericCode = Convert.ToInt64(drowcount["NumericCode"]);
                }
                catch (Exception Ex)
                {
                    objEmployeeInOutDuration.NumericCode = 0;
                }
                objEmployeeInOutDuration.EmployeeName = drowcount["EmployeeName"].ToString();
                objEmployeeInOutDuration.CategorySName = drowcount["CategorySName"].ToString();
                objEmployeeInOutDuration.DepartmentSName = drowcount["DepartmentSName"].ToString();
                objEmployeeInOutDuration.CompanyFName = drowcount["CompanyFName"].ToString();
                objEmployeeInOutDuration.EmployementType = drowcount["EmployementType"].ToString();
                objEmployeeInOutDuration.Grade = drowcount["Grade"].ToString();
                objEmployeeInOutDuration.Team = drowcount["Team"].ToString();
                objEmployeeInOutDuration.Location = drowcount["Location"].ToString();
                objEmployeeInOutDuration.Team = objTeamDAL.GetTeamByName(objEmployeeInOutDuration.Team);
                objEmployeeInOutDuration.EmployementType = objEmploymentTypeDAL.GetEmploymentTypeByName(objEmployeeInOutDuration.EmployementType);
                objEmployeeInOutDuration.Grade = objGradeDAL.GetGradeCodeById(objEmployeeInOutDuration.Grade);
                String CompanyPhotoPath = AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + drowcount["CompanySName"].ToString() + ".jpg";
                if (IsCloudApp)
                {
                    CompanyPhotoPath = objSettingsDAL.GetEmployeePhotoCloudPath() + _tenantDbContext.DatabaseName + "\\Company Logos\\" + drowcount["CompanySName"].ToString() + ".jpg";
                }
                // The logo path is stored only when the file exists on disk, so a missing logo
                // leaves CompanyLogo unset.
                if (File.Exists(CompanyPhotoPath))
                {
                    objEmployeeInOutDuration.CompanyLogo = "File:\\\\" + CompanyPhotoPath;
                }
                // The row keeps the original punch string; the local copy below is edited for the
                // calculation only.
                objEmployeeInOutDuration.PunchRecords = drowcount["ReportPunchRecords"].ToString();

                string PunchRecords = objEmployeeInOutDuration.PunchRecords;
                string InOutDir = drowcount["PunchDirections"].ToString();
                double TotalInTime = 0;
                double TotalOutTime = 0;

                string PunchStatus = drowcount["StatusCode"].ToString();
                // The status code test is a substring check in either case, so any code containing
                // p or P qualifies.
                if (PunchStatus.Contains("p") || PunchStatus.Contains("P"))
                {
                    List<DateTime> SingleEmpPunches = new List<DateTime>();
                    string[] TodayPunches_Arr = PunchRecords.Split(',');
                    string previousdirection = "";
                    // Collapses runs of the same direction by removing the later entry text
                    // followed by a comma. For example, "09:00(in),09:05(in),13:00(out)" becomes
                    // "09:00(in),13:00(out)", so the list alternates before pairing.
                    for (int currentIndex = 0; currentIndex < TodayPunches_Arr.Length; currentIndex++)
                    {
                        if (!string.IsNullOrWhiteSpace(previousdirection))
                        {
                            if ((previousdirection.Contains("(in)") && TodayPunches_Arr[currentIndex].Contains("(in)")) || (previousdirection.Contains("(out)") && TodayPunches_Arr[currentIndex].Contains("(out)")))
                            {
                                PunchRecords = PunchRecords.Replace(TodayPunches_Arr[currentIndex] + ",", "");
                            }
                        }
                        previousdirection = TodayPunches_Arr[currentIndex];
                    }
                    // A trailing comma left by the removal is cut so the split below yields no
                    // empty final entry.
                    if (PunchRecords.EndsWith(","))
                    {
                        PunchRecords = PunchRecords.Remove(PunchRecords.LastIndexOf(","));
                    }
                    // Each remaining entry keeps only its time text. The time is joined to the
                    // record's date, which is reparsed from dd-MMM-yyyy and written as yyyy-MM-dd,
                    // so "13:00(out)" becomes that date at 13:00.
                    string[] TodayPunches_Arr2 = PunchRecords.Split(',');
                    foreach (string _PunchRecords in TodayPunches_Arr2)
                    {
                        if (!string.IsNullOrWhiteSpace(_PunchRecords))
                        {
                            string PunchDateTime = _PunchRecords.Remove(_PunchRecords.IndexOf('('));
                            SingleEmpPunches.Add(Convert.ToDateTime(Convert.ToDateTime(objEmployeeInOutDuration.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchDateTime));
                        }
                    }
                    // Adds the gaps of pairs (0,1), (2,3) and so on as time inside. When the later
                    // punch is earlier on the clock, a day is added to it. Example: 22:00 then
                    // 02:00 gives 240 minutes. For 09:00, 13:00, 14:00, 18:00 this sums to 480
                    // minutes, and an odd final punch has no partner and is ignored.
                    for (int IndexCnt = 1; IndexCnt < SingleEmpPunches.Count; IndexCnt += 2)
                    {
                        if (SingleEmpPunches[IndexCnt - 1] > SingleEmpPunches[IndexCnt])
                        {
                            TotalInTime += CommonFunction.DateDiff(DateInterval.Minute, (SingleEmpPunches[IndexCnt - 1]), (SingleEmpPunches[IndexCnt]).AddDays(1));
                        }
                        else
                        {
                            TotalInTime += CommonFunction.DateDiff(DateInterval.Minute, (SingleEmpPunches[IndexCnt - 1]), (SingleEmpPunches[IndexCnt]));
                        }
                    }
                    // Adds the gaps of pairs (1,2), (3,4) and so on as time outside, with the same
                    // midnight rule. For 09:00, 13:00, 14:00, 18:00 this gives the single
                    // 60-minute gap.
                    for (int IndexCnt = 1; IndexCnt < SingleEmpPunches.Count - 1; IndexCnt += 2)
                    {
                        if (SingleEmpPunches[IndexCnt] > SingleEmpPunches[IndexCnt + 1])
                        {
                            TotalOutTime += CommonFunction.DateDiff(DateInterval.Minute, (SingleEmpPunches[IndexCnt]), (SingleEmpPunches[IndexCnt + 1]).AddDays(1));
                        }
                        else
                        {
                            TotalOutTime += CommonFunction.DateDiff(DateInterval.Minute, (SingleEmpPunches[IndexCnt]), (SingleEmpPunches[IndexCnt + 1]));
                        }
                    }
                }

                // Negative totals are floored at zero before formatting.
                if (TotalInTime < 0)
                {
                    TotalInTime = 0;
                }
                if (TotalOutTime < 0)
                {
                    TotalOutTime = 0;
                }
                // Shown as hours:minutes, for example 480 gives "08:00" and 60 gives "01:00".
                objEmployeeInOutDuration.InDuration = ConvertMinuteToProperFormat(TotalInTime);
                objEmployeeInOutDuration.OutDuration = ConvertMinuteToProperFormat(TotalOutTime);
                objEmployeeInOutDurationDataTable.AddEmployeeInOutDurationRow(objEmployeeInOutDuration);

            }

            return objEmployeeInOutDurationDataTable;


        }

        /// <summary>
        /// True only when the token can be cancelled and cancellation has been requested. Callers
        /// then return the rows finished so far instead of throwing.
        /// </summary>
        private bool IsRequestCalcelledAtClient(string CloudAccountName, CancellationToken token)
        {
            return token.CanBeCanceled && token.IsCancellationRequested;
        }

        /// <summary>
        /// Builds one summary row per employee id in EmployeesIds that has at least one daily row.
        /// It walks every date from FromDate to ToDate, counting present, absent, leave, holiday
        /// and weekly-off days and summing minute totals. ArrangeWorkduration fills the numbered
        /// per-day columns. Stored payroll overrides can replace the counts, formula columns are
        /// then evaluated over all rows, and cancellation returns the partial table.
        /// </summary>
        public Attendance.WorkDurationDataTable GetWorkDurationDataTableDataTable(double TotalDays, string EmployeesIds, DataTable objAttendanceLogsDataTable, DateTime FromDate, DateTime ToDate, string ReportType, eTimeMate_Library.ClassObj.CustomizeAttendanceReport objCustomizeAttendanceReport, bool IsCheckPayollOverrideValue, string CloudAccountName, CancellationToken token)
        {
            // Indexes the daily rows by employee. The EmployeeId column must hold int values, or
            // Field<int> throws. Each group keeps that employee's rows in table order.
            var EmployeeWiseLog = objAttendanceLogsDataTable.AsEnumerable()
                                                     .GroupBy(r => r.Field<int>("EmployeeId"))
                                                     .ToDictionary(g => g.Key, g => g.ToArray());
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // The five leave type ids compared below: Item4 feeds the PL count, Item3 CL, Item5
            // SL, Item2 comp off and Item1 restricted holiday. Item5 is also the threshold for the
            // short-leave check.
            var LeaveTypeIdsSettings = objSettingsDAL.GetAllSystemDefinedLeaveTypeIds();
            // Compared with one fixed client name further down to decide whether entries marked ME
            // or AttRegularize are taken out of the counts.
            string ClientUsername = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", CloudAccountName);
            bool IsCloudApp = objSettingsDAL.GetCloudApp();
            bool IsShowMEStatus = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsShowMEStatus", CloudAccountName);

            ShiftDAL objShiftDAL = new ShiftDAL(_tenantDbContext, objSessionSystemUser);
            // Every summary row gets the begin, end and first-break times of this one shift
            // record, whatever shift the employee actually worked.
            eTimeMate_Library.ClassObj.Shift objShiftMst = objShiftDAL.GetShiftDetails(5, CloudAccountName);
            LeaveTypeDAL objLeaveTypeDAL = new LeaveTypeDAL(_tenantDbContext, objSessionSystemUser);
            //Start Employee Wise Attendance Updation
            string LOPLeaveTypeDetails = objLeaveTypeDAL.GetLOPLeaveTypeDetails(CloudAccountName);

            // When set, absences on weekly offs and holidays are added to the absent count, and
            // those days are not also counted as off days.
            bool IsIncludeWOAInAbsent = objSettingsDAL.IsIncludeWOAInAbsent(CloudAccountName);
            
            Attendance.WorkDurationDataTable objWorkDurationDataTable = new Attendance.WorkDurationDataTable();
            
            DateTime startTime = DateTime.Now;
            // The first active leave type flagged as short leave; its id is matched later to count
            // short-leave days.
            string ShortLeaveSql = "Select top 1 LeaveTypeId from LeaveTypes where IsShortLeave=1 and RecordStatus=1";
            int SystemDefinedShortLeaveTypeId = eTime_ExecuteScalarInt(ShortLeaveSql, CloudAccountName);
            // Empty entries, such as those from a trailing comma, are skipped. Each id is
            // converted with Convert.ToInt32, which throws on non-numeric text.
            foreach (string EmployeeId in EmployeesIds.Split(','))
            {
                if (EmployeeId != "")
                {
                    // Cancellation is checked once per employee here and once per logged day
                    // inside the date loop.
                    if (IsRequestCalcelledAtClient(CloudAccountName, token))
                    {
                        return objWorkDurationDataTable;
                    }
                    // The row is created for every id but added to the table only when that
                    // employee has daily rows, so employees without logs are left out of the
                    // result.
                    Attendance.WorkDurationRow objWorkDurationRow = objWorkDurationDataTable.NewWorkDurationRow();

                   
                    if (EmployeeWiseLog.TryGetValue(Convert.ToInt32(EmployeeId), out DataRow[] dr))
                    {
                        

                        // Running counts for this employee over the date range. Day counts are
                        // doubles so half and quarter days add up, for example two half-day leaves
                        // give 1.
                        double Present = 0;
                        double WorkingDayCount = 0;
                        double AllowDayCount = 0;
                        double AbsentLessWorkDuration = 0;
                        double Absent = 0;
                        double HolidayPresent = 0;
                        double WeeklyOffCount = 0;
                        double WeeklyOffPresent = 0;
                        double CoffLeave = 0;
                        double RestrictedHoliday = 0;
                        double PLLeave = 0;
                        double CLLeave = 0;
                        double SLLeave = 0;
                        double OtherLeave = 0;
                        double TotalShortLeaveCount = 0;
                        double ODLeave = 0;
                        double PlannedLOP = 0;
                        double PresentCountOutRPME = 0;
                        double HolidayCountOutRPME = 0;
                        double WeeklyOffCountOutRPME = 0;


                        objWorkDurationRow.EmployeeId = dr[0]["EmployeeId"].ToString();
                        objWorkDurationRow.EmployeeCode = dr[0]["EmployeeCode"].ToString();
                        objWorkDurationRow.StringCode = dr[0]["StringCode"].ToString();
                        objWorkDurationRow.Gender = dr[0]["Gender"].ToString();
                        objWorkDurationRow.FatherName = dr[0]["FatherName"].ToString();
                        #region Age Calculation
                        // The three dates come from the first daily row; DOB, DOJ and DOR must
                        // convert to DateTime or the conversion throws.
                        DateTime DOB_datetime = Convert.ToDateTime("1900-01-01");
                        DateTime DOJ_datetime = Convert.ToDateTime("1900-01-01");
                        DateTime DOR_datetime = Convert.ToDateTime("1900-01-01");

                        DOB_datetime = Convert.ToDateTime(dr[0]["DOB"]);
                        DOJ_datetime = Convert.ToDateTime(dr[0]["DOJ"]);
                        DOR_datetime = Convert.ToDateTime(dr[0]["DOR"]);

                        // A null NumericCode becomes 0.
                        objWorkDurationRow.NumericCode = dr[0]["NumericCode"] == DBNull.Value ? 0 : Convert.ToInt64(dr[0]["NumericCode"]);
                        int DurationInterval = (int)DateInterval.Year;
                        string DOBStr = dr[0]["DOB"].ToString();
                        string TodayStr = DateTime.Now.ToString("yyyy-MM-dd");
                        // Age is the year difference CommonFunction.DateDiff_int reports between
                        // the DOB text and today's date, not the range being reported.
                        int AgeInYear = CommonFunction.DateDiff_int((DateInterval)DurationInterval, DOBStr, TodayStr);

                        objWorkDurationRow.Age = AgeInYear.ToString();
                        objWorkDurationRow.ShiftBeginTime = objShiftMst.BeginTime;
                        objWorkDurationRow.ShiftEndTime = objShiftMst.EndTime;
                        objWorkDurationRow.BreakBeginTime = objShiftMst.Break1BeginTime;
                        objWorkDurationRow.BreakEndTime = objShiftMst.Break1EndTime;
                        objWorkDurationRow.DOJ = DOJ_datetime.ToString("dd-MMM-yyyy");


                        objWorkDurationRow.DOR = DOR_datetime.ToString("dd-MMM-yyyy");
                        objWorkDurationRow.DOB = DOB_datetime.ToString("dd-MMM-yyyy");
                        // A DOR in the year 3000 is shown as an empty string.
                        if (DOR_datetime.Year == 3000)
                        {
                            objWorkDurationRow.DOR = "";
                        }
                        #endregion

                        objWorkDurationRow.EmployeeName = dr[0]["EmployeeName"].ToString();
                        objWorkDurationRow.Designation = dr[0]["Designation"].ToString();
                        objWorkDurationRow.EmployementType = dr[0]["EmployementType"].ToString();
                        objWorkDurationRow.Location = dr[0]["Location"].ToString();
                        objWorkDurationRow.Grade = dr[0]["Grade"].ToString();
                        objWorkDurationRow.Team = dr[0]["Team"].ToString();
                        objWorkDurationRow.CategorySName = dr[0]["CategorySName"].ToString();
                        objWorkDurationRow.CategoryFName = dr[0]["CategoryName"].ToString();

                        objWorkDurationRow.CompanyFName = dr[0]["CompanyFName"].ToString();
                        objWorkDurationRow.CompanySName = dr[0]["CompanySName"].ToString();
                        objWorkDurationRow.DepartmentSName = dr[0]["DepartmentSName"].ToString();

                        // These five identity and address fields show an empty string for null
                        // values.
                        objWorkDurationRow.VoterIdNo = dr[0]["VoterIdNo"] == DBNull.Value ? "" : dr[0]["VoterIdNo"].ToString();
                        objWorkDurationRow.PANNo = dr[0]["PANNo"] == DBNull.Value ? "" : dr[0]["PANNo"].ToString();
                        objWorkDurationRow.UIDNo = dr[0]["UIDNo"] == DBNull.Value ? "" : dr[0]["UIDNo"].ToString();
                        objWorkDurationRow.PermanentAddress = dr[0]["PermanentAddress"] == DBNull.Value ? "" : dr[0]["PermanentAddress"].ToString();
                        objWorkDurationRow.ResidentialAddress = dr[0]["ResidentialAddress"] == DBNull.Value ? "" : dr[0]["ResidentialAddress"].ToString();


                        // Logo path: the application folder for local installs. For the cloud, the
                        // photo root plus the cloud account name, or the tenant database name when
                        // no account name was passed.
                        String CompanyPhotoPath = AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + dr[0]["CompanySName"].ToString() + ".jpg";
                        if (IsCloudApp)
                        {
                            if (!string.IsNullOrWhiteSpace(CloudAccountName))
                            {
                                CompanyPhotoPath = objSettingsDAL.GetEmployeePhotoCloudPath() + CloudAccountName + "\\Company Logos\\" + dr[0]["CompanySName"].ToString() + ".jpg";
                            }
                            else
                            {
                                CompanyPhotoPath = objSettingsDAL.GetEmployeePhotoCloudPath() + _tenantDbContext.DatabaseName + "\\Company Logos\\" + dr[0]["CompanySName"].ToString() + ".jpg";
                            }
                        }
                        objWorkDurationRow.CompanyLogo = "File:\\\\" + CompanyPhotoPath;
                        string PhotoPath = AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + dr[0]["EmployeeCode"].ToString() + ".jpg";
                        if (IsCloudApp)
                        {
                            if (!string.IsNullOrWhiteSpace(CloudAccountName))
                            {
                                PhotoPath = objSettingsDAL.GetEmployeePhotoCloudPath() + "Employee Photos//" + CloudAccountName + "//" + dr[0]["EmployeeCode"].ToString() + ".jpg";
                            }
                            else
                            {
                                PhotoPath = objSettingsDAL.GetEmployeePhotoCloudPath() + "Employee Photos//" + _tenantDbContext.DatabaseName + "//" + dr[0]["EmployeeCode"].ToString() + ".jpg";
                            }
                        }

                        // Minute totals summed over the logged days; the conversions to
                        // hours:minutes happen after the date loop.
                        double TotalworkDuration = 0;
                        double TotalOT = 0;
                        double TotalOT1 = 0;
                        double TotalOT2 = 0;
                        double TotalOT3 = 0;
                        double TotalLateBy = 0;
                        double TotalEarlyBy = 0;
                        double TotalLateByCount = 0;
                        double TotalEarlyByCount = 0;
                        double TotalDuration = 0;

                        // Dates only, so times on the range ends do not shorten the walk.
                        DateTime CurrentDate = FromDate.Date;
                        DateTime EndDate = ToDate.Date;
                        // 1-based index of the current date within the range, used to name the
                        // per-day columns: Day1 is FromDate, Day2 the next date, and so on.
                        int dayName = 1;
                        // Maps each date to its first daily row; any further row for the same date
                        // is not used.
                        Dictionary<DateTime, DataRow> employeeAttLogsDict = dr.AsEnumerable()
                                                     .GroupBy(r => Convert.ToDateTime(r.Field<DateTime>("AttendanceDateDateTime")).Date)
                                                     .ToDictionary(g => g.Key, g => g.First());
                        // Every date in the range advances the day index, but only dates with a
                        // daily row add to the counts; dates without one get only their label
                        // columns.
                        while (CurrentDate <= EndDate)
                        {
                            //Start Employee Wise Logs Updation
                            if(employeeAttLogsDict.TryGetValue(CurrentDate, out DataRow currentAttendanceDataRow))
                            {
                               

                                // Checked per logged day so a cancelled request stops inside a
                                // long range.
                                if (IsRequestCalcelledAtClient(CloudAccountName, token))
                                {
                                    return objWorkDurationDataTable;
                                }
                                // Counts days with a daily row, which is the base for PayDays.
                                WorkingDayCount++;
                                //Start Present Count
                                if (Convert.ToDouble(currentAttendanceDataRow["Present"]) > 0 && Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]) != 1 && Convert.ToDouble(currentAttendanceDataRow["WeeklyOff"]) != 1 && Convert.ToDouble(currentAttendanceDataRow["Holiday"]) != 1)
                                {
                                    // Reached only on a non-holiday, non-weekly-off day with
                                    // presence and LeaveStatus other than 1. If presence plus
                                    // leave exceeds one day, only the remainder is counted.
                                    // Example: Present 1 with LeaveStatus 0.5 sums to 1.5 and adds
                                    // 0.5, and LeaveStatus 0.25 adds 0.75. Any other leave
                                    // fraction in that case adds nothing.
                                    if (Convert.ToDouble(currentAttendanceDataRow["Present"]) + Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]) > 1)
                                    {
                                        if (Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]) == 0.5)
                                        {
                                            Present += 0.5;
                                        }
                                        else if (Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]) == 0.25)
                                        {
                                            Present += 0.75;
                                        }
                                    }
                                    else
                                    {
                                        // Presence and leave fit within one day, so the presence
                                        // value is counted as is. For example, Present 0.5 with
                                        // LeaveStatus 0.5 adds 0.5.
                                        Present += Convert.ToDouble(currentAttendanceDataRow["Present"]);
                                    }
                                }
                                //End Present Count
                                //Start Absent Count
                                if ((Convert.ToDouble(currentAttendanceDataRow["WeeklyOff"]) == 1 && Convert.ToDouble(currentAttendanceDataRow["Absent"]) > 0) && IsIncludeWOAInAbsent)
                                {
                                    // Absence on a weekly off counts only when the
                                    // include-in-absent setting is on.
                                    Absent += Convert.ToDouble(currentAttendanceDataRow["Absent"]);
                                }
                                // Absence on a holiday counts under the same setting.
                                if ((Convert.ToDouble(currentAttendanceDataRow["Holiday"]) == 1 && Convert.ToDouble(currentAttendanceDataRow["Absent"]) > 0) && IsIncludeWOAInAbsent)
                                {
                                    Absent += Convert.ToDouble(currentAttendanceDataRow["Absent"]);
                                }
                                // On an ordinary day the absent value counts unless the day is a
                                // full leave.
                                if (Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]) != 1 && Convert.ToDouble(currentAttendanceDataRow["WeeklyOff"]) != 1 && Convert.ToDouble(currentAttendanceDataRow["Holiday"]) != 1)
                                {
                                    Absent += Convert.ToDouble(currentAttendanceDataRow["Absent"]);
                                }
                                //End Absent Count
                                //Start Paid Leave Count
                                if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]) && currentAttendanceDataRow["LeaveTypeId"].ToString() == LeaveTypeIdsSettings.Item4.ToString())
                                {
                                    // First-leave classification: only the first matching branch
                                    // applies. Typed leaves go to their own counters by
                                    // LeaveTypeId, and comp off and restricted holiday need their
                                    // own flags set. Any other leave goes to OtherLeave. The
                                    // holiday and weekly-off branches further down are reached
                                    // only when none of these match.
                                    PLLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]) && currentAttendanceDataRow["LeaveTypeId"].ToString() == LeaveTypeIdsSettings.Item3.ToString())
                                {
                                    CLLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]) && currentAttendanceDataRow["LeaveTypeId"].ToString() == LeaveTypeIdsSettings.Item5.ToString())
                                {
                                    SLLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnCompOff"]) && currentAttendanceDataRow["LeaveTypeId"].ToString() == LeaveTypeIdsSettings.Item2.ToString())
                                {
                                    CoffLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnRestrictedHoliday"]) && currentAttendanceDataRow["LeaveTypeId"].ToString() == LeaveTypeIdsSettings.Item1.ToString())
                                {
                                    RestrictedHoliday += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]))
                                {
                                    OtherLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                    string LeaveTypeIdStr = currentAttendanceDataRow["LeaveTypeId"].ToString();
                                    LeaveTypeIdStr = "," + LeaveTypeIdStr + ",";
                                    // The id is wrapped in commas so that 3 does not match inside
                                    // 13; this finds a match only where the LOP list text has a
                                    // comma on each side of every id. Matched leave is counted
                                    // both as other leave and as planned loss of pay.
                                    if (LOPLeaveTypeDetails.Contains(LeaveTypeIdStr))
                                    {
                                        PlannedLOP += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                    }
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["Holiday"]) && (Convert.ToDouble(currentAttendanceDataRow["Present"]) == 0.5) && Convert.ToDecimal(currentAttendanceDataRow["Absent"]) >= 0 && !Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]))
                                {
                                    // A half-present holiday without leave adds 0.5 to holiday
                                    // presence. With absence and the setting on it adds 0.5 to
                                    // Absent; with no absence, the other half counts toward the
                                    // holiday count.
                                    HolidayPresent += Convert.ToDouble(currentAttendanceDataRow["Present"]);
                                    if ((Convert.ToDecimal(currentAttendanceDataRow["Absent"]) > 0) && IsIncludeWOAInAbsent == true)
                                    {
                                        Absent += 0.5;
                                    }
                                    else if (Convert.ToDecimal(currentAttendanceDataRow["Absent"]) == 0)
                                    {
                                        AllowDayCount += 0.5;
                                    }
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["Holiday"]) && Convert.ToDouble(currentAttendanceDataRow["Present"]) != 1 && Convert.ToDecimal(currentAttendanceDataRow["Absent"]) >= 0 && !Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]))
                                {

                                    // A holiday with presence other than 1 and 0.5, normally 0,
                                    // counts as a full holiday. The exception is an absence with
                                    // the include setting on, where the absence was already
                                    // counted above.
                                    if ((Convert.ToDecimal(currentAttendanceDataRow["Absent"]) > 0) && IsIncludeWOAInAbsent == true)
                                    {
                                    }
                                    else
                                    {
                                        AllowDayCount += 1;
                                    }


                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["WeeklyOff"]) && (Convert.ToDouble(currentAttendanceDataRow["Present"]) == 0.5) && Convert.ToDecimal(currentAttendanceDataRow["Absent"]) >= 0 && !Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]))
                                {
                                    // Same rule for a half-present weekly off: 0.5 goes to
                                    // weekly-off presence, and the other half goes to Absent or to
                                    // the weekly-off count.
                                    WeeklyOffPresent += Convert.ToDouble(currentAttendanceDataRow["Present"]);
                                    if ((Convert.ToDecimal(currentAttendanceDataRow["Absent"]) > 0) && IsIncludeWOAInAbsent == true)
                                    {
                                        Absent += 0.5;
                                    }
                                    else if (Convert.ToDecimal(currentAttendanceDataRow["Absent"]) == 0)
                                    {
                                        WeeklyOffCount += 0.5;
                                    }
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["WeeklyOff"]) && Convert.ToDouble(currentAttendanceDataRow["Present"]) != 1 && Convert.ToDecimal(currentAttendanceDataRow["Absent"]) >= 0 && !Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]))
                                {
                                    // A weekly off with presence other than 1 and 0.5 counts as a
                                    // full weekly off, unless the absence was already counted
                                    // under the include setting.
                                    if ((Convert.ToDecimal(currentAttendanceDataRow["Absent"]) > 0) && IsIncludeWOAInAbsent == true)
                                    {
                                    }
                                    else
                                    {
                                        WeeklyOffCount += 1;
                                    }
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["Holiday"]))
                                {
                                    // Remaining holidays, which in practice means fully present
                                    // ones, add their presence to holiday presence.
                                    HolidayPresent += Convert.ToDouble(currentAttendanceDataRow["Present"]);
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["WeeklyOff"]))
                                {
                                    // Fully present weekly offs add to weekly-off presence.
                                    WeeklyOffPresent += Convert.ToDouble(currentAttendanceDataRow["Present"]);
                                }
                                else if (Convert.ToBoolean(currentAttendanceDataRow["IsonSpecialOff"]))
                                {
                                    // The boolean flag converts to 1, so each special-off day adds
                                    // one; the total is stored as an integer.
                                    ODLeave += Convert.ToDouble(currentAttendanceDataRow["IsonSpecialOff"]);
                                }

                                //Start Is secund leave for the day
                                if (currentAttendanceDataRow["LeaveTypeId2"] != DBNull.Value && Convert.ToInt16(currentAttendanceDataRow["LeaveTypeId2"]) > 0)
                                {
                                    // A second leave on the same day goes through the same typed
                                    // classification, using LeaveTypeId2 and LeaveStatus2. Every
                                    // branch still tests the day's IsOnLeave, IsOnCompOff or
                                    // IsOnRestrictedHoliday flags. None of the holiday or
                                    // weekly-off branches apply here.
                                    if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]) && currentAttendanceDataRow["LeaveTypeId2"].ToString() == LeaveTypeIdsSettings.Item4.ToString())
                                    {
                                        PLLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus2"]);
                                    }
                                    else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]) && currentAttendanceDataRow["LeaveTypeId2"].ToString() == LeaveTypeIdsSettings.Item3.ToString())
                                    {
                                        CLLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus2"]);
                                    }
                                    else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]) && currentAttendanceDataRow["LeaveTypeId2"].ToString() == LeaveTypeIdsSettings.Item5.ToString())
                                    {
                                        SLLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus2"]);
                                    }
                                    else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnCompOff"]) && currentAttendanceDataRow["LeaveTypeId2"].ToString() == LeaveTypeIdsSettings.Item2.ToString())
                                    {
                                        CoffLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus2"]);
                                    }
                                    else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnRestrictedHoliday"]) && currentAttendanceDataRow["LeaveTypeId2"].ToString() == LeaveTypeIdsSettings.Item1.ToString())
                                    {
                                        RestrictedHoliday += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus2"]);
                                    }
                                    else if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]))
                                    {
                                        OtherLeave += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus2"]);
                                        string LeaveTypeIdStr = currentAttendanceDataRow["LeaveTypeId2"].ToString();
                                        LeaveTypeIdStr = "," + LeaveTypeIdStr + ",";
                                        if (LOPLeaveTypeDetails.Contains(LeaveTypeIdStr))
                                        {
                                            PlannedLOP += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus2"]);
                                        }
                                    }
                                }
                                //End Is secund leave for the day
                                //Start Mannual on Leave Count
                                if (Convert.ToBoolean(currentAttendanceDataRow["IsOnLeave"]) && Convert.ToInt16(currentAttendanceDataRow["LeaveTypeId"]) > LeaveTypeIdsSettings.Item5)
                                {
                                    // Only leave ids above Item5 reach this check, and only the
                                    // configured short-leave id adds its LeaveStatus to the
                                    // short-leave count.
                                    int LeaveTypeId = Convert.ToInt16(currentAttendanceDataRow["LeaveTypeId"]);
                                    if (SystemDefinedShortLeaveTypeId == LeaveTypeId)
                                    {
                                        TotalShortLeaveCount += Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]);
                                    }
                                }
                                //End Mannual on Leave Count

                                if (Convert.ToBoolean(currentAttendanceDataRow["DetailedStatusCode"].ToString() == "APLD" ||
                                                      currentAttendanceDataRow["DetailedStatusCode"].ToString() == "ALD" ||
                                                        currentAttendanceDataRow["DetailedStatusCode"].ToString() == "½PLD" ||
                                                          currentAttendanceDataRow["DetailedStatusCode"].ToString() == "¾PLD"))
                                {
                                    // Days whose detailed status code is APLD, ALD, ½PLD or ¾PLD
                                    // add their absent value to a separate count, reported as
                                    // TotalAbsentLessWorkDurationCount.
                                    AbsentLessWorkDuration += Convert.ToDouble(currentAttendanceDataRow["Absent"]);
                                }

                                // DurationNumeric and the late and early minutes are converted
                                // without a null check; the overtime columns treat null as zero.
                                TotalworkDuration += Convert.ToInt32(currentAttendanceDataRow["DurationNumeric"]);
                                TotalOT += (currentAttendanceDataRow["OverTimeNumeric"] == DBNull.Value ? 0 : Convert.ToInt32(currentAttendanceDataRow["OverTimeNumeric"]));
                                TotalOT1 += (currentAttendanceDataRow["OverTime1"] == DBNull.Value ? 0 : Convert.ToInt32(currentAttendanceDataRow["OverTime1"]));
                                TotalOT2 += (currentAttendanceDataRow["OverTime2"] == DBNull.Value ? 0 : Convert.ToInt32(currentAttendanceDataRow["OverTime2"]));
                                TotalOT3 += (currentAttendanceDataRow["OverTime3"] == DBNull.Value ? 0 : Convert.ToInt32(currentAttendanceDataRow["OverTime3"]));
                                int LateBy = Convert.ToInt32(currentAttendanceDataRow["LateByNumeric"]);
                                int EarlyBy = Convert.ToInt32(currentAttendanceDataRow["EarlyByNumeric"]);
                                TotalLateBy += LateBy;
                                TotalEarlyBy += EarlyBy;
                                // The counts tally days with any late or early minutes,
                                // independent of how many minutes.
                                if (LateBy > 0)
                                {
                                    TotalLateByCount += 1;
                                }
                                if (EarlyBy > 0)
                                {
                                    TotalEarlyByCount += 1;
                                }
                                int TempDurationInMin = 0;
                                // The total including overtime uses TotalDiurationnumeric. Null
                                // counts as 0, and Int16 limits a day to 32767 minutes.
                                if (currentAttendanceDataRow["TotalDiurationnumeric"] != DBNull.Value)
                                {
                                    TempDurationInMin = Convert.ToInt16(currentAttendanceDataRow["TotalDiurationnumeric"]);
                                }
                                else
                                {
                                    TempDurationInMin = 0;
                                }
                                TotalDuration += TempDurationInMin;

                                // Writes this date's status, times, durations and overtime into
                                // the Day<n> columns of the summary row.
                                ArrangeWorkduration(IsShowMEStatus, dayName.ToString(), currentAttendanceDataRow, objWorkDurationRow);

                                #region ReadPressted

                                // Counts days whose punch string contains "ME" or "AttRegularize",
                                // split the same way as the presence counts. Holidays and weekly
                                // offs with presence add one each; other present days without full
                                // leave add their presence value. These counts are always reported
                                // and are subtracted only in the case below.
                                if (!string.IsNullOrWhiteSpace(currentAttendanceDataRow["ReportPunchRecords"].ToString()))
                                {
                                    if ((currentAttendanceDataRow["ReportPunchRecords"].ToString().Contains("ME") || currentAttendanceDataRow["ReportPunchRecords"].ToString().Contains("AttRegularize")))
                                    {
                                        if (Convert.ToBoolean(currentAttendanceDataRow["Holiday"]) && (Convert.ToDouble(currentAttendanceDataRow["Present"]) > 0))
                                        {
                                            HolidayCountOutRPME++;
                                        }
                                        else if (Convert.ToBoolean(currentAttendanceDataRow["WeeklyOff"]) && (Convert.ToDouble(currentAttendanceDataRow["Present"]) > 0))
                                        {
                                            WeeklyOffCountOutRPME++;
                                        }
                                        else if ((Convert.ToDouble(currentAttendanceDataRow["Present"]) > 0) && (Convert.ToDouble(currentAttendanceDataRow["LeaveStatus"]) != 1))
                                        {
                                            PresentCountOutRPME += Convert.ToDouble(currentAttendanceDataRow["Present"]);
                                        }
                                    }
                                }

                                #endregion ReadPressted
                            }
                            // Every date in the range gets its labels, such as "05-Mar" style
                            // day-month text and "5-Tue" style day-name text, whether or not a
                            // daily row existed.
                            objWorkDurationRow["Day" + dayName.ToString()] = CurrentDate.ToString("dd-MMM");
                            objWorkDurationRow["Day" + dayName.ToString() + "Name"] = CurrentDate.ToString("d-ddd");
                            dayName++;
                            CurrentDate = CurrentDate.AddDays(1);
                        }
                        //End Employee Wise Logs Updation
                        if (ClientUsername == "garvenix" && ReportType == "Basic Report")
                        {
                            // Only for one configured client name and the "Basic Report" type are
                            // the ME and AttRegularize counts taken out of presence.
                            // GenerateReportBuilder passes an empty ReportType, so that path never
                            // subtracts.
                            Present -= PresentCountOutRPME;
                            HolidayPresent -= HolidayCountOutRPME;
                            WeeklyOffPresent -= WeeklyOffCountOutRPME;
                        }

                        // The first day of ToDate's month as "yyyy-MM-01", used as the salary
                        // month key for the override lookup.
                        string PreviousMonthFirstDateOfCuurentYear = ToDate.ToString("yyyy-MM") + "-01";

                        // The counts are stored as text. HolidayCount comes from the holiday days
                        // counted without presence, not from holiday presence.
                        objWorkDurationRow.PresentCount = Present.ToString();
                        objWorkDurationRow.AbsentCount = Absent.ToString();
                        objWorkDurationRow.HolidayCount = AllowDayCount.ToString();
                        objWorkDurationRow.HolidayPresentCount = HolidayPresent.ToString();
                        objWorkDurationRow.WeeklyOffCount = WeeklyOffCount.ToString();
                        objWorkDurationRow.WeeklyOffPresentCount = WeeklyOffPresent.ToString();
                        objWorkDurationRow.PLLeaveCount = PLLeave.ToString();
                        objWorkDurationRow.CLLeaveCount = CLLeave.ToString();
                        objWorkDurationRow.SLLeaveCount = SLLeave.ToString();
                        objWorkDurationRow.OtherLeaveCount = OtherLeave.ToString();
                        objWorkDurationRow.CoffCount = CoffLeave.ToString();
                        objWorkDurationRow.RHOCount = RestrictedHoliday.ToString();
                        objWorkDurationRow.LateComingCount = TotalLateByCount.ToString();
                        objWorkDurationRow.EarlyGoingCount = TotalEarlyByCount.ToString();


                        // Minutes are kept both as raw text and as hours:minutes, for example 90
                        // gives "90" and "01:30".
                        objWorkDurationRow.TotalOTHours = ConvertMinuteToProperFormat(TotalOT);
                        objWorkDurationRow.TotalOTMins = TotalOT.ToString();

                        objWorkDurationRow.TotalLateByMins = TotalLateBy.ToString();

                        objWorkDurationRow.TotalEarlyByMins = TotalEarlyBy.ToString();
                        objWorkDurationRow.TotalLateByHours = ConvertMinuteToProperFormat(TotalLateBy);
                        objWorkDurationRow.TotalEarlyByHours = ConvertMinuteToProperFormat(TotalEarlyBy);


                        objWorkDurationRow.DurationInMins = TotalworkDuration.ToString();
                        // Worked duration without overtime, taken from DurationNumeric.
                        objWorkDurationRow.TotalWorkDuration = ConvertMinuteToProperFormat(TotalworkDuration);

                        objWorkDurationRow.TotalDurationWithOTInMins = TotalDuration.ToString();

                        // Total duration including overtime, taken from TotalDiurationnumeric.
                        objWorkDurationRow.TotalDurationWithOT = ConvertMinuteToProperFormat(TotalDuration);



                        objWorkDurationRow.TotalOT1Hours = ConvertMinuteToProperFormat(TotalOT1);
                        objWorkDurationRow.TotalOT2Hours = ConvertMinuteToProperFormat(TotalOT2);

                        objWorkDurationRow.TotalOT3Hours = ConvertMinuteToProperFormat(TotalOT3);

                        // Average over every day in the range, not only logged days. For example,
                        // 4800 minutes over 30 days gives 160, shown as "02:40".
                        objWorkDurationRow.AvrageHours = ConvertMinuteToProperFormat(TotalDuration / TotalDays);

                        // Loss-of-pay days add counted absences to leave types listed as loss of
                        // pay.
                        objWorkDurationRow.TotalLOPDays = (Absent + PlannedLOP).ToString();
                        objWorkDurationRow.LoseOfPayCount = PlannedLOP.ToString();

                        objWorkDurationRow.PresentCountME = PresentCountOutRPME.ToString();
                        objWorkDurationRow.HolidayCountME = HolidayCountOutRPME.ToString();
                        objWorkDurationRow.WeeklyOffCountME = WeeklyOffCountOutRPME.ToString();


                        // Pay days subtract absences and planned loss of pay from the number of
                        // days that had a row. For example, 30 logged days with 2 absent and 1
                        // planned gives 27.
                        objWorkDurationRow.PayDays = (WorkingDayCount - Absent - PlannedLOP).ToString();
                        objWorkDurationRow.TotalLeaveCount = (PLLeave + CLLeave + SLLeave + OtherLeave + CoffLeave + RestrictedHoliday).ToString();

                        // Overtime minutes less early-going minutes, formatted into a fixed
                        // sentence for the report.
                        double Diff = TotalOT - TotalEarlyBy;

                        objWorkDurationRow.RegularOT = " Total Regular OT - " + ConvertMinuteToProperFormat(Diff) + " (Hrs.)";

                        objWorkDurationRow.TotalODCount = Convert.ToInt32(ODLeave);
                        objWorkDurationRow.TotalShortLeaveCount = TotalShortLeaveCount.ToString();
                        objWorkDurationRow.TotalAbsentLessWorkDurationCount = AbsentLessWorkDuration.ToString();
                        // Computed from the text values just stored, before any override, so it
                        // reflects the counted leaves.
                        objWorkDurationRow.TotalLeaveCountWithOutShortLeave = (Convert.ToDouble(objWorkDurationRow.TotalLeaveCount) - Convert.ToDouble(objWorkDurationRow.TotalShortLeaveCount)).ToString();

                        // When requested, a stored override row for this employee and month
                        // replaces the present, absent, holiday, weekly-off, PL, CL, SL,
                        // other-leave, overtime and total leave values. PayDays, loss-of-pay and
                        // the minute totals keep the counted figures. Only the first override row
                        // is used.
                        if (IsCheckPayollOverrideValue)
                        {
                            DataTable ActualPresentDT = GetEmployeeActualPresentDaysByEmployeeIdAndSalaryMonthYear(EmployeeId, PreviousMonthFirstDateOfCuurentYear);
                            if (ActualPresentDT.Rows.Count > 0)
                            {
                                DataRow dr1 = ActualPresentDT.Rows[0];
                                objWorkDurationRow.PresentCount = dr1["PresentDays"].ToString();
                                objWorkDurationRow.AbsentCount = dr1["AbsentDays"].ToString();
                                objWorkDurationRow.HolidayCount = dr1["TotalPaidHolidaysCount"].ToString();
                                objWorkDurationRow.HolidayPresentCount = dr1["TotalPaidHolidaysWithPresentCount"].ToString();
                                objWorkDurationRow.WeeklyOffCount = dr1["TotalWeekOffWithoutPresentCount"].ToString();
                                objWorkDurationRow.WeeklyOffPresentCount = dr1["TotalWeekOffPresentCount"].ToString();
                                objWorkDurationRow.PLLeaveCount = dr1["PLCount"].ToString();
                                objWorkDurationRow.CLLeaveCount = dr1["CLCount"].ToString();
                                objWorkDurationRow.SLLeaveCount = dr1["SLCount"].ToString();
                                objWorkDurationRow.OtherLeaveCount = dr1["OtherLeaveCount"] == DBNull.Value ? "0" : dr1["OtherLeaveCount"].ToString();
                                objWorkDurationRow.TotalOTHours = dr1["HourMins"].ToString();
                                objWorkDurationRow.TotalLeaveCount = dr1["TotalPaidLeaveTaken"] == DBNull.Value ? "0" : dr1["TotalPaidLeaveTaken"].ToString();
                            }
                            ActualPresentDT.Dispose();
                        }

                        // Built after the override step, so the sentence shows overridden counts
                        // where they exist. The late and early parts are reformatted from the
                        // stored minute text.
                        StringBuilder DescriptionsBuilder = new StringBuilder();
                        DescriptionsBuilder.Append("Total Present - ")
                                            .Append(objWorkDurationRow.PresentCount)
                                            .Append(" Total Absent - ")
                                            .Append(objWorkDurationRow.AbsentCount)
                                            .Append(" Total Leave Taken - ")
                                            .Append(objWorkDurationRow.TotalLeaveCount)
                                            .Append(" Total Weekly Off Present - ")
                                            .Append(objWorkDurationRow.WeeklyOffPresentCount)
                                            .Append(" Total Duration - ")
                                            .Append(objWorkDurationRow.TotalWorkDuration)
                                            .Append(" Total T.Duration - ")
                                            .Append(objWorkDurationRow.TotalDurationWithOT)
                                            .Append(" Total Over Time - ")
                                            .Append(objWorkDurationRow.TotalOTHours)
                                            .Append(" Total WO Count ")
                                            .Append(objWorkDurationRow.WeeklyOffCount)
                                            .Append(" Total HO Count ")
                                            .Append(objWorkDurationRow.HolidayCount)
                                            .Append(" Total LateBy - ")
                                            .Append(ConvertMinuteToProperFormat(Convert.ToDouble(objWorkDurationRow.TotalLateByMins)))
                                            .Append(" (Hrs.) Total EarlyBy - ")
                                            .Append(ConvertMinuteToProperFormat(Convert.ToDouble(objWorkDurationRow.TotalEarlyByMins)))
                                            .Append(" (Hrs.)");
                        objWorkDurationRow.Descriptions = DescriptionsBuilder.ToString();
                        // Added only here, after all fields are set; an employee whose loop
                        // returned early on cancellation is not added.
                        objWorkDurationDataTable.AddWorkDurationRow(objWorkDurationRow);
                    }
                }
            }
            TimeSpan CurrentAnduty3888 = DateTime.Now - startTime;
            string Duration3888 = string.Format("{0:D2} hour {1:D2} Minute {2:D2} Second", CurrentAnduty3888.Hours, CurrentAnduty3888.Minutes, CurrentAnduty3888.Seconds);
            startTime = DateTime.Now;

            // Formula columns are evaluated over the finished summary rows. They follow the same
            // bracket and placeholder rules as the daily loader, with two differences: a
            // "('HH:mm')" marker formats the numeric result as hours:minutes, and colons become
            // dots.
            if (objCustomizeAttendanceReport != null)
            {

                if (objCustomizeAttendanceReport.FieldName.Contains("["))
                {
                    string[] AdditonalClmsArr = objCustomizeAttendanceReport.FieldName.Split(',');

                    foreach (string AdditonalClmP in AdditonalClmsArr)
                    {
                        if (IsRequestCalcelledAtClient(CloudAccountName, token))
                        {
                            return objWorkDurationDataTable;
                        }
                        string AdditonalClm = AdditonalClmP;
                        bool IsHHmmExpresionEnabled = false;
                        // The marker is removed from the formula text, but the column keeps the
                        // full original entry as its name, and results are written under that
                        // name.
                        if (AdditonalClm.Contains("'HH:mm'"))
                        {
                            AdditonalClm = AdditonalClm.Replace("('HH:mm')", "");
                            IsHHmmExpresionEnabled = true;
                        }
                        if (!string.IsNullOrWhiteSpace(AdditonalClm) && AdditonalClm.StartsWith("["))
                        {
                            // One string column per formula entry; a repeated entry would make
                            // Columns.Add throw for the duplicate name.
                            objWorkDurationDataTable.Columns.Add(AdditonalClmP, typeof(string));

                            // Rows are processed one at a time, with a cancellation check before
                            // each.
                            foreach (DataRow dr in objWorkDurationDataTable.Rows)
                            {
                                if (IsRequestCalcelledAtClient(CloudAccountName, token))
                                {
                                    return objWorkDurationDataTable;
                                }
                                string FinalExpressions = AdditonalClm;
                                foreach (DataColumn drcolmn in objWorkDurationDataTable.Columns)
                                {

                                    // Before substitution, empty Day status cells become a space
                                    // and empty Day presence and duration cells become "0". Days
                                    // without a daily row then still yield valid expression text.
                                    // These replacements stay in the returned rows.
                                    if (drcolmn.ColumnName.Contains("Day"))
                                    {
                                        if (drcolmn.ColumnName.Contains("Status"))
                                        {
                                            if (string.IsNullOrWhiteSpace(dr[drcolmn].ToString()))
                                            {
                                                dr[drcolmn] = " ";
                                            }
                                        }
                                    }

                                    if (drcolmn.ColumnName.Contains("Day"))
                                    {
                                        if (drcolmn.ColumnName.Contains("Present") || drcolmn.ColumnName.Contains("TotalDiurationnumeric") || drcolmn.ColumnName.Contains("FlexiShiftDuration"))
                                        {
                                            if (string.IsNullOrWhiteSpace(dr[drcolmn].ToString()))
                                            {
                                                dr[drcolmn] = "0";
                                            }
                                        }
                                    }
                                    if (drcolmn.ColumnName.Contains("Day"))
                                    {
                                        if (drcolmn.ColumnName.Contains("Status"))
                                        {
                                            if (string.IsNullOrWhiteSpace(dr[drcolmn].ToString()))
                                            {
                                                dr[drcolmn] = " ";
                                            }
                                        }
                                    }

                                    // Placeholders are replaced column by column with the row's
                                    // values. Example: "[{TotalOTMins}]('HH:mm')" on a row with 90
                                    // overtime minutes becomes "90".
                                    string ColumnNameWithBraket = "{" + drcolmn.ColumnName + "}";
                                    FinalExpressions = FinalExpressions.Replace(ColumnNameWithBraket, dr[drcolmn].ToString());
                                }
                                // "$" becomes a comma and ":" becomes ".", so a time such as
                                // "08:30" substituted into a formula reads as 8.30. Square
                                // brackets are removed, and leftover braces become single quotes.
                                FinalExpressions = FinalExpressions.Replace("$", ",").Replace(":", ".").Replace("[", "").Replace("]", "").Replace("{", "'").Replace("}", "'");
                                try
                                {
                                    Expression ex = new Expression(FinalExpressions);
                                    var Result = ex.Evaluate();
                                    // With the marker, a numeric result is shown as minutes in
                                    // hours:minutes form, so 90 gives "01:30". A non-numeric
                                    // result throws in the conversion and the cell is left empty
                                    // by the catch.
                                    if (IsHHmmExpresionEnabled)
                                    {
                                        Result = ConvertMinuteToProperFormat(Convert.ToDouble(Result));
                                    }
                                    dr[AdditonalClmP] = Result.ToString();
                                }
                                catch (Exception Ex)
                                {
                                    // Any failed formula leaves that row's cell empty and
                                    // processing continues with the next row.
                                    dr[AdditonalClmP] = "";
                                }

                            }
                        }
                    }
                    TimeSpan CurrentAnduty = DateTime.Now - startTime;
                    string Duration = string.Format("{0:D2} hour {1:D2} Minute {2:D2} Second", CurrentAnduty.Hours, CurrentAnduty.Minutes, CurrentAnduty.Seconds);

                }
            }

            // Rows appear in the order of the ids in EmployeesIds, skipping ids that had no daily
            // rows.
            return objWorkDurationDataTable;

        }


        /// <summary>
        /// Copies one daily row into the Day&lt;i&gt; columns of a summary row. "i" is the 1-based
        /// day index as text, so i = "3" writes Day3Status, Day3InTime and so on. A null daily row
        /// leaves the summary row unchanged.
        /// </summary>
        public void ArrangeWorkduration(bool IsShowMEStatus, string i, DataRow objAttendanceLogsDataRow, Attendance.WorkDurationRow objWorkDurationRow)
        {
            if (objAttendanceLogsDataRow != null)
            {
                // The status starts as the status code, with "(OD)" appended on a special-off day.
                // For example, "P" becomes "P(OD)".
                string PresentAbbreviationSql = (Convert.ToBoolean(objAttendanceLogsDataRow["IsonSpecialOff"]) ? (objAttendanceLogsDataRow["StatusCode"].ToString() + "(OD)") : objAttendanceLogsDataRow["StatusCode"].ToString());



                #region Show ME Status
                // With the setting on, a present day without full leave whose punch string
                // contains "ME" or "AttRegularize" gets a trailing "*". For example, "P(OD)"
                // becomes "P(OD)*".
                if (IsShowMEStatus)
                {
                    if (!string.IsNullOrWhiteSpace(objAttendanceLogsDataRow["ReportPunchRecords"].ToString()))
                    {
                        if ((objAttendanceLogsDataRow["ReportPunchRecords"].ToString().Contains("ME") || objAttendanceLogsDataRow["ReportPunchRecords"].ToString().Contains("AttRegularize")))
                        {
                            if ((Convert.ToDouble(objAttendanceLogsDataRow["Present"]) > 0) && (Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]) != 1))
                            {
                                PresentAbbreviationSql = PresentAbbreviationSql + "*";
                            }
                        }
                    }
                }
                #endregion Show ME Status
                // Day<i>Status holds the composed code. InTime and OutTime are copied as text,
                // including any "(SE)" suffix.
                objWorkDurationRow["Day" + i + "Status"] = PresentAbbreviationSql;
                objWorkDurationRow["Day" + i + "InTime"] = objAttendanceLogsDataRow["InTime"].ToString();
                objWorkDurationRow["Day" + i + "OutTime"] = objAttendanceLogsDataRow["OutTime"].ToString();

                objWorkDurationRow["Day" + i + "TotalDuration"] = Convert.ToString(objAttendanceLogsDataRow["TotalDuration"]);
                objWorkDurationRow["Day" + i + "FlexiShiftDuration"] = Convert.ToString(objAttendanceLogsDataRow["FlexiShiftDuration"]);
                objWorkDurationRow["Day" + i + "TotalDiurationnumeric"] = Convert.ToString(objAttendanceLogsDataRow["TotalDiurationnumeric"]);
                objWorkDurationRow["Day" + i + "Duration"] = Convert.ToString(objAttendanceLogsDataRow["Duration"]);
                objWorkDurationRow["Day" + i + "LateBy"] = Convert.ToString(objAttendanceLogsDataRow["LateBy"]);
                objWorkDurationRow["Day" + i + "EarlyBy"] = Convert.ToString(objAttendanceLogsDataRow["EarlyBy"]);
                objWorkDurationRow["Day" + i + "EarlyByMins"] = Convert.ToString(objAttendanceLogsDataRow["EarlyByNumeric"]);
                objWorkDurationRow["Day" + i + "LateByMins"] = Convert.ToString(objAttendanceLogsDataRow["LateByNumeric"]);

                objWorkDurationRow["Day" + i + "OT"] = Convert.ToString(objAttendanceLogsDataRow["OverTime"]);
                // Overtime hours as a decimal rounded to two places, with null counted as 0. For
                // example, 90 minutes gives "1.5".
                objWorkDurationRow["Day" + i + "OTHrs"] = Math.Round(Convert.ToDouble((objAttendanceLogsDataRow["OverTimeNumeric"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTimeNumeric"])) / 60.0), 2).ToString();
                objWorkDurationRow["Day" + i + "Shift"] = objAttendanceLogsDataRow["ShiftCode"].ToString();
                objWorkDurationRow["Day" + i + "P1Status"] = objAttendanceLogsDataRow["P1Status"].ToString();
                objWorkDurationRow["Day" + i + "P2Status"] = objAttendanceLogsDataRow["P2Status"].ToString();
                objWorkDurationRow["Day" + i + "P3Status"] = objAttendanceLogsDataRow["P3Status"].ToString();

                objWorkDurationRow["Day" + i + "P1InTime"] = objAttendanceLogsDataRow["P1InTime"].ToString();
                objWorkDurationRow["Day" + i + "P1OutTime"] = objAttendanceLogsDataRow["P1OutTime"].ToString();
                // Part durations are shown as hours:minutes, with null counted as 0.
                objWorkDurationRow["Day" + i + "P1Duration"] = (ConvertMinuteToProperFormat(objAttendanceLogsDataRow["P1Duration"] == DBNull.Value ? 0 : Convert.ToDouble(objAttendanceLogsDataRow["P1Duration"])));
                objWorkDurationRow["Day" + i + "P2InTime"] = objAttendanceLogsDataRow["P2InTime"].ToString();
                objWorkDurationRow["Day" + i + "P2OutTime"] = objAttendanceLogsDataRow["P2OutTime"].ToString();
                objWorkDurationRow["Day" + i + "P2Duration"] = (ConvertMinuteToProperFormat(objAttendanceLogsDataRow["P2Duration"] == DBNull.Value ? 0 : Convert.ToDouble(objAttendanceLogsDataRow["P2Duration"])));
                // Defaults for days with no worked duration; they are replaced only in the block
                // below.
                objWorkDurationRow["Day" + i + "EarlyComingBy"] = "00:00";
                objWorkDurationRow["Day" + i + "LateGoingBy"] = "00:00";
                // Presence and absence are stored as numbers, which the formula step later reads
                // as text through the placeholders.
                objWorkDurationRow["Day" + i + "Present"] = (Convert.ToDouble(objAttendanceLogsDataRow["Present"]));
                objWorkDurationRow["Day" + i + "Absent"] = Convert.ToDouble(objAttendanceLogsDataRow["Absent"]);
                objWorkDurationRow["Day" + i + "OT1"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime1"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime1"]));
                objWorkDurationRow["Day" + i + "OT2"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime2"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime2"]));
                objWorkDurationRow["Day" + i + "OT3"] = ConvertMinuteToProperFormat(objAttendanceLogsDataRow["OverTime3"] == DBNull.Value ? 0 : Convert.ToInt32(objAttendanceLogsDataRow["OverTime3"]));

                // Only days with worked minutes get early-coming and late-going values. Early
                // coming is the minutes from InTime to the shift BeginTime, and late going the
                // minutes from EndTime to OutTime, each with "(SE)" removed and negatives set to
                // zero. For example, in at 08:40 for a 09:00 start gives 20, shown as "00:20".
                if (Convert.ToInt32(objAttendanceLogsDataRow["DurationNumeric"]) > 0)
                {
                    int EarlyByInt = 0;
                    int LateByInt = 0;
                    EarlyByInt = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["InTime"].ToString().Replace("(SE)", ""), objAttendanceLogsDataRow["BeginTime"].ToString());
                    LateByInt = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["EndTime"].ToString(), objAttendanceLogsDataRow["OutTime"].ToString().Replace("(SE)", ""));
                    if (EarlyByInt < 0)
                    {
                        EarlyByInt = 0;
                    }
                    if (LateByInt < 0)
                    {
                        LateByInt = 0;
                    }
                    objWorkDurationRow["Day" + i + "EarlyComingBy"] = ConvertMinuteToProperFormat(EarlyByInt);
                    objWorkDurationRow["Day" + i + "LateGoingBy"] = ConvertMinuteToProperFormat(LateByInt);
                }


            }


        }

        /// <summary>
        /// Formats a minute count as hours:minutes text, with hours padded to at least two digits.
        /// Examples: 125 gives "02:05", 45 gives "00:45", 7 gives "00:07", and 6000 gives "100:00".
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string sqlstr;
            // Convert.ToInt64 rounds to the nearest whole minute with halves going to the even
            // value, so 59.5 becomes 60 and 2.5 becomes 2.
            long longval = Convert.ToInt64(minuteInDouble);

            // Hours are the integer quotient and minutes the remainder, each left-padded to two
            // digits. For example, 605 gives 10 hours and 5 minutes, shown as "10:05".
            if (longval >= 60)
            {
                sqlstr = (longval / 60).ToString().PadLeft(2, '0') + ":" + (longval - (longval / 60) * 60).ToString().PadLeft(2, '0');
            }
            else if (longval < 10)
            {
                sqlstr = "00:0" + longval.ToString();
            }
            else
            {
                sqlstr = "00:" + longval.ToString();
            }
            return sqlstr;


        }
    }
}
