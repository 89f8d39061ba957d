/*
 * Describes one biometric device time group: a name plus six numbered periods, each with an in
 * time and an out time.
 */
namespace eTimeMate_Library.ClassObj
{
    public class BiometricDeviceTimeGroups
    {
        public int DeviceTimeGroupId { get; set; }
        public string TimeGroupName { get; set; }
        /// <summary>
        /// The times are plain strings, so nothing here checks their format or that an out time
        /// follows its in time.
        /// </summary>
        public string Period1InTime { get; set; }
        public string Period1OutTime { get; set; }
        public string Period2InTime { get; set; }
        public string Period2OutTime { get; set; }
        public string Period3InTime { get; set; }
        public string Period3OutTime { get; set; }
        public string Period4InTime { get; set; }
        public string Period4OutTime { get; set; }
        public string Period5InTime { get; set; }
        public string Period5OutTime { get; set; }
        public string Period6InTime { get; set; }
        public string Period6OutTime { get; set; }
    }
}
