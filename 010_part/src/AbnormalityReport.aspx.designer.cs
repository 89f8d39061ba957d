// Control fields of Reports/AbnormalityReport.aspx (no designer file came with the page; written
// from the controls the code uses, matching web/Reports/AbnormalityReport.aspx).
public partial class Reports_AbnormalityReport
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Telerik.Web.UI.RadWindow AbnormalitdDialog;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::System.Web.UI.WebControls.DropDownList drp_AbnormalityStatus;
    protected global::Telerik.Web.UI.RadNumericTextBox drp_Days;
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
    protected global::System.Web.UI.WebControls.DropDownList drp_Location;
    protected global::System.Web.UI.WebControls.Label lbl_EmploymentType;
    protected global::System.Web.UI.WebControls.DropDownList drp_EmploymentType;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsCustomFilter;
    protected global::Telerik.Web.UI.RadComboBox lst_company;
    protected global::Telerik.Web.UI.RadComboBox lst_Department;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsRecalculateAttendance;
    protected global::System.Web.UI.WebControls.RadioButtonList rbtn_ReportFormat;
    protected global::System.Web.UI.WebControls.Button btn_Generate;
    protected global::Telerik.Web.UI.RadButton btn_Close;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::Telerik.Web.UI.RadProgressArea RadProgressArea1;
}
