public partial class DropAttendanceLogsDeviceLogs {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::System.Web.UI.WebControls.Label lbl_Message;
}
