/*
 * Edits one stored biometric punch, found by the UserId and LogDate query-string values. The first
 * load reads that log and fills the form. Save reads the stored log again and checks that a date
 * is chosen. It builds a field map and rejects dates inside the attendance lock period. It then
 * sends the map, with the old and new timestamps, to the device data layer and calls
 * CloseAndRebind in the browser. Every data-access object is built from the session's
 * "objSystemUser".
 */
using System;
using System.Collections;

public partial class EditEmployeeDeviceLogs : System.Web.UI.Page
{
    
    String PreviousEmployeeCodeInDevive = "";
    private static eTimeMate_Library.ClassObj.MasterDetail objMasterSettingsDetail;
    private static string oldFromDate;
    private static string oldToDate;


    protected void Page_Load(object sender, EventArgs e)
    {        
        // Filling only on the first request keeps the user's edits on postback; refilling would
        // overwrite them before Save reads the controls.
        if (!IsPostBack)
        {
            LoadEmployeeManualEntry();
           
        }
    }

    private void LoadEmployeeManualEntry()
    {

        eTimeMate_Library.Data_Access_Layler.DeviceDAL objDAL = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        // The query-string date is parsed and reformatted as "yyyy-MM-dd HH:mm:ss" for the lookup.
        // Save formats both the lookup and the update the same way.
        eTimeMate_Library.ClassObj.BiometricLogs objDeviceDetail = objDAL.GetDeviceLogsDetails(Request.QueryString["UserId"], Convert.ToDateTime(Request.QueryString["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));

        txt_EmployeeName.Text           = objDeviceDetail.EmployeeCodeInDevice.ToString();
        dtp_LogDate.SelectedDate        = Convert.ToDateTime(objDeviceDetail.SwipeDate);
        drp_LogDirection.Text           = objDeviceDetail.PunchAttDirection;
        mtxt_Workcode.Text              = objDeviceDetail.WorkCode;
        hdn_DeviceId.Value              = objDeviceDetail.BiometricId.ToString();

        // Only the value 1 ticks the box; any other value leaves it as the markup sets it.
        if (objDeviceDetail.IsApproved==1)
        {
            chk_IsApproved.Checked = true;
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveEmployeeManualEntry(Request.QueryString["UserId"].ToString(), Request.QueryString["LogDate"].ToString());
    }

    private void SaveEmployeeManualEntry(String UserId, String LogDate)
    {
        eTimeMate_Library.Data_Access_Layler.DeviceDAL objDAL = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        // The stored record is read again so that location, coordinates and remarks, which have no
        // controls here, go into the update unchanged.
        eTimeMate_Library.ClassObj.BiometricLogs objDeviceDetail = objDAL.GetDeviceLogsDetails(UserId, Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd HH:mm:ss"));


        eTimeMate_Library.Data_Access_Layler.SettingsDAL objMasterSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        bool IsAllowUpdateDeviceLogs    = objMasterSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsAllowUpdateDeviceLogs", "");

        if (dtp_LogDate.SelectedDate == null)
        {
            MessageBox("Please Select LogDate.","Failure");
            return;
        }

        Hashtable ht                    = new Hashtable();
        // If the setting allows updates, the hidden field's device id is kept; otherwise the fixed
        // id "5" is written.
        if (IsAllowUpdateDeviceLogs == true)
        {
            ht.Add("DeviceId",hdn_DeviceId.Value);
         
        }
        else
        {
            ht.Add("DeviceId", "5");
         
        }
        ht.Add("UserId", UserId);
        ht.Add("LogDate", dtp_LogDate.SelectedDate.Value.ToString("yyyy-MM-dd HH:mm:ss"));
        ht.Add("Direction", drp_LogDirection.Text);
        // One dropdown value fills both direction keys, and at 76 one textbox fills both code
        // keys.
        ht.Add("AttDirection", drp_LogDirection.Text);
        ht.Add("WorkCode", mtxt_Workcode.Text);
        ht.Add("StatusCode", mtxt_Workcode.Text);
        ht.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
        ht.Add("VerificationMode", "1");
        // Stored as 1 or 0, the same values the load checks.
        ht.Add("IsApproved", chk_IsApproved.Checked ? 1 : 0);
        ht.Add("LogRecordLocation", objDeviceDetail.LogRecordLocation);
        ht.Add("Lattitude", objDeviceDetail.Lattitude);
        ht.Add("Longitude", objDeviceDetail.Longitude);
        ht.Add("Remarks", objDeviceDetail.Remarks);

        eTimeMate_Library.Data_Access_Layler.SettingsDAL objDAL_Settings = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        int AttendanceLockOnDate = objDAL_Settings.GetAttendanceLockOnDay();
        bool blnLockAttendance = objDAL_Settings.IsLockAttendance();
        if (blnLockAttendance == true)
        {
            DateTime AttendanceLockOnDateValue = DateTime.MinValue;
            // Cutoff example with lock day 5: on 12 March the cutoff is 5 March, and on 3 March it
            // is 5 February. Only the previous-month branch needs Math.Min: lock day 31 on 10
            // March clamps to the last day of February.
            if (DateTime.Now.Day >= AttendanceLockOnDate)
            {
                AttendanceLockOnDateValue = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + (AttendanceLockOnDate));
            }
            else
            {
                DateTime previousMonth = DateTime.Now.AddMonths(-1);
                AttendanceLockOnDateValue = Convert.ToDateTime(previousMonth.Year + "-" + previousMonth.Month + "-" + Math.Min(AttendanceLockOnDate, DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month)));
            }
           
            // The cutoff is midnight at the start of the lock day, and the comparison includes the
            // time of day.
            if (dtp_LogDate.SelectedDate <= AttendanceLockOnDateValue)
            {
                MessageBox("Attendance has been locked for this Month.", "Failure");
                return;
            }
        }


        eTimeMate_Library.Data_Access_Layler.DeviceDAL objDAL_Device = new eTimeMate_Library.Data_Access_Layler.DeviceDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        // The query-string timestamp identifies the existing row, and the selected timestamp is
        // its new value.
        objDAL_Device.UpdateDeviceLogs(ht, Request.QueryString["UserId"], dtp_LogDate.SelectedDate.Value.ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(Request.QueryString["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"));

        // Reached only after the update call returns; an early return or an exception skips the
        // close.
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);

    }
    /// <summary>
    /// Replaces "Employee" with the configured text in the message and the title. A message
    /// containing "Success" always gets the success image; failures show no image.
    /// </summary>
    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        String strEmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", strEmployeeCustomText);
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Employee Manual Entry".Replace("Employee",strEmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Employee Manual Entry".Replace("Employee", strEmployeeCustomText), "", "Images//success.png");
        }
    }

}
