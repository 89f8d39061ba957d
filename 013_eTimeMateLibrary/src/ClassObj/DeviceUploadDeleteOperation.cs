/*
 * Carries one request for a device user operation. It holds the target employee codes and devices
 * as strings, which credential types are selected, per-user fields and the delete scope. It
 * contains no logic, so parsing the list-like strings and acting on the flags happen in its
 * callers.
 */
namespace eTimeMate_Library.ClassObj
{
    public class DeviceUploadDeleteOperation
    {
        /// <summary>
        /// EmployeeCodes and Devices are single strings rather than lists, so any separator between
        /// entries is a convention of the calling code.
        /// </summary>
        public string EmployeeCodes { get; set; }
        public string Devices { get; set; }

        /// <summary>
        /// The five credential flags are independent bools, so any combination, including none, can
        /// be selected. IsFaceCheked keeps that exact spelling.
        /// </summary>
        public bool IsPasswordChecked { get; set; }
        public bool IsFPChecked { get; set; }
        public bool IsFaceCheked { get; set; }
        public bool IsCardChecked { get; set; }
        public bool IsPalmChecked { get; set; }

        public string ExpiredDate { get; set; }
        public string FID { get; set; }
        public bool IsBlock { get; set; }

        public string EmployeeCodeInDevices { get; set; }
        public string EmployeeName { get; set; }
        public string CardNumber { get; set; }
        public string QRCode { get; set; }
        
        public string Privilege { get; set; }
        public string VerifyMode { get; set; }
        public string GroupId { get; set; }
        /// <summary>
        ///  true - Delete From DB And Device
        /// false - Delete From Device only
        /// </summary>
        public bool DeleteFromDB { get; set; }

        /// <summary>
        /// All Device Device Model
        /// </summary>
        public string AllDeviceDeviceModel { get; set; }
        /// <summary>
        /// All Device Series
        /// </summary>
        public string AllDeviceSeries { get; set; }

        /// <summary>
        /// Both flags read false until set, so a request built without them counts as same-model
        /// and not from the API.
        /// </summary>
        public bool IsDifferentDeviceModelSelected { get; set; }
        public bool IsRequestCameFromAPI { get; set; }
    }
}
