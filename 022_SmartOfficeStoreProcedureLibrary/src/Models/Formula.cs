/*
 * Formula pairs a [Required] name with a [Required] expression string. FormulaKeyValue pairs a
 * salary head name with an amount kept as text. Neither type evaluates anything.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Formula
    {
        public int FormulaId { get; set; }

        [Required]
        public string FormulaName { get; set; }
        [Required]
        public string Expression { get; set; }
        public string Component { get; set; }
        public string SelectedComponents { get; set; }

    }
    public class FormulaKeyValue
    {
        public string SalaryHeadName { get; set; }
        public string Amount { get; set; }
    }
}
