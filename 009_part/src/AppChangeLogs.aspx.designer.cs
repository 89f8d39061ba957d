public partial class AppChangeLogs
{
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::Telerik.Web.UI.RadGrid Grid_AppChangeLog;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
