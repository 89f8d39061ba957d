using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Attendance of employees who work several shifts a day ("Multiple Shifts in a Day"), written
    /// for this build from its callers (the multi-shift report pages of parts 007 and 010) and the
    /// rows those pages then read: one MultiShiftAttendanceLogs row an employee and day, with the
    /// in/out punch, duration, late/early minutes and status of each of the nine shift slots.
    /// The day's slots are the employee's multi-shift assignment covering the day
    /// (MultiShiftEmployeeShift, the latest one), else the department's row for the day
    /// (MultiShiftDepartmentShift). Each punch of the day (DeviceLogs_M_yyyy, by the employee's
    /// EmployeeCodeInDevice) belongs to the slot(s) whose shift time is nearest to it; a slot's first
    /// punch is its in, its last (when there are two or more) its out: both give "P", else "A"; a
    /// missing in or out punch is written as the "Absent Device", as the single-shift calculation does.
    /// Leaves, holidays and weekly offs are not worked out (their columns are written as 0).
    /// </summary>
    public class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        private readonly DataTable MultiShifts;
        private readonly DataTable DepartmentMultiShifts;
        private readonly int AbsentDevice;

        public CalculateAttendance_MultiShift(string FromDate, string ToDate, string DepartmentIds, string EmployeeIds, TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            AbsentDevice = eTime_ExecuteScalarInt("select DeviceId from Devices where DeviceSName='Absent Device'", "");
            MultiShifts = eTime_ExecuteDataTable_Parameterize("select MultiShiftId, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime from MultiShifts", "");
            DepartmentMultiShifts = eTime_ExecuteDataTable_Parameterize("select * from MultiShiftDepartmentShift where Shiftdate between @From and @To", "",
                ("@From", Convert.ToDateTime(FromDate).Date), ("@To", Convert.ToDateTime(ToDate).Date));
            // only the departments of the calculation
            HashSet<string> departments = new HashSet<string>((DepartmentIds ?? "").Split(',').Select(d => d.Trim()).Where(d => d != ""));
            foreach (DataRow row in DepartmentMultiShifts.Select().Where(r => !departments.Contains(r["DepartmentId"].ToString())))
            {
                DepartmentMultiShifts.Rows.Remove(row);
            }
        }

        /// <summary>Recalculates the employee's days from FromDate to ToDate (dates of "yyyy-MM-dd HH:mm" texts).</summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId)
        {
            int employeeId = Convert.ToInt32(EmployeeId);
            DateTime from = Convert.ToDateTime(FromDate).Date, to = Convert.ToDateTime(ToDate).Date;
            DataTable employee = eTime_ExecuteDataTable_Parameterize("select EmployeeCodeInDevice, DepartmentId from Employees where EmployeeId=@EmployeeId", "", ("@EmployeeId", employeeId));
            if (employee.Rows.Count == 0) return;
            string userId = employee.Rows[0]["EmployeeCodeInDevice"].ToString().Trim();
            string departmentId = employee.Rows[0]["DepartmentId"].ToString();
            DataTable assignments = eTime_ExecuteDataTable_Parameterize("select * from MultiShiftEmployeeShift where EmployeeId=@EmployeeId and Shiftdate<=@To and (ToDate is null or ToDate>=@From) order by MultiShiftEmployeeShiftId", "",
                ("@EmployeeId", employeeId), ("@From", from), ("@To", to));
            DataTable punches = Punches(userId, from, to);

            for (DateTime day = from; day <= to; day = day.AddDays(1))
            {
                eTime_ExecuteNonQuery_Parameterize("delete from MultiShiftAttendanceLogs where EmployeeId=@EmployeeId and AttendanceDate=@Day", "", ("@EmployeeId", employeeId), ("@Day", day));
                DataRow slots = assignments.Select().LastOrDefault(a => Convert.ToDateTime(a["Shiftdate"]).Date <= day && (a["ToDate"] == DBNull.Value || Convert.ToDateTime(a["ToDate"]).Date >= day))
                    ?? DepartmentMultiShifts.Select().LastOrDefault(d => d["DepartmentId"].ToString() == departmentId && Convert.ToDateTime(d["Shiftdate"]).Date == day);
                if (slots == null) continue;
                WriteDay(employeeId, day, slots, punches.Select().Where(p => Convert.ToDateTime(p["LogDate"]).Date == day).OrderBy(p => Convert.ToDateTime(p["LogDate"])).ToList());
            }
        }

        /// <summary>The employee's approved (or unflagged) punches of the range, from the monthly punch tables that exist.</summary>
        private DataTable Punches(string userId, DateTime from, DateTime to)
        {
            DataTable punches = new DataTable();
            for (DateTime month = new DateTime(from.Year, from.Month, 1); month <= to; month = month.AddMonths(1))
            {
                string table = "DeviceLogs_" + month.ToString("M_yyyy");
                if (eTime_ExecuteScalarInt_Parameterize("select count(*) from INFORMATION_SCHEMA.TABLES where TABLE_NAME=@Table", "", ("@Table", table)) == 0) continue;
                punches.Merge(eTime_ExecuteDataTable_Parameterize("select LogDate, DeviceId from " + table + " where LTRIM(RTRIM(UserId))=@UserId and LogDate between @From and @To and (IsApproved is null or IsApproved=1)", "",
                    ("@UserId", userId), ("@From", from), ("@To", to.AddDays(1).AddSeconds(-1))));
            }
            if (punches.Columns.Count == 0)
            {
                punches.Columns.Add("LogDate", typeof(DateTime));
                punches.Columns.Add("DeviceId", typeof(int));
            }
            return punches;
        }

        private void WriteDay(int employeeId, DateTime day, DataRow slots, List<DataRow> punches)
        {
            // each slot's shift as begin/end on the day (an end at or before the begin is on the next day)
            var shifts = new Dictionary<int, Tuple<DataRow, DateTime, DateTime>>();
            for (int k = 1; k <= 9; k++)
            {
                if (slots["MultiShiftId" + k] == DBNull.Value) continue;
                DataRow shift = MultiShifts.Select("MultiShiftId=" + Convert.ToInt32(slots["MultiShiftId" + k])).FirstOrDefault();
                if (shift == null) continue;
                DateTime begin = day + TimeOfDay(shift["MultiShiftBeginTime"]), end = day + TimeOfDay(shift["MultiShiftEndTime"]);
                if (end <= begin) end = end.AddDays(1);
                shifts[k] = Tuple.Create(shift, begin, end);
            }
            // each punch goes to the slot(s) whose shift is nearest to it (0 inside the shift)
            var slotPunches = shifts.Keys.ToDictionary(k => k, k => new List<DataRow>());
            foreach (DataRow punch in punches)
            {
                DateTime at = Convert.ToDateTime(punch["LogDate"]);
                if (shifts.Count == 0) break;
                double nearest = shifts.Values.Min(s => Distance(at, s.Item2, s.Item3));
                foreach (int k in shifts.Keys.Where(k => Distance(at, shifts[k].Item2, shifts[k].Item3) == nearest)) slotPunches[k].Add(punch);
            }

            string times = string.Join(",", punches.Select(p => Convert.ToDateTime(p["LogDate"]).ToString("HH:mm")));
            var columns = new List<string> { "EmployeeId", "AttendanceDate", "PunchRecords", "ReportPunchRecords", "IsOnLeave", "LeaveTypeId", "LeaveStatus", "IsonSpecialOff", "WeeklyOff", "Holiday", "IsOnRestrictedHoliday", "IsOnCompOff" };
            var values = new List<object> { employeeId, day, times, times, 0, 0, 0, 0, 0, 0, 0, 0 };
            foreach (int k in shifts.Keys)
            {
                List<DataRow> mine = slotPunches[k];
                DateTime begin = shifts[k].Item2, end = shifts[k].Item3;
                DataRow first = mine.FirstOrDefault(), last = mine.Count > 1 ? mine.Last() : null;
                bool present = first != null && last != null;
                DateTime? inTime = first == null ? (DateTime?)null : Convert.ToDateTime(first["LogDate"]);
                DateTime? outTime = last == null ? (DateTime?)null : Convert.ToDateTime(last["LogDate"]);
                string p = "MultiShift" + k, id = "MultiShiftId" + k;
                columns.AddRange(new[] { id, p + "PunchRecords", id + "InTime", id + "InDeviceId", id + "OutTime", id + "OutDeviceId", id + "Duration", id + "LateBy", id + "EarlyBy",
                    p + "Remarks", p + "StatusCode", p + "DetailedStatusCode", p + "Status", p + "DetailedStatus" });
                values.AddRange(new object[] { shifts[k].Item1["MultiShiftId"], string.Join(",", mine.Select(r => Convert.ToDateTime(r["LogDate"]).ToString("HH:mm"))),
                    inTime?.ToString("HH:mm"), first?["DeviceId"] ?? AbsentDevice, outTime?.ToString("HH:mm"), last?["DeviceId"] ?? AbsentDevice,
                    present ? (int)(outTime.Value - inTime.Value).TotalMinutes : 0,
                    inTime > begin ? (int)(inTime.Value - begin).TotalMinutes : 0,
                    present && outTime < end ? (int)(end - outTime.Value).TotalMinutes : 0,
                    first != null && !present ? "Missed Out Punch" : "",
                    present ? "P" : "A", present ? "P" : "A", present ? "Present" : "Absent", present ? "Present" : "Absent" });
            }
            eTime_ExecuteNonQuery_Parameterize("insert into MultiShiftAttendanceLogs (" + string.Join(",", columns) + ") values (@" + string.Join(",@", columns) + ")", "",
                columns.Select((c, i) => ("@" + c, values[i])).ToArray());
        }

        private static TimeSpan TimeOfDay(object value)
        {
            TimeSpan time;
            return TimeSpan.TryParse(Convert.ToString(value), out time) ? time : TimeSpan.Zero;
        }

        private static double Distance(DateTime at, DateTime begin, DateTime end)
        {
            return at < begin ? (begin - at).TotalMinutes : at > end ? (at - end).TotalMinutes : 0;
        }
    }
}
