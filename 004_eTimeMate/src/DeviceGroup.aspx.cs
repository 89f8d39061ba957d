/*
 * Device group maintenance page. The grid binds all groups through DataGridDAL and uses its
 * built-in edit form. When the edit form binds for an existing row, its text boxes are filled from
 * DeviceDAL. The update command cancels the grid's own handling and saves through DeviceDAL, while
 * delete removes a group by id and rebinds. Results appear in a RadWindowManager alert.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;

public partial class DeviceGroup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Grid_DeviceGroup.PageSize = 20;
        }
    }

    protected void Grid_DeviceGroup_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {

        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {

        DataGridDAL datagridDAL = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);

        string pagingValue = "0";
        DataTable dtDeviceGroup = datagridDAL.getDataGridRecordsWithMaxRecords("DeviceGroup", "", Convert.ToInt16(pagingValue), "", "", "", "");
        Grid_DeviceGroup.DataSource = dtDeviceGroup;
    }
    protected void Grid_DeviceGroup_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string DeviceGroupId = "0";
            // A new-item form has a negative ItemIndex, so the id stays "0" and the text boxes are
            // left blank.
            if (e.Item.ItemIndex >= 0)
                DeviceGroupId = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DeviceGroupId"].ToString();
            GridEditFormItem editform = (GridEditFormItem)e.Item;

            if (DeviceGroupId != "0")
            {
                LoadDeviceGroupDetails(editform, DeviceGroupId);
            }
        }
    }

    protected void Grid_DeviceGroup_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Canceling keeps the grid from running its own update; SaveDeviceGroupDetails does
            // the work instead.
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            string DeviceGroupId = "0";
            if (e.Item.ItemIndex >= 0)
                DeviceGroupId = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DeviceGroupId"].ToString();
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // Ids go through Convert.ToInt16, so they must not exceed 32767, or an
            // OverflowException is thrown.
            SaveDeviceGroupDetails(editform, Convert.ToInt16(DeviceGroupId));
        }
    }

    private void SaveDeviceGroupDetails(GridEditFormItem editform, int DeviceGroupId)
    {
        Hashtable rowItems = new Hashtable();
        TextBox txt_DeviceGroupName = editform.FindControl("txt_DeviceGroupName") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;
        DeviceDAL objDevicegrp = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        //For Validations.
        if (string.IsNullOrWhiteSpace(txt_DeviceGroupName.Text))
        {
            MessageBox("please enter DeviceGroupName", "Failure");
            return;
        }
        // Reached only with a non-blank name. Both values are stored trimmed, and id 0 is passed
        // for a new group.
        rowItems.Add("DeviceGroupId", DeviceGroupId);
        rowItems.Add("DeviceGroupName", txt_DeviceGroupName.Text.Trim());
        rowItems.Add("Description", txt_Description.Text.Trim());

        string strMessage = objDevicegrp.AddorEditDeviceGroup(rowItems);
        // Only a reply containing "Successfully." gets the success icon.
        if (strMessage.Contains("Successfully."))
            MessageBox(strMessage, "Success");
        else
            MessageBox(strMessage, "Failure");
    }
    protected void Grid_DeviceGroup_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        // The delete button's naming container is its grid row. The id is read from that row's
        // DeviceGroupId cell text, so that column has to be present in the grid.
        GridDataItem dataItem = (GridDataItem)((ImageButton)e.CommandSource).NamingContainer;

        string DeviceGroupId = dataItem["DeviceGroupId"].Text;
        DeviceDAL objDevicegrp = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);

        string resMessage = objDevicegrp.DeleteDeviceGroup(Convert.ToInt16(DeviceGroupId));
        // The reply is always shown with the success icon, and Rebind reloads the grid from the
        // data source.
        MessageBox(resMessage, "Success");
        Grid_DeviceGroup.Rebind();
    }

    private void LoadDeviceGroupDetails(GridEditFormItem editform, string DeviceGroupId)
    {
        DeviceDAL objDeviceGroup = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
        DeviceDetailsGroup deviceDetailsGroup = objDeviceGroup.GetDeviceGroupDetails(Convert.ToInt16(DeviceGroupId));

        (editform.FindControl("txt_DeviceGroupName") as TextBox).Text = deviceDetailsGroup.DeviceGroupName;
        (editform.FindControl("txt_Description") as TextBox).Text = deviceDetailsGroup.Description;
    }


    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The icon follows only the caller's argument; the message text is not inspected.
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "System User", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "System User", "", "Images//success.png");
        }
    }

}
