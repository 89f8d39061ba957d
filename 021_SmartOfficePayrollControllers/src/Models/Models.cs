using System;

namespace SmartOfficePayroll.Models
{
    /// <summary>The JSON answer of a save or check: success flag and message.</summary>
    public class ResponseResult<TSuccess, TMessage>
    {
        public ResponseResult(TSuccess success, TMessage message) { Success = success; Message = message; }
        public TSuccess Success { get; set; }
        public TMessage Message { get; set; }
    }

    /// <summary>The JSON answer of a read: success flag and the record read.</summary>
    public class ResponseResultWithData<TSuccess, TData>
    {
        public ResponseResultWithData(TSuccess success, TData data) { Success = success; Data = data; }
        public TSuccess Success { get; set; }
        public TData Data { get; set; }
    }

    /// <summary>The JSON answer of a save after which the page goes to RedirectUrl.</summary>
    public class ResponseResultWithRedirect<TSuccess, TUrl>
    {
        public ResponseResultWithRedirect(TSuccess success, TUrl redirectUrl) { Success = success; RedirectUrl = redirectUrl; }
        public TSuccess Success { get; set; }
        public TUrl RedirectUrl { get; set; }
    }

    /// <summary>The JSON answer of an ajax save: success flag and message.</summary>
    public class IResponseAjax<TSuccess, TMessage> : ResponseResult<TSuccess, TMessage>
    {
        public IResponseAjax(TSuccess success, TMessage message) : base(success, message) { }
    }

    /// <summary>One request (leave, OD, comp-off, OT, regularization ...) waiting for the manager, a row of the manager's grid.</summary>
    public class ManagerAppliedEntries
    {
        public string EntryType { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int EmployeeLeaveEntryId { get; set; }
        public int EmployeeSpecialEntryId { get; set; }
        public int EmployeeOTApprovedId { get; set; }
        public int PreserveEmployeeAttendanceId { get; set; }
        public long DeviceLogId { get; set; }
        public int LeaveTypeId { get; set; }
        public string LeaveTypeCode { get; set; }
        public string LeaveDate { get; set; }
        public string ToDate { get; set; }
        public string LeaveStatus { get; set; }
        public string ApplicableSession { get; set; }
        public string AppliedDate { get; set; }
        public string AttachmentFileName { get; set; }
        public string SpecialEntryDate { get; set; }
        public string BeginTime { get; set; }
        public string EndTime { get; set; }
        public string OutDoorType { get; set; }
        public string AttendanceDate { get; set; }
        public string AttStatus { get; set; }
        public string OverTime { get; set; }
        public string LogDate { get; set; }
        public string LogRecordLocation { get; set; }
        public string UserId { get; set; }
        public string Remarks { get; set; }
    }
}
