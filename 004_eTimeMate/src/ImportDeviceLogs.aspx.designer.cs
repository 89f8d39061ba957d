public partial class ImportDeviceLogs {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow ImportDialog;

    protected global::System.Web.UI.WebControls.DropDownList drp_Device;

    protected global::System.Web.UI.WebControls.DropDownList drp_DeviceType;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;

    protected global::System.Web.UI.WebControls.CheckBox chk_EncryptedFile;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsCreateEmployee;
}
