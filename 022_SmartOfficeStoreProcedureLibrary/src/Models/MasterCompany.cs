// Placeholder: filled in from its callers.
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class MasterCompany
    {
    }
}
