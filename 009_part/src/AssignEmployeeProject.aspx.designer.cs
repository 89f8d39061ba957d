public partial class AssignEmployeeProject
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Project;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::System.Web.UI.WebControls.Button btn_AssignEmployeeProject;

    protected global::Telerik.Web.UI.RadGrid Grid_Employee;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
