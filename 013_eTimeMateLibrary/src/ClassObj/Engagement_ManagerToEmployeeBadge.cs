namespace eTimeMate_Library.ClassObj
{
    public class Engagement_ManagerToEmployeeBadge
    {
    }
}
