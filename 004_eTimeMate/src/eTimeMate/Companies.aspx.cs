/*
 * Backs a Telerik grid page that lists company records and lets users add, edit or delete them
 * according to their permissions. Whenever the grid needs rows, PopulateDataGrid loads a DataTable
 * through DataGridDAL, binds it, applies permission-based visibility and swaps the word Company in
 * two column headers for the configured CompanyCustomText. Page_PreRender renames the insert
 * button the same way. Each row's edit link opens a client-side ShowEditForm dialog. Deleting a
 * row goes through CompanyDAL, shows the result in an alert and rebinds, which runs
 * PopulateDataGrid again.
 */
namespace eTimeMate
{
    using System;
    using System.Data;
    using Telerik.Web.UI;
    using eTimeMate_Library.ClassObj;
    using eTimeMate_Library.Data_Access_Layler;
    using System.Configuration;
    using System.Web.Profile;

    public partial class Companies : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Telerik raises this event whenever the grid needs rows, including after Rebind in the
        /// delete handler, so every refresh goes through PopulateDataGrid.
        /// </summary>
        protected void Grid_Company_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            PopulateDataGrid();
        }

        public void PopulateDataGrid()
        {
            DataGridDAL obj = new DataGridDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string reportRowCount = "0";
            DataTable dt = obj.getDataGridRecordsWithMaxRecords("Company", "", Convert.ToInt32(reportRowCount), "", "", "", "");
            Grid_Company.DataSource = dt;
            // Permissions are applied on each data load, after the data source is set, so the
            // command bar and column visibility are recomputed every time the grid binds.
            CheckLoginUserPermission();
            string CustomText = ConfigurationManager.AppSettings["CompanyCustomText"];
            // Only the word Company inside the headers of columns 1 and 4 is replaced, so a header
            // reading Company Name would become Firm Name with a custom text of Firm.
            Grid_Company.Columns[1].HeaderText = Grid_Company.Columns[1].HeaderText.Replace("Company", CustomText);
            Grid_Company.Columns[4].HeaderText = Grid_Company.Columns[4].HeaderText.Replace("Company", CustomText);
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            try
            {
                // Takes the first command item and its btnInitInsert link. If there is no such
                // item or button, the indexer or the null reference throws, and the empty catch
                // leaves the label unchanged.
                System.Web.UI.WebControls.LinkButton lblTitle = (Grid_Company.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0].FindControl("btnInitInsert") as System.Web.UI.WebControls.LinkButton);
                string CustomText = ConfigurationManager.AppSettings["CompanyCustomText"];
                lblTitle.Text = lblTitle.Text.Replace("Company", CustomText);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Admins keep the grid as declared in markup. For everyone else the command bar and the
        /// edit and delete columns start hidden, and each permission ID then changes one part, with
        /// 9 hiding all three again. Order matters: IDs 10 then 11 give a top command bar and an
        /// edit column with delete hidden, while 11 then 9 leaves everything hidden.
        /// </summary>
        private void CheckLoginUserPermission()
        {
            SystemUser objlogin = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
            if (Convert.ToBoolean(objlogin.IsAdmin) == false)
            {

                Grid_Company.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
                Grid_Company.Columns.FindByUniqueName("EditColumn").Visible = false;
                Grid_Company.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                short permission;
                foreach (int item in objlogin.PermissionIds)
                {
                    permission = (short)item;
                    if (permission == 9)
                    {
                        Grid_Company.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
                        Grid_Company.Columns.FindByUniqueName("EditColumn").Visible = false;
                        Grid_Company.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    }
                    if (permission == 10)
                    {
                        Grid_Company.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.Top;
                    }
                    if (permission == 11)
                    {
                        Grid_Company.Columns.FindByUniqueName("EditColumn").Visible = true;
                    }
                    if (permission == 12)
                    {
                        Grid_Company.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                    }
                }

            }
        }

        protected void Grid_Company_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                System.Web.UI.WebControls.HyperLink EditLink = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("EditLink");
                // The href does nothing, so a click runs only the onclick script. For a row at
                // index 2 with CompanyId 7 that script is return ShowEditForm('7','2'). CompanyId
                // must be among the grid's data key names.
                EditLink.Attributes["href"] = "javascript:void(0);";
                EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CompanyId"], e.Item.ItemIndex);                
            }
        }

        protected void Grid_Company_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Cancelling stops the grid's own delete handling, so only the code below acts on the
            // row.
            e.Canceled = true;
            e.Item.Selected = true;

            Telerik.Web.UI.GridDataItem dataItem =
                (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as Telerik.Web.UI.GridDataItem;
            string CompanyId = dataItem["CompanyId"].Text;
            // The ID is compared as text taken from the row cell, and the row reading 1 is refused
            // before any DAL call.
            if (CompanyId == "1")
            {
                MessageBox("Default Company cannot be deleted.", "Failure");
                return;
            }
            CompanyDAL objcomp = new CompanyDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string result = objcomp.DeleteCompany(Convert.ToInt32(CompanyId));
            this.MessageBox(result, "Failure");
            Grid_Company.Rebind();
        }

        /// <summary>
        /// Replaces Company in both the message and the title with the configured text, so Company
        /// deleted Successfully with custom text Firm shows Firm deleted Successfully under the
        /// title Firm. The Contains check for Success is case sensitive and overrides the icon
        /// argument.
        /// </summary>
        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            string CustomText = ConfigurationManager.AppSettings["CompanyCustomText"];

            if (str.Contains("Success")) { InformationIcon = "Success"; }
            if (InformationIcon == "Failure")
            {
                this.RadWindowManager1.RadAlert(str.Replace("Company", CustomText), 400, 40, "Company".Replace("Company", CustomText), "");
            }
            else
            {
                this.RadWindowManager1.RadAlert(str.Replace("Company", CustomText), 400, 40, "Company".Replace("Company", CustomText), "", "Images//success.png");
            }
        }

        protected DefaultProfile Profile
        {
            get { return Context.Profile as DefaultProfile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
    }
}
