namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A badge that a manager can give (table Engagement_Badge).
    /// </summary>
    public class Engagement_Badge
    {
        public int BadgeId { get; set; }
        public string BadgeImage { get; set; }
        public string BadgeText { get; set; }
    }
}
