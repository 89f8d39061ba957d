namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A grade master record (table Grade).
    /// </summary>
    public class Grade
    {
        public int GradeId { get; set; }
        public string GradeCode { get; set; }
        public string GradeName { get; set; }
    }
}
