/*
 * Backs a page that creates or edits a shift rotation and turns it into a dated list of shift
 * assignments. On the first request it fills the shift dropdowns, the right-click shift menu and a
 * 5-row day-of-month grid. When the query string carries a ShiftRotationMasterId, it also reads
 * the saved rotation back into the controls. Picking a shift from the context menu writes
 * "DD-code" into the selected grid cells and keeps the shift id in each cell's tooltip. On save,
 * the form is flattened into a Hashtable, and one of four generators walks every date from Begin
 * Day to End Day to build two parallel lists of dates and shift ids. All of this goes to
 * ShiftRosterManagement in one call, and the text it returns is shown in lbl_Error.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Collections;
using System.Data;

using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public partial class AddEditShiftRoster : System.Web.UI.Page
{
    /// <summary>
    /// Read again from the query string in Page_Load, LoadShiftRosterDetails and btn_Save_OnClick,
    /// because ASP.NET builds a new page object for every request and a value set here on one
    /// request is gone on the next. Zero means a new rotation; any other value means an edit of
    /// that rotation.
    /// </summary>
    public int ShiftRotationMasterId;
    /// <summary>
    /// Set by RadContextMenu_Shift_OnItemClick from the clicked menu text and meaningful only
    /// during that request, since the page object does not survive to the next postback.
    /// </summary>
    public string SelectedShiftId, SelectedShiftName, SelectedShiftCode;

    /// <summary>
    /// All setup happens only on the first request; on postbacks nothing here runs, so the event
    /// handlers work with whatever values the controls posted back.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Defaults for a new rotation: Sunday as the first weekly off, Saturday as the second,
            // and the first occurrence option. In edit mode LoadShiftRosterDetails overwrites all
            // three.
            drp_WeeklyOff1.Text = "Sunday";
            drp_WeeklyOff2.Text = "Saturday";
            drp_WeeklyOff2Occurence.SelectedIndex = 0;
            // Must run before LoadShiftRosterDetails, because that method assigns SelectedValue on
            // the weekday and recursion dropdowns and needs their items to be present already.
            LoadShift();
            // An absent parameter becomes 0, which keeps the page in add mode; text that is not an
            // integer makes Convert.ToInt32 throw.
            ShiftRotationMasterId = Request.QueryString["ShiftRotationMasterId"] == null
                ? 0 : Convert.ToInt32(Request.QueryString["ShiftRotationMasterId"]);
            if (ShiftRotationMasterId != 0)
            {
                // Binds the grid now, through NeedDataSource and PopulateDataGrid, so that
                // dg_Monthly.Items holds the day rows. The monthly branch of
                // LoadShiftRosterDetails writes saved shift codes into those rows.
                dg_Monthly.Rebind();
                // A failure while loading the saved rotation is reported, and saving is turned off
                // so a partly filled form cannot be written back.
                try
                {
                    LoadShiftRosterDetails();
                }
                catch (Exception)
                {
                    lbl_Error.Text = "The shift rotation could not be loaded.";
                    btn_Save.Enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Telerik raises this whenever the grid needs data, including the explicit Rebind in
    /// Page_Load. The handler only supplies the DataSource; the grid does the binding itself.
    /// </summary>
    protected void Grid_Monthly_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    /// <summary>
    /// Fills all seven weekday dropdowns and the five recursion-slot dropdowns from the same
    /// "ShiftWithWeeklyOff" list, then mirrors the Sunday list into the grid's context menu.
    /// </summary>
    private void LoadShift()
    {
        // The session user is cast with "as", so an absent or differently typed "objSystemUser"
        // entry passes null to ListDAL instead of throwing here.
        ListDAL objListDAL = new ListDAL(null, Session["objSystemUser"] as SystemUser);
        // Every call uses the same list name and the same trailing arguments, so all twelve
        // dropdowns offer identical choices. That is why the Sunday list alone can stand for all
        // of them in the context menu.
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Monday, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Tuesday, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Wednesday, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Thursday, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Friday, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Saturday, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Sunday, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_RecursionShift1, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_RecursionShift2, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_RecursionShift3, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_RecursionShift4, "", false, "", true, false);
        objListDAL.GetItems_ComboBox("ShiftWithWeeklyOff", drp_RecursionShift5, "", false, "", true, false);

        string vShiftName;
        foreach (ListItem objLi in drp_Sunday.Items)
        {
            // Each menu item packs the option's value and text as "value:text", for example
            // "12:GEN". RadContextMenu_Shift_OnItemClick splits on ':' to recover both, so this
            // format and that parser must change together.
            vShiftName = objLi.Value + ":" + objLi.Text;
            RadContextMenu_Shift.Items.Add(new RadMenuItem(vShiftName));
        }
    }
    /// <summary>
    /// Copies a saved rotation into the form. The name, dates and weekly-off settings are always
    /// restored. After that, only the section that matches SHIFTROTATIONTYPE is filled: the weekday
    /// dropdowns for "Weekly", the day grid for "Monthly", and the recursion controls for any other
    /// value. Exceptions are not caught here and go to the try in Page_Load.
    /// </summary>
    private void LoadShiftRosterDetails()
    {
        // Only relabels the save button for edit mode; btn_Save_OnClick never reads this text and
        // decides insert versus update from the query string alone.
        btn_Save.Text = "UpdateShiftRoster";
        ShiftRotationMasterId = Request.QueryString["ShiftRotationMasterId"] == null ? 0 : Convert.ToInt32(Request.QueryString["ShiftRotationMasterId"]);

        ShiftRosterManagement objShiftRosterManagement = new ShiftRosterManagement(null, Session["objSystemUser"] as SystemUser);
        // A new ShiftRosterManagement is built with the session user, in the same way as in
        // btn_Save_OnClick.
        ShiftRoster objShiftRoster = objShiftRosterManagement.GetShiftRosterDetails(ShiftRotationMasterId);
        txt_RotationName.Text = objShiftRoster.ShiftRotationMasterName;
        // A stored value that Convert.ToDateTime or Convert.ToBoolean cannot convert throws, and
        // the catch in Page_Load then reports the failure and disables saving.
        dtp_BeginDay.SelectedDate = Convert.ToDateTime(objShiftRoster.BeginDay);
        dtp_EndDay.SelectedDate = Convert.ToDateTime(objShiftRoster.EndDay);
        chk_WeeklyOff1.Checked = Convert.ToBoolean(objShiftRoster.WeeklyOff1);
        chk_WeeklyOff2.Checked = Convert.ToBoolean(objShiftRoster.WeeklyOff2);
        // Day names and the occurrence are restored as display text, matching the way
        // btn_Save_OnClick reads them from .Text when saving.
        drp_WeeklyOff1.Text = objShiftRoster.WeeklyOff1Day;
        drp_WeeklyOff2.Text = objShiftRoster.WeeklyOff2Day;
        drp_WeeklyOff2Occurence.Text = objShiftRoster.WeeklyOff2Occurrence;

        // The values compared here are the ones btn_Save_OnClick stores: "Weekly", "Monthly" or
        // "Recursive". Anything other than the first two lands in the recursion branch.
        if (objShiftRoster.SHIFTROTATIONTYPE == "Weekly")
        {
            rbtn_Weekly.Checked = true;
            // Each stored id is turned into text and matched against the item values that
            // LoadShift put into the dropdown.
            drp_Monday.SelectedValue = objShiftRoster.MondayShiftId.ToString();
            drp_Tuesday.SelectedValue = objShiftRoster.TuesdayShiftId.ToString();
            drp_Wednesday.SelectedValue = objShiftRoster.WednesdayShiftId.ToString();
            drp_Thursday.SelectedValue = objShiftRoster.ThursdayShiftId.ToString();
            drp_Friday.SelectedValue = objShiftRoster.FridayShiftId.ToString();
            drp_Saturday.SelectedValue = objShiftRoster.SaturdayShiftId.ToString();
            drp_Sunday.SelectedValue = objShiftRoster.SundayShiftId.ToString();
        }
        else if (objShiftRoster.SHIFTROTATIONTYPE == "Monthly")
        {
            rbtn_Monthly.Checked = true;
            // intColNumber numbers the cells in reading order across all rows and is never reset
            // per row, so it equals the day printed in the cell. For example, the second row's
            // Wednesday column gives 7 + 3 = 10, which is cell "10" and receives ShiftId10.
            // btn_Save_OnClick repeats this counting, so the two loops must stay in step.
            int intColNumber = 0;
            for (int intRow = 0; intRow < dg_Monthly.Items.Count; intRow++)
            {
                foreach (GridColumn objCol in dg_Monthly.Columns)
                {
                    // Any cell that passes this check and pushes the counter above 31 matches none
                    // of the branches below and is left as it is.
                    if (dg_Monthly.Items[intRow][objCol].Text != null)
                    {
                        intColNumber = intColNumber + 1;
                        // A stored id of 0 means no shift for that day, so the cell keeps what
                        // binding gave it. For a nonzero id the shift is read to get its code: the
                        // tooltip gets the shift's id and the text gets the code appended, for
                        // example "05-GEN". btn_Save_OnClick later reads the id back from the
                        // tooltip.
                        if (intColNumber == 1 && objShiftRoster.ShiftId1 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            // A new ShiftDAL is created for each cell and each assigned day costs
                            // one lookup, so a month with every day set means 31 reads.
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId1, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 2 && objShiftRoster.ShiftId2 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId2, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 3 && objShiftRoster.ShiftId3 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId3, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 4 && objShiftRoster.ShiftId4 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId4, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 5 && objShiftRoster.ShiftId5 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId5, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 6 && objShiftRoster.ShiftId6 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId6, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 7 && objShiftRoster.ShiftId7 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId7, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 8 && objShiftRoster.ShiftId8 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId8, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 9 && objShiftRoster.ShiftId9 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId9, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 10 && objShiftRoster.ShiftId10 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId10, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 11 && objShiftRoster.ShiftId11 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId11, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 12 && objShiftRoster.ShiftId12 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId12, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 13 && objShiftRoster.ShiftId13 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId13, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 14 && objShiftRoster.ShiftId14 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId14, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 15 && objShiftRoster.ShiftId15 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId15, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 16 && objShiftRoster.ShiftId16 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId16, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 17 && objShiftRoster.ShiftId17 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId17, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 18 && objShiftRoster.ShiftId18 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId18, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 19 && objShiftRoster.ShiftId19 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId19, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 20 && objShiftRoster.ShiftId20 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId20, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 21 && objShiftRoster.ShiftId21 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId21, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 22 && objShiftRoster.ShiftId22 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId22, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 23 && objShiftRoster.ShiftId23 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId23, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 24 && objShiftRoster.ShiftId24 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId24, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 25 && objShiftRoster.ShiftId25 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId25, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 26 && objShiftRoster.ShiftId26 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId26, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 27 && objShiftRoster.ShiftId27 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId27, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 28 && objShiftRoster.ShiftId28 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId28, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 29 && objShiftRoster.ShiftId29 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId29, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 30 && objShiftRoster.ShiftId30 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId30, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                        else if (intColNumber == 31 && objShiftRoster.ShiftId31 != 0)
                        {
                            ShiftDAL objShiftDAL = new ShiftDAL(null, Session["objSystemUser"] as SystemUser);
                            Shift objShift = objShiftDAL.GetShiftDetails(objShiftRoster.ShiftId31, "");
                            dg_Monthly.Items[intRow][objCol].ToolTip = objShift.ShiftId.ToString();
                            dg_Monthly.Items[intRow][objCol].Text = dg_Monthly.Items[intRow][objCol].Text + "-" + objShift.ShiftCode;
                        }
                    }
                }
            }
        }
        else
        {
            rbtn_RecursionShift.Checked = true;
            // "Monthly" here means each slot covers a month-long block, so the day-count box is
            // disabled. Any other value keeps the box editable for day-count mode.
            if (objShiftRoster.IntervalType == "Monthly")
            {
                chk_IsMonthly.Checked = true;
                txt_RecursionShiftInterval.Enabled = false;
            }
            else
            {
                chk_IsMonthly.Checked = false;
                txt_RecursionShiftInterval.Enabled = true;
            }
            // The interval is restored in both modes, but when dates are generated only
            // DailyRecursiveShift reads it.
            txt_RecursionShiftInterval.Text = Convert.ToString(objShiftRoster.ShiftIntervalDays);
            // These five dropdowns are the rotation slots that the recursive generators use in
            // order 1 to 5. A slot whose value is 0 is skipped in favour of the next one.
            drp_RecursionShift1.SelectedValue = objShiftRoster.ShiftInterval1ShiftId.ToString();
            drp_RecursionShift2.SelectedValue = objShiftRoster.ShiftInterval2ShiftId.ToString();
            drp_RecursionShift3.SelectedValue = objShiftRoster.ShiftInterval3ShiftId.ToString();
            drp_RecursionShift4.SelectedValue = objShiftRoster.ShiftInterval4ShiftId.ToString();
            drp_RecursionShift5.SelectedValue = objShiftRoster.ShiftInterval5ShiftId.ToString();
        }
    }
    /// <summary>
    /// Applies the clicked shift to every selected grid cell. The menu text "id:code" is split on
    /// ':', so "12:GEN" gives id "12" and code "GEN". Only the text between the first and second
    /// colon becomes the code.
    /// </summary>
    protected void RadContextMenu_Shift_OnItemClick(object sender, RadMenuEventArgs e)
    {
        SelectedShiftCode = e.Item.Text.ToString().Split(':')[1];
        SelectedShiftId = e.Item.Text.ToString().Split(':')[0];

        foreach (GridTableCell cell in dg_Monthly.SelectedCells)
        {
            // Cuts the cell back to its two-digit day number, so "05-GEN" becomes "05" before any
            // new code is added. This depends on PopulateDataGrid's zero-padded day numbers.
            cell.Text = cell.Text.ToString().Length > 2 ? cell.Text.ToString().Remove(2) : cell.Text;
            // Clearing the tooltip first means that a menu entry whose id is 0 or less leaves the
            // cell unassigned, which is how a shift is removed from a day.
            cell.ToolTip = "";
            // Convert.ToInt32 throws if the part before the colon is not an integer.
            if (Convert.ToInt32(SelectedShiftId) > 0)
            {
                cell.Text = cell.Text.ToString() + "-" + SelectedShiftCode;
                // The tooltip is the only place the shift id is kept; btn_Save_OnClick and
                // MonthlyAssignShift read it back, and the visible code is for display only.
                cell.ToolTip = SelectedShiftId;
            }
        }
    }

    /// <summary>
    /// Checks the dates and the day interval, builds the column Hashtable, generates the dated
    /// assignments for the chosen mode, and hands everything to ShiftRosterManagement in one call.
    /// Each early return happens before that call, so nothing is written and only the message in
    /// lbl_Error changes.
    /// </summary>
    public void btn_Save_OnClick(object sender, EventArgs e)
    {
        DateTime? selectedDate = (DateTime?)dtp_BeginDay.SelectedDate;
        // Begin Day must not be after End Day. Equal dates are allowed and give every generator a
        // one-day range, because their loops use <=.
        if (selectedDate.Value > (DateTime?)dtp_EndDay.SelectedDate.Value)
        {
            lbl_Error.Text = "Begin Date should not be greater than End Date.";
            return;
        }
        string condition = string.Empty;
        Hashtable objHashTable = new Hashtable();
        // Read again here because the value Page_Load set does not survive to this postback.
        ShiftRotationMasterId = Request.QueryString["ShiftRotationMasterId"] == null
                ? 0 : Convert.ToInt32(Request.QueryString["ShiftRotationMasterId"]);
        if (ShiftRotationMasterId != 0)
        {
            // Update sql
           condition =" ShiftRotationMasterId="+ShiftRotationMasterId.ToString();
        }
        // The keys use the same names as the ShiftRoster properties that LoadShiftRosterDetails
        // reads back.
        objHashTable.Add("ShiftRotationMasterId", ShiftRotationMasterId);
        objHashTable.Add("ShiftRotationMasterName", txt_RotationName.Text.Trim());
        // Both dates are sent as yyyy-MM-dd text, for example "2024-03-01".
        objHashTable.Add("BeginDay", ((DateTime)dtp_BeginDay.SelectedDate).ToString("yyyy-MM-dd"));
        objHashTable.Add("EndDay", ((DateTime)dtp_EndDay.SelectedDate).ToString("yyyy-MM-dd"));
        // Hashtable.Add throws on a duplicate key, so when the recursion option is chosen the
        // provisional "Weekly" or "Monthly" entry is removed before "Recursive" is added.
        // LoadShiftRosterDetails later sends "Recursive" to its recursion branch.
        objHashTable.Add("SHIFTROTATIONTYPE", rbtn_Weekly.Checked==true ?"Weekly": "Monthly");
        if (rbtn_RecursionShift.Checked == true)
        {
            objHashTable.Remove("SHIFTROTATIONTYPE");
            objHashTable.Add("SHIFTROTATIONTYPE", "Recursive");
        }
        // All seven weekday values are saved whatever the rotation type; the same is true of the
        // grid and recursion fields below.
        objHashTable.Add("MondayShiftId", drp_Monday.SelectedValue);
        objHashTable.Add("TuesdayShiftId", drp_Tuesday.SelectedValue);
        objHashTable.Add("WednesdayShiftId", drp_Wednesday.SelectedValue);
        objHashTable.Add("ThursdayShiftId", drp_Thursday.SelectedValue);
        objHashTable.Add("FridayShiftId", drp_Friday.SelectedValue);
        objHashTable.Add("SaturdayShiftId", drp_Saturday.SelectedValue);
        objHashTable.Add("SundayShiftId", drp_Sunday.SelectedValue);
        // Uses the same reading-order numbering as LoadShiftRosterDetails: the Nth counted cell
        // becomes key ShiftIdN.
        int intColNumber = 0;
        for (int intRow = 0; intRow < dg_Monthly.Items.Count; intRow++)
        {
            foreach (GridColumn objCol in dg_Monthly.Columns)
            {
                if (dg_Monthly.Items[intRow][objCol].Text != null)
                {
                    intColNumber = intColNumber + 1;
                    // Once the counter passes 31 the inner loop breaks. Because the counter is
                    // never reset, every later row breaks at once, so no key is added twice and
                    // Add never throws here.
                    if (intColNumber <= 31)
                    {
                        // Only the menu handler and LoadShiftRosterDetails set tooltips, so a cell
                        // that was never assigned or loaded is saved as "0".
                        if (dg_Monthly.Items[intRow][objCol].ToolTip != null && dg_Monthly.Items[intRow][objCol].ToolTip != "")
                        {
                            objHashTable.Add("ShiftId" + intColNumber, dg_Monthly.Items[intRow][objCol].ToolTip);
                        }
                        else
                        {
                            objHashTable.Add("ShiftId" + intColNumber, "0");
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }
        // Checkbox states are stored as 1 or 0.
        objHashTable.Add("WeeklyOff1", Convert.ToInt32(chk_WeeklyOff1.Checked));
        objHashTable.Add("WeeklyOff2", Convert.ToInt32(chk_WeeklyOff2.Checked));
        objHashTable.Add("WeeklyOff1Day", drp_WeeklyOff1.Text);
        objHashTable.Add("WeeklyOff2Day", drp_WeeklyOff2.Text);
        objHashTable.Add("WeeklyOff2Occurrence", drp_WeeklyOff2Occurence.Text);
        // Unchecked means day-count mode, which is saved as "Daily".
        objHashTable.Add("IntervalType", chk_IsMonthly.Checked ? "Monthly" : "Daily");
        // An empty interval is written back to the box as "0" so that the conversion below
        // succeeds; text that is not an integer still makes Convert.ToInt32 throw.
        if (string.IsNullOrWhiteSpace(txt_RecursionShiftInterval.Text))
        {
            txt_RecursionShiftInterval.Text = "0";
        }
        objHashTable.Add("ShiftIntervalDays", Convert.ToInt32(txt_RecursionShiftInterval.Text));
        // Only day-count recursion needs a positive interval. DailyRecursiveShift moves forward
        // IntervalDays per block, so with 0 it would never pass Begin Day and its loop would not
        // end. The weekly, grid and month-block modes do not use the value, so 0 is accepted for
        // them.
        if (!rbtn_Weekly.Checked && !rbtn_Monthly.Checked && !chk_IsMonthly.Checked
            && Convert.ToInt32(txt_RecursionShiftInterval.Text) < 1)
        {
            lbl_Error.Text = "Shift Interval Days should be greater than zero.";
            return;
        }
        // Slot ids are converted to int for the Hashtable, while the generators put the raw
        // SelectedValue strings into the shift-id list.
        objHashTable.Add("ShiftInterval1ShiftId", Convert.ToInt32(drp_RecursionShift1.SelectedValue));
        objHashTable.Add("ShiftInterval2ShiftId", Convert.ToInt32(drp_RecursionShift2.SelectedValue));
        objHashTable.Add("ShiftInterval3ShiftId", Convert.ToInt32(drp_RecursionShift3.SelectedValue));
        objHashTable.Add("ShiftInterval4ShiftId", Convert.ToInt32(drp_RecursionShift4.SelectedValue));
        objHashTable.Add("ShiftInterval5ShiftId", Convert.ToInt32(drp_RecursionShift5.SelectedValue));
        // The two lists are parallel: entry i of objShiftIdsArrayList is the shift for the date at
        // entry i of objDateArrayList, so every generator adds to both or to neither. A date that
        // appears in neither list gets no assignment.
        ArrayList objDateArrayList = new ArrayList();
        ArrayList objShiftIdsArrayList = new ArrayList();
        // The generator is chosen from the radio buttons and chk_IsMonthly, not from the
        // SHIFTROTATIONTYPE string. chk_IsMonthly only matters when neither Weekly nor Monthly is
        // checked.
        if (rbtn_Weekly.Checked)
        {
            WeeklyAssignShift(ref objDateArrayList,ref objShiftIdsArrayList);
        }
        else if (rbtn_Monthly.Checked)
        {
            MonthlyAssignShift(ref objDateArrayList, ref objShiftIdsArrayList);
        }
        else if (chk_IsMonthly.Checked)
        {
            MonthlyRecursiveShift(ref objDateArrayList, ref objShiftIdsArrayList);
        }
        else
        {
            DailyRecursiveShift(ref objDateArrayList, ref objShiftIdsArrayList);
        }
      
  ShiftRosterManagement objShiftRosterManagement = new ShiftRosterManagement(null, Session["objSystemUser"] as SystemUser);
  // The returned string is shown unchanged in lbl_Error, replacing any earlier message.
  string mismatchDetected = objShiftRosterManagement.AddorEditShiftRotationMaster(objHashTable,condition, objDateArrayList, objShiftIdsArrayList);
 lbl_Error.Text = mismatchDetected;

        }

    /// <summary>
    /// Builds the day-of-month template for the grid: five rows of zero-padded numbers 01 to 31
    /// under Mon to Sun headers. The headers are only labels, since a cell's position stands for a
    /// day of the month and not a weekday, so "01" sits under Mon whatever weekday the month starts
    /// on.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataTable objDataTable = new DataTable();
        objDataTable.Columns.Add("Mon");
        objDataTable.Columns.Add("Tue");
        objDataTable.Columns.Add("Wed");
        objDataTable.Columns.Add("Thu");
        objDataTable.Columns.Add("Fri");
        objDataTable.Columns.Add("Sat");
        objDataTable.Columns.Add("Sun");

        // The two-digit text matters: the click handler and MonthlyAssignShift cut cells to their
        // first two characters and compare them with Day.ToString("00").
        objDataTable.Rows.Add("01", "02", "03", "04", "05", "06", "07");
        objDataTable.Rows.Add("08", "09", "10", "11", "12", "13", "14");
        objDataTable.Rows.Add("15", "16", "17", "18", "19", "20", "21");
        objDataTable.Rows.Add("22", "23", "24", "25", "26", "27", "28");
        // The last row fills only the Mon, Tue and Wed columns; its other four columns get no
        // value.
        objDataTable.Rows.Add("29", "30", "31");

        dg_Monthly.DataSource = objDataTable;
    }
    /// <summary>
    /// Generates assignments for the weekly pattern. For each date from Begin Day to End Day
    /// inclusive, the second weekly off is tested first, then the first weekly off, then the
    /// dropdown for that weekday; the first match decides the date. A weekday whose dropdown value
    /// is 0 gets no entry, so that date is left out of both lists.
    /// </summary>
    private void WeeklyAssignShift(ref ArrayList objDateArrayList,ref ArrayList objShiftIdsArrayList)
    {
        DateTime CurrentDate = (DateTime)dtp_BeginDay.SelectedDate;
        DateTime EndDate = (DateTime)dtp_EndDay.SelectedDate;
        while (CurrentDate <= EndDate)
        {
            // DayOfWeek.ToString() gives the English day name, so drp_WeeklyOff2.Text has to hold
            // one of "Monday" to "Sunday" exactly for this to match.
            if (chk_WeeklyOff2.Checked && CurrentDate.DayOfWeek.ToString() == drp_WeeklyOff2.Text)
            {
                // weekNum is which occurrence of this weekday the date is within its month: days
                // 1-7 give 1, 8-14 give 2, and so on up to 29-31, which give 5. For example, the
                // 13th gives (13 + 6) / 7 = 2, so a Saturday on the 13th is the second Saturday.
                int weekNum = ((CurrentDate.Day + 6) / 7);
                // "Every" marks each such day, "Alt(2,4)" and "Alt(1,3,5)" mark alternate
                // occurrences, and "1st" to "5th" mark a single occurrence. A marked day gets
                // shift 1 and skips all later checks; an unmarked day falls through to the first
                // weekly off and the weekday dropdowns.
                if (drp_WeeklyOff2Occurence.Text == "Every")
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(2,4)")
                {
                    if (weekNum == 2 || weekNum == 4)
                    {
                        objDateArrayList.Add(CurrentDate);
                        objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                        CurrentDate = CurrentDate.AddDays(1);
                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(1,3,5)")
                {
                    if (weekNum == 1 || weekNum == 3 || weekNum == 5)
                    {
                        objDateArrayList.Add(CurrentDate);
                        objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                        CurrentDate = CurrentDate.AddDays(1);
                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "1st" && weekNum == 1)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                 else if (drp_WeeklyOff2Occurence.Text == "2nd" && weekNum == 2)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                 else if (drp_WeeklyOff2Occurence.Text == "3rd" && weekNum == 3)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                 else if (drp_WeeklyOff2Occurence.Text == "4th" && weekNum == 4)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                 else if (drp_WeeklyOff2Occurence.Text == "5th" && weekNum == 5)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
            }

            // Reached when the second weekly off is not checked, names another day, or did not
            // mark this occurrence.
            if (chk_WeeklyOff1.Checked && CurrentDate.DayOfWeek.ToString() == drp_WeeklyOff1.Text)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(1);//Default ShiftId=1        
            }
            else if (CurrentDate.DayOfWeek == DayOfWeek.Monday && Convert.ToInt32(drp_Monday.SelectedValue) != 0)
            {
                objDateArrayList.Add(CurrentDate);
                // SelectedValue is added as a string while weekly offs add the integer 1, so the
                // shift-id list holds both types.
                objShiftIdsArrayList.Add(drp_Monday.SelectedValue);
            }
            else if (CurrentDate.DayOfWeek == DayOfWeek.Tuesday && Convert.ToInt32(drp_Tuesday.SelectedValue) != 0)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(drp_Tuesday.SelectedValue);
            }
            else if (CurrentDate.DayOfWeek == DayOfWeek.Wednesday && Convert.ToInt32(drp_Wednesday.SelectedValue) != 0)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(drp_Wednesday.SelectedValue);
            }
            else if (CurrentDate.DayOfWeek == DayOfWeek.Thursday && Convert.ToInt32(drp_Thursday.SelectedValue) != 0)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(drp_Thursday.SelectedValue);
            }
            else if (CurrentDate.DayOfWeek == DayOfWeek.Friday && Convert.ToInt32(drp_Friday.SelectedValue) != 0)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(drp_Friday.SelectedValue);
            }
            else if (CurrentDate.DayOfWeek == DayOfWeek.Saturday && Convert.ToInt32(drp_Saturday.SelectedValue) != 0)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(drp_Saturday.SelectedValue);
            }
            else if (CurrentDate.DayOfWeek == DayOfWeek.Sunday && Convert.ToInt32(drp_Sunday.SelectedValue) != 0)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(drp_Sunday.SelectedValue);
            }
            // Every path moves forward exactly one day; the weekly-off branches above do this
            // themselves before their continue.
            CurrentDate = CurrentDate.AddDays(1);
        }
    }
    /// <summary>
    /// Generates assignments from the day grid. Each cell with a tooltip becomes a pair of its day
    /// "DD" and its shift id. Each date in the range is then checked against the weekly offs and,
    /// failing those, looked up by its day number. The grid acts as a monthly template, so 15
    /// January and 15 February both take the shift set on cell "15", and days 29-31 apply only in
    /// months that have them.
    /// </summary>
    private void MonthlyAssignShift(ref ArrayList objDateArrayList,ref ArrayList objShiftIdsArrayList)
    {
        // Fetch all date that have a shift
        ArrayList objGridDateArrayList = new ArrayList();
        ArrayList objGridShiftIdsArrayList = new ArrayList();

        foreach (GridDataItem item in dg_Monthly.Items)
        {
            foreach (GridColumn objCol in dg_Monthly.Columns)
            {
                // A non-empty tooltip is what marks a cell as assigned; Remove(2) keeps the
                // two-digit day, turning "05-GEN" into "05".
                if (item[objCol].ToolTip != "")
                {
                    objGridDateArrayList.Add(item[objCol].Text.ToString().Remove(2));
                    objGridShiftIdsArrayList.Add(item[objCol].ToolTip);
                }
            }
        }
        DateTime CurrentDate = (DateTime)dtp_BeginDay.SelectedDate;
        DateTime EndDate = (DateTime)dtp_EndDay.SelectedDate;

        while (CurrentDate <= EndDate)
        {
            // The second weekly off follows the same occurrence rules and week-of-month count as
            // in WeeklyAssignShift.
            if (chk_WeeklyOff2.Checked && CurrentDate.DayOfWeek.ToString() == drp_WeeklyOff2.Text)
            {
                int weekNum = ((CurrentDate.Day + 6) / 7);
                if (drp_WeeklyOff2Occurence.Text == "Every")
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(2,4)")
                {
                    if (weekNum == 2 || weekNum == 4)
                    {
                        objDateArrayList.Add(CurrentDate);
                        objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                        CurrentDate = CurrentDate.AddDays(1);
                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "Alt(1,3,5)")
                {
                    if (weekNum == 1 || weekNum == 3 || weekNum == 5)
                    {
                        objDateArrayList.Add(CurrentDate);
                        objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                        CurrentDate = CurrentDate.AddDays(1);
                        continue;
                    }
                }
                else if (drp_WeeklyOff2Occurence.Text == "1st" && weekNum == 1)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "2nd" && weekNum == 2)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "3rd" && weekNum == 3)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "4th" && weekNum == 4)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
                else if (drp_WeeklyOff2Occurence.Text == "5th" && weekNum == 5)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    CurrentDate = CurrentDate.AddDays(1);
                    continue;
                }
            }

            // A first-weekly-off day takes shift 1 even when its grid cell has a shift.
            if (chk_WeeklyOff1.Checked && CurrentDate.DayOfWeek.ToString() == drp_WeeklyOff1.Text)
            {
                objDateArrayList.Add(CurrentDate);
                objShiftIdsArrayList.Add(1);//Default ShiftId=1
                CurrentDate = CurrentDate.AddDays(1);
            }
            else
            {
                // ArrayList.IndexOf compares the strings by value, so 5 March looks up "05". A day
                // with no assigned cell gives -1 and is left out of both lists.
                int intIndex = objGridDateArrayList.IndexOf(CurrentDate.Day.ToString("00"));
                if (intIndex >= 0)
                {
                    objDateArrayList.Add(CurrentDate);
                    objShiftIdsArrayList.Add(objGridShiftIdsArrayList[intIndex]);
                }
                CurrentDate = CurrentDate.AddDays(1);
            }
        }
    }
    /// <summary>
    /// Generates assignments for recursion by month. The range is cut into blocks that run from a
    /// start date to the day before the same date a month later, and each block takes one rotation
    /// slot, cycling through 1 to 5. Inside a block, weekly offs take priority over the slot's
    /// shift. A slot whose dropdown is 0 is passed over in favour of the next one.
    /// </summary>
    private void MonthlyRecursiveShift(ref ArrayList objDateArrayList,ref ArrayList objShiftIdsArrayList)
    {
        DateTime CurrentDate = (DateTime)dtp_BeginDay.SelectedDate;
        DateTime EndDate = (DateTime)dtp_EndDay.SelectedDate;
        int CurrentIndex = 1;
        while (CurrentDate <= EndDate)
        {
            DateTime TempDate = CurrentDate;
            // AddMonths clamps to the end of a shorter month. So a block starting 10 January ends
            // 9 February, and one starting 31 January in a non-leap year ends 27 February.
            DateTime MonthEnd = CurrentDate.AddMonths(1).AddDays(-1);
          
            // Wraps the slot number after 5, giving the cycle 1, 2, 3, 4, 5, 1 and so on.
            if (CurrentIndex > 5)
            {
                CurrentIndex = 1;
            }

            while (TempDate <= MonthEnd)
            {
                // Weekly-off days still count toward the month block; they only take shift 1
                // instead of the slot's shift.
                if (chk_WeeklyOff1.Checked && TempDate.DayOfWeek.ToString() == drp_WeeklyOff1.Text)
                {
                    objDateArrayList.Add(TempDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    TempDate = TempDate.AddDays(1);
                }
                else
                {
                    if (chk_WeeklyOff2.Checked && TempDate.DayOfWeek.ToString() == drp_WeeklyOff2.Text)
                    {
                        // Uses the same week-of-month rule as WeeklyAssignShift, counted from
                        // TempDate's calendar month rather than from the block start. An unmarked
                        // occurrence falls through to the slot shift below.
                        int weekNum = ((TempDate.Day + 6) / 7);
                        if (drp_WeeklyOff2Occurence.Text == "Every")
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "Alt(2,4)")
                        {
                            if (weekNum == 2 || weekNum == 4)
                            {
                                objDateArrayList.Add(TempDate);
                                objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                                TempDate = TempDate.AddDays(1);
                                continue;
                            }
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "Alt(1,3,5)")
                        {
                            if (weekNum == 1 || weekNum == 3 || weekNum == 5)
                            {
                                objDateArrayList.Add(TempDate);
                                objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                                TempDate = TempDate.AddDays(1);
                                continue;
                            }
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "1st" && weekNum == 1)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "2nd" && weekNum == 2)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                         else if (drp_WeeklyOff2Occurence.Text == "3rd" && weekNum == 3)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "4th" && weekNum == 4)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "5th" && weekNum == 5)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                    } 

                    // The date is added before its shift is chosen. The cascade below then either
                    // adds exactly one matching id or removes this date again, so the two lists
                    // stay the same length.
                    objDateArrayList.Add(TempDate);
                    // The chain of ifs falls through: a slot with value 0 moves CurrentIndex to
                    // the next slot, and the new index stays for the rest of the block and carries
                    // into the next block's increment. For example, with slots A, 0, B, 0, 0,
                    // block 1 uses A, block 2 finds slot 2 empty and uses B from slot 3, and the
                    // index then becomes 4.
                    if (CurrentIndex == 1)
                    {
                        if (Convert.ToInt16(drp_RecursionShift1.SelectedValue) == 0)
                        {
                            CurrentIndex = 2;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift1.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 2)
                    {
                        if (Convert.ToInt16(drp_RecursionShift2.SelectedValue) == 0)
                        {
                            CurrentIndex = 3;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift2.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 3)
                    {
                        if (Convert.ToInt16(drp_RecursionShift3.SelectedValue) == 0)
                        {
                            CurrentIndex = 4;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift3.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 4)
                    {
                        if (Convert.ToInt16(drp_RecursionShift4.SelectedValue) == 0)
                        {
                            CurrentIndex = 5;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift4.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 5)
                    {
                        if (Convert.ToInt16(drp_RecursionShift5.SelectedValue) == 0)
                        {
                            // When slot 5 is empty the search wraps to slot 1. If slot 1 is also
                            // empty it scans slots 2 to 4, leaving out slot 5 because it is
                            // already known to be empty.
                            CurrentIndex = 1;
                            if (CurrentIndex == 1)
                            {
                                if (Convert.ToInt16(drp_RecursionShift1.SelectedValue) == 0)
                                {
                                    CurrentIndex = 2;
                                    while (CurrentIndex < 5 && Convert.ToInt16(RecursionShiftValue(CurrentIndex)) == 0)
                                        CurrentIndex++;
                                    // If no slot has a shift, the date added above is removed so
                                    // that no date is left without an id.
                                    if (CurrentIndex < 5)
                                        objShiftIdsArrayList.Add(RecursionShiftValue(CurrentIndex));
                                    else
                                        objDateArrayList.RemoveAt(objDateArrayList.Count - 1);
                                }
                                else
                                {
                                    objShiftIdsArrayList.Add(drp_RecursionShift1.SelectedValue);
                                }
                            }
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift5.SelectedValue);
                        }
                    }

                    TempDate = TempDate.AddDays(1);
                }
            }
            // The inner loop leaves TempDate one day past MonthEnd. Stepping back and then forward
            // again makes the next block start the day after MonthEnd, for example 10 February
            // after a block ending 9 February.
            TempDate = TempDate.AddDays(-1);
            // The next block moves on to the following slot.
            CurrentIndex = CurrentIndex + 1;
            CurrentDate = TempDate.AddDays(1);
        }
    }
    /// <summary>
    /// Works like MonthlyRecursiveShift, except that each block is IntervalDays long. For example,
    /// with Begin Day 1 March and an interval of 3, days 1-3 March take slot 1, 4-6 March take slot
    /// 2, and the sixth block returns to slot 1. btn_Save_OnClick rejects an interval below 1
    /// before calling this, and the loop relies on that to move forward.
    /// </summary>
    private void DailyRecursiveShift(ref ArrayList objDateArrayList,ref ArrayList objShiftIdsArrayList)
    {
        DateTime CurrentDate = (DateTime)dtp_BeginDay.SelectedDate;
        DateTime EndDate = (DateTime)dtp_EndDay.SelectedDate;
        // By this point btn_Save_OnClick has replaced an empty box with "0" and rejected values
        // below 1, so the text holds an integer of at least 1.
        int IntervalDays = txt_RecursionShiftInterval.Text == null ? 0 : Convert.ToInt32(txt_RecursionShiftInterval.Text);
        int CurrentIndex = 1;
        while (CurrentDate <= EndDate)
        {
            DateTime TempDate = CurrentDate;
            // Last day of the current block, for example 1 March + 3 - 1 = 3 March.
            DateTime TempEndDate = CurrentDate.AddDays(IntervalDays - 1);

            if (CurrentIndex > 5)
            {
                CurrentIndex = 1;
            }

            while (TempDate <= TempEndDate)
            {
                // Weekly-off days still count toward the block length; they only take shift 1
                // instead of the slot's shift.
                if (chk_WeeklyOff1.Checked && TempDate.DayOfWeek.ToString() == drp_WeeklyOff1.Text)
                {
                    objDateArrayList.Add(TempDate);
                    objShiftIdsArrayList.Add(1);//Default ShiftId=1
                    TempDate = TempDate.AddDays(1);
                }
                else
                {
                    if (chk_WeeklyOff2.Checked && TempDate.DayOfWeek.ToString() == drp_WeeklyOff2.Text)
                    {
                        int weekNum = ((TempDate.Day + 6) / 7);
                        if (drp_WeeklyOff2Occurence.Text == "Every")
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "Alt(2,4)")
                        {
                            if (weekNum == 2 || weekNum == 4)
                            {
                                objDateArrayList.Add(TempDate);
                                objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                                TempDate = TempDate.AddDays(1);
                                continue;
                            }
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "Alt(1,3,5)")
                        {
                            if (weekNum == 1 || weekNum == 3 || weekNum == 5)
                            {
                                objDateArrayList.Add(TempDate);
                                objShiftIdsArrayList.Add(1);//Default ShiftId=1        
                                TempDate = TempDate.AddDays(1);
                                continue;
                            }
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "1st" && weekNum == 1)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "2nd" && weekNum == 2)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                         else if (drp_WeeklyOff2Occurence.Text == "3rd" && weekNum == 3)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "4th" && weekNum == 4)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                        else if (drp_WeeklyOff2Occurence.Text == "5th" && weekNum == 5)
                        {
                            objDateArrayList.Add(TempDate);
                            objShiftIdsArrayList.Add(1);//Default ShiftId=1
                            TempDate = TempDate.AddDays(1);
                            continue;
                        }
                    } 

                    objDateArrayList.Add(TempDate);
                    // Uses the same slot cascade as MonthlyRecursiveShift: an empty slot moves to
                    // the next one, and if all five are empty the date just added is removed.
                    if (CurrentIndex == 1)
                    {
                        if (Convert.ToInt16(drp_RecursionShift1.SelectedValue) == 0)
                        {
                            CurrentIndex = 2;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift1.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 2)
                    {
                        if (Convert.ToInt16(drp_RecursionShift2.SelectedValue) == 0)
                        {
                            CurrentIndex = 3;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift2.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 3)
                    {
                        if (Convert.ToInt16(drp_RecursionShift3.SelectedValue) == 0)
                        {
                            CurrentIndex = 4;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift3.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 4)
                    {
                        if (Convert.ToInt16(drp_RecursionShift4.SelectedValue) == 0)
                        {
                            CurrentIndex = 5;
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift4.SelectedValue);
                        }
                    }
                    if (CurrentIndex == 5)
                    {
                        if (Convert.ToInt16(drp_RecursionShift5.SelectedValue) == 0)
                        {
                            CurrentIndex = 1;
                            if (CurrentIndex == 1)
                            {
                                if (Convert.ToInt16(drp_RecursionShift1.SelectedValue) == 0)
                                {
                                    CurrentIndex = 2;
                                    while (CurrentIndex < 5 && Convert.ToInt16(RecursionShiftValue(CurrentIndex)) == 0)
                                        CurrentIndex++;
                                    if (CurrentIndex < 5)
                                        objShiftIdsArrayList.Add(RecursionShiftValue(CurrentIndex));
                                    else
                                        objDateArrayList.RemoveAt(objDateArrayList.Count - 1);
                                }
                                else
                                {
                                    objShiftIdsArrayList.Add(drp_RecursionShift1.SelectedValue);
                                }
                            }
                        }
                        else
                        {
                            objShiftIdsArrayList.Add(drp_RecursionShift5.SelectedValue);
                        }
                    }
                    TempDate = TempDate.AddDays(1);
                }
            }
            // Moves to the next slot and to the first day after this block, since the block
            // covered exactly IntervalDays days.
            CurrentIndex++;
            CurrentDate = CurrentDate.AddDays(IntervalDays);
        }
    }
    /// <summary>
    /// Maps a slot number to its dropdown value for the wrap-around scan in the recursive
    /// generators. Numbers 1 to 4 map to their own dropdowns; any other number, including 5,
    /// returns slot 5's value.
    /// </summary>
    private string RecursionShiftValue(int intIndex)
    {
        switch (intIndex)
        {
            case 1: return drp_RecursionShift1.SelectedValue;
            case 2: return drp_RecursionShift2.SelectedValue;
            case 3: return drp_RecursionShift3.SelectedValue;
            case 4: return drp_RecursionShift4.SelectedValue;
            default: return drp_RecursionShift5.SelectedValue;
        }
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {

    }

}
