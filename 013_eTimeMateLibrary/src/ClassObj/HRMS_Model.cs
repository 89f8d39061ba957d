namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A model row (table HRMS_Model), kept in the same shape as a section.
    /// </summary>
    public class HRMS_Model
    {
        public string Remarks { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
    }
}
