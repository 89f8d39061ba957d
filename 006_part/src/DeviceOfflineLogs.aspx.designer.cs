//------------------------------------------------------------------------------
// Control fields of DeviceOfflineLogs.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class DeviceOfflineLogs {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid Grid_DeviceOfflineLogs;
}
