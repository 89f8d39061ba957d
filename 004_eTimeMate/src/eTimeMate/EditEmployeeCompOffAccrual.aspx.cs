/*
 * Backs a pop-up form that edits one employee's comp-off request, identified by the
 * EmployeeCompOffRequestId query string value. On first load, a nonzero ID fills the form from
 * EmployeeLeaveEntryDAL. On save, the chosen date is checked against that employee's attendance
 * logs, and the CompOff value found there becomes LeaveStatus. That value, the approval state and
 * audit fields go into a Hashtable for AssignEmployeeCompOffRequest. Success closes the window
 * through the client CloseAndRebind script, and any other result is shown in an alert.
 */
namespace eTimeMate
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Linq;
    using System.Web.Profile;
    using eTimeMate_Library.ClassObj;
    using eTimeMate_Library.Data_Access_Layler;

    public partial class EditEmployeeCompOffAccrual : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are static, so one value is shared by every request and user of this page
        /// in the application.
        /// </summary>
        private static MasterDetail objMasterSettingsDetail;
        private string PreviousEmployeeCodeInDevive = "";
        private static string oldFromDate;

        protected DefaultProfile Profile
        {
            get { return Context.Profile as DefaultProfile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // An ID of 0 leaves the form blank, and the load runs only on the first request so
                // that postbacks keep the user's edits.
                if (!Request.QueryString["EmployeeCompOffRequestId"].Equals("0"))
                {
                    LoadEmployeeCompOffAccrualDetails(Request.QueryString["EmployeeCompOffRequestId"].ToString());
                }
            }
        }

        private void SaveEmployeeCompOfffAccrualDetails(int EmployeeCompOffRequestId)
        {
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // The save stops before touching the data layer when no date is picked.
            if (DTP_WOP_HPDate.SelectedDate == null)
            {
                MessageBox("Please select From Date");
                return;
            }

            Hashtable htinputs = new Hashtable();
            htinputs.Add("EmployeeId", lbl_EmployeeId.Text);
            htinputs.Add("WOP_HPDate", Convert.ToDateTime(DTP_WOP_HPDate.SelectedDate.Value).ToString("yyyy-MM-dd"));

            var FromDate = Convert.ToDateTime((string)htinputs["WOP_HPDate"]).ToString("yyyy-MM-dd");
            // Cuts the date to its year and month and appends -01, so the 15th of a month becomes
            // the first of that same month, which starts the log query range.
            var MonthBeginDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM") + "-01";
            var EmployeeId = (string)htinputs["EmployeeId"];

            DataGridDAL objGridDal = new DataGridDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string whereclause = "Employees.EmployeeId=" + EmployeeId + " and AttendanceDate=#" + FromDate + "#";
            // The query range runs from that month start to one month after today, and the where
            // clause narrows it to this employee on the picked date.
            DataTable dtResult = objGridDal.getDataGridRecordsWithMaxRecords("AttendanceLogs", whereclause, 0, MonthBeginDate, DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd"), "", "");
            if (dtResult.Rows.Count == 0)
            {
                MessageBox("No Attendance Records Found between these days.");
                return;
            }
            // Looks up the row for the exact date string. CompOff is read only when a row exists,
            // otherwise LeaveStatus stays 0.
            var dr = dtResult.Select("AttendanceDate='" + FromDate + "'").FirstOrDefault();
            var CompOffValue = (double)0;
            if (dr != null) { CompOffValue = Convert.ToDouble(dr["CompOff"]); }

            htinputs.Add("LeaveStatus", CompOffValue);

            // Having no row for that date, or a CompOff text of 0, rejects the save, so only days
            // that have a comp-off value are stored.
            if (dr == null || dr["CompOff"].ToString() == "0")
            {
                MessageBox("Either Employee is not present or Not a Holiday/WeeklyOff on that Day.");
                return;
            }

            // When approved, the current login is recorded as approver as 1. Otherwise IsApproved
            // is stored as 0 with an empty approver.
            if (chk_IsApproved.Checked == true)
            {
                htinputs.Add("IsApproved", Convert.ToInt16(true));
                htinputs.Add("ApprovedBy", objSystemUser.LoginName);
            }
            else
            {
                htinputs.Add("IsApproved", Convert.ToInt16(false));
                htinputs.Add("ApprovedBy", "");
            }

            htinputs.Add("Remarks", "");
            htinputs.Add("LastModifiedBy", objSystemUser.LoginName);
            htinputs.Add("Reason","");

            EmployeeLeaveEntryDAL objLE = new EmployeeLeaveEntryDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string result = objLE.AssignEmployeeCompOffRequest(htinputs, EmployeeCompOffRequestId,"");
            // Line breaks in the DAL message become HTML breaks so a multi-line result shows line
            // by line in the alert. The success test ignores case.
            result = result.Replace(Environment.NewLine, ".</br>");
            if (result.ToLower().Contains("success") == false)
            {
                this.MessageBox(result);
                return;
            }

            // The startup script runs when the page renders after this postback, letting the
            // client close the dialog and refresh the list.
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }

        private void LoadEmployeeCompOffAccrualDetails(string EmployeeCompOffRequestId)
        {
            EmployeeLeaveEntryDAL objLE = new EmployeeLeaveEntryDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            var objTran = objLE.GetEmployeeCompOffRequestDetails(Convert.ToInt32(EmployeeCompOffRequestId));

            // The name box shows the name with the code in parentheses, for example Name(Code).
            txt_EmployeeName.Text = objTran.EmployeeName + "(" + objTran.EmployeeCode + ")";
            DTP_WOP_HPDate.SelectedDate = Convert.ToDateTime(objTran.WOP_HPDate);
            txt_ApprovedBy.Text = objTran.ApprovedBy;
            lbl_EmployeeId.Text = objTran.EmployeeId.ToString();

            chk_IsApproved.Checked = false;
            if (objTran.IsApproved == 1) { chk_IsApproved.Checked = true; }

            txt_Remarks.Text = objTran.Remarks;

            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // For an unapproved request, the approver box is prefilled with the current login, the
            // name that a save with the box checked would record.
            if (chk_IsApproved.Checked == false)
            {
                txt_ApprovedBy.Text = objSystemUser.LoginName;
            }
        }

        private void MessageBox(string str)
        {
            this.RadWindowManager1.RadAlert(str, 400, 40, "Save Employee Com Off Accrual Details", "");
        }

        protected void btn_Save_OnClick(object sender, EventArgs e)
        {
            SaveEmployeeCompOfffAccrualDetails(Convert.ToInt32(Request.QueryString["EmployeeCompOffRequestId"]));
        }
    }
}
