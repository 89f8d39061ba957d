/*
 * Pairs an exemption category with its maximum limit, without an id or name.
 */
using System.ComponentModel.DataAnnotations;

namespace eTimeMate_Library.ClassObj
{
    public class TDSExemptionWithMaxValue
    {
        public string ExemptionCategory { get; set; }
        public decimal MaxExemptionLimit { get; set; }
    }
}
