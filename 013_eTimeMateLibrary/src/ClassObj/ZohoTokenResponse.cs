namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An OAuth token reply of an attendance API; the name follows the JSON field.
    /// </summary>
    public class ZohoTokenResponse
    {
        public string access_token { get; set; }
    }
}
