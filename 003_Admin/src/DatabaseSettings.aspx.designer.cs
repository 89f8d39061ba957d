public partial class DatabaseSettings {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl AntiForgeryDiv;

    protected global::System.Web.UI.WebControls.RadioButton chk_SQLServer;

    protected global::System.Web.UI.WebControls.RadioButton chk_Oracle;

    protected global::System.Web.UI.WebControls.TextBox txt_DatabaseServer;

    protected global::System.Web.UI.WebControls.TextBox txt_DatabaseName;

    protected global::System.Web.UI.WebControls.DropDownList drp_AuthenTication;

    protected global::System.Web.UI.WebControls.TextBox txt_SQLUser;

    protected global::System.Web.UI.WebControls.TextBox txt_SQLPass;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsSQLClientApp;

    protected global::System.Web.UI.WebControls.TextBox txt_OracleDatabaseServer;

    protected global::System.Web.UI.WebControls.TextBox txt_Port;

    protected global::System.Web.UI.WebControls.TextBox txt_ServiceName;

    protected global::System.Web.UI.WebControls.TextBox txt_OracleUserName;

    protected global::System.Web.UI.WebControls.TextBox txt_OraclePassword;

    protected global::System.Web.UI.WebControls.Button btn_TestConnection;

    protected global::System.Web.UI.WebControls.Button btn_Save;

    protected global::System.Web.UI.WebControls.Button btn_Close;

    protected global::System.Web.UI.WebControls.Label lbl_Error;
}
