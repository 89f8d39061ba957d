public partial class Devices
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected global::Telerik.Web.UI.RadWindow UserListDialog;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::System.Web.UI.WebControls.Button HiddenButton;
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected global::System.Web.UI.WebControls.Label lbl_Devices;
    protected global::System.Web.UI.WebControls.TextBox txt_SelectDevices;
    protected global::System.Web.UI.WebControls.Button btn_FilterWtiDevice;
    protected global::Telerik.Web.UI.RadGrid Grid_Device;
    protected global::Telerik.Web.UI.RadContextMenu RadMenu1;
    protected global::System.Web.UI.WebControls.TextBox txt_Value;
    protected global::Telerik.Web.UI.RadButton btn_ChangeValue;
    protected global::System.Web.UI.WebControls.HiddenField hdn_ActionName;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::Telerik.Web.UI.RadWindow Wnd_DeviceSetOption;
    protected global::System.Web.UI.WebControls.DropDownList drp_DeviceGroup;
    protected global::Telerik.Web.UI.RadButton btn_UploadDeviceGroupUsers;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::Telerik.Web.UI.RadWindow RadWindow_UploadDeviceGroup;
    protected global::System.Web.UI.WebControls.TextBox txtOldPassword;
    protected global::System.Web.UI.WebControls.TextBox txtNewPassword;
    protected global::Telerik.Web.UI.RadButton btn_ChangePasswordSpeedFace;
    protected global::System.Web.UI.UpdatePanel UpdatePanel3;
    protected global::Telerik.Web.UI.RadWindow RadWindow_ChangePasswordSpeedFace;
    protected global::System.Web.UI.WebControls.HiddenField hdn_AllDevicesSerialNumber;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
