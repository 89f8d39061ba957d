/*
 * Gives one row of an HR report. It holds an employee's code, name, company, category, department,
 * designation, status, family and contact details, address, location, grade and team, along with
 * key dates, CTC, gross salary and age.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class HRReport
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string CategorySName { get; set; }
        public string DepartmentSName { get; set; }
        public string Designation { get; set; }
        public string EmployementType { get; set; }
        public string Status { get; set; }
        public string FatherName { get; set; }
        public string HusbandName { get; set; }
        public string ResidentialAddress { get; set; }
        public string PermanentAddress { get; set; }
        public string ContactNo { get; set; }
        public string Email { get; set; }
        public string Location { get; set; }
        public string Grade { get; set; }
        public string Team { get; set; }
        public string OfficialPhone { get; set; }
        public string OfficialMobile { get; set; }
        public string PersonaleMailID { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// All four dates are non-nullable DateTime values, so an employee with no retirement or
        /// confirmation date shows DateTime.MinValue.
        /// </summary>
        public DateTime DOB { get; set; }
        public DateTime DOJ { get; set; }
        public DateTime DOR { get; set; }
        public DateTime DOC { get; set; }
        
        public int EmployeeId { get; set; }

        public decimal CTC { get; set; }
        public decimal GrossSalary { get; set; }
        /// <summary>
        /// EmployeeAge is stored as an int; it is not computed from DOB here.
        /// </summary>
        public int EmployeeAge { get; set; }
    }
}
