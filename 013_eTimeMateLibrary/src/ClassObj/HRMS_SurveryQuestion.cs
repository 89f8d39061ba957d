namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A question placed in a survey (table HRMS_SurveryQuestion).
    /// </summary>
    public class HRMS_SurveryQuestion
    {
        public int QuestionId { get; set; }
        public int SurveryId { get; set; }
        public int SurveryQuestionId { get; set; }
    }
}
