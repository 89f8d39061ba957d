namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The reply to a swipe upload; a Code above 0 means the swipes were taken, Message is the
    /// API's text.
    /// </summary>
    public class ZingApiResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
