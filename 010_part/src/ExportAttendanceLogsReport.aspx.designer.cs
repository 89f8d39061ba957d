// Control fields of Reports/ExportAttendanceLogsReport.aspx (no designer file came with the page;
// written from the controls the code uses, matching web/Reports/ExportAttendanceLogsReport.aspx).
public partial class Reports_ExportAttendanceLogsReport
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::Telerik.Web.UI.RadWindow MonthlyDialog;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::System.Web.UI.WebControls.CheckBox chk_FilterEmployee;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsExcat;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;
    protected global::System.Web.UI.WebControls.DropDownList drp_Category;
    protected global::System.Web.UI.WebControls.DropDownList drp_Designation;
    protected global::System.Web.UI.WebControls.DropDownList drp_Location;
    protected global::System.Web.UI.WebControls.DropDownList drp_EmploymentType;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsCustomFilter;
    protected global::Telerik.Web.UI.RadComboBox lst_company;
    protected global::Telerik.Web.UI.RadComboBox lst_Department;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsShowHeader;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsRecalculateAttendance;
    protected global::System.Web.UI.WebControls.TextBox txt_AttendanceDate;
    protected global::System.Web.UI.WebControls.TextBox txt_InDateTimeFormat;
    protected global::System.Web.UI.WebControls.TextBox txt_OutDateTimeFormat;
    protected global::System.Web.UI.WebControls.TextBox txt_SlNoStartFrom;
    protected global::System.Web.UI.WebControls.TextBox txt_FileExtension;
    protected global::Telerik.Web.UI.RadComboBox drp_Seprator;
    protected global::Telerik.Web.UI.RadGrid dg_SelectedFields;
    protected global::System.Web.UI.WebControls.Button btn_SaveFormat;
    protected global::Telerik.Web.UI.RadButton btn_Close;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
}
