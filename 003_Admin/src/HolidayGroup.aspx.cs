/*
 * Lists holiday groups in a Telerik RadGrid and shows the grid's add, edit and delete controls
 * according to the user's rights. NeedDataSource calls PopulateDataGrid, which loads the rows
 * through DataGridDAL and then applies CheckLoginUserPermission. Each data row's edit link is
 * wired to the client-side ShowEditForm. Deleting goes through HolidayGroupDAL, shows the returned
 * message and rebinds the grid, which runs NeedDataSource again.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class HolidayGroup : Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_HolidayGroup_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        DataGridDAL objDataGridDAL = new DataGridDAL(null, objSystemUser);
        // The filter is passed as the integer 0, and the other string filters are empty.
        string Filter = "0";
        DataTable dtHolGroup = objDataGridDAL.getDataGridRecordsWithMaxRecords("HolidayGroup", "", Convert.ToInt32(Filter), "", "", "", "");
        Grid_HolidayGroup.DataSource = dtHolGroup;
        // Permissions are applied on every bind, so a rebind after a delete restores the correct
        // controls.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Admins keep the grid's default controls. Other users start with the command bar and the
        // edit and delete columns hidden, and their permission ids then switch features back on.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_HolidayGroup.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_HolidayGroup.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_HolidayGroup.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // The ids are applied in list order and the last matching id wins. With ids 50, 51,
            // 49, for example, permission 49 hides everything that 50 and 51 had enabled.
            foreach (int intPermissionId in objSystemUser.PermissionIds)
            {

                switch ((short)intPermissionId)
                {

                    case 49:
                        Grid_HolidayGroup.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                        Grid_HolidayGroup.Columns.FindByUniqueName("EditColumn").Visible = false;
                        Grid_HolidayGroup.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                        break;
                    case 50:
                        Grid_HolidayGroup.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                        break;
                    case 51:
                        Grid_HolidayGroup.Columns.FindByUniqueName("EditColumn").Visible = true;
                        break;
                    case 52:
                        Grid_HolidayGroup.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                        break;
                }
            }
        }
    }

    protected void Grid_HolidayGroup_Created(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridDataItem)
        {
            HyperLink hyperlinkEdit = (HyperLink)e.Item.FindControl("EditLink");
            // The void href stops the link from navigating, so the onclick handler alone opens the
            // edit form. It receives the row's HolidayGroupId data key and its item index.
            hyperlinkEdit.Attributes["href"] = "javascript:void(0);";
            hyperlinkEdit.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
                                                                e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["HolidayGroupId"],
                                                                e.Item.ItemIndex);
        }
    }

    protected void Grid_HolidayGroup_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete handling. The row is deleted through
        // HolidayGroupDAL instead.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem dataItem = (GridDataItem)(e.CommandSource as ImageButton).NamingContainer;
        string HolidayGroupId = dataItem["HolidayGroupId"].Text.ToString();
        HolidayGroupDAL objHolidayGroupDAL = new HolidayGroupDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // DeleteHolidayGroup's result text is shown as is, and MessageBox chooses the icon from
        // its wording.
        MessageBox(objHolidayGroupDAL.DeleteHolidayGroup(Convert.ToInt32(HolidayGroupId)), "Failure");
        Grid_HolidayGroup.Rebind();
    }

    /// <summary>
    /// Any message containing "Success" is shown with the success image, whatever icon was passed.
    /// Every other message is shown as a plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Holiday Group", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Holiday Group", "", "Images//success.png");
        }
    }

}
