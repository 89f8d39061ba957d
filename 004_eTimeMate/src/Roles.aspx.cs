/*
 * Shows roles in a Telerik grid and edits them in the grid's edit form. NeedDataSource loads the
 * "Roles" rows through DataGridDAL and then shows or hides the command bar, edit and delete
 * columns from the session user's admin flag and permission ids. When an edit form binds, the
 * permission tree is built from the "Permission" table; for an existing role the fields are filled
 * and its saved permissions are checked. Update reads the form back and saves it through
 * RolesDAL.AddorEditRoles, and delete calls RolesDAL.DeleteRoles and rebinds. A RoleId of "0" or 0
 * marks a new role throughout.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

    public partial class Roles : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The page size is assigned only on the first request.
                this.Grid_Roles.PageSize = 20;
            }
        }

        protected void Grid_Roles_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            PopulateDataGrid();
        }

        public void PopulateDataGrid()
        {
            string strMaxRecords = "0";
            DataGridDAL dgd = new DataGridDAL(null, (Context.Session["objSystemUser"] as SystemUser));
            DataTable dtFilter = dgd.getDataGridRecordsWithMaxRecords("Roles", "", Convert.ToInt16(strMaxRecords), "", "", "", "");
            this.Grid_Roles.DataSource = dtFilter;

            // The permission rules are applied again on every data-source request, after the rows
            // are assigned, so a rebind applies them again as well.
            CheckLoginRolesPermission();
        }
        private void CheckLoginRolesPermission()
        {
            SystemUser loginUser = ((Session["objSystemUser"] as SystemUser));

            // Non-admins start with the command bar, edit column and delete column all hidden, and
            // each permission id then changes one of them. The ids are applied in list order, so
            // later ids override earlier ones: with ids [2,3] the bar ends up shown at the top,
            // while with [3,2] it ends up hidden.
            if (!Convert.ToBoolean(loginUser.IsAdmin))
            {
                Grid_Roles.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                Grid_Roles.Columns.FindByUniqueName("EditColumn").Visible = false;
                Grid_Roles.Columns.FindByUniqueName("DeleteColumn").Visible = false;

                foreach (Int32 PermissionId in loginUser.PermissionIds)
                {
                    if (PermissionId == 2) //Locked View(IsAdmin)
                    {
                        Grid_Roles.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                        Grid_Roles.Columns.FindByUniqueName("EditColumn").Visible = false;
                        Grid_Roles.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                        // This assigns the string "false" as the client handler for row
                        // double-clicks.
                        this.Grid_Roles.ClientSettings.ClientEvents.OnRowDblClick = "false";
                    }
                    if (PermissionId == 3) // Only Pop Up ReadOnly(IsAdmin)
                    {
                        Grid_Roles.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                    }
                    if (PermissionId == 4)//AllowToEditTheRoles
                    {
                        Grid_Roles.Columns.FindByUniqueName("EditColumn").Visible = true;                        
                    }
                    if (PermissionId == 5)//AllowToDeleteTheRoles
                    {                        
                        Grid_Roles.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                    }
                }
            }
        }

        protected void Grid_Roles_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only an edit form that is in edit mode is filled. When ItemIndex is negative there
            // is no data row behind the form, so RoleId stays "0" and only the empty permission
            // tree is loaded.
            if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
            {
                GridEditableItem item = e.Item as GridEditableItem;
                string RoleId = "0";
                if (e.Item.ItemIndex >= 0)
                {
                    RoleId = ((item.OwnerTableView.DataKeyValues[e.Item.ItemIndex] as Hashtable)["RoleId"].ToString());                    
                }

                //For Permission Treeview 
                GridEditFormItem editform = (GridEditFormItem)e.Item;
                // The tree has to exist before LoadRolesDetails runs, because that method checks
                // nodes by finding them by value.
                LoadPermission(editform);

                if (RoleId != "0")
                {
                    LoadRolesDetails(editform, RoleId);
                }
            }
        }

        protected void Grid_Roles_UpdateCommand(object source, GridCommandEventArgs e)
        {
            if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
            {
                // The grid's built-in update is cancelled, and the form is saved by
                // SaveRolesDetails instead.
                e.Canceled = true;
                GridEditableItem item = e.Item as GridEditableItem;
                string RoleId = "0";
                if (e.Item.ItemIndex >= 0)
                {
                    RoleId = ((item.OwnerTableView.DataKeyValues[e.Item.ItemIndex] as Hashtable)["RoleId"].ToString());
                }

                GridEditFormItem editform = (GridEditFormItem)e.Item;
                // Convert.ToInt16 throws OverflowException for a RoleId outside the Int16 range,
                // even though the parameter is Int32.
                SaveRolesDetails(editform, Convert.ToInt16(RoleId));
            }
        }

        protected void Grid_Roles_OnDeleteCommand(object source, GridCommandEventArgs e)
        {
            e.Canceled = true;
            e.Item.Selected = true;
            // The row is reached through the ImageButton that raised the command, and the id is
            // read from the row's RoleId cell text.
            GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
            string Id = dataItem["RoleId"].Text;
            
            RolesDAL rolesdal = new RolesDAL(null, (Context.Session["objSystemUser"] as SystemUser));
            string strMessage = rolesdal.DeleteRoles(Convert.ToInt16(Id));

            // Whatever text DeleteRoles returns is shown with the success icon.
            MessageBox(strMessage, "Success");

            // Rebind raises NeedDataSource again, which reloads the rows and applies the
            // permission rules again.
            this.Grid_Roles.Rebind();
        }

        private void SaveRolesDetails(GridEditFormItem editform, Int32 RoleId)
        {
            string condition = string.Empty;

            Hashtable htRolesDetails = new Hashtable();

            CheckBox Chk_IsAdmin = (editform.FindControl("Chk_IsAdmin") as CheckBox);
            CheckBox IsDefaultRole = (editform.FindControl("chk_InVisible") as CheckBox);
            TextBox txt_RoleName = (editform.FindControl("txt_RoleName") as TextBox);
            TextBox txt_Remarks = (editform.FindControl("txt_Remarks") as TextBox);
            Object obj_Permissions = Session["objRoles"];
            RadTreeView TV_Permissions = (editform.FindControl("TV_Permissions") as RadTreeView);
            CheckBox Chk_IsManager = (editform.FindControl("Chk_IsManager") as CheckBox);            
            CheckBox Chk_IsComplnFreeLogin = editform.FindControl("Chk_IsComplnFreeLogin") as CheckBox;



            // A new role keeps an empty condition; for RoleId 7 the condition becomes " RoleId=7".
            if (RoleId != 0)
            {
                condition = " RoleId=" + RoleId;
            }

            htRolesDetails.Add("RoleId", RoleId);
            // Checkbox states are stored as Int16 values of 0 or 1.
            htRolesDetails.Add("IsAdmin", Convert.ToInt16(Chk_IsAdmin.Checked));
            htRolesDetails.Add("Remarks", txt_Remarks.Text.Trim());
            htRolesDetails.Add("RoleName", txt_RoleName.Text.Trim());
            htRolesDetails.Add("IsManager", Convert.ToInt16(Chk_IsManager.Checked));
            htRolesDetails.Add("IsComplnFreeLogin", Convert.ToInt16(Chk_IsComplnFreeLogin.Checked));
            RolesDAL rolesdal = new RolesDAL(null, (Context.Session["objSystemUser"] as SystemUser));




                // Only the second and third levels under each root are collected, so the
                // "Permissions" root, whose value is -1, is never added. With the tree that
                // LoadPermission builds, checking top permission "5" and its child "12" produces
                // ["5","12"], stored as strings.
                ArrayList PermissionIds = new ArrayList();

                foreach (RadTreeNode node in TV_Permissions.Nodes)
                {
                    foreach (RadTreeNode nodePermissions in node.Nodes)
                    {
                        if (nodePermissions.Checked == true)
                        {
                            PermissionIds.Add(nodePermissions.Value);
                        }

                        foreach (RadTreeNode nodemenus in nodePermissions.Nodes)
                        {
                            if (nodemenus.Checked == true)
                            {
                                PermissionIds.Add(nodemenus.Value);
                            }
                        }
                    }
                }
            string message = rolesdal.AddorEditRoles(htRolesDetails, condition, PermissionIds);
            // Success is recognised only by an exact match of the returned text; any other message
            // is shown with the failure alert.
            if (message.Equals("Roles Saved Successfully."))
            {
                MessageBox(message, "Success");
            }
            else
            {
                MessageBox(message);
            }
        }

        /// <summary>
        /// Sets the selection of every lst_Companies item whose text contains "(Invisible)" to the
        /// checkbox's state. The list is looked up through the checkbox's naming container, so both
        /// controls must sit in the same container.
        /// </summary>
        protected void chk_InVisible_OnCheckedChanged(object source, EventArgs e)
        {
            CheckBox cb = (CheckBox)source;
            ListBox lb = (ListBox)cb.NamingContainer.FindControl("lst_Companies");
            foreach (ListItem li in lb.Items)
            {
                if (li.Text.Contains("(Invisible)"))
                    li.Selected = cb.Checked;
            }
        }

        /// <summary>
        /// Only the exact string "Failure", which is also the default, gives the plain alert; any
        /// other value adds the success image.
        /// </summary>
        private void MessageBox(string str,string InformationIcon="Failure")
        {
            if (InformationIcon == "Failure") 
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Roles", "");
            }
            else
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Roles", "", @"Images//success.png");
            }
        }

        private void LoadPermission(GridEditFormItem editform)
        {
            DataGridDAL dgd = new DataGridDAL(null, (Context.Session["objSystemUser"] as SystemUser));
            DataTable dtPermission = dgd.getDataGridRecords("Permission", "", "", "", "");
            // Rows with ParentId 0 become top nodes and their direct children become second-level
            // nodes; rows nested deeper than that are not added to the tree.
            DataRow[] Permissions = dtPermission.Select("ParentId=0");
                                
            RadTreeNode TSuper = new RadTreeNode("Permissions", "-1");
            TSuper.Expanded = true;  

            
            foreach (DataRow drMandatoryPermissions in Permissions)
            {
                RadTreeNode top = new RadTreeNode(drMandatoryPermissions["Permission"].ToString(), drMandatoryPermissions["PermissionId"].ToString());
                TSuper.Nodes.Add(top);

                DataRow[] SubPermissions = dtPermission.Select("ParentId=" + drMandatoryPermissions["PermissionId"].ToString());
                foreach (DataRow drSubMandatoryPermissions in SubPermissions)
                {
                    RadTreeNode middle = new RadTreeNode(drSubMandatoryPermissions["Permission"].ToString(), drSubMandatoryPermissions["PermissionId"].ToString());
                    top.Nodes.Add(middle);
                }
            }
            // The tree is attached only when at least one top-level permission exists; otherwise
            // the tree control stays empty.
            if (Permissions.Length > 0)
            {
                (editform.FindControl("TV_Permissions") as RadTreeView).Nodes.Add(TSuper);
            }
        }
        
        private void LoadRolesDetails(GridEditFormItem editform, string RoleId)
        {
            RolesDAL Roles_DAL = new RolesDAL(null, (Context.Session["objSystemUser"] as SystemUser));
            // Convert.ToInt16 throws OverflowException for a RoleId outside the Int16 range.
            eTimeMate_Library.ClassObj.Roles role = Roles_DAL.GetRolesDetails(Convert.ToInt16(RoleId));

            (editform.FindControl("Chk_IsAdmin") as CheckBox).Checked = Convert.ToBoolean(role.IsAdmin);
            (editform.FindControl("txt_Remarks") as TextBox).Text = role.Remarks;
            (editform.FindControl("txt_RoleName") as TextBox).Text = role.RoleName;
            (editform.FindControl("Chk_IsManager") as CheckBox).Checked = Convert.ToBoolean(role.IsManager);

            (editform.FindControl("Chk_IsComplnFreeLogin") as CheckBox).Checked = Convert.ToBoolean(role.IsComplnFreeLogin);

            // When PermissionIds is null nothing is checked, and ids that have no matching node in
            // the tree are skipped.
            if (role.PermissionIds != null)
            {
                foreach (Int16 PermissionId in role.PermissionIds)
                {
                    if ((editform.FindControl("TV_Permissions") as RadTreeView).FindNodeByValue(PermissionId.ToString()) != null)
                    {
                        (editform.FindControl("TV_Permissions") as RadTreeView).FindNodeByValue(PermissionId.ToString()).Checked = true;
                    }
                }
            }
        }
    }
