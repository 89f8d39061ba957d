// Control fields of the page (its markup is web/_AddEditGrade.aspx).
public partial class AddEditGrade {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_GradeCode;

    protected global::System.Web.UI.WebControls.TextBox txt_GradeName;
}
