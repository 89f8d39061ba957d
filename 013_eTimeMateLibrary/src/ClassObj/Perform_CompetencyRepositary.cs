namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A competency that review questions are grouped by (table Perform_CompetencyRepositary).
    /// </summary>
    public class Perform_CompetencyRepositary
    {
        public string CompetencyDescription { get; set; }
        public string CompetencyName { get; set; }
        public int CompetencyRepositaryId { get; set; }
    }
}
