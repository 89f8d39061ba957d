/*
 * Carries the settings of one additional earning head. The flags say which of the voluntary PF,
 * PF, ESIC and PT calculations it feeds, how it is taxed and whether it is paid in salary or by
 * another ModeOfPayment. PFPercentage and ESICPercentage are floats, while Arrear holds its
 * percentages as doubles.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class AdditionalEarning
    {        
        public int AdditionalEarningId { get; set; }
        /// <summary>
        /// Only the name carries [Required], so validation rejects an earning without a name and
        /// lets every flag and percentage stay at its default.
        /// </summary>
        [Required]
        public string AdditionalEarningName { get; set; }
        public bool IsVolPFDependOn { get; set; }
        public bool IsPFDependOn { get; set; }
        public bool IsESICDependOn { get; set; }
        public bool IsPTDependOn { get; set; }
        public bool IsOneTimeTaxable { get; set; }
        public bool IsTaxable { get; set; }
        public bool IsPaidInSalary { get; set; }
        public float PFPercentage { get; set; }
        public float ESICPercentage { get; set; }
        public string Description { get; set; }
        public string ModeOfPayment { get; set; }
        public int JVID { get; set; }
        public bool IsBonus { get; set; }
        public bool IsExgratia { get; set; }

    }
}
