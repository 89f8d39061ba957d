/*
 * Lets a user pick an employee device code and lists the devices that hold that code. On the first
 * request the dropdown is filled, limited for non-admins to their company and location ids. The
 * filter button rebinds the grid, whose NeedDataSource builds its query from the selected item's
 * text. ChangeColorOnDeviceStatusCheck turns a device's last-check time into a status colour.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using System.Drawing;

public partial class SearchUserInDevices : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {
        // Fills the list only on the first request, so postbacks keep the user's selection.
        if (!IsPostBack)
        {

            LoadEmployeeDeviceCode();
        }
    }
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL obj = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        string maximumRows = "0";
        if (drp_EmployeeDeviceCode.SelectedItem != null)
        {
            // The text is expected as "x-code", and the piece after the first '-' is used; text
            // with no '-' makes the [1] index throw.
            string employeeCode = drp_EmployeeDeviceCode.SelectedItem.Text.Split('-')[1].ToString();
            // Single quotes are doubled before the code goes into the filter, and devices flagged
            // IsNonUsableDevice or IsMEDevice are left out.
            string CmtQuery = "EmployeeCodeInDevice='" + employeeCode.Replace("'", "''") + "' and IsNonUsableDevice=0 and IsMEDevice=0";

            DataTable dt = obj.getDataGridRecordsWithMaxRecords("SearchDeviceUser", CmtQuery, Convert.ToInt32(maximumRows), "", "", "", "");
            Grid_Device.DataSource = dt;
        }
    }

    /// <summary>
    /// Each clause ends in "and", and the last "and" is cut off at the end. Status='Working' is
    /// added only when a company clause already exists. Company ids "1,2" with no locations give "
    /// Employees.CompanyId in (1,2) and Status='Working' ", while admins get an empty filter.
    /// </summary>
    private void LoadEmployeeDeviceCode()
    {
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;

        string cmdquery = "";
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            if (!string.IsNullOrWhiteSpace(objSystemUser.strCompanyIds))
            {
                cmdquery += " Employees.CompanyId in (" + objSystemUser.strCompanyIds + ") and";
            }
        }
        if (!string.IsNullOrWhiteSpace(cmdquery))
        {
            cmdquery += " Status='Working' and";
        }
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            if (!string.IsNullOrWhiteSpace(objSystemUser.LocationIds))
            {
                cmdquery += " Employees.Location in (" + objSystemUser.LocationIds + ") and";
            }
        }
        if (cmdquery.EndsWith("and"))
        {
            cmdquery = cmdquery.Remove(cmdquery.LastIndexOf("and"));
        }

        eTimeMate_Library.Data_Access_Layler.ListDAL obj = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        DataTable dt = obj.GetItems_ListBox_DataTable("EmployeeDeviceCode", false, "", "", cmdquery);

        drp_EmployeeDeviceCode.DataValueField = dt.Columns[0].ColumnName;
        drp_EmployeeDeviceCode.DataTextField = dt.Columns[1].ColumnName;

        drp_EmployeeDeviceCode.DataSource = dt;
        drp_EmployeeDeviceCode.DataBind();
    }
    /// <summary>
    /// Returns Red when more seconds than TimeOut (300 when empty) have passed since LastCheckDate,
    /// or when any parse fails, and GreenYellow otherwise. A last check 400 seconds ago with an
    /// empty TimeOut gives Red.
    /// </summary>
    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        Color color;
        try
        {
            if (string.IsNullOrEmpty(TimeOut))
            {
                TimeOut = "300";
            }
            if (eTimeMate_Library.CommonFunction.DateDiff(eTimeMate_Library.DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                color = Color.Red;
            }
            else
            {

                color = Color.GreenYellow;
            }
        }
        catch (Exception)
        {

            color = Color.Red;
        }
        return color;

    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {

        Grid_Device.Rebind();
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Search User In Device", "");
    }
}
