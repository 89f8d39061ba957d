/*
 * Defines a customised attendance report as strings: fields and their header names, top and bottom
 * fields, grouping, summed columns and a filter expression. Their format is left to the code that
 * reads them.
 */
namespace eTimeMate_Library.ClassObj
{
    public class CustomizeAttendanceReport
    {
        public int CustomizeAttendanceReportId { get; set; }
        public string CustomizeAttendanceReportName { get; set; }
        public string FieldName { get; set; }
        public string FieldHaderName { get; set; }
        public int IsMothlyAttendanceData { get; set; }
        public string ReportTopField { get; set; }
        public string ReportBottomField { get; set; }
        public string GroupByFields { get; set; }
        public string GroupByLableName { get; set; }
        public string SumColumns { get; set; }
        public string CustomizeAttFilterExpression { get; set; }
    }
}
