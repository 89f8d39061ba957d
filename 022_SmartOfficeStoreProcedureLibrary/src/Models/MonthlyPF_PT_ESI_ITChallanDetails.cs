// Placeholder: filled in from its callers.
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class MonthlyPF_PT_ESI_ITChallanDetails
    {
    }
}
