/*
 * Records that one employee has read one company policy. It keeps the employee's code, name, photo
 * version, designation, company and department names beside the ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class CompanyPolicyRead
    {
        public int ComPolicyReadId { get; set; }
        public int CompanyPolicyId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string DesignationsName { get; set; }
        public string CompanyFName { get; set; }
        public string DepartmentFName { get; set; }
        public string CompanyPolicyName { get; set; }
        /// <summary>
        /// ReadOn is a non-nullable DateTime, so an unread entry would need DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime ReadOn { get; set; }
    }
}
