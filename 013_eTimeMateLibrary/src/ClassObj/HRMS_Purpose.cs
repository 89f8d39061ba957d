namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A purpose of a customer visit (table HRMS_Purpose).
    /// </summary>
    public class HRMS_Purpose
    {
        public string PurposeDescription { get; set; }
        public int PurposeId { get; set; }
        public string PurposeName { get; set; }
    }
}
