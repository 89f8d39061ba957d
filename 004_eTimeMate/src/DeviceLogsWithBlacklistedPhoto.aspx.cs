/*
 * Lists blacklisted-employee attendance photos for a chosen month. File names in the
 * BlackListedEmployeeAttendancePhoto folder carry a yyyyMMddHHmmss timestamp and a device serial
 * number. PopulateDataGrid keeps the files inside the month, joins them to the Devices table by
 * serial number and binds the result to the grid. The Go button rebinds the grid, which raises
 * NeedDataSource and reruns that work for the current month and year.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public partial class DeviceLogsWithBlacklistedPhoto : System.Web.UI.Page
{
	#region--Pageload--

	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			eTimeMate_Library.CommonFunction.LoadMonth(ref drp_Month);
			eTimeMate_Library.CommonFunction.LoadYear(ref drp_Year);
			// Month values are two-digit, so the current month is padded, e.g. 3 becomes "03", to
			// match a list item.
			drp_Month.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2,'0');
			drp_Year.SelectedValue = DateTime.Now.Year.ToString();
		}
	}

	#endregion

	#region--Grid Event--

    protected void Grid_EmployeeBlackListedPhoto_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDgDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);

     
        DateTime fromDate = Convert.ToDateTime(drp_Year.SelectedValue + "-" + drp_Month.SelectedValue + "-01" + " " + "00:00");
        // The last day comes from DaysInMonth, e.g. month 02 of a leap year gives 29, so the range
        // ends at 23:59 on the 29th.
        DateTime toDate = Convert.ToDateTime(drp_Year.SelectedValue + "-" + drp_Month.SelectedValue + "-" + DateTime.DaysInMonth(Convert.ToInt16(drp_Year.SelectedValue), Convert.ToInt16(drp_Month.SelectedValue)) + " " + "23:59");

        DataTable dtDevice = new DataTable();
        objDgDAL.getDataGridRecordsWithSQL("select * from Devices", ref dtDevice, "");

        string Sortexpression = Grid_EmployeeBlackListedPhoto.MasterTableView.FilterExpression;
        DataTable dt = new DataTable();
        dt.Columns.Add("SerialNumber", typeof(string));
        dt.Columns.Add("LogDateTime", typeof(DateTime));
        dt.Columns.Add("SerialNumberWithLogDate", typeof(string));

        string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory + "BlackListedEmployeeAttendancePhoto");

        foreach (var ph in files)
        {
            if (!string.IsNullOrWhiteSpace(ph))
            {
                FileInfo objfileinfo = new FileInfo(ph);
                // A name of the form timestamp-serial.jpg loses its extension and is split on '-'.
                // Part 0 becomes the log time and part 1 goes into the SerialNumber column. The
                // whole base name is kept as SerialNumberWithLogDate.
                string FileName = objfileinfo.Name.Replace(".jpg", "");
                DateTime LogDateTime = DateTime.ParseExact(FileName.Split('-')[0], "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                // Both bounds are inclusive, but toDate is 23:59:00, so a photo stamped 23:59:30
                // on the last day is left out.
                if (LogDateTime >= fromDate && LogDateTime <= toDate)
                {
                    string strEmployeeCode = FileName.Split('-')[1];
                    dt.Rows.Add(strEmployeeCode, LogDateTime, FileName);
                }
            }
        }

        // This is an inner join, so photos whose serial matches no device row are dropped. The
        // query runs lazily, when the grid enumerates its DataSource.
        var query = from table2 in dt.AsEnumerable()
                    join table1 in dtDevice.AsEnumerable() on table2["SerialNumber"] equals table1["SerialNumber"]
                    orderby Grid_EmployeeBlackListedPhoto.MasterTableView.SortExpressions.GetSortString()
                    select new
                    {
                        DeviceName = Convert.ToString(table1["DeviceSName"]),
                        EventTime = Convert.ToDateTime(table2["LogDateTime"]),
                        SerialNumber = table1["SerialNumber"].ToString(),
                        SerialNumberWithLogDate = table2["SerialNumberWithLogDate"].ToString(),
                    };

        Grid_EmployeeBlackListedPhoto.DataSource = query;
    }
    #endregion

    protected void btn_Go_Click(object sender, EventArgs e)
    {
        // Rebind makes the grid raise NeedDataSource, so PopulateDataGrid reads the newly selected
        // month and year.
        Grid_EmployeeBlackListedPhoto.Rebind();

    }
}
