namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Client 3rd Party Biometric device info.
    /// </summary>
    public class ClientBiometricInfo
    {
        /// <summary>
        /// BioMax device count.
        /// </summary>
        public int BMXDeviceCount { get; set; }
        /// <summary>
        /// BioMax device serial number.
        /// </summary>
        public string BMXDeviceSerialNumber { get; set; }
        /// <summary>
        /// SSL device count.
        /// </summary>
        public int SSLDevCount { get; set; }
        /// <summary>
        /// SSL device serial number.
        /// </summary>
        public string SSLSerialNumber { get; set; }
        /// <summary>
        /// GK Tech device count.
        /// </summary>
        public int GKTechDevCount { get; set; }
        /// <summary>
        /// GK Tech device serial number.
        /// </summary>
        public string GKTechSerialNumber { get; set; }
        /// <summary>
        /// All SSL devices serial number.
        /// </summary>
        public string AllSerialNumber { get; set; }
        /// <summary>
        /// Server URL.
        /// </summary>
        public string ServerURL { get; set; }

        /// <summary>
        /// Total Device count.
        /// </summary>
        public int TotalDeviceCount { get; set; }

    }
}
