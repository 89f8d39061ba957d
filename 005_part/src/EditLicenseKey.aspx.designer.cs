// Control fields of the page (its markup is web/EditLicenseKey.aspx).
public partial class EditLicenseKey {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindow EditLicenseDialog;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.Label lbl_VendorDeviceCount;

    protected global::System.Web.UI.WebControls.TextBox txt_ActivationCode;

    protected global::System.Web.UI.WebControls.TextBox txt_LicenseKey;
}
