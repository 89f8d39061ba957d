/*
 * Builds a dashboard page charting how many attendance records fall in each department for the
 * current month. On first load it fills the company list and draws the chart; the filter button
 * redraws it with the current dropdown choices. UpdateRadChart1 takes rows from LoadDataTable,
 * counts them per distinct department short name and binds those counts to the chart.
 * LoadDataTable builds the filter from the selected company and status and queries attendance logs
 * through the session user's data access object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using static eTimeMate_Library.Attendance;

public class DashBoard : System.Web.UI.Page
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadFormDecorator FormDecorator1;
    protected Label Label1;
    protected DropDownList drp_Company;
    protected DropDownList drp_Status;
    protected Button btn_Filter;
    protected RadHtmlChart RadHtmlChart1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so postbacks keep the user's dropdown selections and the
        // chart is rebuilt only by the filter button.
        if (!IsPostBack)
        {
            LoadCompany();
            InitRadChart();
        }
   }

    void InitRadChart()
    {
        UpdateRadChart1();

    }

    void UpdateRadChart1()
    {
        // The range runs from the 1st of the current month to today, so on the 15th it spans the
        // 1st through the 15th.
        string FromDate = DateTime.Now.ToString("yyyy-MM") + "-01";
        string ToDate = DateTime.Now.ToString("yyyy-MM-dd");
        DataTable dtSource = LoadDataTable(FromDate, ToDate);
        DataTable dtDestination = new DataTable();
        dtDestination.Columns.Add("DepartmentSName");
        dtDestination.Columns.Add("Count");
        DataTable distinctTable = dtSource.DefaultView.ToTable(true, "DepartmentSName");
        foreach (DataRow dr in distinctTable.Rows)
        {
            string dSName = dr["DepartmentSName"].ToString();
            // Doubling single quotes keeps a department name containing an apostrophe from
            // breaking the filter expression.
            DataRow[] rows = dtSource.Select("DepartmentSName='" + dSName.Replace("'", "''") + "'");
            dtDestination.Rows.Add(dSName, rows.Length);
        }
        RadHtmlChart1.ChartTitle.Text = drp_Status.Text + " Employees DashBoard";
        RadHtmlChart1.DataSource = dtDestination;
        RadHtmlChart1.DataBind();
    }

    DataTable LoadDataTable(string FromDate, string ToDate)
    {
        DataGridDAL objDGdal = new DataGridDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        EmployeeGraphicalReportDataTable dtReport = new EmployeeGraphicalReportDataTable();

        string StrIds = "";

        DepartmentManagement objDepDal = new DepartmentManagement((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        var Ids = objDepDal.GetDistinctDepartmentIds();
        if (StrIds != "")
        {
            if (StrIds.EndsWith(","))
            {
                StrIds = StrIds.Remove(StrIds.LastIndexOf(","));


            }
        }

        int companyId;
        // If parsing fails, companyId stays 0.
        int.TryParse(drp_Company.SelectedValue, out companyId);
        string Where = "Companies.CompanyId=" + companyId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + " # ";
        // A selected value of "0" drops the company condition, so every company is counted.
        if (drp_Company.SelectedValue.ToString() == "0")
        {
            Where = "AttendanceDate between #" + FromDate + "# and #" + ToDate + " # ";
        }

        // The status text is used as a column name, so only rows where that column is above zero
        // are counted.
        Where = Where + "and " + drp_Status.Text + ">0";
        

        DataTable dt = objDGdal.getDataGridRecords("AttendanceLogs", Where, FromDate, ToDate, "");

        return dt;
    }

    void LoadCompany()
    {
        ListDAL _Dal = new ListDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        _Dal.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }

    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        UpdateRadChart1();
    }
}
