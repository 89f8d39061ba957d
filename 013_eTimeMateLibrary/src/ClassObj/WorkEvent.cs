namespace eTimeMate_Library.ClassObj
{
    public class WorkEvent
    {
    }
}
