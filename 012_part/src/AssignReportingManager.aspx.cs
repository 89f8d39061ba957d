/*
 * Lists employees who can be picked as reporting managers for the employees whose ids arrive in
 * the "EmployeesIds" query string, and adds the picked ones to each target's ReportTo list. On
 * first load it only sets the heading; the Telerik grid gets its rows through NeedDataSource,
 * which leaves the target employees out of the candidate list. On the assign click, each target's
 * stored ReportTo value is read, every selected grid row's EmployeeId is merged into that
 * comma-delimited list, and the result is written back with an UPDATE. Every data-access object is
 * built from the SystemUser held in Session["objSystemUser"].
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Collections.Generic;

public partial class AssignReportingManager : System.Web.UI.Page
{
    /// <summary>
    /// Logger for this page; the assign handler writes each employee's ReportTo value before and
    /// after the change.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack == false)
        {

            // The query string is HTML-encoded so that the employee codes show as text in the
            // label.
            lbl_Employeecods.Text = "Assign Reporting Managers for Employee " + HttpUtility.HtmlEncode(Request.QueryString["EmployeesCodes"]);

        }
    }
    private void LoadSystemUser()
    {
        ListDAL objListDB = new ListDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        objListDB.GetItems_ComboBox("SystemUsers", drp_SystemUser, "", false, "", true, true);

    }

    /// <summary>
    /// Telerik raises this on first bind and on paging, sorting or Rebind, so the grid always
    /// re-reads through PopulateDataGrid.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDB = new DataGridDAL(null,(SystemUser)HttpContext.Current.Session["objSystemUser"]);

        string MaxRecords = "0";
        // Rows for the employees being edited are filtered out, and only the sanitized numeric ids
        // go into the condition text.
        string Searching_Condition = "EmployeeId Not in("+SanitizeIdList(Request.QueryString["EmployeesIds"])+")";

        DataTable dt = objDataGridDB.getDataGridRecordsWithMaxRecords("Employee", Searching_Condition, Convert.ToInt32(MaxRecords), "", "", "", "");
        Grid_Employee.DataSource = dt;
    }

    /// <summary>
    /// Splits on commas, trims each entry and keeps only entries that parse as long, written back
    /// in canonical form; for example " 12, abc,7 ," gives "12,7", and null or empty input gives an
    /// empty string.
    /// </summary>
    private static string SanitizeIdList(string ids)
    {
        List<string> validIds = new List<string>();
        if (!string.IsNullOrEmpty(ids))
        {
            foreach (string id in ids.Split(','))
            {
                long parsedId;
                if (long.TryParse(id.Trim(), out parsedId))
                    validIds.Add(parsedId.ToString());
            }
        }
        return string.Join(",", validIds);
    }


    #region "Operations"
    protected void btn_AssignReportingManager_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = (SystemUser)Session["objSystemUser"];
        string EmployeesIds = Request.QueryString["EmployeesIds"]; 
        EmployeeDAL objEmployeeDB = new EmployeeDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        
        // Blank entries, such as the one after a trailing comma, are skipped by the Trim check
        // below.
        foreach (string staffid in EmployeesIds.Split(','))
        {
            if(staffid.Trim() != "")
            {

                string ReportingManager = ",";
                // ReportTo holds ids wrapped in commas, such as ",5,9,".
                ReportingManager=objEmployeeDB.GetEmployeeReportingManager(staffid);
                Staff staff = objEmployeeDB.GetEmployeeDetails(Convert.ToInt64(staffid), "");

                log.Info("Previous ReportingManager for EmployeeCode  " + staff.StaffCode + "---" + ReportingManager);
                foreach (GridDataItem item in Grid_Employee.SelectedItems)
                {
                  string replacestaff=((Telerik.Web.UI.GridDataItem)(item)).GetDataKeyValue("EmployeeId").ToString();
                    // Removing ",id," before appending keeps ids unique. From ",5,9,", selecting 9
                    // gives ",5", then ",5,9,", so nothing changes. Selecting 7 gives ",5,9,,7,",
                    // which collapses to ",5,9,7,".
                    ReportingManager = ReportingManager.Replace("," + replacestaff + ",", "");
                    ReportingManager = ReportingManager +"," + replacestaff +",";
                    ReportingManager = ReportingManager.Replace(",,", ",");
                }
                // Guarantees the leading comma; an empty stored value with no selection becomes
                // ",".
                if (ReportingManager.StartsWith(",") == false)
                    ReportingManager = "," + ReportingManager;
                log.Info("New ReportingManager for EmployeeCode  " + staff.StaffCode + "---" + ReportingManager);
                // Every target employee gets the same set of selected managers merged into its own
                // list.
                string UpdateSQL = "Update Employees set ReportTo='" + ReportingManager + "' where EmployeeId=" + staffid + "";
                objEmployeeDB.ExecuteSQL(UpdateSQL);
              
              
            }
        }
        
       
        // The text contains "Success", so MessageBox shows the success icon.
        MessageBox("Employees Reporting Manager Assigned Successfully.");
    }
   
    #endregion
    #region "Grid operations"
    

     

    /// <summary>
    /// Rebuilds the pager's page-size combo with the fixed sizes 10, 50, 100, 500 and 800, and tags
    /// each item with the owning table view's client id. The grid's current PageSize must be one of
    /// these values; otherwise FindItemByValue returns null and setting Selected throws.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridPagerItem)
        {

            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            Int32 TotalRows = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> PageSizes = new Dictionary<string, string>();
            PageSizes.Add("10", "10");
            PageSizes.Add("50", "50");
            PageSizes.Add("100", "100");
            PageSizes.Add("500", "500");
            PageSizes.Add("800", "800");

            PageSizeComboBox.Items.Clear();
            RadComboBoxItem rcmbitemToSelect = null;
            foreach (KeyValuePair<string, string> pageSize in PageSizes)
            {
                RadComboBoxItem rcmbItem = new RadComboBoxItem(pageSize.Key, pageSize.Value);
                rcmbItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(rcmbItem);
            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }

    } 
    #region "Common Functions"
    /// <summary>
    /// Any message containing "Success" (case-sensitive) is shown with the success image; any other
    /// message gets a plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Reporting Manager", "");
        else
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Reporting Manager", "", "Images//success.png");

    }
    #endregion

    #endregion
}
