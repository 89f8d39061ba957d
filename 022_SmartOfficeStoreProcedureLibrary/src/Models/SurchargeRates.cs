/*
 * Plain settable data holder for one rate row, with no check that MinAmount stays below MaxAmount.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class SurchargeRates
    {
        public int SurchargeRateId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public decimal SurchargeRate { get; set; }
        public int FinancialYear { get; set; }
        public string SlabRemarks { get; set; }
        /// <summary>
        /// Typed int, unlike the decimal amount and rate fields above.
        /// </summary>
        public int MinAmountTaxPayable { get; set; }
    }
}
