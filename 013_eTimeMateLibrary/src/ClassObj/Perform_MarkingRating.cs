namespace eTimeMate_Library.ClassObj
{
    public class Perform_MarkingRating
    {
    }
}
