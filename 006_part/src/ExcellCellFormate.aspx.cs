/*
 * Lists header and footer cell formats for a customised attendance report in a RadGrid, and lets
 * the user delete them or open an edit form on the client. Data comes from DataGridDAL whenever
 * the grid raises NeedDataSource; Page_Load does nothing, so the first binding also happens
 * through that event. Delete goes through CustomizeAttendanceReportDAL, shows the returned message
 * and rebinds the grid.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class ExcellCellFormate : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadStyleSheetManager RadStyleSheetManager1;
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindow UserListDialog;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadGrid Grid_ExcellCellFormate;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region Page Load Event
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    #endregion

    #region Populate Grid
    protected void Grid_ExcellCellFormate_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {

        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridDAL objdataGrid = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string cond = "0";

        DataTable dtDataSource = objdataGrid.getDataGridRecordsWithMaxRecords("CustomizeAttendanceReport_HeaderFooter", "",Convert.ToInt16(cond), "", "", "", "");
        // Header is a text column filled per row: IsHeader 1 shows "Header", and any other number
        // shows "Footer".
        dtDataSource.Columns.Add("Header");
        foreach (DataRow dr in dtDataSource.Rows)
        {
            dr["Header"] = Convert.ToInt16(dr["IsHeader"]) == 1? "Header": "Footer";
        }
        Grid_ExcellCellFormate.DataSource = dtDataSource; 

    }
    #endregion

    #region Edit Command

    protected void Grid_ExcellCellFormate_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {


        if (e.Item is Telerik.Web.UI.GridDataItem)
        {
            HyperLink editlink = (HyperLink)e.Item.FindControl("EditLink");

            // Clicking the link runs ShowEditForm on the client with the row's
            // AttendanceCustomizeReportId and item index, instead of navigating.
            editlink.Attributes["href"] = "javascript:void(0);";
            editlink.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["AttendanceCustomizeReportId"], e.Item.ItemIndex);
        }
    }
    #endregion

    #region Delete Command
    protected void Grid_ExcellCellFormate_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        // The grid's built-in delete is cancelled; the row is removed through the DAL, and the
        // grid then rebinds to reflect it.
        e.Canceled = true;
        e.Item.Selected = true;
        Telerik.Web.UI.GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as Telerik.Web.UI.GridDataItem;

        string ExcellFormatId = dataItem["AttendanceCustomizeReportId"].Text;
        CustomizeAttendanceReportDAL objExcellCellFormateDAL = new CustomizeAttendanceReportDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string MessageString = objExcellCellFormateDAL.DeleteExcellCellFormate(Convert.ToInt16(ExcellFormatId));
        MessageBox(MessageString, "Failure");
        Grid_ExcellCellFormate.Rebind();
    }
    #endregion

    #region Telerik Rad window Message Box

    /// <summary>
    /// The icon depends on the message: text containing "Success" shows success.png, and anything
    /// else shows a plain alert.
    /// </summary>
    private void MessageBox(string str,string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ExcellCellFormate Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ExcellCellFormate Details", "", "Images//success.png");
        }
    }
    #endregion
}
