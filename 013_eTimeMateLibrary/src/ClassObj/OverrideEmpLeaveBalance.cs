namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One overridden leave balance of an employee (table OveEmpLeavesBalance); the values other
    /// than the id are kept as text as read.
    /// </summary>
    public class OverrideEmpLeaveBalance
    {
        public int OveEmpLeavesBalanceId { get; set; }
        public string LeaveBalance { get; set; }
        public string CreditedCycle { get; set; }
        public string EmployeeId { get; set; }
        public string LeaveTypeId { get; set; }
        public string Remarks { get; set; }
    }
}
