namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Body of a photo upload request; the image is sent as a Base64 string.
    /// </summary>
    public class PhotoUploadWebAPI
    {
        public string SerialNumber { get; set; }

        public string EmployeeName { get; set; }

        public string EmployeeCode { get; set; }

        /// <summary>
        /// Base64 makes the payload about a third larger than the image bytes.
        /// </summary>
        public string Base64String { get; set; }

        public string APIKey { get; set; }
    }
}
