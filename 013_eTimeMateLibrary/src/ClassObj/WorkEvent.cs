using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A work event reported for an employee (table WorkEvent).
    /// </summary>
    public class WorkEvent
    {
        public string APIAccountName { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int WorkEventId { get; set; }
        public DateTime WorkEventdate { get; set; }
        public string WorkEventstr { get; set; }
    }
}
