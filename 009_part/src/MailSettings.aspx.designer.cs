public partial class MailSettings
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow MailSettingsDialog;

    protected global::Telerik.Web.UI.RadWindow TestMailDialog;

    protected global::System.Web.UI.WebControls.TextBox txt_SMTPServer;

    protected global::System.Web.UI.WebControls.TextBox txt_SMTPort;

    protected global::System.Web.UI.WebControls.TextBox txt_UserName;

    protected global::System.Web.UI.WebControls.TextBox txt_Password;

    protected global::System.Web.UI.WebControls.TextBox txt_FromMailId;

    protected global::System.Web.UI.WebControls.TextBox txt_DisplayName;

    protected global::System.Web.UI.WebControls.CheckBox chk_EnableSSL;

    protected global::System.Web.UI.WebControls.TextBox txt_ToeMailId;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
