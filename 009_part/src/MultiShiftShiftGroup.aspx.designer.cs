public partial class MultiShiftShiftGroup
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeShiftGroup;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
