/*
 * Describes one employee transfer. It holds the target company, category, department, designation
 * and location as int ids, the effective date, and the display strings used to list the transfer.
 */
namespace eTimeMate_Library.ClassObj
{
    using System;

    public class EmployeeTransfer
    {
        public int EmployeeTransferId { get; set; }
        public int EmployeeId { get; set; }

        public int CompanyId { get; set; }
        public int CategoryId { get; set; }
        public int DepartmentId { get; set; }
        /// <summary>
        /// Designation and Location are int ids despite having no Id suffix. DesignationCode and
        /// LocationCode hold the matching display codes as separate strings.
        /// </summary>
        public int Designation { get; set; }
        public int Location { get; set; }
        public DateTime EffectiveFrom { get; set; }

        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public string DesignationCode { get; set; }
        public string LocationCode { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string Gender { get; set; }
        public string TransferRemarks { get; set; }
        public string CategorySName { get; set; }
    }

}
