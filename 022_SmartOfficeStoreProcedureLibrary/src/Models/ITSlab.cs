/*
 * One tax slab: a minimum-to-maximum amount band with a deduction percentage, narrowed by gender
 * and age range and effective from a date or financial year. Nothing here checks that the bounds
 * are ordered.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ITSlab
    {
        public int ITSlabId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public decimal Amount_Minium { get; set; }
        public decimal Amount_Maxium { get; set; }
        public decimal DeductionPercentage { get; set; }
        public string Gender { get; set; }
        public int MinAge { get; set; }
        public int MaxAge { get; set; }
        public int EffectiveFromFinancialYear { get; set; }
    }
}
