/*
 * Decides whether a DataRow and an AttendanceLogs object hold the same attendance record by
 * checking a fixed set of columns against the properties of the same name. IsRowEqual is private
 * to the partial CalculateAttendance_MultiTable class, so only that class's code can call it. It
 * shares no state and reads nothing but its two arguments. The checks are nested ifs: each is
 * reached only when every earlier one passed, and any failed check falls through to the single
 * false return at the end.
 */
namespace eTimeMate_Library.Data_Access_Layler
{
  public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns true only when every checked column matches its property. Columns are read by
        /// name, so a row whose table lacks one of these columns makes the DataRow indexer throw.
        /// Because the checks stop at the first mismatch, that throw happens only if all earlier
        /// checks have passed.
        /// </summary>
        private bool IsRowEqual(System.Data.DataRow objNewDataRow, eTimeMate_Library.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Most checks compare the ToString text of both sides, so they compare how values are
            // written, not the values themselves. For example, a cell holding 1.50 and a property
            // holding 1.5 would count as different if their types write them that way.
            if (objNewDataRow["LeaveDuration"].ToString() == objAttendanceLogs.LeaveDuration.ToString())
            {
                if (objNewDataRow["Duration"].ToString() == objAttendanceLogs.Duration.ToString())
                {
                    if (objNewDataRow["OutDeviceId"].ToString() == objAttendanceLogs.OutDeviceId.ToString())
                    {
                        // Several columns are joined with && inside one if. They short-circuit
                        // left to right, so a mismatch on LeaveTypeId stops the check before
                        // P3Status or P2Status is read.
                        if (objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() && objNewDataRow["P3Status"].ToString() == objAttendanceLogs.P3Status.ToString() && objNewDataRow["P2Status"].ToString() == objAttendanceLogs.P2Status.ToString())
                        {
                            if (objNewDataRow["ShiftId"].ToString() == objAttendanceLogs.ShiftId.ToString() && objNewDataRow["OutTime"].ToString() == objAttendanceLogs.OutTime.ToString())
                            {
                                if (objNewDataRow["OverTimeE"].ToString() == objAttendanceLogs.OverTimeE.ToString() && objNewDataRow["P1Status"].ToString() == objAttendanceLogs.P1Status.ToString())
                                {
                                    if (objNewDataRow["InDeviceId"].ToString() == objAttendanceLogs.InDeviceId.ToString() && objNewDataRow["LeaveType"].ToString() == objAttendanceLogs.LeaveType.ToString())
                                    {
                                        if (objNewDataRow["LeaveTypeId"].ToString() == objAttendanceLogs.LeaveTypeId.ToString() && objNewDataRow["SpecialOffType"].ToString() == objAttendanceLogs.SpecialOffType.ToString())
                                        {
                                            // Flag columns such as IsPartialDay go through
                                            // Convert.ToBoolean on both sides instead of text
                                            // comparison. This lets a cell and a property that
                                            // hold the flag as different types, for example a bool
                                            // and a number, still compare by truth value. A DBNull
                                            // cell here makes Convert.ToBoolean throw an
                                            // InvalidCastException instead of the method returning
                                            // false.
                                            if (objNewDataRow["Holiday"].ToString() == objAttendanceLogs.Holiday.ToString() && System.Convert.ToBoolean(objNewDataRow["IsPartialDay"]) == System.Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && objNewDataRow["Status"].ToString() == objAttendanceLogs.Status.ToString())
                                            {
                                                // IsonSpecialOff and MissedOutPunch use the same
                                                // boolean conversion as IsPartialDay, while Present
                                                // stays a text comparison.
                                                if (objNewDataRow["Present"].ToString() == objAttendanceLogs.Present.ToString() && System.Convert.ToBoolean(objNewDataRow["IsonSpecialOff"]) == System.Convert.ToBoolean(objAttendanceLogs.IsonSpecialOff) && System.Convert.ToBoolean(objNewDataRow["MissedOutPunch"]) == System.Convert.ToBoolean(objAttendanceLogs.MissedOutPunch))
                                                {
                                                    if (objNewDataRow["WeeklyOff"].ToString() == objAttendanceLogs.WeeklyOff.ToString())
                                                    {
                                                        // Checks seven columns in one condition and mixes
                                                        // both kinds of check: MissedInPunch and IsOnLeave
                                                        // are compared as booleans, and the remark and
                                                        // detailed-status columns as text. All seven must
                                                        // agree for the checks to go on.
                                                        if (objNewDataRow["Absent"].ToString() == objAttendanceLogs.Absent.ToString() && System.Convert.ToBoolean(objNewDataRow["MissedInPunch"]) == System.Convert.ToBoolean(objAttendanceLogs.MissedInPunch) && objNewDataRow["LeaveRemarks"].ToString() == objAttendanceLogs.LeaveRemarks.ToString() && objNewDataRow["SpecialOffRemark"].ToString() == objAttendanceLogs.SpecialOffRemark.ToString() && System.Convert.ToBoolean(objNewDataRow["IsOnLeave"]) == System.Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objNewDataRow["DetailedStatus"].ToString() == objAttendanceLogs.DetailedStatus.ToString() && objNewDataRow["DetailedStatusCode"].ToString() == objAttendanceLogs.DetailedStatusCode.ToString())
                                                        {
                                                            if (objNewDataRow["EarlyBy"].ToString() == objAttendanceLogs.EarlyBy.ToString())
                                                            {
                                                                if (objNewDataRow["OverTime"].ToString() == objAttendanceLogs.OverTime.ToString() && objNewDataRow["InTime"].ToString() == objAttendanceLogs.InTime.ToString() && objNewDataRow["StatusCode"].ToString() == objAttendanceLogs.StatusCode.ToString())
                                                                {
                                                                    if (objNewDataRow["EmployeeId"].ToString() == objAttendanceLogs.EmployeeId.ToString())
                                                                    {
                                                                        // LeaveStatus is the only property converted to
                                                                        // double before ToString. The property's text is
                                                                        // therefore the double's default formatting, and the
                                                                        // cell's text must match it exactly. For example, a
                                                                        // property of 0.5 becomes "0.5" under a culture with
                                                                        // a dot decimal separator, so the cell must also
                                                                        // write "0.5".
                                                                        if (objNewDataRow["LeaveStatus"].ToString() == System.Convert.ToDouble(objAttendanceLogs.LeaveStatus).ToString())
                                                                        {
                                                                            // The cell is turned into a DateTime and formatted
                                                                            // as year-month-day, so any time of day stored in
                                                                            // the cell is dropped before comparing. The
                                                                            // property's own ToString must produce that same
                                                                            // yyyy-MM-dd text to match. A cell that cannot be
                                                                            // converted to a DateTime throws here instead of
                                                                            // giving false.
                                                                            if (System.Convert.ToDateTime(objNewDataRow["AttendanceDate"]).ToString("yyyy-MM-dd") == objAttendanceLogs.AttendanceDate.ToString())
                                                                            {
                                                                                // LateBy and ReportPunchRecords are checked together
                                                                                // as text once the date matches.
                                                                                if (objNewDataRow["LateBy"].ToString() == objAttendanceLogs.LateBy.ToString() && objNewDataRow["ReportPunchRecords"].ToString() == objAttendanceLogs.ReportPunchRecords.ToString())
                                                                                {
                                                                                    if (objNewDataRow["EarlyByAdjustment"].ToString() == objAttendanceLogs.EarlyByAdjustment.ToString())
                                                                                    {
                                                                                        // The adjustment columns and CompOff in the
                                                                                        // following checks are each compared as plain text,
                                                                                        // one per nested if.
                                                                                        if (objNewDataRow["LateComEarlygoingAdjustment"].ToString() == objAttendanceLogs.LateComEarlygoingAdjustment.ToString())
                                                                                        {
                                                                                            if (objNewDataRow["CompOff"].ToString() == objAttendanceLogs.CompOff.ToString())
                                                                                            {
                                                                                                if (objNewDataRow["LateByAdjustment"].ToString() == objAttendanceLogs.LateByAdjustment.ToString())
                                                                                                {
                                                                                                    if (objNewDataRow["OverTime1"].ToString() == objAttendanceLogs.OverTime1.ToString())
                                                                                                    {
                                                                                                        if (objNewDataRow["OverTime2"].ToString() == objAttendanceLogs.OverTime2.ToString())
                                                                                                        {
                                                                                                            if (objNewDataRow["DailyLateLOP"].ToString() == objAttendanceLogs.DailyLateLOP.ToString())
                                                                                                            {
                                                                                                                // BeginTime and EndTime are compared as text along
                                                                                                                // with DailyEarlyLOP. Their match therefore depends
                                                                                                                // on both sides writing times in the same format.
                                                                                                                if (objNewDataRow["DailyEarlyLOP"].ToString() == objAttendanceLogs.DailyEarlyLOP.ToString() && objNewDataRow["BeginTime"].ToString() == objAttendanceLogs.BeginTime.ToString() && objNewDataRow["EndTime"].ToString() == objAttendanceLogs.EndTime.ToString())
                                                                                                                {
                                                                                                                    if (objNewDataRow["TotalDuration"].ToString() == objAttendanceLogs.TotalDuration.ToString())
                                                                                                                    {
                                                                                                                        // Reached only after every column above has matched,
                                                                                                                        // TotalDuration being the last one checked.
                                                                                                                        return true;
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every failed check ends here, so the method never says which column differed.
            return false;
        }
    }
}
