using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The reviews given by one participant (self, manager, reportee, peer) on an employee's review
    /// form.
    /// </summary>
    public class Perform_ParticipantType
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public List<decimal> OverallCompetencyWeightage { get; set; }
        public string ParticipantType { get; set; }
        public string TabHeaderDescription { get; set; }
        public List<Perform_EmployeesPerformReview> objListPerform_EmployeesPerformReview { get; set; }
    }
}
