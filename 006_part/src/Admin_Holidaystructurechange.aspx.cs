/*
 * Edits a holiday group's name, code and description in a dialog page, with the group id taken
 * from the HolidayGroupId query value. On first load a non-zero id fills the text boxes from
 * HolidayGroupDAL, and Save writes them back through the same layer. On success the page asks the
 * client to run CloseAndRebind; on failure the message goes to a RadAlert.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Profile;
using eTimeMate_Library;

public partial class AddEditHolidayGroupDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            
            // An id of "0" means a new group, so the text boxes stay empty.
            if (!Request.QueryString["HolidayGroupId"].Equals("0"))
            {
                LoadHolidayGroupDetails(Request.QueryString["HolidayGroupId"].ToString());
       
            }

        }
    }
    private void SaveHolidayGroupDetails(int HolidayGroupId)
    {
        Hashtable HolidayGroupDetails = new Hashtable();
        string cond = "";
        HolidayGroupDetails.Add("HolidayGroupId", HolidayGroupId);
        // For id 0 the condition stays empty; for id 5 it becomes " HolidayGroupId=5".
        // AddorEditHolidayGroup receives this condition together with the field table.
        if (HolidayGroupId != 0)
        {
            cond = " HolidayGroupId=" + HolidayGroupId.ToString();
        }
        
        HolidayGroupDetails.Add("HolidayGroupName", txt_Name.Text.Trim());
        HolidayGroupDetails.Add("HolidayGroupCode", txt_ShortName.Text.Trim());
        HolidayGroupDetails.Add("Description", txt_Description.Text.Trim());


        HolidayGroupDAL objHolidayGroupDAL = new HolidayGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser );
        string result = objHolidayGroupDAL.AddorEditHolidayGroup(HolidayGroupDetails, cond);
        // The result is lower-cased first, so "Success" and "SUCCESS" both count as success.
        if (!result.ToLower().Contains("success"))
        {
            MessageBox(result, "Failure");
           
        }
        else
        {
            // CloseAndRebind is a client-side function that the page's markup must supply.
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }
    }
    private void LoadHolidayGroupDetails(string HolidayGroupId)
    {
        HolidayGroupDAL objHolidayGroupDAL = new HolidayGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser );
        HolidayGroup _HolidayGroupDetails = objHolidayGroupDAL.GetHolidayGroupDetails(Convert.ToInt32(HolidayGroupId)); 
        txt_Name.Text = _HolidayGroupDetails.HolidayGroupName;  
        txt_ShortName.Text = _HolidayGroupDetails.HolidayGroupCode;
        txt_Description.Text = _HolidayGroupDetails.Description;

    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This check is case-sensitive, and it overrides the icon the caller passed in.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if(InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "HolidayGroup Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "HolidayGroup Details", "", "Images//success.png");

    }
  
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing query value into 0, which is the same as a new group.
        SaveHolidayGroupDetails(Convert.ToInt32(Request.QueryString["HolidayGroupId"]));

    }
    private string PreviousEmployeeCodeInDevive = "";
    private static MasterDetail objMasterSettingsDetail = null;
   
    private static string oldFromDate = null;
    private static string oldToDate = null;
}
