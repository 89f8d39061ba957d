/*
 * Holds one advance type with its id, linked JVID, name, code and description.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Advance
    {
        public int AdvanceId { get; set; }
        public int JVID { get; set; }
        public string AdvanceName { get; set; }
        public string AdvanceCode { get; set; }
        public string Description { get; set; }

    }
}
