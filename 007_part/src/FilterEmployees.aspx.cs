/*
 * Shows employees in a RadGrid so the user can pick some and forward their ids to a report page.
 * Data is bound through PopulateDataGrid, both on NeedDataSource and on sort, using an
 * "EmployeeId>0 order by ..." filter. Each bind also renames the button and column headers from
 * appSettings. On submit, the selected ids are joined into a path built from the Report query
 * value. The path is checked against URL authorization for the current user and then executed with
 * Server.Transfer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Web.Security;

public class FilterEmployees : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadGrid Grid_Employee;
    protected Telerik.Web.UI.RadButton btn_FilterEmployee;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_Employee_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // By default, rows are ordered by the StringCode and NumericCode pair rather than by a
        // single code column.
        this.PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
    }

    public void PopulateDataGrid(string FilterExpression)
    {
        // MaxRecords "0" is passed as the integer 0, and the DAL decides what that limit means.
        DataGridDAL objGridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);
        string MaxRecords = "0";
        DataTable dt = objGridDAL.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(MaxRecords), "", "", "", "");
        this.Grid_Employee.DataSource = dt;

        // Header text is reapplied on every bind, because the grid columns can be rebuilt between
        // requests.
        SetCustomText();
    }

    private void SetCustomText()
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        // String.Replace with a null replacement removes the word. With "Staff", "Filter Employee"
        // becomes "Filter Staff".
        btn_FilterEmployee.Text = btn_FilterEmployee.Text.Replace("Employee", EmployeeCustomText);
        foreach (GridColumn gridColumn in Grid_Employee.Columns)
        {
            // The two-word headers are replaced before anything else, so "Employee Code" is
            // matched as a whole.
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

    /// <summary>
    /// EmployeeCode is sorted through the StringCode and NumericCode pair. Any other column is
    /// sorted only when its argument matches a rendered column's SortExpression.
    /// </summary>
    protected void Grid_Employee_SortCommand(object source, Telerik.Web.UI.GridSortCommandEventArgs e)
    {
        string SortExpression = "";
        switch (e.NewSortOrder)
        {
            case Telerik.Web.UI.GridSortOrder.Ascending:
                SortExpression = "StringCode asc , NumericCode asc";
                break;
            case Telerik.Web.UI.GridSortOrder.Descending:
                SortExpression = "StringCode desc , NumericCode desc";
                break;
        }

        if (Convert.ToString(e.CommandArgument) == "EmployeeCode" && SortExpression != "")
        {
            string FilterExpression = "EmployeeId>0 order by " + SortExpression;
            PopulateDataGrid(FilterExpression);
        }
        else
        {
            if (e.NewSortOrder.ToString() != "" && IsGridSortExpression(Convert.ToString(e.CommandArgument)))
            {
                string Order_Id = "asc";
                if (e.NewSortOrder == Telerik.Web.UI.GridSortOrder.Ascending)
                {
                    Order_Id = " asc";
                }
                else
                {
                    Order_Id = " desc";
                }
                string FilterExpression = "EmployeeId>0 order by " + e.CommandArgument + Order_Id;
                PopulateDataGrid(FilterExpression);
            }
        }
    }

    /// <summary>
    /// Only a SortExpression declared on a rendered column can reach the ORDER BY, and null or
    /// empty input returns false.
    /// </summary>
    private bool IsGridSortExpression(string sortExpression)
    {
        if (string.IsNullOrEmpty(sortExpression))
            return false;
        foreach (GridColumn gridColumn in Grid_Employee.MasterTableView.RenderColumns)
        {
            if (!string.IsNullOrEmpty(gridColumn.SortExpression) && gridColumn.SortExpression == sortExpression)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The pager's size combo is rebuilt with five fixed sizes. The table view's current PageSize
    /// must be one of them, because FindItemByValue returns null otherwise.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            int itemsCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> items = new Dictionary<string, string>() 
                                                        {
                                                          { "10", "10" },
                                                          { "50", "50" },
                                                          { "100", "100" },
                                                          { "500", "500" },
                                                          { "800", "800" }
                                                        };

            PageSizeComboBox.Items.Clear();

            foreach (KeyValuePair<string, string> entry in items)
            {
                var comboItem = new RadComboBoxItem() { Text = entry.Key, Value = entry.Value };
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(comboItem);
            }

            RadComboBoxItem item = PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString());
            item.Selected = true;
        }
    }

    protected void btn_FilterEmployee_OnClick(Object sender, EventArgs e)
    {
        int i = 0;
        string EmployeeIds = "";
        string EmployeeCodes = "";
        // Ids and codes are read from the cell text of the selected rows on the current page.
        foreach (GridDataItem Grid_Results_Row in Grid_Employee.SelectedItems)
        {
            EmployeeIds += Convert.ToString(Grid_Results_Row["EmployeeId"].Text) + ",";
            EmployeeCodes += Convert.ToString(Grid_Results_Row["EmployeeCode"].Text) + ",";
            i++;
        }
        if (EmployeeIds != "")
        {
            // Removes the trailing comma, so "3,8," becomes "3,8".
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
            EmployeeCodes = EmployeeCodes.Remove(EmployeeCodes.LastIndexOf(","));
        }

        string path = "";
        // ReportType takes precedence. ReportName is used only when WindowAndLabelTitle is also
        // present, and both routes read the Report value as the page name.
        if (Request.QueryString["ReportType"] != null)
        {
            path = Request.QueryString["Report"].ToString() + ".aspx?ReportType=" + Request.QueryString["ReportType"] + "&EmployeeIds=" + EmployeeIds;
        }
        else if (Request.QueryString["ReportName"] != null && Request.QueryString["WindowAndLabelTitle"] != null)
        {
            path = Request.QueryString["Report"].ToString() + ".aspx?ReportName=" + Request.QueryString["ReportName"] + "&WindowAndLabelTitle=" + Request.QueryString["WindowAndLabelTitle"] + "&EmployeeIds=" + EmployeeIds;
        }

        // The selection count is checked only after the path is built, and zero selections show an
        // alert without navigating.
        if (i == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        // The page part of the path is resolved against this page's folder. It is checked for the
        // current user and HTTP method, and a denied check raises HTTP 403 before Server.Transfer
        // runs it in the same request.
        string targetPage = VirtualPathUtility.ToAbsolute(VirtualPathUtility.Combine(Request.CurrentExecutionFilePath, path.Split('?')[0]));
        if (!UrlAuthorizationModule.CheckUrlAccessForPrincipal(targetPage, User, Request.HttpMethod))
            throw new HttpException(403, "Access denied.");
        Server.Transfer(path);
    }

    /// <summary>
    /// The word "Employee" is rewritten to the configured text in both the message and the title.
    /// Any message containing "Success" switches to the success icon, whatever icon was passed.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40,
                                        "Filter Employee".Replace("Employee", EmployeeCustomText), "");
        else
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40,
                                       "Filter Employee".Replace("Employee", EmployeeCustomText), ""
                                       , "Images//success.png");
    }
}
