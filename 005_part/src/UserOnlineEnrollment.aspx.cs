/*
 * Lets a user select devices in Grid_Device and employees in Grid_Users, then submit an online
 * enrollment request for them using the value chosen in drp_FP. Both grids fetch their rows
 * through Telerik NeedDataSource events, and every data-access object is built from the SystemUser
 * stored in Session["objSystemUser"]. The upload button joins the selected DeviceId and
 * EmployeeCodeInDevice cells into comma-terminated strings and passes them to
 * DeviceManagementOperationDAL.OnlineUserEnrollment, whose reply is shown in a RadAlert.
 * ParseLastPing, DeviceStatus and ChangeColorOnDeviceStatusCheck turn a device's last check time
 * and timeout into display text, an online/offline word or a red/green colour.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using MoreLinq;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
// using static eTimeMate_Library.ClassObj.DeviceSchedulingDetails;
using Telerik.Web.UI;

public partial class UserOnlineEnrollment : System.Web.UI.Page
{
    private string OldDeviceDirection = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // Resetting drp_FP happens only on the first load, so a user's selection survives
            // postbacks.
            bool IsAdmin = Convert.ToBoolean(objSystemUser.IsAdmin); drp_FP.SelectedIndex = 0;
        }
    }

    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string WhereCon = "0";
        DataTable dtgtUser = objDataGridDAL.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(WhereCon), "", "", "", "");
        Grid_Device.DataSource = dtgtUser;
    }

    public string ParseLastPing(string LastCheckDate)
    {
        if (LastCheckDate != "")
        {
            // Dates before 1910-01-01 are treated as placeholders and shown blank, as is an empty
            // string; a non-empty string that does not parse throws FormatException.
            if (Convert.ToDateTime(LastCheckDate) < Convert.ToDateTime("1910-01-01"))
            {
                return "";
            }
            else
            {
                return Convert.ToDateTime(LastCheckDate).ToString("dd-MMM-yyyy HH:mm");
            }
        }
        else
        {
            return "";
        }
    }
   
    public string DeviceStatus(string LastCheckDate, string TimeOut)
    {
        WriteLog("LastCheckDate - " + LastCheckDate);
        WriteLog("TimeOut - " + TimeOut);
        // An empty last check becomes 1900-01-01, so the gap to now always exceeds the timeout and
        // the device reads "offline".
        if (LastCheckDate == "")
        {
            LastCheckDate = "1900-01-01";
        }
        if (TimeOut == "")
        {
            TimeOut = "300";
        }

        int currStatus = CommonFunction.DateDiff_int(DateInterval.Second, LastCheckDate, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        // The comparison is strictly greater, so with the default 300 a check 300 seconds ago is
        // "online" and one 301 seconds ago is "offline".
        if (currStatus > Convert.ToInt32(TimeOut))
        {
            return "offline";
        }
        else
        {
            return "online";
        }
    }

    public System.Drawing.Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        System.Drawing.Color colorPresent;
        try
        {
            if (string.IsNullOrEmpty(TimeOut)) { TimeOut = "300"; }
            WriteLog("LastCheckDate - " + LastCheckDate);
            WriteLog("TimeOut - " + TimeOut);
            // Unlike DeviceStatus, an empty LastCheckDate is not defaulted here;
            // Convert.ToDateTime("") throws, which the catch turns into Red.
            int currStatus = (int)CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss"));
            if (currStatus > Convert.ToInt32(TimeOut))
            {
                colorPresent = System.Drawing.Color.Red;
            }
            else
            {
                colorPresent = System.Drawing.Color.Green;
            }
        }
        catch (Exception ee)
        {
            WriteLog("Error - " + ee.Message);
            colorPresent = System.Drawing.Color.Red;
        }
        return colorPresent;
    }


    private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// The body is empty, so the WriteLog calls in this page record nothing.
    /// </summary>
    private void WriteLog(string strMessage)
    { }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Any message containing "Success" gets the success image; otherwise the default "Failure"
        // shows a plain alert titled "Device".
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device", "");
        }
        else
        {

            RadWindowManager1.RadAlert(str, 400, 40, "Device", "", @"Images//success.png");
        }
    }

    protected void btn_Upload_Click(object sender, EventArgs e)
    {
        string Devices = "";
        string EmployeeCodeInDevices = "";
        foreach (GridDataItem item in Grid_Device.SelectedItems)
        {
            var DeviceId = ((GridEditableItem)(item))["DeviceId"].Text;
            // Each id is followed by a comma, so devices 3 and 7 give "3,7,", and no selection
            // gives an empty string.
            Devices += DeviceId + ",";
        }
        
        foreach (GridDataItem item in Grid_Users.SelectedItems)
        {
            var EmployeeCodeInDevice = ((GridEditableItem)(item))["EmployeeCodeInDevice"].Text;
            EmployeeCodeInDevices += EmployeeCodeInDevice + ",";
        }

        DeviceUploadDeleteOperation objDeviceUploadDeleteOperation = new DeviceUploadDeleteOperation();
        objDeviceUploadDeleteOperation.EmployeeCodeInDevices = EmployeeCodeInDevices;
        objDeviceUploadDeleteOperation.Devices = Devices;
        objDeviceUploadDeleteOperation.FID = drp_FP.SelectedValue.ToString();
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string str = objDeviceManagementOperationDAL.OnlineUserEnrollment(objDeviceUploadDeleteOperation);
        // With one string argument, C# overload resolution prefers the MessageBox overload that
        // needs no default parameter, so this shows the "Message" alert with the success image
        // whatever the text says.
        MessageBox(str);
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Message", "", @"Images//success.png");

    }

  

    /// <summary>
    /// Grid_Users pages on the server: LoadUsers sets VirtualItemCount and binds only the current
    /// page.
    /// </summary>
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        LoadUsers();
    }

    protected void Grid_Users_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            // Rebuilds the pager's page-size combo with fixed choices and selects the entry that
            // matches the table's current PageSize.
            var PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            var currentPageSize = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            var options = new Dictionary<string, string>() {
                { "10", "10" },
                { "50", "50" },
                { "100", "100" },
                { "500", "500" },
                { "800", "800" }
            };
            PageSizeCombo.Items.Clear();
            foreach (var item in options)
            {
                RadComboBoxItem option = new RadComboBoxItem { Text = item.Key, Value = item.Value };
                // The owning table view's client id is stored on each option as an attribute.
                option.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(option);
            }
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    private void LoadUsers()
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataGridDAL objDataGridDAL = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtgtManual = new DataTable();
        DataTable dtgtManualCount = new DataTable();
        var objDatabaseSettingsDAL = new DatabaseSettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        var dbValue = objDatabaseSettingsDAL.GetDatabaseType();
        // Page index 2 with page size 50 gives skipRecords 100 and takeRecords 50.
        int skipRecords = Grid_Users.CurrentPageIndex * Grid_Users.PageSize;
        int takeRecords = Grid_Users.PageSize;
        int MaxRecord = (skipRecords + 1) * takeRecords;
        string WhereCon = "";

        if (dbValue == "Oracle")
        {
            // For Oracle, every Employee row is fetched and then filtered in memory with
            // DataTable.Select, where #...# is the date literal syntax of DataTable expressions;
            // rows are kept if DOR is today or later or is null, plus the grid's filter
            // expression.
            dtgtManual = objDataGridDAL.getDataGridRecords("Employee", "", "", "", "");
            WhereCon = "(DOR>=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# or DOR is null)";
            DataRow[] foundRowsSchToEmp;
            if (!string.IsNullOrWhiteSpace(Grid_Users.MasterTableView.FilterExpression))
            {
                WhereCon += " and " + Grid_Users.MasterTableView.FilterExpression;
            }
            foundRowsSchToEmp = dtgtManual.Select(WhereCon);
            if (foundRowsSchToEmp.Length > 0)
            {
                // CopyToDataTable throws InvalidOperationException on an empty sequence, so when
                // nothing matches, Clone keeps the schema with no rows.
                dtgtManual = foundRowsSchToEmp.CopyToDataTable();
            }
            else
            {
                dtgtManual = dtgtManual.Clone();
            }
        }
        else
        {
            // For other databases, the filter goes to the query itself: active records with Status
            // 'Working', plus the grid filter.
            WhereCon = " Employees.RecordStatus=1  and Status='Working' ";
            if (!string.IsNullOrWhiteSpace(Grid_Users.MasterTableView.FilterExpression))
            {
                WhereCon += " and " + Grid_Users.MasterTableView.FilterExpression;
            }
            objDataGridDAL.getDataGridRecords("Employee", WhereCon, ref dtgtManual, "", MaxRecord, "");
        }
        if (dbValue == "Oracle")
        {
            // The Oracle total is the in-memory filtered row count. Other databases run a separate
            // "EmployeeCount" query with the same WhereCon and read its first cell.
            Grid_Users.VirtualItemCount = Grid_Users.MasterTableView.VirtualItemCount = dtgtManual.Rows.Count;
        }
        else
        {
            objDataGridDAL.getDataGridRecords("EmployeeCount", WhereCon, ref dtgtManualCount, "", 0, "");
            Grid_Users.VirtualItemCount = Grid_Users.MasterTableView.VirtualItemCount = Convert.ToInt32(dtgtManualCount.Rows[0][0]);
        }

        // Both branches page in memory here; the row check avoids CopyToDataTable on an empty
        // table.
        if (dtgtManual.Rows.Count > 0)
        {
            dtgtManual = dtgtManual.AsEnumerable().Skip(skipRecords).Take(takeRecords).CopyToDataTable();
        }

        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The page's employee rows go to DeviceManagementOperationDAL.LoadUsers, and the table it
        // returns becomes the grid's data source.
        DataTable dtgtUser = objDeviceManagementOperationDAL.LoadUsers(dtgtManual);
        Grid_Users.DataSource = dtgtUser;
    }
}
