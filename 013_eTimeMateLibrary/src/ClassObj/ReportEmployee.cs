namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An employee's id, device code and department id, as strings, for recalculation.
    /// </summary>
    public class ReportEmployee
    {
        public string DepartmentId { get; set; }
        public string EmployeeCodeInDevice { get; set; }
        public string EmployeeId { get; set; }
    }
}
