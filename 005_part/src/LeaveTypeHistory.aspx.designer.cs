// Control fields of the page (its markup is web/LeaveTypeHistory.aspx).
public partial class LeaveTypeHistory {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid Grid_LeaveTypeHistory;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
}
