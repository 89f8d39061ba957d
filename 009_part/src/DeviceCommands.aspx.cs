/*
 * Shows commands queued for biometric devices within a chosen date range in a RadGrid, and lets
 * users delete them one at a time or in bulk. NeedDataSource checks both date pickers, asks
 * DatabaseSettingsDAL for the database type, and picks either a hand-built SQL Server query or the
 * generic DataGridDAL table path. Both paths read the DeviceCommands and DeviceCommands_bck tables
 * and merge the results into one table. Deletes go through DeviceDAL, keyed on title, serial
 * number and creation time, and Rebind then reloads the grid. Two helpers turn a device's last
 * contact time and timeout into an online or offline label, or a red or green colour.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Web.Security;
using eTimeMate_Library.ClassObj;
using System.Data;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using System.Drawing;
using System.Collections.Generic;
using System.Data.OleDb;


public partial class BiometricsDeviceCommands : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Sets both pickers to today only on first load, so a postback keeps the range the user
        // chose.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;
        }
    }

    protected void Grid_DeviceCommand_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Without both dates, the grid gets an empty array and renders no rows instead of the
        // previous data, and the user is told why.
        if (!dtp_FromDate.SelectedDate.HasValue || !dtp_ToDate.SelectedDate.HasValue)
        {
            Grid_DeviceCommand.DataSource = new object[0];
            MessageBox("Please select both From and To dates.");
            return;
        }

        DatabaseSettingsDAL DatabaseSettingsDAL = new DatabaseSettingsDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string sqlDBType = DatabaseSettingsDAL.GetDatabaseType();

        // Only the exact text "SQL Server" takes the SQL query path; any other database type uses
        // the generic table-name path.
        if (sqlDBType == "SQL Server")
        {
            PopulateDataGrid();
        }
        else
        {
            PopulateDataGrid_Oracle();
        }

    }
    public void PopulateDataGrid()
    {
        SettingsDAL SettingsDAL = new SettingsDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        // The range covers whole days, from 00:00 on the From date to 23:59 on the To date.
        string DateFilter = "CreationDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59#";

        // A CTE filters DeviceCommands by date. An inner join on SerialNumber then adds
        // DeviceSName, LastPing and TimeOut from Devices, so commands whose serial number has no
        // Devices row are not listed.
        string sqlCmd = "WITH    CTE1   AS (       SELECT DeviceCommandId , Title , DeviceCommand , Status ,         CreationDate , " +
       "ExecutionDate,SerialNumber, " +
       " ReturnValue" +
       " FROM DeviceCommands with(nolock) where   " + DateFilter + " )" + " SELECT CTE1.DeviceCommandId," +
       "CTE1.Title, CTE1.DeviceCommand, CTE1.Status, CTE1.CreationDate, CTE1.ExecutionDate, DeviceSName,LastPing,TimeOut" +
       ",CTE1.SerialNumber, CTE1.ReturnValue FROM      CTE1 INNER JOIN Devices ON CTE1.SerialNumber = Devices.SerialNumber " +
        " order by DeviceCommandId desc";

        DataGridDAL dataGridDAL = new DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        DataTable dt = dataGridDAL.getDataGridRecordsWithSQL(sqlCmd, "");

        // The same query is rerun against DeviceCommands_bck by text replacement. The table name
        // is the only place "DeviceCommands" appears in the query, so any later text containing
        // that word would be replaced too.
        sqlCmd = sqlCmd.Replace("DeviceCommands", "DeviceCommands_bck");
        DataTable dt2 = dataGridDAL.getDataGridRecordsWithSQL(sqlCmd, "");
        try
        {
            // Rows from the backup table are merged into dt; if Merge throws, the grid shows only
            // the first table's rows.
            dt.Merge(dt2);
        }
        catch (Exception ex)
        {
            
        }

        Grid_DeviceCommand.DataSource = dt;
    }
    public void PopulateDataGrid_Oracle()
    {
        SettingsDAL SettingsDAL = new SettingsDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        DataGridDAL dataGridDAL = new DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        DatabaseSettingsDAL DatabaseSettingsDAL = new DatabaseSettingsDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string sqlDBType = DatabaseSettingsDAL.GetDatabaseType();

        // On this path the ordering clause travels in the filter string passed to the DAL.
        string DateFilter = "CreationDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59#  order by DeviceCommandId desc";

        Grid_DeviceCommand.AllowCustomPaging = false;//custom paging allowed only for SQL Server
        string MaximumRows = "0";
        DataTable dt = dataGridDAL.getDataGridRecordsWithMaxRecords("DeviceCommand", DateFilter, Convert.ToInt16(MaximumRows), "", "", "", "");

        DataTable dt2 = new DataTable();
        try
        {
             // The backup read is inside the same try as the merge, so a failure in either one
             // leaves dt holding only the first table's rows.
             dt2 = dataGridDAL.getDataGridRecordsWithMaxRecords("DeviceCommands_bck", DateFilter, Convert.ToInt16(MaximumRows), "", "", "", "");
            dt.Merge(dt2);
        }
        catch (Exception ex)
        {

        }
      


        Grid_DeviceCommand.DataSource = dt;


    }

    /// <summary>
    /// Identifies the command by Title, SerialNumber and CreationDate. The cell text is parsed with
    /// Convert.ToDateTime and reformatted as yyyy-MM-dd HH:mm:ss. The DAL's result string is shown
    /// as returned, with the success icon if it contains "Success".
    /// </summary>
    protected void Grid_DeviceCommand_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;       
        e.Item.Selected = true;
        GridDataItem item = (((e.CommandSource as ImageButton).NamingContainer) as GridDataItem);
        string Title = Convert.ToString(item["Title"].Text);
        string SerialNumber = Convert.ToString(item["SerialNumber"].Text);
        string CreationDate = Convert.ToDateTime(item["CreationDate"].Text).ToString("yyyy-MM-dd HH:mm:ss");
        DeviceDAL deviceDAL = new DeviceDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string result = deviceDAL.DeleteDeviceCommand(Title, SerialNumber, CreationDate);
        Grid_DeviceCommand.Rebind();
        MessageBox(result, "Failure");        
    }
    /// <summary>
    /// Deletes each selected row with the same key as the single delete. The reported count is the
    /// number of selected rows, whatever each delete returns.
    /// </summary>
    protected void DeleteSelectedRecords_click(object sender, System.EventArgs e)
    {

        int totalSelectedItems = 0;

        foreach (GridDataItem item in Grid_DeviceCommand.SelectedItems)
        {
            totalSelectedItems = totalSelectedItems + 1;
            long DeviceCommandId = Convert.ToInt64(item["DeviceCommandId"].Text);
            string DeviceCommandTitle = Convert.ToString(item["Title"].Text);
            string SerialNumber = Convert.ToString(item["SerialNumber"].Text);
            string CreationDate = Convert.ToDateTime(item["CreationDate"].Text).ToString("yyyy-MM-dd HH:mm:ss");
            DeviceDAL deviceDAL = new DeviceDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
            deviceDAL.DeleteDeviceCommand(DeviceCommandTitle, SerialNumber, CreationDate);

        }
        Grid_DeviceCommand.Rebind();
        MessageBox(totalSelectedItems + " Device Commands Deleted Successfully.", "Failure");


    }
    protected void RefreshDeviceCommands_click(object sender, System.EventArgs e)
    {
        Grid_DeviceCommand.Rebind();
    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Rebuilds the pager's page-size combo with six fixed sizes, from 10 to 5000, and tags
        // each item with the owner table view's client ID. The current PageSize must be one of
        // those six values, because the FindItemByValue result is used directly to mark the
        // selection.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> countList = new Dictionary<string, string> {
     { "10", "10" },   { "50", "50" },    { "100", "100" },
    { "500", "500" },    { "1000", "1000" },{ "5000", "5000" }
    
};
            PageSizeCombo.Items.Clear();

            /*The following code dynamically adds RadComboBoxItem for each entry in the countList*/
            foreach (KeyValuePair<string, string> pair in countList)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = pair.Key;
                item.Value = pair.Value;
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// Shows a 400 by 40 RadAlert titled "Device Command Details". Text containing "Success" always
    /// gets the success image; otherwise "Failure" gives a plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Device Command Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Device Command Details", "", "Images//success.png");
    }

    /// <summary>
    /// Returns red when the minutes DateDiff reports since LastCheckDate exceed TimeOut, and green
    /// otherwise. Empty values fall back to 900 minutes and a very early date, so a device with no
    /// last check reads red, and any parse or conversion error also returns red. For example, if
    /// DateDiff reports 30 minutes against a TimeOut of 900, then 30 &gt; 900 is false, so the
    /// result is green.
    /// </summary>
    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate,string TimeOut)
    {
        try
        {
            if (string.IsNullOrEmpty(TimeOut))
            {
                TimeOut = "900";
            }
            if (string.IsNullOrEmpty(LastCheckDate))
            {
                LastCheckDate = "1900-01-01";
            }            
            if (CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                return Color.Red;
            }
            else
            {
                return Color.Green;
            }
        }
        catch (Exception ex)
        {
            return Color.Red;
        }

    }

    /// <summary>
    /// Makes the same comparison as the colour method but returns "offline" or "online". Only empty
    /// strings get the defaults, and there is no catch, so a value that cannot be parsed throws.
    /// </summary>
    public string DeviceStatus(string LastCheckDate, string TimeOut)
    {
        if (LastCheckDate == "")
        {
            LastCheckDate = "1900-01-01";
        }
        if (TimeOut == "")
        {
            TimeOut = "900";
        }
        if (CommonFunction.DateDiff(DateInterval.Minute, LastCheckDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) > Convert.ToInt32(TimeOut))
        {
            return "offline";
        }
        else
        {
            return "online";
        }
    }


    protected void Grid_DeviceCommand_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
    }

    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        Grid_DeviceCommand.Rebind();
    } 



   
}
