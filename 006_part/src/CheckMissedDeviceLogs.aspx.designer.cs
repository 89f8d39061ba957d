//------------------------------------------------------------------------------
// Control fields of CheckMissedDeviceLogs.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class CheckMissedDeviceLogs {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow ImportDialog;

    protected global::System.Web.UI.WebControls.DropDownList drp_Device;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;
}
