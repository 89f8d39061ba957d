namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A survey used to review a training program (table HRMS_Training_ReviewSurvery).
    /// </summary>
    public class HRMS_Training_ReviewSurvery
    {
        public int SurveryId { get; set; }
        public int TrainingProgramId { get; set; }
        public int TrainingReviewSurveryId { get; set; }
    }
}
