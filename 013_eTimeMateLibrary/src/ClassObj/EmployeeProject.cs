using System.Collections;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An employee's assignment to a project over a date range (table EmployeeProjects);
    /// EmployeeIds holds the ids when several employees are assigned at once.
    /// </summary>
    public class EmployeeProject
    {
        public string EmployeeCode { get; set; }
        public int EmployeeId { get; set; }
        public ArrayList EmployeeIds { get; set; }
        public string EmployeeName { get; set; }
        public int EmployeeProjectId { get; set; }
        public string ProjectFromDate { get; set; }
        public int ProjectId { get; set; }
        public string ProjectToDate { get; set; }
    }
}
