/*
 * Lists earned comp-off records in a Telerik grid for a month range picked in four dropdowns, and
 * deletes the rows a user selects. Page_Load fills the dropdowns once; PopulateDataGrid reads them
 * whenever the grid raises NeedDataSource. Both the filter button and the delete handler reach
 * that path through Rebind. Each data-access object gets the SystemUser held in the session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using System.Data;
using System.Text;
using System.Data.Common;

public partial class EmployeesEarnedCompOff : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so on a postback the user's month and year choices are
        // kept rather than reset to the current month.
        if (!IsPostBack)
        {
            CommonFunction.LoadMonth(ref drp_Month);
            CommonFunction.LoadYear(ref drp_Year);
            CommonFunction.LoadMonth(ref drp_FromMonth);
            CommonFunction.LoadYear(ref drp_FromYear);
            // PadLeft gives the month two digits, so month 3 becomes 03 before it is matched
            // against the dropdown values.
            drp_Month.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');
            drp_Year.SelectedValue = DateTime.Now.Year.ToString();
            drp_FromMonth.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');
            drp_FromYear.SelectedValue = DateTime.Now.Year.ToString();
        }

    }
    protected void Grid_EmployeeCompOffEarned_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();

    }

    /// <summary>
    /// Which Populate Data Grid For Particular Report
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);


        string strCount = "0";
        string strFilter = Grid_EmployeeCompOffEarned.MasterTableView.FilterExpression;
        // The range runs from the first day of the From month at 00:00 to the last day of the To
        // month at 23:59.
        string strFromDate = drp_FromYear.SelectedValue + "-" + drp_FromMonth.SelectedValue + "-01 00:00";
        // DaysInMonth gives the last day, so month 02 in a leap year ends the range on the 29th.
        string strToDate = drp_Year.SelectedValue + "-" + drp_Month.SelectedValue + "-"
            + DateTime.DaysInMonth(Convert.ToInt16(drp_Year.SelectedValue), Convert.ToInt16(drp_Month.SelectedValue)
            ) + " 23:59";


        // The '#' delimiters wrap the date literals in the clause that goes into the filter
        // string.
        string strFilterByDate = "WOP_HPDate between #" + strFromDate + "# and #" + strToDate + "#";
        // Any filter the user typed in the grid is kept and joined with the date range by "and".
        if (!string.IsNullOrWhiteSpace(strFilter))
        {
            strFilter = strFilter + " and " + strFilterByDate;
        }
        else
        {
            strFilter = strFilterByDate;
        }
        DataTable objDataTable = objDataGridDAL.getDataGridRecordsWithMaxRecords("EmployeeCompOffEarned", strFilter, Convert.ToInt32(strCount), "", "", "", "");
        Grid_EmployeeCompOffEarned.DataSource = objDataTable;



    }

    protected void btn_Filter_Click(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource again, so PopulateDataGrid re-reads the dropdowns.
        Grid_EmployeeCompOffEarned.Rebind();
    }

    protected void DeleteSelectedemployees_click(object sender, EventArgs e)
    {
        EmployeeDAL objEmployeeDAL;
        int i = 0;
        StringBuilder sbMessage = new StringBuilder();
        foreach (GridDataItem gridItem in Grid_EmployeeCompOffEarned.SelectedItems)
        {
            i++;
            // Reads the request id from that column's cell text; a non-numeric cell makes
            // Convert.ToInt32 throw.
            int CompoffPolicyRequestId = Convert.ToInt32(gridItem["EmployeeCompOffRequestId"].Text);
            objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string strMessage = objEmployeeDAL.DeleteCompoffRequest(CompoffPolicyRequestId);
            // Only non-blank messages from the delete call are collected; one line is kept per
            // failing row.
            if(!string.IsNullOrWhiteSpace(strMessage))
                sbMessage.AppendLine(strMessage);
        }

        // Rebinds once after all deletes, so the grid no longer shows the removed rows.
        Grid_EmployeeCompOffEarned.Rebind();
        // Any collected message is shown in place of the success text.
        if(!string.IsNullOrWhiteSpace(sbMessage.ToString().Trim()))
        {
            MessageBox(sbMessage.ToString(), "Failure");
        }
        else
        MessageBox("Entry Deleted Successfully.","Failure");



    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Compoff Details", "");
    }
}
