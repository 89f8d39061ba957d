public partial class ChangePassword {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow ChangePasswordDialog;

    protected global::System.Web.UI.WebControls.TextBox txt_OldPassword;

    protected global::System.Web.UI.WebControls.TextBox txt_NewPassword;

    protected global::System.Web.UI.WebControls.TextBox txt_ConfirmPassword;

    protected global::System.Web.UI.HtmlControls.HtmlTableCell td_StrongPasswordPolicy;

    protected global::System.Web.UI.WebControls.Label lbl_PasswordAge;

    protected global::System.Web.UI.WebControls.Button btn_Save;

    protected global::System.Web.UI.WebControls.Button btn_Close;
}
