namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An employee's (or manager's) answer to one survey question (table
    /// HRMS_EmployeeSurveryQuestionAnswer).
    /// </summary>
    public class HRMS_EmployeeSurveryQuestionAnswer
    {
        public int AchivedScore { get; set; }
        public string EmployeeEnterRemarks { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeSelectedOption { get; set; }
        public int EmployeeSurveryQuestionAnswerId { get; set; }
        public int ManagerId { get; set; }
        public int QuestionId { get; set; }
        public int StarAchivedScore { get; set; }
    }
}
