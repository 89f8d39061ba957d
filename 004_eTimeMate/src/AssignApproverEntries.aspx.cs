/*
 * Lets a user pick employees from a filtered, sortable Telerik grid and assign them an approver
 * workflow for a chosen company, department, location and entity type. The first request fills the
 * three lookup combo boxes. The grid then pulls its rows through NeedDataSource, which hands a
 * combined filter-and-order string to PopulateDataGrid, and the sort handler builds its own string
 * for the same method. Each load also rewrites column headers and labels from AppSettings custom
 * texts. The assign button gathers the selected rows' EmployeeId keys into a comma-wrapped list
 * and passes it, with the form values, to the employee data layer, and MessageBox reports the
 * outcome.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Data.OleDb;
using Telerik.Web.UI;

public partial class AssignApproverEntries : System.Web.UI.Page
{
    /// <summary>
    /// The lookup lists are filled only on the first request, so a postback does not refill them
    /// before the assign handler reads their SelectedValue.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadLocation();
        }

    }

  
    /// <summary>
    /// Called whenever the grid needs rows. The DAL receives a where-clause fragment that already
    /// carries its ORDER BY. With no grid filter it is EmployeeId&gt;0 order by StringCode asc,
    /// NumericCode asc. With a grid filter F it becomes F and EmployeeId&gt;0 order by the same
    /// columns, so both the user's filter and the fixed condition apply.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        string FilterExpression = Grid_Employee.MasterTableView.FilterExpression;
        if (FilterExpression.Trim() == "")
        {
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {
            PopulateDataGrid(FilterExpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
    }

    /// <summary>
    /// Fetches Employee rows for the given filter through a DAL built for the session's SystemUser,
    /// passing zero as the max-records argument. It then assigns the table as the grid's data
    /// source and refreshes the header texts. It sets DataSource only and does not call Rebind.
    /// </summary>
    public void PopulateDataGrid(string FilterExpression)
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));

        string APIDataMaxRecords = "0";

        DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, (int)Convert.ToInt16(APIDataMaxRecords), "", "", "", "");

        Grid_Employee.DataSource = dt;
        SetCustomText();
    }

    /// <summary>
    /// Replaces built-in words in every column header with the matching AppSettings value and sets
    /// the company and department labels. Employee Code and Employee Name are replaced before the
    /// single words, so the two-word phrases match whole. This runs on every load, so a header
    /// already rewritten changes again only if its custom text itself contains one of these words.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCode = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        lbl_Company.Text = System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        lbl_Department.Text = System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];

        foreach (GridColumn column in Grid_Employee.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    protected void Grid_Employee_SortCommand(object source, Telerik.Web.UI.GridSortCommandEventArgs e)
    {
        // SortExpression stays empty when the new order is neither ascending nor descending, which
        // keeps the first branch below from running.
        String SortExpression = "";
        switch (e.NewSortOrder)
        {
            case Telerik.Web.UI.GridSortOrder.Ascending:
                SortExpression = "StringCode asc , NumericCode asc";
                break;
            case Telerik.Web.UI.GridSortOrder.Descending:
                SortExpression = "StringCode desc , NumericCode desc";
                break;
        }
        // For the EmployeeCode column the order is the StringCode and NumericCode pair in the
        // chosen direction, matching the default order used in NeedDataSource. EmployeeId>0 is the
        // only condition.
        if (e.CommandArgument == "EmployeeCode" && SortExpression != "")
        {
            string FilterExpression = "EmployeeId>0 order by " + SortExpression;
            PopulateDataGrid(FilterExpression);
            return;
        }
        else if (e.NewSortOrder.ToString() != "" && IsSortableColumn(Convert.ToString(e.CommandArgument)))
        {
            string order = "asc";
            if (e.NewSortOrder == Telerik.Web.UI.GridSortOrder.Ascending)
            {
                order = " asc";
            }
            else
            {
                order = " desc";
            }
            string FilterExpression = "EmployeeId>0 order by " + e.CommandArgument + order;
            PopulateDataGrid(FilterExpression);
            return;
        }
    }

    /// <summary>
    /// Returns true only when the text equals some grid column's SortExpression under an ordinal,
    /// case-sensitive comparison. Null or empty text returns false.
    /// </summary>
    private bool IsSortableColumn(string sortExpression)
    {
        if (string.IsNullOrEmpty(sortExpression))
        {
            return false;
        }
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            if (string.Equals(column.SortExpression, sortExpression, StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }


    private void LoadCompany()
    {
        object objSystemUser = Session["objSystemUser"];
        ListDAL objListDAL = new ListDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
        objListDAL.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }
    private void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
        objListDAL.GetItems_ComboBox("Department", drp_Department, "", true, "", false, false);
    }
    private void LoadLocation()
    {
        ListDAL objListDAL = new ListDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
        objListDAL.GetItems_ComboBox("Location", drp_Location, "", true, "", false, false);
    }

    /// <summary>
    /// Collects the selected rows' EmployeeId keys and passes them, with the workflow name and the
    /// four drop-down values, to UpdateApprovedEntries.
    /// </summary>
    protected void btn_AssignEmployeeShift_OnClick(object sender, EventArgs e)
    {
        object objSystemUser = Session["objSystemUser"];
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
        int counter = 0;
        string EmployeeIds = "";
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            counter = counter + 1;
            int EmployeeId = Convert.ToInt32(item.GetDataKeyValue("EmployeeId"));
            EmployeeIds = EmployeeIds + EmployeeId + ",";
        }
        if (EmployeeIds.Trim() != "")
        {
            // Selecting ids 5 and 12 gives 5,12, before this line and ,5,12, after it, so every id
            // is enclosed by commas on both sides.
            EmployeeIds = "," + EmployeeIds;
        }
        // With no rows selected, the method shows a warning and returns before any update.
        if (counter == 0)
        {
            this.MessageBox("Please select at least one Employee.");
            return;
        }
        objEmployeeDAL.UpdateApprovedEntries(txt_WorkFlowName.Text, drp_Department.SelectedValue.ToString(), drp_Company.SelectedValue.ToString(), drp_Location.SelectedValue.ToString(), drp_EntityType.SelectedValue.ToString(), EmployeeIds);
        this.MessageBox("Approver Assigned Successfully.");
    }

    /// <summary>
    /// Each time a pager item is created, its page-size combo is rebuilt with the choices 10, 50,
    /// 100 and 500.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            var dict = new Dictionary<string, string>() { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };
            PageSizeComboBox.Items.Clear();
            foreach (var item in dict)
            {
                var combItem = new RadComboBoxItem();
                RadComboBoxItem mainItem = combItem;
                combItem.Text = item.Key;
                combItem.Value = item.Value;
                // Each choice carries the owning table view's client ID as an attribute.
                mainItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(mainItem);
            }
            // Marks as selected the choice whose value equals the table view's current PageSize.
            // The current page size has to be one of the four values for this lookup to find an
            // item.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Shows a 500 by 40 RadAlert after replacing the word Employee with its configured custom
    /// text. Any message containing Success switches to the success image whatever icon was passed.
    /// So Approver Assigned Successfully. shows success.png, while the selection warning uses the
    /// default alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Approver".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Approver".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }
    }
}
