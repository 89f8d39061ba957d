/*
 * Drives a Telerik RadGrid of vacancy records and its edit form. NeedDataSource loads the rows
 * through DataGridDAL, and the delete handler calls Rebind to refresh them. When an edit or insert
 * form binds, the job-title DropDownList and the hiring-manager RadComboBox are filled first, and
 * an existing row's stored vacancy is then copied in. The update handler checks the hiring manager
 * and reads the controls into a Hashtable for VacancyDAL.AddorEditVacancy, with a condition that
 * is empty for a new record. Each data access object is built from the SystemUser held in session
 * under "objSystemUser", and results and validation messages appear in a RadAlert.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Data;

public partial class Vacancies : System.Web.UI.Page
{ 
    /// <summary>
    /// Runs on every request, postbacks included, so column and command-bar visibility are set
    /// again before the grid renders.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        CheckLoginUserPermission();
    }

    protected void Grid_Vacancy_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL GridTMServices = new DataGridDAL(null,HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string MaxRecords = "0";

        // The string "0" becomes the integer 0 for the max-records argument. Only DataSource is
        // set, because the grid binds the data itself after NeedDataSource.
        var filterTable = GridTMServices.getDataGridRecordsWithMaxRecords("Vacancy", "", Convert.ToInt32(MaxRecords), "", "", "","");

        Grid_Vacancy.DataSource = filterTable;
    }

    private void CheckLoginUserPermission()
    {
        SystemUser ObjSysUser = (Session["objSystemUser"] as SystemUser);

        // Admins keep the grid's declared settings. Everyone else starts with the command bar and
        // both the edit and delete columns hidden.
        if (!Convert.ToBoolean(ObjSysUser.IsAdmin))
        {
            Grid_Vacancy.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Vacancy.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Vacancy.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            // Ids are applied in list order. Id 14 re-hides everything an earlier id turned on, 15
            // shows the command bar at the top, 16 shows the edit column and 17 shows the delete
            // column.
            foreach (int nPermissionId in ObjSysUser.PermissionIds)
            {
                Int16 nPermissionInfo = (Int16)nPermissionId;
                if (nPermissionInfo == 14)
                {
                    Grid_Vacancy.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Vacancy.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Vacancy.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }

                if (nPermissionInfo == 15)
                {
                    Grid_Vacancy.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }

                if (nPermissionInfo == 16)
                {
                    Grid_Vacancy.Columns.FindByUniqueName("EditColumn").Visible = true;
                }

                if (nPermissionInfo == 17)
                {
                    Grid_Vacancy.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_Vacancy_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if ((e.Item is GridEditFormItem) && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string strID = "0";


            // An insert form has a negative ItemIndex, so strID stays "0" and no stored vacancy is
            // loaded.
            if (e.Item.ItemIndex >= 0)//check if we are in edit mode
            {
                strID = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["VacancyId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            // Both lists are filled before LoadVacancyDetails, so the job-title value it selects
            // is already among the items.
            LoadJobTitle(editform);
            LoadReportTo(editform);
            if (strID != "0")
            {
                LoadVacancyDetails(editform, strID);
            }
        }
    }

    private void LoadJobTitle(GridEditFormItem editform)
    {
        ListDAL ListTMServices = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        ListTMServices.GetItems_ComboBox("JobTitles", editform.FindControl("drp_JobTitle") as DropDownList, "", false);
    }

    private void LoadReportTo(GridEditFormItem editform)
    {
        ListDAL ListTMServices = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        DataTable ObjDataTable = ListTMServices.GetItems_ListBox_DataTable("Employee", false);
        RadComboBox ObjCombo = editform.FindControl("drp_HiringManager") as RadComboBox;
        // The first column of the returned table supplies the item values and the second the
        // display text, so the combo's SelectedValue is whatever the first column holds.
        ObjCombo.DataValueField = ObjDataTable.Columns[0].ColumnName;
        ObjCombo.DataTextField = ObjDataTable.Columns[1].ColumnName;
        ObjCombo.DataSource = ObjDataTable;
        ObjCombo.DataBind();
    }

    protected void Grid_Vacancy_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if ((e.Item is GridEditFormItem) && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's built-in update, so the record is saved only through
            // SaveVacancyDetails.
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            string strID = "0";


            // An insert form gives an id of 0, which SaveVacancyDetails treats as a new record.
            if (e.Item.ItemIndex >= 0)//check if we are in edit mode
            {
                strID = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["VacancyId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            SaveVacancyDetails(editform, Convert.ToInt32(strID));
        }
    }

    private void SaveVacancyDetails(GridEditFormItem editform, int VacancyId)
    {
        TextBox txt_NAME = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_JobTitle = editform.FindControl("drp_JobTitle") as DropDownList;
        RadComboBox drp_HiringManager = editform.FindControl("drp_HiringManager") as RadComboBox;
        RadNumericTextBox txt_NumberOfPosition = editform.FindControl("txt_NumberOfPosition") as RadNumericTextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;
        RadioButtonList rbtn_Active = editform.FindControl("rbtn_Active") as RadioButtonList;

        string condition = string.Empty;
        Hashtable keyvalues = new Hashtable();

        keyvalues.Add("VacancyId", VacancyId);
        // This check runs before any other field is read. If the combo's text is empty, the save
        // stops with a message and nothing reaches VacancyDAL.
        if (drp_HiringManager.Text == "")
        {
            MessageBox("Please select the Hiring Manager");
            return;
        }

        // A nonzero id such as 7 gives the condition " VacancyId=7". For 0 the condition stays
        // empty.
        if (VacancyId != 0)
            condition = " VacancyId=" + VacancyId;

        keyvalues.Add("VacancyName", txt_NAME.Text.Trim());
        keyvalues.Add("JobTitleId", drp_JobTitle.SelectedValue);
        // When the combo has text but no selected item value, HiringManagerId is left out of the
        // Hashtable.
        if (drp_HiringManager.SelectedValue != "")
            keyvalues.Add("HiringManagerId", drp_HiringManager.SelectedValue);
        // The number of positions is sent as trimmed text, not as a number.
        keyvalues.Add("NumberOfPosition", txt_NumberOfPosition.Text.Trim());
        keyvalues.Add("Description", txt_Description.Text.Trim());
        // IsActive is 1 when the first radio item is selected and 0 otherwise, whatever the other
        // items are.
        keyvalues.Add("IsActive", Convert.ToInt32(rbtn_Active.Items[0].Selected));

        VacancyDAL VacancyTMServices = new VacancyDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string retvalue = VacancyTMServices.AddorEditVacancy(keyvalues, condition);
        MessageBox(retvalue);
    }

    protected void Grid_Vacancy_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete, so the row is removed only through VacancyDAL.
        e.Canceled = true;//cancel the default operation
        e.Item.Selected = true;

        // The clicked ImageButton's naming container is its grid row. The id comes from the text
        // of that row's VacancyId cell, so the grid must render that column.
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string VacancyID = (dataItem as GridEditableItem)["VacancyId"].Text;

        VacancyDAL VacancyTMServices = new VacancyDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string retvalue = VacancyTMServices.DeleteVacancy(Convert.ToInt32(VacancyID));
        MessageBox(retvalue);
        // Rebind re-queries the list, so the deleted row disappears.
        Grid_Vacancy.Rebind();
    }

    /// <summary>
    /// Uses the same control ids as SaveVacancyDetails and fills them from the record that
    /// GetVacancyDetails returns.
    /// </summary>
    private void LoadVacancyDetails(GridEditFormItem editform, string VacancyId)
    {
        TextBox txt_NAME = editform.FindControl("txt_Name") as TextBox;
        DropDownList drp_JobTitle = editform.FindControl("drp_JobTitle") as DropDownList;
        RadComboBox drp_HiringManager = editform.FindControl("drp_HiringManager") as RadComboBox;
        RadNumericTextBox txt_NumberOfPosition = editform.FindControl("txt_NumberOfPosition") as RadNumericTextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;
        RadioButtonList rbtn_Active = editform.FindControl("rbtn_Active") as RadioButtonList;

        VacancyDAL VacancyTMServices = new VacancyDAL(null,HttpContext.Current.Session["objSystemUser"] as SystemUser);
        var ObjInfo = VacancyTMServices.GetVacancyDetails(Convert.ToInt32(VacancyId));

        txt_NAME.Text = ObjInfo.VacancyName;
        drp_JobTitle.SelectedValue = ObjInfo.JobTitleId.ToString();
        EmployeeDAL EmployeeTMServices = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The hiring manager is looked up as an employee, and the combo gets only display text in
        // the form name, hyphen, code. Its SelectedValue is not set here.
        var StaffInfo = EmployeeTMServices.GetEmployeeDetails((long)ObjInfo.HiringManagerId, "");
        drp_HiringManager.Text = StaffInfo.StaffName+"-"+StaffInfo.StaffCode;
        txt_NumberOfPosition.Text = ObjInfo.NumberOfPosition.ToString();
        txt_Description.Text = ObjInfo.Description;
        // Only the first radio item's selection is set, mirroring how IsActive is read back on
        // save.
        rbtn_Active.Items[0].Selected = Convert.ToBoolean(ObjInfo.IsActive);
    }

    /// <summary>
    /// Shows the text in a 400 by 40 RadAlert titled "Vacancy", through the page's
    /// RadWindowManager1.
    /// </summary>
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Vacancy","");
    }
}
