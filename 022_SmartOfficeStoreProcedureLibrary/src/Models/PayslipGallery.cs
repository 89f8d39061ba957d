/*
 * Pairs a payslip file name with an image string.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class PayslipGallery
    {
        public string FileName { get; set; }
        public string Image { get; set; }
    }
}
