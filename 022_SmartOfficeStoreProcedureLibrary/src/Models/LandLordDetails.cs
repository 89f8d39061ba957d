/*
 * Holds a landlord's name and PAN number.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class LandLordDetails
    {
        public string LandLordName { get; set; }
        public string LandLordPANNo { get; set; }
    }
}
