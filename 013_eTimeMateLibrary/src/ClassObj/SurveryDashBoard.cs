using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The answers to one survey question, counted per option, for the survey dashboard.
    /// </summary>
    public class SurveryDashBoard
    {
        public List<KendoPieChart> ListAnswerByOption { get; set; }
        public string Question { get; set; }
        public int SerialNumber { get; set; }
    }
}
