using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

// The add/edit popup that AttendanceMonth.aspx opens (AddEditAttMonth.aspx?PayrollMonthId=, 0 for a new month).
public partial class AddEditAttMonth : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser).GetItems_ListBox("Company", lst_Company, true);
            if (Request.QueryString["PayrollMonthId"] != "0")
            {
                LoadAttMonthDetails(Convert.ToInt32(Request.QueryString["PayrollMonthId"]));
            }
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveAttMonthDetails(Convert.ToInt32(Request.QueryString["PayrollMonthId"]));
    }

    private void SaveAttMonthDetails(int PayrollMonthId)
    {
        if (!dtp_PayrollMonth.SelectedDate.HasValue || !dtp_PayrollBeginDate.SelectedDate.HasValue || !dtp_PayrollEndDate.SelectedDate.HasValue)
        {
            MessageBox("Please select the AttMonth, its begin date and its end date.");
            return;
        }
        Hashtable htable = new Hashtable();
        string strWhereCon = "";
        if (PayrollMonthId != 0)
        {
            strWhereCon = " PayrollMonthId=" + PayrollMonthId;
        }
        htable.Add("PayrollMonthId", PayrollMonthId);
        htable.Add("PayrollMonth", dtp_PayrollMonth.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htable.Add("PayrollBeginDate", dtp_PayrollBeginDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htable.Add("PayrollEndDate", dtp_PayrollEndDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htable.Add("SalaryCalendayDays", Convert.ToDouble(txt_SalaryCalendayDays.Value ?? 0));
        htable.Add("IsAttendanceLocked", Convert.ToInt32(chk_IsAttendanceLocked.Checked));
        // The company ids as the lock checks read them: ",1,2," (",0," for all companies).
        htable.Add("CompanyIds", "," + string.Join(",", lst_Company.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value)) + ",");
        AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string result = objAttMonthDAL.AddorEditAttMonth(htable, strWhereCon);
        if (!result.ToLower().Contains("success"))
        {
            MessageBox(result, "Failure");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }

    private void LoadAttMonthDetails(int PayrollMonthId)
    {
        AttMonthDAL objAttMonthDAL = new AttMonthDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        AttMonth objAttMonth = objAttMonthDAL.GetAttMonthDetails(PayrollMonthId);
        dtp_PayrollMonth.SelectedDate = Convert.ToDateTime(objAttMonth.PayrollMonth);
        dtp_PayrollBeginDate.SelectedDate = Convert.ToDateTime(objAttMonth.PayrollBeginDate);
        dtp_PayrollEndDate.SelectedDate = Convert.ToDateTime(objAttMonth.PayrollEndDate);
        txt_SalaryCalendayDays.Value = objAttMonth.SalaryCalendayDays;
        chk_IsAttendanceLocked.Checked = Convert.ToBoolean(objAttMonth.IsAttendanceLocked);
        foreach (ListItem item in lst_Company.Items)
        {
            item.Selected = (objAttMonth.CompanyIds ?? "").Contains("," + item.Value + ",");
        }
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string AttMonthCustomText = ConfigurationManager.AppSettings["AttMonthCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("AttMonth", AttMonthCustomText), 400, 40, "AttMonth".Replace("AttMonth", AttMonthCustomText), "");
        }
        else
            RadWindowManager1.RadAlert(str.Replace("AttMonth", AttMonthCustomText), 400, 40, "AttMonth".Replace("AttMonth", AttMonthCustomText), "", "Images//success.png");
    }
}
