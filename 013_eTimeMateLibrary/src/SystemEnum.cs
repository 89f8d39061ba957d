namespace eTimeMate_Library
{
    /// <summary>
    /// Named values that the HRMS survey code stores and compares as text (ToString), so the
    /// member names are the stored values.
    /// </summary>
    public static class SystemEnum
    {
        public enum HRMSQuestionType
        {
            SingleChoice,
            MultipleChoice,
            Star
        }

        public enum HRMSQuestionAnswerGivenBy
        {
            EmployeeGiveAnswer,
            ManagerGiveanswer
        }
    }
}
