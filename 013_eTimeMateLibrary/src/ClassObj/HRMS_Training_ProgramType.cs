namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A type of training program (table HRMS_Training_ProgramType).
    /// </summary>
    public class HRMS_Training_ProgramType
    {
        public bool IsActive { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
        public int TrainingProgramTypeId { get; set; }
    }
}
