/*
 * Lists manual leave entries in a Telerik grid, filtered by credited date range and optionally by
 * employee code or name, and deletes the selected entries. On first load both date pickers are set
 * to today. The grid's NeedDataSource event, fired by Filter through Rebind, builds the filter
 * text and fetches rows through DataGridDAL. It then renames column headers from app settings.
 * Deleting works out each entry's leave year from its credited date before calling the DAL, then
 * rebinds.
 */
using System;
using System.Data;
using System.Web;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Configuration;

namespace eTimeMate_Library.ML_Movement
{
    public partial class EmployeeLeaveManualEntry : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                dtp_FromDate.SelectedDate = DateTime.Now.Date;
                dtp_ToDate.SelectedDate = DateTime.Now.Date;
            }
        }

        /// <summary>
        /// The labels are set on every request, before rendering, so they always show the
        /// configured wording.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {

            lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
            lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        }
        protected void Grid_EmployeeLeaveManualEntry_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            PopulateDataGrid();
            SetCustomText();
        }
        /// <summary>
        /// Each header is changed by substring replacement. A header such as "Employee Code List"
        /// keeps its other words and only the matched part changes.
        /// </summary>
        void SetCustomText()
        {
            string EmpCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];

            foreach (GridColumn gridcolumn in Grid_EmployeeLeaveManualEntry.Columns)
            {
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
                gridcolumn.HeaderText = gridcolumn.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
            }
        }
        public void PopulateDataGrid()
        {
            // Rows come from the grid query keyed "EmployeeLeaveManualEntry", restricted by the
            // filter text. The flag is always 0 here.
            DataGridDAL oP = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string flag = "0";
            string _filtertext = GenerateFilterExpression();
            DataTable ObjData = oP.getDataGridRecordsWithMaxRecords("EmployeeLeaveManualEntry", _filtertext
                , Convert.ToInt32(flag), string.Empty, string.Empty, string.Empty, string.Empty);

            Grid_EmployeeLeaveManualEntry.DataSource = ObjData;
        }


        protected void btn_Filter_OnClick(object sender, EventArgs e)
        {
            Grid_EmployeeLeaveManualEntry.Rebind();
        }

        /// <summary>
        /// Builds the filter as a chain of terms joined by "and". Each optional term ends in " and
        /// ", so the fixed last term EmployeeLeaveManualEntryId&gt;0 always closes the chain. The
        /// dates are wrapped in # and run from 00:00 of the from date to 23:59 of the to date.
        /// Blank code or name boxes add no term.
        /// </summary>
        public string GenerateFilterExpression()
        {
            string filter = "";
            filter = " CreditedDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") +
           " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and ";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // Single quotes are doubled so the typed text stays inside the quoted like
                // pattern. For example, O'N becomes O''N.
                filter = filter + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                filter = filter + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            }
            filter = filter + " EmployeeLeaveManualEntryId>0 ";
            return filter;
        }

        /// <summary>
        /// For pager items only, replaces the page-size combo's choices with a fixed set from 10 to
        /// 5000. Each choice is tagged with the owning table view's client id, and the choice equal
        /// to the current page size is selected.
        /// </summary>
        protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridPagerItem)
            {
                RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
                int totalItems = ((GridPagerItem)e.Item).Paging.DataSourceCount;
                Dictionary<string, string> myDict = new Dictionary<string, string>{
                 { "10", "10" },
                 { "50", "50" },
                 { "100", "100" },
                 { "500", "500" },
                 { "1000", "1000" },
                 { "5000", "5000" }
                             };
                PageSizeCombo.Items.Clear();
                foreach (KeyValuePair<string, string> item in myDict)
                {
                    var comboBoxItem = new RadComboBoxItem() { Text = item.Key, Value = item.Value };
                    comboBoxItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                    PageSizeCombo.Items.Add(comboBoxItem);
                }
                var itemToSelect = PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString());
                itemToSelect.Selected = true;
            }
        }

        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "SMS Logs", "");
        }

        /// <summary>
        /// Reads each selected row's id, credited amount, employee, leave type and credited date
        /// from the grid cells, so those columns must be present in the grid.
        /// </summary>
        protected void DeleteSelectedemployees_click(object sender, EventArgs e)
        {
            int cnt = 0;
            foreach (GridDataItem item in Grid_EmployeeLeaveManualEntry.SelectedItems)
            {
                cnt++;
                int EmployeeLeaveManualEntryId = Convert.ToInt32(item["EmployeeLeaveManualEntryId"].Text);
                double Credited = Convert.ToDouble(item["Credited"].Text);
                int EmployeeId = Convert.ToInt32(item["EmployeeId"].Text);
                int LeaveTypeTd = Convert.ToInt32(item["LeaveTypeId"].Text);
                DateTime CreditedDate = Convert.ToDateTime(item["CreditedDate"].Text);

                EmployeeLeaveEntryDAL EmployeeLeaveEntry = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

                // The leave year comes from the credited date, so the deletion is applied to the
                // year in which the leave was credited.
                var  LeaveYear = EmployeeLeaveEntry.GetLeaveYearAsPerFromDate(Convert.ToString(CreditedDate), "");
                                          
                EmployeeLeaveEntry.DeleteEmployeeLeaveManualEntry(EmployeeLeaveManualEntryId, LeaveTypeTd, EmployeeId, Credited, LeaveYear);
            }
            // Rebinding reloads the grid without the deleted rows. The count covers every row
            // processed, so with nothing selected the message reports 0.
            Grid_EmployeeLeaveManualEntry.Rebind();
            MessageBox(cnt + " Leave Manual Entry Deleted Successfully.", "Failure");
        }
    }
}
