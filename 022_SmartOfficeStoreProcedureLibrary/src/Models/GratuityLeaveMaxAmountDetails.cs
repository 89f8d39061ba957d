/*
 * For one financial year, the decimal ceilings on exempted leave-encashment and gratuity amounts.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class GratuityLeaveMaxAmountDetails
    {
        public int FinancialYear { get; set; }
        public decimal MaxLeaveEncashmentExemptedAmount { get; set; }
        public decimal MaxGratuityExemptedAmount { get; set; }
    }
}
