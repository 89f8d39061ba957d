namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One point of an employee's route as sent by the mobile app (EmployeeWatchGeoLocation):
    /// position, activity, device state, the outage it shows and the distance and time since the
    /// previous point.
    /// </summary>
    public class LiveEmployeeLocationData
    {
        public string CaptureTimeStamp { get; set; }
        public decimal lat { get; set; }
        public decimal lng { get; set; }
        public string ActivityType { get; set; }
        public string ActionEvent { get; set; }
        public string Address { get; set; }
        public decimal Speed { get; set; }
        public int IsBatteryCharging { get; set; }
        public string BatteryLevel { get; set; }
        public int is_moving { get; set; }
        public string odometer { get; set; }
        public string network { get; set; }
        public string gps { get; set; }
        public string airplane { get; set; }
        public string enabled { get; set; }
        public string status { get; set; }
        public string accuracyAuthorization { get; set; }
        public bool IsOutage { get; set; }
        public string OutageReason { get; set; }
        public string DistanceTraveled { get; set; }
        public string TimeTaken { get; set; }
    }
}
