namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The reply to the gateway's password-grant token request.
    /// </summary>
    public class TCSTokenResponse
    {
        public string access_token { get; set; }
    }
}
