/*
 * One employee's proof submission against a salary head: the amount, invoice details, approval
 * state, audit fields and attached-file data. Unset DateTime fields hold DateTime.MinValue.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class FBPEmployeeProfSubmissionDetails
    {
        public int FBPEmployeeProfSubmissionId { get; set; }
        public int EmployeeId { get; set; }
        public int SalaryHeadId { get; set; }
        public decimal SubmittedProffAmount { get; set; }
        public string AttchedFileName { get; set; }
        public string EmployeeCode { get; set; }
        public string SalaryHeadName { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public bool IsApproved { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string LastModifiedBy { get; set; }
        public string Remarks { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime PaidInMonth { get; set; }
        public DateTime InvoiceDate { get; set; }
        /// <summary>
        /// The invoice image is carried as a Base64 string. Nothing here encodes or decodes it.
        /// </summary>
        public string InvoiceImageBase64 { get; set; }

        /// <summary>
        /// Three separate file-name fields plus AttchedFileName. The code does not relate any of
        /// them to each other or to FileExtension.
        /// </summary>
        public string UploadedFileName { get; set; }
        public string FileExtension { get; set; }
        public string FileName { get; set; }

    }
}
