/*
 * Lists working employees who have a balance row for the chosen leave type and year that is not
 * yet marked as carried forward, works out each one's credited, taken, lapsed, carried and opening
 * figures, and posts the carry-forward for selected rows. On first load the leave-type and year
 * lists are filled. Grid_Employee_NeedDataSource runs PopulateDataGrid, which queries, filters,
 * pages and adds the computed columns. Changing the leave type, the year or the checkbox calls
 * Rebind, which runs it again. The credit button reads the figures back from the text of the
 * selected grid cells, so it acts on whatever the grid last showed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using System.Collections;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using System.Xml.XPath;

public partial class EmployeeAnnualLeaveAccrual : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The dropdowns are filled only on the first request, so a postback keeps the user's leave
        // type and year.
        if (!IsPostBack)
        {
            LoadLeaveType();
            CommonFunction.LoadYear(ref drp_Year);
            // The year defaults to the one before the current year, so in year N the page opens on
            // N-1, a year that has closed.
            drp_Year.Text = (DateTime.Now.Year - 1).ToString();
        }
    }

    private void LoadLeaveType()
    {
        ListDAL objListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("LeaveTypeWithRHAndCOFFWithName", drp_LeaveType,"",false,"",false,false);
    }

    /// <summary>
    /// Telerik raises this on the first bind and after every Rebind, page change or filter, so the
    /// header renaming runs on each of them too.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }

    private void SetCustomText()
    {
        // The replacements run in order on the same text. If an AppSettings key is missing,
        // string.Replace with a null value deletes the matched words from the header.
        foreach (GridColumn item in Grid_Employee.Columns)
        {
            // Replace Code
            item.HeaderText = item.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            // Replace Name
            item.HeaderText = item.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            // Replace Company
            item.HeaderText = item.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            // Replace Department
            item.HeaderText = item.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            // Replace Category
            item.HeaderText = item.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            // Replace Designation
            item.HeaderText = item.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            // Replace Employment Type
            item.HeaderText = item.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            // Replace Grade
            item.HeaderText = item.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            // Replace Team
            item.HeaderText = item.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }

    }
    /// <summary>
    /// Method to fill the employee leave balance records in datagrid
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL objData = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string MaxRows = "0";
        LeaveTypeDAL objLveTypeDAL = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The leave type's Gender decides which employee condition is used, and its
        // LeaveCarryMaxLimit is the default carry limit.
        LeaveType objLveType = objLveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(drp_LeaveType.SelectedValue));
        string LeaveTypeId = drp_LeaveType.SelectedValue.ToString();
        int SelectedLeaveTypeId = Convert.ToInt16(drp_LeaveType.SelectedValue);
        int SelectedYear;
        int.TryParse(drp_Year.Text, out SelectedYear);

        //Check Gender
        string strCond = string.Empty;
        string FromDate = drp_Year.Text;

        // The comparison ignores case. Any value other than male or female, such as All, uses the
        // condition with no gender filter. Each condition keeps only employees whose balance row
        // for this type and year has IsLeaveCarryForwarded as 0 or null.
        if (objLveType.Gender.ToLower().Equals("male"))
        {
            strCond = "EmployeeId in(Select EmployeeId from EmployeesLeavesBalance where LeaveTypeId=" + SelectedLeaveTypeId + " and LeaveYear=" + SelectedYear + " and (IsLeaveCarryForwarded=0 or IsLeaveCarryForwarded is null)) and Gender='Male' and Status='Working' and Employees.RecordStatus=1";
        }
        else if (objLveType.Gender.ToLower().Equals("female"))
        {
            strCond = "EmployeeId in(Select EmployeeId from EmployeesLeavesBalance where LeaveTypeId=" + SelectedLeaveTypeId + " and LeaveYear=" + SelectedYear + " and (IsLeaveCarryForwarded=0 or IsLeaveCarryForwarded is null)) and Gender='Female' and Status='Working' and Employees.RecordStatus=1";
        }
        else
        {
            strCond = "EmployeeId in(Select EmployeeId from EmployeesLeavesBalance where LeaveTypeId=" + SelectedLeaveTypeId + " and LeaveYear=" + SelectedYear + " and (IsLeaveCarryForwarded=0 or IsLeaveCarryForwarded is null)) and Status='Working' and Employees.RecordStatus=1";
        }

        DataTable dtbl = objData.getDataGridRecordsWithMaxRecords("Employee", strCond, Convert.ToInt16(MaxRows), "", "", "", "");

        string filterExp = Grid_Employee.MasterTableView.FilterExpression;

        // The grid's own filter is applied here to the DataTable. If nothing matches, Clone keeps
        // the columns with no rows, because CopyToDataTable throws on an empty sequence.
        if (!String.IsNullOrWhiteSpace(filterExp))
        {
            DataRow[] foundRows = dtbl.Select(filterExp);
            if (foundRows.Length > 0)
            {
                dtbl = foundRows.CopyToDataTable();
            }
            else
            {
                dtbl = dtbl.Clone();
            }
        }

        // The computed columns are added after filtering and before paging, so the empty-table
        // path binds with the same columns.
        dtbl.Columns.Add("TotalCredited", typeof(double));
        dtbl.Columns.Add("TotalTaken", typeof(double));
        dtbl.Columns.Add("RemainingBalance", typeof(double));
        dtbl.Columns.Add("CarryForward", typeof(double));
        dtbl.Columns.Add("LeaveLapse", typeof(double));
        dtbl.Columns.Add("SelectedYearRemainingBalance", typeof(double));
        dtbl.Columns.Add("OpeningBalance", typeof(double));
        SettingsDAL objSetDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string AttendanceYearStartOn = objSetDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
        DateTime AttendanceYearStartOnDt = (Convert.ToDateTime(AttendanceYearStartOn));
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtblLeaveAllotment = objData.getDataGridRecordsWithMaxRecords("LeaveAllotmentByCategory", string.Empty, 0);

        // VirtualItemCount takes the full filtered count before paging, so the pager shows every
        // page. With 230 rows, a page size of 50 and page index 2, Skip(100).Take(50) keeps rows
        // 101 to 150.
        Grid_Employee.VirtualItemCount = dtbl.Rows.Count;
        int CurrentIndex = Grid_Employee.CurrentPageIndex * Grid_Employee.PageSize;
        int PageSize = Grid_Employee.PageSize;

        if (dtbl.Rows.Count > 0)
        {
            IEnumerable<DataRow> PagedRecords = dtbl.AsEnumerable().Skip(CurrentIndex).Take(PageSize);

            // If the page start is past the last row, the sequence is empty and the table is left
            // unpaged.
            if (PagedRecords.Count() > 0)
            {
                dtbl = PagedRecords.CopyToDataTable<DataRow>();
            }
        }

        // The per-employee lookups below run only for the current page, so the number of database
        // calls grows with the page size.
        foreach (DataRow item in dtbl.Rows)
        {
            int CarryLimitMax = 0;
            int CarryLimitMaxYear = 0;
            CarryLimitMax = objLveType.LeaveCarryMaxLimit;
            EmployeeDAL objEmpDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string EmployeeId = item["EmployeeId"].ToString();
            string EmployeeCode = item["EmployeeCode"].ToString();
            string CategoryId = item["CategoryId"].ToString();
            // The allotment table is read once before the loop and searched here by the employee's
            // category and the selected leave type.
            DataRow dtrLeaveAllotment = dtblLeaveAllotment.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + drp_LeaveType.SelectedValue.ToString()).FirstOrDefault();

            if (dtrLeaveAllotment != null)
            {
                // A matching allotment row replaces the leave type's carry limit, with null read
                // as 0.
                CarryLimitMax = dtrLeaveAllotment["CarryForwardLimit"] != DBNull.Value ? Convert.ToInt16(dtrLeaveAllotment["CarryForwardLimit"]) : 0;
                CarryLimitMaxYear = dtrLeaveAllotment["YearlyLimit"] != DBNull.Value ? Convert.ToInt16(dtrLeaveAllotment["YearlyLimit"]) : 0;

                // If the row's YearlyLimit is 0 or null, the leave type's own limit is used again.
                // For example, CarryForwardLimit 5 with YearlyLimit 0 gives the leave type's
                // limit, not 5.
                if (CarryLimitMaxYear == 0)
                {
                    CarryLimitMax = objLveType.LeaveCarryMaxLimit;
                }
            }
            Staff objEmp = objEmpDAL.GetEmployeeDetails(Convert.ToInt32(item["EmployeeId"]));

            bool Eligible = false;

            // This comparison is case-sensitive against All or the employee's gender. Rows that
            // are not eligible keep every figure at 0.
            if (objLveType.Gender.Equals("All") || objLveType.Gender.Equals(objEmp.Gender))
            {
                Eligible = true;
            }
            else
            {
                Eligible = false;
            }

            double totalCredited = 0;
            double totalAvailed = 0;
            double carryForwardaloowed = 0;
            double leavelapse = 0;
            double remainingBalance = 0;
            double NoofLeaveCarried = 0;
            double selectedYearBalance = 0;
            double OpeningBalance = 0;

            if (Eligible)
            {
                carryForwardaloowed = 0;
                totalCredited = 0;
                totalAvailed = 0;
                remainingBalance = 0;
                leavelapse = 0;
                NoofLeaveCarried = 0;
                selectedYearBalance = 0;
                OpeningBalance = 0;

                // Only employees who joined on or before 30 December of the selected year get
                // figures; later joiners show zeros.
                if (Convert.ToDateTime(objEmp.DOJ) <= Convert.ToDateTime(FromDate + "-12-30"))
                {
                    double sanctionLeave = 0;
                    double totalLeave = 0;

                    // The month of the AttendanceYearStartOn setting picks the DAL calls. January
                    // uses the calendar-year counts and any other month uses the financial-year
                    // counts.
                    if (AttendanceYearStartOnDt.Month == 1)
                    {
                        sanctionLeave = objDAL.GetEmployeeLeaveEntryCountByYear(EmployeeId, LeaveTypeId, FromDate);
                    }
                    else
                    {
                        sanctionLeave = objDAL.GetEmployeeLeaveEntryCountByFinancialYear(EmployeeId, LeaveTypeId, FromDate);
                    }
                    totalLeave = objDAL.GetEmployeeYearlyCredited(EmployeeId, LeaveTypeId, FromDate);

                    // The year's unused balance is credited minus taken, with a floor of 0. For
                    // example, 12 credited and 4 taken gives 8.
                    selectedYearBalance = totalLeave - sanctionLeave;

                    if (selectedYearBalance < 0)
                    {
                        selectedYearBalance = 0;
                    }

                    // Lapse is the part above the carry limit. With 8 unused and a limit of 5, 3
                    // lapse; with 4 unused it would be 0.
                    leavelapse = selectedYearBalance - CarryLimitMax;

                    if (leavelapse < 0)
                    {
                        leavelapse = 0;
                    }
                    totalCredited = totalLeave;
                    totalAvailed = sanctionLeave;
                    NoofLeaveCarried = selectedYearBalance;

                    if (AttendanceYearStartOnDt.Month == 1)
                    {
                        remainingBalance = Convert.ToDouble(objDAL.getemployeeLeaveBalanceByLeaveTypeId(EmployeeCode, LeaveTypeId, drp_Year.Text));
                    }
                    else
                    {
                        remainingBalance = Convert.ToDouble(objDAL.getemployeeLeaveBalanceByLeaveTypeIdFinancialYear(EmployeeCode, LeaveTypeId, drp_Year.Text));
                    }

                    // The carry-forward is the smaller of the unused balance and the limit: min(8,
                    // 5) = 5.
                    carryForwardaloowed = selectedYearBalance > CarryLimitMax ? CarryLimitMax : selectedYearBalance;
                    // The opening balance replaces the full unused amount in the current balance
                    // with the amount allowed to carry. A remaining balance of 10 with 8 unused
                    // and 5 carried gives 10 - 8 + 5 = 7.
                    OpeningBalance = remainingBalance - NoofLeaveCarried + carryForwardaloowed;

                    // When the checkbox is ticked, the opening balance is also capped at the carry
                    // limit, so 7 with a limit of 5 becomes 5.
                    if (chk_CheckForthisYear.Checked == true)
                    {
                        if (OpeningBalance > CarryLimitMax)
                        {
                            OpeningBalance = CarryLimitMax;
                        }
                    }

                    if (carryForwardaloowed < 0)
                    {
                        carryForwardaloowed = 0;
                    }

                    if (OpeningBalance < 0)
                    {
                        OpeningBalance = 0;
                    }
                }
            }

            // Every row is written, so rows that are ineligible or joined late show the zeros set
            // above.
            item["TotalCredited"] = totalCredited;
            item["TotalTaken"] = totalAvailed;
            item["CarryForward"] = carryForwardaloowed;
            item["SelectedYearRemainingBalance"] = selectedYearBalance;
            item["RemainingBalance"] = remainingBalance;
            item["LeaveLapse"] = leavelapse;
            item["OpeningBalance"] = OpeningBalance;
        }
        // Only DataSource is set here; Telerik binds it after NeedDataSource returns.
        Grid_Employee.DataSource = dtbl;
    }

    protected void drp_LeaveType_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        Grid_Employee.Rebind();
    }

    protected void drp_Year_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        Grid_Employee.Rebind();
    }

    protected void btn_CreditEmployeeLeaveEntry_OnClick(object sender, EventArgs e)
    {
        List<string> empCodeList = new List<string>();
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        SettingsDAL objSetDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string AttendanceYearStartOn = objSetDAL.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
        DateTime AttendanceYearStartOnDt = (Convert.ToDateTime(AttendanceYearStartOn));

        string Todate = drp_Year.Text;

        string FromDate = drp_Year.Text;
        // The carry-forward targets the following year: a selected year of N gives N+1.
        string TempToDate = (Convert.ToInt16(FromDate) + 1).ToString();

        foreach (GridDataItem data in Grid_Employee.SelectedItems)
        {
            string empID = ((GridEditableItem)data)["EmployeeId"].Text;
            string leaveTypeId = drp_LeaveType.SelectedValue.ToString();
            string empCode = ((GridEditableItem)data)["EmployeeCode"].Text;
            string strLeave = ((GridEditableItem)data)["TotalCredited"].Text;
            string strAvailed = ((GridEditableItem)data)["TotalTaken"].Text;
            double carryForward = Convert.ToDouble(((GridEditableItem)data)["CarryForward"].Text);
            double leavelapse = Convert.ToDouble(((GridEditableItem)data)["LeaveLapse"].Text);
            double remainingbalance = Convert.ToDouble(((GridEditableItem)data)["RemainingBalance"].Text);
            double selectedYearbalance = Convert.ToDouble(((GridEditableItem)data)["SelectedYearRemainingBalance"].Text);
            double openingBalance = Convert.ToDouble(((GridEditableItem)data)["OpeningBalance"].Text);
            // empCodeList holds employee ids and is used only to count selected rows. All DAL
            // calls run inside this loop, so an empty selection makes no call and only shows the
            // message.
            empCodeList.Add(empID.ToString());

            // The credited text and the lapse are passed for the selected year before the
            // carry-forward is written.
            objDAL.DeductEmployeeLeaveBalance(empCode, leaveTypeId, strLeave, leavelapse, Todate);
            // For a non-January year start, the selected year's balance is zeroed first. The
            // carry-forward is then dated N+1 with the start's month and day, and the last
            // argument is true. A January start dates it N+1-01-01 with false.
            if (AttendanceYearStartOnDt.Month != 1)
            {
                objDAL.ZeroEmployeeLeaveBalance(empID.ToString(), leaveTypeId, Todate);
                objDAL.CarryForwardEmployeeLeaveBalance(empCode, leaveTypeId, openingBalance, TempToDate, TempToDate + "-" + AttendanceYearStartOnDt.ToString("MM-dd"), true);
            }
            else
            {
                objDAL.CarryForwardEmployeeLeaveBalance(empCode, leaveTypeId, openingBalance, TempToDate, TempToDate + "-01-01", false);
            }
        }

        if (empCodeList.Count == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }

        // Rebind recomputes the grid from the data as it now stands.
        Grid_Employee.Rebind();
        MessageBox("Employee Leave Carry Forwarded successfully.", "Success");
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Only the pager row has the page-size combo. Its items are replaced with the four sizes
        // 10, 50, 100 and 500.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            RadComboBoxItem item;

            Dictionary<string, string> pagerItems = new Dictionary<string, string>();

            pagerItems.Add("10", "10");
            pagerItems.Add("50", "50");
            pagerItems.Add("100", "100");
            pagerItems.Add("500", "500");

            PageSizeComboBox.Items.Clear();

            foreach (KeyValuePair<string, string> pagerItem in pagerItems)
            {
                item = new RadComboBoxItem();
                item.Text = pagerItem.Key;
                item.Value = pagerItem.Value;
                // Each item records the client id of its table view in the ownerTableViewId
                // attribute.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(item);
            }

            // The grid's current PageSize must be one of the four values for FindItemByValue to
            // return an item to select.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }


    /// <summary>
    /// Any text containing Success is shown with the success icon, whatever icon is passed. In both
    /// the message and the title, the word Employee is replaced with the EmployeeCustomText
    /// setting.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string MagText1 = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", MagText1), 400, 40, "Employee Leave Carry Forward".Replace("Employee", MagText1), "");
        }
        else
            RadWindowManager1.RadAlert(str.Replace("Employee", MagText1), 400, 40, "Employee Leave Carry Forward".Replace("Employee", MagText1), "", "Images//success.png");
    }

    /// <summary>
    /// Ticking or clearing the checkbox changes the opening-balance cap, so the grid is recomputed.
    /// </summary>
    protected void chk_CheckForthisYear_CheckedChanged(object sender, EventArgs e)
    {
        Grid_Employee.Rebind();
    }
}
