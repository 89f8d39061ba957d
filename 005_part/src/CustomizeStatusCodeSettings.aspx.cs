/*
 * Lets a user view, add and save mappings from a main status code to its custom text. The grid
 * data is loaded once through CustomizeStatusCodeDAL and kept in ViewState under
 * "objCustomizeStatusCodeDataTable", so later rebinds, including the one after Add Row, reuse that
 * table instead of querying again. Save reads the text boxes of each rendered row, writes them
 * through the DAL, then sets both the ViewState copy and
 * CommonFunction.objCustomizeStatusCodeDataTable to null.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class CustomizeStatusCodeSettings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void dg_CustomizeStatusCode_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        CustomizeStatusCodeDAL obj = new CustomizeStatusCodeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        System.Data.DataTable dtCustomizeStatusCode = new System.Data.DataTable();
        // On the first bind ViewState holds nothing, so the DAL is queried with an empty argument.
        // On later requests the table carried in ViewState is used as it is.
        if (ViewState["objCustomizeStatusCodeDataTable"] == null)
        {
            dtCustomizeStatusCode = obj.getCustomizeStatusCode("");
        }
        else
        {
            dtCustomizeStatusCode = ViewState["objCustomizeStatusCodeDataTable"] as System.Data.DataTable;
        }
        dg_CustomizeStatusCode.DataSource = dtCustomizeStatusCode;
        // The table is written back on every bind so that it survives the next postback.
        ViewState["objCustomizeStatusCodeDataTable"] = dtCustomizeStatusCode;
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveCustomizeSettings();
		CommonFunction.objCustomizeStatusCodeDataTable = null;
        MessageBox("Settings Saved Successfully.");
    }
    protected void btn_AddRow_OnClick(object sender, EventArgs e)
    {
        // This depends on NeedDataSource having already stored the table in ViewState. The new row
        // gets two empty strings, one for each column, and SaveCustomizeSettings skips it if its
        // main code is still blank.
        System.Data.DataTable dtCustomizeStatusCode = ViewState["objCustomizeStatusCodeDataTable"] as System.Data.DataTable;
        dtCustomizeStatusCode.Rows.Add("", "");
        ViewState["objCustomizeStatusCodeDataTable"] = dtCustomizeStatusCode;
        // Rebind raises NeedDataSource again, which now finds the enlarged table in ViewState and
        // shows the added row.
        dg_CustomizeStatusCode.Rebind();
    }
    /// <summary>Stores each grid row (main status code, its custom text) through CustomizeStatusCodeDAL;
    /// rows with no main code (added and left empty) are passed over.</summary>
    private void SaveCustomizeSettings()
    {
        CustomizeStatusCodeDAL obj = new CustomizeStatusCodeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        foreach (GridDataItem item in dg_CustomizeStatusCode.MasterTableView.Items)
        {
            string MainStatusCode = ((TextBox)item.FindControl("txt_MainStatusCode")).Text.Trim();
            string CustomStatusCode = ((TextBox)item.FindControl("txt_CustomStatusCode")).Text.Trim();
            if (MainStatusCode != "")
            {
                obj.UpdateStatusCode(MainStatusCode, CustomStatusCode);
            }
        }
        // Clearing the cached table makes the next NeedDataSource reload from the DAL, so the grid
        // shows the values that were just saved.
        ViewState["objCustomizeStatusCodeDataTable"] = null;
    }
    private void MessageBox(string str)
    {
        string message = "alert('" + str + "')";
        ScriptManager.RegisterClientScriptBlock(Page, GetType(), "Login", message, true);
    }
}
