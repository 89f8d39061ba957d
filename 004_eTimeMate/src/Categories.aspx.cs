/*
 * Lists categories in a Telerik grid and lets users delete them. The add button and the edit and
 * delete columns are shown or hidden based on the signed-in user's admin flag and permission ids.
 * NeedDataSource loads every Category row through the data-grid data layer, applies the permission
 * checks and relabels the header with the configured wording. Editing opens a client-side form
 * through ShowEditForm. Deleting goes through the category data layer and then rebinds the grid.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;

public partial class Categories : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }


    /// <summary>
    /// The grid calls this on the first bind and on every Rebind, including the one after a
    /// successful delete.
    /// </summary>
    protected void Grid_Category_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {

        PopulateDataGrid();
    }



    /// <summary>
    /// Permissions are applied again on every load, so each rebind works out afresh which controls
    /// the user may see.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridDAL objDataGridDAL = new DataGridDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
        string APIDataMaxRecords = "0";
        DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("Category", "", Convert.ToInt32(APIDataMaxRecords), "", "", "", "");
        Grid_Category.DataSource = dt;
        CheckLoginUserPermission();

        // Only the header of the column at index 1 is relabeled, with "Category" replaced by the
        // CategoryCustomText setting.
        Grid_Category.Columns[1].HeaderText = Grid_Category.Columns[1].HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
    }

    /// <summary>
    /// Relabels the insert link in the grid's command item with the configured category wording. If
    /// the command item or the link cannot be found, the exception is caught and the link text
    /// stays as it was.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {

            LinkButton lnkInitInsert = this.Grid_Category.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            string CategoryCustomText = System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
            lnkInitInsert.Text = lnkInitInsert.Text.Replace("Category", CategoryCustomText);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Admins keep the grid as it was configured. For other users the add bar and the edit and
    /// delete columns are hidden first, and then each permission id switches a part back on: Add
    /// shows the command bar at the top, and Edit and Delete show their columns. The View id hides
    /// all three again, so any Add, Edit or Delete id that comes before it in PermissionIds is
    /// undone. The result depends on the order of that list.
    /// </summary>
    private void CheckLoginUserPermission()
    {

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_Category.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Category.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Category.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (var item in objSystemUser.PermissionIds)
            {
                short PermissionId = Convert.ToInt16(item);
                if (PermissionId == (short)PermissionsList.Categories__View)
                {
                    Grid_Category.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Category.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Category.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (PermissionId == (short)PermissionsList.Categories__Add)
                {
                    Grid_Category.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (PermissionId == (short)PermissionsList.Categories__Edit)
                {
                    Grid_Category.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (PermissionId == (short)PermissionsList.Categories__Delete)
                {
                    Grid_Category.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }
    /// <summary>
    /// Turns each row's EditLink into a script link. Its href does nothing, and its onclick calls
    /// ShowEditForm with the row's CategoryId key and item index. For example, the third row with
    /// id 7 gets "return ShowEditForm('7','2');".
    /// </summary>
    protected void Grid_Category_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink hl = (HyperLink)e.Item.FindControl("EditLink");
            hl.Attributes["href"] = "javascript:void(0);";

            hl.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');",
                e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CategoryId"], e.Item.ItemIndex);

        }
    }
    /// <summary>
    /// Cancels the grid's built-in delete and reads CategoryId from the row's cell. Id 1 is refused
    /// as the default category. Any other id is sent to DeleteCategory: a reply containing
    /// "Success" rebinds the grid, and any other reply is shown to the user as it is.
    /// </summary>
    protected void Grid_Category_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        e.Canceled = true;
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        e.Item.Selected = true;
        string CategoryId = dataItem["CategoryId"].Text;
        if (CategoryId == "1")
        {
            this.MessageBox("Default Category cannot be deleted.");
            return;
        }
        CategoryDAL objCategoryDAL = new CategoryDAL(null, (HttpContext.Current.Session["objSystemUser"] as SystemUser));
        string result = objCategoryDAL.DeleteCategory(Convert.ToInt32(CategoryId));
        if (result.Contains("Success"))
        {

            Grid_Category.Rebind();

        }
        else
        {
            this.MessageBox(result);
        }
    }
    /// <summary>
    /// Shows an alert, replacing "Category" in both the text and the title with the configured
    /// wording. Text containing "Success" is shown with the success icon, and all other text as a
    /// plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string CategoryCustomText = System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {

            RadWindowManager1.RadAlert(str.Replace("Category", CategoryCustomText), 400, 40, "Category".Replace("Category", CategoryCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Category", CategoryCustomText), 400, 40, "Category".Replace("Category", CategoryCustomText), "", "Images//success.png");
        }
    }
}
