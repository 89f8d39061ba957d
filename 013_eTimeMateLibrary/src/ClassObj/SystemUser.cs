/*
 * Serializable record of a signed-in user: login, role, ids packed in strings, two-factor and
 * subscription flags. Only PermissionIds has a starting value, an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace eTimeMate_Library.ClassObj
{
    [Serializable]
    public class SystemUser
    {
        public string LoginName { get; set; }
        public string LoginPassword { get; set; }
        public int UserId { get; set; }
        public int IsManager { get; set; }
        public int IsAdmin { get; set; }
        public int EmployeeId { get; set; }
        public bool IsComplnFreeLogin { get; set; }
        public int ActivEmployeecount { get; set; }
        public int MaxEmployeeCapacity { get; set; }

        /// <summary>
        /// strCompanyIds, LocationIds and DepartmentIds each hold several ids in one string whose
        /// format is not fixed here. SystemUserModel carries the same strings plus List&lt;int&gt;
        /// forms.
        /// </summary>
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
        /// <summary>
        /// Starts as an empty list, so a fresh instance reads no null here unless null is assigned.
        /// It is not kept in step with strPermissionsIds.
        /// </summary>
        public List<int> PermissionIds { get; set; } = new List<int>();
    }
}
