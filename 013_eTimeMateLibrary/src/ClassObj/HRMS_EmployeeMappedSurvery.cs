using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A survey assigned to an employee (table HRMS_EmployeeMappedSurvery) and whether it was
    /// submitted.
    /// </summary>
    public class HRMS_EmployeeMappedSurvery
    {
        public int EmployeeId { get; set; }
        public int EmployeeMappedSurveryId { get; set; }
        public bool IsSurverySubmitted { get; set; }
        public int SurveryId { get; set; }
        public DateTime SurverySubmittedOn { get; set; }
        public int TotalScoreAchieved { get; set; }
    }
}
