/*
 * Has the same members as Advance: an id, JVID, name, code and description.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class PayRollProcess
    {
        public int AdvanceId { get; set; }
        public int JVID { get; set; }
        public string AdvanceName { get; set; }
        public string AdvanceCode { get; set; }
        public string Description { get; set; }
    }
}
