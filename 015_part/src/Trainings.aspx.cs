/*
 * Drives a Telerik RadGrid that lists training records and edits them in a form. Whenever the grid
 * raises NeedDataSource, the rows are loaded through DataGridDAL; the filter button and the delete
 * handler raise it again by calling Rebind. When an edit or insert form binds, the coordinator and
 * company lists are filled first, and an existing row's stored values are then copied in. The
 * update handler reads the same controls into a Hashtable and passes it to
 * TrainingDAL.AddorEditTraining, with a condition that is empty for a new record. Each data access
 * object is built from the SystemUser held in session under "objSystemUser", and results are shown
 * in a RadAlert.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;

public partial class Trainings : System.Web.UI.Page
{ 
    /// <summary>
    /// Runs on every request, postbacks included, so column and command-bar visibility are set
    /// again before the grid renders.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Raised by the grid whenever it needs rows, including after each Rebind call in this class.
    /// </summary>
    protected void Grid_Training_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        // Rebind makes the grid raise NeedDataSource, so PopulateDataGrid runs again.
        Grid_Training.Rebind();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL GridTMServices = new DataGridDAL(null,HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string MaxRecords = "0";
        string formInternalName = "Training";

        string strCondition = "";

        // The string "0" becomes the integer 0 for the max-records argument, and the condition and
        // the remaining arguments are passed empty.
        var filterTable = GridTMServices.getDataGridRecordsWithMaxRecords(formInternalName, strCondition, Convert.ToInt32(MaxRecords), "", "", "","");

        // Only DataSource is set, because this runs inside NeedDataSource and the grid binds the
        // data itself afterwards.
        Grid_Training.DataSource = filterTable;
    }

    private void CheckLoginUserPermission() {
        SystemUser ObjSysUser = (Session["objSystemUser"] as SystemUser);

        // Admins skip this block and keep the grid's declared settings. Everyone else starts with
        // the command bar and both the edit and delete columns hidden, and each permission id can
        // then turn a part back on.
        if (!Convert.ToBoolean(ObjSysUser.IsAdmin))
        {
            Grid_Training.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Training.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Training.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            // Ids are applied in list order, so the order changes the result. With 16 then 14, the
            // edit column is shown and then hidden again; with 14 then 16 it stays shown.
            foreach (int nPermissionId in ObjSysUser.PermissionIds)
            {
                Int16 nPermissionInfo = (Int16)nPermissionId;
                // Id 14 repeats the hidden defaults and undoes whatever an earlier id in the list
                // turned on.
                if (nPermissionInfo == 14)
                {
                    Grid_Training.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Training.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Training.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }

                if (nPermissionInfo == 15)
                {
                    // Id 15 puts the command bar at the top of the grid. Ids 16 and 17 show the
                    // edit and delete columns.
                    Grid_Training.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }

                if (nPermissionInfo == 16)
                {
                    Grid_Training.Columns.FindByUniqueName("EditColumn").Visible = true;
                }

                if (nPermissionInfo == 17)
                {
                    Grid_Training.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_Training_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Only forms in edit mode are handled here; ordinary data rows pass through untouched.
        if ((e.Item is GridEditFormItem) && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string strID = "0";


            // An insert form has a negative ItemIndex, so strID stays "0" and no stored record is
            // loaded. An edit form reads the TrainingId data key of its row.
            if (e.Item.ItemIndex >= 0)//check if we are in edit mode
            {
                strID = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["TrainingId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // The lists are filled before LoadTrainingDetails runs, so the coordinator and company
            // values it selects are already among the items.
            LoadCordinator(editform);
            if (strID != "0")
            {
                LoadTrainingDetails(editform, strID);
            }
        }
    }

    private void LoadCordinator(GridEditFormItem editform)
    {
        ListDAL ListTMServices = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ListTMServices.GetItems_ComboBox("Employee", editform.FindControl("drp_Coordinator") as DropDownList, "", false);
        ListTMServices.GetItems_ComboBox("Company", editform.FindControl("drp_Company") as DropDownList, "", false);
    }

    protected void Grid_Training_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if ((e.Item is GridEditFormItem) && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's built-in update, so the record is saved only through
            // SaveTrainingDetails.
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            string strID = "0";


            // As in ItemDataBound, an insert form gives an id of 0, which SaveTrainingDetails
            // treats as a new record.
            if (e.Item.ItemIndex >= 0)//check if we are in edit mode
            {
                strID = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["TrainingId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveTrainingDetails(editform, Convert.ToInt32(strID));
        }
    }

    private void SaveTrainingDetails(GridEditFormItem editform, int TrainingId)
    {

        TextBox txt_CourseName = editform.FindControl("txt_CourseName") as TextBox;
        DropDownList drp_Company = editform.FindControl("drp_Company") as DropDownList;
        DropDownList drp_Status = editform.FindControl("drp_Status") as DropDownList;
        RadDatePicker DTP_Date = editform.FindControl("DTP_DateScheduled") as RadDatePicker;
        RadTimePicker DTP_BeginTime = editform.FindControl("dtp_BeginTime") as RadTimePicker;
        DropDownList drp_Coordinator = editform.FindControl("drp_Coordinator") as DropDownList;
        TextBox txt_Location = editform.FindControl("txt_Location") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        string condition = string.Empty;
        Hashtable keyvalues = new Hashtable();

        // The key is always sent, with 0 for a new record.
        keyvalues.Add("TrainingId", TrainingId);

        // A nonzero id such as 12 gives the condition " TrainingId=12". For 0 the condition stays
        // empty.
        if (TrainingId != 0)
            condition = " TrainingId=" + TrainingId;

        keyvalues.Add("CourseName", txt_CourseName.Text.Trim());
        keyvalues.Add("CompanyId", drp_Company.SelectedValue);
        // Status comes from the drop-down's Text and not its SelectedValue, which matches how
        // LoadTrainingDetails sets it.
        keyvalues.Add("Status", drp_Status.Text);
        // Both pickers are sent as text: the date as yyyy-MM-dd, and the time as yyyy-MM-dd
        // HH:mm:ss, which keeps the picker's date part. Either is an empty string when nothing is
        // picked.
        keyvalues.Add("DateSchedule", DTP_Date.SelectedDate.HasValue ? DTP_Date.SelectedDate.Value.ToString("yyyy-MM-dd") : "");
        keyvalues.Add("TrainingTime", DTP_BeginTime.SelectedDate.HasValue ? DTP_BeginTime.SelectedDate.Value.ToString("yyyy-MM-dd HH:mm:ss") : "");
        keyvalues.Add("CoordinatorId", drp_Coordinator.SelectedValue);
        keyvalues.Add("Location", txt_Location.Text.Trim());
        keyvalues.Add("Description", txt_Description.Text.Trim());

        TrainingDAL TrainingTMServices = new TrainingDAL(null,HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Whatever string AddorEditTraining returns is shown to the user unchanged.
        string retvalue = TrainingTMServices.AddorEditTraining(keyvalues, condition);
        MessageBox(retvalue);
    }

    protected void Grid_Training_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete, so the row is removed only through TrainingDAL.
        e.Canceled = true;//cancel the default operation
        e.Item.Selected = true;

        // The clicked ImageButton's naming container is its grid row. The id is read from the text
        // of that row's TrainingId cell, so the grid must render that column.
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string TrainingID = (dataItem as GridEditableItem)["TrainingId"].Text;

        TrainingDAL TrainingTMServices = new TrainingDAL(null,HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string retvalue = TrainingTMServices.DeleteTraining(Convert.ToInt32(TrainingID));
        MessageBox(retvalue);
        // Rebind re-queries the list, so the deleted row disappears.
        Grid_Training.Rebind();
    }

    /// <summary>
    /// Uses the same control ids as SaveTrainingDetails and fills them from the record that
    /// GetTrainingDetails returns.
    /// </summary>
    private void LoadTrainingDetails(GridEditFormItem editform, string TrainingId)
    {
        TextBox txt_CourseName = editform.FindControl("txt_CourseName") as TextBox;
        DropDownList drp_Company = editform.FindControl("drp_Company") as DropDownList;
        DropDownList drp_Status = editform.FindControl("drp_Status") as DropDownList;
        RadDatePicker DTP_Date = editform.FindControl("DTP_DateScheduled") as RadDatePicker;
        RadTimePicker DTP_BeginTime = editform.FindControl("dtp_BeginTime") as RadTimePicker;
        DropDownList drp_Coordinator = editform.FindControl("drp_Coordinator") as DropDownList;
        TextBox txt_Location = editform.FindControl("txt_Location") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        TrainingDAL TrainingTMServices = new TrainingDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        var ObjInfo = TrainingTMServices.GetTrainingDetails(Convert.ToInt32(TrainingId));

        txt_CourseName.Text = ObjInfo.CourseName;
        drp_Company.SelectedValue = ObjInfo.CompanyId.ToString();
        drp_Status.Text = ObjInfo.Status;
        // The stored schedule values go through Convert.ToDateTime, so each picker receives a full
        // DateTime.
        DTP_Date.SelectedDate = Convert.ToDateTime(ObjInfo.DateSchedule);
        DTP_BeginTime.SelectedDate = Convert.ToDateTime(ObjInfo.TrainingTime);
        drp_Coordinator.SelectedValue = ObjInfo.CoordinatorId.ToString();
        txt_Location.Text = ObjInfo.Location;
        txt_Description.Text = ObjInfo.Description;
    }

    /// <summary>
    /// Shows the text in a 400 by 40 RadAlert titled "Training", through the page's
    /// RadWindowManager1.
    /// </summary>
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Training", "");
    }
}
