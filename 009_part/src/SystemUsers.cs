/*
 * Lists system users in a Telerik RadGrid and edits, creates or deletes them through the grid's
 * edit form. When the grid asks for data, PopulateDataGrid loads the user rows, adds the allowed
 * location, company and department values to each row, and then CheckLoginUserPermission hides or
 * shows the grid's commands for the logged-in user. When an edit form binds, the company,
 * department, location and permission controls are filled first, and then an existing user's saved
 * values are selected in them. UpdateCommand reads the form back through SaveUserDetails. Every
 * data-access object is built from the session's "objSystemUser", so each handler needs that
 * session value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

/// <summary>
/// Marking the page with IRequiresSessionState gives it read and write access to the session, which
/// holds the logged-in "objSystemUser" every handler reads.
/// </summary>
public class SystemUsers : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;

    protected System.Web.UI.HtmlControls.HtmlGenericControl divMsgs;

    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;

    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

    protected Telerik.Web.UI.RadGrid Grid_SystemUser;

    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Typed access to the request's profile, cast from Context.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// The page size is set only on the first request; postbacks keep the grid's existing value.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            Grid_SystemUser.PageSize = 20;
        }
    }

    /// <summary>
    /// RadGrid raises this whenever it needs rows, including on first display, paging and after
    /// Rebind in the delete handler, so the data is reloaded each time.
    /// </summary>
    protected void Grid_SystemUser_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    /// <summary>
    /// Builds the grid's DataTable and sets it as DataSource without calling DataBind, because
    /// RadGrid binds on its own after NeedDataSource returns.
    /// </summary>
    public void PopulateDataGrid()
    {
        string MaxReocrd = "0";

        eTimeMate_Library.Data_Access_Layler.DataGridDAL objDataGridDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // The string "0" is converted and passed as the record limit argument, together with empty
        // filter strings.
        System.Data.DataTable table = objDataGridDAL.getDataGridRecordsWithMaxRecords("SystemUser", "", (int)Convert.ToInt16(MaxReocrd), "", "", "", "");

        // The three extra columns must exist before the loop assigns to them, because DataRow
        // indexing by an unknown column name throws.
        table.Columns.Add("LocationsAllowed", typeof(string));
        table.Columns.Add("CompanyAllowed", typeof(string));
        table.Columns.Add("DepartmentAllowed", typeof(string));

        // Each row makes three separate lookups on a new UserDAL, so a table of N users costs 3N
        // calls; the returned strings are stored unchanged in the added columns.
        foreach (System.Data.DataRow row in table.Rows)
        {
            string UserId = row["UserId"].ToString();
            eTimeMate_Library.Data_Access_Layler.UserDAL useDAL = new eTimeMate_Library.Data_Access_Layler.UserDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

            string getLocationIds = useDAL.GetAllowedLocations(UserId);
            string getCompanyIds = useDAL.GetAllowedCompanies(UserId);
            string getDepartMentIds = useDAL.GetAllowedDepartments(UserId);

            row["LocationsAllowed"] = getLocationIds;
            row["CompanyAllowed"] = getCompanyIds;
            row["DepartmentAllowed"] = getDepartMentIds;
        }

        Grid_SystemUser.DataSource = table;
        // Runs on every data load, so the grid's command bar and edit and delete columns are reset
        // to match the current session user each time.
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Admins get the grid exactly as the markup defines it. For other users everything is hidden
    /// first, then the permission ids are applied in list order, and a later id can undo an earlier
    /// one. For example, ids [3, 4] show the top command bar and the edit column while delete stays
    /// hidden, but [4, 2] end with edit hidden again because 2 comes last. A missing session user
    /// makes the IsAdmin read throw.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        eTimeMate_Library.ClassObj.SystemUser objLoginUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;

        if (!Convert.ToBoolean(objLoginUser.IsAdmin))
        {
            Grid_SystemUser.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_SystemUser.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_SystemUser.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (int PermissionId in objLoginUser.PermissionIds)
            {
                short EnumPermission = (short)PermissionId;
                if (EnumPermission == 2)
                {
                    Grid_SystemUser.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_SystemUser.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_SystemUser.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    // The client double-click handler is replaced by the literal text "false".
                    Grid_SystemUser.ClientSettings.ClientEvents.OnRowDblClick = "false";
                }

                if (EnumPermission == 3)
                {
                    // Shows the command bar above the grid rows.
                    Grid_SystemUser.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }

                if (EnumPermission == 4)
                {
                    Grid_SystemUser.Columns.FindByUniqueName("EditColumn").Visible = true;
                }

                if (EnumPermission == 5)
                {
                    Grid_SystemUser.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// Only edit forms currently in edit mode are filled; other grid items pass through untouched.
    /// </summary>
    protected void Grid_SystemUser_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem editFrmItem = e.Item as GridEditableItem;
            string UserId = "0";

            // A negative item index leaves UserId at "0", so the form only gets its option lists
            // and no saved values are loaded.
            if (e.Item.ItemIndex >= 0)
            {
                UserId = editFrmItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["UserId"].ToString();
            }

            Telerik.Web.UI.GridEditFormItem editform = (Telerik.Web.UI.GridEditFormItem)e.Item;
            // The lists and the tree must be filled before LoadSystemUserDetails, because that
            // method selects existing items by value and skips values it cannot find.
            LoadCompany(editform);
            LoadDepartment(editform);
            LoadLocation(editform);
            LoadPermission(editform);
            if (UserId != "0")
            {
                LoadSystemUserDetails(editform, UserId);
            }
        }
    }

    /// <summary>
    /// Canceling the event keeps RadGrid from running its own update handling; SaveUserDetails does
    /// the save and shows the result.
    /// </summary>
    protected void Grid_SystemUser_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;
            GridEditableItem editFrmItem = e.Item as GridEditableItem;
            string UserId = "0";

            if (e.Item.ItemIndex >= 0)
            {
                UserId = editFrmItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["UserId"].ToString();
            }

            Telerik.Web.UI.GridEditFormItem editform = (Telerik.Web.UI.GridEditFormItem)e.Item;
            // Convert.ToInt16 throws OverflowException for ids above 32767.
            SaveUserDetails(editform, Convert.ToInt16(UserId));
        }
    }

    /// <summary>
    /// Reads the edit form's controls, turns the employee code into an id, and builds the
    /// column/value Hashtable. It then validates in this order: the user is not editing themself,
    /// the admin flag is allowed, no invisible company is picked without the invisible checkbox,
    /// and at least one company is chosen. Only after these checks does it collect the selected ids
    /// and call AddorEditUser. Each failed check shows a message and returns before anything is
    /// written.
    /// </summary>
    private void SaveUserDetails(Telerik.Web.UI.GridEditFormItem editform, int SystemUserId)
    {
        string wherecondition = string.Empty;
        Hashtable crud_AddOrEdit = new Hashtable();

        CheckBox chk_IsAdmin = editform.FindControl("Chk_IsAdmin") as CheckBox;
        CheckBox chk_InVisible = editform.FindControl("chk_InVisible") as CheckBox;
        TextBox txt_LoginName = editform.FindControl("txt_LoginName") as TextBox;
        TextBox txt_Password = editform.FindControl("txt_Password") as TextBox;
        TextBox txt_RoleName = editform.FindControl("txt_RoleName") as TextBox;
        eTimeMate_Library.ClassObj.SystemUser objLoginUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;

        Telerik.Web.UI.RadTreeView treePermissions = editform.FindControl("TV_Permissions") as Telerik.Web.UI.RadTreeView;

        TextBox txt_EmployeeCode = editform.FindControl("txt_EmployeeCode") as TextBox;
        CheckBox Chk_IsManager = editform.FindControl("Chk_IsManager") as CheckBox;
        CheckBox Chk_IsComplnFreeLogin = editform.FindControl("Chk_IsComplnFreeLogin") as CheckBox;

        CheckBoxList chklst_Location = editform.FindControl("chklst_Location") as CheckBoxList;
        CheckBoxList chklst_Companies = editform.FindControl("chklst_Companies") as CheckBoxList;
        CheckBoxList chklst_Department = editform.FindControl("chklst_Department") as CheckBoxList;

        eTimeMate_Library.Data_Access_Layler.EmployeeDAL objEmpDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string EmployeeId = objEmpDAL.GetEmployeeIdByEmployeeCode(txt_EmployeeCode.Text);

        // An employee code that resolves to nothing is stored as employee id "0".
        if (string.IsNullOrWhiteSpace(EmployeeId))
        {
            EmployeeId = "0";
        }

        // The where condition is only set for an existing user; for SystemUserId 0 an empty string
        // goes to AddorEditUser.
        if (SystemUserId != 0)
        {
            wherecondition = " UserId=" + SystemUserId.ToString();
        }

        crud_AddOrEdit.Add("UserId", SystemUserId);
        crud_AddOrEdit.Add("LoginName", txt_LoginName.Text.Trim());
        crud_AddOrEdit.Add("LoginPassword", txt_Password.Text.Trim());
        crud_AddOrEdit.Add("RoleName", txt_RoleName.Text.Trim());
        crud_AddOrEdit.Add("RecordStatus", "1");
        crud_AddOrEdit.Add("EmployeeId", EmployeeId);
        // Convert.ToInt16 of a bool gives 1 for checked and 0 for unchecked.
        crud_AddOrEdit.Add("IsManager", Convert.ToInt16(Chk_IsManager.Checked));
        crud_AddOrEdit.Add("IsComplnFreeLogin", Convert.ToInt16(Chk_IsComplnFreeLogin.Checked));
        crud_AddOrEdit.Add("IsAdmin", Convert.ToInt16(chk_IsAdmin.Checked));

        // The check compares against the session user's id, so a user can never save changes to
        // their own record here.
        if (SystemUserId.Equals(objLoginUser.UserId))
        {
            MessageBox("User can not update himself.", "Failure");
            return;
        }

        // Only an admin may save a user with the admin box checked; non-admins may still save
        // non-admin users.
        if (!Convert.ToBoolean(objLoginUser.IsAdmin) && chk_IsAdmin.Checked)
        {
            MessageBox("You do not have privilege to create an administrator.", "Failure");
            return;
        }

        eTimeMate_Library.Data_Access_Layler.UserDAL objuserDAL = new eTimeMate_Library.Data_Access_Layler.UserDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        List<int> companyIds = new List<int>();
        List<int> permissionIds = new List<int>();
        List<int> departmentids = new List<int>();
        List<int> locationids = new List<int>();

        // A separate first pass, so a selected "(Invisible)" company rejects the whole save before
        // any ids are collected.
        foreach (ListItem lstItem in chklst_Companies.Items)
        {
            if (lstItem.Selected &&
             lstItem.Text.Contains("(Invisible)") && !chk_InVisible.Checked)
            {
                MessageBox("Invisible items will only be accessible when Can Access Invisible Company is checked.", "Failure");
                return;
            }
        }

        foreach (ListItem lstItem in chklst_Companies.Items)
        {
            if (lstItem.Selected)
            {
                companyIds.Add((int)Convert.ToInt16(lstItem.Value));
            }
        }

        foreach (ListItem lstItem in chklst_Department.Items)
        {
            if (lstItem.Selected)
            {
                departmentids.Add((int)Convert.ToInt16(lstItem.Value));
            }
        }

        foreach (ListItem lstItem in chklst_Location.Items)
        {
            if (lstItem.Selected)
            {
                locationids.Add((int)Convert.ToInt16(lstItem.Value));
            }
        }

        // Walks three levels. The top level is the single "Permissions" root built by
        // LoadPermission, whose own value "-1" is never collected. Checked children and
        // grandchildren are collected, and any deeper nodes are ignored.
        foreach (Telerik.Web.UI.RadTreeNode node in treePermissions.Nodes)
        {
            foreach (Telerik.Web.UI.RadTreeNode child in node.Nodes)
            {
                if (child.Checked)
                {
                    permissionIds.Add((int)Convert.ToInt16(child.Value));
                }

                // checking 3rd level
                foreach (Telerik.Web.UI.RadTreeNode child2 in child.Nodes)
                {
                    if (child2.Checked)
                    {
                        permissionIds.Add((int)Convert.ToInt16(child2.Value));
                    }
                }
            }
        }

        // Checked only after all lists are read, so department, location and permission choices
        // are not looked at when no company is selected.
        if (companyIds.Count == 0)
        {
            MessageBox("Please select at least one company.", "Failure");
            return;
        }

        string retValue = objuserDAL.AddorEditUser(crud_AddOrEdit, wherecondition, companyIds, permissionIds, departmentids, locationids);

        // Success is decided by an exact match on the returned text; any other message is shown
        // with the failure style.
        if (retValue.Equals("User Saved Successfully."))
        {
            MessageBox(retValue, "Success");
        }
        else
        {
            MessageBox(retValue, "Failure");
        }
    }

    /// <summary>
    /// Canceling stops RadGrid's own delete. The clicked row is found through the ImageButton's
    /// naming container, so the command must come from an ImageButton.
    /// </summary>
    protected void Grid_SystemUser_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        Telerik.Web.UI.GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as
                                            Telerik.Web.UI.GridDataItem;

        string userId = dataItem["UserId"].Text;
        // Reads the rendered cell text, so only "1", "true" and "True" count as admin below; other
        // spellings pass the check.
        string IsAdmin = dataItem["IsAdmin"].Text;

        // Non-admin users cannot delete an admin row; admins skip this check.
        if (!Convert.ToBoolean((Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).IsAdmin))
        {
            if (IsAdmin == "1" || IsAdmin == "true" || IsAdmin == "True")
            {
                MessageBox("You do not have privilege to delete an administrator.", "Failure");
                return;
            }
        }

        // Self-deletion is blocked for everyone, admins included.
        if (Convert.ToInt16(userId) == (Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser).UserId)
        {
            MessageBox("You cannot delete yourself.", "Failure");
            return;
        }

        eTimeMate_Library.Data_Access_Layler.UserDAL objuserDAL = new eTimeMate_Library.Data_Access_Layler.UserDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        string retValue = objuserDAL.DeleteUser((int)Convert.ToInt16(userId));
        // Whatever DeleteUser returns is shown with the success icon, and Rebind then reloads the
        // grid through NeedDataSource.
        MessageBox(retValue, "Success");
        Grid_SystemUser.Rebind();
    }

    /// <summary>
    /// Sets every item in the sibling "lst_Companies" list box whose text contains "(Invisible)" to
    /// the checkbox's state, selecting them when checked and clearing them when unchecked.
    /// </summary>
    protected void chk_InVisible_OnCheckedChanged(object source, System.EventArgs e)
    {
        CheckBox chk = (CheckBox)source;
        ListBox lstComp = (ListBox)chk.NamingContainer.FindControl("lst_Companies");

        foreach (ListItem item in lstComp.Items)
        {
            if (item.Text.Contains("(Invisible)"))
            {
                item.Selected = chk.Checked;
            }
        }
    }

    /// <summary>
    /// Adds one list item per row, with "Name" as text and "Id" as value. Items are appended
    /// without clearing, so the list starts with whatever the markup already holds.
    /// </summary>
    private void LoadCompany(Telerik.Web.UI.GridEditFormItem editform)
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        CheckBoxList chklst_Companies = editform.FindControl("chklst_Companies") as CheckBoxList;
        System.Data.DataTable dtList = objListDAL.GetItems_ListBox_DataTable("Company_SystemUser", false, "", "", "");
        foreach (System.Data.DataRow row in dtList.Rows)
        {
            string strtext = "";
            strtext = row["Name"].ToString();

            ListItem listItem = new ListItem(strtext, row["Id"].ToString());
            Telerik.Web.UI.RadComboBoxItem newNodeLvl3 = new Telerik.Web.UI.RadComboBoxItem(strtext, row["Id"].ToString());
            chklst_Companies.Items.Add(listItem);
        }
    }

    /// <summary>
    /// Same pattern as LoadCompany for the "Department" list; the values are what SaveUserDetails
    /// later converts to Int16.
    /// </summary>
    private void LoadDepartment(Telerik.Web.UI.GridEditFormItem editform)
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        CheckBoxList chklst_Department = editform.FindControl("chklst_Department") as CheckBoxList;
        System.Data.DataTable dtList = objListDAL.GetItems_ListBox_DataTable("Department", false, "", "", "");
        foreach (System.Data.DataRow row in dtList.Rows)
        {
            string strtext = "";
            strtext = row["Name"].ToString();

            ListItem listItem = new ListItem(strtext, row["Id"].ToString());
            chklst_Department.Items.Add(listItem);
        }
    }

    /// <summary>
    /// Same pattern for the "Location" list, feeding chklst_Location.
    /// </summary>
    private void LoadLocation(Telerik.Web.UI.GridEditFormItem editform)
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL objListDAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        CheckBoxList chklst_Location = editform.FindControl("chklst_Location") as CheckBoxList;
        System.Data.DataTable dtList = objListDAL.GetItems_ListBox_DataTable("Location", false, "", "", "");
        foreach (System.Data.DataRow row in dtList.Rows)
        {
            string strtext = "";
            strtext = row["Name"].ToString();

            ListItem listItem = new ListItem(strtext, row["Id"].ToString());
            Telerik.Web.UI.RadComboBoxItem newNodeLvl3 = new Telerik.Web.UI.RadComboBoxItem(strtext, row["Id"].ToString());
            chklst_Location.Items.Add(listItem);
        }
    }

    /// <summary>
    /// Builds a two-level tree under a root named "Permissions" with value "-1". Rows with ParentId
    /// 0 become first-level nodes, and rows whose ParentId equals a first-level PermissionId become
    /// their children. For example, rows (1, "A", 0) and (7, "B", 1) give Permissions &gt; A &gt;
    /// B, while a row whose parent is B is never shown. This shape matches the three-level walk in
    /// SaveUserDetails.
    /// </summary>
    private void LoadPermission(Telerik.Web.UI.GridEditFormItem editform)
    {
        eTimeMate_Library.Data_Access_Layler.DataGridDAL objListDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        System.Data.DataTable dtList = objListDAL.getDataGridRecords("Permission", "", "", "", "");
        DataRow[] permissionRows = dtList.Select("ParentId=0");

        Telerik.Web.UI.RadTreeNode rootNode = new Telerik.Web.UI.RadTreeNode("Permissions", "-1");
        // Expanded so the permission nodes show without the user opening the root.
        rootNode.Expanded = true;

        foreach (DataRow row in permissionRows)
        {
            Telerik.Web.UI.RadTreeNode trnParentLevel1 = new Telerik.Web.UI.RadTreeNode(row["Permission"].ToString(), row["PermissionId"].ToString());
            rootNode.Nodes.Add(trnParentLevel1);
            // The filter is built from the parent's id, so each first-level node gets only its
            // direct children.
            DataRow[] permissionRows2 = dtList.Select("ParentId=" + row["PermissionId"].ToString());

            foreach (DataRow row2 in permissionRows2)
            {
                Telerik.Web.UI.RadTreeNode trnParentLevel2 = new Telerik.Web.UI.RadTreeNode(row2["Permission"].ToString(), row2["PermissionId"].ToString());
                trnParentLevel1.Nodes.Add(trnParentLevel2);
            }
        }
        RadTreeView TV_Permissions = editform.FindControl("TV_Permissions") as RadTreeView;
        TV_Permissions.Nodes.Add(rootNode);
    }

    /// <summary>
    /// Puts a saved user's values into the already-filled form; the password box is left empty.
    /// Companies and permissions come as int collections, while departments and locations come as
    /// comma-separated strings. For example, "3,8" selects the items valued "3" and "8". Split does
    /// not trim, so " 8" would not match, and values with no matching item are skipped.
    /// </summary>
    private void LoadSystemUserDetails(Telerik.Web.UI.GridEditFormItem editform, string SystemUserId)
    {
        eTimeMate_Library.Data_Access_Layler.UserDAL objUserDAL = new eTimeMate_Library.Data_Access_Layler.UserDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        eTimeMate_Library.ClassObj.SystemUserModel objuserModel = objUserDAL.GetSystemUserDetails((int)Convert.ToInt16(SystemUserId));

        CheckBox chk_IsAdmin = editform.FindControl("Chk_IsAdmin") as CheckBox;
        TextBox txt_LoginName = editform.FindControl("txt_LoginName") as TextBox;
        TextBox txt_RoleName = editform.FindControl("txt_RoleName") as TextBox;

        TextBox txt_EmployeeCode = editform.FindControl("txt_EmployeeCode") as TextBox;
        CheckBox Chk_IsManager = editform.FindControl("Chk_IsManager") as CheckBox;
        CheckBox Chk_IsComplnFreeLogin = editform.FindControl("Chk_IsComplnFreeLogin") as CheckBox;

        chk_IsAdmin.Checked = Convert.ToBoolean(objuserModel.IsAdmin);
        txt_LoginName.Text = objuserModel.LoginName;
        txt_RoleName.Text = objuserModel.RoleName;
        Chk_IsManager.Checked = Convert.ToBoolean(objuserModel.IsManager);
        Chk_IsComplnFreeLogin.Checked = Convert.ToBoolean(objuserModel.IsComplnFreeLogin);
        string EmpCode = "";
        eTimeMate_Library.Data_Access_Layler.EmployeeDAL objEmpDAL = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        // The stored employee id is turned back into the code the user types, the reverse of the
        // lookup in SaveUserDetails.
        EmpCode = objEmpDAL.GetEmployeeCodeByEmployeeId(objuserModel.EmployeeId.ToString(), "");
        txt_EmployeeCode.Text = EmpCode;

        if (objuserModel.CompanyIds != null)
        {
            foreach (int cmpId in objuserModel.CompanyIds)
            {
                if ((editform.FindControl("chklst_Companies") as CheckBoxList).Items.FindByValue(cmpId.ToString()) != null)
                {
                    (editform.FindControl("chklst_Companies") as CheckBoxList).Items.FindByValue(cmpId.ToString()).Selected = true;
                }
            }
        }

        if (objuserModel.PermissionIds != null)
        {
            foreach (int permissionId in objuserModel.PermissionIds)
            {
                // FindNodeByValue searches the whole tree, so a permission id matches at either
                // level.
                short enumPermission = (short)permissionId;
                if ((editform.FindControl("TV_Permissions") as RadTreeView).FindNodeByValue(enumPermission.ToString()) != null)
                {
                    (editform.FindControl("TV_Permissions") as Telerik.Web.UI.RadTreeView).FindNodeByValue(enumPermission.ToString()).Checked = true;
                }
            }
        }

        if (objuserModel.DepartmentIds != null && !string.IsNullOrWhiteSpace(objuserModel.DepartmentIds))
        {
            foreach (string depId in objuserModel.DepartmentIds.Split(','))
            {
                if ((editform.FindControl("chklst_Department") as CheckBoxList).Items.FindByValue(depId.ToString()) != null)
                {
                    (editform.FindControl("chklst_Department") as CheckBoxList).Items.FindByValue(depId.ToString()).Selected = true;
                }
            }
        }
        if (!string.IsNullOrWhiteSpace(objuserModel.LocationIds))
        {
            foreach (string locationId in objuserModel.LocationIds.Split(','))
            {
                if ((editform.FindControl("chklst_Location") as CheckBoxList).Items.FindByValue(locationId.ToString()) != null)
                {
                    (editform.FindControl("chklst_Location") as CheckBoxList).Items.FindByValue(locationId.ToString()).Selected = true;
                }
            }
        }
    }

    /// <summary>
    /// "Failure", which is also the default, shows a plain RadAlert. Any other value adds the
    /// success image. Both use a 400 by 40 window titled "System User".
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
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
