/*
 * Carries one slab-rate record with no logic: a basic range from BasicStart to BasicEnd, its
 * multiplier and a payroll month.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class DASlabsRates
    {
        public int DASlabRateId { get; set; }
        public decimal BasicMultiplication { get; set; }
        public decimal BasicStart { get; set; }
        public decimal BasicEnd { get; set; }
        public DateTime PayrollMonth { get; set; }
    }
}
