public partial class MobileMenuSettings
{
    protected global::System.Web.UI.WebControls.DropDownList drp_Category;

    protected global::Telerik.Web.UI.RadGrid dg_CustomHeaderText;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
