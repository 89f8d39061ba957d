/*
 * Lists resignation reasons in a Telerik grid, with edit and delete actions that only admins can
 * see. The grid pulls its rows through NeedDataSource, which calls PopulateDataGrid. That method
 * loads the ResignationReason records and then applies the permission check on every bind. Row
 * edit links open a client-side form through ShowEditForm. Deletion goes through
 * ResignationReasonDAL, shows the result through MessageBox, and rebinds the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using Telerik.Web.UI;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;

public partial class ResignationReasons : System.Web.UI.Page
{
    /// <summary>
    /// Loading is left entirely to the grid's NeedDataSource event.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void Grid_ResignationReason_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL((TenantDbContext)null,HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string strMaxRecords = "0";

        // The record limit passed is the value 0 converted from the string above.
        DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("ResignationReason", "",Convert.ToInt32( strMaxRecords), "", "", "", "");

        Grid_ResignationReason.DataSource = dt;

        // The check runs on every bind, including the rebind after a delete. A missing session
        // user throws NullReferenceException here.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // For non-admins, the command bar and the edit and delete columns are hidden, so those
            // actions cannot be started from the grid.
            Grid_ResignationReason.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_ResignationReason.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_ResignationReason.Columns.FindByUniqueName("DeleteColumn").Visible = false;
        }

    }

    protected void Grid_ResignationReason_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink LinkButtonEdit = (HyperLink)e.Item.FindControl("EditLink");
            // The void href keeps the browser from navigating. Returning the result of
            // ShowEditForm lets that function decide what the click does. For row index 2 with id
            // 15, the handler becomes "return ShowEditForm('15','2');".
            LinkButtonEdit.Attributes["href"] = "javascript:void(0);";
            LinkButtonEdit.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
             (e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ResignationReasonId"], e.Item.ItemIndex);
        }
    }

    protected void Grid_ResignationReason_DeleteCommand(object sender, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling, so the DAL call below is the only
        // deletion.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        // The id is read from the cell text. Convert.ToInt32 throws if that text is not numeric.
        string strResignationReasonId = dataItem["ResignationReasonId"].Text;
        ResignationReasonDAL objResignationReasonDAL = new ResignationReasonDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string result = objResignationReasonDAL.DeleteResignationReason(Convert.ToInt32(strResignationReasonId));
        MessageBox(result);
        // Rebind raises NeedDataSource again, so the grid reloads without the deleted row.
        Grid_ResignationReason.Rebind();
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The success icon is chosen when the text contains "Success", matched case-sensitively.
        // Any other text keeps the failure style.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ResignationReason Details", ""); 
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ResignationReason Details", "", "Images//success.png");
        }
    }
}
