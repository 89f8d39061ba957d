/*
 * Holds the inputs for one email to an employee: address, CC, subject, body text, file paths and
 * employee details. Paths and addresses are plain strings, checked nowhere here.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class GeneralEmail
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string EmployeeIds { get; set; }
        public string Email { get; set; }
        public string ContentText { get; set; }
        public string FullFilePath { get; set; }
        public string ContactNo { get; set; }
        public DateTime DOJ { get; set; }
        public string subjects { get; set; }
        public string CCMailId { get; set; }
        public string AttachFilePath { get; set; }

    }
}
