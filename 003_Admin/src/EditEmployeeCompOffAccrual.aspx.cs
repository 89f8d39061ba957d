/*
 * Edits one comp-off accrual request, picked by the EmployeeCompOffRequestId query string. On
 * first load a nonzero id fills the form from the stored request. The Save click posts back,
 * confirms that the chosen date has an attendance row with a nonzero CompOff value, builds a
 * Hashtable of fields and passes it with the id to AssignEmployeeCompOffRequest. Errors show in a
 * RadAlert, and success runs the client script CloseAndRebind. Saving reads the employee id from
 * lbl_EmployeeId, which only the load step fills.
 */
using eTimeMate_Library;
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;

public partial class EditEmployeeCompOffAccrual : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private string PreviousEmployeeCodeInDevive = "";
    private static MasterDetail objMasterSettingsDetail = null;
    private static string oldFromDate;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request keeps stored values from overwriting the user's edits
        // on postbacks such as the Save click.
        if (!IsPostBack)
        {

            // An id of "0" leaves the form unfilled.
            if (!Request.QueryString["EmployeeCompOffRequestId"].Equals("0"))
            {
                LoadEmployeeCompOffAccrualDetails(Request.QueryString["EmployeeCompOffRequestId"].ToString());
            }
        }
    }

    private void SaveEmployeeCompOfffAccrualDetails(int EmployeeCompOffRequestId)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (DTP_WOP_HPDate.SelectedDate == null)
        {
            MessageBox("Please select From Date");
            return;
        }


        Hashtable ht = new Hashtable();
        ht.Add("EmployeeId", lbl_EmployeeId.Text);
        ht.Add("WOP_HPDate", Convert.ToDateTime(DTP_WOP_HPDate.SelectedDate).ToString("yyyy-MM-dd"));
        // FromDate is the selected day as yyyy-MM-dd, and todate is the first of that month; a
        // date on the 17th of a month gives a todate on the 1st of the same month.
        string FromDate = Convert.ToDateTime(ht["WOP_HPDate"]).ToString("yyyy-MM-dd");
        string todate = Convert.ToDateTime(FromDate).ToString("yyyy-MM") + "-01";
        

        string EmployeeId = ht["EmployeeId"].ToString();
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // The filter matches the employee and the exact selected day, with the date written
        // between # delimiters.
        string whereCond = "Employees.EmployeeId=" + EmployeeId + " and AttendanceDate=#" + FromDate + "#";
        // The query window runs from the first of the selected month to one month after today.
        DataTable dtExportRecords = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", whereCond, 0, todate, DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd"), "", "");
        if (dtExportRecords.Rows.Count == 0)
        {
            MessageBox("No Attendance Records Found between these days.");
            return;
        }
        // Finds the row for the exact day again in the returned table; FirstOrDefault yields null
        // when no row matches.
        DataRow dr = dtExportRecords.Select("AttendanceDate='"+ FromDate + "'").FirstOrDefault();
        double LeaveStatus = 0;

        if (dr != null)
        {
            LeaveStatus = Convert.ToDouble(dr["CompOff"]);
        }
        ht.Add("LeaveStatus", LeaveStatus);
        // Rejects a missing row and a CompOff value whose text is "0", so only a day with comp-off
        // credit can be saved.
        if (dr == null || dr["CompOff"].ToString() == "0")
        {
            MessageBox("Either Employee is not present or Not a Holiday/WeeklyOff on that Day.");
            return;
        }

        // IsApproved is sent as 1 or 0, and ApprovedBy is the logged-in user's login name only
        // when approved; txt_ApprovedBy is not read here.
        if (chk_IsApproved.Checked)
        {
            ht.Add("IsApproved", Convert.ToInt16(true));
            ht.Add("ApprovedBy", objSystemUser.LoginName);
        }
        else
        {
            ht.Add("IsApproved", Convert.ToInt16(false));
            ht.Add("ApprovedBy", "");
        }
        // Remarks and Reason are always sent empty; txt_Remarks is not read when saving.
        ht.Add("Remarks", "");
        ht.Add("LastModifiedBy", objSystemUser.LoginName);
        ht.Add("Reason", ""); 

        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string ErrMsg = objEmployeeLeaveEntryDAL.AssignEmployeeCompOffRequest(ht,EmployeeCompOffRequestId, "");
        // Newlines become HTML line breaks so a multi-line message reads correctly in the alert.
        ErrMsg = ErrMsg.Replace(Environment.NewLine, ".</br>");
        // Success is judged by a case-insensitive "success" substring in the returned message.
        if (!ErrMsg.ToLower().Contains("success"))
        {
            MessageBox(ErrMsg);
            return;
        }

        ClientScript.RegisterStartupScript(
                this.GetType(), "script", "CloseAndRebind();", true);
    }

    /// <summary>
    /// Copies the stored request into the controls and keeps the employee id in lbl_EmployeeId for
    /// the later save.
    /// </summary>
    private void LoadEmployeeCompOffAccrualDetails(string EmployeeCompOffRequestId)
    {
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        EmployeeCompOffRequest objEmployeeCompOffRequest = objEmployeeLeaveEntryDAL.GetEmployeeCompOffRequestDetails(Convert.ToInt32(EmployeeCompOffRequestId));

        txt_EmployeeName.Text = objEmployeeCompOffRequest.EmployeeName + "(" + objEmployeeCompOffRequest.EmployeeCode + ")";
        DTP_WOP_HPDate.SelectedDate = Convert.ToDateTime(objEmployeeCompOffRequest.WOP_HPDate);
        chk_IsApproved.Checked = false;
        // Only an IsApproved value of exactly 1 ticks the box.
        if (objEmployeeCompOffRequest.IsApproved == 1)
        {
            chk_IsApproved.Checked = true;
        }
        txt_ApprovedBy.Text = objEmployeeCompOffRequest.ApprovedBy;
        lbl_EmployeeId.Text = objEmployeeCompOffRequest.EmployeeId.ToString();
        txt_Remarks.Text = objEmployeeCompOffRequest.Remarks;
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // An unapproved request shows the current user as the default approver.
        if (!chk_IsApproved.Checked)
        {
            txt_ApprovedBy.Text = objSystemUser.LoginName;
        }
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Save Employee Com Off Accrual Details", "");
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // A missing query parameter converts to 0.
        SaveEmployeeCompOfffAccrualDetails(Convert.ToInt32(Request.QueryString["EmployeeCompOffRequestId"]));
    }
}
