/*
 * Lets a user pick employees from a filterable, sortable Telerik grid, choose a project and a
 * from/to date range, and submit the picks as one assignment. Page_Load fills the project combo
 * and sets both dates to today on first load. The grid gets its rows through NeedDataSource or the
 * sort handler, and both go through PopulateDataGrid, which also relabels the headers from app
 * settings. The click handler checks the dates and the selection, builds an EmployeeProject and
 * passes it to the data layer. Every alert goes through MessageBox, which picks its icon from the
 * message text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
public partial class AssignEmployeeProject : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs only on first load, so postbacks keep the user's chosen project and dates.
        if (!IsPostBack)
        {
            LoadProject();

            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate   = DateTime.Now;
        }
    }
    private void LoadProject()
    {
        // The logged-in user is read from session key "objSystemUser", and each data-access object
        // on this page is built from it.
        ListDAL objDAL = new ListDAL(null, (SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        objDAL.GetItems_ComboBox("Projects", drp_Project, "", false, "", false, false);
    }
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {       
        // The grid's current filter, if any, is put in front of a fixed clause that leaves out
        // rows with EmployeeId 0 or below and orders by StringCode, then NumericCode. Example: the
        // filter "CompanyId=3" becomes "CompanyId=3 and EmployeeId>0 order by StringCode asc,
        // NumericCode asc".
        String searchstr = Grid_Employee.MasterTableView.FilterExpression;
        if (searchstr.Trim() == "")
        {           
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {            
            PopulateDataGrid(searchstr + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }


    }
    /// <summary>
    /// Fills the grid from the "Employee" source using the given where/order text, with 0 passed as
    /// the record limit. SetCustomText runs after each bind so the headers show the configured
    /// labels.
    /// </summary>
    public void PopulateDataGrid(string FilterExpression)
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        String strMaxRecords = "0";     
        DataTable dt = objDAL.getDataGridRecordsWithMaxRecords("Employee",FilterExpression , Convert.ToInt32(strMaxRecords), "", "", "", "");
        Grid_Employee.DataSource = dt;
        SetCustomText();
    }
    private void SetCustomText()
    {
        String strEmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Each header has its default words replaced by the matching app setting. For example,
        // "Employee Name" becomes the EmployeeNameCustomText value.
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
        // The button label takes the EmployeeCustomText setting in place of "Employee".
        btn_AssignEmployeeProject.Text = btn_AssignEmployeeProject.Text.Replace("Employee", strEmployeeCustomText);
    }

    protected void Grid_Employee_SortCommand(object sender, GridSortCommandEventArgs e)
    {

        String ordercolumn = "";

        // For the EmployeeCode column, one sort is mapped onto two underlying columns, StringCode
        // and NumericCode, both in the same direction. A cleared sort leaves ordercolumn empty and
        // falls to the general branch.
        switch (e.NewSortOrder)
        {
            case Telerik.Web.UI.GridSortOrder.Ascending:
                ordercolumn = "StringCode asc , NumericCode asc";
                break;

            case Telerik.Web.UI.GridSortOrder.Descending:
                ordercolumn = "StringCode desc , NumericCode desc";
                break;
            default:
                break;
        }

        if (e.CommandArgument == "EmployeeCode" && ordercolumn != "")
        {



            // Only the EmployeeId clause is used here, so an active grid filter is not applied to
            // the sorted result.
            String FilterCondition = "EmployeeId>0 order by " + ordercolumn;
            PopulateDataGrid(FilterCondition);
        }
        else
        {
            // Other columns are sorted by the command argument only when it matches a rendered
            // column's sort expression. Any order other than Ascending appends " desc".
            if (e.NewSortOrder.ToString() != "" && IsGridSortExpression(Convert.ToString(e.CommandArgument)))
            {
                String sortby = "asc";
                if (e.NewSortOrder == GridSortOrder.Ascending)
                {
                    sortby = " asc";
                }
                else
                {
                    sortby = " desc";
                }
                String FilterCondition = "EmployeeId>0 order by " + e.CommandArgument + sortby;
                PopulateDataGrid(FilterCondition);



            }
        }
    }
    /// <summary>
    /// Returns true only for a non-empty expression that equals, case-sensitively, the
    /// SortExpression of one of the master table's rendered columns. For example, "employeename"
    /// does not match "EmployeeName".
    /// </summary>
    private bool IsGridSortExpression(String sortExpression)
    {
        if (String.IsNullOrEmpty(sortExpression))
        {
            return false;
        }
        foreach (GridColumn column in Grid_Employee.MasterTableView.RenderColumns)
        {
            if (String.Equals(column.SortExpression, sortExpression, StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }
    protected void btn_AssignEmployeeProject_Click(object sender, EventArgs e)
    {
        Object login = Session["objSystemUser"];

        EmployeeProject objEmployeeProject = new EmployeeProject();
        eTimeMate_Library.Data_Access_Layler.EmployeeProjectDAL objDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeProjectDAL(null, (eTimeMate_Library.ClassObj.SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        objEmployeeProject.EmployeeIds = new ArrayList();
       
        ArrayList objArrayEmp = new ArrayList();

        // The dates are checked first, so with no date and no selected rows the user sees the date
        // message.
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }
        int i = 0;

        // Counts the selected rows and collects each row's EmployeeId data key as a string. i
        // stays 0 when nothing is selected.
        foreach (GridDataItem dataItem in Grid_Employee.SelectedItems)
        {

            i++;

            int EmployeeId 	        = Convert.ToInt32(dataItem.GetDataKeyValue("EmployeeId"));
            objArrayEmp.Add(EmployeeId.ToString());
        }

        if (i == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }

        DateTime dateFrom = Convert.ToDateTime(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        DateTime dateTo   = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        objEmployeeProject.EmployeeIds          = objArrayEmp;
        objEmployeeProject.EmployeeProjectId    = 0;
        // The dates go to the data layer as "yyyy-MM-dd" text, which drops the time of day.
        // ProjectId is parsed from the combo's selected value.
        objEmployeeProject.ProjectFromDate      = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objEmployeeProject.ProjectToDate        = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objEmployeeProject.ProjectId            = Convert.ToInt32(drp_Project.SelectedValue);
        objDAL.AssignEmployeeProject(objEmployeeProject, "");
        // The "Failure" argument is overridden in MessageBox because the text contains "Success",
        // so the success icon is shown.
        MessageBox("Employee shift Assigned Successfully.","Failure");

    }
   
    /// <summary>
    /// Replaces "Employee" with the EmployeeCustomText setting in both the message and the title.
    /// It switches to the success icon whenever the text contains "Success"; otherwise the given
    /// icon name decides. Example: "Please select at least one Employee." keeps the plain alert.
    /// </summary>
    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        String strEmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", strEmployeeCustomText);
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift".Replace("Employee", strEmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift".Replace("Employee", strEmployeeCustomText), "", "Images//success.png");
        }
    }

    /// <summary>
    /// For the pager row, rebuilds the page-size combo with the fixed choices 10, 50, 100 and 500.
    /// Each item is tagged with the table view's client ID, and the item equal to the current page
    /// size is preselected.
    /// </summary>
    protected void Grid_Employee_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {           

            GridPagerItem pager = (GridPagerItem)e.Item;
            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = pager.Paging.DataSourceCount;
            Dictionary<string, string> data = new Dictionary<string, string>() {
              { "10", "10" }, { "50", "50" },{ "100", "100" }, {"500","500"}
            };
            combo.Items.Clear();
            foreach (KeyValuePair<string, string> dictEntry in data)
            {
                RadComboBoxItem _li = new RadComboBoxItem();
                _li.Text = dictEntry.Key;
                _li.Value = dictEntry.Value;
                _li.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                combo.Items.Add(_li);
            }
            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
        

    }
}
