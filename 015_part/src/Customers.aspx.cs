/*
 * Backs a customer list page built on a Telerik RadGrid. Each load first sets the grid's toolbar
 * and edit/delete columns from the session user's permissions. The grid then asks for rows through
 * NeedDataSource, which reads the Customer table through DataGridDAL. Opening an edit form fills
 * it from CustomerDAL using the row's CustomerId key. Update and Delete commands write through
 * CustomerDAL, and each result string is shown in a RadAlert. Every data call takes the SystemUser
 * kept in session under "objSystemUser".
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public partial class Customers : System.Web.UI.Page
{

    /// <summary>
    /// Runs on every request, postbacks included, so the column and toolbar visibility is reapplied
    /// each time rather than carried over.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        CheckLoginUserPermission();
    }

    /// <summary>
    /// RadGrid raises this whenever it needs rows, such as on first display and after the Rebind in
    /// the delete handler. Assigning DataSource here lets the grid bind itself.
    /// </summary>
    protected void Grid_Customer_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridDAL Comm = new DataGridDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        // The string "0" is converted to the int third argument. The second argument is empty
        // here, so no condition text is passed, unlike the candidate page.
        string Condition = "0";
        DataTable dt = Comm.getDataGridRecordsWithMaxRecords("Customer", "", Convert.ToInt32(Condition), "", "", "", "");

        Grid_Customer.DataSource = dt;
    }

    /// <summary>
    /// Admins keep the grid as designed. For other users, the toolbar and the edit and delete
    /// columns start hidden, and each permission id in turn may change them: 14 hides all three, 15
    /// shows the toolbar at the top, 16 shows edit, and 17 shows delete. The checks run in list
    /// order, so a later 14 undoes an earlier grant: ids {16, 14} leave the edit column hidden,
    /// while {14, 16} show it.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        // The page needs a SystemUser in session; the as-cast yields null for anything else.
        var objSystemUser = Session["objSystemUser"] as SystemUser;

        bool IsAdmin = Convert.ToBoolean(objSystemUser.IsAdmin);
        if (IsAdmin != true)
        {
            this.Grid_Customer.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            this.Grid_Customer.Columns.FindByUniqueName("EditColumn").Visible = false;
            this.Grid_Customer.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            foreach (int each in objSystemUser.PermissionIds)
            {
                short value = (short)each;
                if (value == 14)
                {
                    this.Grid_Customer.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    this.Grid_Customer.Columns.FindByUniqueName("EditColumn").Visible = false;
                    this.Grid_Customer.Columns.FindByUniqueName("DeleteColumn").Visible = false;

                }
                if (value == 15)
                {
                    this.Grid_Customer.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (value == 16)
                {
                    this.Grid_Customer.Columns.FindByUniqueName("EditColumn").Visible = true;

                }
                if (value == 17)
                {
                    this.Grid_Customer.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// Fires for every bound item, but only an open edit form is handled. A form with a
    /// non-negative index belongs to an existing row, and its CustomerId is read from the grid's
    /// data keys. Otherwise Condition stays "0" and the text boxes are left blank.
    /// </summary>
    protected void Grid_Customer_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string Condition = "0";
            if (e.Item.ItemIndex >= 0)
            {
                Condition = ((item.OwnerTableView.DataKeyValues[e.Item.ItemIndex] as Hashtable)["CustomerId"]).ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;
            if (Condition != "0")
            {
                LoadCustomerDetails(editform, Condition);
            }
        }
    }

    /// <summary>
    /// Canceling stops the grid's own update handling, so the save is done here. The key is read
    /// the same way as in ItemDataBound, giving 0 when there is no row index.
    /// </summary>
    protected void Grid_Customer_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            string Condition = "0";
            if (e.Item.ItemIndex >= 0)
            {
                Condition = ((item.OwnerTableView.DataKeyValues[e.Item.ItemIndex] as Hashtable)["CustomerId"]).ToString();
            }
            GridEditFormItem editForm = (GridEditFormItem)e.Item;
            SaveCustomerDetails(editForm, Convert.ToInt32(Condition));
        }
    }

    /// <summary>
    /// Packs the trimmed name and description into a Hashtable keyed by column name and passes it
    /// to AddorEditCustomer with a condition text. Id 0 gives an empty condition; id 5 gives "
    /// CustomerId=5". The DAL's result string is shown as returned.
    /// </summary>
    private void SaveCustomerDetails(GridEditFormItem editform, int CustomerId)
    {

        TextBox txtName = editform.FindControl("txt_Name") as TextBox;
        TextBox txtDescription = editform.FindControl("txt_Description") as TextBox;


        string condition = string.Empty;

        Hashtable value = new Hashtable();
        value.Add("CustomerId", CustomerId);

        if (CustomerId != 0)
        {
            condition = " CustomerId=" + CustomerId.ToString();
        }

        value.Add("CustomerName", txtName.Text.Trim());
        value.Add("Description", txtDescription.Text.Trim());

        CustomerDAL OBJ = new CustomerDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);

        string result = OBJ.AddorEditCustomer(value, condition);
        MessageBox(result);
    }

    /// <summary>
    /// Marks the clicked row and reads its id from the cell text of the column named "CustomerId",
    /// so the grid must have that column. It then deletes the record, shows the result, and rebinds
    /// so the grid reloads through NeedDataSource.
    /// </summary>
    protected void Grid_Customer_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        var buttonClicked = e.CommandSource as ImageButton;
        var row = buttonClicked.NamingContainer as GridDataItem;

        string Id = row["CustomerId"].Text;


        CustomerDAL obj = new CustomerDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);

        string result = obj.DeleteCustomer(Convert.ToInt32(Id));

        MessageBox(result);

        this.Grid_Customer.Rebind();
    }

    /// <summary>
    /// Fills the edit form from the record fetched by id. The controls must use the same ids,
    /// txt_Name and txt_Description, that SaveCustomerDetails reads.
    /// </summary>
    private void LoadCustomerDetails(GridEditFormItem editform, string CustomerId)
    {
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        CustomerDAL OBJ = new CustomerDAL(null, (SystemUser)HttpContext.Current.Session["objSystemUser"]);
        Customer OBJ_Customer = OBJ.GetCustomerDetails(Convert.ToInt32(CustomerId));

        txt_Name.Text = OBJ_Customer.CustomerName;
        txt_Description.Text = OBJ_Customer.Description;
    }

    /// <summary>
    /// Shows str in a 400 by 40 RadAlert titled "Customer" through the page's RadWindowManager.
    /// </summary>
    private void MessageBox(string str)
    {
        this.RadWindowManager1.RadAlert(str, 400, 40, "Customer", "");
    }
}
