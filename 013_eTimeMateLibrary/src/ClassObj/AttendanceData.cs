namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One punch in a bulk attendance upload (clockDate dd-MM-yyyy, clockTime HH:mm:ss, indicator
    /// IN, OUT or BOTH). The reply echoes each punch with message and uploadFlag ("Y" when taken).
    /// </summary>
    public class AttendanceData
    {
        public string empNum { get; set; }
        public string clockDate { get; set; }
        public string clockTime { get; set; }
        public string indicator { get; set; }
        public string location { get; set; }
        public string message { get; set; }
        public string uploadFlag { get; set; }
    }
}
