/*
 * Builds a per-department bar chart of attendance for the current month up to today. On first load
 * the company list is filled and the chart is drawn, and the filter button redraws it with the
 * chosen company and status. UpdateRadChart1 asks LoadDataTable for attendance rows matching a
 * filter built from the two drop-downs and the date range. It then counts the rows for each
 * distinct department name and binds those counts to the chart.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;

using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class DashBoard : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so postbacks from the filter button keep the user's
        // drop-down choices instead of refilling the company list.
        if(!IsPostBack)
        {
            LoadCompany();
            InitRadChart();
        }
    }

    private void InitRadChart()

    {
        UpdateRadChart1();
    }

    private void UpdateRadChart1()
    {
        DateTime date = DateTime.Now;

        // The range runs from the 1st of the current month to today, both as yyyy-MM-dd text.
        string FromDate = date.ToString("yyyy-MM") + "-01";
        string ToDate = DateTime.Now.ToString("yyyy-MM-dd");

        DataTable dt = LoadDataTable(FromDate, ToDate);
        DataTable dtChart = new DataTable();
        dtChart.Columns.Add("DepartmentSName");
        dtChart.Columns.Add("Count");
        // Passing true to ToTable keeps only distinct department names, giving one chart bar per
        // department.
        DataTable dtYYY = dt.DefaultView.ToTable(true, new string[] { "DepartmentSName" });
        foreach (DataRow row in dtYYY.Rows)
        {
            string DepartmentName = row["DepartmentSName"].ToString();
            // Doubling single quotes keeps a department name that contains an apostrophe from
            // breaking the Select expression; the number of matching rows becomes that bar's
            // count.
            DataRow[] drr = dt.Select("DepartmentSName='" + DepartmentName.Replace("'", "''") + "'");
            dtChart.Rows.Add(DepartmentName, drr.Length);
        }
        // The status drop-down's text is used twice: here in the title, and in LoadDataTable as a
        // column name in the filter.
        RadHtmlChart1.ChartTitle.Text = drp_Status.Text + " Employees DashBoard";
        RadHtmlChart1.DataSource = dtChart;
        RadHtmlChart1.DataBind();
    }

    private DataTable LoadDataTable(string FromDate, string ToDate)
    {
        DataGridDAL objdgDAL = new DataGridDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        Attendance.EmployeeGraphicalReportDataTable dtEmployeeGraphicalReportDataTable = new Attendance.EmployeeGraphicalReportDataTable();
        SystemUser objSysUser = (SystemUser)Session["objSystemUser"];
        string EmployeeList = "";
        DataTable dt;
        DepartmentManagement objDepartmentManagementDAL = new DepartmentManagement((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objDepartmentManagementDAL.GetDistinctDepartmentIds();

        if (EmployeeList != "" && EmployeeList.EndsWith(","))
        {
            EmployeeList = EmployeeList.Remove(EmployeeList.LastIndexOf(","));
        }


        // The selected company id and the date range are joined into one filter string, with dates
        // wrapped in '#'; the trailing space lets the status clause be appended.
        string filterexpression = "Companies.CompanyId=" + drp_Company.SelectedValue.ToString() + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + " # ";

        // A selected value of "0" stands for all companies, so the company clause is left out.
        if (drp_Company.SelectedValue.ToString() == "0")
        {
            filterexpression = "AttendanceDate between #" + FromDate + "# and #" + ToDate + " # ";
        }
        
        // Adds a condition that the column named by the status text is greater than zero.
        filterexpression=filterexpression+"and "+ drp_Status.Text + ">0";

        dt = objdgDAL.getDataGridRecords("AttendanceLogs", filterexpression, FromDate, ToDate, "");
        return dt;

    }

    private void LoadCompany()
    {
        ListDAL objListDL = new ListDAL((eTimeMate_Library.ClassObj.TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        objListDL.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);

    }

    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        UpdateRadChart1();
    }
}
