/*
 * A maintenance page that runs leave-balance recalculations for a year picked from a drop-down,
 * which is filled by CommonFunction.LoadYear and defaults to the current year. Each button creates
 * a data-layer object for the session user, runs one update and then shows fixed confirmation text
 * that does not depend on any returned value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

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
         
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null,Session["objSystemUser"] as SystemUser);
       
        // This is the same call as the all-years button, except that the last argument is true.
        objDAL.UpdateCompoffBalanceByEmployee(txt_EmployeeCode.Text,drp_Year.Text,true);
      
        lbl_Message.Text = "Entries Updated successfully.";

              
    }

    protected void btn_CreditNegetiveCoff_Click(object sender, EventArgs e)
    {
        int leaveYear;
        // TryParse leaves leaveYear at 0 for non-numeric text, so the query then looks for
        // LeaveYear=0.
        int.TryParse(drp_Year.Text, out leaveYear);
        // Selects employees with status "working" whose balance for leavetypeid 2 is below zero in
        // that year.
        string sqlCmd = "select EmployeeCode from EmployeesLeavesBalance inner join Employees on EmployeesLeavesBalance.employeeid=Employees.employeeid where LeaveYear=" + leaveYear.ToString() + " and leavetypeid=2 and LeaveBalance<0 and  status='working'";

        DataGridDAL objData = new DataGridDAL(null,Session["objSystemUser"] as SystemUser);
        DataTable dt = objData.getDataGridRecordsWithSQL(sqlCmd,"");


        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null,Session["objSystemUser"] as SystemUser);

        foreach (DataRow dr in dt.Rows)
        {
            objDAL.UpdateCompoffBalanceByEmployee(dr["EmployeeCode"].ToString(), drp_Year.Text, true);
        }

      
        // The count shown is the number of employees found; for example, 3 rows gives "3 Entries
        // Updated successfully.".
        lbl_Message.Text = dt.Rows.Count.ToString()+  " Entries Updated successfully.";
     

    }

    protected void btn_Credit_AllYears_Click(object sender, EventArgs e)
    {
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null,Session["objSystemUser"] as SystemUser);
        objDAL.UpdateCompoffBalanceByEmployee(txt_EmployeeCode.Text, drp_Year.Text,false);
        lbl_Message.Text = "Entries Updated successfully.";
    }
    protected void btn_MigrateMasterValues_Click(object sender, EventArgs e)
    {
        EmployeeDAL objDAL = new EmployeeDAL(null,Session["objSystemUser"] as SystemUser);
        // Takes no input from the form; the employee code and year fields are ignored.
        objDAL.MigRateMatserValuesAfterUpdate();
        lbl_Message.Text = "MigrateMasterValues Updated successfully.";
    }

    

    protected void btn_CreditEarnedLeave_Click(object sender, EventArgs e)
    {
        EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL(null,Session["objSystemUser"] as SystemUser);

        // Runs for the typed employee code and the selected year.
        objDAL.UpdateEarnedLeave(txt_EmployeeCode.Text, drp_Year.Text);

        lbl_Message.Text = "CreditEarnedLeave Updated successfully.";
    }

    
}
