namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One slice of a dashboard pie chart: its title, colour and count.
    /// </summary>
    public class PieChartModel
    {
        public string ColorCode { get; set; }
        public int Count { get; set; }
        public string Title { get; set; }
    }
}
