//------------------------------------------------------------------------------
// Control fields of SearchUserInDevices.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class SearchUserInDevices {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadGrid Grid_Device;

    protected global::System.Web.UI.WebControls.DropDownList drp_EmployeeDeviceCode;
}
