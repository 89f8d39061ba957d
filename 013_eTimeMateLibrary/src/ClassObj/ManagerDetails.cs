namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A reporting manager of an employee.
    /// </summary>
    public class ManagerDetails
    {
        public string Email { get; set; }
        public string EmployeeCode { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
    }
}
