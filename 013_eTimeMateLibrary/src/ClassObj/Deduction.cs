/*
 * Describes one deduction by id, name, amount and display position; the name must pass
 * DataAnnotations Required validation.
 */
using System.ComponentModel.DataAnnotations;

namespace eTimeMate_Library.ClassObj
{
    public class Deduction
    {
        public int DeductionId { get; set; }
        [Required]
        public string DeductionName { get; set; }
        public decimal DeductionAmount { get; set; }
        public int DisplayOrderId { get; set; }
    }
}
