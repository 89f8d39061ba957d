using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    // Members the employee self-service requests (021 ApplyController, ManagerDetailController)
    // call or need and no file held, written from their callers and the tables 013's upgrade creates.
    public partial class AttendanceLogDAL
    {
        /// <summary>A shift allowance claim for a day, waiting for the manager (IsApproved 0).</summary>
        public string AddEmployeeShiftAllowance(string AttendanceDate, string EmployeeId, int ShiftId, decimal Present, string Remarks)
        {
            eTime_ExecuteParametrizeQuery_Cloud("insert into Proll_EmployeeShiftAllowance(AttendanceDate,EmployeeId,ShiftId,Present,Remarks,AppliedDate,IsApproved) " +
                "values(@AttendanceDate,@EmployeeId,@ShiftId,@Present,@Remarks,@AppliedDate,0)", new List<SqlParameter> {
                new SqlParameter("@AttendanceDate", Convert.ToDateTime(AttendanceDate)), new SqlParameter("@EmployeeId", Convert.ToInt32(EmployeeId)),
                new SqlParameter("@ShiftId", ShiftId), new SqlParameter("@Present", Present), new SqlParameter("@Remarks", (object)Remarks ?? DBNull.Value),
                new SqlParameter("@AppliedDate", DateTime.Now) });
            return "Entry Applied Successfully.";
        }

        /// <summary>The manager's answer to a shift allowance claim: IsApproved 1 approved, 2 declined.</summary>
        public void ApproveDeclinedEmployeeShiftAllowance(string EmployeeShiftAllowanceId, string ManagerRemarks, bool IsApproved)
        {
            eTime_ExecuteParametrizeQuery_Cloud("update Proll_EmployeeShiftAllowance set IsApproved=@IsApproved,ManagerRemarks=@ManagerRemarks,ApprovedDate=@ApprovedDate " +
                "where EmployeeShiftAllowanceId=@Id", new List<SqlParameter> { new SqlParameter("@IsApproved", IsApproved ? 1 : 2),
                new SqlParameter("@ManagerRemarks", (object)ManagerRemarks ?? DBNull.Value), new SqlParameter("@ApprovedDate", DateTime.Now), new SqlParameter("@Id", Convert.ToInt32(EmployeeShiftAllowanceId)) });
        }

        /// <summary>
        /// The claims still waiting (IsApproved 0) of the employees (comma separated ids) from
        /// FromDate to ToDate, for the manager's list, whose approval takes the claim's id.
        /// </summary>
        public DataTable GetEmployeeAppliedShiftAllowanceEntryESSForAllDate(string EmployeeIds, DateTime FromDate, DateTime ToDate)
        {
            var parameters = new List<SqlParameter> { new SqlParameter("@FromDate", FromDate.Date), new SqlParameter("@ToDate", ToDate.Date.AddDays(1)) };
            var names = new List<string>();
            foreach (string id in (EmployeeIds ?? "").Split(','))
            {
                if (id.Trim() == "") continue;
                names.Add("@EmployeeId" + names.Count);
                parameters.Add(new SqlParameter(names[names.Count - 1], Convert.ToInt32(id)));
            }
            if (names.Count == 0) return new DataTable();
            return eTime_ReturnDataTableAsync("", "select EmployeeShiftAllowanceId, Employees.EmployeeId, EmployeeCode, EmployeeName, AttendanceDate, Present, Proll_EmployeeShiftAllowance.Remarks " +
                "from Proll_EmployeeShiftAllowance inner join Employees on Proll_EmployeeShiftAllowance.EmployeeId = Employees.EmployeeId where IsApproved=0 " +
                "and AttendanceDate>=@FromDate and AttendanceDate<@ToDate and Employees.EmployeeId in (" + string.Join(",", names) + ")", parameters).GetAwaiter().GetResult();
        }
    }

    public partial class EmployeeLeaveEntryDAL
    {
        /// <summary>
        /// "Restricted Holiday Limit Exceeded." when the employee already has as many entries of the
        /// leave type in the leave date's year as MasterSettings.RestrictedHolidayLimit allows
        /// (5 when unset, as SettingsDAL reads it); otherwise "".
        /// </summary>
        public string CheckRestrictedHolidayLimit(EmployeeLeaveEntry objEmployeeLeaveEntry)
        {
            DateTime day = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate);
            DataTable dt = eTime_ReturnDataTableAsync("", "select (select count(*) from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId " +
                "and LeaveDate>=@FromDate and LeaveDate<@ToDate) as Taken, (select max(RestrictedHolidayLimit) from MasterSettings) as HolidayLimit", new List<SqlParameter> {
                new SqlParameter("@EmployeeId", Convert.ToInt32(objEmployeeLeaveEntry.EmployeeIds[0])), new SqlParameter("@LeaveTypeId", objEmployeeLeaveEntry.LeaveTypeId),
                new SqlParameter("@FromDate", new DateTime(day.Year, 1, 1)), new SqlParameter("@ToDate", new DateTime(day.Year + 1, 1, 1)) }).GetAwaiter().GetResult();
            int limit = dt.Rows[0]["HolidayLimit"] == DBNull.Value ? 5 : Convert.ToInt32(dt.Rows[0]["HolidayLimit"]);
            return Convert.ToInt32(dt.Rows[0]["Taken"]) >= limit ? "Restricted Holiday Limit Exceeded." : "";
        }
    }
}
