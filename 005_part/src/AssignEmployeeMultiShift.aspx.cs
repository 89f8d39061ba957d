/*
 * Lets a user assign up to nine multi-shift slots over a date range to employees picked in a grid.
 * On the first request both date pickers default to today and all nine shift combos are filled
 * from the same "MultiShift" list. The grid binds on demand through PopulateDataGrid, which also
 * relabels column headers from configuration. The assign click checks the dates and the selection,
 * copies the nine combo values and the formatted dates into one MultiShiftEmployeeShift, and
 * passes it to the data layer in a single call. Every user message goes through the local
 * MessageBox, which picks the alert icon.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
// using eTimeMate_Library.CommonTasks;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class AssignEmployeeMultiShift : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first request sets the dates and fills the combos, so values a user picks
        // survive postbacks.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            LoadMultiShift();
        }
    }

    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    #region "Public Methods"
    /// <summary>
    /// Populate the data grid
    /// </summary>
    public void PopulateDataGrid()
    {
        // The data layer is built from the SystemUser kept in session under "objSystemUser", the
        // same key every handler here reads.
        DataGridDAL objDataGridDAL = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strMaxRecords = "0";
        // A max-record count of 0 is parsed from the string and passed through. Rows come from the
        // "MultiShiftEmployees" source with no filter.
        DataTable dtblEmployeesRM = objDataGridDAL.getDataGridRecordsWithMaxRecords("MultiShiftEmployees", "", Convert.ToInt32(strMaxRecords), "", "", "", "");
        Grid_Employee.DataSource = dtblEmployeesRM;
        // Headers are relabelled on every bind, right after the data source is set.
        SetCustomText();
    }

    /// <summary>
    /// For each grid column, replaces fixed header words with labels from appSettings. A header
    /// "Employee Name" becomes whatever EmployeeNameCustomText holds. If a key is missing, the
    /// lookup returns null and String.Replace removes the matched words instead.
    /// </summary>
    private void SetCustomText()
    {
        string strMenuName = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn oCLm in Grid_Employee.Columns)
        {
            oCLm.HeaderText = oCLm.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            oCLm.HeaderText = oCLm.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }
    /// <summary>
    /// Ascending and Descending map to an ORDER BY on StringCode then NumericCode. Any other sort
    /// order leaves the string empty, so no data source is set here.
    /// </summary>
    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        string strSortOrder = "";
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending:
                strSortOrder = "StringCode asc , NumericCode asc";
                break;

            case GridSortOrder.Descending:
                strSortOrder = "StringCode desc , NumericCode desc";
                break;
        }

        // Only a sort on the EmployeeCode column is handled here. It rebinds from the "Employee"
        // source with the sort clause appended to an "EmployeeId>0" filter.
        if (Convert.ToString(e.CommandArgument) == "EmployeeCode")
        {
            if (strSortOrder != "")
            {
                DataGridDAL objDataGridDAL = new DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                string strMaxRecords =  "0";
                string strFilter = "EmployeeId>0 order by " + strSortOrder;
                DataTable dtblEmployeesRM = objDataGridDAL.getDataGridRecordsWithMaxRecords("Employee", strFilter, Convert.ToInt32(strMaxRecords), "", "", "", "");
                Grid_Employee.DataSource = dtblEmployeesRM;
            }
        }
    }

    /// <summary>
    /// All nine combos get the same "MultiShift" items, so any shift can be chosen in any slot.
    /// </summary>
    private void LoadMultiShift()
    {
        ListDAL objDAL = new ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift1, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift2, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift3, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift4, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift5, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift6, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift7, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift8, "", false, "", false, false);
        objDAL.GetItems_ComboBox("MultiShift", drp_Shift9, "", false, "", false, false);
    }

    #endregion

    protected void btn_AssignEmployeeShift_OnClick(object sender, EventArgs e)
    {
        EmployeeMultiShiftDAL objEmployeeMultiShiftDAL = new EmployeeMultiShiftDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        int intNoOfIds = 0;
        MultiShiftEmployeeShift objEmployeeMultiShift = new MultiShiftEmployeeShift();
        objEmployeeMultiShift.EmployeeIds = new System.Collections.ArrayList();
        System.Collections.ArrayList arlEmployeeIds = new System.Collections.ArrayList();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        // Both dates must be chosen before anything else is read. Each failure shows an alert and
        // stops the handler.
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date.", "Failure");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date.", "Failure");
            return;
        }
        int intEmployeeId = 0;
        // Gathers the EmployeeId data key of each selected row, as strings. intNoOfIds counts
        // them, so zero means nothing was selected.
        foreach (GridDataItem dataItem in (IEnumerable)Grid_Employee.SelectedItems)
        {
            intEmployeeId = Convert.ToInt32(((GridEditableItem)dataItem).GetDataKeyValue("EmployeeId"));
            intNoOfIds = intNoOfIds + 1;
            arlEmployeeIds.Add(intEmployeeId.ToString());
        }
        if (intNoOfIds == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }


        objEmployeeMultiShift.EmployeeIds = arlEmployeeIds;
        objEmployeeMultiShift.MultiShiftEmployeeShiftId = 0;
        objEmployeeMultiShift.LastModifiedBy = objSystemUser.LoginName;
        // Dates are sent as yyyy-MM-dd text. The from date goes into Shiftdate and the end date
        // into ToDate.
        objEmployeeMultiShift.Shiftdate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");

        objEmployeeMultiShift.ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        // Every combo must hold a numeric SelectedValue. Convert.ToInt32 on an empty string throws
        // FormatException, and that ends the handler before the data layer is called.
        objEmployeeMultiShift.MultiShiftId1 = Convert.ToInt32(drp_Shift1.SelectedValue);
        objEmployeeMultiShift.MultiShiftId2 = Convert.ToInt32(drp_Shift2.SelectedValue);
        objEmployeeMultiShift.MultiShiftId3 = Convert.ToInt32(drp_Shift3.SelectedValue);
        objEmployeeMultiShift.MultiShiftId4 = Convert.ToInt32(drp_Shift4.SelectedValue);
        objEmployeeMultiShift.MultiShiftId5 = Convert.ToInt32(drp_Shift5.SelectedValue);
        objEmployeeMultiShift.MultiShiftId6 = Convert.ToInt32(drp_Shift6.SelectedValue);
        objEmployeeMultiShift.MultiShiftId7 = Convert.ToInt32(drp_Shift7.SelectedValue);
        objEmployeeMultiShift.MultiShiftId8 = Convert.ToInt32(drp_Shift8.SelectedValue);
        objEmployeeMultiShift.MultiShiftId9 = Convert.ToInt32(drp_Shift9.SelectedValue);

        objEmployeeMultiShiftDAL.AssignEmployeeMultiShift(objEmployeeMultiShift, "");
        // The "Failure" argument is overridden inside MessageBox, because the text contains
        // "Success" and so gets the success icon.
        MessageBox("Employee Multi Shift Assigned Successfully.", "Failure");
    }
    #region "Grid PagerSize"
    /// <summary>
    /// Rebuilds the pager's page-size combo with fixed choices of 10, 50, 100, 500 and 800. Each
    /// item carries the owning table view's client ID in an ownerTableViewId attribute.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> items = new Dictionary<string, string>();
            items.Add("10", "10");
            items.Add("50", "50");
            items.Add("100", "100");
            items.Add("500", "500");
            items.Add("800", "800");
            combo.Items.Clear();
            foreach (KeyValuePair<string, string> item in items)
            {
                RadComboBoxItem chkitem = new RadComboBoxItem();
                chkitem.Text = item.Key;
                chkitem.Value = item.Value;
                chkitem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                combo.Items.Add(chkitem);
            }
            // Preselects the current page size. The table view's PageSize must be one of the
            // listed values: otherwise FindItemByValue returns null and setting Selected throws.
            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }
    }
    #endregion

    //Messagebox
    private void MessageBox(string str, string InformationIcon = "Failure")
    {

        // Any text containing "Success" forces the success icon, whatever the caller passed. Other
        // text with "Failure" gets a plain alert, and any other icon value gets success.png.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift", "");

        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift", "", "Images//success.png");

        }
    }
}
