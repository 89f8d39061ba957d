/*
 * Web page for picking devices from a grid and a date range, then asking the device management
 * data layer to download attendance logs for those devices between the two dates. The grid is
 * filled from the data layer using the user stored in session, and the button handler sends the
 * selected serial numbers with the dates and shows the returned status text in an alert. A helper
 * also maps a device's last check time to a red or green status colour.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
public partial class DownloadAttLogsByEmployeeCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       
        // Dates default to today only on first load, so postbacks keep the user's chosen range.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate =DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;
        }
    }
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The session user is cast with "as", so it is null if missing or of another type.
        DataGridDAL dgDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);   
        string MaxRecords = "0"; 
        // Passes 0 as the record limit and empty strings for the remaining filters.
        DataTable dt = dgDAL.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(MaxRecords), "", "", "", "");
        Grid_Device.DataSource = dt; 
    }

    protected void btn_DownloadLogs_OnClick(object sender, EventArgs e)
    {
        string Serials = "";
        foreach (GridDataItem item in Grid_Device.SelectedItems)
        {
            string SerialNumber = item["SerialNumber"].Text; 
            // Builds a comma list with a trailing comma, e.g. "A1,B2,". With no rows selected it
            // stays empty and is still sent.
            Serials = Serials + SerialNumber + ",";
        }
        DeviceManagementOperationDAL objOprations = new DeviceManagementOperationDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        if (!dtp_FromDate.SelectedDate.HasValue || !dtp_ToDate.SelectedDate.HasValue)
        {
            MessageBox("Please select From Date and To Date.");
            return;
        }
        // Dates are sent as yyyy-MM-dd with no time part.
        string ResultStatus = objOprations.DownloadLogsBySpecificDate(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"),dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), Serials, "");
        MessageBox(ResultStatus); 
    }

    #region Change Color of Text Based on Devices Status
    /// <summary>
    /// Change Color of Text based on the Devices Status
    /// </summary>
    /// <param name="LastCheckDate"></param>
    /// <param name="TimeOut"></param>
    /// <returns>Return the Color</returns>
    public System.Drawing.Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        try
        {

            if (string.IsNullOrEmpty(TimeOut))
            {
                // An empty timeout defaults to 300 seconds.
                TimeOut = "300";
            }

            // With the default 300, a device last checked 400 seconds ago gives 400 > 300, so it
            // shows Red.
            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"),
                                       System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss"))
                > (Convert.ToInt32(TimeOut)))
            {
                return System.Drawing.Color.Red;
            }
            else
            {
                return System.Drawing.Color.GreenYellow;
            }

        }
        catch (Exception)
        {
            // A last check date or timeout that fails to parse also shows Red.
            return System.Drawing.Color.Red;
        }

    }
    #endregion
    #region Message Box
    /// <summary>
    /// Shows a Message
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Any message containing "Success" switches to the success icon. Otherwise the "Failure"
        // default gives a plain alert.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        switch (InformationIcon)
        {
            case "Failure":
                RadWindowManager1.RadAlert(str, 400, 40, "Download Device Logs", "");
                break;
            default:
                RadWindowManager1.RadAlert(str, 400, 40, "Download Device Logs", "", "Images//success.png");
                break;
        }

    }
    #endregion
   
}
