/*
 * Lets a user pick biometric devices and employees in two Telerik grids and push each chosen
 * employee's photo to each chosen device. Grid_Device is filled from the Device data-grid records.
 * Grid_Users is filled by LoadUsers, which applies the grid's filter, sets the pager's virtual
 * total and cuts out the current page before DeviceManagementOperationDAL shapes the rows. The
 * upload button reads the selected rows of both grids and reports through a RadAlert. A colour
 * helper marks a device red or dark green by how long ago it last checked in.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using log4net;
using log4net.Config;
using eTimeMate_Library;
using Telerik.Web.UI;
using System.Collections.Generic;
using Telerik.Web.UI.PivotGridServer;
using System.Drawing;


public partial class PhotoRegistrationOnDevice : System.Web.UI.Page
{

   

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Swaps the default labels in Grid_Users column headers for the configured custom texts; it
    /// runs from Grid_Device_NeedDataSource, so the headers change whenever the device grid
    /// rebinds.
    /// </summary>
    private void SetCustomText()
    {
        string empcode = ConfigurationManager.AppSettings["EmployeeCustomText"];
       
        foreach (GridColumn c in Grid_Users.Columns)
        {
            
            c.HeaderText = c.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }


    }

    /// <summary>
    /// Rebuilds the pager's page-size list with the fixed sizes 10, 50, 100, 500 and 800, then
    /// selects the entry equal to the table view's current PageSize.
    /// </summary>
    protected void Grid_Device_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = (e.Item as GridPagerItem).Paging.DataSourceCount;
            Dictionary<string, string> table = new Dictionary<string, string>();

            table.Add("10", "10");
            table.Add("50", "50");
            table.Add("100", "100");
            table.Add("500", "500");
            table.Add("800", "800");

            PageSizeCombo.Items.Clear();
            foreach (var items in table)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = items.Key;
                item.Value = items.Value;
                // Tags each item with the owning table view's client ID so client-side script can
                // tell which grid the chosen size belongs to.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataGridDAL objdb = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string RecordCount = "0";
        // Passes 0 as the maximum-record argument along with empty filter and sort arguments.
        DataTable dt = objdb.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt16(RecordCount), "", "","","");
        Grid_Device.DataSource = dt;

        SetCustomText();
    }


    /// <summary>
    /// Builds the employee rows for Grid_Users; with IsExportToExcel false it returns only the
    /// current page, and with true it returns every matching row.
    /// </summary>
    private DataTable LoadUsers(bool IsExportToExcel)
    {
        EmployeeDAL objemp = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataGridDAL objdb = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtEmployee = new DataTable();
        DataTable dtCount = new DataTable();




        DatabaseSettingsDAL objdaba = new DatabaseSettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string DatabaseType = objdaba.GetDatabaseType();

        // Rows to skip before the current page, e.g. page index 2 with size 10 gives 20.
        int CurrentRow = (Grid_Users.CurrentPageIndex) * Grid_Users.PageSize;
        int Perpagecount = Grid_Users.PageSize;
        // Row limit handed to the non-Oracle query, e.g. (20 + 1) * 10 = 210; an export passes 0
        // instead.
        int TotalRecords = (CurrentRow + 1) * (Perpagecount);

        if (IsExportToExcel)
        {
            TotalRecords = 0;
        }


        string mySQLFilterExpression = "";



        // Oracle loads all Employee records and filters them in memory with DataTable.Select,
        // using # date literals to keep employees whose DOR is today or later, or unset.
        if (DatabaseType == "Oracle")
        {

            dtEmployee = objdb.getDataGridRecords("Employee", "", "", "", "");
            mySQLFilterExpression = "(DOR>=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# or DOR is null)";

            if (!string.IsNullOrWhiteSpace(Grid_Users.MasterTableView.FilterExpression))
            {
                mySQLFilterExpression = mySQLFilterExpression + " and " + Grid_Users.MasterTableView.FilterExpression;
            }

            DataRow[] dr = dtEmployee.Select(mySQLFilterExpression);

            // CopyToDataTable cannot build a table from an empty row array, so an empty result
            // falls back to Clone, which keeps the columns with no rows.
            if (dr.Length > 0)
                dtEmployee = dr.CopyToDataTable();
            else
                dtEmployee = dtEmployee.Clone();

        }
        else
        {
            // ##### Select Employees
            mySQLFilterExpression = " Employees.RecordStatus=1  and Status='Working' ";

            if (!string.IsNullOrWhiteSpace(Grid_Users.MasterTableView.FilterExpression))
            {
                mySQLFilterExpression = mySQLFilterExpression + " and " + Grid_Users.MasterTableView.FilterExpression;
            }

            objdb.getDataGridRecords("Employee", mySQLFilterExpression, ref dtEmployee, "", TotalRecords, "");


        }
        if (DatabaseType == "Oracle")
        {
            // The pager total is the filtered in-memory row count for Oracle, and otherwise the
            // first cell of an EmployeeCount query run with the same filter.
            Grid_Users.VirtualItemCount = Grid_Users.MasterTableView.VirtualItemCount = dtEmployee.Rows.Count;
        }
        else
        {
            objdb.getDataGridRecords("EmployeeCount", mySQLFilterExpression, ref dtCount, "", 0, "");
            Grid_Users.VirtualItemCount = Grid_Users.MasterTableView.VirtualItemCount = Convert.ToInt32((dtCount.Rows[0][0]));
        }


        if (dtEmployee.Rows.Count > 0 && !IsExportToExcel)
        {


            // Keeps only the current page, e.g. rows 20 to 29 for page index 2 and size 10; the
            // row-count guard avoids calling CopyToDataTable on an empty table.
            dtEmployee = dtEmployee.AsEnumerable().Skip(CurrentRow).Take(Perpagecount).CopyToDataTable();

        }




        DeviceManagementOperationDAL objDevOpr = new DeviceManagementOperationDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = objDevOpr.LoadUsers(dtEmployee);
        return dt;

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
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = (e.Item as GridPagerItem).Paging.DataSourceCount;
            Dictionary<string, string> table = new Dictionary<string, string>();

            table.Add("10", "10");
            table.Add("50", "50");
            table.Add("100", "100");
            table.Add("500", "500");
            table.Add("800", "800");

            PageSizeCombo.Items.Clear();
            foreach (var items in table)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = items.Key;
                item.Value = items.Value;
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }

            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// A message containing "Success" forces the success icon whatever InformationIcon says, and
    /// every "Employee" in the text is replaced by the configured custom label.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string empcustomtext = ConfigurationManager.AppSettings["EmployeeCustomText"];
        
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }


        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str.Replace("Employee", empcustomtext), 400, 40, "Upload Users to Device", "");
        else
            RadWindowManager1.RadAlert(str.Replace("Employee", empcustomtext), 400, 40, "Upload Users to Device", "", "Images//success.png");
    }

    /// <summary>
    /// Uploads every selected user to every selected device, so two devices and three users give
    /// six PhotoUploadInBiometric calls, each with the employee's photo fetched again as a Base64
    /// string.
    /// </summary>
    protected void btn_Upload_Click(object sender, EventArgs e)
    {
        DeviceManagementOperationDAL objDal = new DeviceManagementOperationDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        foreach (GridDataItem deviceItem in Grid_Device.SelectedItems)
        {

            string DeviceID = deviceItem["DeviceId"].Text;
            string deviceSrNo = deviceItem["SerialNumber"].Text;

            foreach (GridDataItem item in Grid_Users.SelectedItems)
            {
                string EmployeeID = item["EmployeeCodeInDevice"].Text;
                string EmployeeName = item["EmployeeName"].Text.Trim();

                string EmployeeCode = item["EmployeeCode"].Text.Trim();

                String CardNumber = item["CardNumber"].Text.Trim();
                String QRCode = item["QRCode"].Text.Trim();

                string EmployeeString = objDal.GetEmployeeBase64String(EmployeeCode);

                objDal.PhotoUploadInBiometric(deviceSrNo, EmployeeName, EmployeeCode, EmployeeID, EmployeeString, CardNumber, QRCode, false);

            }
        }

        // Shown once after both loops finish; because the text contains "Success", MessageBox
        // switches the "Failure" argument to the success icon.
        MessageBox("User Uploaded Successfully.", "Failure");
      
    }



    /// <summary>
    /// An empty TimeOut defaults to 300 seconds, and the device is red when more seconds than that
    /// have passed since LastCheckDate, e.g. 400 seconds with the default gives red and 120 gives
    /// dark green.
    /// </summary>
    public System.Drawing.Color ChangeColorOnDeviceStatusCheck(string LastCheckDate,string TimeOut)
    {
      try
        {
            System.Drawing.Color colorstatus;
            if (string.IsNullOrEmpty( TimeOut))
                TimeOut = "300";
            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt16(TimeOut))
                colorstatus = System.Drawing.Color.Red;
            else
                colorstatus = System.Drawing.Color.DarkGreen;
         return colorstatus;
        }
      catch (Exception)
        {
            // Any exception, such as a LastCheckDate that cannot be converted to a date, makes the
            // device red.
            return System.Drawing.Color.Red;
        }


    }
}
