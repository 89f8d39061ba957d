/*
 * Describes one TDS exemption by id, name and category, with the maximum amount that may be
 * exempted.
 */
using System.ComponentModel.DataAnnotations;

namespace eTimeMate_Library.ClassObj
{
    public class TDSExemption
    {
        public int TDSExemptionId { get; set; }
        public string ExemptionName { get; set; }
        public string ExemptionCategory { get; set; }
        public decimal MaxExemptionLimit { get; set; }
    }

}
