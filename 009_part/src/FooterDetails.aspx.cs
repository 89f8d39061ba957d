/*
 * Edits the vendor footer details: company name, address, website and contact. These are kept
 * under four keys in ConfigurationManager.AppSettings. First load copies the values into text
 * boxes, and Save assigns the boxes back under the same keys and shows a success alert. Close
 * registers a script that shuts VendorDetailsDialog in the browser.
 */
using System;
using System.Configuration;
using eTimeMate_Library.ClassObj;

using eTimeMate_Library.Data_Access_Layler;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
public partial class FooterDetails : System.Web.UI.Page
{
    #region events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadDetsils();
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveSettings();
    }
    #endregion
    #region Methods

    private void SaveSettings()
    {
        // The keys match those read in LoadDetsils, so a later first load shows whatever values
        // AppSettings then holds.
        System.Configuration.ConfigurationManager.AppSettings["CompanyName"] = txt_CompanyName.Text;
        System.Configuration.ConfigurationManager.AppSettings["Address"] = txt_Address.Text;
        System.Configuration.ConfigurationManager.AppSettings["WebsiteName"] = txt_CompanyWebsite.Text;
        System.Configuration.ConfigurationManager.AppSettings["ContactUs"] = txt_CompanyContactUs.Text;
        // The success alert is shown whenever the four assignments complete; no result is checked.
        MessageBox("Vendor Details Changed Successfully.", "Success");
      
    }
    private void LoadDetsils()
    {
        txt_CompanyName.Text = System.Configuration.ConfigurationManager.AppSettings["CompanyName"];
        txt_Address.Text = System.Configuration.ConfigurationManager.AppSettings["Address"];
        txt_CompanyWebsite.Text = System.Configuration.ConfigurationManager.AppSettings["WebsiteName"];
        txt_CompanyContactUs.Text = System.Configuration.ConfigurationManager.AppSettings["ContactUs"];

    }
    /// <summary>
    /// Only the exact value "Failure" gives the plain alert; any other value, such as "Success",
    /// adds the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Vendor Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Vendor Details", "", "Images//success.png");
        }
    }

  

    #endregion
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        //Close the RadWindow.
        string script = "function f(){$find(\"" + VendorDetailsDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
            "Sys.Application.add_load(f);";
        // The script finds the dialog by its client id, closes it and then unregisters itself. It
        // is attached to Sys.Application load so it runs once, after the client framework has
        // loaded.
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
