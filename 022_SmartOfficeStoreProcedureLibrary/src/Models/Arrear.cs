/*
 * Describes one arrear head. It has the same PF, ESIC, PT and tax flags as an earning head, plus
 * the salary heads it draws on and how it is paid.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Arrear
    {        
        public int ArrearId { get; set; }
        [Required]
        public string ArrearName { get; set; }
        public bool IsVolPFDependOn { get; set; }
        public bool IsPFDependOn { get; set; }
        public double PFPercentage { get; set; }
        public bool IsESICDependOn { get; set; }
        public double ESICPercentage { get; set; }
        public bool IsPTDependOn { get; set; }
        public bool IsOneTimeTaxable { get; set; }
        public bool IsTaxable { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The salary heads are held as one string rather than a collection, so whoever reads them
        /// must split the string.
        /// </summary>
        public string SalaryHeadIds { get; set; }
        public bool IsPaidInSalary { get; set; }
        public string ModeOfPayment { get; set; }
    }
}
