namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A section that groups survey questions (table HRMS_Section).
    /// </summary>
    public class HRMS_Section
    {
        public string Remarks { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
    }
}
