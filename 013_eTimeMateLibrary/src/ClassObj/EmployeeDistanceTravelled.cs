using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Distance one employee travelled on one day, summed from the odometer readings of the watch
    /// geo-location records (metres, and as text in km).
    /// </summary>
    public class EmployeeDistanceTravelled
    {
        public string EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public decimal TotalDistanceTravelled { get; set; }
        public string TotalDistanceTravelledKM { get; set; }
        public DateTime TravelledDate { get; set; }
    }
}
