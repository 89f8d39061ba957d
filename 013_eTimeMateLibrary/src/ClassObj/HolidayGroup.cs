namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A named holiday calendar that employees are assigned to (HolidayGroups table).
    /// </summary>
    public class HolidayGroup
    {
        public string HolidayGroupCode { get; set; }
        public string HolidayGroupName { get; set; }
        public string Description { get; set; }
    }
}
