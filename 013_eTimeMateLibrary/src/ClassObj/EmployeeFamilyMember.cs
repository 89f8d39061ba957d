namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A family member of an employee (table EmployeeFamilyMember), with the nominee, dependent and
    /// mediclaim flags (0 or 1).
    /// </summary>
    public class EmployeeFamilyMember
    {
        public string BloodGroup { get; set; }
        public string DateOfBirth { get; set; }
        public int EmployeeFamilyMemberId { get; set; }
        public int EmployeeId { get; set; }
        public string Gender { get; set; }
        public int IsCoveredUnderMediclaim { get; set; }
        public int IsDependent { get; set; }
        public int IsNominated { get; set; }
        public string MedicalHistory { get; set; }
        public string Name { get; set; }
        public string Nationality { get; set; }
        public string Profession { get; set; }
        public string Relationship { get; set; }
    }
}
