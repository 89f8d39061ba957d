using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A geo-location record of an employee from EmployeeWatchGeoLocation (and its _bck archive),
    /// with the employee's code and name added.
    /// </summary>
    public class EmployeeLocationData
    {
        public long EmployeeWatchGeoLocationId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime CaptureTimeStamp { get; set; }
        public decimal Lattitude { get; set; }
        public decimal Longitude { get; set; }
        public string ActivityType { get; set; }
        public string ActionEvent { get; set; }
        public string Address { get; set; }
    }
}
