/*
 * Backs a Telerik grid page that lists shift groups and lets permitted users add, edit or delete
 * them. NeedDataSource calls PopulateDataGrid, which loads the ShiftGroup table through
 * DataGridDAL, binds it and then applies the logged-in user's permissions to the command bar and
 * the edit and delete columns. Each row's edit link opens the client-side ShowEditForm with its
 * ShiftGroupId. Deleting calls ShiftGroupDAL, shows an alert and rebinds, which runs
 * PopulateDataGrid again.
 */
namespace eTimeMate
{
    using System;
    using System.Data;
    using Telerik.Web.UI;
    using eTimeMate_Library.ClassObj;
    using eTimeMate_Library.Data_Access_Layler;
    using System.Web.Profile;

    public partial class ShiftGroup : System.Web.UI.Page
    {
        protected DefaultProfile Profile
        {
            get { return Context.Profile as DefaultProfile; }
        }

        /// <summary>
        /// Casts the running application to the generated global_asax type, and any other type
        /// throws an InvalidCastException.
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Grid_ShiftGroup_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            PopulateDataGrid();
        }

        public void PopulateDataGrid()
        {
            DataGridDAL obj = new DataGridDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string reportRowCount = "0";
            DataTable dt = obj.getDataGridRecordsWithMaxRecords("ShiftGroup", "", Convert.ToInt32(reportRowCount), "", "", "", "");
            Grid_ShiftGroup.DataSource = dt;
            // Called after the data source is set on every load, so the visibility rules are
            // reapplied each time the grid rebinds.
            CheckLoginUserPermission();
        }

        /// <summary>
        /// Admins keep the grid as declared in markup. Other users start with the command bar and
        /// the edit and delete columns hidden. Then 334 shows the bar at the top, 335 the edit
        /// column, 336 the delete column, and 333 hides all three again. The IDs are read in list
        /// order, so 334 followed by 333 ends with the bar hidden.
        /// </summary>
        private void CheckLoginUserPermission()
        {
            eTimeMate_Library.ClassObj.SystemUser objlogin = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
            if (Convert.ToBoolean(objlogin.IsAdmin) == false)
            {

                Grid_ShiftGroup.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
                Grid_ShiftGroup.Columns.FindByUniqueName("EditColumn").Visible = false;
                Grid_ShiftGroup.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                short permission;
                foreach (int item in objlogin.PermissionIds)
                {
                    permission = (short)item;
                    if (permission == 333)
                    {
                        Grid_ShiftGroup.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
                        Grid_ShiftGroup.Columns.FindByUniqueName("EditColumn").Visible = false;
                        Grid_ShiftGroup.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    }
                    if (permission == 334)
                    {
                        Grid_ShiftGroup.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.Top;
                    }
                    if (permission == 335)
                    {
                        Grid_ShiftGroup.Columns.FindByUniqueName("EditColumn").Visible = true;
                    }
                    if (permission == 336)
                    {
                        Grid_ShiftGroup.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                    }
                }

            }
        }

        protected void Grid_ShiftGroup_Created(object sender, GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                System.Web.UI.WebControls.HyperLink EditLink = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("EditLink");
                EditLink.Attributes["href"] = "javascript:void(0);";
                // The href does nothing, so only the onclick script runs. For a row at index 0
                // with ShiftGroupId 5 that script is return ShowEditForm('5','0'). ShiftGroupId
                // must be a data key of the grid.
                EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ShiftGroupId"], e.Item.ItemIndex);
            }
        }

        protected void Grid_ShiftGroup_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Cancelling stops the grid's built-in delete, so this handler performs the delete
            // itself. Selecting the row marks which one was acted on.
            e.Canceled = true;
            e.Item.Selected = true;

            // The command must come from an ImageButton inside a data row, and its naming
            // container gives the row whose ShiftGroupId cell is read as text.
            Telerik.Web.UI.GridDataItem dataItem =
                (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as Telerik.Web.UI.GridDataItem;
            string ShiftGroupId = dataItem["ShiftGroupId"].Text;

            ShiftGroupDAL objshift = new ShiftGroupDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            objshift.DeleteShiftGroup(Convert.ToInt32(ShiftGroupId));

            // This fixed text contains Successfully, so MessageBox switches it to the success
            // image. Rebind then raises NeedDataSource to reload the list.
            MessageBox("Shift Group Deleted Successfully.");
            Grid_ShiftGroup.Rebind();
        }
        /// <summary>
        /// The Contains check is case sensitive, so only messages with a capital-S Success get the
        /// success image. All others use the default alert under the title Shift Group.
        /// </summary>
        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            if (str.Contains("Success")) { InformationIcon = "Success"; }
            if (InformationIcon == "Failure")
            {
                this.RadWindowManager1.RadAlert(str, 400, 40, "Shift Group", "");
            }
            else
            {
                this.RadWindowManager1.RadAlert(str, 400, 40, "Shift Group", "", "Images//success.png");
            }
        }
    }
}
