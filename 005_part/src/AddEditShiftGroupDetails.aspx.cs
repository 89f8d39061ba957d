/*
 * Creates or edits a shift group, moving shifts between an available list box and an allowed list
 * box. On first load the available list is filled with every shift. For a non-zero ShiftGroupId
 * the group's fields are loaded, the allowed list is narrowed to the group's comma-separated
 * ShiftIds, and those shifts are removed from the available list. On save, name, code and
 * description go to AddorEditShiftGroup together with whatever shift id string the hidden field
 * Hdn_ExportValueName holds. Success registers a client call to CloseAndRebind, and failure shows
 * an alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;

public partial class AddEditShiftGroupDetails : System.Web.UI.Page
{

    private string PreviousEmployeeCodeInDevive = "";
    static MasterDetail objMasterSettingsDetail = null;
    static string oldFromDate = "";
    static string oldToDate = "";
    #region Methods
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // LoadShiftGroupDetails removes the group's shifts from lst_AvailableShift, so that
            // list has to be filled before it runs.
            LoadShift();
            // If ShiftGroupId is missing from the query string, Equals is called on null and
            // throws.
            if (!Request.QueryString["ShiftGroupId"].Equals("0"))
            {
                LoadShiftGroupDetails(Request.QueryString["ShiftGroupId"].ToString());
            }
        }
    }



    private void LoadShift()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ListBox("Shift", lst_AvailableShift, false, "");
    }
    #endregion

    #region Events

    private void SaveShiftGroupDetails(int ShiftGroupId)
    {
        Hashtable htAdd = new Hashtable();
        string condition = "";
        htAdd.Add("ShiftGroupId", ShiftGroupId);
        // A new group (id 0) gets an empty condition; id 7 gives " ShiftGroupId=7".
        if (ShiftGroupId != 0)
        {
            condition = " ShiftGroupId=" + ShiftGroupId;
        }
        htAdd.Add("ShiftGroupName", txt_Name.Text.Trim());
        htAdd.Add("ShiftGroupCode", txt_ShortName.Text.Trim());
        htAdd.Add("Description", txt_Description.Text.Trim());
        // The saved shift list comes only from this hidden field; the server-side selections in
        // the two list boxes are never read here.
        string ExportValue = Hdn_ExportValueName.Value;
        htAdd.Add("ShiftIds", ExportValue);

        ShiftGroupDAL objstrSQLShiftGroupDAL = new ShiftGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strResult = objstrSQLShiftGroupDAL.AddorEditShiftGroup(htAdd, condition);
        if (!strResult.ToLower().Contains("success"))
        {
            MessageBox(strResult, "Failure");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }


    private void LoadShiftGroupDetails(string ShiftGroupId)
    {
        ShiftGroupDAL objstrSQLShiftGroupDAL = new ShiftGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ShiftGroup objstrSQLShiftGroupClass = objstrSQLShiftGroupDAL.GetShiftGroupDetails(Convert.ToInt32(ShiftGroupId));

        txt_Name.Text = objstrSQLShiftGroupClass.ShiftGroupName;
        txt_ShortName.Text = objstrSQLShiftGroupClass.ShiftGroupCode;
        txt_Description.Text = objstrSQLShiftGroupClass.Description;
        // When ShiftIds is null, the allowed list is left as it is and the available list keeps
        // every shift.
        if (objstrSQLShiftGroupClass.ShiftIds != null)
        {
            ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The allowed list starts with every shift and is then cut down to the group's ids in
            // the steps below.
            objListDAL.GetItems_ListBox("Shift", lst_AllowedShift, false, "");

            // Ids with no matching item are skipped, and a repeated id only selects the same item
            // again.
            foreach (string strState in objstrSQLShiftGroupClass.ShiftIds.Split(','))
            {
                if (lst_AllowedShift.Items.FindByValue(strState) != null)
                {
                    lst_AllowedShift.Items.FindByValue(strState).Selected = true;
                }
            }

            // For shifts 1, 2 and 3 with ShiftIds "2", this builds "1,3,". Splitting that gives
            // "1", "3" and a trailing empty entry, which the check below skips.
            string strAllowedCategories = "";
            foreach (ListItem item in lst_AllowedShift.Items)
            {
                if (!item.Selected)
                {
                    strAllowedCategories = strAllowedCategories + item.Value + ",";
                }
            }
            // Collecting the values first keeps the removals out of the loop that enumerates
            // Items.
            foreach (string strdonApp in strAllowedCategories.Split(','))
            {
                if (strdonApp != "")
                {
                    ListItem itemToRemove = lst_AllowedShift.Items.FindByValue(strdonApp);

                    lst_AllowedShift.Items.Remove(itemToRemove);
                }
            }
            // After this step each shift of the group appears only in the allowed list and never
            // in the available one.
            foreach (string strdonApp in objstrSQLShiftGroupClass.ShiftIds.Split(','))
            {
                if (lst_AvailableShift.Items.FindByValue(strdonApp) != null)
                {
                    ListItem itemToRemove = lst_AvailableShift.Items.FindByValue(strdonApp);

                    lst_AvailableShift.Items.Remove(itemToRemove);
                }
            }

        }

    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This is a case-sensitive match and overrides the argument, so any message containing
        // "Success" gets the success image.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ShiftGroup Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ShiftGroup Details", "", "Images//success.png");
        }

    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Unlike the employment type page, the fields are not cleared after saving.
        SaveShiftGroupDetails(Convert.ToInt32(Request.QueryString["ShiftGroupId"]));
    }
    #endregion
}
