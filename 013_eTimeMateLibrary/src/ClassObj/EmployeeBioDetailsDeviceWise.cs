namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Biometric details of one employee as held on one device (EmployeesBio joined to Devices):
    /// the name on the device, privilege, password, card, QR code and the device.
    /// </summary>
    public class EmployeeBioDetailsDeviceWise
    {
        public string EmployeeDeviceName { get; set; }
        public int Privilege { get; set; }
        public string BioPassword { get; set; }
        public string CardNumber { get; set; }
        public string QRCode { get; set; }
        public int DeviceId { get; set; }
        public string SerialNumber { get; set; }
        public string DeviceSName { get; set; }
    }
}
