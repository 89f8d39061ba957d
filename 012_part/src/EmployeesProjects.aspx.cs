/*
 * Lists, edits and deletes employee project assignments in a Telerik grid. NeedDataSource loads
 * the EmployeeProjects rows and applies the grid's own filter expression. When an edit form is
 * bound, the project list is filled first and the saved record is then loaded into the form. On
 * update, the form is checked and the old record is deleted by its id before a new assignment is
 * saved. Messages and captions replace the word "Employee" with the EmployeeCustomText app
 * setting.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class EmployeesProjects : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    #region PageEvent
    protected void Grid_EmployeeProject_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();

    }
    /// <summary>
    /// Reads EmployeeProjects through DataGridDAL. It passes the grid's filter expression and a
    /// record count of 0 parsed from the string "0".
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL objDataSource = new DataGridDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string MaxRecord = "0";
        string strWhere = Grid_EmployeeProject.MasterTableView.FilterExpression;
        DataTable dt = objDataSource.getDataGridRecordsWithMaxRecords("EmployeeProjects", strWhere, Convert.ToInt32(MaxRecord));

        Grid_EmployeeProject.DataSource = dt;
    }
    #endregion

    /// <summary>
    /// Cancels the grid's default delete and reads EmployeeProjectId from the row's cell text. It
    /// deletes that record, then rebinds so the row disappears.
    /// </summary>
    protected void Grid_EmployeeProject_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string EmployeeShiftId = item["EmployeeProjectId"].Text;
        EmployeeProjectDAL objDal = new EmployeeProjectDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objDal.DeleteEmployeeProject(Convert.ToInt32(EmployeeShiftId));
        // The text contains "Success", so MessageBox shows the success icon even though "Failure"
        // is passed.
        MessageBox("Employee Project Deleted Successfully.", "Failure");
        Grid_EmployeeProject.Rebind();
    }
    /// <summary>
    /// The icon argument is replaced by "Success" whenever the message contains that word. Both the
    /// message and the fixed "Employee Shift" title have "Employee" replaced. For example, with
    /// custom text "Staff" the title becomes "Staff Shift".
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string CustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", CustomText), 400, 40, "Employee Shift".Replace("Employee", CustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", CustomText), 400, 40, "Employee Shift".Replace("Employee", CustomText), "", "Images//success.png");
        }
    }
    /// <summary>
    /// For the pager item, the page-size combo is rebuilt with 10, 50, 100 and 500. Each item is
    /// tagged with the owner table view's client id, and the entry for the current PageSize is
    /// selected.
    /// </summary>
    protected void Grid_EmployeeProject_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {

            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            int itemcount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> mydict = new Dictionary<string, string>()
            {
                {"10","10"},
                {"50","50"},
                {"100","100"},
                {"500","500"}
            };
            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> pair in mydict)
            {
                RadComboBoxItem combo = new RadComboBoxItem
                {
                    Text = pair.Key,
                    Value = pair.Value
                };
                combo.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(combo);
            }
            RadComboBoxItem selectedValue = PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString());
            selectedValue.Selected = true;

        }
    }
    /// <summary>
    /// Cancels the grid's default update. The id stays "0" when ItemIndex is negative, as on an
    /// insert form, and comes from the row's data keys otherwise.
    /// </summary>
    protected void Grid_EmployeeProject_UpdateCommand(object sender, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;
            GridEditableItem editedItem = e.Item as GridEditableItem;
            string Id = "0";
            if (e.Item.ItemIndex >= 0)
            {
                Id = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeProjectId"].ToString();
            }
            GridEditFormItem form = (GridEditFormItem)e.Item;
            SaveEmployeeProjectDetails(form, Convert.ToInt32(Id));
        }
    }
    /// <summary>
    /// Returns early with a message if either date is empty. Otherwise it builds a single-employee
    /// assignment, deletes the record with the given id and assigns the new one. An update is
    /// therefore a delete followed by an insert.
    /// </summary>
    private void SaveEmployeeProjectDetails(GridEditFormItem editform, Int64 EmployeeShiftId)
    {
        TextBox txtEmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        RadDatePicker DTP_FromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker DTP_ToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        DropDownList drp_Project = editform.FindControl("drp_Project") as DropDownList;
        Label EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;
        object ClientID = Session["objSystemUser"];
        if (DTP_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }
        if (DTP_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }
        DateTime? d1 = DTP_FromDate.SelectedDate;
        DateTime eDate = d1.Value;
        DateTime? d2 = DTP_ToDate.SelectedDate;
        DateTime edate = d2.Value;

        EmployeeProjectDAL objDAL = new EmployeeProjectDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);

        EmployeeProject objNew = new EmployeeProject();

        objNew.EmployeeIds = new ArrayList();
        objNew.EmployeeIds.Add(EmployeeId.Text);
        objNew.EmployeeProjectId = 0;
        // Both dates are passed to the data layer as yyyy-MM-dd strings, without the time part.
        objNew.ProjectFromDate = DTP_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objNew.ProjectToDate = DTP_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        // Convert.ToInt32 throws if the selected project value is not numeric.
        objNew.ProjectId = Convert.ToInt32(drp_Project.SelectedValue);
        objDAL.DeleteEmployeeProject(EmployeeShiftId);
        objDAL.AssignEmployeeProject(objNew);
        MessageBox("Employee Shift Updated Successfully.", "Failure");
    }
    /// <summary>
    /// Fills the edit form from the stored record. The employee box shows "Name(Code)", and the
    /// hidden label keeps the EmployeeId that is saved later.
    /// </summary>
    private void LoadEmployeeProjectDetails(GridEditFormItem editform, string EmployeeShiftId)
    {
        TextBox txtEmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        RadDatePicker DTP_FromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker DTP_ToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        DropDownList drp_Project = editform.FindControl("drp_Project") as DropDownList;
        Label EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;
        EmployeeProjectDAL edalHoliday = new EmployeeProjectDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        EmployeeProject objNew = edalHoliday.GetEmployeeProjectDetails(Convert.ToInt32(EmployeeShiftId));
        txtEmployeeName.Text = objNew.EmployeeName + "(" + objNew.EmployeeCode + ")";
        DTP_FromDate.SelectedDate = Convert.ToDateTime(objNew.ProjectFromDate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime(objNew.ProjectToDate);
        drp_Project.SelectedValue = objNew.ProjectId.ToString();
        EmployeeId.Text = objNew.EmployeeId.ToString();

    }
    /// <summary>
    /// Sets the insert and update captions with the custom text and fills the project list. Saved
    /// details are loaded only for an existing row. LoadProject has to run first, so that the
    /// stored ProjectId has a matching item when SelectedValue is set.
    /// </summary>
    protected void Grid_EmployeeProject_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            string Id = "0";
            if (e.Item.ItemIndex >= 0)
            {
                Id = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeProjectId"].ToString();
            }
            GridEditFormItem form = (GridEditFormItem)e.Item;
            string CustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
            e.Item.OwnerTableView.EditFormSettings.InsertCaption = "Add " + CustomText + " Project";
            e.Item.OwnerTableView.EditFormSettings.CaptionFormatString = "Update " + CustomText + " Project";
            ((HtmlGenericControl)form.FindControl("legend_title")).InnerText = ((HtmlGenericControl)form.FindControl("legend_title")).InnerText.Replace("Employee", CustomText);
            LoadProject(form);
            if (Id != "0")
            {
                LoadEmployeeProjectDetails(form, Id);
            }


        }
    }
    /// <summary>
    /// Fills drp_Project with the "Projects" items through ListDAL, using the session's SystemUser.
    /// </summary>
    private void LoadProject(GridEditFormItem editform)
    {

        ListDAL objListDAL = new ListDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Projects", editform.FindControl("drp_Project") as DropDownList, "", true);

    }
}
