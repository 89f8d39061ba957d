/*
 * Gathers a cloud account's subscription state in one object: capacity limits per feature, billing
 * figures, notification text, module subscription switches and license identifiers. Capacity
 * limits and dates are strings, while OccupiedCapacity, FreeCapacity and BillingEmployeeCount are
 * ints, so any comparison between them needs parsing first. Status uses a type from the eTimeMate
 * namespace imported above.
 */
using eTimeMate;

namespace eTimeMate_Library.ClassObj {
    public class CloudSubscriptionDetails {
        public string CompanyLogoUrl { get; set; }
        /// <summary>
        /// This is a string like the limits below, so it must be parsed before it is compared with
        /// them or with the int counts.
        /// </summary>
        public string TotalEmployee { get; set; }
        public string MaxEmployeeCapacity { get; set; }
        public string MaxESSEmployeeCapacity { get; set; }
        public string MaxPayrollEmployeeCapacity { get; set; }
        public string MaxGPSMobilePunchEmpCapacity { get; set; }
        public string MaxSalesForceEmployeeCapacity { get; set; }
        public string MaxGeoTrackEmployeeCapacity { get; set; }
        public string MaxFacePunchEmployeeCapacity { get; set; }
        public string MaxEmployeeMonitoringCapacity { get; set; }
        public string MaxDeviceCapacity { get; set; }
        public string CloudAccountExpiredOn { get; set; }
        /// <summary>
        /// These are plain int counts, unlike the string limits, and nothing here keeps
        /// OccupiedCapacity plus FreeCapacity equal to any limit.
        /// </summary>
        public int OccupiedCapacity { get; set; }
        public int FreeCapacity { get; set; }
        public bool ShowNotification { get; set; }
        public bool IsEndUserBilling { get; set; }
        public int BillingEmployeeCount { get; set; }
        public string BillingStartDate { get; set; }
        public string BillingEndDate { get; set; }
        /// <summary>
        /// The billing amount is decimal, unlike the double amounts used in some sibling classes.
        /// </summary>
        public decimal BillingAmount { get; set; }
        public string BillingPeriod { get; set; }
        public string NotificationMessage { get; set; }
        public string DueDays { get; set; }
        public string Creation { get; set; }
        public string LastLogin { get; set; }
        public bool IsSendMailActualDOJ_ActualDOB { get; set; }
        /// <summary>
        /// The feature switches here are bools, unlike the int flags used in most sibling classes,
        /// so they cannot hold values other than true and false.
        /// </summary>
        public bool ISubscribeForVisitorManagement { get; set; }
        public bool IsSubscribeForSalesForce { get; set; }
        public bool IsSubscribeForHRMS { get; set; }
        public bool IsSubscribeForPayroll { get; set; }
        public bool ISubscribeForCloudMailService { get; set; }
        public bool IsFacePunhEnable { get; set; }
        public bool IsUseESS { get; set; }
        public bool IsUseGeoFencing { get; set; }
        public bool IsEnableEmployeeScreenCapture { get; set; }
        public bool IsSubscribeForPMS { get; set; }
        public bool IsLiteAttendance { get; set; }
        public bool IsLitePayroll { get; set; }
        public bool IsSendDataInAPI { get; set; }
        /// <summary>
        /// Filled from the account row of the cloud account list; Exists is true only when that
        /// row was found.
        /// </summary>
        public bool Exists { get; set; }
        public int EmployeeId { get; set; }
        public int DeviceSerialNumber { get; set; }
        public int SyncId { get; set; }
        public int ForceSubscriptionPeriod { get; set; }
        public string PlanDuration { get; set; }
        public string SubscriptionType { get; set; }
        public int DomainLicenseId { get; set; }
        public string Customername { get; set; }
        public string SupportUntill { get; set; }
        public Status Status { get; set; }
    }
}
