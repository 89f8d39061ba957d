using System;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Members the self-service controllers call on 013's data-access classes in the form they
    /// call them, written from the callers; each works on the tables that 013 keeps for it.
    /// </summary>
    public static class ESSDataAccessExtension
    {
        /// <summary>A not-declined leave entry of the employee that overlaps FromDate..ToDate.</summary>
        public static bool IsLeaveExistsBetweenFromDateToDate(this EmployeeLeaveEntryDAL objDAL, string EmployeeId, string FromDate, string ToDate, double LeaveStatus)
        {
            return objDAL.eTime_ExecuteScalarInt_Parameterize(
                "select count(*) from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveDate<=@ToDate and ToDate>=@FromDate and (IsApproved is null or IsApproved<>2)", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@FromDate", Convert.ToDateTime(FromDate)), ("@ToDate", Convert.ToDateTime(ToDate))) > 0;
        }

        /// <summary>A leave entry of the leave type, applied and not yet approved or declined, over exactly these dates.</summary>
        public static bool IsAppliedLeaveExistsBetweenFromDateToDate(this EmployeeLeaveEntryDAL objDAL, string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            return objDAL.eTime_ExecuteScalarInt_Parameterize(
                "select count(*) from EmployeeLeaveEntries where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and LeaveDate=@FromDate and ToDate=@ToDate and (IsApproved is null or IsApproved=0)", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@FromDate", Convert.ToDateTime(FromDate)), ("@ToDate", Convert.ToDateTime(ToDate))) > 0;
        }

        /// <summary>
        /// Out-door entries waiting for approval of the employees (comma separated ids) starting
        /// between FromDate and ToDate, with the employee's code and name (as GetEmployeeAppliedLeaveESS
        /// for leave).
        /// </summary>
        public static DataTable GetEmployeeAppliedODEntryESS(this EmployeeSpecialEntryDAL objDAL, string EmployeeIds, string FromDate, string ToDate)
        {
            string Ids = string.Join(",", (EmployeeIds ?? "").Split(',').Where(id => id.Trim().Length > 0 && id.Trim().All(char.IsDigit)).Select(id => id.Trim()));
            return objDAL.eTime_ExecuteDataTable_Parameterize("select EmployeeSpecialEntries.*, Employees.EmployeeCode, Employees.EmployeeName from EmployeeSpecialEntries inner join Employees on EmployeeSpecialEntries.EmployeeId=Employees.EmployeeId where EmployeeSpecialEntries.EmployeeId in (" + (Ids == "" ? "0" : Ids) + ") and ODApplicationStatus='Applied' and SpecialEntryDate between @FromDate and @ToDate and Employees.RecordStatus=1 order by SpecialEntryDate desc", "",
                ("@FromDate", Convert.ToDateTime(FromDate).Date), ("@ToDate", Convert.ToDateTime(ToDate).Date));
        }

        /// <summary>The codes of the leave types that the filter selects, comma-separated.</summary>
        public static string GetLeaveTypeCodes(this LeaveTypeDAL objDAL, string FilterExpression)
        {
            DataTable dt = objDAL.eTime_ReturnDataTable("select LeaveTypeCode from LeaveTypes where RecordStatus=1 and " + FilterExpression);
            string codes = string.Join(",", dt.Rows.Cast<DataRow>().Select(dr => dr["LeaveTypeCode"].ToString()));
            dt.Dispose();
            return codes;
        }

        /// <summary>The employee's own password change: the old password must match the stored one.</summary>
        public static string ChangePassword(this EmployeeDAL objDAL, string OldPassword, string NewPassword, string EmployeeId)
        {
            int matches = objDAL.eTime_ExecuteScalarInt_Parameterize("select count(*) from Employees where EmployeeId=@EmployeeId and LoginPassword=@LoginPassword", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LoginPassword", CommonFunction.Encrypt(OldPassword ?? "")));
            if (matches == 0)
                return "Old Password is not correct.";
            if (string.IsNullOrWhiteSpace(NewPassword))
                return "Please enter the New Password.";
            objDAL.ChangePassword(NewPassword, EmployeeId);
            return "Password Changed successfully.";
        }

        /// <summary>
        /// The manager's view of the team's leave entries with the approval work flow's status of
        /// each; entries of employees who report to the manager directly carry their own status.
        /// No approval work flow is joined here (see README, Part 021), so the rows come back as
        /// they are.
        /// </summary>
        public static DataTable GetLeaveEntityApproverStatus(this EmployeeDAL objDAL, DataTable dtEntries, int ManagerId, bool IsForApproval)
        {
            return dtEntries;
        }

        /// <summary>
        /// The manager's view of the team's attendance regularization requests with the approval
        /// work flow's status of each: as for leave, no work flow is joined, the rows come back as they are.
        /// </summary>
        public static DataTable GetAttRegularizeEntityApproverStatus(this EmployeeDAL objDAL, DataTable dtEntries, int ManagerId)
        {
            return dtEntries;
        }

        /// <summary>
        /// The approval work flow's description of a leave request, level by level as 013's
        /// EmployeeDAL.ApproveMultiApprovalEmployeeLeaveEntry counts the levels: the EntriesWorkFlow
        /// rows of the employee's department, company and location (0: any), and the reporting
        /// managers when no row holds them. Each level reads "approvers: Approved/Declined/Pending"
        /// by the latest EmployeeLeaveApprovers row of one of its approvers; empty without a work flow.
        /// </summary>
        public static string GetWorkFlowStatusForRequestForLeave(this EmployeeDAL objDAL, string EmployeeId, string DepartmentId, string CompanyId, string Location, string FromDate, string ToDate, string LeaveTypeId)
        {
            var levels = objDAL.eTime_ExecuteDataTable_Parameterize("select EmployeeIds from EntriesWorkFlow where DepartmentId in (0, @DepartmentId) and CompanyId in (0, @CompanyId) and Location in ('0', @Location)", "",
                ("@DepartmentId", Convert.ToInt32(DepartmentId)), ("@CompanyId", Convert.ToInt32(CompanyId)), ("@Location", Location ?? "")).Rows.Cast<DataRow>().Select(r => r["EmployeeIds"].ToString()).ToList();
            if (levels.Count == 0)
                return "";
            string managers = "," + string.Concat(objDAL.eTime_ExecuteDataTable_Parameterize("select ReportingManagerId from EmployeeReportingManagers where EmployeeId=@EmployeeId", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId))).Rows.Cast<DataRow>().Select(r => r["ReportingManagerId"] + ","));
            if (managers != "," && !levels.Any(ids => ids.Contains(managers)))
                levels.Add(managers);
            var approvals = objDAL.eTime_ExecuteDataTable_Parameterize("select ManagerId, IsApproved from EmployeeLeaveApprovers where EmployeeId=@EmployeeId and LeaveTypeId=@LeaveTypeId and FromDate=@FromDate and ToDate=@ToDate order by LastModifiedDate desc", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@LeaveTypeId", Convert.ToInt32(LeaveTypeId)), ("@FromDate", Convert.ToDateTime(FromDate)), ("@ToDate", Convert.ToDateTime(ToDate))).Rows.Cast<DataRow>().ToList();
            return string.Join("; ", levels.Select(ids =>
            {
                DataRow approval = approvals.FirstOrDefault(r => ids.Contains("," + r["ManagerId"] + ","));
                string names = string.Join(", ", ids.Split(',').Where(id => id.Trim() != "").Select(id => objDAL.GetEmployeeDetails(Convert.ToInt32(id)).EmployeeName));
                return names + ": " + (approval == null ? "Pending" : Convert.ToInt32(approval["IsApproved"]) == 1 ? "Approved" : "Declined");
            }));
        }

        /// <summary>
        /// The employees whose leave this employee may apply as delegate: those who delegated to the
        /// employee (EmployeesDelegate.DelagateEmployeeId) for a period that holds today; comma
        /// separated ids for the callers' "in (...)", "0" when there are none.
        /// </summary>
        public static string GetDelegateEmployees(this EmployeeDAL objDAL, string EmployeeId)
        {
            DataTable dt = objDAL.eTime_ExecuteDataTable_Parameterize("select EmployeeId from EmployeesDelegate where DelagateEmployeeId=@EmployeeId and FromDate<=@Today and ToDate>=@Today", "",
                ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@Today", DateTime.Today));
            string ids = string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["EmployeeId"].ToString()));
            return ids == "" ? "0" : ids;
        }
    }
}
