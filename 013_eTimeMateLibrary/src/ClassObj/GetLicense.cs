/*
 * Holds the result of a license request: a message, a key and a generated flag.
 */
namespace eTimeMate_Library.ClassObj {
    public class GetLicense {
        public string Message { get; set; }
        public string LicenseKey { get; set; }
        public bool IsLicenseGenerated { get; set; }

    }
}
