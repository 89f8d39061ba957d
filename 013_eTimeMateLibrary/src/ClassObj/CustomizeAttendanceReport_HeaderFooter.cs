/*
 * Describes one cell of a customised attendance report's header or footer. Each cell is placed by
 * row and cell number and carries its merge span, height, font, alignment, colours and border.
 */
namespace eTimeMate_Library.ClassObj
{
    public class CustomizeAttendanceReport_HeaderFooter
    {
        public int AttendanceCustomizeReportId { get; set; }
        public int CustomizeAttendanceReportId { get; set; }
        public string CustomizeAttendanceReportName { get; set; }
        /// <summary>
        /// IsHeader, Bold, Italic and IsShowBorder are int flags rather than bools, so nothing here
        /// limits them to 0 and 1.
        /// </summary>
        public int IsHeader { get; set; }
        public int RowNumber { get; set; }
        public int CellNumber { get; set; }
        public string CellValue { get; set; }
        public int CellFontSize { get; set; }
        public int CellMergeStartColumns { get; set; }
        public int CellMergeEndColumns { get; set; }
        public string CellTextAlign { get; set; }
        public int CellHeight { get; set; }
        public int Bold { get; set; }
        public int Italic { get; set; }
        public int IsShowBorder { get; set; }
        public string Color { get; set; }
        public string Background { get; set; }
        public string FontName { get; set; }
        public string HAlign { get; set; }
        public string VAlign { get; set; }
        
    }
}
