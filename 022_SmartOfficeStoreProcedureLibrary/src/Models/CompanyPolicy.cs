/*
 * Describes one company policy and its attached file and extension.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class CompanyPolicy
    {
        public int CompanyPolicyId { get; set; }
        public string CompanyPolicyName { get; set; }
        public string Description { get; set; }
        public string AttachedfilePath { get; set; }
        public string AttachedFileExtension { get; set; }
        /// <summary>
        /// ReadOn is a string here, while CompanyPolicyRead holds the same moment as a DateTime.
        /// </summary>
        public string ReadOn { get; set; }
    }
}
