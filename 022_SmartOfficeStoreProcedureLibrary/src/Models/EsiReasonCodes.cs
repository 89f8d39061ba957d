/*
 * Pairs an integer ESI reason code with its text.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EsiReasonCodes
    {
        public int ReasonCode { get; set; }
        public string Reason { get; set; }
    }
}
