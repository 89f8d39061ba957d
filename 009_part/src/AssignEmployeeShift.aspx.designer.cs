public partial class AssignEmployeeShift
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_Shift;

    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;

    protected global::System.Web.UI.WebControls.Button btn_AssignEmployeeShift;

    protected global::Telerik.Web.UI.RadGrid Grid_Employee;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
