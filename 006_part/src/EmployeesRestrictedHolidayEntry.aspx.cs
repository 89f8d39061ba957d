/*
 * Code-behind for a Telerik RadGrid page that lists leave entries of leave type 1 as restricted
 * holidays and lets users add, edit and delete them through the grid's edit form. The grid's
 * NeedDataSource event loads the rows, swaps configured labels into the headers and title, and
 * applies the current session user's permissions to the add, edit and delete controls. When an
 * edit form is bound, the holiday drop-down is filled for the current attendance year and, for an
 * existing row, the stored entry is loaded into it. Saving deletes the old entry and assigns a new
 * one, restoring the original values if assignment fails. Every data-access object is built from
 * the SystemUser kept in Session["objSystemUser"].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

public partial class EmployeesRestrictedHolidayEntry : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {
            // The command item row exists only while the command bar is shown. When
            // CheckLoginUserPermission hides it, indexing [0] throws, and the empty catch leaves
            // the button text as it is.
            LinkButton linkbutton1 = Grid_EmployeeLeaveEntry.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            string strCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];

            linkbutton1.Text = linkbutton1.Text.Replace("Employee", strCustomText);
        }
        catch (Exception)
        {

        }
    }
    protected void Grid_EmployeeLeaveEntry_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The data source is bound first, and then the column headers are relabelled on every
        // rebind. Rebinds are caused by paging, by the Rebind call after a delete, and by other
        // grid actions.
        PopulateDataGrid();
        SetCustomText();
    }
    private void SetCustomText()
    {
        string strCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Only the word "Employee" in the window title is swapped. A title that no longer contains
        // it after the first rebind is left as it is.
        AssignEmployeeRestrictedHoliday.Title = AssignEmployeeRestrictedHoliday.Title.Replace("Employee", strCustomText);
        foreach (GridColumn gridColumn in Grid_EmployeeLeaveEntry.Columns)
        {
            // The replacements run in sequence on the result of the one before. "Employee Code"
            // and "Employee Name" are swapped as whole phrases, and no plain "Employee"
            // replacement runs on the headers. A custom text containing a later keyword such as
            // "Grade" would itself be replaced by the later step.
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            gridColumn.HeaderText = gridColumn.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);

        }



    }
    public void PopulateDataGrid()
    {

        eTimeMate_Library.Data_Access_Layler.DataGridDAL obj = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);



        // The value is kept as a string and converted to 0 when passed as the maximum record count
        // to the DAL.
        string maximumRows = "0";


        string CmtQuery = "";
        // Restricts the grid to leave type 1, the same LeaveTypeId that
        // SaveEmployeeLeaveEntryDetails writes.
        CmtQuery += "  EmployeeLeaveEntries.LeaveTypeId=1";


        DataTable dt = obj.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", CmtQuery, Convert.ToInt32(maximumRows), "", "", "", "");

        Grid_EmployeeLeaveEntry.DataSource = dt;


        // Permissions are applied here, after the data source is set, so each NeedDataSource
        // resets the command bar and the edit and delete columns.
        CheckLoginUserPermission();
    }


    private void CheckLoginUserPermission()
    {
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;

        // Admins skip the block and keep whatever the markup defines. Non-admins start with add,
        // edit and delete all hidden, and only their permission ids can turn these back on.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {

            Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;//Add Permission
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;//Edit 
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;//Delete

            // Each id is applied in list order, so a Block id hides everything again, but a later
            // Add, Edit or Delete id in the same list turns its control back on.
            foreach (int obj in objSystemUser.PermissionIds)
            {
                short PermissionId = (short)obj;

                if (PermissionId == (short)etmPermission.EmployeesRestircteHolidayEntryBlock)
                {
                    Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;//Add Permission
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;//Edit 
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;//Delete
                }
                if (PermissionId == (short)etmPermission.EmployeesRestircteHolidayEntryAdd)
                {
                    Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.Top;//Add Permission
                }
                if (PermissionId == (short)etmPermission.EmployeesRestircteHolidayEntryEdit)
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = true;//Edit 
                }
                if (PermissionId == (short)etmPermission.EmployeesRestircteHolidayEntryDelete)
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = true;//Delete
                }


            }

        }
    }
    protected void Grid_EmployeeLeaveEntry_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Runs for both the insert form and the edit form. An insert form has a negative
        // ItemIndex, so the id stays "0" and no stored entry is loaded.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            string EmployeeRestrictedHolidayId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeRestrictedHolidayId = editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeLeaveEntryId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            string CustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
            // The custom text is inserted into both the insert caption and the update caption. If
            // the EmployeeCustomText setting is absent, the null concatenates as empty.
            e.Item.OwnerTableView.EditFormSettings.InsertCaption = "Add " + CustomText + " CompOff Entry Entry";
            e.Item.OwnerTableView.EditFormSettings.CaptionFormatString = "Update " + CustomText + " CompOff Entry Entry";
            (editform.FindControl("legend_title") as HtmlGenericControl).InnerText = (editform.FindControl("legend_title") as HtmlGenericControl).InnerText.Replace("Employee", CustomText);
            // The drop-down must be filled before the details are loaded, because
            // LoadEmployeeRestrictedHolidayEntryDetails selects a value in it by PublicHolidayId.
            LoadRestrcitedHoliday(editform);
            if (EmployeeRestrictedHolidayId != "0")
            {
                LoadEmployeeRestrictedHolidayEntryDetails(editform, EmployeeRestrictedHolidayId);

            }
        }

    }

    /// <summary>
    /// Fills the edit form from the stored entry. The holiday is found by the entry's LeaveDate,
    /// formatted yyyy-MM-dd and passed to the holiday lookup, and its id becomes the drop-down
    /// selection.
    /// </summary>
    private void LoadEmployeeRestrictedHolidayEntryDetails(GridEditFormItem editform, string EmployeeRestrictedHolidayId)
    {
        TextBox txt_EmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        DropDownList drp_Holiday = editform.FindControl("drp_Holiday") as DropDownList;
        CheckBox chk_IsApproved = editform.FindControl("chk_IsApproved") as CheckBox;
        TextBox txt_ApprovedBy = editform.FindControl("txt_ApprovedBy") as TextBox;
        TextBox txt_Remarks = editform.FindControl("txt_Remarks") as TextBox;
        Label lbl_EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;
        eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL obj = new eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry = obj.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeRestrictedHolidayId));
        eTimeMate_Library.Data_Access_Layler.HolidayDAL HolidayDAL = new eTimeMate_Library.Data_Access_Layler.HolidayDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.ClassObj.PublicHoliday objHoliday = HolidayDAL.GetHolidayDetailsByHolidayDate(Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).ToString("yyyy-MM-dd"));
        lbl_EmployeeId.Text = objEmployeeLeaveEntry.EmployeeId.ToString();
        drp_Holiday.SelectedValue = objHoliday.PublicHolidayId.ToString();
        // The "Name(Code)" format is parsed back in SaveEmployeeLeaveEntryDetails. That method
        // takes the part after the first '(' as the employee code, so the format must keep the
        // code inside the only parenthesis.
        txt_EmployeeName.Text = objEmployeeLeaveEntry.EmployeeName + "(" + objEmployeeLeaveEntry.EmployeeCode + ")";
        chk_IsApproved.Checked = Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved);
        txt_ApprovedBy.Text = objEmployeeLeaveEntry.ApprovedBy;
        txt_Remarks.Text = objEmployeeLeaveEntry.Remarks;
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
        // For entries not yet approved, the approver box is pre-filled with the logged-in user's
        // login name. Save writes it only if the box is then ticked.
        if (!chk_IsApproved.Checked)
        {
            txt_ApprovedBy.Text = objSystemUser.LoginName;
        }
    }
    protected void Grid_EmployeeLeaveEntry_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops RadGrid's automatic update. The entry is saved by hand below.
            e.Canceled = true;

            GridEditableItem editedItem = e.Item as GridEditableItem;
            string EmployeeRestrictedHolidayId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeRestrictedHolidayId = editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeLeaveEntryId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;

            SaveEmployeeLeaveEntryDetails(editform, Convert.ToInt64(EmployeeRestrictedHolidayId));
        }

    }

    /// <summary>
    /// Builds a one-day, one-employee leave entry from the form: LeaveDate and ToDate are the same
    /// day, LeaveTypeId is 1, and ApplicableSession is "All".
    /// </summary>
    private void SaveEmployeeLeaveEntryDetails(GridEditFormItem editform, long EmployeeLeaveEntryId)
    {
        TextBox txt_EmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        DropDownList drp_Holiday = editform.FindControl("drp_Holiday") as DropDownList;
        CheckBox chk_IsApproved = editform.FindControl("chk_IsApproved") as CheckBox;
        TextBox txt_ApprovedBy = editform.FindControl("txt_ApprovedBy") as TextBox;
        TextBox txt_Remarks = editform.FindControl("txt_Remarks") as TextBox;
        Label lbl_EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;

        string LeaveStatus = "1.00";
        eTimeMate_Library.ClassObj.EmployeeLeaveEntry objEmployeeLeaveEntry = new eTimeMate_Library.ClassObj.EmployeeLeaveEntry();
        objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
        objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
        objEmployeeLeaveEntry.LeaveStatus = LeaveStatus;
        objEmployeeLeaveEntry.LeaveDuration = 0;
        // Takes the date from the drop-down item text after the first '(' and drops the ')'. For
        // an item "Name(d)", Split gives "d)" and Replace leaves "d". An item with no '(' throws
        // IndexOutOfRangeException.
        DateTime strLeaveDate = Convert.ToDateTime(drp_Holiday.SelectedItem.ToString().Split('(')[1].ToString().Replace(")", ""));
        string strEmployeeId = lbl_EmployeeId.Text;
        // Same parsing as the holiday date: for "Name(C)" this yields "C".
        string strEmployeeCode = txt_EmployeeName.Text.Split('(')[1].Replace(")", "");
        objEmployeeLeaveEntry.EmployeeCodes.Add(strEmployeeCode);
        objEmployeeLeaveEntry.EmployeeIds.Add(strEmployeeId.ToString());
        objEmployeeLeaveEntry.LeaveTypeId = 1;
        objEmployeeLeaveEntry.LeaveDate = strLeaveDate.ToString("yyyy-MM-dd");
        objEmployeeLeaveEntry.ToDate = strLeaveDate.ToString("yyyy-MM-dd");
        objEmployeeLeaveEntry.IsApproved = Convert.ToInt32(chk_IsApproved.Checked);
        // An unticked approval box always saves an empty approver, whatever the text box shows.
        objEmployeeLeaveEntry.ApprovedBy = !chk_IsApproved.Checked ? "" : txt_ApprovedBy.Text.Trim();
        objEmployeeLeaveEntry.Remarks = txt_Remarks.Text;
        objEmployeeLeaveEntry.LastModifiedBy = objSystemUser.LoginName;
        // Reason is filled from the same Remarks text box.
        objEmployeeLeaveEntry.Reason = txt_Remarks.Text;
        objEmployeeLeaveEntry.ApplicableSession = "All";
        objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL EmployeeLeaveEntryDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // The stored entry is read before the delete so that it can be written back if the new
        // assignment fails. For inserts the id is 0 and nothing is read.
        eTimeMate_Library.ClassObj.EmployeeLeaveEntry objOriginalEntry = EmployeeLeaveEntryId > 0 ? EmployeeLeaveEntryDAL.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeLeaveEntryId)) : null;
        // The existing entry is deleted before the new one is assigned. This runs for inserts too,
        // with id 0.
        EmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntry(EmployeeLeaveEntryId);
        string strMessage = EmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "", "");
        // The rollback runs only for edits whose assignment message lacks "Success". It re-assigns
        // the stored date, approval, remarks and reason with the employee taken from the form. The
        // rollback's own message is discarded, so the user sees the first failure.
        if (objOriginalEntry != null && !strMessage.Contains("Success"))
        {
            objEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(objOriginalEntry.LeaveDate).ToString("yyyy-MM-dd");
            objEmployeeLeaveEntry.ToDate = objEmployeeLeaveEntry.LeaveDate;
            objEmployeeLeaveEntry.IsApproved = objOriginalEntry.IsApproved;
            objEmployeeLeaveEntry.ApprovedBy = objOriginalEntry.ApprovedBy;
            objEmployeeLeaveEntry.Remarks = objOriginalEntry.Remarks;
            objEmployeeLeaveEntry.Reason = objOriginalEntry.Reason;
            EmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "", "");
        }
        // Line breaks in the DAL message become HTML breaks for the alert, and leave-specific
        // wording is rewritten as restricted-holiday wording.
        strMessage = strMessage.Replace(Environment.NewLine, ".</br>");
        strMessage = strMessage.Replace("No more leaves are available for this leave type", "does not have any restricted holiday balance");
        strMessage = strMessage.Replace("Leave Assigned Successfully", "Restricted Holiday Assigned Successfully");
        MessageBox(strMessage);
    }

    /// <summary>
    /// The icon defaults to "Failure", and any message containing "Success" switches to the success
    /// image. For example, "Entry Deleted Successfully." contains "Success", so it shows the
    /// success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon= "Failure")
    {
        string CustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];


        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            // "Employee" is replaced in both the message and the alert title, and the alert is 400
            // by 40 pixels. The two branches differ only in the image argument.
            RadWindowManager1.RadAlert(str.Replace("Employee", CustomText), 400, 40, "Employee Restrcited Holiday Entry".Replace("Employee", CustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", CustomText), 400, 40, "Employee Restrcited Holiday Entry".Replace("Employee", CustomText), "", @"Images//success.png");
        }
    }

    private void LoadRestrcitedHoliday(GridEditFormItem editform)
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL obj = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.Data_Access_Layler.SettingsDAL objSettingsDAL = new eTimeMate_Library.Data_Access_Layler.SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        string AttendanceYearStartOn = objSettingsDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", "");
        // The setting is parsed as day and abbreviated month with no year, so parsedDate takes the
        // current year. An unparsable value throws FormatException, which this method does not
        // catch.
        DateTime parsedDate = DateTime.ParseExact(AttendanceYearStartOn, "dd-MMM", System.Globalization.CultureInfo.InvariantCulture);
        // The day from the setting is dropped and the year is taken to start on the 1st of its
        // month. The day test below therefore always holds once the month matches.
        DateTime yearStartDate = new DateTime(parsedDate.Year, parsedDate.Month, 1);
        DateTime today = DateTime.Today;
        // Picks the year the current attendance year began in. With a start month of 4, a date in
        // month 3 gives the previous year, and a date in month 4 or later gives this year.
        int yearToUse = today.Month > yearStartDate.Month || (today.Month == yearStartDate.Month && today.Day >= yearStartDate.Day)
                        ? today.Year
                        : today.Year - 1;
        DateTime yearStart = new DateTime(yearToUse, yearStartDate.Month, yearStartDate.Day);
        // The range covers one year less a day. For a start on the 1st of month 4, it ends on the
        // last day of month 3 of the next year.
        DateTime yearEnd = yearStart.AddYears(1).AddDays(-1);

        // Define your query string
        string query = $"HolidayDate >= '{yearStart:yyyy-MM-dd}' AND HolidayDate <= '{yearEnd:yyyy-MM-dd}'";
        // The range is passed as a filter string with dates quoted in yyyy-MM-dd form, so the
        // drop-down lists only restricted holidays in the current attendance year.
        obj.GetItems_ComboBox("RestrcitedHoliday", editform.FindControl("drp_Holiday") as DropDownList, query, false, "", false, false);
    }

    protected void Grid_EmployeeLeaveEntry_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops RadGrid's built-in delete. The row is deleted by hand and the grid is
        // rebound.
        e.Canceled = true;
        e.Item.Selected = true;
        // The command source is cast as an ImageButton. Any other control gives null and the
        // NamingContainer access throws.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // The id is read from the cell of the column named EmployeeLeaveEntryId, not from
        // DataKeyValues as the edit path does.
        string EmployeeLeaveEntryId = (item as GridEditableItem)["EmployeeLeaveEntryId"].Text;
        eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL EmployeeLeaveEntryDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);


        EmployeeLeaveEntryDAL.DeleteEmployeeLeaveEntry(Convert.ToInt64(EmployeeLeaveEntryId));
        MessageBox("Employee Restricted Holiday Entry Deleted Successfully.");
        // Rebind raises NeedDataSource, which reloads the rows and re-applies the labels and
        // permissions.
        Grid_EmployeeLeaveEntry.Rebind();
    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            // The pager's page-size combo is rebuilt each time the pager item is created, leaving
            // only the four listed sizes.
            var pageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            Dictionary<string, string> pageSizeComboItems = new Dictionary<string, string> { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };
            pageSizeCombo.Items.Clear();
            foreach (KeyValuePair<string, string> pair in pageSizeComboItems)
            {
                var item = new RadComboBoxItem { Text = pair.Key, Value = pair.Value };
                // Each item carries the table view's client id as an attribute, for client-side
                // handling of the page-size change.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                pageSizeCombo.Items.Add(item);
            }
            // If the current PageSize is not one of the four values, no item is selected.
            var existingItem = pageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString());
            if (existingItem != null)
                existingItem.Selected = true;

        }
    }
}
