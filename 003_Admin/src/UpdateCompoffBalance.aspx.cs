/*
 * Runs leave-balance maintenance actions for comp-off, earned leave and master values through the
 * employee and leave data layers. The year dropdown is filled once and preset to the current year.
 * The employee code box and the year drive the single-employee actions. The negative comp-off
 * action instead finds every working employee with a negative balance for that year and repeats
 * the same update for each.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

public partial class UpdateCompoffBalance : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CommonFunction.LoadYear(ref drp_Year);
            drp_Year.SelectedValue = DateTime.Now.Year.ToString();
        }
    }
    protected void btn_Credit_Click(object sender, EventArgs e)
    {
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The last argument is true here, and btn_Credit_AllYears_Click differs only in passing
        // false.
        objEmployeeLeaveEntryDAL.UpdateCompoffBalanceByEmployee(txt_EmployeeCode.Text, drp_Year.Text, true);
        // The message is set without checking what the update did.
        lbl_Message.Text = "Entries Updated successfully.";
    }
    protected void btn_CreditNegetiveCoff_Click(object sender, EventArgs e)
    {
        int leaveYear;
        // A non-numeric year leaves leaveYear at 0, so the query matches no balances for a real
        // year.
        int.TryParse(drp_Year.Text, out leaveYear);
        // The query selects working employees whose leave type 2 balance for the year is below
        // zero. Each of them gets the same update as a single credit.
        string sqlstring = "select EmployeeCode from EmployeesLeavesBalance inner join Employees on EmployeesLeavesBalance.employeeid=Employees.employeeid where LeaveYear=" + leaveYear + " and leavetypeid=2 and LeaveBalance<0 and  status='working'";
        DataGridDAL objclsDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        DataTable dtRecords = objclsDataGridDAL.getDataGridRecordsWithSQL(sqlstring, "");
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        foreach (DataRow dr in dtRecords.Rows)
        {
            objEmployeeLeaveEntryDAL.UpdateCompoffBalanceByEmployee(dr["EmployeeCode"].ToString(), drp_Year.Text, true);
        }
        // The count is the number of employees found, so it reads "0 Entries Updated
        // successfully." when none had a negative balance.
        lbl_Message.Text = dtRecords.Rows.Count.ToString() + " Entries Updated successfully.";
    }
    protected void btn_Credit_AllYears_Click(object sender, EventArgs e)
    {
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeLeaveEntryDAL.UpdateCompoffBalanceByEmployee(txt_EmployeeCode.Text, drp_Year.Text, false);
        lbl_Message.Text = "Entries Updated successfully.";
    }
    protected void btn_MigrateMasterValues_Click(object sender, EventArgs e)
    {
        EmployeeDAL objEmployeeLeaveEntryDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // No input from the form is passed; the migration runs over whatever data EmployeeDAL
        // covers.
        objEmployeeLeaveEntryDAL.MigRateMatserValuesAfterUpdate();
        lbl_Message.Text = "MigrateMasterValues Updated successfully.";
    }

    protected void btn_CreditEarnedLeave_Click(object sender, EventArgs e)
    {
        EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objEmployeeLeaveEntryDAL.UpdateEarnedLeave(txt_EmployeeCode.Text, drp_Year.Text);
        lbl_Message.Text = "CreditEarnedLeave Updated successfully.";
    }
}
