namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Licence values as last recorded for this process (the login updates them). All values are
    /// text, as they are kept.
    /// </summary>
    public class LicenseMaster
    {
        public string LiecenceKey { get; set; }
        public string EncryptedLiecenceKey { get; set; }
        public string Version { get; set; }
        public string Activationcode { get; set; }
        public string LicensedDeviceCount { get; set; }
        public string LicensedEmployeeCount { get; set; }
        public string LicensedESSEmployeeCount { get; set; }
        public string LicensedMobilePunchGPSUserCount { get; set; }
        public string LicensedMobileFacePunchUserCount { get; set; }
        public string OptionalHolidayType { get; set; }
        public string LicenseValidUpTo { get; set; }
    }
}
