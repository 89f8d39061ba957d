public partial class DeviceUserChangePrivilege {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid Grid_DeviceUserChangePrivilege;
}
