namespace eTimeMate_Library
{
    public class RateLimitEntry
    {
    }
}
