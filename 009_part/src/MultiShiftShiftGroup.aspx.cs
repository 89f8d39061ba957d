/*
 * Shows multi-shift group records in a Telerik RadGrid, deletes one through MultiShiftGroupDAL,
 * and wires each row's edit link to a client-side ShowEditForm call. NeedDataSource loads the
 * "MultiShiftGroup" records. A delete reports the DAL's message and then rebinds, which calls
 * NeedDataSource again. Editing happens in the browser and receives the row's id and index.
 */
#region using
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Web.Security;
using System.Web.Profile;
using log4net;
#endregion
public partial class MultiShiftShiftGroup : System.Web.UI.Page
{
    #region Events
    protected void Grid_EmployeeShiftGroup_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    #endregion

    #region Functions
    public void PopulateDataGrid()
    {
        DataGridDAL reader = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = new DataTable();

        // The string "0" is converted to the integer 0 and passed as the third query argument.
        String CommandArgument = "0";
        dt = reader.getDataGridRecordsWithMaxRecords("MultiShiftGroup", "", Convert.ToInt32(CommandArgument), "", "", "", "");
        Grid_EmployeeShiftGroup.DataSource = dt;
    }

    /// <summary>
    /// The delete command must come from an ImageButton in a data row, and the MultiShiftGroupId
    /// cell must hold an integer, because Convert.ToInt32 throws on anything else.
    /// </summary>
    protected void Grid_EmployeeShiftGroup_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        // Set the Selected property to make sure that the row with the delete button pressed has been selected
        e.Item.Selected = true;

        // Get the Item from the sender of the event   
        GridDataItem dataItem = (GridDataItem)((ImageButton)e.CommandSource).NamingContainer;
        String strMultiShiftGrpId = dataItem["MultiShiftGroupId"].Text;

        MultiShiftGroupDAL objEMatePlus = new MultiShiftGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        String strValToReturn = objEMatePlus.DeleteMultiShiftGroup(Convert.ToInt32(strMultiShiftGrpId));
        MessageBox(strValToReturn);

        // Rebinding raises NeedDataSource, so the list reloads after the delete.
        Grid_EmployeeShiftGroup.Rebind();
    }

    /// <summary>
    /// For each data row, replaces the link's navigation with an onclick that passes the row's
    /// MultiShiftGroupId key and its item index to ShowEditForm. Returning that function's value
    /// lets the script decide whether the "#" link is followed.
    /// </summary>
    protected void Grid_EmployeeShiftGroup_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridDataItem)
        {
            HyperLink hlink = (HyperLink)e.Item.FindControl("EditLink");
            hlink.Attributes["href"] = "#";
            hlink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["MultiShiftGroupId"], e.Item.ItemIndex);
        }
    }

    private void MessageBox(String SendMessage)
    {
        RadWindowManager1.RadAlert(SendMessage, 400, 40, "Employee Shift Group", "");
    }
    #endregion
}
