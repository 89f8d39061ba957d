using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A group of shifts that employees on multiple shifts a day are assigned to.
    /// </summary>
    public class MultiShiftGroup
    {
        public int MultiShiftGroupId { get; set; }
        public string MultiShiftGroupSName { get; set; }
        public string MultiShiftGroupFName { get; set; }
        /// <summary>
        /// Comma-separated shift ids as stored; MultiShiftListIds holds the same ids one by one.
        /// </summary>
        public string ShiftIds { get; set; }
        public List<string> MultiShiftListIds { get; set; }
    }
}
