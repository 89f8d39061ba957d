//------------------------------------------------------------------------------
// Control fields of Support.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class AskForSupport {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.TextBox txt_ActivationCode;

    protected global::System.Web.UI.WebControls.TextBox txt_LicenseKey;
}
