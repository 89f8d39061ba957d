namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One header or footer cell of a custom payroll spreadsheet report
    /// (PayrollCustomizeReport_Header). The lower-case names follow the spreadsheet cell options.
    /// </summary>
    public class KendoExcelCell
    {
        public int PayrollCustomizeReportId { get; set; }
        public int CustomizePayrollReportId { get; set; }
        /// <summary>
        /// "header" or "Footer" followed by the row order, such as header1.
        /// </summary>
        public string HeaderType { get; set; }
        public string HeaderTypeTextField { get; set; }
        public int CellNumber { get; set; }
        public string value { get; set; }
        public int fontSize { get; set; }
        public int colSpan { get; set; }
        public string textAlign { get; set; }
        public int CellHeight { get; set; }
        public bool bold { get; set; }
        public bool italic { get; set; }
        public string color { get; set; }
        public string background { get; set; }
        public string fontName { get; set; }
        public string hAlign { get; set; }
        public string vAlign { get; set; }
        public bool IsShowBorder { get; set; }
    }
}
