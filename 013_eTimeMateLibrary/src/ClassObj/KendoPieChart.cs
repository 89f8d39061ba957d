namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One slice of a pie chart: its category and value.
    /// </summary>
    public class KendoPieChart
    {
        public string category { get; set; }
        public decimal value { get; set; }
    }
}
