/*
 * Settings page for showing or hiding mobile menu entries per category. On first load it fills the
 * category list, and each category change rebinds the grid. Its NeedDataSource handler builds a
 * table of MobileMenu rows and asks SettingsDAL whether each one is visible for the chosen
 * category. ItemDataBound enables each row's checkbox so it can be ticked. Save walks the grid
 * rows and writes each checkbox state for that same category, keyed by SubCategory, then shows a
 * browser alert.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class MobileMenuSettings :System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            LoadCategory();
        }
    }

    private void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL(changeDatabase: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", true, "", isShowSelect: false, isShowAll: false);
    }

    protected void drp_Category_OnchangeCategory(object sender, EventArgs e)
    {
        // Rebind makes the grid raise NeedDataSource again, so the visibility flags are looked up
        // for the newly chosen category.
        dg_CustomHeaderText.Rebind();
    }
    protected void dg_CustomHeaderText_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        LoadMobileOption();
    }

    private void LoadMobileOption()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(changeDatabase: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        // The row filter is fixed at CategoryId=0; the chosen category only affects the visibility
        // lookup below.
        DataTable dt = objDataGridDAL.getDataGridRecords("MobileMenu", "CategoryId=0", "", "", "");
        DataTable dtItems = new DataTable();
        dtItems.Columns.Add("Category", typeof(string));
        dtItems.Columns.Add("SubCategory", typeof(string));
        dtItems.Columns.Add("isVisibleMobile", typeof(bool));
        dtItems.Columns.Add("MobileMenuId", typeof(int));
        SettingsDAL objSettingsDAL = new SettingsDAL(changeDatabase: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        foreach (DataRow dr in dt.Rows)
        {
            string Category = dr["Category"].ToString();
            string SubCategory = dr["SubCategory"].ToString();
            int MobileMenuId = Convert.ToInt16(dr["MobileMenuId"]);
            // This makes one settings lookup per menu row, using the category name, subcategory
            // name and the chosen category's value.
            bool isVisibleMobile = objSettingsDAL.IsESSOptionVisibleMobileMenu(Category, SubCategory,drp_Category.SelectedItem.Value);
            dtItems.Rows.Add(Category, SubCategory, isVisibleMobile, MobileMenuId);
        }
        // Inside NeedDataSource the grid binds to this table by itself, so no DataBind call
        // follows.
        dg_CustomHeaderText.DataSource = dtItems;

    }
    protected void RadGrid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridDataItem)
        {
            GridDataItem dataItem = (GridDataItem)e.Item;
            // The visibility column's checkbox is the first control in its cell, and Save reads it
            // from the same place.
            CheckBox checkBox = (CheckBox)(dataItem["isVisibleMobile"].Controls[0]);

            // Without this the bound checkbox shows as read-only and the user could not change it.
            checkBox.Enabled = true;
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        HRMSManagement objHRMSManagement = new HRMSManagement(changeDatabase: null, objSystemUser: (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        foreach (GridDataItem item in dg_CustomHeaderText.Items)
        {

            if (item != null)
            {
                // An empty cell renders as "&nbsp;", so it is stripped before the blank check.
                string SubCategory = Convert.ToString(item["SubCategory"].Text.Trim().Replace("&nbsp;", ""));

                if (!string.IsNullOrWhiteSpace(SubCategory))
                {

                    int isVisiblePortalInt = 0;
                    if ((item["isVisibleMobile"].Controls[0] as CheckBox).Checked)
                    {
                        isVisiblePortalInt = 1;
                    }

                    // The 0/1 value turns back into the checkbox's own state, which is saved for
                    // the chosen category.
                    objHRMSManagement.UpdateMobileMenuScreenName(SubCategory, Convert.ToBoolean(isVisiblePortalInt), drp_Category.SelectedItem.Value);
                }

            }

        }
        MessageBox("Settings Saved Successfully.");
    }

    private void MessageBox(string str)
    {
        // The text is put inside a single-quoted JavaScript string literal and shown by the
        // browser's alert.
        string popup = "alert('" + str + "')";
        // The script block is registered under the key "Login", so it runs when the response
        // loads.
        ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Login", popup, true);
    }
}
