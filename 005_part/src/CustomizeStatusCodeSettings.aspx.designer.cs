// Control fields of the page (its markup is web/CustomizeStatusCodeSettings.aspx).
public partial class CustomizeStatusCodeSettings {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::Telerik.Web.UI.RadGrid dg_CustomizeStatusCode;
}
