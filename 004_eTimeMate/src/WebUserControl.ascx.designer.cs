public partial class WebUserControl {

    protected global::System.Web.UI.WebControls.Label lbl_CompanyName;

    protected global::System.Web.UI.WebControls.Label lbl_Address;

    protected global::System.Web.UI.WebControls.HyperLink lnk_website;

    protected global::System.Web.UI.HtmlControls.HtmlAnchor lnk_ContactUs;
}
