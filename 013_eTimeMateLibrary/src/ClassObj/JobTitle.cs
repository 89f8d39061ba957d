namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A job title (table JobTitles).
    /// </summary>
    public class JobTitle
    {
        public string Description { get; set; }
        public string JobTitleName { get; set; }
    }
}
