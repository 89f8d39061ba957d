namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// A custom payroll report format (PRoll_CustomizePayrollReport); the ESS tax pages also
    /// use it to carry the chosen employee and financial year.
    /// </summary>
    public class ReportModel
    {
        public string CustomizeFormatName { get; set; }
        /// <summary>
        /// Comma-separated field names and their captions, in the same order.
        /// </summary>
        public string FieldName { get; set; }
        public string FieldHaderName { get; set; }
        public string ReportTopField { get; set; }
        public string ReportBottomField { get; set; }
        public string GroupByFields { get; set; }
        /// <summary>
        /// These flags are ints (0 or 1), as the table's columns are, since they are written into
        /// the SQL text as they are.
        /// </summary>
        public int IsVerticalReport { get; set; }
        public int IsShowDetailedEmployee { get; set; }
        public int IsIncludeAttendanceData { get; set; }
        public int IsClassifiedAggregate { get; set; }
        public int EmployeeId { get; set; }
        /// <summary>
        /// Starting calendar year of the financial year, such as "2023".
        /// </summary>
        public string TaxableYear { get; set; }
    }
}
