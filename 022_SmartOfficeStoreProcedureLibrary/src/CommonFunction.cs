/*
 * Declares shared enums: six units of time, a YES or NO new-line choice, and a set of numbered
 * challan statuses.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using MoreLinq;
using System.ComponentModel.DataAnnotations;
using System.Device.Location;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Xml.Serialization;

namespace SmartOfficeStoreProcedureLibrary
{
    public enum DateInterval
    {
        Second,
        Minute,
        Hour,
        Day,
        Month,
        Year
    }
}

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public enum J_NewLine
    {
        YES,
        NO
    }
    public enum enmChallanStatus
    {
        /// <summary>
        /// The status codes run from 1 to 6, so a default-valued enmChallanStatus (0) matches no
        /// named member.
        /// </summary>
        AMOUNT_MATCHED = 1,
        AMOUNT_NOT_MATCHED = 2,
        RECORD_NOT_FOUND = 3,
        PROCESSING_FAILED = 4,
        WRONG_CAPTCHA = 5,
        SERVER_MAINTENANCE_ERROR = 6
    }
}
