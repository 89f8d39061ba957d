/*
 * Holds one employee row for listing app users, with last mobile and web ESS login times and a
 * device token.
 */
namespace eTimeMate_Library.ClassObj
{
    using System;

    public class MobileAppUser
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string LocationName { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Both login times are non-nullable, so a value never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime LastMobileAppESSLogin { get; set; }
        public DateTime LastWebESSLogin { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string EmployeeDeviceToken { get; set; }
    }
}
