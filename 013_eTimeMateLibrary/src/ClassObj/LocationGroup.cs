using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A named group of locations.
    /// </summary>
    public class LocationGroup
    {
        public string LocationGroupCode { get; set; }
        public string LocationGroupName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Comma-separated location ids as stored; LocationIdList holds the same ids one by one.
        /// </summary>
        public string LocationIds { get; set; }
        public List<string> LocationIdList { get; set; }
    }
}
