/*
 * Builds and saves a custom attendance report format. On the first request it fills many source
 * list boxes with field names: fixed employee fields, custom employee columns from the database,
 * monthly totals, one balance entry per leave type, day columns, and the work-duration table
 * columns grouped by name. When editing, it also reloads a saved format. Buttons copy the selected
 * source fields, wrapped in braces, into one of two target lists (report fields or report header),
 * add free text or "NewLine" entries, move an entry up or down, or delete entries. Saving joins
 * each target list with commas and sends both strings, the name and the monthly flag to the data
 * layer under the query-string id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;


namespace eTimeMate_Library.ML_Movement
{
    public partial class AddEditCustomizeAttendance : System.Web.UI.Page
    {
    

        protected void Page_Load(object sender, EventArgs e)
        {

            // Lists are filled only on the first request; later postbacks rely on the controls
            // keeping their items, and refilling them would duplicate sources and overwrite the
            // user's arrangement.
            if (!IsPostBack)
            {
                LoadList();
                // Any id other than the string "0" is treated as an existing format, and its saved
                // lists are loaded into the target lists after the sources are built.
                if (!Request.QueryString["CustomizeAttendanceReportId"].Equals("0"))
                {
                   LoadCustomizeAttendanceReportDetails(Convert.ToInt32(Request.QueryString["CustomizeAttendanceReportId"]));
                }
            }
        }

        private void LoadList()
        {

            // The typed tables are created only to read their column names; headers is a mutable
            // copy that is filtered and grouped below.
            Attendance.WorkDurationDataTable workDuration = new Attendance.WorkDurationDataTable();
            Attendance.DailyAttendanceDataTable dailyAttendance = new Attendance.DailyAttendanceDataTable();
            var headers = workDuration.Columns.Cast<DataColumn>().Select(dc => dc.ColumnName).ToList();
            // The leave type codes are used later to add one balance entry per code to the totals
            // list.
            LeaveTypeDAL objData = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            List<string> LeaveTypeCodes = objData.GetLeaveTypeCodes();
            Lst_EmployeeDetails.Items.Add("EmployeeCode");
            Lst_EmployeeDetails.Items.Add("EmployeeName");
            Lst_EmployeeDetails.Items.Add("Designation");
            Lst_EmployeeDetails.Items.Add("EmployementType");
            Lst_EmployeeDetails.Items.Add("Location");
            Lst_EmployeeDetails.Items.Add("Grade");
            Lst_EmployeeDetails.Items.Add("Team");
            Lst_EmployeeDetails.Items.Add("CategorySName");
            Lst_EmployeeDetails.Items.Add("CompanyFName");
            Lst_EmployeeDetails.Items.Add("CompanySName");
            Lst_EmployeeDetails.Items.Add("DepartmentSName");
            Lst_EmployeeDetails.Items.Add("VoterIdNo");
            Lst_EmployeeDetails.Items.Add("PANNo");
            Lst_EmployeeDetails.Items.Add("UIDNo");
            Lst_EmployeeDetails.Items.Add("DOJ");
            Lst_EmployeeDetails.Items.Add("DOC");
            Lst_EmployeeDetails.Items.Add("DOB");
            Lst_EmployeeDetails.Items.Add("DOR");
            Lst_EmployeeDetails.Items.Add("LocationCode");

            EmployeeDAL objEm = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // Custom employee columns are appended after the fixed employee fields, one entry per
            // row's COLUMN_NAME.
            DataTable EmployementCustomFields = objEm.GetEmployeeCustomFields("");
            foreach (DataRow drEmpCustomFields in EmployementCustomFields.Rows)
            {
              Lst_EmployeeDetails.Items.Add( drEmpCustomFields["COLUMN_NAME"].ToString());
            }
            lst_TotalCount.Items.Add("PresentCount");
            lst_TotalCount.Items.Add("AbsentCount");
            lst_TotalCount.Items.Add("HolidayCount");
            lst_TotalCount.Items.Add("HolidayPresentCount");
            lst_TotalCount.Items.Add("WeeklyOffCount");
            lst_TotalCount.Items.Add("WeeklyOffPresentCount");
            lst_TotalCount.Items.Add("PLLeaveCount");
            lst_TotalCount.Items.Add("CLLeaveCount");
            lst_TotalCount.Items.Add("SLLeaveCount");
            lst_TotalCount.Items.Add("OtherLeaveCount");
            lst_TotalCount.Items.Add("CoffCount");
            lst_TotalCount.Items.Add("RHOCount");
            lst_TotalCount.Items.Add("LateComingCount");
            lst_TotalCount.Items.Add("EarlyGoingCount");
            lst_TotalCount.Items.Add("TotalOTHours");
            lst_TotalCount.Items.Add("TotalOTMins");
            lst_TotalCount.Items.Add("TotalLateByMins");
            lst_TotalCount.Items.Add("TotalEarlyByMins");
            lst_TotalCount.Items.Add("DurationInMins");
            lst_TotalCount.Items.Add("TotalWorkDuration");
            lst_TotalCount.Items.Add("TotalDurationWithOTInMins");
            lst_TotalCount.Items.Add("TotalDurationWithOT");
            lst_TotalCount.Items.Add("TotalOT1Hours");
            lst_TotalCount.Items.Add("TotalOT2Hours");
            lst_TotalCount.Items.Add("TotalOT3Hours");
            lst_TotalCount.Items.Add("TotalLOPDays");
            lst_TotalCount.Items.Add("LoseOfPayCount");
            lst_TotalCount.Items.Add("PresentCountME");
            lst_TotalCount.Items.Add("HolidayCountME");
            lst_TotalCount.Items.Add("WeeklyOffCountME");
            lst_TotalCount.Items.Add("PayDays");
            lst_TotalCount.Items.Add("TotalLeaveCount");
            lst_TotalCount.Items.Add("TotalShortLeaveCount");
            lst_TotalCount.Items.Add("TotalLeaveCountWithOutShortLeave");
            lst_TotalCount.Items.Add("TotalAbsentLessWorkDurationCount");
            lst_TotalCount.Items.Add("AvrageHours");
            // Each leave code gets its own entry, for example a code "CL" becomes "CL - Balance".
            foreach (var item in LeaveTypeCodes)
            {
                lst_TotalCount.Items.Add(item + " - Balance");
            }
            // Always adds 31 entries to each list (Day1..Day31 and Day1Name..Day31Name), whatever
            // the month's length.
            for (int i = 1; i <= 31; i++)
            {
                Lst_Days.Items.Add("Day" + i);
                Lst_DayName.Items.Add("Day" + i + "Name");

            }

            // Column names already offered as totals are dropped from headers so they appear only
            // in the totals list; names that are not in headers are ignored by Remove.
            foreach (ListItem item in lst_TotalCount.Items)
            {
                headers.Remove(item.Text);
            }
            // Tests run in order, are case-insensitive, and put each column into at most one list;
            // a column matching none of the words is not offered. "totalduration" and
            // "breakduration" are tested before "duration", so a name such as "Day1TotalDuration"
            // goes to the total-duration list, not the plain duration list.
            foreach (string item in headers)
            {
                if (item.ToLower().Contains("intime"))
                {
                    Lst_InTime.Items.Add(item);
                }
                else if (item.ToLower().Contains("outtime"))
                {
                    Lst_OutTime.Items.Add(item);
                }
                else if (item.ToLower().Contains("lateby"))
                {
                    Lst_LateBy.Items.Add(item);
                }
                else if (item.ToLower().Contains("earlyby"))
                {
                    Lst_EarlyBy.Items.Add(item);
                }
                else if (item.ToLower().Contains("totalduration"))
                {
                    Lst_TotalDuration.Items.Add(item);
                }
                else if (item.ToLower().Contains("breakduration"))
                {
                    Lst_BreakDuration.Items.Add(item);
                }
                else if (item.ToLower().Contains("duration"))
                {
                    Lst_Duration.Items.Add(item);
                }
                else if (item.ToLower().Contains("ot") || item.ToLower().Contains("ot1") || item.ToLower().Contains("ot2"))
                {
                    Lst_OTHours.Items.Add(item);
                }
                else if (item.ToLower().Contains("shift"))
                {
                    Lst_Shift.Items.Add(item);
                }
                else if (item.ToLower().Contains("status"))
                {
                    Lst_Status.Items.Add(item);
                }
            }
            // Daily attendance columns are listed unfiltered in their own box.
            DataColumnCollection cols = dailyAttendance.Columns;
            List<ListItem> items = cols.Cast<DataColumn>().Select(dc => new ListItem(dc.ColumnName)).ToList();
            Lst_DailyAttendance.Items.AddRange(items.ToArray());
        }

        protected void btn_SaveFormate_OnClick(object sender, EventArgs e)
        {
            // Without a name the format is not saved and the dialog stays open.
            if (string.IsNullOrWhiteSpace(txt_FormateName.Text))
            {
                MessageBox("please Fill The Format Name.", "Failure");
                return;
            }

            // Items are joined with commas and the trailing comma is cut, e.g. "{EmployeeCode}"
            // and "NewLine" give "{EmployeeCode},NewLine"; an empty list gives an empty string.
            // Loading splits on the same comma, so a free-text entry containing a comma comes back
            // as several entries.
            string strReportSelected = "";
            foreach (ListItem item in Lst_ReportSelected.Items)
            {
                strReportSelected += item.Text + ",";

            }
            if (!string.IsNullOrWhiteSpace(strReportSelected))
            {
                if (strReportSelected.EndsWith(","))
                {
                    strReportSelected = strReportSelected.Remove(strReportSelected.LastIndexOf(","));
                }
            }
            string strReportHeader = "";
            foreach (ListItem item in Lst_ReportHeader.Items)
            {
                strReportHeader += item.Text + ",";

            }
            if (!string.IsNullOrWhiteSpace(strReportHeader))
            {
                if (strReportHeader.EndsWith(","))
                {
                    strReportHeader = strReportHeader.Remove(strReportHeader.LastIndexOf(","));
                }
            }
            // The checkbox is stored as 1 when checked and 0 otherwise.
            var MonthlyAttendanceData = Convert.ToInt32(Chk_IsMothlyAttendance.Checked);



            CustomizeAttendanceReportDAL objCustomizeAttendanceReportDAL = new CustomizeAttendanceReportDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The id comes from the same query-string value that decided between new and edit mode
            // on first load.
            string str = objCustomizeAttendanceReportDAL.SaveAttendanceReport_Parametrize(Convert.ToInt32(Request.QueryString["CustomizeAttendanceReportId"].ToString()),
                txt_FormateName.Text, strReportSelected, strReportHeader,
                MonthlyAttendanceData, "", "", "", "");

            // The data layer answers with a message string; success is recognised only by the
            // case-insensitive word "success", and anything else is shown to the user as a
            // failure.
            if (!str.ToLower().Contains("success"))
            {
                MessageBox(str, "Failure");
                return;
            }
            // On success a startup script calls the client function CloseAndRebind() once the page
            // has loaded.
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);


        }

        /// <summary>
        /// Each selected source item is copied as "{text}", e.g. "EmployeeCode" becomes
        /// "{EmployeeCode}". The source item is neither removed nor deselected, so clicking again
        /// adds it again.
        /// </summary>
        private void AddMonthlyAttendanceSelectedFields(ListBox objListBox)
        {
            foreach (ListItem item in objListBox.Items)
            {
                if (item.Selected)
                {
                    Lst_ReportSelected.Items.Add("{" + item.Text + "}");
                }
            }
        }
        /// <summary>
        /// Same brace wrapping as the monthly helper, used for the daily attendance list.
        /// </summary>
        private void AddDailyAttendanceSelectedFields(ListBox objListBox)
        {
            foreach (ListItem item in objListBox.Items)
            {
                if (item.Selected)
                {
                    Lst_ReportSelected.Items.Add("{" + item.Text + "}");
                }
            }
        }

        /// <summary>
        /// Items are appended group by group in this call order, so with selections in several
        /// lists the in-time fields come first, then employee details, and so on. The daily list
        /// always comes last.
        /// </summary>
        protected void btn_MoveRight_Click(object sender, EventArgs e)
        {
            AddMonthlyAttendanceSelectedFields(Lst_InTime);
            AddMonthlyAttendanceSelectedFields(Lst_EmployeeDetails);
            AddMonthlyAttendanceSelectedFields(lst_TotalCount);
            AddMonthlyAttendanceSelectedFields(Lst_Days);
            AddMonthlyAttendanceSelectedFields(Lst_DayName);
            AddMonthlyAttendanceSelectedFields(Lst_OutTime);
            AddMonthlyAttendanceSelectedFields(Lst_LateBy);
            AddMonthlyAttendanceSelectedFields(Lst_EarlyBy);
            AddMonthlyAttendanceSelectedFields(Lst_TotalDuration);
            AddMonthlyAttendanceSelectedFields(Lst_Duration);
            AddMonthlyAttendanceSelectedFields(Lst_OTHours);
            AddMonthlyAttendanceSelectedFields(Lst_Shift);
            AddMonthlyAttendanceSelectedFields(Lst_Status);
            AddMonthlyAttendanceSelectedFields(Lst_BreakDuration);
            AddDailyAttendanceSelectedFields(Lst_DailyAttendance);
        }

        /// <summary>
        /// Free text is added exactly as typed, without braces, and an empty text box still adds an
        /// empty entry.
        /// </summary>
        protected void btn_ReportDetailField_Click(object sender, EventArgs e)
        {
            Lst_ReportSelected.Items.Add(txt_ReportSelectedField.Text);
            txt_ReportSelectedField.Text = string.Empty;
        }


        /// <summary>
        /// MoveItem does nothing when no entry is selected or the entry is already at the top or
        /// bottom.
        /// </summary>
        protected void btn_UpSelectedField_Click(object sender, EventArgs e)
        {
            MoveItem(-1, Lst_ReportSelected.SelectedItem);
        }

        protected void btn_DownSelectedField_Click(object sender, EventArgs e)
        {
            MoveItem(+1, Lst_ReportSelected.SelectedItem);
        }

        /// <summary>
        /// Selected items are collected first because removing from Items while enumerating it
        /// would break the loop.
        /// </summary>
        protected void btn_DeleteSelectedField_Click(object sender, EventArgs e)
        {
            List<ListItem> selecteditems = new List<ListItem>();
            foreach (ListItem item in Lst_ReportSelected.Items)
            {
                if (item.Selected)
                {
                    selecteditems.Add(item);
                }
            }
            // With a single selection the loop stops right after Remove for the same enumeration
            // reason.
            if (selecteditems.Count == 1)
            {
                foreach (ListItem item in Lst_ReportSelected.Items)
                {
                    if (item.Selected)
                    {
                        Lst_ReportSelected.Items.Remove(item);
                        break;
                    }
                }
            }
            else
            {
                foreach (ListItem item in selecteditems)
                {
                    Lst_ReportSelected.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Moves only the first selected entry one place. For example, with index 2 selected and
        /// direction -1, newIndex is 1, the item at 2 is removed and its text is inserted at 1,
        /// which is then selected.
        /// </summary>
        public void MoveItem(int direction, ListItem objSelctedItem)
        {
            // Checking selected item
            if (Lst_ReportSelected.SelectedItem == null || Lst_ReportSelected.SelectedIndex < 0)
                return; // No selected item - nothing to do

            // Calculate new index using move direction
            int newIndex = Lst_ReportSelected.SelectedIndex + direction;

            // Checking bounds of the range
            if (newIndex < 0 || newIndex >= Lst_ReportSelected.Items.Count)
                return; // Index out of range - nothing to do
            // Only the text is carried over; the reinserted item is a new ListItem built from that
            // text.
            string text = objSelctedItem.Text;
            // Removing removable element
            Lst_ReportSelected.Items.RemoveAt(newIndex - direction);
            // Insert it in new position
            Lst_ReportSelected.Items.Insert(newIndex, text);
            // Restore selection
            Lst_ReportSelected.SelectedIndex = newIndex;
        }
        /// <summary>
        /// Same algorithm as MoveItem, applied to the header list.
        /// </summary>
        public void MoveItemHeader(int direction, ListItem objSelctedItem)
        {
            // Checking selected item
            if (Lst_ReportHeader.SelectedItem == null || Lst_ReportHeader.SelectedIndex < 0)
                return; // No selected item - nothing to do

            // Calculate new index using move direction
            int newIndex = Lst_ReportHeader.SelectedIndex + direction;

            // Checking bounds of the range
            if (newIndex < 0 || newIndex >= Lst_ReportHeader.Items.Count)
                return; // Index out of range - nothing to do
            string text = objSelctedItem.Text;
            // Removing removable element
            Lst_ReportHeader.Items.RemoveAt(newIndex - direction);
            // Insert it in new position
            Lst_ReportHeader.Items.Insert(newIndex, text);
            // Restore selection
            Lst_ReportHeader.SelectedIndex = newIndex;
        }

        /// <summary>
        /// Header free text is added verbatim, empty or not.
        /// </summary>
        protected void btn_ReportHeaderField_Click(object sender, EventArgs e)
        {
            Lst_ReportHeader.Items.Add(txt_ReportHeaderField.Text);
            txt_ReportHeaderField.Text = string.Empty;
        }

        /// <summary>
        /// "NewLine" is added as a literal entry and saved like any other field text; the text box
        /// is cleared even though it is not read.
        /// </summary>
        protected void btn_ReportHeaderNewLine_Click(object sender, EventArgs e)
        {
            Lst_ReportHeader.Items.Add("NewLine");
            txt_ReportHeaderField.Text = string.Empty;
        }

        /// <summary>
        /// Adds the same literal "NewLine" marker to the report field list.
        /// </summary>
        protected void btn_ReportSelectedFieldNewLine_Click(object sender, EventArgs e)
        {
            Lst_ReportSelected.Items.Add("NewLine");
            txt_ReportSelectedField.Text = string.Empty;
        }
        /// <summary>
        /// Boundary and no-selection cases are ignored inside MoveItemHeader.
        /// </summary>
        protected void btn_UpHeaderField_Click(object sender, EventArgs e)
        {
            MoveItemHeader(-1, Lst_ReportHeader.SelectedItem);
        }

        protected void btn_DownHeaderField_Click(object sender, EventArgs e)
        {
            MoveItemHeader(+1, Lst_ReportHeader.SelectedItem);
        }

        /// <summary>
        /// Same two-pass deletion as the report field list, applied to the header list.
        /// </summary>
        protected void btn_DeleteHeaderField_Click(object sender, EventArgs e)
        {
            List<ListItem> selecteditems = new List<ListItem>();
            foreach (ListItem item in Lst_ReportHeader.Items)
            {
                if (item.Selected)
                {
                    selecteditems.Add(item);
                }
            }
            if (selecteditems.Count == 1)
            {
                foreach (ListItem item in Lst_ReportHeader.Items)
                {
                    if (item.Selected)
                    {
                        Lst_ReportHeader.Items.Remove(item);
                        break;
                    }
                }
            }
            else
            {
                foreach (ListItem item in selecteditems)
                {
                    Lst_ReportHeader.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Only the exact value "Failure" shows the plain alert; any other value adds the success
        /// image. Both use a 400 by 40 alert titled "System User".
        /// </summary>
        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            if (InformationIcon == "Failure")
            {
                RadWindowManager1.RadAlert(str, 400, 40, "System User", "");
            }
            else
            {
                RadWindowManager1.RadAlert(str, 400, 40, "System User", "", "Images//success.png");
            }
        }

        /// <summary>
        /// Mirrors btn_MoveRight_Click but appends to the header list, in the same group order.
        /// </summary>
        protected void btn_MoveRightHeader_Click(object sender, EventArgs e)
        {
            AddReportHeaderFields(Lst_InTime);
            AddReportHeaderFields(Lst_EmployeeDetails);
            AddReportHeaderFields(lst_TotalCount);
            AddReportHeaderFields(Lst_Days);
            AddReportHeaderFields(Lst_DayName);
            AddReportHeaderFields(Lst_OutTime);
            AddReportHeaderFields(Lst_LateBy);
            AddReportHeaderFields(Lst_EarlyBy);
            AddReportHeaderFields(Lst_TotalDuration);
            AddReportHeaderFields(Lst_Duration);
            AddReportHeaderFields(Lst_OTHours);
            AddReportHeaderFields(Lst_Shift);
            AddReportHeaderFields(Lst_Status);
            AddReportHeaderFields(Lst_BreakDuration);
            AddDailyAttendanceHeaderFields(Lst_DailyAttendance);
        }


        /// <summary>
        /// Wraps each selected source text in braces and appends it to the header list, leaving the
        /// source selection unchanged.
        /// </summary>
        private void AddReportHeaderFields(ListBox objListBox)
        {
            foreach (ListItem item in objListBox.Items)
            {
                if (item.Selected)
                {
                    Lst_ReportHeader.Items.Add("{" + item.Text + "}");
                }
            }
        }
        /// <summary>
        /// Same brace wrapping for daily attendance fields, targeting the header list.
        /// </summary>
        private void AddDailyAttendanceHeaderFields(ListBox objListBox)
        {
            foreach (ListItem item in objListBox.Items)
            {
                if (item.Selected)
                {
                    Lst_ReportHeader.Items.Add("{" + item.Text + "}");
                }
            }
        }

        /// <summary>
        /// Binding replaces the current contents of both target lists with the saved
        /// comma-separated values.
        /// </summary>
        private void LoadCustomizeAttendanceReportDetails(int CustomizeAttendanceReportId)
        {

            CustomizeAttendanceReportDAL objCustomizeAttendanceReportDAL = new CustomizeAttendanceReportDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            CustomizeAttendanceReport objCustomizeAttendanceReport = objCustomizeAttendanceReportDAL.GetCustomizeAttendanceReport(CustomizeAttendanceReportId, "");
            txt_FormateName.Text = objCustomizeAttendanceReport.CustomizeAttendanceReportName;
            // The stored monthly flag is converted back to the checkbox state.
            Chk_IsMothlyAttendance.Checked = Convert.ToBoolean(objCustomizeAttendanceReport.IsMothlyAttendanceData);

            var resultReportSelected = objCustomizeAttendanceReport.FieldName;


            // Splitting an empty saved string yields one empty entry, so an empty list comes back
            // as a single blank item.
            List<string> arg1 = resultReportSelected.Split(',').ToList();
            Lst_ReportSelected.DataSource = arg1;
            Lst_ReportSelected.DataBind();
            var resultReportHeader = objCustomizeAttendanceReport.FieldHaderName;

            // The header string is split on commas just like the field string, so its entries keep
            // their saved order.
            List<string> arg2 = resultReportHeader.Split(',').ToList();
            Lst_ReportHeader.DataSource = arg2;
            Lst_ReportHeader.DataBind();

        }

    }
}
