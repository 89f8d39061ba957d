namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Which SMS notifications are held back on the excluded days, and the days themselves (one
    /// row of ExcludeSMSDays).
    /// </summary>
    public class ExcludeSMSDays
    {
        public int IsFirstIn { get; set; }
        public int IsLastOut { get; set; }
        public int IsAllInOut { get; set; }
        public int IsNoPunch { get; set; }
        public int IsPresent { get; set; }
        public int IsAbsent { get; set; }
        public string ExcludeDays { get; set; }
    }
}
