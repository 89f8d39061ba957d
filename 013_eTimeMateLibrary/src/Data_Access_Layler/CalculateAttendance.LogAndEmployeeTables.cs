/*
 * Loads each selected employee's raw punches and saved attendance rows for a date range, plus an
 * optional wider attendance window for continuous late/early rules, and splits them by employee.
 * FillMasterDeviceLogsAndAttendanceLogsTable reads the monthly (or single) tables once into the
 * Master_ tables and groups them into Master_Dictionary lookups.
 * LoadEmployeeWiseDataTableFromDictionary then copies one employee's slices into the Employee_
 * fields, so it must run after the master tables and dictionaries are built. The dispose helpers
 * release those per-employee and master tables, and DeletePunchesMinDifferenceBetween2Punches
 * removes punches that come too close together in the working punch view.
 */
using eTimeMate;
using Microsoft.SqlServer.Server;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.File;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Dynamic;
using System.Linq;
using System.Net.Mime;
using System.Runtime.Remoting.Lifetime;
using System.Threading.Tasks;
using System.Web.Mvc;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class  CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Reads the data for every employee in the batch at once, so the per-employee steps can
        /// look rows up by key instead of querying again. FromDate and ToDate must parse with
        /// Convert.ToDateTime, and empInClause, UserIdInClause and OnlyNonAttendanceDevicesIds are
        /// SQL predicate text placed straight into the WHERE clauses.
        /// </summary>
        private void FillMasterDeviceLogsAndAttendanceLogsTable(string FromDate, string ToDate, string empInClause, string UserIdInClause, string CloudAccountName)
        {

            // New tables on every call keep the rows of an earlier batch from being merged into
            // this one.
            Master_DeviceLogsDetails = new DataTable();
            Master_AttendanceLogsDetails = new DataTable();
            Master_AttendanceLogsDetailsForContinuousLate = new DataTable();
            // Column list for the main attendance read; continuouscolumns is the smaller set the
            // continuous late/early window needs.
            string selectedcolumns = "AttendanceLogId,P1Status,P2Status,P3Status,DeductedBreakDuration,EmployeeId,OverTimeHHMM,Remarks,AttendanceDate," +
                "DetailedStatus,InTime,ispartialday,IsonSpecialOff,Status,IsOnRestrictedHoliday,IsOverTimeOverride,Duration,TotalDuration,InTimeDateTime," +
                "LeaveType,LeaveTypeId,LeaveTypeId2,Present,CompOff,LateBy,EarlyBy,LateComEarlygoingAdjustment," +
                "EarlyByAdjustment,LateByAdjustment,Absent,IsOnLeave,OverTime,overtimeE,OverTime1,OverTime2,OverTime3,DetailedStatusCode,WeeklyOff,Holiday,OutTimeDateTime,OutTime,BeginTime,EndTime," +
                "ReportPunchRecords,ShiftId,StatusCode,Remarks,MissedInPunch,MissedOutPunch,LeaveStatus,LeaveStatus2,IsOnCompOff,ShiftDuration,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration,LateGoingInHHMM,EarlyComingInHHMM";



            string continuouscolumns = "EmployeeId,AttendanceDate,LateByAdjustment,EarlyByAdjustment,LateComEarlygoingAdjustment,DetailedStatusCode,LateBy,EarlyBy,StatusCode,IsOnLeave,Present,Absent,LeaveStatus,detailedstatus,WeeklyOff,Holiday";

            // With compliance-free login the wider list also brings the ComplinFree columns and
            // two constant empty columns, PunchDirections and PunchDevicesName.
            if (App_IsCompianceFreeLoginAvailable)
            {
                selectedcolumns = "AttendanceLogId,P1Status,P2Status,P3Status,DeductedBreakDuration, AttendanceDate, Remarks,EmployeeId,DetailedStatus,InTimeTemptature,Status,OutTimeTemptature, InTime,InTimeDateTime,ReportPunchRecords,ActualHourInTime,ActualHourOutTime,ActualHourWorked,ComplinFreeInTime,ComplinFreeTotalDurationInHHMM,ComplinFreeTotalDuration,ComplinFreeOutTime\t,ComplinFreeDuration\t,ComplinFreeTotalDuration,ComplinFreeLateBy\t,OTProductionIncentive, WeeklyOff_ComplianceFree,Holiday_ComplianceFree,ComplinFreeEarlyBy\t,ComplinFreePunchDirections\t,ComplinFreePunchRecords\t\t,ComplinFreeDetailedStatus\t\t,ComplinFreeStatus\t\t ,ComplinFreeDetailedStatusCode\t\t ,ComplinFreeStatusCode\t ,ComplinFreeOverTime1\t,ComplinFreeOverTime2\t,ComplinFreeOverTime\t,ComplinFreeInTimeDateTime ,ComplinFreeOutTimeDateTime,ComplinFreeTotalDuration\t,ComplinFreeDurationHHMM\t\t,ComplinFreeOverTimeHHMM\t\t ,ComplinFreeOverTime3 ,ComplinLateGoingInHHMM \t ,ComplinEarlyComingInHHMM \t ,ComplinReportPunchRecords\t\t,DurationHHMM,OverTimeHHMM, InDeviceId, OutTime, OutTimeDateTime,OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId,LeaveTypeId2,LeaveStatus2, LeaveType, LeaveDuration,LeaveStatus, ShiftId, Present, Absent, DailyLateLOP, DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, StatusCode, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, IsOnRestrictedHoliday, IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2,OverTime3, BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration,ReportPunchRecords,LeaveRemarks,Penalty " +
                                 ", SpecialOffRemark,Remarks " +
                                 ", '' as  PunchDirections" +
                                 ", '' as  PunchDevicesName" +
                                 ", Break1InTime,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration, Break1OutTime,InTimeTemptature,OutTimeTemptature, BreakHourDuration,ProductionIncentive,ProductionIncentiveHHMM," +
                                 "MissedInPunch,MissedOutPunch,LeaveStatus,LeaveStatus2,IsOnCompOff,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration ";

            }
            // Punches are read from PrevDate, one day before FromDate, except when FromDate is the
            // 1st: then PrevDate stays on FromDate. AttendancePrevDate always goes back one day,
            // so a FromDate on the 1st still reads the last day of the month before.
            DateTime MonthStartDate = Convert.ToDateTime(FromDate).Date;
            DateTime PrevDate = Convert.ToDateTime(FromDate).Date.AddDays(-1); //pickup the punches past 1 day from FromDate, as we need previous shft punch //
            DateTime AttendancePrevDate = Convert.ToDateTime(FromDate).Date.AddDays(-1);
            if (Convert.ToDateTime(FromDate).Day == 1)
            {
                PrevDate = MonthStartDate;
            }

            // NextDate is the day after ToDate; punches are read up to its 23:59:59.
            DateTime ToDateInDateFormat = Convert.ToDateTime(ToDate).Date;
            DateTime NextDate = Convert.ToDateTime(ToDateInDateFormat).Date.AddDays(1);//pickup the punches past 1 day from ToDate, so that we can consider last working punch of the ToDate //

            // Month and year of FromDate and ToDate, used to build monthly table names such as
            // AttendanceLogs_3_ followed by the four-digit year (the month has no leading zero).
            int Fm = MonthStartDate.Month;
            int Fy = MonthStartDate.Year;
            int Tm = ToDateInDateFormat.Month;
            int Ty = ToDateInDateFormat.Year;
            string sSql = "";
            var objDGDAL = new DataGridDAL(_tenantDbContext, this.objSessionSystemUser);//TaskFactory Task Doesnt support HttpContext.Current, so value has been passed
                                                                                        //---------------------------------Punches Calculation-------------------------------------------//
            DateTime deviceLogMonthStartDate = Convert.ToDateTime(FromDate).Date.AddDays(-1);
            if (Convert.ToDateTime(FromDate).Date.Month == 1)
            {
                deviceLogMonthStartDate = Convert.ToDateTime(FromDate).Date;
            }

            DateTime deviceLogToDateInDateFormat = Convert.ToDateTime(ToDate).Date;
            DateTime deviceLogNextDate = Convert.ToDateTime(deviceLogToDateInDateFormat).Date.AddDays(1);
            string DeviceTable = "";
            // Walks the first day of each month from deviceLogMonthStartDate's month through
            // deviceLogNextDate's month, inclusive. For FromDate on the 1st of March and ToDate on
            // the 31st, the start falls in February and NextDate in April, so the February, March
            // and April tables are all read.
            for (DateTime d = Convert.ToDateTime(deviceLogMonthStartDate.ToString("yyyy-MM") + "-01"); d <= Convert.ToDateTime(deviceLogNextDate.ToString("yyyy-MM") + "-01"); d = d.AddMonths(1))//looping till start of month between FromDate & ToDate
            {
                try
                {
                    // The "M_yyyy" format matches the monthly table naming: March gives
                    // DeviceLogs_3_ and the year.
                    DeviceTable = "DeviceLogs_" + d.ToString("M_yyyy");

                    DataTable dtLog = new DataTable();
                    // Only UserId, LogDate, AttDirection, DeviceId, AttenndanceMarkingType and
                    // Temperature come from the table; the other columns are constants that give
                    // the result a fixed shape. Rows whose IsApproved is 1 or null are kept, and
                    // the same PrevDate-to-NextDate range is applied to every monthly table.
                    sSql = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,LTRIM(RTRIM(UserId)) as UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber,AttenndanceMarkingType ,Temperature from " + DeviceTable + "  with(nolock) where " + UserIdInClause + " and   LogDate between #" + PrevDate.ToString("yyyy-MM-dd") + " 00:00# and #" + NextDate.ToString("yyyy-MM-dd") + " 23:59:59# and (IsApproved is null or IsApproved=1) and    " + OnlyNonAttendanceDevicesIds;
                    if (App_Category_IsMoreThan24Hours)
                    {
                        sSql = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,LTRIM(RTRIM(UserId)) as UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber,AttenndanceMarkingType,Temperature from  " + DeviceTable + "  with(nolock) where " + UserIdInClause + " and   LogDate between #" + PrevDate.ToString("yyyy-MM-dd") + " 00:00# and #" + NextDate.ToString("yyyy-MM-dd") + " 23:59:59# and (IsApproved is null or IsApproved=1) and    " + OnlyNonAttendanceDevicesIds;
                    }

                    // For MS Access the LTRIM/RTRIM wrapping is removed; UserId is still trimmed
                    // when the dictionary below is built.
                    if (DatabaseType == "MS Access")
                    {
                        sSql = sSql.Replace("LTRIM(RTRIM(UserId)) as UserId", "UserId");
                    }

                    dtLog = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                    // Merge appends each month's rows; the first merge into the empty master table
                    // also gives it the result's columns.
                    Master_DeviceLogsDetails.Merge(dtLog);
                }
                catch (Exception ex)
                {
                    // A missing monthly table is recognised from the error text;
                    // CheckExistenceofDeviceLogsTable is called for it and the loop goes on to the
                    // next month, which leaves that month without rows. Any other error logs the
                    // SQL and is thrown again.
                    if (ex.Message.ToLower().Contains("invalid object") || ex.Message.ToLower().Contains("cannot find") || ex.Message.ToLower().Contains("does not exist"))
                    {
                        CheckExistenceofDeviceLogsTable(ex, "dbo." + DeviceTable, CloudAccountName);
                    }
                    else
                    {
                        WriteLog(sSql);
                        throw ex;
                    }
                }
            }

            // Groups punches by trimmed UserId, ignoring case in both grouping and lookup, so "e01
            // " and "E01" land in the same entry and EmployeeCodeInDevice can be matched in any
            // case.
            Master_DictionaryDeviceLogsDetails = Master_DeviceLogsDetails.AsEnumerable()
                .GroupBy(row => row.Field<string>("UserId").Trim(), StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.ToArray(), StringComparer.OrdinalIgnoreCase);
            //-------------------------Attendance Logs Connection-----------------------------------------------------------//


            string AttendanceTable_PrevMonth = "AttendanceLogs_" + Fm.ToString() + "_" + Fy.ToString();
            // AttendanceTable_PrevMonth holds FromDate's month table and
            // AttendanceTable_ToDateMonth holds ToDate's.
            string AttendanceTable_ToDateMonth = "AttendanceLogs_" + Tm.ToString() + "_" + Ty.ToString();
            // Per-month attendance tables are used unless the single-table setting is on.
            if (!App_MasterSettings_IsSingleAttTable)
            {
                AttendanceTable_PrevMonth = "AttendanceLogs_" + Fm.ToString() + "_" + Fy.ToString();
                AttendanceTable_ToDateMonth = "AttendanceLogs_" + Tm.ToString() + "_" + Ty.ToString();
                // The table of the month before ToDate's month; when ToDate is in January it wraps
                // to table 12 of the year before.
                var AttendanceTable_PrevPreviousMonth = "AttendanceLogs_" + (Tm - 1).ToString() + "_" + Ty.ToString();
                if (Tm == 1)
                {
                    AttendanceTable_PrevPreviousMonth = "AttendanceLogs_12_" + (Ty - 1).ToString();
                }
                // The monthly tables from FromDate's month to ToDate's are queried with the same
                // full date range. Each returns only the rows it actually holds, and the results
                // are merged.
                sSql = "Select " + selectedcolumns + " from " + AttendanceTable_PrevMonth + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + AttendancePrevDate.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                try
                {
                    // The first read replaces the master table; the reads after it merge into it.
                    Master_AttendanceLogsDetails = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);

                    // For a range from the 20th of January to the 10th of March this reads table
                    // 1, then table 2 in the loop below, then table 3.
                    if (AttendanceTable_PrevMonth != AttendanceTable_ToDateMonth)
                    {
                        // The tables of the months between FromDate's and ToDate's.
                        for (DateTime monthDt = new DateTime(Fy, Fm, 1).AddMonths(1); monthDt < new DateTime(Ty, Tm, 1); monthDt = monthDt.AddMonths(1))
                        {
                            sSql = "Select " + selectedcolumns + " from AttendanceLogs_" + monthDt.ToString("M_yyyy") + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + AttendancePrevDate.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                            Master_AttendanceLogsDetails.Merge(objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName));
                        }
                        DataTable dtAfter2 = new DataTable();
                        // ToDate's month table is read last.
                        sSql = "Select " + selectedcolumns + " from " + AttendanceTable_ToDateMonth + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + AttendancePrevDate.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                        dtAfter2 = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                        Master_AttendanceLogsDetails.Merge(dtAfter2);
                        dtAfter2.Dispose();
                    }
                    else
                    {
                        // Within one month, a FromDate on the 1st makes AttendancePrevDate the
                        // last day of the month before, and that row is held in the previous
                        // month's table, which PrevPreviousMonth names in this case.
                        if (Convert.ToDateTime(FromDate).Day == 1)
                        {
                            DataTable dtBefore2 = new DataTable();
                            sSql = "Select " + selectedcolumns + " from " + AttendanceTable_PrevPreviousMonth + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + AttendancePrevDate.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                            dtBefore2 = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                            Master_AttendanceLogsDetails.Merge(dtBefore2);
                            dtBefore2.Dispose();
                        }
                    }


                }
                catch (Exception ex)
                {
                    if (ex.Message.ToLower().Contains("invalid object") || ex.Message.ToLower().Contains("cannot find") || ex.Message.ToLower().Contains("does not exist"))
                    {

                        // OBJECT_ID with type 'U' checks only for a user table. Each of the three
                        // monthly tables, and each table of the months between FromDate's and
                        // ToDate's, is created only if it is absent.
                        string sqlEx = "SELECT CASE WHEN OBJECT_ID('dbo." + AttendanceTable_PrevMonth + "', 'U') IS NOT NULL THEN 1 ELSE 0 END";
                        // eTime_ExecuteScalarbool turns the 1/0 result of the OBJECT_ID check into
                        // the bool that decides whether to create the table.
                        if (!eTime_ExecuteScalarbool(sqlEx, CloudAccountName))
                        {
                            CreateSQLServerTable(AttendanceTable_PrevMonth, CloudAccountName);
                        }

                        sqlEx = "SELECT CASE WHEN OBJECT_ID('dbo." + AttendanceTable_ToDateMonth + "', 'U') IS NOT NULL THEN 1 ELSE 0 END";
                        if (!eTime_ExecuteScalarbool(sqlEx, CloudAccountName))
                        {
                            CreateSQLServerTable(AttendanceTable_ToDateMonth, CloudAccountName);
                        }
                        sqlEx = "SELECT CASE WHEN OBJECT_ID('dbo." + AttendanceTable_PrevPreviousMonth + "', 'U') IS NOT NULL THEN 1 ELSE 0 END";
                        if (!eTime_ExecuteScalarbool(sqlEx, CloudAccountName))
                        {
                            CreateSQLServerTable(AttendanceTable_PrevPreviousMonth, CloudAccountName);
                        }
                        // Re-reads the monthly tables read above, now that any missing ones have
                        // been created, so the rows of the tables that were there are kept.
                        Master_AttendanceLogsDetails = objDGDAL.getDataGridRecordsWithSQL("Select " + selectedcolumns + " from " + AttendanceTable_PrevMonth + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + AttendancePrevDate.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#", CloudAccountName);
                        // The second table is ToDate's month when the months differ, or the month
                        // before when the range is one month starting on the 1st, which matches
                        // the reads in the try block.
                        if (AttendanceTable_PrevMonth != AttendanceTable_ToDateMonth || Convert.ToDateTime(FromDate).Day == 1)
                            Master_AttendanceLogsDetails.Merge(objDGDAL.getDataGridRecordsWithSQL("Select " + selectedcolumns + " from " + (AttendanceTable_PrevMonth != AttendanceTable_ToDateMonth ? AttendanceTable_ToDateMonth : AttendanceTable_PrevPreviousMonth) + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + AttendancePrevDate.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#", CloudAccountName));
                        // Each month between FromDate's and ToDate's is checked, created if
                        // absent, and merged in.
                        for (DateTime monthDt = new DateTime(Fy, Fm, 1).AddMonths(1); monthDt < new DateTime(Ty, Tm, 1); monthDt = monthDt.AddMonths(1))
                        {
                            sqlEx = "SELECT CASE WHEN OBJECT_ID('dbo.AttendanceLogs_" + monthDt.ToString("M_yyyy") + "', 'U') IS NOT NULL THEN 1 ELSE 0 END";
                            if (!eTime_ExecuteScalarbool(sqlEx, CloudAccountName))
                            {
                                CreateSQLServerTable("AttendanceLogs_" + monthDt.ToString("M_yyyy"), CloudAccountName);
                            }
                            Master_AttendanceLogsDetails.Merge(objDGDAL.getDataGridRecordsWithSQL("Select " + selectedcolumns + " from AttendanceLogs_" + monthDt.ToString("M_yyyy") + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + AttendancePrevDate.ToString("yyyy-MM-dd") + "# and #" + ToDate + "#", CloudAccountName));
                        }

                    }
                    else
                    {
                        WriteLog(sSql);
                        throw ex;
                    }
                }
            }//New Attendance Table

            else
            {
                // The single table is read from the day before FromDate to ToDate, the same range
                // as the monthly tables.
                sSql = "Select " + selectedcolumns + " from  AttendanceLogs with(nolock) where " + empInClause + " and  AttendanceDate between #" + Convert.ToDateTime(FromDate).AddDays(-1).ToString("yyyy-MM-dd") + "# and #" + ToDate + "#";
                Master_AttendanceLogsDetails = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
            }//Old Attendance table


            // Attendance rows are grouped by integer EmployeeId for the per-employee lookups.
            Master_DictionaryAttendanceLogsDetails = Master_AttendanceLogsDetails.AsEnumerable()
                .GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());

            // This database query is true when any category has a continuous rule, so the window
            // is loaded for the whole batch. Each employee's slice is taken later only when
            // IsLoadOrUpdateContinuousTable is true for the current category.
            if (IsContinuousSettingsEnabled(CloudAccountName))
            {

                // The window starts at the date GetFromDateAndToDateForContinuousLateEarly gives
                // for FromDate, less 10 days, and ends 5 days after ToDate.
                string con_FromDate = GetFromDateAndToDateForContinuousLateEarly(FromDate);
                con_FromDate = Convert.ToDateTime(con_FromDate).AddDays(-10).ToString("yyyy-MM-dd");//Subtract extra 10 days for lastday and currentday leave calculations in continuaous late early calculations
                string Con_ToDate = Convert.ToDateTime(ToDate).AddDays(5).ToString("yyyy-MM-dd");

                DateTime fdate = Convert.ToDateTime(con_FromDate).Date;
                DateTime tdate = Convert.ToDateTime(Con_ToDate).Date;

                if (!App_MasterSettings_IsSingleAttTable)
                {


                    // Every month from the window's first month through its last, inclusive, is
                    // read with the same window dates.
                    for (DateTime monthDt = new DateTime(fdate.Year, fdate.Month, 1); monthDt <= new DateTime(tdate.Year, tdate.Month, 1); monthDt = monthDt.AddMonths(1))
                    {
                        // Month without a leading zero, then year, matching the
                        // AttendanceLogs_M_yyyy names.
                        var Attendancemonthids = String.Format("{0}_{1}", monthDt.Month, monthDt.Year);
                        AttendanceTable_PrevMonth = "AttendanceLogs_" + Attendancemonthids;
                        sSql = "Select " + continuouscolumns + " from   " + AttendanceTable_PrevMonth + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + con_FromDate + "# and #" + Con_ToDate + "#";
                        try
                        {
                            // While the table has no rows, the month's result replaces it, which
                            // also sets its columns; once it holds rows, later months are merged
                            // in.
                            if (Master_AttendanceLogsDetailsForContinuousLate.Rows.Count == 0)
                            {
                                Master_AttendanceLogsDetailsForContinuousLate = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                            }

                            else
                            {

                                DataTable dtsecond = new DataTable();
                                sSql = "Select " + continuouscolumns + " from " + AttendanceTable_PrevMonth + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + con_FromDate + "# and #" + Con_ToDate + "#";
                                dtsecond = dtsecond = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                                Master_AttendanceLogsDetailsForContinuousLate.Merge(dtsecond);
                                dtsecond.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A missing month table is created and the same query is run again, so
                            // that month adds its rows (none, for a table that was just created)
                            // and the loop goes on.
                            if (ex.Message.ToLower().Contains("invalid object") || ex.Message.ToLower().Contains("cannot find") || ex.Message.ToLower().Contains("does not exist"))
                            {

                                string sqlEx = "SELECT CASE WHEN OBJECT_ID('dbo." + AttendanceTable_PrevMonth + "', 'U') IS NOT NULL THEN 1 ELSE 0 END";
                                if (!eTime_ExecuteScalarbool(sqlEx, CloudAccountName))
                                {
                                    CreateSQLServerTable(AttendanceTable_PrevMonth, CloudAccountName);
                                }


                                if (Master_AttendanceLogsDetailsForContinuousLate.Rows.Count == 0)
                                {
                                    Master_AttendanceLogsDetailsForContinuousLate = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                                }

                                else
                                {
                                    DataTable dtsecond = new DataTable();
                                    sSql = "Select " + continuouscolumns + " from " + AttendanceTable_PrevMonth + " with(nolock) where " + empInClause + " and  AttendanceDate between #" + con_FromDate + "# and #" + Con_ToDate + "#";
                                    dtsecond = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                                    Master_AttendanceLogsDetailsForContinuousLate.Merge(dtsecond);
                                    dtsecond.Dispose();
                                }
                            }
                            else
                            {
                                WriteLog(sSql);
                                throw ex;
                            }
                        }
                    }
                }//New Attendance Table

                else
                {
                    // With the single attendance table the whole window comes from one query.
                    sSql = "Select " + continuouscolumns + " from AttendanceLogs  with(nolock)  where " + empInClause + " and  AttendanceDate between #" + con_FromDate + "# and #" + Con_ToDate + "#"; ;

                    Master_AttendanceLogsDetailsForContinuousLate = objDGDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
                }
                // Groups the window's rows by EmployeeId, like the main attendance dictionary.
                Master_DictionaryAttendanceLogsDetailsForContinuousLate = Master_AttendanceLogsDetailsForContinuousLate.AsEnumerable().GroupBy(row => row.Field<int>("EmployeeId")).ToDictionary(g => g.Key, g => g.ToArray());
            }//Attendance Logs for Continuous Late Coming and early going
        }

        /// <summary>
        /// Fills the Employee_ fields for one employee from the master dictionaries. Some are row
        /// lists and others are DataTables; an employee with no entry gets an empty list or a Clone
        /// of the master table, which has its columns but no rows. The App_Employee_ values used
        /// here (department, company, holiday group) are not parameters, so they must already
        /// describe this employee.
        /// </summary>
        private void LoadEmployeeWiseDataTableFromDictionary(string FromDate, string ToDate, int EmployeeId, string EmployeeCodeInDevice, string CloudAccountName)
        {
            Employee_EmployeeSpecialDetails = Master_DictionaryEmployeeSpecialDetails.TryGetValue(EmployeeId, out var specialDays) ? specialDays.ToList() : new List<DataRow>();
            Employee_EmployeeSpecialDetailsWeekOffHoliday = Master_DictionaryEmployeeSpecialDetailsWeekOffHoliday.TryGetValue(EmployeeId, out var wh) ? wh.ToList() : new List<DataRow>();

            // Department shifts are looked up by App_Employee_DepartmentId, not by EmployeeId.
            Employee_DepartmentShiftDetails = Master_DictionaryDepartmentShiftDetails.TryGetValue(App_Employee_DepartmentId, out var arr1) ? arr1.ToDataTableOrEmpty(Master_DepartmentShiftDetails) : Master_DepartmentShiftDetails.Clone();

            Employee_HolidayDetails = new DataTable();
            // Keeps Mandatory holidays between FromDate and ToDate that belong to all companies
            // (CompanyId 0) or to the employee's company, and to all holiday groups (0) or the
            // employee's group, sorted by date.
            string dvFilter = "HolidayDate >= '" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "' and HolidayDate<='" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd") + "' and HolidayType = '" + HolidaysType.Mandatory.ToString() + "'  and (CompanyId = 0 or CompanyId = " + App_Employee_CompanyId.ToString() + ") and (HolidayGroupId = 0 or HolidayGroupId=" + App_Employee_HolidayGroup.ToString() + ")";
            var dv = new DataView(Master_HolidayDetails, dvFilter, "HolidayDate asc ", DataViewRowState.CurrentRows);
            Employee_HolidayDetails = dv.ToTable();
            dv.Dispose();

            // Punches are looked up by the device user code, matching the trimmed,
            // case-insensitive keys built from UserId.
            Employee_DeviceLogsDetails = Master_DictionaryDeviceLogsDetails.TryGetValue(EmployeeCodeInDevice, out var logs) ? logs.ToList() : new List<DataRow>();

            Employee_AttendanceLogsDetails = Master_DictionaryAttendanceLogsDetails.TryGetValue(EmployeeId, out var logs1) ? logs1.ToDataTableOrEmpty(Master_AttendanceLogsDetails) : Master_AttendanceLogsDetails.Clone();
            Employee_EmployeeShift = Master_DictionaryEmployeeShift.TryGetValue(EmployeeId, out var es) ? es.ToDataTableOrEmpty(Master_EmployeeShift) : Master_EmployeeShift.Clone();
            Employee_EmployeeLeaveDetails = Master_DictionaryEmployeeLeaveDetails.TryGetValue(EmployeeId, out var leaves) ? leaves.ToDataTableOrEmpty(Master_EmployeeLeaveDetails) : Master_EmployeeLeaveDetails.Clone();
            // The comp-off request and auto-grant tables are only set when the category
            // auto-grants comp-off; when it does not, this method leaves those two fields as they
            // are.
            if (App_Category_IsAutoGrantCompOff)
            {
                Employee_EmployeeCompOffRequest = Master_DictionaryEmployeeCompOffRequest.TryGetValue(EmployeeId, out var compReq) ? compReq.ToDataTableOrEmpty(Master_EmployeeCompOffRequest) : Master_EmployeeCompOffRequest.Clone();
                Employee_EmployeeCompOffAutoGrant = Master_DictionaryEmployeeCompOffAutoGrant.TryGetValue(EmployeeId, out var compAuto) ? compAuto.ToDataTableOrEmpty(Master_EmployeeCompOffAutoGrant) : Master_EmployeeCompOffAutoGrant.Clone();
            }
            Employee_EmployeeOverrideAttendance = Master_DictionaryEmployeeOverrideAttendance.TryGetValue(EmployeeId, out var arr2) ? arr2.ToList() : new List<DataRow>();


            // The continuous window slice is only taken when the current category's rules use it.
            if (IsLoadOrUpdateContinuousTable())
            {
                Employee_AttendanceLogsDetailsForContinuousLate = Master_DictionaryAttendanceLogsDetailsForContinuousLate.TryGetValue(EmployeeId, out var arr3) ? arr3.ToDataTableOrEmpty(Master_AttendanceLogsDetailsForContinuousLate) : Master_AttendanceLogsDetailsForContinuousLate.Clone();
            }
        }

        /// <summary>
        /// Tests the current category's loaded flags with the same conditions
        /// IsContinuousSettingsEnabled tests in SQL over all categories. For example,
        /// LateEarlyRecurringType "Monthly Basis" with App_Category_IsDeduct_Le_Ab_EarlByMins set
        /// returns true.
        /// </summary>
        public bool IsLoadOrUpdateContinuousTable()
        {
            if (App_Category_IsAdjustLateComWithEarly || App_Category_IsBothMarkWOAndHAbsent || App_Category_IsPrefixMarkWOAndHAbsent || App_Category_IsSuffixMarkWOAndHAbsent
                    || (App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_IsDeduct_Le_Ab_EarlByMins) || (App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_IsDeduct_Le_Ab_LateByMins)
                    || (App_Category_IsDeduct_Le_Ab_LateByMins && (App_Category_IsMarkHalfDay_LateBy || App_Category_IsDeductLateByLeave)) || (App_Category_IsDeduct_Le_Ab_EarlByMins && (App_Category_IsMarkHalfDay_EarlyGoing || App_Category_IsDeductEarlyByLeave))
                    || (App_Category_IsDeductCon_Le_Ab_EarlyByDays && (App_Category_IsMarkConEarly || App_Category_IsDeductContiEarlyLeave))
                    || (App_Category_IsDeductCon_Le_Ab_LateByDays && (App_Category_IsMark || App_Category_IsDeductContiLateLeave)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when at least one row in Categories meets any of the continuous late/early
        /// conditions; the query result goes through eTime_ExecuteScalarbool.
        /// </summary>
        public bool IsContinuousSettingsEnabled(string CloudAccountName)
        {

            string sqlquery = "SELECT 1 FROM Categories WHERE IsAdjustLateComWithEarly = 1 OR IsBothMarkWOAndHAbsent = 1 OR IsPrefixMarkWOAndHAbsent = 1 OR IsSuffixMarkWOAndHAbsent = 1 OR (LateEarlyRecurringType = 'Monthly Basis' AND IsDeduct_Le_Ab_EarlByMins = 1) OR (LateEarlyRecurringType = 'Monthly Basis' AND IsDeduct_Le_Ab_LateByMins = 1) OR (IsDeduct_Le_Ab_LateByMins = 1 AND (IsMarkHalfDay_LateBy = 1 OR IsDeductLateByLeave = 1)) OR (IsDeduct_Le_Ab_EarlByMins = 1 AND (IsMarkHalfDay_EarlyGoing = 1 OR IsDeductEarlyByLeave = 1)) OR (IsDeductCon_Le_Ab_EarlyByDays = 1 AND (IsMarkConEarly = 1 OR IsDeductContiEarlyLeave = 1)) OR (IsDeductCon_Le_Ab_LateByDays = 1 AND (IsMark = 1 OR IsDeductContiLateLeave = 1));";
            return eTime_ExecuteScalarbool(sqlquery, CloudAccountName);
        }
        /// <summary>
        /// Disposes four of the per-employee tables; the null checks cover fields that a run never
        /// assigned, such as the continuous slice when no rule needs it.
        /// </summary>
        private void DispostEmployeeDataTables()
        {
            if (Employee_DepartmentShiftDetails != null) { Employee_DepartmentShiftDetails.Dispose(); }
            if (Employee_EmployeeShift != null) { Employee_EmployeeShift.Dispose(); }
            if (Employee_EmployeeLeaveDetails != null) { Employee_EmployeeLeaveDetails.Dispose(); }
            if (Employee_AttendanceLogsDetailsForContinuousLate != null) { Employee_AttendanceLogsDetailsForContinuousLate.Dispose(); }
        }

        /// <summary>
        /// Disposes the shared master lookup tables without null checks, so each of them must have
        /// been created before this is called.
        /// </summary>
        private void DispostGlobalDataTables()
        {
            Master_DepartmentShiftDetails.Dispose();

            Master_ShiftRosterDetails.Dispose();
            Master_ShiftRotationMasterShiftDetails.Dispose();

            Master_DeviceDetails.Dispose();

            Master_HolidayDetails.Dispose();
            Master_LeaveTypeDetails.Dispose();
            Master_MasterSettingsDetails.Dispose();
            Master_ShiftDetails.Dispose();
            Master_FlexibleShiftDetails.Dispose();

        }

        /// <summary>
        /// Compares each punch with the one just before it in the view's current order, and removes
        /// it when the gap in minutes is at most App_MasterSettings_MinDiffBetweenTwoPunch, unless
        /// its DeviceId is the mobile punch type. With a limit of 2 and punches at 9:00, 9:01, 9:02
        /// and 9:05, the 9:01 and 9:02 punches are removed, since each is compared with 9:00, which
        /// is kept, and 9:05 stays.
        /// </summary>
        private void DeletePunchesMinDifferenceBetween2Punches()
        {
            for (int i = 1; i < objAttCalculationPunchDataView.Count; i++)
            {
                var diffInMinutes = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView[i]["LogDate"].ToString());
                if (App_MasterSettings_MinDiffBetweenTwoPunch >= diffInMinutes && Convert.ToInt16(objAttCalculationPunchDataView[i]["DeviceId"]) != (int)DeviceTypes.Mobile_Punch)
                {
                    // Deleting from the view removes the row from it and moves the later rows down
                    // by one; i-- makes the next pass check the row that now sits at i against the
                    // same earlier punch.
                    objAttCalculationPunchDataView.Delete(i);
                    i--;
                }
            }
        }



    }
}
