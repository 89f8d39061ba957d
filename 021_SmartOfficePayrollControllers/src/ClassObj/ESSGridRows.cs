using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>A day of a reporting employee's attendance (AttendanceLogs row), minutes as numbers.</summary>
    public class AttnedanceLogViewModel
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime AttendanceDate { get; set; }
        public double Duration { get; set; }
        public double LateBy { get; set; }
        public double EarlyBy { get; set; }
        public double LeaveStatus { get; set; }
        public string Status { get; set; }
    }

    /// <summary>A reporting employee's totals over one week of a month.</summary>
    public class WeeklyAttnedanceLogViewModel
    {
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int WeekNo { get; set; }
        public double TotalDuration { get; set; }
        public double TotalLateBy { get; set; }
        public double TotalEarlyBy { get; set; }
        public double TotalLeaveCount { get; set; }
        public string TotalDurationHHmmFormat { get; set; }
        public string TotalLateByHHmmFormat { get; set; }
        public string TotalEarlyByHHmmFormat { get; set; }
    }

    /// <summary>A leave type's line of the employee's leave summary for a year.</summary>
    public class EmployeeLeaveSummary
    {
        public string LeaveTypeId { get; set; }
        public string LeaveTypeName { get; set; }
        public string Credited { get; set; }
        public string Applied { get; set; }
        public string Availed { get; set; }
        public string Lapsed { get; set; }
        public string LeaveBalance { get; set; }
    }

    /// <summary>A leave credit of the employee (EmployeeLeaveCreditHistory row).</summary>
    public class EmployeeLeaveCreditHistory
    {
        public int EmployeeLeaveCreditHistoryId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string LeaveTypeName { get; set; }
        public string LeaveTypeCode { get; set; }
        public DateTime CreditedDate { get; set; }
        public DateTime CreditedCycle { get; set; }
        public double Credited { get; set; }
        public int LeaveAllotYear { get; set; }
    }

    /// <summary>A holiday of the employee's company and holiday group (Holidays row).</summary>
    public class Holiday
    {
        public int HolidayId { get; set; }
        public string HolidayName { get; set; }
        public string HolidayType { get; set; }
        public string CompanySName { get; set; }
        public DateTime HolidayDate { get; set; }
        public string Description { get; set; }
        public int CompanyId { get; set; }
    }

    /// <summary>A document kept for the employee (EmployeeDocuments row).</summary>
    public class EmployeeDocument
    {
        public int EmployeeDocumentId { get; set; }
        public int EmployeeId { get; set; }
        public string DocumentTitle { get; set; }
        public string UploadedDate { get; set; }
        public string Extension { get; set; }
        public string LastModifiedBy { get; set; }
    }

    /// <summary>A punch of a reporting employee waiting for approval (DeviceLogs row).</summary>
    public class DeviceLogs
    {
        public long DeviceLogId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public DateTime LogDate { get; set; }
        public string LogDateStr { get; set; }
        public string AttDirection { get; set; }
        public string Remarks { get; set; }
        public string LogRecordLocation { get; set; }
        public int IsApproved { get; set; }
    }
}
