namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A value and text pair for a drop-down list.
    /// </summary>
    public class RecordList
    {
        public string value { get; set; }
        public string text { get; set; }
    }
}
