/*
 * An incentive type: which contributions it depends on, whether it is taxable, and PF and ESIC
 * percentages.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Incentive
    {
        public int IncentiveId { get; set; }
        public string IncentiveName { get; set; }
        public bool IsVolPFDependOn { get; set; }
        public bool IsPFDependOn { get; set; }
        public bool IsESICDependOn { get; set; }
        public bool IsPTDependOn { get; set; }
        public bool IsTaxable { get; set; }
        /// <summary>
        /// Stored as float rather than decimal, so a value like 0.1 is held only approximately.
        /// </summary>
        public float PFPercentage { get; set; }
        public float ESICPercentage { get; set; }
        public string Description { get; set; }
    }
}
