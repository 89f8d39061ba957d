/*
 * Holds one canteen timing record; begin and end times stay strings, with no parsing or range
 * check here.
 */
namespace eTimeMate_Library.ClassObj
{
    public class CanteenTiming
    {
        public int CanteenTimingId { get; set; }
        public int CanteenItemId { get; set; }
        public string CanteenTimingName { get; set; }
        public string CanteenTimingShortName { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
    }
}
