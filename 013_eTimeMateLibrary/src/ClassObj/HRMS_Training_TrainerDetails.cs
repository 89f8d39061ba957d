namespace eTimeMate_Library.ClassObj
{
    public class HRMS_Training_TrainerDetails
    {
    }
}
