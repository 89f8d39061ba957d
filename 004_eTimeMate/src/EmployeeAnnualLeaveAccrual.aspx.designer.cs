public partial class EmployeeAnnualLeaveAccrual {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.DropDownList drp_LeaveType;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;

    protected global::System.Web.UI.WebControls.CheckBox chk_CheckForthisYear;

    protected global::Telerik.Web.UI.RadGrid Grid_Employee;
}
