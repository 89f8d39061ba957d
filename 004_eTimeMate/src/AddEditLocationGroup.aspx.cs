/*
 * Shows a window for adding or editing a location group, driven by the LocationGroupId query
 * value, where "0" means a new group. On first load it fills the available-locations list box. For
 * an existing group it also fills the text boxes and moves that group's locations from the
 * available list into the allowed list. Saving packs the text boxes and the hidden field's
 * location ids into a Hashtable with a condition string and passes them to AddorEditLocationGroup.
 * A result without "success" is shown in an alert; otherwise the client script CloseAndRebind
 * runs.
 */
using System;

using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class AddEditLocationGroup : System.Web.UI.Page
{
    private string PreviousEmployeeCodeInDevive = "";
    private static MasterDetail  objMasterSettingsDetail;
    private static string oldFromDate, oldToDate; 
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadLocation();             
            
            // The query value must be present here, since Equals is called on it directly; any
            // value other than "0" is treated as an existing group id.
            if (!Request.QueryString["LocationGroupId"].Equals("0"))
            {                
                LoadLocationGroupDetails(Request.QueryString["LocationGroupId"].ToString()); 
            }
           
        }
    }

    private void LoadLocation()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("DeviceLocation",lst_AvailableLocation, false, "");
    }

    private void SaveLocationGroupDetails(int LocationGroupId)
    {
        Hashtable htDeviceGroup = new Hashtable();
        string Cond = "";
        htDeviceGroup.Add("LocationGroupId", LocationGroupId);

        

        // Cond stays empty for a new group; for id 5 it becomes " LocationGroupId=5", and it is
        // passed to AddorEditLocationGroup alongside the Hashtable.
        if (LocationGroupId != 0)
        {
            Cond = " LocationGroupId=" + LocationGroupId.ToString();
        }

        htDeviceGroup.Add("LocationGroupName", txt_Name.Text.Trim());
        htDeviceGroup.Add("LocationGroupCode", txt_ShortName.Text.Trim());
        htDeviceGroup.Add("Description", txt_Description.Text.Trim()); 
        // The saved location ids come as-is from the hidden field's value, not from the items in
        // lst_AllowedLocation.
        string LocationIds = Hdn_ExportValueName.Value;
        htDeviceGroup.Add("LocationIds", LocationIds);

        LocationGroupDAL objLocationGroupDAL = new LocationGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        
        string ResultStatus = objLocationGroupDAL.AddorEditLocationGroup(htDeviceGroup, Cond);
        // The check ignores case, so "Success" or "SUCCESS" both count. Any other text is shown as
        // an alert and the window stays open.
        if (!ResultStatus.ToLower().Contains("success"))
        {
            MessageBox(ResultStatus);
            return;
        }

        

        ClientScript.RegisterStartupScript(GetType(), "script", "CloseAndRebind();", true);
    }


    /// <summary>
    /// Assumes LocationGroupId parses as an int. Location lists are only adjusted when the group
    /// has a non-null LocationIds string.
    /// </summary>
    private void LoadLocationGroupDetails(string LocationGroupId)
    {
        LocationGroupDAL objLocationGroupDAL = new LocationGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        LocationGroup objLocationGroup = objLocationGroupDAL.GetLocationGroupDetails(Convert.ToInt32(LocationGroupId));
        
        txt_Name.Text = objLocationGroup.LocationGroupName;
        txt_ShortName.Text = objLocationGroup.LocationGroupCode;
        txt_Description.Text = objLocationGroup.Description;


        if (objLocationGroup.LocationIds != null)
        {
            ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The allowed list starts with every DeviceLocation item and is then cut down to the
            // group's own ids in the loops below.
            objListDAL.GetItems_ListBox("DeviceLocation", lst_AllowedLocation, false, "");


            // Ids not found in the list are skipped. The matching items stay selected after the
            // trim.
            string[] selValuesPageAccessIds = objLocationGroup.LocationIds.Split(','); 
            foreach (string PageId in selValuesPageAccessIds)
            {
                if (lst_AllowedLocation.Items.FindByValue(PageId) != null)
                {
                    lst_AllowedLocation.Items.FindByValue(PageId).Selected = true;
                }
            }

            // Builds a trailing-comma string of unselected values. For locations 1,3,5,7 and group
            // ids "3,7" this gives "1,5,".
            string allFinalItems = "";
            foreach (ListItem item in lst_AllowedLocation.Items)
            {
                if (!item.Selected)
                {
                    allFinalItems = allFinalItems + item.Value + ",";
                }
            }          

            foreach (string PageId in allFinalItems.Split(','))
            {
                // The trailing comma leaves an empty last entry after Split, which is skipped
                // here.
                if (PageId != "")
                {
                    var LocationAccessbility = lst_AllowedLocation.Items.FindByValue(PageId);
                    lst_AllowedLocation.Items.Remove(LocationAccessbility);
                }
                   
            }

            // Takes the group's locations out of the available list. In the example above it ends
            // with 1 and 5, so no location appears in both lists.
            string[] PageIds = objLocationGroup.LocationIds.Split(',');
            foreach (string PageId in PageIds)
            {
                if (lst_AvailableLocation.Items.FindByValue(PageId) != null)
                {
                    var LocationAccessbility = lst_AvailableLocation.Items.FindByValue(PageId);
                    lst_AvailableLocation.Items.Remove(LocationAccessbility);
                }

            }



        }
    }

    #region Message Box
    /// <summary>
    /// Shows a Message
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This check is case-sensitive, so only text containing "Success" gets the success icon;
        // everything else falls to the Failure branch with no icon.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        switch (InformationIcon)
        {
            case "Failure":
                RadWindowManager1.RadAlert(str, 400, 40, "LocationGroup Details", "");
                break;
            default:
                RadWindowManager1.RadAlert(str, 400, 40, "LocationGroup Details", "", "Images//success.png");
                break;
        }
       
    }
    #endregion

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing query value into 0, so it saves as a new group.
        SaveLocationGroupDetails(Convert.ToInt32(Request.QueryString["LocationGroupId"]));
    }
 
}
