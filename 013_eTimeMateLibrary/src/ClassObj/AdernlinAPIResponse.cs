namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One entry of the reply to a punch upload; Success tells whether the batch was taken.
    /// </summary>
    public class AdernlinAPIResponse
    {
        public bool Success { get; set; }
    }
}
