/*
 * Turns one day's processed attendance record into display values and a second, compliance-free
 * version of it, maps status codes, and writes status changes back to the attendance table.
 * SetValues clamps working hours, picks the displayed shift times, computes the shift length and
 * formats minute counts as HH:MM text with ConvertMinuteToProperFormat. SetComplinFreeRecords
 * reads the BeginTime, EndTime, ShiftDuration and HHMM fields that SetValues fills, so it depends
 * on SetValues having run on the same record first. Shift and category settings come from the
 * shared App_* members, and status-code mapping scans the shared objCustomizeStatusCodeDataTable.
 * Table-missing errors are passed to the attendance and device data-access classes.
 */
using eTimeMate_Library.ClassObj;
using log4net;
using NCalc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static eTimeMate.DatabaseGlobal;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal, IDisposable
    {
        private void SetValues(ProcessAttLogs objAttendanceLogs)
        {
            // Negative working hours are clamped to zero before they are formatted, so
            // DurationHHMM never gets a minus sign.
            if (objAttendanceLogs.WorkingHours < 0)
            {
                objAttendanceLogs.WorkingHours = 0;
            }

            objAttendanceLogs.AttendanceDateStr = Convert.ToDateTime(objAttendanceLogs.ProcessAttDate).ToString("dd-MMM-yyyy");

            // The shift times are chosen in order, and the last rule that matches wins: the normal
            // shift, then the partial-day times, then "00:00" for any flexi shift.
            objAttendanceLogs.BeginTime = App_Shift_BeginTime.ToString("HH:mm");
            objAttendanceLogs.EndTime = App_Shift_EndTime.ToString("HH:mm");
            if (Convert.ToBoolean(objAttendanceLogs.IsPartialDay))
            {
                objAttendanceLogs.BeginTime = App_Shift_PartialDayBeginTime.ToString("HH:mm");
                objAttendanceLogs.EndTime = App_Shift_PartialDayEndTime.ToString("HH:mm");
            }
            if (App_Category_FlexiShiftId > 0)
            {
                objAttendanceLogs.BeginTime = "00:00";
                objAttendanceLogs.EndTime = "00:00";
            }

            if (App_Category_IsDeductBreakHourFromWorkDuration)
            {
                objAttendanceLogs.DeductedBreakDuration = objAttendanceLogs.BreakHourDuration;
            }
            double ShiftDuration = 0;

            // ShiftDuration always uses the full shift begin and end times, even on a partial day.
            // It is stored as Int16, so a value outside the Int16 range makes Convert.ToInt16
            // throw.
            ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);

            objAttendanceLogs.ShiftDuration = Convert.ToInt16(ShiftDuration);

            // Each minute count becomes HH:MM text. The late and early strings take their values
            // from LateAppearBy and EarlyDepartureBy as shown.
            objAttendanceLogs.TotalDurationInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.TotalDuration);
            objAttendanceLogs.LateGoingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.LateAppearBy);
            objAttendanceLogs.EarlyComingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.EarlyDepartureBy);
            objAttendanceLogs.DurationHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.WorkingHours);
            objAttendanceLogs.OverTimeHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.OverTime);
            objAttendanceLogs.ProductionIncentiveHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.ProductionIncentive);

            // The internal status code is replaced by the tenant's custom code when one is mapped;
            // otherwise it is left as it is.
            objAttendanceLogs.StatusCode = GetCustomizeStatusCode(objAttendanceLogs.StatusCode);
        }
        /// <summary>
        /// Searches the custom status table row by row and returns the first row whose
        /// MainStatusCode matches. The match ignores case and treats "1/2" and "½" as the same, so
        /// "1/2P" matches a row holding "½p". The row's CustomStatusCode is returned with any "1/2"
        /// written as "½". If no row matches, the input comes back unchanged. A null input throws
        /// at ToLower as soon as the table has a row.
        /// </summary>
        public string GetCustomizeStatusCode(string MainStatusCode)
        {
            foreach (DataRow objDataRow in objCustomizeStatusCodeDataTable.Rows)
            {
                if (objDataRow["MainStatusCode"].ToString().ToLower().Replace("1/2", "½") == MainStatusCode.ToLower().Replace("1/2", "½"))
                {
                    return objDataRow["CustomStatusCode"].ToString().Replace("1/2", "½");
                }
                else
                {
                    continue;
                }
            }
            return MainStatusCode;
        }
        /// <summary>
        /// Does the reverse of GetCustomizeStatusCode. It finds the first row whose
        /// CustomStatusCode matches the input, with the same case and "½" folding, and returns that
        /// row's MainStatusCode. If nothing matches, the input is returned.
        /// </summary>
        public string GetMainStatusCode(string MainStatusCode)
        {
            foreach (DataRow objDataRow in objCustomizeStatusCodeDataTable.Rows)
            {
                if (objDataRow["CustomStatusCode"].ToString().ToLower().Replace("1/2", "½") == MainStatusCode.ToLower().Replace("1/2", "½"))
                {
                    return objDataRow["MainStatusCode"].ToString().Replace("1/2", "½");
                }
                else
                {
                    continue;
                }
            }
            return MainStatusCode;
        }
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            //this is function to convert boiler plate minutes to proper formate
            //it will convert 125 minutes to 02:05
            string DurationHHMM;
            // Convert.ToInt64 rounds the double to the nearest whole number, with ties going to
            // the even number, so 59.5 becomes 60 and gives "01:00".
            Int64 Duration = Convert.ToInt64(minuteInDouble);

            if (Duration >= 60)
            {
                // Hours are not wrapped at 24 and are only padded to two digits: 1500 minutes
                // gives "25:00" and 605 gives "10:05".
                DurationHHMM = (Duration / 60).ToString().PadLeft(2, '0') + ":" + ((Duration - ((Duration / 60) * 60))).ToString().PadLeft(2, '0');
            }
            else
            {
                // Below 60 the minutes are padded by hand: 7 gives "00:07" and 45 gives "00:45". A
                // negative value such as -5 also falls here and gives "00:0-5".
                if (Duration < 10)
                {
                    DurationHHMM = "00:0" + Duration;
                }
                else
                {
                    DurationHHMM = "00:" + Duration;
                }
            }
            return DurationHHMM;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal. A null
            // stays null, and joining null into the query string adds nothing, so that column ends
            // up as ''.
            return value?.Replace("'", "''");
        }

        public void UpdateAttendanceLogs(string AttendanceDate, string EmployeeId, string DetailedStatus, string Status, string DetailedStatusCode, string StatusCode, string Absent, string CloudAccountName)
        {
            // By default each month and year has its own table, named without padding: month 3
            // gives "AttendanceLogs_3_" followed by the four-digit year. The single-table setting
            // replaces this name.
            string TableName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month.ToString() + "_" + Convert.ToDateTime(AttendanceDate).Year.ToString();
            if (App_MasterSettings_IsSingleAttTable)
            {
                TableName = "AttendanceLogs";
            }
            long EmployeeIdNumber;
            // A non-numeric EmployeeId turns into the literal NULL. Because "EmployeeId=NULL" is
            // never true in SQL, that update changes no rows.
            string EmployeeIdValue = long.TryParse(EmployeeId, out EmployeeIdNumber) ? EmployeeIdNumber.ToString() : "NULL";
            // The attendance date sits between # date delimiters, and every text value goes
            // through EscapeSqlValue.
            string SQLQuery = "Update " + TableName + " Set DetailedStatus='" + EscapeSqlValue(DetailedStatus) + "',Status='" + EscapeSqlValue(Status) + "',DetailedStatusCode='" + EscapeSqlValue(DetailedStatusCode) + "',StatusCode='" + EscapeSqlValue(StatusCode) + "',Absent='" + EscapeSqlValue(Absent) + "'" +
                " where AttendanceDate=#" + EscapeSqlValue(AttendanceDate) + "# and EmployeeId=" + EmployeeIdValue + "";
            try
            {
                eTime_ExecuteNonQuery(SQLQuery, CloudAccountName);
            }
            catch (Exception ex)
            {
                // Any failure is handed to AttendanceLogDAL along with the table name, the query
                // and the exception; this method does not retry it here.
                CheckExistenceOfTable(TableName, SQLQuery, ex, CloudAccountName);
            }
        }

        private void CreateSQLServerTable(string TableName, string CloudAccountName)
        {
            // Each call builds a new AttendanceLogDAL from the shared tenant context and session
            // user.
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.CreateSQLServerTable(TableName, CloudAccountName);
        }

        private void CheckExistenceOfTable(string TableName, string SQLQuery, Exception ex, string CloudAccountName)
        {
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            objAttendanceLogDAL.CheckExistenceOfTable(TableName, SQLQuery, ex, CloudAccountName);
            
        }
        /// <summary>
        /// Runs only when compliance-free login is enabled. It first copies every normal value into
        /// its compliance-free field as a default, then adjusts the punch times, durations and
        /// overtime and reformats them. On a weekly off or holiday, it finally zeroes everything.
        /// </summary>
        private void SetComplinFreeRecords(ProcessAttLogs objProcessAttLogs)
        {
            //if compliance free shift then this logic will be applicable
            if (App_IsCompianceFreeLoginAvailable)
            {
                // These copies are the defaults for any step below that does not apply, for
                // example when a punch is missing.
                objProcessAttLogs.ComplinFreeInTime = objProcessAttLogs.PunchInTime;
                objProcessAttLogs.ComplinFreeTotalDurationInHHMM = objProcessAttLogs.TotalDurationInHHMM;
                objProcessAttLogs.ComplinFreeOutTime = objProcessAttLogs.PunchOutTime;
                objProcessAttLogs.ComplinFreeInTimeDateTime = objProcessAttLogs.InTimeDateTime;
                objProcessAttLogs.ComplinFreeOutTimeDateTime = objProcessAttLogs.OutTimeDateTime;
                objProcessAttLogs.ComplinFreeDuration = objProcessAttLogs.WorkingHours;
                objProcessAttLogs.ComplinFreeTotalDuration = objProcessAttLogs.TotalDuration;
                objProcessAttLogs.ComplinFreeLateBy = objProcessAttLogs.LateAppearBy;
                objProcessAttLogs.WeeklyOff_ComplianceFree = objProcessAttLogs.WeeklyOff_ComplianceFree;
                objProcessAttLogs.OTProductionIncentive = objProcessAttLogs.OTProductionIncentive;
                objProcessAttLogs.Holiday_ComplianceFree = objProcessAttLogs.Holiday_ComplianceFree;

                objProcessAttLogs.ComplinFreeEarlyBy = objProcessAttLogs.EarlyDepartureBy;
                objProcessAttLogs.ComplinFreeOverTime = objProcessAttLogs.OverTime;
                objProcessAttLogs.ComplinFreeOverTime1 = objProcessAttLogs.OverTime1;
                objProcessAttLogs.ComplinFreeOverTime2 = objProcessAttLogs.OverTime2;
                objProcessAttLogs.ComplinFreeOverTime3 = objProcessAttLogs.OverTime3;
                objProcessAttLogs.ComplinFreeDurationHHMM = objProcessAttLogs.DurationHHMM;
                objProcessAttLogs.ComplinFreeOverTimeHHMM = objProcessAttLogs.OverTimeHHMM;
                objProcessAttLogs.ComplinLateGoingInHHMM = objProcessAttLogs.LateGoingInHHMM;
                objProcessAttLogs.ComplinEarlyComingInHHMM = objProcessAttLogs.EarlyComingInHHMM;
                objProcessAttLogs.ComplinReportPunchRecords = objProcessAttLogs.ReportPunchRecords;
                objProcessAttLogs.ComplinFreePunchDirections = objProcessAttLogs.PunchDirections;
                objProcessAttLogs.ComplinFreePunchRecords = objProcessAttLogs.PunchRecords;
                objProcessAttLogs.ComplinFreeDetailedStatus = objProcessAttLogs.DetailedStatusCode;
                objProcessAttLogs.ComplinFreeStatus = objProcessAttLogs.Status;
                objProcessAttLogs.ComplinFreeDetailedStatusCode = objProcessAttLogs.DetailedStatusCode; ;
                objProcessAttLogs.ComplinFreeStatusCode = objProcessAttLogs.StatusCode;

                //compliance free
                Int16 ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                // The shift window is built as text from the attendance date and the displayed
                // HH:mm times, and it is parsed again wherever it is compared.
                string ShiftLogBeginTime = objProcessAttLogs.ProcessAttDate + " " + objProcessAttLogs.BeginTime;
                string ShiftLogEndTime = objProcessAttLogs.ProcessAttDate + " " + objProcessAttLogs.EndTime;
                // A year of 1900 is treated as "no punch", so the in-time change is skipped when
                // there is no in-punch.
                DateTime ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.InTimeDateTime);
                //set the complinfree date and time
                if (ComplinFreeDateTime.Year != 1900 && Convert.ToDateTime(objProcessAttLogs.InTimeDateTime) < Convert.ToDateTime(ShiftLogBeginTime))
                {
                    ComplinFreeDateTime = Convert.ToDateTime(ShiftLogBeginTime);
                    // An early in-time is moved to the shift start, minus the units digit of the
                    // punch-in minute. For "08:47" the minutes part is "47", the digit is 7, and a
                    // 09:00 start gives 08:53. PunchInTime needs a colon followed by at least two
                    // characters, or this line throws.
                    ComplinFreeDateTime = ComplinFreeDateTime.AddMinutes(-Convert.ToInt16(objProcessAttLogs.PunchInTime.Split(':')[1].Substring(1, 1)));
                    objProcessAttLogs.ComplinFreeInTimeDateTime = ComplinFreeDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.ComplinFreeInTimeDateTime);
                    objProcessAttLogs.ComplinFreeInTime = ComplinFreeDateTime.ToString("HH:mm");
                }

                ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.OutTimeDateTime);
                if (ComplinFreeDateTime.Year != 1900)
                {
                    // The "HH:mm" strings are parsed as times on the same day. If the start is
                    // later than the end, the shift crosses midnight, so the shift end moves to
                    // the next calendar day. Flexi "00:00"/"00:00" never counts as overnight.
                    if (Convert.ToDateTime(objProcessAttLogs.BeginTime) > Convert.ToDateTime(objProcessAttLogs.EndTime))
                    {
                        ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.ProcessAttDate);
                        ComplinFreeDateTime = ComplinFreeDateTime.AddDays(1);
                        ShiftLogEndTime = ComplinFreeDateTime.ToString("yyyy-MM-dd") + " " + objProcessAttLogs.EndTime;
                    }

                    if (Convert.ToDateTime(objProcessAttLogs.OutTimeDateTime) > Convert.ToDateTime(ShiftLogEndTime))
                    {
                        ComplinFreeDateTime = Convert.ToDateTime(ShiftLogEndTime);
                        // A late out-time is moved to the shift end, plus the units digit of the
                        // punch-out minute, after any "(SE)" marker is removed. For "18:23(SE)"
                        // with an 18:00 end, the result is 18:03.
                        ComplinFreeDateTime = ComplinFreeDateTime.AddMinutes(Convert.ToInt16(objProcessAttLogs.PunchOutTime.Replace("(SE)", "").Split(':')[1].Substring(1, 1)));
                        objProcessAttLogs.ComplinFreeOutTimeDateTime = ComplinFreeDateTime.ToString("yyyy-MM-dd HH:mm:ss");

                        ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.ComplinFreeOutTimeDateTime);
                        objProcessAttLogs.ComplinFreeOutTime = ComplinFreeDateTime.ToString("HH:mm");
                    }
                }

                // Overtime is capped only when the category sets a positive maximum and the
                // record's overtime is above it.
                if ((objProcessAttLogs.OverTime > 0) && (App_Category_MaxComplianceFreeOT > 0) && (objProcessAttLogs.OverTime > App_Category_MaxComplianceFreeOT))
                {
                    int punchOutMinuteWithSpecialCharacter = Convert.ToInt16(objProcessAttLogs.PunchOutTime.Replace("(SE)", "").Split(':')[1].Substring(1, 1));
                    ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.ComplinFreeInTimeDateTime);
                    // The out-time is rebuilt as the in-time plus the shift length plus the capped
                    // overtime, minus the punch-out units digit. With in 08:53, a 540-minute
                    // shift, a 120-minute cap and punch-out "20:47", the result is 08:53+540+120−7
                    // = 19:46.
                    ComplinFreeDateTime = ComplinFreeDateTime.AddMinutes(ShiftDuration);
                    ComplinFreeDateTime = ComplinFreeDateTime.AddMinutes(App_Category_MaxComplianceFreeOT);
                    ComplinFreeDateTime = ComplinFreeDateTime.AddMinutes(-punchOutMinuteWithSpecialCharacter);
                    objProcessAttLogs.ComplinFreeOutTimeDateTime = ComplinFreeDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.ComplinFreeOutTimeDateTime);
                    objProcessAttLogs.ComplinFreeOutTime = ComplinFreeDateTime.ToString("HH:mm");
                    // The overtime removed by the cap goes into OTProductionIncentive. With 200
                    // minutes of overtime and the values above, that is 200−120+7 = 87.
                    objProcessAttLogs.OTProductionIncentive = objProcessAttLogs.OverTime - App_Category_MaxComplianceFreeOT + punchOutMinuteWithSpecialCharacter;
                }
                else
                {
                    // Without the cap, all four in/out fields go back to the raw punches,
                    // replacing the in and out times set above.
                    objProcessAttLogs.ComplinFreeInTimeDateTime = objProcessAttLogs.InTimeDateTime;
                    objProcessAttLogs.ComplinFreeInTime = objProcessAttLogs.PunchInTime;
                    objProcessAttLogs.ComplinFreeOutTimeDateTime = objProcessAttLogs.OutTimeDateTime;
                    objProcessAttLogs.ComplinFreeOutTime = objProcessAttLogs.PunchOutTime;
                }
                ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.OutTimeDateTime);
                // The durations are recalculated only when both an in-punch and an out-punch exist
                // (neither year is 1900). Otherwise the copied defaults stay.
                if (ComplinFreeDateTime.Year != 1900)
                {
                    ComplinFreeDateTime = Convert.ToDateTime(objProcessAttLogs.InTimeDateTime);
                    if (ComplinFreeDateTime.Year != 1900)
                    {
                        // Late and early minutes are measured between HH:mm strings only, with no
                        // dates.
                        objProcessAttLogs.ComplinFreeLateBy = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, objProcessAttLogs.BeginTime, objProcessAttLogs.ComplinFreeInTime));
                        objProcessAttLogs.ComplinFreeEarlyBy = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, objProcessAttLogs.ComplinFreeOutTime, objProcessAttLogs.EndTime));
                        // At first both duration fields hold the whole in-to-out span, for example
                        // 08:53 to 19:46 = 653 minutes.
                        int ComplinFreeTotalDuration = objProcessAttLogs.ComplinFreeDuration = objProcessAttLogs.ComplinFreeTotalDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, objProcessAttLogs.ComplinFreeInTimeDateTime, objProcessAttLogs.ComplinFreeOutTimeDateTime));
                        DateTime StartDate = Convert.ToDateTime(ShiftLogBeginTime);
                        DateTime EndDate = Convert.ToDateTime(ShiftLogEndTime);

                        // ComplinFreeDuration is then narrowed to where the span overlaps the
                        // shift window: the later of the two starts and the earlier of the two
                        // ends. For a 09:00–18:00 shift and the span above, that is 540.
                        if (Convert.ToDateTime(objProcessAttLogs.ComplinFreeInTimeDateTime) > Convert.ToDateTime(ShiftLogBeginTime))
                        {
                            StartDate = Convert.ToDateTime(objProcessAttLogs.ComplinFreeInTimeDateTime);
                        }

                        if (Convert.ToDateTime(objProcessAttLogs.ComplinFreeOutTimeDateTime) < Convert.ToDateTime(ShiftLogEndTime))
                        {
                            EndDate = Convert.ToDateTime(objProcessAttLogs.ComplinFreeOutTimeDateTime);
                        }

                        objProcessAttLogs.ComplinFreeDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, StartDate, EndDate));

                        // Overtime stays zero when the copied overtime was zero. Otherwise it is
                        // the full span minus the ShiftDuration field set by SetValues: 653−540 =
                        // 113.
                        if (objProcessAttLogs.ComplinFreeOverTime == 0)
                        {
                            objProcessAttLogs.ComplinFreeOverTime = objProcessAttLogs.ComplinFreeOverTime1 = objProcessAttLogs.ComplinFreeOverTime2 = objProcessAttLogs.ComplinFreeOverTime3 = 0;
                        }
                        else
                        {
                            objProcessAttLogs.ComplinFreeOverTime = objProcessAttLogs.ComplinFreeOverTime1 = objProcessAttLogs.ComplinFreeOverTime2 = objProcessAttLogs.ComplinFreeOverTime3 = objProcessAttLogs.ComplinFreeTotalDuration - objProcessAttLogs.ShiftDuration;
                        }

                        //-----if there is production incentive available then override the complinfree overtime with normal logs overtime subtract productionincentive---//
                        if (objProcessAttLogs.OTProductionIncentive > 0)
                        {
                            // When an incentive exists, including one copied from the record
                            // without the cap, overtime becomes the record's overtime minus that
                            // incentive: 200−87 = 113 in the example above.
                            objProcessAttLogs.ComplinFreeOverTime = objProcessAttLogs.ComplinFreeOverTime1 = objProcessAttLogs.ComplinFreeOverTime2 = objProcessAttLogs.ComplinFreeOverTime3 = objProcessAttLogs.OverTime - objProcessAttLogs.OTProductionIncentive;
                        }
                    }


                }

                // Negative results, such as an arrival after the shift start measured the other
                // way, are clamped to zero before formatting.
                if (objProcessAttLogs.ComplinFreeLateBy < 0)
                {
                    objProcessAttLogs.ComplinFreeLateBy = 0;
                }
                if (objProcessAttLogs.ComplinFreeEarlyBy < 0)
                {
                    objProcessAttLogs.ComplinFreeEarlyBy = 0;
                }
                if (objProcessAttLogs.ComplinFreeDuration < 0)
                {
                    objProcessAttLogs.ComplinFreeDuration = 0;
                }
                if (objProcessAttLogs.ComplinFreeTotalDuration < 0)
                {
                    objProcessAttLogs.ComplinFreeTotalDuration = 0;
                }
                if (objProcessAttLogs.ComplinFreeOverTime < 0)
                {
                    objProcessAttLogs.ComplinFreeOverTime = 0;
                    objProcessAttLogs.ComplinFreeOverTime1 = 0;
                    objProcessAttLogs.ComplinFreeOverTime2 = 0;
                    objProcessAttLogs.ComplinFreeOverTime3 = 0;
                }
                objProcessAttLogs.ComplinFreeTotalDurationInHHMM = ConvertMinuteToProperFormat(objProcessAttLogs.ComplinFreeTotalDuration);
                objProcessAttLogs.ComplinFreeDurationHHMM = ConvertMinuteToProperFormat(objProcessAttLogs.ComplinFreeDuration);

                // When there is overtime, the duration text shows the shift length instead of the
                // overlap, so the overtime appears only in ComplinFreeOverTimeHHMM.
                if (objProcessAttLogs.ComplinFreeOverTime > 0) { objProcessAttLogs.ComplinFreeDurationHHMM = ConvertMinuteToProperFormat(ShiftDuration); }//cut off overtime

                objProcessAttLogs.ComplinFreeOverTimeHHMM = ConvertMinuteToProperFormat(objProcessAttLogs.ComplinFreeOverTime);
                objProcessAttLogs.ComplinLateGoingInHHMM = ConvertMinuteToProperFormat(objProcessAttLogs.ComplinFreeLateBy);
                objProcessAttLogs.ComplinEarlyComingInHHMM = ConvertMinuteToProperFormat(objProcessAttLogs.ComplinFreeEarlyBy);
                // The punch record strings are cleared for the compliance-free view, whatever
                // values were copied into them earlier.
                objProcessAttLogs.ComplinReportPunchRecords = "";
                objProcessAttLogs.ComplinFreePunchDirections = "";
                objProcessAttLogs.ComplinFreePunchRecords = "";
                // On a weekly off or holiday, every compliance-free time and duration is set to
                // zero and the status is replaced.
                if (objProcessAttLogs.WeeklyOff_ComplianceFree == 1 || objProcessAttLogs.Holiday_ComplianceFree == 1)
                {
                    objProcessAttLogs.ComplinFreeInTime = objProcessAttLogs.ComplinFreeOutTime = objProcessAttLogs.ComplinFreeTotalDurationInHHMM = objProcessAttLogs.ComplinFreeDurationHHMM = objProcessAttLogs.ComplinLateGoingInHHMM = objProcessAttLogs.ComplinEarlyComingInHHMM = objProcessAttLogs.ComplinFreeOverTimeHHMM = "00:00";
                    objProcessAttLogs.ComplinFreeLateBy = 0;
                    objProcessAttLogs.ComplinFreeEarlyBy = 0;
                    objProcessAttLogs.ComplinFreeOverTime = objProcessAttLogs.ComplinFreeDuration = objProcessAttLogs.ComplinFreeTotalDuration = objProcessAttLogs.ComplinFreeOverTime1 = objProcessAttLogs.ComplinFreeOverTime2 = objProcessAttLogs.ComplinFreeOverTime3 = 0;

                    if (objProcessAttLogs.WeeklyOff_ComplianceFree == 1)
                    {
                        objProcessAttLogs.ComplinFreeDetailedStatus = objProcessAttLogs.ComplinFreeDetailedStatusCode = "WO";
                        // StatusCode and DetailedStatus keep "WO", while the next line replaces
                        // ComplinFreeStatus with readable text.
                        objProcessAttLogs.ComplinFreeStatus = objProcessAttLogs.ComplinFreeStatusCode = "WO";
                        objProcessAttLogs.ComplinFreeStatus = "On WeeklyOff";
                        // The method returns here, so a day marked as both weekly off and holiday
                        // ends up with the weekly-off status.
                        return;
                    }

                    if (objProcessAttLogs.Holiday_ComplianceFree == 1)
                    {
                        objProcessAttLogs.ComplinFreeDetailedStatus = objProcessAttLogs.ComplinFreeDetailedStatusCode = "HO";
                        objProcessAttLogs.ComplinFreeStatus = objProcessAttLogs.ComplinFreeStatusCode = "HO";
                        objProcessAttLogs.ComplinFreeStatus = "On Holiday";
                    }
                }
            }
        }
        /// <summary>
        /// Looks at the error message to decide whether a device-log table is missing, and if so
        /// asks DeviceDAL to create it. Any other message is ignored without being rethrown.
        /// </summary>
        private void CheckExistenceofDeviceLogsTable(Exception ex, string TableName, string CloudAccountName)
        {
            try
            {
                string errormsg = ex.Message;
                DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                if (errormsg.Contains("Invalid object name 'dbo.DeviceLogs_") || errormsg.Contains("Invalid object name 'DeviceLogs_"))
                {
                    // On SQL Server, the table is created only when the message names this table,
                    // compared without "dbo." and ignoring case.
                    if ((DatabaseType == "SQL Server" && errormsg.ToLower().Contains(TableName.Replace("dbo.", "").ToLower())))
                    {
                        objDeviceDAL.CreateDeviceLogsTableSQLAndMSAccess(TableName, CloudAccountName);
                    }
                }

                // MS Access reports a missing table with different wording, so it is checked
                // separately, without comparing the table name.
                if ((ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && (DatabaseType == "MS Access")))
                {
                    objDeviceDAL.CreateDeviceLogsTableSQLAndMSAccess(TableName, CloudAccountName);
                }
            }
            catch (Exception ex1)
            {
                // Errors raised while the table is being created are thrown again to the caller.
                throw ex1;
            }
        }
        /// <summary>
        /// Returns the difference list from BuildChangedColumnsSetClause with one trailing comma
        /// removed. An empty or whitespace result comes back unchanged.
        /// </summary>
        private string GetChangedColumnsSetClause(DataRow objNewDataRow, ProcessAttLogs objAttendanceLogs)
        {
            string setClause = BuildChangedColumnsSetClause(objNewDataRow, objAttendanceLogs);
            // Because the string ends with a comma, LastIndexOf finds that trailing comma, and
            // Remove cuts it off: "A='x',B='y'," becomes "A='x',B='y'".
            if (!string.IsNullOrWhiteSpace(setClause) && setClause.EndsWith(","))
            {
                setClause = setClause.Remove(setClause.LastIndexOf(","));
            }

            return setClause;
        }

    }
}
