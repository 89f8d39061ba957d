namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A named set of shifts an employee may be given (ShiftGroups table).
    /// </summary>
    public class ShiftGroup
    {
        public string ShiftGroupCode { get; set; }
        public string ShiftGroupName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Comma-separated ids of the shifts in the group.
        /// </summary>
        public string ShiftIds { get; set; }
    }
}
