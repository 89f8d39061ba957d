public partial class BackupAndRestoreDeviceLogs {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow ImportDialog;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::System.Web.UI.WebControls.CheckBox chk_ClearLogRecords;

    protected global::System.Web.UI.WebControls.Button btn_Export;

    protected global::System.Web.UI.WebControls.Button btn_Close;
}
