public partial class FetchControllerLogsPage {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindow ParallelDatabaseExportDialog;

    protected global::System.Web.UI.WebControls.DropDownList drp_DatabaseType;

    protected global::System.Web.UI.WebControls.DropDownList drp_AuthenticationType;

    protected global::System.Web.UI.WebControls.TextBox txt_DatabaseServer;

    protected global::System.Web.UI.WebControls.TextBox txt_PortNumber;

    protected global::System.Web.UI.WebControls.TextBox txt_ServiceName;

    protected global::System.Web.UI.WebControls.TextBox txt_DatabaseName;

    protected global::System.Web.UI.WebControls.TextBox txt_UserName;

    protected global::System.Web.UI.WebControls.TextBox txt_Password;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsAutoFetchLogs;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::System.Web.UI.WebControls.Button btn_TestConnection;

    protected global::System.Web.UI.WebControls.Button btn_Save;

    protected global::System.Web.UI.WebControls.Button btn_Fetch;

    protected global::System.Web.UI.WebControls.Button btn_Close;

    protected global::System.Web.UI.WebControls.Label lbl_Message;
}
