namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A training program (table HRMS_Training_Program) and the employees it applies to; IsActive
    /// is 0 or 1.
    /// </summary>
    public class HRMS_Training_Program
    {
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public int DesignationId { get; set; }
        public int EmploymentTypeId { get; set; }
        public int GradeId { get; set; }
        public int IsActive { get; set; }
        public int LocationId { get; set; }
        public string Name { get; set; }
        public int TeamId { get; set; }
        public int TrainingProgramId { get; set; }
        public string remarks { get; set; }
    }
}
