/*
 * Holds one additional deduction head: its id, the JVID it posts to, whether it counts as a fine,
 * and its name, code and description.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class AdditionalDeduction
    {
        public int AdditionalDeductionId { get; set; }
        public int JVID { get; set; }
        public bool IsFine { get; set; }
        public string AdditionalDeductionName { get; set; }
        public string AdditionalDeductionCode { get; set; }
        public string Description { get; set; }
    }
}
