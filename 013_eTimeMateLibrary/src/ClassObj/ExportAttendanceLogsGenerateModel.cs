/*
 * Collects the options for exporting attendance logs: the date range, employee and organisation
 * filters, and flags for recalculation, header row, HH:mm output and auto-mailing. It also holds
 * the text formatting choices and the list of fields to export.
 */
using System.Collections.Generic;


namespace eTimeMate_Library.ClassObj
{
    public class ExportAttendanceLogsGenerateModel
    {
        /// <summary>
        /// Dates and ids arrive as strings, and nothing here parses or validates them.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public bool IsFilterEmployee { get; set; }
        public string EmployeeCode { get; set; }
        public bool IsExact { get; set; }
        public string EmployeeName { get; set; }
        public string CategoryId { get; set; }
        public string DesignationText { get; set; }
        public string LocationId { get; set; }
        public string EmploymentTypeText { get; set; }
        public bool IsCustomFilter { get; set; }
        public string CompanyIds { get; set; }
        public string DepartmentIds { get; set; }
        public bool IsRecalculateAttendance { get; set; }
        public bool IsShowHeader { get; set; }
        public bool IsHHmmFormat { get; set; }
        public bool IsSendInAutoMailer { get; set; }
        /// <summary>
        /// The prefix, date formats, serial number start, extension and separator are all free text
        /// with no defaults, so each is null until bound.
        /// </summary>
        public string PrefixDigits    { get; set; }
        public string PrefixText      { get; set; }
        public string AttendanceDateFormat { get; set; }
        public string InDateTimeFormat     { get; set; }
        public string OutDateTimeFormat    { get; set; }
        public string SlNoStartFrom        { get; set; }
        public string FileExtension        { get; set; }
        public string Separator            { get; set; }
        /// <summary>
        /// Fields has no initialiser and is null until it is assigned.
        /// </summary>
        public List<ExportAttendanceLogsFieldModel> Fields { get; set; }
    }
}
