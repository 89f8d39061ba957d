using System.Configuration;
using System.Web;

namespace LandaRio.Helpers
{
    public static class GridHelpers
    {
        public static IHtmlString EmployeePhotoColumnTemplate(string dbName)
        {
            string mainWebUrl = ConfigurationManager.AppSettings["MainApplicationWebUrl"];

            // A missing setting becomes empty, so every image path starts with "/" and resolves
            // against the host serving the grid.
            if (string.IsNullOrWhiteSpace(mainWebUrl)) mainWebUrl = "";
            // An empty name yields an empty segment, giving a path like "/Employee Photos//" plus
            // the code.
            if (string.IsNullOrWhiteSpace(dbName)) dbName = "";

            // Fallback no-photo (local image in main web)
            string fallback = mainWebUrl + "/Employee Photos/NoPhotoMale.png";

            // In the shared grid binding, use EmployeeCode if present; otherwise fallback to StaffCode.
            string codeExpr = "#: (typeof EmployeeCode !== 'undefined' && EmployeeCode) ? EmployeeCode : (typeof StaffCode !== 'undefined' ? StaffCode : '') #";

            // Database name as a URL path segment
            string dbSegment = System.Uri.EscapeDataString(dbName);

            // Azure Blob only for specific databases
            string blobBaseUrl = "https://photostore.example/employeephotos/" + dbSegment + "/";
            string mainWebPhotoBase = mainWebUrl + "/Employee Photos/" + dbSegment + "/";

            // The raw name is compared case-insensitively, so "BiomaxPay" also selects cloud
            // storage.
            bool useBlob = string.Equals(dbName, "smart365g", System.StringComparison.OrdinalIgnoreCase)
                        || string.Equals(dbName, "biomaxpay", System.StringComparison.OrdinalIgnoreCase);

            string baseUrlExpr;

            if (useBlob)
            {
                // If EmployeePhotoVersion exists => use blob photo
                // else => use NoPhotoMale.png directly from main web
                baseUrlExpr =
                    "#= (EmployeePhotoVersion && EmployeePhotoVersion !== '') ? '" 
                    + blobBaseUrl + "' : '" + fallback + "' #";
            }
            else
            {
                // This branch is a fixed string; only the employee code and version are resolved
                // per row.
                baseUrlExpr = mainWebPhotoBase;
            }

            // Put onerror into IMG tag (works even if later binding changes)
            string html =
                "<img src='" + baseUrlExpr + codeExpr + ".jpg" +
                "?version=#: EmployeePhotoVersion || '' #' " +
                "class='avatar' " +
                "onerror=\"this.onerror=null;this.src='" + fallback + "';\" />";

            // HtmlString keeps Razor from encoding the quotes and "#" markers the grid's client
            // template needs.
            return new HtmlString(html);
        }
    }
}
