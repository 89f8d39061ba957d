public partial class TakeDatabaseBakcup {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.TextBox txt_Password;

    protected global::System.Web.UI.WebControls.Button btn_TakeBackup;

    protected global::System.Web.UI.WebControls.HiddenField hdn_DateFieldName;

    protected global::System.Web.UI.WebControls.Label lbl_Message;
}
