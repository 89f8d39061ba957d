//------------------------------------------------------------------------------
// Control fields of ShiftRoster.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class ShiftRoster {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeShiftRoster;
}
