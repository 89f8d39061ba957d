namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A column total asked for by a "ColumnSum" placeholder in a report header or footer cell.
    /// </summary>
    public class KnedoColumnSum
    {
        public int CellNumber { get; set; }
        public double ColumnSum { get; set; }
        public string ColumnSumName { get; set; }
    }
}
