namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A survey question (table HRMS_Question) with up to four options and which of them are
    /// correct.
    /// </summary>
    public class HRMS_Question
    {
        public int DisplayOrder { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsOption1Correctanswer { get; set; }
        public bool IsOption2Correctanswer { get; set; }
        public bool IsOption3Correctanswer { get; set; }
        public bool IsOption4Correctanswer { get; set; }
        public int Marks { get; set; }
        public string Option1 { get; set; }
        public string Option2 { get; set; }
        public string Option3 { get; set; }
        public string Option4 { get; set; }
        public string Question { get; set; }
        public int QuestionId { get; set; }
        public string QuestionType { get; set; }
        public int RatingScaleId { get; set; }
        public int SectionId { get; set; }
    }
}
