using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Web;

// The add/edit popup that Devices.aspx opens (AddEditDeviceDetails.aspx?DeviceId=, 0 for a new device).
public partial class AddEditDeviceDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["DeviceId"] != "0")
        {
            LoadDeviceDetailsToFields(Convert.ToInt32(Request.QueryString["DeviceId"]));
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveDeviceDetails(Convert.ToInt32(Request.QueryString["DeviceId"]));
    }

    private void SaveDeviceDetails(int DeviceId)
    {
        Hashtable htable = new Hashtable();
        string strWhereCon = "";
        string OldDeviceDirection = "";
        DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        if (DeviceId != 0)
        {
            strWhereCon = " DeviceId=" + DeviceId;
            OldDeviceDirection = objDeviceDAL.GetDeviceDetails(DeviceId).BiometricDirection;
        }
        htable.Add("DeviceId", DeviceId);
        htable.Add("DeviceSName", txt_DeviceSName.Text.Trim());
        htable.Add("DeviceFName", txt_DeviceFName.Text.Trim());
        htable.Add("SerialNumber", txt_SerialNumber.Text.Trim());
        htable.Add("ConnectionType", drp_ConnectionType.SelectedValue);
        htable.Add("IpAddress", txt_IpAddress.Text.Trim());
        htable.Add("DeviceDirection", drp_DeviceDirection.SelectedValue);
        string result = objDeviceDAL.AddorEditDevice(htable, OldDeviceDirection, strWhereCon);
        if (!result.ToLower().Contains("success"))
        {
            RadWindowManager1.RadAlert(result, 400, 40, "Device Details", "");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }

    // A connection type or direction that the lists lack (the device import's "Tcp\IP", a device without one) selects none.
    private void LoadDeviceDetailsToFields(int DeviceId)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Biometric objBiometric = objDeviceDAL.GetDeviceDetails(DeviceId);
        txt_DeviceSName.Text = objBiometric.BiometricSName;
        txt_DeviceFName.Text = objBiometric.BiometricFName;
        txt_SerialNumber.Text = objBiometric.BiometricSerialNumber;
        drp_ConnectionType.SelectedIndex = drp_ConnectionType.Items.IndexOf(drp_ConnectionType.Items.FindByValue(objBiometric.BiometricConnectionType));
        txt_IpAddress.Text = objBiometric.BiometricIpAddress;
        drp_DeviceDirection.SelectedIndex = drp_DeviceDirection.Items.IndexOf(drp_DeviceDirection.Items.FindByValue(objBiometric.BiometricDirection));
    }
}
