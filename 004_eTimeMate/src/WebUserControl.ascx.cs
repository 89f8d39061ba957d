/*
 * On every load, fills the company name, address, website link and contact link from appSettings.
 * The WebsiteName value serves as both the link's URL and its text. Each of the four keys must
 * exist, since ToString is called on the value directly.
 */
using System;

using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class WebUserControl : System.Web.UI.UserControl
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        lbl_CompanyName.Text = ConfigurationManager.AppSettings["CompanyName"].ToString(); ;
        lbl_Address.Text = ConfigurationManager.AppSettings["Address"].ToString(); ;
        lnk_website.NavigateUrl = ConfigurationManager.AppSettings["WebsiteName"].ToString(); ;

        lnk_website.Text = ConfigurationManager.AppSettings["WebsiteName"].ToString(); ;
        lnk_ContactUs.HRef = ConfigurationManager.AppSettings["ContactUs"].ToString();;

    }
}
