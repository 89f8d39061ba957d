/*
 * Holds one employee advance as plain properties that compute nothing. It records who receives it,
 * the principal, interest rate, lump sum and instalment count, the recovery start, and approval
 * and audit details. Several dates appear twice, as a DateTime and as a string (IssueDate and
 * IssueDateStr, RecoverFrom and RecoverFromStr), and the class never syncs the pair.
 */
using System;
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAdvance
    {
        public int EmployeeAdvanceId { get; set; }
        public string EmployeeIds { get; set; }
        public int EmployeeId { get; set; }
        public string InretestCalculationModes { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string AdvanceName { get; set; }
        public int CompanyId { get; set; }
        public int JVID { get; set; }
        public int DeleteStatus { get; set; }
        public int AdvanceId { get; set; }
        public bool IsNoToRecover { get; set; }
        public DateTime IssueDate { get; set; }
        public DateTime RecoverFrom { get; set; }
        /// <summary>
        /// PrincipalAmount, RateOfInterest, LumpSum and NoOfInstallement are independent. No
        /// instalment or interest figure is derived here, and NoOfInstallement may be 0.
        /// </summary>
        public decimal PrincipalAmount { get; set; }
        public decimal RateOfInterest { get; set; }
        public decimal LumpSum { get; set; }
        public int NoOfInstallement { get; set; }
        public string Remarks { get; set; }
        public string LastModifiedBy { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public string ApprovedDeclineOn { get; set; }
        public string IssueDateStr { get; set; }
        public string RecoverFromStr { get; set; }
        public string ReportingManagersMailIds { get; set; }
        /// <summary>
        /// IsApproved and ApprovalStatus are separate fields, and ApprovedOn stays
        /// DateTime.MinValue until it is set.
        /// </summary>
        public bool IsApproved { get; set; }
        public DateTime ApprovedOn { get; set; }
        public string ApprovalStatus { get; set; }
        public string ApprovedBy { get; set; }
        public DateTime AppliedOn { get; set; }
        public string LastModifiedBy_EmployeeId { get; set; }
        public string ManagerRemarks { get; set; }
        public string AccountNumber { get; set; }
        public decimal PendingAdvanceAmount { get; set; }
        public List<Employee> EmployeeList { get; set; } = new List<Employee>();
    }
}
