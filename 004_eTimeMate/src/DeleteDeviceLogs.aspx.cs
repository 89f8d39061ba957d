/*
 * Deletes device logs in a chosen date range for the employee codes found on devices, optionally
 * limited to one company. The first load fills the company drop-down. The click handler gets the
 * matching employee codes and builds them into a UserId IN(...) condition. It passes that
 * condition and both picker dates to the device data layer.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;

using eTimeMate_Library.ClassObj;

public partial class DeleteDeviceLogs : System.Web.UI.Page
{

    #region--Pageload--

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCompany();
        }
    }

    private void LoadCompany()
    {
        ListDAL objDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        objDAL.GetItems_ComboBox("Company", drp_Company, "", false, "", false, false);
    }

    #endregion

    #region--Generate Logs--

    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        EmployeeDAL objDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
        string where = "";
        // A selected value of "0" leaves the filter empty, so no company condition is passed.
        if (drp_Company.SelectedValue.ToString() != "0")
        {
            int companyId;
            // If parsing fails, companyId stays 0 and the filter becomes "CompanyId=0".
            int.TryParse(drp_Company.SelectedValue, out companyId);
            where = "CompanyId=" + companyId;

        }
        var list2 = objDAL.GetDistinctEmployeeCodeInDeviceswithFilterIds(where);
        string formatquery = "UserId in(";
        foreach (var employeeCode in list2)
        {
            // Each code is quoted with inner single quotes doubled, so O'Neil becomes 'O''Neil',
            // in the list.
            formatquery += "'" + Convert.ToString(employeeCode).Replace("'", "''") + "'" + ",";
        }

        // Only the trailing comma is removed; with no codes there is no comma, and the text ends
        // as "UserId in()".
        if (formatquery.EndsWith(","))
        {
            formatquery = formatquery.Remove(formatquery.LastIndexOf(","));
        }

        formatquery += ")";

        DeviceDAL objDADevice = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        // Reading SelectedDate.Value throws if either date picker has no date selected.
        objDADevice.DeleteDeviceLogs(formatquery, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value);

        lbl_Message.Text = "Logs Deleted Successfully.";
    }

    #endregion
}
