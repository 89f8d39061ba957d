/*
 * Lists employment statuses in a Telerik grid, leaving out 'Working' and 'Resigned', and allows
 * renaming through an edit form and deleting per row. When an edit form binds, the current status
 * is put into its text box and kept in ViewState as OldStatus. On update, the new text and
 * OldStatus are passed together to AddEmploymentStatus. Delete reads the row's Status cell, calls
 * DeleteEmploymentStatus, shows the result and rebinds the grid.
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
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
public partial class EmploymentStatus : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }  
   
    protected void Grid_EmploymentStatus_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL dgDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // Rows whose Status is 'Working' or 'Resigned' never reach the grid, so they cannot be
        // edited or deleted here.
        DataTable dt = dgDAL.getDataGridRecordsWithMaxRecords("EmploymentStatus", "Status Not in('Working','Resigned')", 0, "", "", "", "");
        Grid_EmploymentStatus.DataSource = dt;
        
    }
    protected void Grid_EmploymentStatus_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item1 = e.Item as GridEditableItem;
            // Only forms tied to an existing row (index 0 or more) are prefilled and update
            // OldStatus.
            if (e.Item.ItemIndex >= 0)
            {
                GridEditFormItem item = (GridEditFormItem)e.Item;
                TextBox txt_Name = (e.Item as GridEditableItem).FindControl("txt_Name") as TextBox;
                txt_Name.Text = item1.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Status"].ToString();
                // ViewState carries the original name across the postback to UpdateCommand, where
                // it identifies which status is renamed.
                ViewState["OldStatus"] = txt_Name.Text;

            }
        }
    }
    protected void Grid_EmploymentStatus_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's own update handling; the save is done by hand below.
            e.Canceled = true;
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // Without a stored OldStatus, an empty string is passed as the old name.
            string oldStatus = ViewState["OldStatus"] == null ? "" : ViewState["OldStatus"].ToString();
            TextBox txt_Name = (e.Item as GridEditableItem).FindControl("txt_Name") as TextBox;
            objEmployeeDAL.AddEmploymentStatus(txt_Name.Text, oldStatus);
            // This fixed text contains "Success", so MessageBox always shows it with the success
            // icon, whatever AddEmploymentStatus did.
            MessageBox("EmploymentStatus Saved Successfully.");

        }
    }


    #region Delete EmploymentStatus
    protected void Grid_EmploymentStatus_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        // The row is found through the naming container of the ImageButton that raised the delete
        // command.
        GridDataItem dataItem = (GridDataItem)(e.CommandSource as ImageButton).NamingContainer;
        string status = dataItem["Status"].Text; 
        EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser); 
        string ResultStatusAfterDelete = objEmployeeDAL.DeleteEmploymentStatus(status);
        MessageBox(ResultStatusAfterDelete);
        // Rebind raises NeedDataSource again, so the grid reloads through PopulateDataGrid.
        Grid_EmploymentStatus.Rebind();
    }
    #endregion

    #region Message Box
    /// <summary>
    /// Shows a Message
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        switch (InformationIcon)
        {
            case "Failure":
                RadWindowManager1.RadAlert(str, 400, 40, "EmploymentStatus", "");
                break;
            default:
                RadWindowManager1.RadAlert(str, 400, 40, "EmploymentStatus", "", "Images//success.png");
                break;
        }
    }
    #endregion 
}
