using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row of PRoll_PFGroupRates: a PF group's administration-charge percentages from EffectiveFrom.
    /// </summary>
    public class PFGroupRate
    {
        public int PFGroupRateId { get; set; }
        public int PFGroupId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public float AccNumber2Percentage { get; set; }
        public float AccNumber21Percentage { get; set; }
        public float AccNumber22Percentage { get; set; }
    }
}
