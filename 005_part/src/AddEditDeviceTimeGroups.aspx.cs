/*
 * Code-behind for a page that creates or edits a device time group, made of a name and six in/out
 * time pairs. The first load sets all twelve time pickers to 00:00. When DeviceTimeGroupId is not
 * "0", it then overwrites them with the stored record from DeviceTimeGroupsDAL. Save formats each
 * picker as an "HH:mm" string into a Hashtable and calls AddorEditDeviceTimeGroups with a where
 * clause that decides between insert and update. The page then closes and rebinds on a "success"
 * reply or shows the reply in an alert.
 */
using System;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Collections;

public partial class AddEditDeviceTimeGroups : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // These midnight defaults give every picker a value on a new group; the save handler
            // reads SelectedDate.Value from all twelve, so each needs a selection.
            dtp_Period1InTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period2InTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period3InTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period4InTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period5InTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period6InTime.SelectedTime = TimeSpan.Parse("00:00");

            dtp_Period1OutTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period2OutTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period3OutTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period4OutTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period5OutTime.SelectedTime = TimeSpan.Parse("00:00");
            dtp_Period6OutTime.SelectedTime = TimeSpan.Parse("00:00");

            // The DeviceTimeGroupId query value must be present, since Equals is called on it; "0"
            // means a new group, so the defaults stay.
            if (!Request.QueryString["DeviceTimeGroupId"].Equals("0"))
            {
                LoadDeviceTimeGroup(Convert.ToInt32(Request.QueryString["DeviceTimeGroupId"]));
            }
            
        }
    }
   
    /// <summary>
    /// The stored period times are strings parsed with TimeSpan.Parse, so each must look like
    /// "08:30"; an empty or malformed stored value throws instead of loading.
    /// </summary>
    private void LoadDeviceTimeGroup(int DeviceTimeGroupId)
    {
        DeviceTimeGroupsDAL objDeviceTimeGroupsDAL = new DeviceTimeGroupsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        BiometricDeviceTimeGroups objBiometricDeviceTimeGroups = objDeviceTimeGroupsDAL.GetDeviceTimeGroupsDetails(DeviceTimeGroupId);
        txt_TimeGroupName.Text = objBiometricDeviceTimeGroups.TimeGroupName;
        dtp_Period1InTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period1InTime);
        dtp_Period2InTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period2InTime);
        dtp_Period3InTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period3InTime);
        dtp_Period4InTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period4InTime);
        dtp_Period5InTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period5InTime);
        dtp_Period6InTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period6InTime);

        dtp_Period1OutTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period1OutTime);
        dtp_Period2OutTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period2OutTime);
        dtp_Period3OutTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period3OutTime);
        dtp_Period4OutTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period4OutTime);
        dtp_Period5OutTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period5OutTime);
        dtp_Period6OutTime.SelectedTime = TimeSpan.Parse(objBiometricDeviceTimeGroups.Period6OutTime);
    }  
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        Hashtable htParameters = new Hashtable();
        string WhereCon = "";
        // A missing query value converts to 0 and is handled as a new group.
        int DeviceTimeGroupId = Convert.ToInt32(Request.QueryString["DeviceTimeGroupId"]);
        // Only a positive id builds an update clause: id 12 gives " DeviceTimeGroupId=12". An id
        // of 0 leaves WhereCon empty, which marks an insert.
        if (DeviceTimeGroupId > 0)
        {
            WhereCon = " DeviceTimeGroupId=" + DeviceTimeGroupId;
        }
        htParameters.Add("DeviceTimeGroupId", DeviceTimeGroupId);
        htParameters.Add("TimeGroupName", txt_TimeGroupName.Text.Trim());

        // "HH:mm" keeps the 24-hour time and drops the date part: a picker at 2:05 PM is sent as
        // "14:05", the same shape LoadDeviceTimeGroup parses back.
        htParameters.Add("Period1InTime", dtp_Period1InTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period2InTime", dtp_Period2InTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period3InTime", dtp_Period3InTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period4InTime", dtp_Period4InTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period5InTime", dtp_Period5InTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period6InTime", dtp_Period6InTime.SelectedDate.Value.ToString("HH:mm"));

        // The out times are formatted the same way and are sent as entered, with no comparison
        // against their matching in time.
        htParameters.Add("Period1OutTime", dtp_Period1OutTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period2OutTime", dtp_Period2OutTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period3OutTime", dtp_Period3OutTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period4OutTime", dtp_Period4OutTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period5OutTime", dtp_Period5OutTime.SelectedDate.Value.ToString("HH:mm"));
        htParameters.Add("Period6OutTime", dtp_Period6OutTime.SelectedDate.Value.ToString("HH:mm"));

        DeviceTimeGroupsDAL objAssignShift = new DeviceTimeGroupsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string str = objAssignShift.AddorEditDeviceTimeGroups(htParameters, WhereCon);

        // The reply is matched case-insensitively for "success"; any other text is shown as an
        // error alert.
        if (str.ToLower().Contains("success"))
        {
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);

        }
        else
        {
            MessageBox(str, "Failure");
        }
    }

    /// <summary>
    /// An alert text containing "Success" (case-sensitive) gets the success image even when
    /// "Failure" was passed.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device TimeGroup", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device TimeGroup", "", @"Images//success.png");
        }
    }
}
