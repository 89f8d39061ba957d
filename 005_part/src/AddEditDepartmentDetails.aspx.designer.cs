// Control fields of the page (its markup is web/AddEditDepartmentDetails.aspx).
public partial class AddEditDepartmentDetails {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_DepartmenteMail;

    protected global::System.Web.UI.WebControls.TextBox txt_Description;

    protected global::System.Web.UI.WebControls.TextBox txt_Name;

    protected global::System.Web.UI.WebControls.TextBox txt_ShortName;
}
