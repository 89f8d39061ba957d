// Control fields of Reports/Leave_ODFormatReport.aspx (web/Reports/Leave_ODFormatReport.aspx).
public partial class Reports_Leave_ODFormatReport
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Telerik.Web.UI.RadWindow LeaveOutDoorDialog;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::System.Web.UI.WebControls.DropDownList drp_LeaveType;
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
    protected global::System.Web.UI.WebControls.CheckBox chk_IsRecalculateAttendance;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::Telerik.Web.UI.RadProgressArea RadProgressArea1;
}
