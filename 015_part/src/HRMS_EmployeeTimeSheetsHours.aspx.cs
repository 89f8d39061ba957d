/*
 * Keeps the timesheet-hours grid's rows in ViewState under the key "mydatasource". The first bind
 * loads the "TimeSheetHours" records through DataGridDAL and caches them, and later binds reuse
 * the cached table. The add-row and remove-row handlers change that cached table, rebind the grid
 * and store the table back, so edits carry across postbacks without another database read. When no
 * cached table exists, both handlers do nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;
using System.Collections.Generic;
using Telerik.Web.UI;

public partial class HRMS_EmployeeTimeSheetsHours : System.Web.UI.Page
{
    public DataTable dt; 

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_EmployeeTimeSheetHour_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void Grid_EmployeeTimeSheetHour_ItemDataBound(object sender, GridItemEventArgs e)
    {
       
    }
    
    private void PopulateDataGrid()
    {
        // Once a table is cached it is bound as is, so the database is read only while ViewState
        // holds no table yet.
        DataTable dt = this.ViewState["mydatasource"] as DataTable;

        if (dt != null)
        {
            Grid_EmployeeTimeSheetHour.DataSource = dt;
        }
        else
        {
            DataGridDAL objDataGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
            string MaxRecords = "0";
            DataTable dt1 = objDataGridDAL.getDataGridRecordsWithMaxRecords("TimeSheetHours", "", Convert.ToInt32(MaxRecords), "", "", "", "");
            Grid_EmployeeTimeSheetHour.DataSource = dt1;
            // Storing the table in ViewState sends it with the page and back on each postback,
            // which is where the add and remove handlers read it.
            this.ViewState["mydatasource"] = dt1;

        }


    }

    #region "Commands"

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        
    }

    protected void btn_AddRow_OnClick(object sender, EventArgs e)
    {
        DataTable dt = this.ViewState["mydatasource"] as DataTable;

        if (dt != null)
        {
            // Each of the nine named columns is set to the string "0", so the cached table must
            // have all of them or the row indexer throws.
            DataRow dr = dt.NewRow();
            dr["ProjectName"] = "0";
            dr["ActivityName"] = "0";
            dr["MondayHour"] = "0";
            dr["TuesdayHour"] = "0";
            dr["WednesdayHour"] = "0";
            dr["ThursdayHour"] = "0";
            dr["FridayHour"] = "0";
            dr["SaturdayHour"] = "0";
            dr["SundayHour"] = "0";

            dt.Rows.Add(dr);
            // AcceptChanges marks every row unchanged, so no pending add or delete state is stored
            // back into ViewState.
            dt.AcceptChanges();
            Grid_EmployeeTimeSheetHour.DataSource = dt;
            Grid_EmployeeTimeSheetHour.DataBind();
            this.ViewState["mydatasource"] = dt;
        }
    }

    protected void btn_RemoveRow_OnClick(object sender, EventArgs e)
    {

        DataTable dt = this.ViewState["mydatasource"] as DataTable;

        if (dt != null)
        {

            // Rows are collected first and removed afterwards because removing by position inside
            // the loop would shift later rows: with items 1 and 2 selected, removing row 1 first
            // would move the old row 2 to position 1.
            List<DataRow> rowsToRemove = new List<DataRow>();
            foreach (GridDataItem item in Grid_EmployeeTimeSheetHour.SelectedItems)
            {
                // Each selected item's ItemIndex is used directly as a row position, so the grid's
                // row order must match the cached table's.
                rowsToRemove.Add(dt.Rows[item.ItemIndex]);
           }
            foreach (DataRow row in rowsToRemove)
            {
                dt.Rows.Remove(row);
            }
            dt.AcceptChanges();
            Grid_EmployeeTimeSheetHour.DataSource = dt;
            Grid_EmployeeTimeSheetHour.DataBind();
            this.ViewState["mydatasource"] = dt;
        }

    }

    protected void btn_Reset_OnClick(object sender, EventArgs e)
    {
        
    }

    protected void btn_Cancel_OnClick(object sender, EventArgs e)
    {
        
    }

    /// <summary>
    /// Needs a table with "Text" and "Selected" columns; it adds one blank row and returns the same
    /// table instance.
    /// </summary>
    DataTable AddRow(DataTable dt)
    {
        DataRow dr = dt.NewRow();
        dr["Text"] = "";
        dr["Selected"] = "";
        dt.Rows.Add(dr);
        return dt;
    }

    #endregion
}
