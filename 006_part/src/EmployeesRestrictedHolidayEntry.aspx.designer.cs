//------------------------------------------------------------------------------
// Control fields of EmployeesRestrictedHolidayEntry.aspx (web/), the controls that the code-behind uses.
//------------------------------------------------------------------------------

public partial class EmployeesRestrictedHolidayEntry {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow AssignEmployeeRestrictedHoliday;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeLeaveEntry;
}
