public partial class FooterDetails
{
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadWindow VendorDetailsDialog;

    protected global::System.Web.UI.WebControls.TextBox txt_CompanyName;

    protected global::System.Web.UI.WebControls.TextBox txt_Address;

    protected global::System.Web.UI.WebControls.TextBox txt_CompanyWebsite;

    protected global::System.Web.UI.WebControls.TextBox txt_CompanyContactUs;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
