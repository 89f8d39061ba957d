/*
 * Serves a Telerik grid of shift records and handles their deletion. When the grid asks for data,
 * PopulateDataGrid loads the "Shift" records through DataGridDAL for the session user, then sets
 * which command bar and edit/delete columns show from that user's admin flag and permission ids.
 * Each data row's edit link is rewired to the client-side ShowEditForm. Delete reads the row's
 * ShiftId, refuses id 5, otherwise calls ShiftDAL.DeleteShift, shows its reply and rebinds the
 * grid. The session must hold a SystemUser under "objSystemUser".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

namespace eTimeMate.Engine.Admin
{
    public partial class Shifts : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Raised by the grid on first bind and on Rebind, so both loading and permission checks
        /// rerun after each delete.
        /// </summary>
        protected void Grid_Shift_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            PopulateDataGrid();
        }

        public void PopulateDataGrid()
        {
            DataGridDAL objDataGridDal = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // Passed to the data layer as the integer 0.
            string maxRecord = "0";
            DataTable dt = objDataGridDal.getDataGridRecordsWithMaxRecords("Shift", "", Convert.ToInt32(maxRecord), "", "", "", "");
            Grid_Shift.DataSource = dt;
            // Runs after every data load, so column visibility follows the current session user.
            CheckLoginUserPermission();
        }
        private void CheckLoginUserPermission()
        {
            SystemUser user = (Session["objSystemUser"] as SystemUser);
            // Non-admins start with the command bar, edit and delete hidden; permission ids then
            // grant parts back, while admins keep the grid's configured layout.
            if (!Convert.ToBoolean(user.IsAdmin))
            {
                Grid_Shift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                Grid_Shift.Columns.FindByUniqueName("EditColumn").Visible = false;
                Grid_Shift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                // Ids are applied in list order, so later ones win: [25, 24] leaves the command
                // bar hidden, while [25, 27] shows it at the top with delete visible and edit
                // hidden.
                foreach (int permission in user.PermissionIds)
                {
                    short Permissions = (short)permission;
                    if (Permissions == 24)
                    {
                        Grid_Shift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                        Grid_Shift.Columns.FindByUniqueName("EditColumn").Visible = false;
                        Grid_Shift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    }
                    if (Permissions == 25)
                    {
                        Grid_Shift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                    }
                    if (Permissions == 26)
                    {
                        Grid_Shift.Columns.FindByUniqueName("EditColumn").Visible = true;
                    }
                    if (Permissions == 27)
                    {
                        Grid_Shift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                    }
                }
            }
        }

        protected void Grid_Shift_temCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                HyperLink link = (HyperLink)e.Item.FindControl("EditLink");
                link.Attributes["href"] = "javascript:void(0);";
                // Reads ShiftId from the row's data keys; ShiftId 12 at index 3 yields "return
                // ShowEditForm('12','3');".
                link.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", ((System.Collections.Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ShiftId"], e.Item.ItemIndex);
            }
        }
        protected void Grid_Shift_OnDeleteCommand(object source, GridCommandEventArgs e)
        {
            // Cancels the grid's built-in delete so only the handling below runs.
            e.Canceled = true;
            e.Item.Selected = true;
            GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
            string ShiftId = dataItem["ShiftId"].Text;
            // Compared as text; the message names this row the General Shift.
            if(ShiftId == "5")
            {
                MessageBox("General Shift can’t be deleted.", "Failure");
                return;
            }
            ShiftDAL shiftDal = new ShiftDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string str = shiftDal.DeleteShift(Convert.ToInt32(ShiftId));
            // The reply decides the icon, since MessageBox switches to success when the text
            // contains "Success".
            MessageBox(str, "Failure");
            Grid_Shift.Rebind();
        }
        /// <summary>
        /// Any text containing "Success" gets the success image; everything else shows a plain
        /// 400x40 alert titled "Shift Details".
        /// </summary>
        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            if (str.Contains("Success"))
            {
                InformationIcon = "Success";
            }
            if (InformationIcon == "Failure")
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "");
            }
            else
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "", "Images//success.png");
            }
        }

    }
}
