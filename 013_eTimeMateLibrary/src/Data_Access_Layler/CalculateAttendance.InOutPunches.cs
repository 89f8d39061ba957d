/*
 * Picks an employee's in and out punch for one attendance day from rows already loaded into the
 * shared objAttCalculationPunchDataView. It writes them into a ProcessAttLogs object as time
 * strings, full date-time strings, device ids and temperatures. The in punch is the first row
 * marked in or blank, optionally filtered by work code. Out values are overwritten step by step:
 * first out row, then the last row when there are two or more, then the last out row if
 * first-and-last mode is off. For a lone in punch, App_Category_ForSinglePunch decides whether a
 * system-entry out row is added, the out side is left empty, the day is cleared, or late minutes
 * are computed.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal, IDisposable
    {
        #region "Get InDevice Id and OutDevice Id"

        /// <summary>
        /// Nothing is returned; all results go into objAttendanceLogs, and EmployeeCodeInDevice is
        /// only used as the employee value of a generated system-entry row.
        /// </summary>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(ProcessAttLogs objAttendanceLogs, string EmployeeCodeInDevice)
        {
            // Sentinel for "no punch found"; each side keeps this value when the view is empty or
            // no row qualifies for it.
            objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00:00";
            objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
            if (objAttCalculationPunchDataView.Count > 0)
            {
                #region "InTime"
                // Stops at the first qualifying row, so the earliest in punch in the view's order
                // wins; the in fields are left untouched when no row matches.
                foreach (DataRowView row in objAttCalculationPunchDataView)
                {
                    // The "in" test is exact and case-sensitive, while a blank direction is
                    // trimmed first, so a row whose direction is " " counts as an in punch but
                    // "In" does not.
                    if (row["AttDirection"].ToString() == "in" || row["AttDirection"].ToString().Trim() == "")
                    {
                        // -1 turns the work-code filter off; otherwise only rows whose WorkCode
                        // text equals the setting's number, such as "2" for 2, are accepted.
                        if (App_MasterSettings_InWorkCode == -1)
                        {
                            objAttendanceLogs.PunchInTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.InTimeTemptature = row["Temperature"] == System.DBNull.Value ? "" : row["Temperature"].ToString();
                            objAttendanceLogs.InTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objAttendanceLogs.PunchInDeviceId = Convert.ToInt32(row["DeviceId"]);
                            break;

                        }
                        else
                        {
                            if (row["WorkCode"].ToString() == App_MasterSettings_InWorkCode.ToString())
                            {
                                objAttendanceLogs.PunchInTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                                objAttendanceLogs.InTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                                objAttendanceLogs.PunchInDeviceId = Convert.ToInt32(row["DeviceId"]);
                                objAttendanceLogs.InTimeTemptature = row["Temperature"] == System.DBNull.Value ? "" : row["Temperature"].ToString();
                                break;
                            }
                        }
                    }

                }
                #endregion
                #region "Outime in SetMissedPunchStaus==Ture"
                // Runs only when SetMissedPunchStatus is on and takes the first out row, using the
                // out work code the same way the in pass uses the in code; its result is replaced
                // below whenever the view has two or more rows.
                foreach (DataRowView row in objAttCalculationPunchDataView)
                {
                   if(App_Category_SetMissedPunchStatus==true &&  row["AttDirection"].ToString() == "out")
                    {
                        if (App_MasterSettings_OutWorkCode == -1)
                        {
                            objAttendanceLogs.PunchOutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objAttendanceLogs.PunchOutDeviceId = Convert.ToInt32(row["DeviceId"]);
                            objAttendanceLogs.OutTimeTemptature = (row["Temperature"] == System.DBNull.Value) ? "" : Convert.ToString(row["Temperature"]);
                            break;
                        }
                        else
                        {
                            if (row["WorkCode"].ToString() == App_MasterSettings_OutWorkCode.ToString())
                            {
                                objAttendanceLogs.PunchOutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                                objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                                objAttendanceLogs.PunchOutDeviceId = Convert.ToInt32(row["DeviceId"]);
                                objAttendanceLogs.OutTimeTemptature = (row["Temperature"] == System.DBNull.Value) ? "" : Convert.ToString(row["Temperature"]);
                                break;
                            }
                        }
                    }

                }
                #endregion
            }
            #region "Out time Get multiple Punch"

            // An empty view skips every remaining step, leaving both date-times at the sentinel.
            if (objAttCalculationPunchDataView.Count > 1)
            {
                int PunchEntryCount = objAttCalculationPunchDataView.Count;
                // The last row becomes the out punch whatever its direction. Example: rows 09:00
                // in and 13:05 in give PunchOutTime "13:05:00".
                objAttendanceLogs.PunchOutTime = Convert.ToDateTime(objAttCalculationPunchDataView[PunchEntryCount - 1]["LogDate"]).ToString("HH:mm:ss");
                objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(objAttCalculationPunchDataView[PunchEntryCount - 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                objAttendanceLogs.PunchOutDeviceId = Convert.ToInt32(objAttCalculationPunchDataView[PunchEntryCount - 1]["DeviceId"]);
                objAttendanceLogs.OutTimeTemptature = (objAttCalculationPunchDataView[PunchEntryCount - 1]["Temperature"] == System.DBNull.Value) ? "" : Convert.ToString(objAttCalculationPunchDataView[PunchEntryCount - 1]["Temperature"]);

                #region punches are not considered first & last punch
                // With first-and-last-punch mode off, the out fields are rebuilt from direction
                // alone; PunchOutTime ends empty when no out row exists.
                if (App_Category_IsConsiderFirstAndLastPunch == false)
                {
                    objAttendanceLogs.PunchOutTime = "";
                    objAttendanceLogs.OutTimeTemptature = "";
                    objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
                    // There is no break, so the last out row in the view's order wins, unlike the
                    // in pass, which keeps the first match; work codes are not checked here.
                    foreach (DataRowView row in objAttCalculationPunchDataView)
                    {
                        if (row["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.PunchOutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(row["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                            objAttendanceLogs.PunchOutDeviceId = Convert.ToInt32(row["DeviceId"]);
                            objAttendanceLogs.OutTimeTemptature = (row["Temperature"] == System.DBNull.Value) ? "" : Convert.ToString(row["Temperature"]);
                        }
                    }
                }
                #endregion
            }
            #endregion
            else if (objAttCalculationPunchDataView.Count == 1 && objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "out")
            {
                // A lone out punch becomes the out time; InTimeDateTime stays at the sentinel
                // because the in pass found no row.
                objAttendanceLogs.PunchOutTime = Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]).ToString("HH:mm:ss");
                objAttendanceLogs.OutTimeDateTime = Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");
                objAttendanceLogs.PunchOutDeviceId = Convert.ToInt32(objAttCalculationPunchDataView[0]["DeviceId"]);
                objAttendanceLogs.OutTimeTemptature = (objAttCalculationPunchDataView[0]["Temperature"] == System.DBNull.Value) ? "" : Convert.ToString(objAttCalculationPunchDataView[0]["Temperature"]);
            }

            #region Single Punch Entry
            // Uses the same in-or-blank test as the in pass. Each branch compares
            // App_Category_ForSinglePunch with an exact string, so a value matching none of them
            // only sets IsSinglePunch.
            if (objAttCalculationPunchDataView.Count == 1 && (objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "in" || objAttCalculationPunchDataView[0]["AttDirection"].ToString().Trim() == ""))
            {
                objAttendanceLogs.IsSinglePunch = true;
                var pp = new DateTime();
                if (App_Category_ForSinglePunch == "In punch + 1 mins")
                {
                    pp = Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]).AddMinutes(1);
                    // The new row is filled by column position, so it depends on the view's column
                    // order; column 3 holds the generated out time and columns 4 to 6 are set to
                    // "out".
                    DataRowView row = objAttCalculationPunchDataView.AddNew();
                    row.BeginEdit();
                    row[0] = 1;
                    row[1] = System.DateTime.Now;
                    row[2] = EmployeeCodeInDevice;
                    row[3] = pp;
                    row[4] = "out";
                    row[5] = "out";
                    row[6] = "out";
                    row[7] = "0";
                    row[8] = "0";
                    row[9] = "System Entry";
                    row[10] = 4;
                    row[11] = "";
                    row.EndEdit();
                    // The "(SE)" suffix marks PunchOutTime as a system entry, and PunchRecords
                    // gains the generated punch, e.g. ",09:16:00(out)" for an in punch at
                    // 09:15:00.
                    objAttendanceLogs.AttCalculationPunch.Add(pp);
                    // OutTimeDateTime carries the same time, one minute after the in punch.
                    objAttendanceLogs.PunchOutTime = pp.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutTimeDateTime = pp.ToString("yyyy-MM-dd HH:mm:ss");
                    objAttendanceLogs.PunchOutDeviceId = App_Device_SystemEntryDevice;
                    objAttendanceLogs.OutTimeTemptature = "";
                    objAttendanceLogs.PunchRecords = string.Format("{0},{1:HH:mm:ss}(out)", objAttendanceLogs.PunchRecords, pp);
                }
                else if (App_Category_ForSinglePunch == "Shift End Time")
                {

                    // Same as the one-minute branch except that the out time is App_Shift_EndTime
                    // taken as it is, so its date part comes from that setting rather than from
                    // the punch.
                    pp = App_Shift_EndTime;
                    DataRowView row = objAttCalculationPunchDataView.AddNew();
                    row.BeginEdit();
                    row[0] = 1;
                    row[1] = System.DateTime.Now;
                    row[2] = EmployeeCodeInDevice;
                    row[3] = pp;
                    row[4] = "out";
                    row[5] = "out";
                    row[6] = "out";
                    row[7] = "0";
                    row[8] = "0";
                    row[9] = "System Entry";
                    row[10] = 4;
                    row[11] = "";
                    row.EndEdit();
                    objAttendanceLogs.AttCalculationPunch.Add(pp);
                    objAttendanceLogs.PunchOutTime = pp.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutTimeDateTime = pp.ToString("yyyy-MM-dd HH:mm:ss");
                    objAttendanceLogs.OutTimeTemptature = "";
                    objAttendanceLogs.PunchOutDeviceId = App_Device_SystemEntryDevice;
                    objAttendanceLogs.PunchRecords = string.Format("{0},{1:HH:mm:ss}(out)", objAttendanceLogs.PunchRecords, pp);
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                {
                    // Only PunchOutTime and temperature change; OutTimeDateTime keeps the sentinel
                    // set at the top.
                    objAttendanceLogs.PunchOutTime = "00:00";
                    objAttendanceLogs.OutTimeTemptature = "";
                }
                else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // Late minutes are worked out only on an ordinary working day: not on leave,
                    // weekly off, comp off, restricted holiday or holiday.
                    if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday))
                    {
                        #region
                        // Reads AttCalculationPunch[0], so the list must hold at least one entry
                        // here; a punch at or before the shift start leaves LateAppearBy
                        // unchanged.
                        if (objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                        {
                            double Duration_InMinutes = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                            // Lateness under the grace period counts as zero, but at or over it
                            // the whole delay counts. Example: shift 09:00, grace 15; a 09:12
                            // punch gives 0, a 09:20 punch gives 20.
                            if (Duration_InMinutes < App_Category_GraceTimeForLateComing)
                            {
                                Duration_InMinutes = 0;
                            }
                            objAttendanceLogs.LateAppearBy = Convert.ToInt32(Duration_InMinutes);
                            // A short leave absorbs lateness up to its length: with a 60-minute
                            // short leave the 20 minutes above becomes 0, while 75 minutes would
                            // stay 75.
                            if (objAttendanceLogs.IsOnShortLeave == 1 && objAttendanceLogs.LateAppearBy <= App_Category_ShortLeaveDurationMins)
                            {
                                objAttendanceLogs.LateAppearBy = 0;
                            }
                        }
                        #endregion
                    }
                    objAttendanceLogs.PunchOutTime = "00:00";
                    // Unlike the other branches, this sentinel is written without a time part.
                    objAttendanceLogs.OutTimeDateTime = "1900-01-01";
                    objAttendanceLogs.OutTimeTemptature = "";

                }
                else if (App_Category_ForSinglePunch == "No Shift +Absent")
                {
                    // On a working day the single punch is discarded: both sides reset, NoShift as
                    // the shift, the absent device on both sides, and a fresh empty punch list. On
                    // other days only IsSinglePunch changes.
                    if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday))
                    {
                        objAttendanceLogs.PunchOutTime = "00:00";
                        objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
                        objAttendanceLogs.OutTimeTemptature = "";
                        objAttendanceLogs.PunchInTime = "00:00";
                        objAttendanceLogs.InTimeTemptature = "";
                        objAttendanceLogs.InTimeDateTime = "1900-01-01 00:00:00";
                        objAttendanceLogs.ShiftId = App_Shift_NoShift;
                        objAttendanceLogs.PunchInDeviceId = App_Device_AbsentDevice;
                        objAttendanceLogs.PunchOutDeviceId = App_Device_AbsentDevice;
                        objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                    }
                }
                else if (App_Category_ForSinglePunch == "Mark Half Day")
                {
                    // Only the out side is cleared on a working day; the in punch, its device and
                    // its temperature stay as found.
                    if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday))
                    {
                        objAttendanceLogs.PunchOutTime = "00:00";
                        objAttendanceLogs.OutTimeDateTime = "1900-01-01 00:00:00";
                        objAttendanceLogs.OutTimeTemptature = "";
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
