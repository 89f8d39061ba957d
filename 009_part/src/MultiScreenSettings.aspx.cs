/*
 * Lets a user pick a category and choose which mobile menu entries are visible for it. The grid
 * lists the menu entries stored under category 0 and looks up each entry's visibility for the
 * selected category. Changing the category rebinds the grid, which runs NeedDataSource again.
 * Saving walks the grid rows, writes each checkbox state back for that same category, then shows a
 * browser alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
using System.Data;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class MobileMenuSettings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCategory();
        }
    }

    private void LoadCategory()
    {
        ListDAL _ListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        _ListDAL.GetItems_ComboBox("Category", drp_Category, "", true,
                                      "", false, false);
    }

    /// <summary>
    /// Rebind makes the grid call NeedDataSource, so the rows are rebuilt with visibility for the
    /// new category.
    /// </summary>
    protected void drp_Category_OnchangeCategory(object sender, EventArgs e)
    {
        dg_CustomHeaderText.Rebind();
    }

    protected void dg_CustomHeaderText_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        LoadMobileOption();
    }

    private void LoadMobileOption()
    {
        DataGridDAL dataDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Menu entries are read with CategoryId=0 as a common list. Visibility for the chosen
        // category comes from SettingsDAL, with one call per row.
        DataTable dt = dataDAL.getDataGridRecords("MobileMenu",
                                                                "CategoryId=0"
                                                                , "", "",""
                                                                );

        // The bound table holds the four columns the grid reads, including the isVisibleMobile
        // flag computed below.
        DataTable dtnew = new DataTable();
        dtnew.Columns.Add("Category", typeof(string));
        dtnew.Columns.Add("SubCategory", typeof(string));
        dtnew.Columns.Add("isVisibleMobile", typeof(bool));
        dtnew.Columns.Add("MobileMenuId", typeof(int));

        SettingsDAL _SettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        foreach (DataRow row in dt.Rows)
        {
            string category = row["Category"].ToString();
            string subcategory = row["SubCategory"].ToString();
            int MobileMenuId = Convert.ToInt16(row["MobileMenuId"]);

            bool isvisibleValue = _SettingsDAL.IsESSOptionVisibleMobileMenu(category, subcategory, drp_Category.SelectedItem.Value);

            dtnew.Rows.Add(category, subcategory, isvisibleValue, MobileMenuId);
        }
        dg_CustomHeaderText.DataSource = dtnew;

    }

    /// <summary>
    /// Enables each row's isVisibleMobile checkbox at bind time so it can be ticked in place;
    /// btn_Save later reads those same controls.
    /// </summary>
    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            Telerik.Web.UI.GridDataItem dataItem = (GridDataItem)e.Item;
            CheckBox chkbox = (CheckBox)dataItem["isVisibleMobile"].Controls[0];

            chkbox.Enabled = true;
        }
    }

    /// <summary>
    /// Saves by subcategory name. Each row with a non-empty SubCategory sends its checkbox state
    /// along with the selected category value; rows without one are skipped.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        HRMSManagement _HRMSManagement = new HRMSManagement(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        foreach (Telerik.Web.UI.GridDataItem item in dg_CustomHeaderText.Items)
        {
            if (item != null)
            {
                // An empty grid cell renders as &nbsp;, so it is stripped to detect rows without a
                // subcategory.
                string Subcategory = Convert.ToString(item["SubCategory"].Text.Trim().Replace("&nbsp;", ""));

                if (!string.IsNullOrWhiteSpace(Subcategory))
                {
                    int selected = 0;

                    if (((CheckBox)item["isVisibleMobile"].Controls[0]).Checked)
                    {
                        selected = 1;
                    }
                    _HRMSManagement.UpdateMobileMenuScreenName(Subcategory,
                                                               Convert.ToBoolean(selected),
                                                                drp_Category.SelectedItem.Value
                                                            );
                }
            }
        }
        MessageBox("Settings Saved Successfully.");
    }

    /// <summary>
    /// Shows the text as a JavaScript alert registered under the key 'Login'.
    /// </summary>
    private void MessageBox(string str)
    {
        string _msg = "alert('" + str + "')";
        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Login", _msg, true);
    }
}
