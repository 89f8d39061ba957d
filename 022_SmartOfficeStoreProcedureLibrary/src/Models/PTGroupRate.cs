/*
 * Holds one PT slab as plain get/set properties with no behaviour; nothing here checks that
 * MiniumSlab is below MaxiumSlab or that the slabs of a group do not overlap.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One slab of a PT group's rates (PRoll_PTGroupRates), in force from EffectiveFrom.
    /// </summary>
    public class PTGroupRate
    {
        public int PTGroupRateId { get; set; }
        public int PTGroupId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public float MiniumSlab { get; set; }
        public float MaxiumSlab { get; set; }
        public float PTRate { get; set; }
        public string Description { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// LastMonth, FormulaFromMonth and FormulaToMonth are ints whose unset value is 0.
        /// </summary>
        public int LastMonth { get; set; }
        public float LastMonthAmount { get; set; }
        public int LastMonthPTFormulaId { get; set; }
        public int FormulaFromMonth { get; set; }
        public int FormulaToMonth { get; set; }
    }
}
