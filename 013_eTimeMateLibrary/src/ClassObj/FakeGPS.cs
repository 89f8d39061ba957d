using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A fake-GPS app found on an employee's phone (FakeGPS joined to Employees): its package name
    /// and when it was reported (DOC).
    /// </summary>
    public class FakeGPS
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string PackageName { get; set; }
        public DateTime DOC { get; set; }
    }
}
