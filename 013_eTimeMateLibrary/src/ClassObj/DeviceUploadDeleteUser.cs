/*
 * Groups the list of biometric devices with the per-employee enrolment details used for a device
 * user upload or delete. StaffBioDetails describes one employee's stored credentials.
 */
namespace eTimeMate_Library.ClassObj
{
    using System;
    using System.Collections.Generic;

    public class DeviceUploadDeleteUser
    {
        /// <summary>
        /// Both lists start null and are independent of each other, so nothing here pairs a given
        /// device with a given employee.
        /// </summary>
        public List<Biometric> objListBiometric { get; set; }
        public List<StaffBioDetails> objListStaffBioDetails { get; set; }
    }

    public class StaffBioDetails
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCodeInDevice { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string LocationCode { get; set; }

        /// <summary>
        /// IsPassword and IsFaceTmp are strings rather than bools, while FPCount is an int count.
        /// </summary>
        public string IsPassword { get; set; }
        public string CardNumber { get; set; }
        public string QRCode { get; set; }
        public string IsFaceTmp { get; set; }
        public int FPCount { get; set; }

        /// <summary>
        /// Privilege of Employee
        /// 0 - Employee
        /// 1 - Enroller
        /// 2 - Admin
        /// 3 - SuperAdmin
        /// </summary>
        public string DetailedPrivilege { get; set; }

        /// <summary>
        /// ExpiredDate is a non-nullable DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime ExpiredDate { get; set; }


    }

}
