/*
 * Shows four appSettings values (company name, address, website and contact) in text boxes on
 * first load. Save assigns the edited texts back to the same keys and shows a success alert. Close
 * sends script that closes the dialog on the client.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class FooterDetails : System.Web.UI.Page
{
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
    private void SaveSettings()
    {
        System.Configuration.ConfigurationManager.AppSettings["CompanyName"] = txt_CompanyName.Text;
        System.Configuration.ConfigurationManager.AppSettings["Address"] = txt_Address.Text;
        System.Configuration.ConfigurationManager.AppSettings["WebsiteName"] = txt_CompanyWebsite.Text;
        System.Configuration.ConfigurationManager.AppSettings["ContactUs"] = txt_CompanyContactUs.Text;
        MessageBox("Vendor Details Changed Successfully.", "Success");
    }
    private void LoadDetsils()
    {
        txt_CompanyName.Text = System.Configuration.ConfigurationManager.AppSettings["CompanyName"];
        txt_Address.Text = System.Configuration.ConfigurationManager.AppSettings["Address"];
        txt_CompanyWebsite.Text = System.Configuration.ConfigurationManager.AppSettings["WebsiteName"];
        txt_CompanyContactUs.Text = System.Configuration.ConfigurationManager.AppSettings["ContactUs"];

    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The success call adds the success image; the failure call has none.
        if(InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Vendor Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Vendor Details", "", "Images//success.png");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script finds the client window by its ClientID and closes it. It then removes itself
        // from Sys.Application's load list, so it runs only once even after later partial
        // postbacks.
        string script = "function f(){$find(\"" + VendorDetailsDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        // ScriptManager.RegisterStartupScript, unlike ClientScript, also sends the script on
        // asynchronous postbacks.
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
