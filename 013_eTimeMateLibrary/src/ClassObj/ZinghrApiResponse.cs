namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The reply to a JWT token request; Data holds the bearer token.
    /// </summary>
    public class ZinghrApiResponse
    {
        public string Data { get; set; }
    }
}
