/*
 * Bank or lender record. The name, address, branch and IFSC code are [Required], so a
 * DataAnnotations validator rejects null, empty or whitespace values for them; contact, e-mail and
 * PIN stay optional.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class FinancialInstitution
    {
        public int FinancialInstitutionId { get; set; }
        [Required]
        public string FinancialInstitutionName { get; set; }
        [Required]
        public string FinancialInstitutionAddress { get; set; }
        public string ContactNumber { get; set; }
        public string eMail { get; set; }
        [Required]
        public string Branch { get; set; }
        public string PinCode { get; set; }
        [Required]
        public string IFSCCode { get; set; }      
       
    }
}
