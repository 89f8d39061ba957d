/*
 * Lists teams in a Telerik grid. NeedDataSource loads the "Team" rows for the session user and
 * hides the command bar, edit column and delete column for non-admins. ItemCreated points each
 * row's edit link at the client ShowEditForm function with the team id and row index. Delete
 * removes the team through TeamDAL, shows the returned message and rebinds the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

    public partial class Team : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void PopulateDataGrid()
        {
            DataGridDAL dgd = new DataGridDAL(null, (Context.Session["objSystemUser"] as SystemUser));

            string MaxRecords = "0";
            // Unlike the roles page, the max-records value here is converted to Int32.
            DataTable dtFilter = dgd.getDataGridRecordsWithMaxRecords("Team", "", Convert.ToInt32(MaxRecords), "", "", "", "");
            Grid_Team.DataSource = dtFilter;        
            CheckLoginUserPermission();
        }

        private void CheckLoginUserPermission()
        {
            SystemUser loginUser = ((Session["objSystemUser"] as SystemUser));

            // No permission ids are consulted here, so every non-admin gets the grid without the
            // command bar, edit column or delete column.
            if (!Convert.ToBoolean(loginUser.IsAdmin))
            {
                Grid_Team.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                Grid_Team.Columns.FindByUniqueName("EditColumn").Visible = false;
                Grid_Team.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            }
        }

        protected void Grid_Team_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                HyperLink hl = (HyperLink)e.Item.FindControl("EditLink");
                // The href is set so that clicking the link does not navigate; the onclick returns
                // whatever ShowEditForm returns. For team id 12 on row 3 the handler becomes
                // "return ShowEditForm('12','3');".
                hl.Attributes["href"] = "javascript:void(0);";
                hl.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
                e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["TeamId"], e.Item.ItemIndex);
            }
        }

        protected void Grid_Team_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            PopulateDataGrid();
        }
        
        protected void Grid_Team_DeleteCommand(object source, GridCommandEventArgs e)
        {
            e.Canceled = true;
            e.Item.Selected = true;
            GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
            // The id is read from the TeamId cell text and converted with Convert.ToInt32, which
            // throws on text that is not a number.
            string Id = dataItem["TeamId"].Text;

            TeamDAL team_Dal = new TeamDAL(null, (Context.Session["objSystemUser"] as SystemUser));
            string strMessage = team_Dal.DeleteTeam(Convert.ToInt32(Id));

            // "Failure" is passed here, but MessageBox switches to the success icon when the
            // returned text contains "Success".
            MessageBox(strMessage, "Failure");
            this.Grid_Team.Rebind();
        }
   
        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            // The check is a case-sensitive substring match, so a message such as "Deleted
            // Successfully." gets the success icon whatever icon the caller passed.
            if (str.Contains("Success"))
            {
                InformationIcon = "Success";
            }

            if (InformationIcon == "Failure")
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Team Details", "");
            }
            else
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Team Details", "", @"Images//success.png");
            }
        }
    }
