/*
 * Lists approval workflows in a Telerik grid and handles deleting them. When the grid asks for
 * data, PopulateDataGrid fetches the "ApprovalWorkFlow" records for the session's user. As each
 * data row is created, its edit link is set to call the client-side ShowEditForm. A delete reads
 * the row's id, calls DefineWorkFlowDAL, shows the returned text in a popup, and rebinds the grid.
 */
namespace eTimeMate
{
    using System;
    using System.Data;
    using System.Web.UI.WebControls;
    using eTimeMate_Library.Data_Access_Layler;
    using eTimeMate_Library.ClassObj;
    using System.Web.Profile;
    using System.Configuration;

    public partial class DefineWorkFlow : System.Web.UI.Page
    {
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

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Grid_DefineWorkFlow_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            PopulateDataGrid();
        }

        public void PopulateDataGrid()
        {
            // The session user is read with an "as" cast, so it is null if the session entry is
            // missing or of another type.
            DataGridDAL obj = new DataGridDAL((TenantDbContext)null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string reportRowCount = "0";
            DataTable dt = obj.getDataGridRecordsWithMaxRecords("ApprovalWorkFlow", "", Convert.ToInt32(reportRowCount), "", "", "", "");
            // Only the source is set here; the grid binds it itself after NeedDataSource.
            Grid_DefineWorkFlow.DataSource = dt;
        }

        protected void Grid_DefineWorkFlow_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                HyperLink EditLink = (HyperLink)e.Item.FindControl("EditLink");
                EditLink.Attributes["href"] = "javascript:void(0);";
                // The key must be listed in the grid's DataKeyNames. ShowEditForm's return value
                // decides whether the click goes on.
                EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ApprovalWorkFlowId"], e.Item.ItemIndex);
            }
        }

        protected void Grid_DefineWorkFlow_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Cancelling stops the grid's own delete handling, so only the DAL call below removes
            // the row.
            e.Canceled = true;
            e.Item.Selected = true;

            Telerik.Web.UI.GridDataItem dataItem =
                (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as Telerik.Web.UI.GridDataItem;
            // Convert.ToInt32 throws if this cell text is not numeric.
            string ApprovalWorkFlowId = dataItem["ApprovalWorkFlowId"].Text;
            MessageBox(new DefineWorkFlowDAL().DeleteWorkFlow(Convert.ToInt32(ApprovalWorkFlowId)));
            // Rebind raises NeedDataSource again, so the grid reloads without the deleted row.
            Grid_DefineWorkFlow.Rebind();
        }

        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            string CustomText = ConfigurationManager.AppSettings["DefineWorkFlowCustomText"];

            // Any message containing "Success" gets the success icon; every other message keeps
            // the default "Failure".
            if (str.Contains("Success")) { InformationIcon = "Success"; }
            if (InformationIcon == "Failure")
            {
                // The title becomes the configured text itself. If that setting is absent, Replace
                // with null deletes "DefineWorkFlow" outright, leaving an empty title.
                this.RadWindowManager1.RadAlert(str.Replace("DefineWorkFlow", CustomText), 400, 40, "DefineWorkFlow".Replace("DefineWorkFlow", CustomText), "");
            }
            else
            {
                this.RadWindowManager1.RadAlert(str.Replace("DefineWorkFlow", CustomText), 400, 40, "DefineWorkFlow".Replace("DefineWorkFlow", CustomText), "", "Images//success.png");
            }
        }
    }
}
