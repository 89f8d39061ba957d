/*
 * Lets a user edit one existing outdoor-duty (OD) special entry for an employee, identified by the
 * EmployeeSpecialEntryId query-string value. On the first request Page_Load passes that id to
 * LoadEmployeeODDetails, which fills the form from the stored entry. The Save button sends the
 * same id to SaveEmployeeODDetails. That method validates the form, checks the attendance lock,
 * builds a Hashtable of columns and hands it to
 * EmployeeSpecialEntryDAL.AssignEmployeeSpecialEntry. When the save is not rejected for a lock, it
 * asks the client page to close and rebind its caller. Every validation failure is shown through
 * MessageBox as a Telerik RadAlert, and the save stops there.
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

public partial class EditEmployeeODEntry : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private string PreviousEmployeeCodeInDevive = "";
    private static MasterDetail objMasterSettingsDetail = null;
    private static string oldFromDate;
    private static string oldToDate;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading happens only on the first GET, so a postback from Save keeps the values the user
        // edited instead of reloading the stored record over them.
        if (!IsPostBack)
        {
            // An id of "0" leaves the form empty.
            if (!Request.QueryString["EmployeeSpecialEntryId"].Equals("0"))
            {
                LoadEmployeeODDetails(Request.QueryString["EmployeeSpecialEntryId"].ToString());
            }
        }
    }

    private void SaveEmployeeODDetails(int EmployeeSpecialEntryId)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        if (DTP_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date");
            return;
        }
        if (DTP_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date");
            return;
        }
        // Begin and end times are required only for OD types other than "Out of Station", which
        // can span whole days without a time range.
        if (dtp_BeginTime.SelectedDate == null && drp_OutDoorType.Text != "Out of Station")
        {
            MessageBox("Please select BeginTime");
            return;
        }
        if (Dtp_EndTime.SelectedDate == null && drp_OutDoorType.Text != "Out of Station")
        {
            MessageBox("Please select EndTime");
            return;
        }
        if (string.IsNullOrWhiteSpace(txt_Remarks.Text))
        {
            MessageBox("Please Enter Remarks.");
            return;
        }
        if (DTP_FromDate.SelectedDate > DTP_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate");
            return;
        }

        // When the lock is on, no entry may start on or before the most recent lock-day date.
        SettingsDAL spd = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        int day =spd.GetAttendanceLockOnDay();
        bool IsLockAttendance = spd.IsLockAttendance();
        if (IsLockAttendance)
        {
            DateTime LockDate = DateTime.MinValue;
            // Example with lock day 10: on 15 March LockDate is 10 March, and on 5 March it is 10
            // February. A From Date on or before that date is rejected.
            if (DateTime.Now.Day >= day)
            {
                // This branch runs only when day is no greater than today's day of month, so the
                // date built from the string always exists in the current month.
                LockDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + day);
            }
            else
            {
                DateTime PreviousMonth = DateTime.Now.AddMonths(-1);
                // Math.Min clamps the lock day to the previous month's length, so lock day 31
                // checked in early March gives 28 or 29 February.
                LockDate = new DateTime(PreviousMonth.Year, PreviousMonth.Month, Math.Min(day, DateTime.DaysInMonth(PreviousMonth.Year, PreviousMonth.Month)));
            }
            if (DTP_FromDate.SelectedDate <= LockDate)
            {
                MessageBox("Attendance has been locked for this Month.");
                return;
            }
        }
        // The duration is the whole-minute difference between the two time pickers, for example
        // 09:00 to 13:30 gives 270. It is 0 when either picker is empty, and that value is
        // accepted only for "Out of Station".
        double duration = (dtp_BeginTime.SelectedDate.HasValue && Dtp_EndTime.SelectedDate.HasValue) ? CommonFunction.DateDiff(DateInterval.Minute, dtp_BeginTime.SelectedDate.Value, Dtp_EndTime.SelectedDate.Value) : 0;
        
        if (duration == 0 && drp_OutDoorType.Text!= "Out of Station")
        {
            MessageBox("Duration between BeginTime and EndTime should not be 0.");
            return;
        }
        string ErrMsg = string.Empty;
        Hashtable objInputs = new Hashtable();

        EmployeeSpecialEntryDAL employeeSpecialEntryDAL = new EmployeeSpecialEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DateTime startDate = DTP_FromDate.SelectedDate.Value;
        DateTime endDate = DTP_ToDate.SelectedDate.Value;
        // The stored entry is read again only to keep its original AppliedDate, cut to minute
        // precision, so an edit never changes when the entry was applied for.
        EmployeeSpecialEntry employeeSpecialEntry = employeeSpecialEntryDAL.GetEmployeeSpecialEntryDetails(EmployeeSpecialEntryId);
        string EntryDate = Convert.ToDateTime(employeeSpecialEntry.AppliedDate).ToString("yyyy-MM-dd HH:mm");
        objInputs = new Hashtable();
        objInputs.Add("EmployeeSpecialEntryId", EmployeeSpecialEntryId);
        // An empty time picker is sent as TimeSpan.Zero, which formats as "00:00:00".
        objInputs.Add("BeginTime", Convert.ToString(dtp_BeginTime.SelectedTime ?? TimeSpan.Zero));
        objInputs.Add("EndTime", Convert.ToString(Dtp_EndTime.SelectedTime ?? TimeSpan.Zero));
        objInputs.Add("Duration", duration.ToString());
        objInputs.Add("EmployeeId", lbl_EmployeeId.Text);
        objInputs.Add("SpecialEntryDate", startDate.ToString("yyyy-MM-dd"));
        objInputs.Add("ToDate", endDate.ToString("yyyy-MM-dd"));

        objInputs.Add("IsApproved", Convert.ToInt32(chk_IsApproved.Checked));
        // ApprovedBy is stored only while the approval box is ticked, and an empty string is sent
        // otherwise.
        objInputs.Add("ApprovedBy", chk_IsApproved.Checked ? txt_ApprovedBy.Text.Trim() : "");
        objInputs.Add("Remarks", txt_Remarks.Text);
        objInputs.Add("LastModifiedBy", objSystemUser.LoginName);
        objInputs.Add("ApplicableSession", drp_Session.SelectedItem.Value);
        objInputs.Add("OutDoorType", drp_OutDoorType.Text);
        objInputs.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

        objInputs.Add("AppliedDate", Convert.ToDateTime(EntryDate).ToString("yyyy-MM-dd HH:mm"));

        employeeSpecialEntryDAL = new EmployeeSpecialEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The DAL returns a message string. Only a message containing "been locked" is shown and
        // keeps the window open; any other result falls through to closing the window.
        ErrMsg = employeeSpecialEntryDAL.AssignEmployeeSpecialEntry(objInputs, ErrMsg);

        if (ErrMsg.Contains("been locked"))
        {
            MessageBox(ErrMsg);
            return;
        }

        // This registers a startup call to the client function CloseAndRebind, which runs after
        // the response loads.
        ClientScript.RegisterStartupScript(
                this.GetType(), "script", "CloseAndRebind();", true);
    }

    /// <summary>
    /// Fills every form control from the stored entry. It also records the original begin and end
    /// times in ViewState and the original dates in hidden fields and static fields.
    /// </summary>
    private void LoadEmployeeODDetails(string EmployeeSpecialEntryId)
    {
        EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        EmployeeSpecialEntry objEmployeeSpecialEntry = objEmployeeSpecialEntryDAL.GetEmployeeSpecialEntryDetails(Convert.ToInt32(EmployeeSpecialEntryId));

        txt_EmployeeName.Text = objEmployeeSpecialEntry.EmployeeName + "(" + objEmployeeSpecialEntry.EmployeeCode + ")";
        DTP_FromDate.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.SpecialEntryDate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.ToDate);
        dtp_BeginTime.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.BeginTime);
        Dtp_EndTime.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.EndTime);
        chk_IsApproved.Checked = Convert.ToBoolean(objEmployeeSpecialEntry.IsApproved);
        txt_ApprovedBy.Text = objEmployeeSpecialEntry.ApprovedBy;
        lbl_EmployeeId.Text = objEmployeeSpecialEntry.EmployeeId.ToString();
        txt_Remarks.Text = objEmployeeSpecialEntry.Remarks;
        drp_Session.SelectedValue = objEmployeeSpecialEntry.ApplicableSession;
        drp_OutDoorType.SelectedValue = objEmployeeSpecialEntry.OutDoorType;
        // The device code and the original HH:mm times go into ViewState, so they survive
        // postbacks for this page instance.
        this.ViewState["EmployeeCodeInDevice"] = objEmployeeSpecialEntry.EmployeeCodeInDevice;
        this.ViewState["OldBeginTime"] = dtp_BeginTime.SelectedDate.Value.ToString("HH:mm");
        this.ViewState["OldEndTime"] = Dtp_EndTime.SelectedDate.Value.ToString("HH:mm");
        hdn_OldFromDate.Value = DTP_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        hdn_OldToDate.Value = DTP_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        oldFromDate = hdn_OldFromDate.Value;
        oldToDate = hdn_OldToDate.Value;
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // For an entry that is not yet approved, the current user's login is proposed as approver.
        // Ticking the box and saving then records that user.
        if (!chk_IsApproved.Checked)
        {
            txt_ApprovedBy.Text = objSystemUser.LoginName;
        }
    }

    /// <summary>
    /// Shows a fixed-size 400x40 Telerik alert titled for this page.
    /// </summary>
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Save Employee OD Details", "");
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveEmployeeODDetails(Convert.ToInt32(Request.QueryString["EmployeeSpecialEntryId"]));
    }
}
