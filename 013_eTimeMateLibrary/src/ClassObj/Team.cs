namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A team master record (table Team).
    /// </summary>
    public class Team
    {
        public int TeamId { get; set; }
        public string TeamCode { get; set; }
        public string TeamName { get; set; }
    }
}
