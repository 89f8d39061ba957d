/*
 * Uploads employee photos, with card number and QR code, to biometric devices picked in a device
 * grid, for employees picked in a users grid. Both Telerik grids bind through their NeedDataSource
 * handlers and share the same custom page-size pager. The users grid uses custom paging: LoadUsers
 * works out the page window and total count, using in-memory filtering for Oracle and a DAL filter
 * string for other database types. The upload handler pairs every selected device with every
 * selected user and pushes each user's base64 photo. A helper colours device status by how long
 * ago a device last checked in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Drawing;


public partial class PhotoRegistrationOnDevice : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    
      
    }
    /// <summary>
    /// Default column titles in the users grid are swapped for labels from app settings. If a
    /// setting is missing, AppSettings gives null, and String.Replace with null removes the matched
    /// text.
    /// </summary>
    private void SetCustomText()
    {
        string strEmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_Users.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }
    protected void Grid_Device_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            // Both grids build this pager the same way. The list is rebuilt with sizes 10, 50,
            // 100, 500 and 800, each tagged with the owning table view's client ID so client
            // script can tell which grid to page.
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            GridPagerItem pager = (GridPagerItem)e.Item;
            int sum = pager.Paging.DataSourceCount;


            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("10", "10");
            dict.Add("50", "50");
            dict.Add("100", "100");
            dict.Add("500", "500");
            dict.Add("800", "800");
            PageSizeComboBox.Items.Clear();

            foreach (KeyValuePair<string, string> entry in dict)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = entry.Key;
                item.Value = entry.Value;

                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(item);
            }


            // This marks the grid's current page size as selected in the rebuilt list.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string strNoOfRecords = "0";
        // The record limit passed is the string "0" converted to 0.
        DataTable dt = objDAL.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt16(strNoOfRecords), "", "", "", "");
        Grid_Device.DataSource = dt;
        // This relabels the users grid columns each time the device grid binds.
        SetCustomText();

    }
    private DataTable LoadUsers(bool IsExportToExcel)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        DataGridDAL objDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable dt = new DataTable();
        DataTable dtCount = new DataTable();
        DatabaseSettingsDAL databaseSettings = new DatabaseSettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string dbType = databaseSettings.GetDatabaseType();
        // legCurPageIndex is the number of rows before the current page. For page index 2 at size
        // 10 it is 20, and FromtNo becomes (20 + 1) * 10 = 210.
        int legCurPageIndex = Grid_Users.CurrentPageIndex * Grid_Users.PageSize;
        int legPageSize = Grid_Users.PageSize;
        int FromtNo = ((legCurPageIndex + 1) * legPageSize);
        if (IsExportToExcel == true)
        {
            // An export asks for rows from 0 and also skips the page slice further down.
            FromtNo = 0;
        }

        string filter = "";
        if (dbType == "Oracle")
        {
            dt = objDAL.getDataGridRecords("Employee", "", "", "", "");
            // For Oracle, all employees are loaded and filtered in memory with a DataTable date
            // literal. It keeps rows whose DOR is today or later, or null, and adds the grid's own
            // filter expression.
            filter = "(DOR>=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# or DOR is null)";
            if (!string.IsNullOrWhiteSpace(Grid_Users.MasterTableView.FilterExpression))
            {
                filter = filter + " and " + Grid_Users.MasterTableView.FilterExpression;
            }
            DataRow[] dataRows = dt.Select(filter);
            if (dataRows.Length > 0)
            {
                dt = dataRows.CopyToDataTable();
            }
            else
            {
                // CopyToDataTable throws on an empty row set, so an empty clone keeps the schema
                // when nothing matches.
                dt = dt.Clone();
            }
        }
        else
        {
            // For other database types, the filter is sent as SQL to the DAL, keeping working
            // employees with RecordStatus 1.
            filter = " Employees.RecordStatus=1  and Status='Working' ";
            if (!string.IsNullOrWhiteSpace(Grid_Users.MasterTableView.FilterExpression))
            {
                filter = filter + " and " + Grid_Users.MasterTableView.FilterExpression;
            }
            objDAL.getDataGridRecords("Employee", filter, ref dt, "", FromtNo, "");
        }
        if (dbType == "Oracle")
        {
            // The virtual item count tells the grid how many rows exist in total, so the pager
            // shows every page while only one page is bound.
            Grid_Users.VirtualItemCount = Grid_Users.MasterTableView.VirtualItemCount = dt.Rows.Count;
        }
        else
        {
            objDAL.getDataGridRecords("EmployeeCount", filter, ref dtCount, "", 0, "");
            // The EmployeeCount query returns the total in its first cell, using the same filter.
            Grid_Users.VirtualItemCount = Grid_Users.MasterTableView.VirtualItemCount = Convert.ToInt32(dtCount.Rows[0][0]);
        }

       
       
        if (dt.Rows.Count > 0 && IsExportToExcel == false)
        {
            // This cuts the current page out of the loaded rows. For index 2 at size 10, it skips
            // 20 and takes 10, giving rows 21 to 30.
            dt = dt.AsEnumerable().Skip(legCurPageIndex).Take(legPageSize).CopyToDataTable();
        }
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        DataTable dtEmpCodeName = objDeviceManagementOperationDAL.LoadUsers(dt);

        return dtEmpCodeName;
    }
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataTable dt = LoadUsers(false);
       
        Grid_Users.DataSource = dt;
      
    }
    protected void Grid_Users_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
    }
    protected void Grid_Users_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            GridPagerItem pager = (GridPagerItem)e.Item;
            int sum = pager.Paging.DataSourceCount;


            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("10", "10");
            dict.Add("50", "50");
            dict.Add("100", "100");
            dict.Add("500", "500");
            dict.Add("800", "800");
            PageSizeComboBox.Items.Clear();

            foreach (KeyValuePair<string, string> entry in dict)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = entry.Key;
                item.Value = entry.Value;

                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(item);
            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
       string EmployeeCustomText=ConfigurationManager.AppSettings["EmployeeCustomText"];
       // Any text containing "Success" gets the success icon, whatever the caller passed. Every
       // "Employee" in the text is replaced with the configured label.
       if (str.Contains("Success"))
       {
           InformationIcon = "Success";
       }
       if (InformationIcon == "Failure")
       {
           RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Upload Users to Device", "");
       }
       else
       {
           RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Upload Users to Device", "", "Images//success.png");
       }
    }
    protected void btn_Upload_Click(object sender, EventArgs e)
    {
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        
        // Every selected device is paired with every selected user, so 2 devices and 3 users give
        // 6 uploads. The photo is fetched again for each pair.
        foreach (GridDataItem dataItem in Grid_Device.SelectedItems)
        {

            string DeviceId = ((GridEditableItem)dataItem)["DeviceId"].Text;
            string SerialNumber = ((GridEditableItem)dataItem)["SerialNumber"].Text;
            foreach (GridDataItem dataItemUser in Grid_Users.SelectedItems)
            {

                string EmployeeCodeInDevice = ((GridEditableItem)dataItemUser)["EmployeeCodeInDevice"].Text;
                string EmployeeName = ((GridEditableItem)dataItemUser)["EmployeeName"].Text.Trim();
                string EmployeeCode = ((GridEditableItem)dataItemUser)["EmployeeCode"].Text.Trim();
                string CardNumber = ((GridEditableItem)dataItemUser)["CardNumber"].Text.Trim();
                string QRCode = ((GridEditableItem)dataItemUser)["QRCode"].Text.Trim();
                string base64String2 = objDeviceManagementOperationDAL.GetEmployeeBase64String(EmployeeCode);
                objDeviceManagementOperationDAL.PhotoUploadInBiometric(SerialNumber, EmployeeName, EmployeeCode, EmployeeCodeInDevice, base64String2, CardNumber, QRCode, false);
            }
        }

        // The success alert is shown whatever the upload calls did, and also when nothing was
        // selected. It appears with the success icon because the text contains "Success".
        MessageBox("User Uploaded Successfully.","Failure");
    }
   
    /// <summary>
    /// This Method is used to Change Background color on check of device status.
    /// </summary>
    /// <param name="LastCheckDate"></param>
    /// <param name="TimeOut"></param>
    /// <returns></returns>
    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        Color newColor = new Color();

        try
        {
            // An empty timeout falls back to 300 seconds.
            if (string.IsNullOrEmpty(TimeOut)==true)
            {
                TimeOut = "300";
            }
            // This takes the seconds between the device's last check and now. For example, with a
            // check 400 seconds ago and a timeout of 300, the device turns red; within 300 seconds
            // it shows dark green.
            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt16(TimeOut))
            {
                newColor = Color.Red;
            }
            else
            {
                newColor = Color.DarkGreen;
            }
        }
        catch (Exception ex)
        {
            // An unparsable date, or a timeout too large for Int16, also shows red.
            newColor = Color.Red;
        }
        return newColor;


    }
}
