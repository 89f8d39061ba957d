/*
 * Plain data holder with auto-properties and no logic; TrainingInstitutionId points to an
 * institution by its id rather than holding the institution object itself.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A trainer (table HRMS_Training_TrainerDetails) and his institution.
    /// </summary>
    public class HRMS_Training_TrainerDetails
    {
        public string Attachment { get; set; }
        public string Gender { get; set; }
        public bool IsActive { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
        public string Specilization { get; set; }
        public int TrainingInstitutionId { get; set; }
        public int TrainingTrainerDetailsId { get; set; }
    }
}
