// Control fields of the page (its markup is web/CustomHeaderText.aspx).
public partial class CustomHeaderText {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid dg_CustomHeaderText;
}
