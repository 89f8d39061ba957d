// Control fields of the page (its markup is web/AddEditResignationReason.aspx).
public partial class AddEditResignationReason {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_Reason;

    protected global::System.Web.UI.WebControls.TextBox txt_Description;
}
