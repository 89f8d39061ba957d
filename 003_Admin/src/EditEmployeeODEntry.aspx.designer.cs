public partial class EditEmployeeODEntry {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;

    protected global::System.Web.UI.WebControls.Label lbl_EmployeeId;

    protected global::Telerik.Web.UI.RadDatePicker DTP_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker DTP_ToDate;

    protected global::System.Web.UI.WebControls.DropDownList drp_OutDoorType;

    protected global::System.Web.UI.WebControls.DropDownList drp_Session;

    protected global::Telerik.Web.UI.RadTimePicker dtp_BeginTime;

    protected global::Telerik.Web.UI.RadTimePicker Dtp_EndTime;

    protected global::System.Web.UI.WebControls.TextBox txt_Remarks;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsApproved;

    protected global::System.Web.UI.WebControls.TextBox txt_ApprovedBy;

    protected global::System.Web.UI.WebControls.HiddenField hdn_OldFromDate;

    protected global::System.Web.UI.WebControls.HiddenField hdn_OldToDate;

    protected global::System.Web.UI.WebControls.Button btn_Save;
}
