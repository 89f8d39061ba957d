/*
 * Holds one log value as a single string.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class FetchLogs
    {
        public string Flog_Value { get; set; }

    }
}
