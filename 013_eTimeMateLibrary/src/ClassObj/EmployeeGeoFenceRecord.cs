/*
 * Records one geofence-related action by an employee, with the action name as text and its
 * creation time.
 */
namespace eTimeMate_Library.ClassObj
{
    using System;

    public class EmployeeGeoFenceRecord
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ActionName { get; set; }
    }
}
