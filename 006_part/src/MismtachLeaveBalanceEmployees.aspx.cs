/*
 * Lists the employees whose leave balance for the chosen leave type and year does not match, and
 * recomputes the balance for the selected rows. First load fills the leave-type list and the year
 * list, then selects the leave year for today's date. The grid gets its rows only through
 * NeedDataSource, so Fetch and Update trigger a reload by calling Rebind.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using Telerik.Web.UI;

public partial class MismtachLeaveBalanceEmployees : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadLeaveType();
            CommonFunction.LoadYear(ref drp_Year);
            EmployeeLeaveEntryDAL _EmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // Today's date is passed as yyyy-MM-dd, and the year returned is selected in the
            // drop-down.
            int CurrentYear = _EmployeeLeaveEntryDAL.GetLeaveYearAsPerFromDate(DateTime.Now.ToString("yyyy-MM-dd"), "");
            drp_Year.Text = CurrentYear.ToString();
        }
    }

    protected void btn_Fetch_Click(object sender, EventArgs e)
    {
        Grid_DeviceCommand.Rebind();
    }
    protected void btn_UpdateSelectedEmpLeaveBalance_Click(object sender, EventArgs e)
    {
        String LeaveTypeCode = drp_LeaveType.SelectedValue.ToString();
        EmployeeDAL _EmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        LeaveTypeDAL _LeaveTypeDAL = new LeaveTypeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The selected value must parse as a 16-bit integer leave type id.
        LeaveType _LeaveType = _LeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeCode), "");

        // This maps the allotment basis to the code the update expects: JoiningDate becomes DOJ
        // and ConfirmationDate becomes DOC. LeaveDate and any other value pass through unchanged.
        string OnDt = _LeaveType.AllotFrom;
        if (_LeaveType.AllotFrom == "LeaveDate")
        {
            OnDt = "LeaveDate";
        }
        else if (_LeaveType.AllotFrom == "JoiningDate")
        {
            OnDt = "DOJ";
        }
        else if (_LeaveType.AllotFrom == "ConfirmationDate")
        {
            OnDt = "DOC";
        }

        // Each selected row is handled on its own: the EmployeeId cell's text is read, the full
        // staff record is loaded, and that employee's leave summary is recomputed from their
        // dates.
        foreach (GridDataItem li in Grid_DeviceCommand.SelectedItems)
        {
            string EmployeeCode = li["EmployeeId"].Text;
            Staff _Staffdet = _EmployeeDAL.GetEmployeeDetails(Convert.ToInt64(EmployeeCode), "");
            _EmployeeDAL.UpdateEmployeeLeaveSummary(_Staffdet.AttSettingId.ToString(), EmployeeCode, _Staffdet.Gender, Convert.ToDateTime(_Staffdet.DOJ), Convert.ToDateTime(_Staffdet.DOC), Convert.ToDateTime(_Staffdet.LeaveCreditFromDate), OnDt);
        }
        // The icon is passed as "Failure", but MessageBox sees "Success" in the text and switches
        // to the success icon.
        MessageBox("Updated Successfully", "Failure");
        Grid_DeviceCommand.Rebind();
    }
    protected void Grid_DeviceCommand_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Telerik raises this event whenever the grid needs rows, which includes every Rebind.
        PopulateDataGrid();
    }
    private void PopulateDataGrid()
    {
        EmployeeLeaveEntryDAL _EmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The selected year must be an integer for Convert.ToInt32.
        DataTable _DataTable = _EmployeeLeaveEntryDAL.GetMismtachLeaveBalanceEmployees(drp_LeaveType.SelectedValue.ToString(), Convert.ToInt32(drp_Year.SelectedValue));
        Grid_DeviceCommand.DataSource = _DataTable;
    }
    private void LoadLeaveType()
    {
        ListDAL _ListDAL = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        _ListDAL.GetItems_ComboBox("LeaveTypeWithCOFF", drp_LeaveType, "", false, "", false, false);

    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Every "Employee" in both the message and the title is replaced with this setting. For
        // example, "Staff" turns the title into "Staff Leave Carry Forward".
        string EmployeeText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeText), 400, 40, "Employee Leave Carry Forward".Replace("Employee", EmployeeText), "");
        else
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeText), 400, 40, "Employee Leave Carry Forward".Replace("Employee", EmployeeText), "", "Images//success.png");
    }
}
