public partial class DeviceUsersWithAttPhoto
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.Label lbl_CommandStatus;

    protected global::System.Web.UI.WebControls.CheckBox chk_ShowBlockUser;

    protected global::Telerik.Web.UI.RadGrid Grid_Users;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
