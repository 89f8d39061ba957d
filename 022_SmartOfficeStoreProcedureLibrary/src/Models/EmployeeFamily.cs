/*
 * Holds one family member of an employee as plain get/set properties with no behaviour, tied to
 * its employee by EmployeeId.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A family member of an employee (table EmployeeFamilyMember).
    /// </summary>
    public class EmployeeFamily
    {
        public int EmployeeFamilyMemberId { get; set; }
        public int EmployeeId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// DateOfBirth is non-nullable, so a member whose birth date was not filled shows
        /// DateTime.MinValue instead of null.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public string Gender { get; set; }
        public string BloodGroup { get; set; }
        public bool IsNominated { get; set; }
        public bool IsDependent { get; set; }
        public string MedicalHistory { get; set; }
        public string Nationality { get; set; }
        public bool IsCoveredUnderMediclaim { get; set; }
        public string Profession { get; set; }
        public string Relationship { get; set; }
        public string Remarks { get; set; }
        public string Address { get; set; }
    }
}
