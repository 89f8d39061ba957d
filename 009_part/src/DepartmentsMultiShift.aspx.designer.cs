public partial class DepartmentsMultiShift
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadGrid Grid_DepartmentMultiShift;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
