// Control fields of the page's markup (web/Reports/ShiftRosterWiseMultiShiftReport.aspx), written for this build from the controls its code uses.
public partial class Reports_ShiftRosterWiseMultiShiftReport
{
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
    protected global::System.Web.UI.WebControls.DropDownList drp_Location;
    protected global::System.Web.UI.WebControls.Label lbl_EmploymentType;
    protected global::System.Web.UI.WebControls.DropDownList drp_EmploymentType;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsFilterCompany;
    protected global::System.Web.UI.WebControls.ListBox lst_company;
    protected global::System.Web.UI.WebControls.HiddenField hdn_Companies;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsFilterDepartment;
    protected global::System.Web.UI.WebControls.ListBox lst_Department;
    protected global::System.Web.UI.WebControls.HiddenField hdn_Departments;
    protected global::System.Web.UI.WebControls.CheckBox chk_PresentPercetage;
    protected global::System.Web.UI.WebControls.TextBox txt_PresentPercent;
    protected global::System.Web.UI.WebControls.TextBox txt_SMSText;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsRecalculateAttendance;
    protected global::System.Web.UI.WebControls.RadioButtonList rbtn_ReportFormat;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::System.Web.UI.WebControls.Button btn_Generate;
    protected global::Telerik.Web.UI.RadWindow MonthlyDialog;
    protected global::Telerik.Web.UI.RadProgressArea RadProgressArea1;
}
