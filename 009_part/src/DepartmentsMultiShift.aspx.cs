/*
 * Lists department multi-shift assignments in a Telerik RadGrid and lets users add, edit and
 * delete them through the grid's edit form. NeedDataSource loads every row through DataGridDAL,
 * then applies the signed-in user's permissions to the command bar and the Edit and Delete
 * columns. When a form opens, ItemDataBound fills the department list and the nine shift lists
 * and, for an existing row, selects the stored values. Saving writes one record per day of the
 * chosen date range through DepartmentMultiShiftDAL, after deleting the record being edited. All
 * DAL objects are built from the SystemUser kept in Session["objSystemUser"].
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Data;
using System.Collections;

public partial class DepartmentsMultiShift : System.Web.UI.Page

{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Grid_DepartmentMultiShift_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Runs whenever the grid asks for data, including after each Rebind, so the rows and the
        // permission settings are refreshed together.
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {

        DataGridDAL dataGridDAL = new DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        string MaximumRows = "0";
        DataTable dt = dataGridDAL.getDataGridRecordsWithMaxRecords("DepartmentMultiShift", "", Convert.ToInt32(MaximumRows), "", "", "", "");
        Grid_DepartmentMultiShift.DataSource = dt;
        // Called after the data source is set, so the column and command-bar visibility is applied
        // each time the grid gets data.
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Admins keep the grid's markup defaults. For anyone else, the add bar and the Edit and Delete
    /// columns are first hidden, and then each PermissionIds entry can turn one back on: Add shows
    /// the bar at the top, and Edit and Delete show their columns. A View id hides all three again,
    /// so the result depends on list order. For example, ids in the order Edit, View leave the Edit
    /// column hidden, while View, Edit show it.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = (eTimeMate_Library.ClassObj.SystemUser)Session["objSystemUser"];

        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_DepartmentMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_DepartmentMultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_DepartmentMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            short PermissionId;
            foreach (int i in objSystemUser.PermissionIds)
            {
                // Each id is narrowed to short so it compares with the Permission enum values,
                // which are cast the same way.
                PermissionId = (short)i;
                if (PermissionId == (short)eTimeMate_Library.ClassObj.Permission.DepartmentMultiShiftView)
                {
                    Grid_DepartmentMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (PermissionId == (short)eTimeMate_Library.ClassObj.Permission.DepartmentMultiShiftAdd)
                {
                    Grid_DepartmentMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (PermissionId == (short)eTimeMate_Library.ClassObj.Permission.DepartmentMultiShiftEdit)
                {
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (PermissionId == (short)eTimeMate_Library.ClassObj.Permission.DepartmentMultiShiftDelete)
                {
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }           
        }
    }

    /// <summary>
    /// Acts only on an open edit form. An insert form has a negative ItemIndex, so the id stays
    /// "0", the lists are filled and nothing is preselected. An edit form reads the row's
    /// MultiShiftDepartmentShiftId from the grid's DataKeyValues.
    /// </summary>
    protected void Grid_DepartmentMultiShift_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string MultiShiftDepartmentShiftId = "0";          
            if (e.Item.ItemIndex >= 0)
            {
                MultiShiftDepartmentShiftId = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MultiShiftDepartmentShiftId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // Both lists must be filled before LoadDepartmentMultiShiftDetails sets SelectedValue,
            // because that value has to match an item already in each list.
            LoadDepartment(editform);
            LoadMultiShift(editform);
            if (MultiShiftDepartmentShiftId != "0") {
                LoadDepartmentMultiShiftDetails(editform, MultiShiftDepartmentShiftId);
            }            
        }
    }

    /// <summary>
    /// Fills the nine shift drop-downs, drp_Shift1 to drp_Shift9, with the same "MultiShift" item
    /// set, one DAL call each. These control IDs must match those in the edit form template.
    /// </summary>
    private void LoadMultiShift(GridEditFormItem editform)
    {
        ListDAL listDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift1"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift2"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift3"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift4"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift5"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift6"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift7"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift8"), "", false, "", false, false);
        listDAL.GetItems_ComboBox("MultiShift", (DropDownList)editform.FindControl("drp_Shift9"), "", false, "", false, false);
    }

    private void LoadDepartment(GridEditFormItem editform)
    {
        ListDAL listDAL = new ListDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        listDAL.GetItems_ComboBox("Department", (DropDownList)editform.FindControl("drp_Department"), "", false, "", false, false);
    }

    /// <summary>
    /// Loads one stored record by id and copies it into the form. The record holds a single
    /// Shiftdate, so the From and To pickers both show that day, and saving without changing them
    /// rewrites just that one day.
    /// </summary>
    private void LoadDepartmentMultiShiftDetails(GridEditFormItem editform, string MultiShiftDepartmentShiftId)
    {
        DropDownList drp_Department = (DropDownList)editform.FindControl("drp_Department");
        RadDatePicker DTP_FromDate = (RadDatePicker)editform.FindControl("DTP_FromDate");
        RadDatePicker DTP_ToDate = (RadDatePicker)editform.FindControl("DTP_ToDate");
        DropDownList drp_Shift1 = (DropDownList)editform.FindControl("drp_Shift1");
        DropDownList drp_Shift2 = (DropDownList)editform.FindControl("drp_Shift2");
        DropDownList drp_Shift3 = (DropDownList)editform.FindControl("drp_Shift3");
        DropDownList drp_Shift4 = (DropDownList)editform.FindControl("drp_Shift4");
        DropDownList drp_Shift5 = (DropDownList)editform.FindControl("drp_Shift5");
        DropDownList drp_Shift6 = (DropDownList)editform.FindControl("drp_Shift6");
        DropDownList drp_Shift7 = (DropDownList)editform.FindControl("drp_Shift7");
        DropDownList drp_Shift8 = (DropDownList)editform.FindControl("drp_Shift8");
        DropDownList drp_Shift9 = (DropDownList)editform.FindControl("drp_Shift9");


        DepartmentMultiShiftDAL departmentMultiShiftDAL = new DepartmentMultiShiftDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        MultiShiftDepartmentShift multiShiftDepartmentShift = departmentMultiShiftDAL.GetDepartmentMultiShiftDetails(Convert.ToInt32(MultiShiftDepartmentShiftId));
        // SelectedValue is set from each id's string form, which relies on the list items using
        // those ids as their values.
        drp_Department.SelectedValue = multiShiftDepartmentShift.DepartmentId.ToString();
        DTP_FromDate.SelectedDate = Convert.ToDateTime(multiShiftDepartmentShift.Shiftdate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime(multiShiftDepartmentShift.Shiftdate);
        drp_Shift1.SelectedValue = multiShiftDepartmentShift.MultiShiftId1.ToString();
        drp_Shift2.SelectedValue = multiShiftDepartmentShift.MultiShiftId2.ToString();
        drp_Shift3.SelectedValue = multiShiftDepartmentShift.MultiShiftId3.ToString();
        drp_Shift4.SelectedValue = multiShiftDepartmentShift.MultiShiftId4.ToString();
        drp_Shift5.SelectedValue = multiShiftDepartmentShift.MultiShiftId5.ToString();
        drp_Shift6.SelectedValue = multiShiftDepartmentShift.MultiShiftId6.ToString();
        drp_Shift7.SelectedValue = multiShiftDepartmentShift.MultiShiftId7.ToString();
        drp_Shift8.SelectedValue = multiShiftDepartmentShift.MultiShiftId8.ToString();
        drp_Shift9.SelectedValue = multiShiftDepartmentShift.MultiShiftId9.ToString();
    }

    /// <summary>
    /// Handles Save on the edit form. Setting e.Canceled stops the grid's own update handling and
    /// leaves the work to SaveDepartmentMultiShiftDetails. A negative ItemIndex keeps the id at 0,
    /// which the save treats as a new record with nothing to delete.
    /// </summary>
    protected void Grid_DepartmentMultiShift_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {            
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            string MultiShiftDepartmentShiftId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                MultiShiftDepartmentShiftId = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MultiShiftDepartmentShiftId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveDepartmentMultiShiftDetails(editform, Convert.ToInt32(MultiShiftDepartmentShiftId));
            
        }
    }

    /// <summary>
    /// Checks both dates, deletes the edited record when the id is positive, then inserts one
    /// record per day from the From date through the To date inclusive. Each record carries the
    /// same department and nine shift values. For example, a To date three days after the From date
    /// produces four records. If the To date is before the From date, the loop body never runs and
    /// no record is inserted.
    /// </summary>
    private void SaveDepartmentMultiShiftDetails(GridEditFormItem editform, int MultiShiftDepartmentShiftId)
    {
        DropDownList drp_Department = (DropDownList)editform.FindControl("drp_Department");
        RadDatePicker DTP_FromDate = (RadDatePicker)editform.FindControl("DTP_FromDate");
        RadDatePicker DTP_ToDate = (RadDatePicker)editform.FindControl("DTP_ToDate");
        DropDownList drp_Shift1 = (DropDownList)editform.FindControl("drp_Shift1");
        DropDownList drp_Shift2 = (DropDownList)editform.FindControl("drp_Shift2");
        DropDownList drp_Shift3 = (DropDownList)editform.FindControl("drp_Shift3");
        DropDownList drp_Shift4 = (DropDownList)editform.FindControl("drp_Shift4");
        DropDownList drp_Shift5 = (DropDownList)editform.FindControl("drp_Shift5");
        DropDownList drp_Shift6 = (DropDownList)editform.FindControl("drp_Shift6");
        DropDownList drp_Shift7 = (DropDownList)editform.FindControl("drp_Shift7");
        DropDownList drp_Shift8 = (DropDownList)editform.FindControl("drp_Shift8");
        DropDownList drp_Shift9 = (DropDownList)editform.FindControl("drp_Shift9");
        SystemUser objSystemUser = (SystemUser)Session["objSystemUser"];
        string sqlCommand = string.Empty;
        Hashtable htRecord = new Hashtable();

        // A missing date ends the save before anything is deleted or written.
        if (DTP_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure"); return;
        }
        if (DTP_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure"); return;
        }
        System.DateTime StartDate;
        System.DateTime EndDate;
        StartDate = DTP_FromDate.SelectedDate.Value.Date;
        EndDate = DTP_ToDate.SelectedDate.Value.Date;
        if (MultiShiftDepartmentShiftId > 0)
        {
            new DepartmentMultiShiftDAL(null, objSystemUser).DeleteDepartmentMultiShift(MultiShiftDepartmentShiftId);
        }
        // The loop starts from the picker values again and compares whole dates, so the time of
        // day can never exclude the last day.
        for (StartDate = DTP_FromDate.SelectedDate.Value.Date; StartDate <= DTP_ToDate.SelectedDate.Value.Date; StartDate = StartDate.AddDays(1))
        {
            htRecord = new Hashtable();
            htRecord.Add("DepartmentId", drp_Department.SelectedValue);
            // Shiftdate is stored as a yyyy-MM-dd string. The Hashtable keys name the fields that
            // AssignDepartmentMultiShift receives, and sqlCommand is passed as an empty string.
            htRecord.Add("Shiftdate", StartDate.ToString("yyyy-MM-dd"));
            htRecord.Add("MultiShiftId1", drp_Shift1.SelectedValue);
            htRecord.Add("MultiShiftId2", drp_Shift2.SelectedValue);
            htRecord.Add("MultiShiftId3", drp_Shift3.SelectedValue);
            htRecord.Add("MultiShiftId4", drp_Shift4.SelectedValue);
            htRecord.Add("MultiShiftId5", drp_Shift5.SelectedValue);
            htRecord.Add("MultiShiftId6", drp_Shift6.SelectedValue);
            htRecord.Add("MultiShiftId7", drp_Shift7.SelectedValue);
            htRecord.Add("MultiShiftId8", drp_Shift8.SelectedValue);
            htRecord.Add("MultiShiftId9", drp_Shift9.SelectedValue);
            DepartmentMultiShiftDAL departmentMultiShiftDAL = new DepartmentMultiShiftDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
            departmentMultiShiftDAL.AssignDepartmentMultiShift(htRecord, sqlCommand);
        }
        // This text contains "Success", so MessageBox replaces the "Failure" argument with the
        // success icon.
        MessageBox("Department Multi Shift Assigned Successfully.", "Failure");
    }

    /// <summary>
    /// Shows a 400 by 40 RadAlert titled "Department Multi Shift". Any text containing "Success"
    /// gets the success image, whatever InformationIcon says. Otherwise "Failure" shows a plain
    /// alert, and any other value shows the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Department Multi Shift", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Department Multi Shift", "", "Images//success.png");
    }

    /// <summary>
    /// Deletes the row whose delete ImageButton was clicked, reading its id from the
    /// MultiShiftDepartmentShiftId cell text. Setting e.Canceled stops the grid's default delete,
    /// and Rebind then reloads the list and reapplies the permissions.
    /// </summary>
    protected void Grid_DepartmentMultiShift_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;        
        e.Item.Selected = true;
        GridDataItem item = (((e.CommandSource as ImageButton).NamingContainer) as GridDataItem);
        string MultiShiftDepartmentShiftId = item["MultiShiftDepartmentShiftId"].Text;
        DepartmentMultiShiftDAL departmentMultiShiftDAL = new DepartmentMultiShiftDAL(null, (eTimeMate_Library.ClassObj.SystemUser)HttpContext.Current.Session["objSystemUser"]);
        departmentMultiShiftDAL.DeleteDepartmentMultiShift(Convert.ToInt32(MultiShiftDepartmentShiftId));
        MessageBox("Department Multi Shift Deleted Successfully.", "Failure");
        Grid_DepartmentMultiShift.Rebind();       
    }
}
