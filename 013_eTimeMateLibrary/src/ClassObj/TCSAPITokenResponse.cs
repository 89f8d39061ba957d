namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The reply to the tenant API token request: the API token under Tokens and, when the API
    /// sends one, the tenant code to post the attendance under.
    /// </summary>
    public class TCSAPITokenResponse
    {
        public TCSAPITokens Tokens { get; set; }
        public string TenantCode { get; set; }

        public class TCSAPITokens
        {
            public string access_token { get; set; }
        }
    }
}
