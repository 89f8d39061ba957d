/*
 * Shows the commands queued for biometric devices within a chosen date range, joined with each
 * device's name, last ping and timeout. Rows come from both the live table and its "_bck" backup
 * table, and a failed merge of the backup rows is ignored. GetDatabaseType decides whether the
 * grid uses the hand-written SQL Server query or the generic DAL path. Users can delete one row or
 * all selected rows; deletion matches on Title, SerialNumber and CreationDate. Two helpers turn a
 * device's last check time and timeout into a colour or an online/offline word.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using Telerik.Web.UI;
using System.Collections.Generic;

using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.Service;


public partial class BiometricsDeviceCommands : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack == false)
        {
            eTimeMate_Library.ClassObj.SystemUser objSystemUser = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];
            bool isAdmin = objSystemUser.IsAdmin;
            // Both pickers start at today, so the first grid shows only today's commands;
            // PopulateDataGrid reads SelectedDate.Value, so both pickers must hold a date.
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;

            
           
        }

    }

    protected void Grid_DeviceCommand_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string DatabaseType = objDatabaseSettingsDAL.GetDatabaseType();
        // Only the exact string "SQL Server" picks the CTE query; any other value goes to the
        // Oracle path.
        if (DatabaseType=="SQL Server")
            PopulateDataGrid();
        else
            PopulateDataGrid_Oracle();
      
    }
    public void PopulateDataGrid()
    {
        eTimeMate_Library.Data_Access_Layler.SettingsDAL objSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        // The From day starts at 00:00 and the To day ends at 23:59, so both end days are included
        // to the minute; the '#' delimiters are passed through to the DAL as they are.
        string Searching_Con = "CreationDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59#";


        // The CTE filters DeviceCommands by date first, then the INNER JOIN with Devices adds
        // DeviceSName, LastPing and TimeOut. Commands whose SerialNumber has no Devices row are
        // dropped.
        string strSelectCommand = "WITH    CTE1   AS ( SELECT DeviceCommandId, Title, DeviceCommand, Status, CreationDate, ExecutionDate,SerialNumber,ReturnValue FROM DeviceCommands with(nolock) where "+Searching_Con+") SELECT CTE1.DeviceCommandId, CTE1.Title, CTE1.DeviceCommand, CTE1.Status, CTE1.CreationDate, CTE1.ExecutionDate, DeviceSName,LastPing,TimeOut,CTE1.SerialNumber, CTE1.ReturnValue FROM CTE1 INNER JOIN Devices ON CTE1.SerialNumber = Devices.SerialNumber  order by DeviceCommandId desc";
        DataGridDAL objDataGridDB = new DataGridDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        DataTable dt = objDataGridDB.getDataGridRecordsWithSQL(strSelectCommand, "");


        // Plain text replacement retargets only the table name, because column names such as
        // DeviceCommandId contain "DeviceCommand" but not "DeviceCommands".
        string strSelectCommand1 = strSelectCommand.Replace("DeviceCommands", "DeviceCommands_bck");
        DataTable dt1= objDataGridDB.getDataGridRecordsWithSQL(strSelectCommand1, "");
        try
        {
            // Merge appends the backup rows to the live rows; if the schemas clash, the grid shows
            // only the live rows.
            dt.Merge(dt1);
        }
        catch(Exception ex)
        {
            //if error merging then no need to add that data
        }

        Grid_DeviceCommand.DataSource = dt;
    }
     
    public void PopulateDataGrid_Oracle()
    {
        eTimeMate_Library.Data_Access_Layler.SettingsDAL objSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        DataGridDAL objDataGridDB = new DataGridDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        string DatabaseType = objDatabaseSettingsDAL.GetDatabaseType(); 

        string Searching_Con = "CreationDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59#";
        // The ORDER BY travels inside the condition string, so the DAL must append the condition
        // at the end of its query.
        Searching_Con += "  order by DeviceCommandId desc";
        // With custom paging off, the grid pages the full returned table in memory.
        Grid_DeviceCommand.AllowCustomPaging = false;
        string MaxRecords = "0";
        DataTable dt = objDataGridDB.getDataGridRecordsWithMaxRecords("DeviceCommand", Searching_Con, Convert.ToInt16(MaxRecords), "", "", "", "");
        DataTable dt1 = new DataTable();
        try
        {
            // The backup query sits inside the try as well, so a failure there leaves only the
            // live table's rows.
            dt1 = objDataGridDB.getDataGridRecordsWithMaxRecords("DeviceCommands_bck", Searching_Con, Convert.ToInt16(MaxRecords), "", "", "", "");
            dt.Merge(dt1);
        }
        catch (Exception ex)
        {
            //if error merging then no need to add that data
        }
        Grid_DeviceCommand.DataSource = dt;
    }
    protected void Grid_DeviceCommand_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete; the row is removed through the DAL, and Rebind
        // reloads the data.
        e.Canceled = true;
        e.Item.Selected = true;

        GridDataItem Row = ((e.CommandSource as ImageButton).NamingContainer as GridDataItem);
        string Grid_DeviceCommandId = Row["DeviceCommandId"].Text; 
        string Title = Convert.ToString(Row["Title"].Text);
        string SerialNumber = Convert.ToString(Row["SerialNumber"].Text);
        // The cell text is parsed with the current culture and reformatted to yyyy-MM-dd HH:mm:ss
        // for the DAL match, together with Title and SerialNumber.
        string CreationDate = Convert.ToDateTime(Row["CreationDate"].Text).ToString("yyyy-MM-dd HH:mm:ss");

         
        eTimeMate_Library.Data_Access_Layler.DeviceDAL objDeviceCommandDB = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        string result = objDeviceCommandDB.DeleteDeviceCommand(Title, SerialNumber, CreationDate);
       
        Grid_DeviceCommand.Rebind();

        // The DAL's result string is shown as is; it gets the success icon only if it contains
        // "Success".
        MessageBox(result);
    }
    #region "Operations"
    /// <summary>
    /// Deletes each selected row through the same Title/SerialNumber/CreationDate match as the
    /// single-row delete, ignoring the DAL's returned text.
    /// </summary>
    protected void DeleteSelectedRecords_click(object sender, EventArgs e)
    {
        int TotalRecords = 0;
        foreach (GridDataItem item in Grid_DeviceCommand.SelectedItems)
        {

            TotalRecords++;
            long DeviceCommandId = Convert.ToInt64(item["DeviceCommandId"].Text);
            string Title = Convert.ToString(item["Title"].Text);
            string SerialNumber = Convert.ToString(item["SerialNumber"].Text);
            string CreationDate = Convert.ToDateTime(item["CreationDate"].Text).ToString("yyyy-MM-dd HH:mm:ss");
            eTimeMate_Library.Data_Access_Layler.DeviceDAL objDeviceCommandDB = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);                 
            objDeviceCommandDB.DeleteDeviceCommand(Title, SerialNumber, CreationDate); 
        }
        Grid_DeviceCommand.Rebind();
  

        // The count is the number of selected rows, not the number confirmed deleted; zero
        // selected still shows "0 Device Commands Deleted Successfully." with the success icon.
        MessageBox(TotalRecords + " Device Commands Deleted Successfully."); 
    }
 
      
 

    #endregion
    #region "Grid operations"
    /// <summary>
    /// Rebind raises NeedDataSource, so the commands are queried again with the current dates.
    /// </summary>
    protected void RefreshDeviceCommands_click(object sender, EventArgs e)
    {
        Grid_DeviceCommand.Rebind();
    }
 
    /// <summary>
    /// Same page-size combo setup as other grids, but with the sizes 10 to 5000; the current
    /// PageSize must be in this list, or the final line throws.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridPagerItem)
        {

            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            Int32 TotalRows = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> PageSizes = new Dictionary<string, string>();
            PageSizes.Add("10", "10");
            PageSizes.Add("50", "50");
            PageSizes.Add("100", "100");
            PageSizes.Add("500", "500");
            PageSizes.Add("1000", "1000");
            PageSizes.Add("5000", "5000");

            PageSizeComboBox.Items.Clear();
            RadComboBoxItem rcmbitemToSelect = null;
            foreach (KeyValuePair<string, string> pageSize in PageSizes)
            {
                RadComboBoxItem rcmbItem = new RadComboBoxItem(pageSize.Key, pageSize.Value);
                rcmbItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(rcmbItem);
            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true; 
        }

    }

    #region "Common Functions"
    /// <summary>
    /// A message containing "Success" gets the success image in a 400-wide alert; any other message
    /// gets a plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Device Command Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Device Command Details", "", "Images//success.png");

    }
    #endregion

    #endregion

    /// <summary>
    /// Red when the seconds since LastCheckDate exceed TimeOut, otherwise Green. For example, with
    /// a 900 s timeout, 1000 s since the last check is Red and 600 s is Green. An empty TimeOut
    /// means 900, an empty date is replaced by a fixed past date so the result is Red, and any
    /// parse or conversion error also gives Red.
    /// </summary>
    public System.Drawing.Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        try
        {
            if (string.IsNullOrEmpty(TimeOut) == true)
                TimeOut = "900";

            if (string.IsNullOrEmpty(LastCheckDate) == true)
                LastCheckDate = "1900-01-01";

            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            { return System.Drawing.Color.Red; }
            else
            { return System.Drawing.Color.Green; }
        }
        catch(Exception ex)
        {
            return System.Drawing.Color.Red;
        }

    }
    /// <summary>
    /// Same test as ChangeColorOnDeviceStatusCheck but returns "offline"/"online". The comparison
    /// is strict, so exactly TimeOut seconds still counts as online. Only empty strings get
    /// defaults here, and there is no catch, so a bad value throws to the caller.
    /// </summary>
    public string DeviceStatus(string LastCheckDate, string TimeOut)
    {
        if (LastCheckDate == "")
            LastCheckDate = "1900-01-01";
        if (TimeOut == "")
            TimeOut = "900";
        if (CommonFunction.DateDiff(DateInterval.Second, LastCheckDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) > Convert.ToInt32(TimeOut))
        { return "offline"; }
        else
        { return "online"; }
    }

    protected void Grid_DeviceCommand_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    { 
       
    }

    /// <summary>
    /// Rebinding makes NeedDataSource re-read both date pickers.
    /// </summary>
    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        Grid_DeviceCommand.Rebind();
    }
}
