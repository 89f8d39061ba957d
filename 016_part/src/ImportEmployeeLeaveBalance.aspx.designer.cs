public partial class ImportEmployeeLeaveBalance {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.ScriptManager ScriptManager1;

    protected global::Telerik.Web.UI.RadWindow RadWindow_ImportLeaves;

    protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;

    protected global::Telerik.Web.UI.RadAsyncUpload fleup_Path;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsOverride;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsUploadFull;

    protected global::System.Web.UI.WebControls.Label lbl_msg;
}
