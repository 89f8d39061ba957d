// Control fields of Reports/GeoDistanceBetweenInout.aspx (no designer file came with the page;
// written from the controls the code uses, matching web/Reports/GeoDistanceBetweenInout.aspx).
public partial class GeoDistanceBetweenInout
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::System.Web.UI.WebControls.CheckBox chk_FilterEmployee;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsExcat;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;
    protected global::System.Web.UI.WebControls.DropDownList drp_Company;
    protected global::System.Web.UI.WebControls.DropDownList drp_Department;
    protected global::System.Web.UI.WebControls.Button btn_Generate;
    protected global::System.Web.UI.WebControls.Label lbl_Message;
    protected global::Telerik.Web.UI.RadProgressArea RadProgressArea1;
}
