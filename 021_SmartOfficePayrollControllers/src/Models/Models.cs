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

    /// <summary>One request (leave, OD, regularization, override, OT ...) waiting for the manager: a row of the manager's grid, as the controller's table holds it (all text).</summary>
    public class ManagerAppliedEntries
    {
        public string Id { get; set; }
        public string ApplicationType { get; set; }
        public string EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string StrFromDate { get; set; }
        public string StrToDate { get; set; }
        public string StrControllerFromDate { get; set; }
        public string StrControllerToDate { get; set; }
        public string LeaveTypeName { get; set; }
        public string LeaveStatus { get; set; }
        public string Begintime { get; set; }
        public string EndTime { get; set; }
        public string Remarks { get; set; }
        public string ApplicableSession { get; set; }
        public string AppliedDate { get; set; }
        public string OutDoorType { get; set; }
        public string LeaveTypeId { get; set; }
        public string AttachmentFileName { get; set; }
    }
}
