// Control fields of Reports/MonthlyAttendanceReport.aspx (no designer file came with the page;
// written from the controls the code uses, matching web/Reports/MonthlyAttendanceReport.aspx).
public partial class Reports_MonthlyAttendanceReport
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::System.Web.UI.WebControls.DropDownList drp_SortBy;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl legend_MonthlyDialog;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::System.Web.UI.WebControls.CheckBox chk_FilterEmployee;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsExcat;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeCategory;
    protected global::System.Web.UI.WebControls.DropDownList drp_Category;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeDesignation;
    protected global::System.Web.UI.WebControls.DropDownList drp_Designation;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeLocation;
    protected global::System.Web.UI.WebControls.DropDownList drp_Location;
    protected global::System.Web.UI.WebControls.Label lbl_EmploymentType;
    protected global::Telerik.Web.UI.RadComboBox drp_EmploymentType;
    protected global::System.Web.UI.WebControls.CheckBox chk_CustomFilter;
    protected global::System.Web.UI.WebControls.Label lbl_company;
    protected global::Telerik.Web.UI.RadComboBox lst_company;
    protected global::System.Web.UI.WebControls.Label lbl_Department;
    protected global::Telerik.Web.UI.RadComboBox lst_Department;
    protected global::System.Web.UI.WebControls.Label lbl_Zone;
    protected global::Telerik.Web.UI.RadComboBox lst_Zone;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsRecalculateAttendance;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::System.Web.UI.WebControls.Button btn_Generate;
    protected global::Telerik.Web.UI.RadButton btn_Close;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::Telerik.Web.UI.RadWindow MonthlyDialog;
    protected global::Telerik.Web.UI.RadProgressManager RadProgressManager1;
    protected global::Telerik.Web.UI.RadProgressArea RadProgressArea1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl RadProgess;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Telerik.Web.UI.RadComboBox drp_ReportType;
    protected global::System.Web.UI.WebControls.DropDownList drp_GroupBy;
    protected global::Telerik.Web.UI.RadComboBox drp_Prefix;
    protected global::System.Web.UI.WebControls.TextBox txt_Prefix;
    protected global::System.Web.UI.WebControls.RadioButtonList rbtn_ReportFormat;
}
