namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Imported statically by ListManagement; the access filters are built there, and no member
    /// of this class is used.
    /// </summary>
    public class FilterModel
    {
    }
}
