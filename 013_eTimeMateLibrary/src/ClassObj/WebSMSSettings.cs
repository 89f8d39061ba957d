namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Switches, schedule times, current statuses and last-run values of the web SMS notifications
    /// (all in/out, present, absent), one row of WebSMSSettings.
    /// </summary>
    public class WebSMSSettings
    {
        public bool IsAllInOut { get; set; }
        public bool IsPresent { get; set; }
        public bool IsAbsent { get; set; }
        public string AllInOutStatus { get; set; }
        public string AllInOutLastRun { get; set; }
        public string PresentScheduleTime { get; set; }
        public string PresentCurrentStatus { get; set; }
        public string PresentLastRun { get; set; }
        public string AbsentScheduleTime { get; set; }
        public string AbsentCurrentStatus { get; set; }
        public string AbsenttLastRun { get; set; }
    }
}
