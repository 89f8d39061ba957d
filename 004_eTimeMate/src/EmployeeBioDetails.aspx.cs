/*
 * Shows the biometric details one employee has on attendance devices and lets that employee's
 * biometric password and card number be saved. On the first request, LoadDetails runs several
 * filtered lookups through DataGridDAL and one call through EmployeeDAL, all keyed on the
 * EmployeeCodeInDevice query-string value, and fills the text boxes. btn_Save_OnClick sends the
 * edited password and card number back through DeviceDAL and reports the outcome in lbl_Error
 * through MessageBox.
 */
using Npgsql;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;


using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using System.Configuration.Provider;
using eTimeMate_Library.Data_Access_Layler;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Button = System.Web.UI.WebControls.Button;
using TextBox = System.Web.UI.WebControls.TextBox;

public partial class EmployeeBioDetails : System.Web.UI.Page
{
	/// <summary>
	/// Postbacks skip loading so that values the user has edited in the text boxes are not
	/// overwritten before the save handler reads them.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			LoadDetails();
		}
	}

    private void LoadDetails()
    {
        // EmployeeId and EmployeeCode are read here, but only EmployeeCodeInDevice feeds the
        // queries and boxes below.
        string EmployeeId = Request.QueryString["EmployeeId"];
        string EmployeeCode = Request.QueryString["EmployeeCode"];
        string EmployeeCodeInDevice = Request.QueryString["EmployeeCodeInDevice"];
        // Doubling each single quote lets the value sit inside the quoted string literals of the
        // filter expressions built below. A missing parameter becomes an empty string here.
        string strSafeCodeInDevice = (EmployeeCodeInDevice ?? "").Replace("'", "''");

        DataGridDAL objDataGridDAL = new DataGridDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The filter selects devices with MasterDeviceId 0 whose IsNonUsableDevice and IsMEDevice
        // flags are both 0. Their ids narrow the bio-record lookup.
        DataTable dtDevice = objDataGridDAL.getDataGridRecords("Device", "MasterDeviceId=0 and IsNonUsableDevice=0 and IsMEDevice=0", "", "", "");

        string strDeviceId = "";

        string strWherecondition = "EmployeesBio.EmployeeCodeInDevice='" + strSafeCodeInDevice + "'";

        foreach (DataRow dr in dtDevice.Rows)
        {
            strDeviceId = strDeviceId + dr["DeviceId"].ToString() + ",";
        }

        // With no matching devices, the bio lookup is filtered by employee code only.
        if (strDeviceId != "")
        {
            // The trailing comma is cut off. With devices 3 and 5, "3,5," becomes "3,5", and the
            // next line produces "EmployeesBio.DeviceId in (1,3,5)". Device 1 is always part of
            // the list.
            strDeviceId = strDeviceId.Remove(strDeviceId.LastIndexOf(","));

            strDeviceId = "EmployeesBio.DeviceId in (1," + strDeviceId + ")";

            strWherecondition = strWherecondition + " and " + strDeviceId;
        }

        DataTable dtDeviceBio = objDataGridDAL.getDataGridRecords("EmployeesPushDeviceBio", strWherecondition, "", "", "");

        DataTable dtUsersFP = objDataGridDAL.getDataGridRecords("EmployeesPushUsersFP", "UsersFP.EmployeeCodeInDevice='" + strSafeCodeInDevice + "'", "", "", "");

        DataTable dtEmployees = objDataGridDAL.getDataGridRecords("Employees", "EmployeeCodeInDevice='" + strSafeCodeInDevice + "'", "", "", "");

        // Every bio row writes the same text boxes, so with several rows the last row's values are
        // the ones left on screen. With no rows, the code, device name, name and password boxes
        // keep their markup defaults.
        foreach (DataRow dr in dtDeviceBio.Rows)
        {
            if (dr["CardNumber"] != DBNull.Value)
            {
                string cc = dr["CardNumber"].ToString();
            }
            string EmployeeDeviceName = dr["EmployeeDeviceName"] == DBNull.Value ? "" : dr["EmployeeDeviceName"].ToString();
            string privilege = dr["Privilege"] == DBNull.Value ? "" : dr["Privilege"].ToString();
            string BioPassword = dr["BioPassword"] == DBNull.Value ? "" : dr["BioPassword"].ToString();

            if (dr["QRCode"] != DBNull.Value)
            {
                string cc = dr["QRCode"].ToString();
            }

            txt_EmployeeCodeInDevice.Text = EmployeeCodeInDevice;
            txt_EmployeeDeviceName.Text = EmployeeDeviceName;
            // The employee name comes from the first matching Employees row. It is filled only
            // while looping over bio rows.
            if (dtEmployees.Rows.Count > 0)
            {
                txt_Name.Text = dtEmployees.Rows[0]["EmployeeName"].ToString();
            }
            txt_Password.Text = BioPassword;
        }

        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strResult = objEmployeeDAL.GetEmployeeCodeWithEmployeeNameWithBiometricQRCodeDolorByEmployeeCodeInDevice(EmployeeCodeInDevice);

        // The DAL result is a '$'-separated string in which parts 2 and 3 hold the QR code and
        // card number. Fewer than four parts throws IndexOutOfRangeException. Each part is trimmed
        // and has "&nbsp;" removed.
        string strQRCodeNumber = strResult.Split('$')[2].ToString().Trim().Replace("&nbsp;", "");
        string strCardNumber = strResult.Split('$')[3].ToString().Trim().Replace("&nbsp;", "");

        txt_QRCode.Text = strQRCodeNumber;
        txt_CardNumber.Text = strCardNumber;

    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The employee code is taken again from the query string, not from the text box. The
        // success message is shown whatever the DAL call returns.
        objDeviceDAL.AddEmployeeBioPasswordandCardDetails(Request.QueryString["EmployeeCodeInDevice"], txt_Password.Text, txt_CardNumber.Text, "1","");
                MessageBox("Employee Biometrics Details Saved Successfully.");
    }

    /// <summary>
    /// InformationIcon is accepted but ignored. Every message goes to the lbl_Error label as plain
    /// text.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        lbl_Error.Text = str;
        
    }
}
