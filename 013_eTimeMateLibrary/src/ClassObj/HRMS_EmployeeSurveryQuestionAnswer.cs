namespace eTimeMate_Library.ClassObj
{
    public class HRMS_EmployeeSurveryQuestionAnswer
    {
    }
}
