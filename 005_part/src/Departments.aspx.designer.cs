// Control fields of the page (its markup is web/Departments.aspx).
public partial class Departments {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid Grid_Department;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
}
