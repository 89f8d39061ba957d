/*
 * Loads Location records into a Telerik RadGrid and lets users edit or delete them through
 * data-access classes, reporting each result in a RadAlert. NeedDataSource fills the grid and then
 * applies the session user's permissions, so the permissions are applied again on every data bind.
 * ItemDataBound fills the edit form from the row's data keys and stores the original name in
 * ViewState. UpdateCommand and OnDeleteCommand pass the edited or selected row to EmployeeDAL and
 * show the returned message. After a delete, the grid is rebound, which calls NeedDataSource
 * again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using System.Web.Security;
using System.Web.Profile;

public partial class Location : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// RadGrid raises this whenever it needs data, including after the Rebind call in the delete
    /// handler.
    /// </summary>
    protected void Grid_LocationsName_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {

        PopulateDataGrid();
    }

    /// <summary>
    /// Builds the grid's DataTable from the "Location" query for the session user, then sets which
    /// buttons that user can see.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL reader = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dt = new DataTable();
        dt = reader.getDataGridRecordsWithMaxRecords("Location", "", 0,   "", "", "", "");
        Grid_LocationsName.DataSource = dt;
        CheckLoginUserPermission();
    }
    /// <summary>
    /// Admins keep the grid as declared in markup. For other users, every button starts hidden and
    /// each permission id can show one again, in list order. HideAllButtons hides everything, so
    /// order matters: [ViewAddButton, HideAllButtons] ends with nothing shown, while
    /// [HideAllButtons, ViewAddButton] shows the add button.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        // Converts IsAdmin with Convert.ToBoolean, so a null value counts as false and the user is
        // treated as a non-admin.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {

            Grid_LocationsName.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;

            Grid_LocationsName.Columns.FindByUniqueName("EditColumn").Visible = false;

            Grid_LocationsName.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (int permissionid in objSystemUser.PermissionIds)
            {
                // Each integer is cast straight to the enum; ids that match no case fall through
                // the switch and change nothing.
                PermissionConstants permissionId = (PermissionConstants)permissionid;
                switch (permissionId)
                {

                    case PermissionConstants.HideAllButtons:
                        Grid_LocationsName.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                        Grid_LocationsName.Columns.FindByUniqueName("EditColumn").Visible = false;
                        Grid_LocationsName.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                        break;
                    case PermissionConstants.ViewAddButton:
                        Grid_LocationsName.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                        break;
                    case PermissionConstants.ViewEditButton:
                        Grid_LocationsName.Columns.FindByUniqueName("EditColumn").Visible = true;
                        break;
                    case PermissionConstants.ViewDeleteButton:
                        Grid_LocationsName.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Fills the edit form from the row's DataKeyValues, so every field read here must be listed in
    /// the grid's data key names.
    /// </summary>
    protected void Grid_LocationsName_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            GridEditFormItem editFormItem = (GridEditFormItem)e.Item;

            // Only rows with a non-negative item index get their values copied in; a form with a
            // negative index keeps its controls as they are.
            if (e.Item.ItemIndex >= 0)
            {
                TextBox txt_LocationName = (TextBox)editFormItem.FindControl("txt_LocationName");

                TextBox txt_LocationCode = (TextBox)editFormItem.FindControl("txt_LocationCode");
                TextBox txt_eMail = (TextBox)editFormItem.FindControl("txt_eMail");
                TextBox txt_LocationLattitude = (TextBox)editFormItem.FindControl("txt_LocationLattitude");
                TextBox txt_LocationLongitude = (TextBox)editFormItem.FindControl("txt_LocationLongitude");
                TextBox txt_Radius = (TextBox)editFormItem.FindControl("txt_Radius");
                CheckBox chk_IsActive = (CheckBox)editFormItem.FindControl("chk_IsActive");
                TextBox txt_LocationFullAddress = (TextBox)editFormItem.FindControl("txt_LocationFullAddress");

                txt_LocationName.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LocationName"].ToString();

                txt_LocationCode.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LocationCode"].ToString();
                // A null eMail key becomes an empty string instead of calling ToString on null.
                txt_eMail.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["eMail"] == null ? "" : item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["eMail"].ToString();
                txt_LocationLattitude.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LocationLattitude"].ToString();
                txt_LocationLongitude.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LocationLongitude"].ToString();
                txt_Radius.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Radius"].ToString();
                chk_IsActive.Checked = Convert.ToBoolean(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["IsActive"]);
                txt_LocationFullAddress.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LocationFullAddress"].ToString();

                // Keeps the name shown when editing began so it can be read back on the update
                // postback.
                ViewState["OldLocationsName"] = txt_LocationName.Text;
            }
        }
    }

    /// <summary>
    /// Sends the edit form's text fields to AddLocation as strings, together with the row's
    /// LocationId, and shows whatever message AddLocation returns.
    /// </summary>
    protected void Grid_LocationsName_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancels RadGrid's own handling of the update, so only the code below acts on it.
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            GridEditFormItem editFormItem = (GridEditFormItem)e.Item;
            EmployeeDAL objLocation = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            if (Object.ReferenceEquals(ViewState["OldLocationsName"], null) == false)
            {
                string oldName = ViewState["OldLocationsName"].ToString();


            }
            // Stays 0 when the item has no row index, and that 0 is passed to AddLocation as the
            // id.
            int locationId = 0;
            if (e.Item.ItemIndex >= 0)
            {
                locationId = Convert.ToInt16(item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LocationId"]);
            }

            // The checkbox is sent as an integer: checked gives 1, unchecked gives 0.
            string result = objLocation.AddLocation(locationId, ((TextBox)editFormItem.FindControl("txt_LocationName")).Text, ((TextBox)editFormItem.FindControl("txt_LocationCode")).Text,
                                    ((TextBox)editFormItem.FindControl("txt_LocationLattitude")).Text, ((TextBox)editFormItem.FindControl("txt_LocationLongitude")).Text, ((TextBox)editFormItem.FindControl("txt_Radius")).Text,
                                    ((TextBox)editFormItem.FindControl("txt_eMail")).Text, ((TextBox)editFormItem.FindControl("txt_LocationFullAddress")).Text, ((CheckBox)editFormItem.FindControl("chk_IsActive")).Checked ? 1 : 0);

            // Passing "Failure" only sets the default icon; MessageBox switches to the success
            // icon if the text contains "Success".
            MessageBox(result, "Failure");

        }
    }

    /// <summary>
    /// The delete command must come from an ImageButton inside a data row, because the cast below
    /// relies on that naming container.
    /// </summary>
    protected void Grid_LocationsName_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        // Set the Selected property to make sure that the row with the delete button pressed has been selected
        e.Item.Selected = true;

        // Get the Item from the sender of the event   
        GridDataItem dataItem = (GridDataItem)((ImageButton)e.CommandSource).NamingContainer;

        EmployeeDAL objLocation = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The LocationId cell text is passed to DeleteLocation as a string, with no conversion.
        String ermsg = objLocation.DeleteLocation(dataItem["LocationId"].Text);
        MessageBox(ermsg, "Failure");
        // Rebinding raises NeedDataSource, which reloads the list and applies the permissions
        // again.
        Grid_LocationsName.Rebind();


    }
    /// <summary>
    /// Chooses the icon from the message text, so a returned message such as "Deleted Successfully"
    /// gets the success image, whatever icon the caller passed. Any other text gets the plain
    /// alert.
    /// </summary>
    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Location", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Location", "", "Images//success.png");
    }
}
