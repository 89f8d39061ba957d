namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A training (table HRMS_TrainingDetails) with its institution, program, program type, trainer
    /// and mode.
    /// </summary>
    public class HRMS_TrainingDetails
    {
        public int ModeOfTrainingId { get; set; }
        public int TrainingId { get; set; }
        public int TrainingInstitutionId { get; set; }
        public string TrainingName { get; set; }
        public int TrainingProgramId { get; set; }
        public int TrainingProgramTypeId { get; set; }
        public int TrainingTrainerDetailsId { get; set; }
        public string TrainingVenue { get; set; }
    }
}
