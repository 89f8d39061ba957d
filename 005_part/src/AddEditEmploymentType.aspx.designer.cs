// Control fields of the page (its markup is web/AddEditEmploymentType.aspx).
public partial class AddEditEmploymentType {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_EmploymentTypeCode;

    protected global::System.Web.UI.WebControls.TextBox txt_EmploymentTypeName;
}
