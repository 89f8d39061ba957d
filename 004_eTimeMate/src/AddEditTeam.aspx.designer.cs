// Control fields of the page (its markup is web/AddEditTeam.aspx).
public partial class AddEditTeam {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.WebControls.TextBox txt_TeamName;

    protected global::System.Web.UI.WebControls.TextBox txt_TeamCode;
}
