// Control fields of the page (its markup is web/AddEditDeviceDetails.aspx).
public partial class AddEditDeviceDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_DeviceSName;

    protected global::System.Web.UI.WebControls.TextBox txt_DeviceFName;

    protected global::System.Web.UI.WebControls.TextBox txt_SerialNumber;

    protected global::System.Web.UI.WebControls.DropDownList drp_ConnectionType;

    protected global::System.Web.UI.WebControls.TextBox txt_IpAddress;

    protected global::System.Web.UI.WebControls.DropDownList drp_DeviceDirection;
}
