//------------------------------------------------------------------------------
// Control fields of MismtachLeaveBalanceEmployees.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class MismtachLeaveBalanceEmployees {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadGrid Grid_DeviceCommand;

    protected global::System.Web.UI.WebControls.DropDownList drp_LeaveType;

    protected global::System.Web.UI.WebControls.DropDownList drp_Year;
}
