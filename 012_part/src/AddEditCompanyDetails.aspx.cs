/*
 * Lets a user create or edit one company record in a dialog. On first load the page fills the zone
 * list and hides the auto-generate employee code row unless the enterprise license setting is on.
 * When the CompanyId query value is not "0", it copies the stored company into the form and keeps
 * the short name in a hidden field. On save, the form values go into a hashtable that is passed
 * with a where clause to the company data layer. The logo file, named after the short name, is
 * either replaced by an upload or renamed from the old short name. Success closes the dialog
 * through a client script; otherwise an alert shows the returned text.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;



public partial class AddEditCompanyDetails : System.Web.UI.Page
{
    static private MasterDetail objMasterSettingsDetail;
    static private string oldFromDate;
    static private string oldToDate;
    string PreviousEmployeeCodeInDevive = "";

    
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
           
            LoadZone();
            HideOptionforNonEnterpriseLicense();

            // A CompanyId query value is required here, because a missing value throws on Equals;
            // "0" means a new company, so the form stays empty.
            if (!Request.QueryString["CompanyId"].Equals("0"))
            {
                LoadCompanyDetails(Request.QueryString["CompanyId"].ToString());
            }
           
        }
      
    }
    /// <summary>
    /// Reads the IsEnterpriseLicense boolean through the settings data layer and hides the
    /// auto-generate employee code row when it is false.
    /// </summary>
    private void HideOptionforNonEnterpriseLicense()
    {
        SettingsDAL objDAL = new SettingsDAL(null,Session["objSystemUser"] as SystemUser);
        bool EnterpriseLicense = objDAL.GetSettingsScalerBool("SmartProductType", "IsEnterpriseLicense", "");
        if (!EnterpriseLicense)
        {
            tr_AutoGenerateEmployeecode.Visible = false;
           
        }
    }

    /// <summary>
    /// A CompanyId of 0 leaves qry empty for an insert; any other id becomes a where fragment, so
    /// id 7 gives " CompanyId=7" for the data layer.
    /// </summary>
    void SaveCompanyDetails(int CompanyId)
    {
       

        Hashtable HT = new Hashtable();

        String qry = "";
        Img_Company.ImageUrl = "";


        if (CompanyId != 0)
        {
            qry = " CompanyId=" + CompanyId.ToString();
        }

        
        HT.Add("CompanyId", CompanyId);
        HT.Add("CompanyAddress", txt_Address.Text.Trim());
        HT.Add("CompanyFName", txt_CompanyName.Text.Trim());
        HT.Add("CompanyeMail", txt_eMail.Text.Trim());
        HT.Add("CompanySName", txt_ShortName.Text.Trim());
        HT.Add("CompanyWebsite", txt_WebSite.Text.Trim());
        // Checkboxes are stored as numbers: this one as a 0/1 Int16, visibility below as a 0/1
        // Int32.
        HT.Add("IsAutoGenerateEmpCode",Convert.ToInt16( chk_IsAutoGenerateEmpCode.Checked));
        HT.Add("EmpCodePrefix", txt_EmpCodePrefix.Text);
        HT.Add("Prefix", txt_Prefix.Text);
        HT.Add("Length", txt_Length.Text);
        HT.Add("ZoneId", drp_Zone.SelectedValue);

        HT.Add("CompanyIsVisible", Convert.ToInt32(chk_CompanyIsVisible.Checked));
        HT.Add("RecordStatus", "1");

        // Both paths come from GetLogoFilePath, which returns null for a name that resolves
        // outside the logo folder; a null path skips both logo steps.
        string UploadedFIlePath = GetLogoFilePath(txt_ShortName.Text);
        string OLdFIlePath = GetLogoFilePath(hdn_oldCompanySNme.Value);
        if (UploadedFIlePath != null && dlFileName.UploadedFiles.Count > 0)
        {
           
            // A new upload is saved under the current short name and overwrites any existing file
            // of that name.
            dlFileName.UploadedFiles[0].SaveAs(UploadedFIlePath,true);
        }
        else if (UploadedFIlePath != null && OLdFIlePath != null && (!System.IO.File.Exists(UploadedFIlePath)) && (System.IO.File.Exists(OLdFIlePath)))
        {
            // With no upload, the existing logo is moved to the new short name when the short name
            // changed and only the old-named file exists, so the logo follows the rename.
            System.IO.File.Move(OLdFIlePath, UploadedFIlePath);
            System.IO.File.Delete(OLdFIlePath);
        }

        CompanyDAL objDAL = new CompanyDAL(null,Session["objSystemUser"] as SystemUser);

        String Error = objDAL.AddorEditCompany(HT, qry);

        // Success is detected by a case-insensitive "success" anywhere in the returned text;
        // anything else is shown as a failure and the dialog stays open.
        if (!Error.ToLower().Contains("success"))
        {
            MessageBox(Error, "Failure");
            return;
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();",true);

        }
       
    }
   

   void LoadZone()
     {
         
         ListDAL objDAL = new ListDAL(null,Session["objSystemUser"] as SystemUser);

         objDAL.GetItems_ComboBox("Zone", drp_Zone, "", false, "", false, false);
   

     }
   /// <summary>
   /// Loads the company by id and copies each field into its control; the zone list must already be
   /// filled so that SelectedValue can match.
   /// </summary>
   void LoadCompanyDetails(string CompanyId)
   {

       CompanyDAL objDAL = new CompanyDAL(null,Session["objSystemUser"] as SystemUser);

       Company objCompany = objDAL.GetCompanyDetails(Convert.ToInt32(CompanyId));

       txt_Address.Text = objCompany.BranchAddress;
        
       txt_CompanyName.Text = objCompany.BranchFullName;
       txt_eMail.Text = objCompany.BrancheMail;
       txt_ShortName.Text = objCompany.BranchShortName; 
       txt_WebSite.Text = objCompany.BranchWebsite;
       chk_IsAutoGenerateEmpCode.Checked = Convert.ToBoolean(objCompany.IsAutoGenerateEmpCode);
       txt_EmpCodePrefix.Text = objCompany.EmpCodePrefix;
       txt_Prefix.Text = objCompany.Prefix;
       txt_Length.Text = objCompany.Length;

       drp_Zone.SelectedValue = Convert.ToString(objCompany.ZoneId);
       // An empty visibility value is turned into "0" so that Convert.ToInt32 does not throw; ""
       // becomes "0", then false.
       if (objCompany.BranchIsVisible == "")
       {
           objCompany.BranchIsVisible = "0";
       }

       chk_CompanyIsVisible.Checked = Convert.ToBoolean(Convert.ToInt32(objCompany.BranchIsVisible));
       // Keeps the short name as loaded so a later save can find the logo under its old name if
       // the user edits the short name.
       hdn_oldCompanySNme.Value = objCompany.BranchShortName;

       try
       {
           // The changing time query string makes the browser fetch the logo again instead of
           // showing a cached copy.
           Img_Company.ImageUrl = "~/Company Logos/" + txt_ShortName.Text + ".jpg?time=" + DateTime.Now.ToString();
        }
        catch (Exception)
        {
            Img_Company.ImageUrl = "~/Company Logos/" + txt_ShortName.Text + ".jpg";
        }
    }

   

    /// <summary>
    /// Resolves the full path of the "Company Logos" folder and ensures it ends with a separator,
    /// so that the prefix test cannot match a sibling folder such as "Company Logos2". A null name
    /// is treated as empty. A path that normalizes outside the folder, such as one from "..\x",
    /// fails the StartsWith test and yields null.
    /// </summary>
    private string GetLogoFilePath(string shortName)
    {
        string baseFolder = Path.GetFullPath(Server.MapPath("Company Logos/"));
        if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseFolder += Path.DirectorySeparatorChar;
        }
        string filePath = Path.GetFullPath(Path.Combine(baseFolder, (shortName ?? "") + ".jpg"));
        return filePath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase) ? filePath : null;
    }

    /// <summary>
    /// Text containing "Success" (case-sensitive) forces the success icon whatever icon was passed.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Company Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Company Details", "", "Images//success.png");
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // A missing CompanyId makes Convert.ToInt32 return 0, so the save is handled as an insert.
        SaveCompanyDetails(Convert.ToInt32(Request.QueryString["CompanyId"]));
    }
}
