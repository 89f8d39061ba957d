/*
 * Shows a grid of screen names, each with a visibility checkbox, and saves the user's choices.
 * PopulateDataGrid copies the "OptionSettings" records into a two-column table. ItemDataBound
 * enables each row's checkbox so it can be ticked in place. Save walks the grid rows and writes
 * each checkbox back as "1" or "0" for its screen name, then shows an alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class OptionSettings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void dg_CustomHeaderText_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    private void PopulateDataGrid()
    {
        DataGridDAL objdgDl = new DataGridDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable dt = objdgDl.getDataGridRecords("OptionSettings", "", "", "", "");
        DataTable dtSettings = new DataTable();
        dtSettings.Columns.Add("ScreenName",typeof(string));
        dtSettings.Columns.Add("IsVisible", typeof(bool));


        foreach (DataRow dr in dt.Rows)
        {
            string screenName = dr["ScreenName"].ToString();
            // A null IsVisible counts as visible; any other value goes through Convert.ToBoolean.
            bool isVisible = (dr["IsVisible"] == DBNull.Value) || Convert.ToBoolean(dr["IsVisible"]);
            dtSettings.Rows.Add(screenName, isVisible);
        }

        dg_CustomHeaderText.DataSource = dtSettings;
    }


    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string IsVisible;
        foreach (GridDataItem gRow in dg_CustomHeaderText.Items)
        {
            IsVisible = "0";
            // The cell's first control is the checkbox column's CheckBox, which ItemDataBound has
            // enabled; an unticked box is saved as "0".
            if (((System.Web.UI.WebControls.CheckBox)gRow["IsVisible"].Controls[0]).Checked)
            {
                IsVisible = "1";
            }


            objSettingsDAL.UpdateESSOptionRowScaler("OptionSettings", gRow["ScreenName"].Text, IsVisible);
        }
        MessageBox("Settings Saved Successfully.");
    }

    private void MessageBox(string str)
    {
        // The message is placed between single quotes inside a JavaScript alert, so it must not
        // contain a single quote itself.
        string script = "alert('" + str + "')";
        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Login", script, true);
    }



    protected void dg_CustomHeaderText_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem dataItem = (GridDataItem)e.Item;
            // Enables the checkbox in display mode, so users can tick it without putting the row
            // into edit mode.
            CheckBox isVisible = ((CheckBox)dataItem["IsVisible"].Controls[0]);
            isVisible.Enabled = true;
        }
    }
}
