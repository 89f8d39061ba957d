/*
 * Mirrors SystemUser's members, adds List<int> forms of the id strings and a bool view of IsAdmin,
 * and lacks the Serializable attribute.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eTimeMate_Library.ClassObj
{
    public class SystemUserModel
    {
        public string LoginName { get; set; }
        public string LoginPassword { get; set; }
        public int UserId { get; set; }
        public int IsManager { get; set; }
        /// <summary>
        /// Reads true only when IsAdmin is exactly 1, so IsAdmin 2 reads false. Setting true writes
        /// 1 and setting false writes 0, overwriting any other value.
        /// </summary>
        public bool IsAdminBool
        {
            get { return IsAdmin == 1; }
            set { IsAdmin = value ? 1 : 0; }
        }
        public int IsAdmin { get; set; }
        public int EmployeeId { get; set; }
        public bool IsComplnFreeLogin { get; set; }
        public int ActivEmployeecount { get; set; }
        public int MaxEmployeeCapacity { get; set; }

        /// <summary>
        /// The four lists start empty. The string forms strCompanyIds, LocationIds, DepartmentIds
        /// and strPermissionsIds are separate properties, so updating one form leaves the other
        /// stale.
        /// </summary>
        public List<int> CompanyIds { get; set; } = new List<int>();
        public List<int> PermissionIds { get; set; } = new List<int>();
        public List<int> lst_DepartmentIds { get; set; } = new List<int>();
        public List<int> lst_LocationIds { get; set; } = new List<int>();
        public string strCompanyIds { get; set; }
        public string LocationIds { get; set; }
        public string DepartmentIds { get; set; }

        public string RoleName { get; set; }
        public int RoleId { get; set; }
        public bool TwoFactorEnabled { get; set; }
        public string TwoFactorSecretKey { get; set; }

        public string LastLogin { get; set; }
        public string PayrollMonth { get; set; }
        public bool IsLoginWithMasterPassword { get; set; }
        public bool IsCloudSubscriptionActive { get; set; }
        public bool IsCloudSubscriptionActiveDueToEmployeeCapacity { get; set; }
        public string CloudSubscriptionErrorMessage { get; set; }
        public bool IsValidOnPremiseHosting { get; set; }
        public bool TwoFactorVerified { get; set; }
        public string strPermissionsIds { get; set; }
        public string CustomerId { get; set; }
        public int FillPercentage { get; set; }
    }
}
