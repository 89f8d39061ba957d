namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The reply to a bulk attendance import; response reads "success" when the batch was taken.
    /// It is kept as object because the API may send text or a nested object there.
    /// </summary>
    public class ZohoAPIResponse
    {
        public object response { get; set; }
    }
}
