/*
 * Lists canteen menu records in a Telerik grid and lets admins edit or delete them. The grid's
 * NeedDataSource event calls PopulateDataGrid, which loads the rows and then applies the
 * admin-only column rules, so both happen on every bind. ItemCreated wires each row's edit link to
 * the client ShowEditForm function. DeleteCommand deletes through CanteenDAL, reports the result
 * and rebinds, which raises NeedDataSource again.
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
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using log4net.Config;
using Telerik.Web.UI;

public partial class CanteenMenuMaster : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public void PopulateDataGrid()
    {

        // The DAL is built with the logged-in SystemUser that the session keeps under
        // "objSystemUser".
        DataGridDAL objdb = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);


        string RecordCount = "0";

        // The DAL is asked for the "CanteenMenu" records with 0 passed as the record count and
        // empty strings for the remaining filter arguments.
        DataTable dt = objdb.getDataGridRecordsWithMaxRecords("CanteenMenu", "", Convert.ToInt32(RecordCount),"", "","","");

        Grid_CanteenMenu.DataSource = dt;

        // This runs after each data load, so the non-admin restrictions are applied again on every
        // rebind.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        SystemUser objsession = Session["objSystemUser"] as SystemUser;
        // Non-admins lose the command bar and the Edit and Delete columns, while admins keep the
        // grid as it is declared.
        if (Convert.ToBoolean(objsession.IsAdmin) == false)
        {
            Grid_CanteenMenu.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_CanteenMenu.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_CanteenMenu.Columns.FindByUniqueName("DeleteColumn").Visible = false;
        }
    }

    protected void Grid_CanteenMenu_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink btnEdit = (HyperLink)e.Item.FindControl("EditLink");

            btnEdit.Attributes["href"] = "javascript:void(0);";
            // The href is a no-op, so only the onclick runs. It passes the row's CanteenMenuId
            // data key and its item index, and the link follows ShowEditForm's return value.
            btnEdit.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", (e.Item as GridDataItem).OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CanteenMenuId"], e.Item.ItemIndex);
        }
    }

    protected void Grid_CanteenMenu_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void Grid_CanteenMenu_DeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling, because the row is deleted through
        // CanteenDAL below.
        e.Canceled = true;
        e.Item.Selected = true;
        ImageButton imgDel = e.CommandSource as ImageButton;
        GridDataItem editedItem = imgDel.NamingContainer as GridDataItem;
        String CanteenMenuId = editedItem["CanteenMenuId"].Text.ToString();

        CanteenDAL objdal = new CanteenDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string retVal = objdal.DeleteCanteenMenu(Convert.ToInt32(CanteenMenuId));
        // "Failure" is passed here, but MessageBox switches to the success icon whenever the
        // returned text contains "Success".
        MessageBox(retVal, "Failure");

        Grid_CanteenMenu.Rebind();
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // For example, a reply of "Deleted Success" shows the success image, and any text without
        // "Success" shows a plain alert.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }


        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenMenu Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "CanteenMenu Details", "", "Images//success.png");
    }
}
