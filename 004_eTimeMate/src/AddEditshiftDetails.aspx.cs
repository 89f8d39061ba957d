/*
 * Code-behind for a page that creates or edits one shift definition. On the first request it reads
 * ShiftId from the query string. Unless that is "0", it loads the stored shift through
 * ShiftDAL.GetShiftDetails and copies each field into the controls, then fills the company list.
 * When Save is clicked, SaveShiftDetails checks the inputs for the chosen schedule type and, for
 * static shifts, computes the durations. It then packs every field into a Hashtable and hands it
 * with a row filter to ShiftDAL.AddorEditShift. On success it asks the browser to run
 * CloseAndRebind; otherwise the DAL's message is shown in a RadAlert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using Telerik.Web.UI;
using System.Collections;
using ClassObj = eTimeMate_Library.ClassObj;

public partial class AddEditshiftDetails : System.Web.UI.Page
{
    private string PreviousEmployeeCodeInDevive = string.Empty;
    private static eTimeMate_Library.ClassObj.MasterDetail objMasterSettingsDetail;

    private static string oldFromDate;
    private static string oldToDate;

    /// <summary>
    /// The loading runs only on the first GET, not on postbacks. Otherwise the Save click's
    /// postback would overwrite the user's edits with the stored values before btn_Save_OnClick
    /// reads them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // A ShiftId of "0" means a new shift, so the controls keep their markup defaults. Any
            // other value is passed as a string and converted to int inside LoadShiftDetails. The
            // shift fields are set before LoadCompany fills drp_Company.
            if (!Request.QueryString["ShiftId"].Equals("0"))
            {
                LoadShiftDetails(Request.QueryString["ShiftId"].ToString());
            }
            LoadCompany();
        }
    }
    private void LoadCompany()
    {
        // The data-access object is built from the SystemUser kept in session, the same way the
        // ShiftDAL instances below are built.
        eTimeMate_Library.Data_Access_Layler.ListDAL objlist = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, (System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser));
        objlist.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }
    /// <summary>
    /// Validates, gathers and saves the form. Every validation failure shows an alert and returns
    /// before anything reaches the DAL, so a rejected save leaves the database untouched and the
    /// window open.
    /// </summary>
    private void SaveShiftDetails(int ShiftId)
    {
        ClassObj.SystemUser objsysuser = Session["objSystemUser"] as ClassObj.SystemUser;
        // Durations are in minutes and stay 0 for a flexible schedule or an unchecked break, so
        // those cases save zeros.
        double shiftduration = 0;
        double breakduration = 0;
        double Break2duration=0;
        string whr = "";
        // For 0 the filter stays empty; otherwise it becomes, for example, " ShiftId=12".
        // AddorEditShift receives it as its second argument.
        if (ShiftId != 0)
        {
            whr = " ShiftId=" + Convert.ToString(ShiftId);
        }
        Hashtable hstbl;
        string Message;
        eTimeMate_Library.Data_Access_Layler.ShiftDAL objShiftDAL;
        string resultMessage;
        // Static schedules are checked in this order: break 1, break 2, partial day, then the
        // shift's own begin and end. Only the first missing pair is reported.
        if (rbtn_ShiftScheduleStatic.Checked)
        {
            if (chk_IsBreak1.Checked)
            {
                if (dtp_Break1BeginTime.SelectedDate == null || dtp_Break1EndTime.SelectedDate == null)
                {
                    MessageBox("Break1 BeginTime and EndTime Cannot be blank.", "Failure");
                    return;
                }
            }
            if (chk_IsBreak2.Checked)
            {
                if (dtp_Break2BeginTime.SelectedDate == null || dtp_Break2EndTime.SelectedDate == null)
                {
                    MessageBox("Break2 BeginTime and EndTime Cannot be blank.", "Failure");
                    return;
                }
            }
            if (chk_PartialDayOn.Checked)
            {
                if (dtp_PartialDayBeginTime.SelectedDate == null || dtp_PartialDayEndTime.SelectedDate == null)
                {
                    MessageBox("PartialDay BeginTime and EndTime Cannot be blank.", "Failure");
                    return;
                }
            }
            if (dtp_BeginTime.SelectedDate == null || Dtp_EndTime.SelectedDate == null)
            {
                MessageBox("Shift BeginTime and EndTime Cannot be blank.", "Failure");
                return;
            }

            // A begin time later than the end time is treated as an overnight shift, so the end is
            // moved to the next day before DateDiff runs. For example, 22:00 to 06:00 is measured
            // as 22:00 to 06:00 next day, 480 minutes rather than a negative span.
            if (dtp_BeginTime.SelectedDate > Dtp_EndTime.SelectedDate)
            {
                shiftduration = eTimeMate_Library.CommonFunction.DateDiff(DateInterval.Minute, dtp_BeginTime.SelectedDate.Value, Dtp_EndTime.SelectedDate.Value.AddDays(1));
                // An overnight shift also needs Punch End After checked with a non-empty, non-"0"
                // value. Otherwise the save is rejected even though the duration was already
                // computed.
                if (!chk_PunchEndAfter.Checked || mtxt_PunchEndAfter.Text == "0" || mtxt_PunchEndAfter.Text == "")
                {
                    MessageBox("If Shift Begin Time is greater than Shift End Time then Punch End After should be selected and greater than 0", "Failure");
                    return;
                }
            }
            else
            {
                shiftduration = eTimeMate_Library.CommonFunction.DateDiff(DateInterval.Minute, dtp_BeginTime.SelectedDate.Value, Dtp_EndTime.SelectedDate.Value);
            }

            if (chk_IsBreak1.Checked)
            {
                // Breaks use the same midnight wrap. A break from 23:30 to 00:15 is measured into
                // the next day, giving 45 minutes.
                if (dtp_Break1BeginTime.SelectedDate > dtp_Break1EndTime.SelectedDate)
                {
                    breakduration = eTimeMate_Library.CommonFunction.DateDiff(DateInterval.Minute, dtp_Break1BeginTime.SelectedDate.Value, dtp_Break1EndTime.SelectedDate.Value.AddDays(1));
                }
                else
                {
                    breakduration = eTimeMate_Library.CommonFunction.DateDiff(DateInterval.Minute, dtp_Break1BeginTime.SelectedDate.Value, dtp_Break1EndTime.SelectedDate.Value);
                }
            }

            if (chk_IsBreak2.Checked)
            {
                if (dtp_Break2BeginTime.SelectedDate > dtp_Break2EndTime.SelectedDate)
                {
                    Break2duration = eTimeMate_Library.CommonFunction.DateDiff(DateInterval.Minute, dtp_Break2BeginTime.SelectedDate.Value, dtp_Break2EndTime.SelectedDate.Value.AddDays(1));
                }
                else
                {
                    Break2duration = eTimeMate_Library.CommonFunction.DateDiff(DateInterval.Minute, dtp_Break2BeginTime.SelectedDate.Value, dtp_Break2EndTime.SelectedDate.Value);
                }
            }
        }
        else
        {
            // Flexible schedules only need both duration boxes to be non-blank. Times and breaks
            // are not checked, and their saved durations stay 0.
            if (string.IsNullOrWhiteSpace(txt_Shiftduration.Text) == true)
            {
                MessageBox("Please enter Flexible Shift Duration.", "Failure");
                return;
            }
            if (string.IsNullOrWhiteSpace(txt_BreakDuration.Text) == true)
            {
                MessageBox("Please enter Flexible Shift Break Duration.", "Failure");
                return;
            }
        }
            
        // Each key is a field name passed to AddorEditShift. ShiftId is included for both new and
        // existing shifts.
        hstbl = new Hashtable();
        hstbl.Add("ShiftId", ShiftId);
        hstbl.Add("ShiftName", txt_ShiftName.Text.Trim());
        hstbl.Add("ShiftCode", txt_ShiftCode.Text.Trim());
        // These are nested conditionals. A static schedule with a picked time saves it as 24-hour
        // "HH:mm", so 2:05 PM becomes "14:05". A flexible schedule or an empty picker saves
        // "00:00".
        hstbl.Add("BeginTime", rbtn_ShiftScheduleStatic.Checked ? !dtp_BeginTime.SelectedDate.HasValue ? "00:00" : dtp_BeginTime.SelectedDate.Value.ToString("HH:mm") : "00:00");
        hstbl.Add("EndTime", rbtn_ShiftScheduleStatic.Checked ? !Dtp_EndTime.SelectedDate.HasValue ? "00:00" : Dtp_EndTime.SelectedDate.Value.ToString("HH:mm") : "00:00");
        hstbl.Add("companyId", drp_Company.SelectedValue.ToString());
        // Checkbox states are stored as 0 or 1 through Convert.ToInt32 on a bool.
        hstbl.Add("Break1", Convert.ToInt32(chk_IsBreak1.Checked));
        hstbl.Add("Break2", Convert.ToInt32(chk_IsBreak2.Checked));
        // Break times are written only when their break checkbox is on. An unchecked break saves
        // "00:00" whatever the pickers still hold.
        hstbl.Add("Break1BeginTime", chk_IsBreak1.Checked == false ? "00:00" : !dtp_Break1BeginTime.SelectedDate.HasValue ? "00:00" : dtp_Break1BeginTime.SelectedDate.Value.ToString("HH:mm"));
        hstbl.Add("Break1EndTime", chk_IsBreak1.Checked == false ? "00:00" : !dtp_Break1EndTime.SelectedDate.HasValue ? "00:00" : dtp_Break1EndTime.SelectedDate.Value.ToString("HH:mm"));
        hstbl.Add("Break2BeginTime", chk_IsBreak2.Checked == false ? "00:00" : !dtp_Break2BeginTime.SelectedDate.HasValue ? "00:00" : dtp_Break2BeginTime.SelectedDate.Value.ToString("HH:mm"));
        hstbl.Add("Break2EndTime", chk_IsBreak2.Checked == false ? "00:00" : !dtp_Break2EndTime.SelectedDate.HasValue ? "00:00" : dtp_Break2EndTime.SelectedDate.Value.ToString("HH:mm"));
        hstbl.Add("ShiftDuration", shiftduration);
        hstbl.Add("Break1Duration", breakduration);
        hstbl.Add("Break2Duration", Break2duration);
        hstbl.Add("ShiftType", "Shift");
        // Punch windows and grace time parse their text box only when the matching checkbox is on;
        // otherwise 0 is saved.
        hstbl.Add("PunchBeginDuration", chk_PunchBeginBefore.Checked == false ? 0 : Convert.ToInt32(mtxt_PunchBeginBefore.Text));
        hstbl.Add("PunchEndDuration", chk_PunchEndAfter.Checked == false ? 0 : Convert.ToInt32(mtxt_PunchEndAfter.Text));
        hstbl.Add("IsPunchBeginDuration", Convert.ToInt32(chk_PunchBeginBefore.Checked));
        hstbl.Add("IsPunchEndDuration", Convert.ToInt32(chk_PunchEndAfter.Checked));
        hstbl.Add("IsGraceTimeApplicable", Convert.ToInt32(chk_GraceTime.Checked));
        hstbl.Add("GraceTime", chk_GraceTime.Checked == false ? 0 : Convert.ToInt32(mtxt_GraceTime.Text));
        hstbl.Add("IsPartialDayApplicable", Convert.ToInt32(chk_PartialDayOn.Checked));
        // The partial-day choice is saved from the dropdown text even when partial day is
        // unchecked. Only its begin and end times fall back to "00:00".
        hstbl.Add("PartialDay", drp_PartialDayOn.Text);
        hstbl.Add("PartialDayBeginTime", chk_PartialDayOn.Checked == false ? "00:00" : !dtp_PartialDayBeginTime.SelectedDate.HasValue ? "00:00" : dtp_PartialDayBeginTime.SelectedDate.Value.ToString("HH:mm"));
        hstbl.Add("PartialDayEndTime", chk_PartialDayOn.Checked == false ? "00:00" : !dtp_PartialDayEndTime.SelectedDate.HasValue ? "00:00" : dtp_PartialDayEndTime.SelectedDate.Value.ToString("HH:mm"));
        // The half-day, half-early and three-fourth-early times follow the same pattern: a checked
        // box with a picked time saves "HH:mm"; anything else saves "00:00".
        hstbl.Add("MarkHalfDayTime", chk_IsMarkHalfDayTime.Checked ? dtp_MarkHalfDayTime.SelectedDate.HasValue ? dtp_MarkHalfDayTime.SelectedDate.Value.ToString("HH:mm") : "00:00" : "00:00");
        hstbl.Add("IsMarkHalfDayTime", Convert.ToInt32(chk_IsMarkHalfDayTime.Checked));
        hstbl.Add("MarkHalfEarlyTime", chk_IsMarkHalfEarlyBy.Checked ? dtp_MarkHalfEarlyTime.SelectedDate.HasValue ? dtp_MarkHalfEarlyTime.SelectedDate.Value.ToString("HH:mm") : "00:00" : "00:00");
        hstbl.Add("IsMarkHalfEarlyBy", Convert.ToInt32(chk_IsMarkHalfEarlyBy.Checked));
        hstbl.Add("IsThirdFourthEarlyBy", Convert.ToInt32(chk_IsThirdFourthEarlyBy.Checked));
        hstbl.Add("MarkhirdFourthEarlyByDayTime", chk_IsThirdFourthEarlyBy.Checked ? dtp_MarkhirdFourthEarlyByDayTime.SelectedDate.HasValue ? dtp_MarkhirdFourthEarlyByDayTime.SelectedDate.Value.ToString("HH:mm") : "00:00" : "00:00");
        // Anything other than the static radio being checked is saved as "Flexible". The flexible
        // durations go in as the raw text of their boxes only when the flexible radio is checked,
        // otherwise as the string "0".
        hstbl.Add("ShiftScheduleType", rbtn_ShiftScheduleStatic.Checked == false ? "Flexible" : "Static");
        hstbl.Add("FlexiShiftDuration", rbtn_ShiftScheduleFlexible.Checked == false ? "0" : txt_Shiftduration.Text);
        hstbl.Add("FlexiShiftBreakDuration", rbtn_ShiftScheduleFlexible.Checked == false ? "0" : txt_BreakDuration.Text);
        hstbl.Add("IsFlexiShiftEndNextDay", Convert.ToInt32(chk_IsFlexiShiftEndNextDay.Checked));
        hstbl.Add("FlexiShiftNextDayEndTime", chk_IsFlexiShiftEndNextDay.Checked ? dtp_FlexiShiftNextDayEndTime.SelectedDate.HasValue ? dtp_FlexiShiftNextDayEndTime.SelectedDate.Value.ToString("HH:mm") : "00:00" : "00:00");
        // HalfDayStartFrom has no enabling checkbox. It is saved whenever the picker holds a
        // value, and as "00:00" when it is empty.
        if (dtp_HalfDayStartFrom.SelectedDate != null)
            hstbl.Add("HalfDayStartFrom", dtp_HalfDayStartFrom.SelectedDate.Value.ToString("HH:mm"));
        else
            hstbl.Add("HalfDayStartFrom", "00:00");
            
        // A blank half-day grace time becomes 0. Other text is parsed as a whole number of minutes
        // or units.
        hstbl.Add("HalfDayGraceTime", txt_HalfDayGraceTime.Text.Trim() == String.Empty ? 0 : Convert.ToInt32(txt_HalfDayGraceTime.Text));

        // Message is reused as a builder for the day list. Each checked box appends its digit and
        // a comma, so boxes 1 and 3 give "1,3," and none gives "". The trailing comma leaves an
        // empty last item when LoadShiftDetails splits the string, and that item never matches a
        // digit.
        Message = "";
        if (chk_IsHalfDay_1.Checked) Message = Message + "1" + ",";
        if (chk_IsHalfDay_2.Checked) Message = Message + "2" + ",";
        if (chk_IsHalfDay_3.Checked) Message = Message + "3" + ",";
        if (chk_IsHalfDay_4.Checked) Message = Message + "4" + ",";
        if (chk_IsHalfDay_5.Checked) Message = Message + "5" + ",";
        hstbl.Add("HalfDayDays", Message);

        // The second partial-day block is built the same way as the first into HalfDay2Days. It
        // has no checks tied to its checkbox beyond the 0/1 flag.
        hstbl.Add("IsPartialDay2Applicable", Convert.ToInt32(chk_PartialDay2On.Checked));
        hstbl.Add("PartialDay2", drp_PartialDay2On.Text);
        Message = "";
        if (chk_IsHalfDay2_1.Checked) Message = Message + "1" + ",";
        if (chk_IsHalfDay2_2.Checked) Message = Message + "2" + ",";
        if (chk_IsHalfDay2_3.Checked) Message = Message + "3" + ",";
        if (chk_IsHalfDay2_4.Checked) Message = Message + "4" + ",";
        if (chk_IsHalfDay2_5.Checked) Message = Message + "5" + ",";
        hstbl.Add("HalfDay2Days", Message);
        // The break-1 punch windows and minimum duration are saved whenever their boxes are
        // non-blank, independent of chk_IsBreak1.
        hstbl.Add("Break1PunchBeginBefore", txt_Break1PunchBeginBefore.Text.Trim() == String.Empty ? 0 : Convert.ToInt32(txt_Break1PunchBeginBefore.Text));
        hstbl.Add("Break1PunchEndAfter", txt_Break1PunchEndAfter.Text.Trim() == String.Empty ? 0 : Convert.ToInt32(txt_Break1PunchEndAfter.Text));
        hstbl.Add("MinBreak1Duration", txt_MinBreak1Duration.Text.Trim() == String.Empty ? 0 : Convert.ToInt32(txt_MinBreak1Duration.Text));
        // RecordStatus is always sent as "1" from this page.
        hstbl.Add("RecordStatus", "1");

        objShiftDAL = new eTimeMate_Library.Data_Access_Layler.ShiftDAL(null, (System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser));
        // Success is detected by a case-insensitive search for "success" in the returned text. Any
        // other text is shown as a failure and the save path ends there.
        resultMessage = objShiftDAL.AddorEditShift(hstbl, whr);
        if (!resultMessage.ToLower().Contains("success"))
        {
            MessageBox(resultMessage, "Failure");
            return;
        }
        // Registers a startup call to the client function CloseAndRebind, which runs when the
        // postback response loads in the browser.
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }
    /// <summary>
    /// Fetches the shift by numeric id with an empty filter and copies its fields into the
    /// controls. Time fields are strings turned into DateTime values with Convert.ToDateTime, so a
    /// time-only value such as "14:05" becomes today's date at 14:05, and the pickers show only the
    /// time.
    /// </summary>
    private void LoadShiftDetails(string ShiftId)
    {
        eTimeMate_Library.Data_Access_Layler.ShiftDAL objShiftDAL;
        eTimeMate_Library.ClassObj.Shift objShift;
        objShiftDAL = new eTimeMate_Library.Data_Access_Layler.ShiftDAL(null, (System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser));
        objShift = objShiftDAL.GetShiftDetails(Convert.ToInt32(ShiftId), "");

        txt_ShiftName.Text = objShift.ShiftName;
        txt_ShiftCode.Text = objShift.ShiftCode;
        // A shift whose code is exactly "GS" gets its name and code boxes disabled, so those two
        // values cannot be edited from this page.
        if (txt_ShiftCode.Text.Equals("GS"))
        {
            txt_ShiftName.Enabled = false;
            txt_ShiftCode.Enabled = false;
        }
        dtp_BeginTime.SelectedDate = Convert.ToDateTime(objShift.BeginTime);
        Dtp_EndTime.SelectedDate = Convert.ToDateTime(objShift.EndTime);
        drp_Company.Text = objShift.companyId.ToString();
        chk_IsBreak1.Checked = Convert.ToBoolean(objShift.Break1);
        chk_IsBreak2.Checked = Convert.ToBoolean(objShift.Break2);
        // Break pickers are filled even when the break is off. SaveShiftDetails ignores them in
        // that case and writes "00:00".
        dtp_Break1BeginTime.SelectedDate = Convert.ToDateTime(objShift.Break1BeginTime);
        dtp_Break1EndTime.SelectedDate = Convert.ToDateTime(objShift.Break1EndTime);
        dtp_Break2BeginTime.SelectedDate = Convert.ToDateTime(objShift.Break2BeginTime);
        dtp_Break2EndTime.SelectedDate = Convert.ToDateTime(objShift.Break2EndTime);
        mtxt_PunchBeginBefore.Text = objShift.PunchBeginDuration.ToString();
        chk_PunchBeginBefore.Checked = Convert.ToBoolean(objShift.IsPunchBeginDuration);
        mtxt_PunchEndAfter.Text = objShift.PunchEndDuration.ToString();
        chk_PunchEndAfter.Checked = Convert.ToBoolean(objShift.IsPunchEndDuration);
        chk_GraceTime.Checked = Convert.ToBoolean(objShift.IsGraceTimeApplicable);
        mtxt_GraceTime.Text = objShift.GraceTime;
        txt_Break1PunchBeginBefore.Text = objShift.Break1PunchBeginBefore.ToString();
        txt_Break1PunchEndAfter.Text = objShift.Break1PunchEndAfter.ToString();
        txt_MinBreak1Duration.Text = objShift.MinBreak1Duration.ToString();
        // An empty stored partial-day time falls back to the current time, so the picker always
        // holds a value. The same applies to FlexiShiftNextDayEndTime below.
        dtp_PartialDayBeginTime.SelectedDate = objShift.PartialDayBeginTime == "" ? System.DateTime.Now : Convert.ToDateTime(objShift.PartialDayBeginTime);
        dtp_PartialDayEndTime.SelectedDate = objShift.PartialDayEndTime == "" ? System.DateTime.Now : Convert.ToDateTime(objShift.PartialDayEndTime);
        chk_IsMarkHalfDayTime.Checked = Convert.ToBoolean(objShift.IsMarkHalfDayTime);
        dtp_MarkHalfDayTime.SelectedDate = Convert.ToDateTime(objShift.MarkHalfDayTime);
        chk_IsMarkHalfEarlyBy.Checked = Convert.ToBoolean(objShift.IsMarkHalfEarlyBy);
        dtp_MarkHalfEarlyTime.SelectedDate = Convert.ToDateTime(objShift.MarkHalfEarlyTime);
        chk_IsThirdFourthEarlyBy.Checked = Convert.ToBoolean(objShift.IsThirdFourthEarlyBy);
        dtp_MarkhirdFourthEarlyByDayTime.SelectedDate = Convert.ToDateTime(objShift.MarkhirdFourthEarlyByDayTime);
        dtp_HalfDayStartFrom.SelectedDate = Convert.ToDateTime(objShift.HalfDayStartFrom);

        txt_HalfDayGraceTime.Text = objShift.HalfDayGraceTime.ToString();
        chk_PartialDayOn.Checked = Convert.ToBoolean(objShift.IsPartialDayApplicable);
        drp_PartialDayOn.Text = objShift.PartialDay;
        // Each day box is checked when its digit appears as a whole item in the comma-split list,
        // so "1,3," checks boxes 1 and 3. Boxes are only set to true here, never cleared, and this
        // runs only on first load.
        if (Array.IndexOf<string>(objShift.HalfDaydays.Split(new char[] { ',' }), "1") >= 0) chk_IsHalfDay_1.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDaydays.Split(new char[] { ',' }), "2") >= 0) chk_IsHalfDay_2.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDaydays.Split(new char[] { ',' }), "3") >= 0) chk_IsHalfDay_3.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDaydays.Split(new char[] { ',' }), "4") >= 0) chk_IsHalfDay_4.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDaydays.Split(new char[] { ',' }), "5") >= 0) chk_IsHalfDay_5.Checked = true;
        chk_PartialDay2On.Checked = Convert.ToBoolean(objShift.IsPartialDay2Applicable);
        drp_PartialDay2On.Text = objShift.PartialDay2;
        if (Array.IndexOf<string>(objShift.HalfDay2Days.Split(new char[] { ',' }), "1") >= 0) chk_IsHalfDay2_1.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDay2Days.Split(new char[] { ',' }), "2") >= 0) chk_IsHalfDay2_2.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDay2Days.Split(new char[] { ',' }), "3") >= 0) chk_IsHalfDay2_3.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDay2Days.Split(new char[] { ',' }), "4") >= 0) chk_IsHalfDay2_4.Checked = true;
        if (Array.IndexOf<string>(objShift.HalfDay2Days.Split(new char[] { ',' }), "5") >= 0) chk_IsHalfDay2_5.Checked = true;
        txt_Shiftduration.Text = objShift.FlexiShiftDuration.ToString();
        txt_BreakDuration.Text = objShift.FlexiShiftBreakDuration.ToString();
        // Any stored type other than exactly "Static" selects the flexible radio button.
        if (objShift.ShiftScheduleType == "Static")
        {
            rbtn_ShiftScheduleStatic.Checked = true;
        }
        else
        {
            rbtn_ShiftScheduleFlexible.Checked = true;
        }
        dtp_FlexiShiftNextDayEndTime.SelectedDate = objShift.FlexiShiftNextDayEndTime == "" ? System.DateTime.Now : Convert.ToDateTime(objShift.FlexiShiftNextDayEndTime);
        chk_IsFlexiShiftEndNextDay.Checked = Convert.ToBoolean(objShift.IsFlexiShiftEndNextDay);
    }
    /// <summary>
    /// Shows a RadAlert of 400 by 40 titled "Shift Details". A message containing "Success"
    /// (case-sensitive) always gets the success image whatever icon was requested. "Failure" shows
    /// the alert without an image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "", "Images//success.png");
    }
    /// <summary>
    /// Reads the same ShiftId from the query string as Page_Load did, so an edit saves back to the
    /// row that was opened and "0" goes through the new-shift path.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveShiftDetails(Convert.ToInt32(Request.QueryString["ShiftId"]));
    }
}
