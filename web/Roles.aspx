<%@ Page Language="C#" AutoEventWireup="true" Inherits="Roles, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Roles</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Roles" runat="server" AutoGenerateColumns="false" AllowPaging="true"
            OnNeedDataSource="Grid_Roles_NeedDataSource" OnItemDataBound="Grid_Roles_ItemDataBound"
            OnUpdateCommand="Grid_Roles_UpdateCommand" OnDeleteCommand="Grid_Roles_OnDeleteCommand">
            <MasterTableView DataKeyNames="RoleId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Role" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="RoleId" UniqueName="RoleId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="RoleName" UniqueName="RoleName" HeaderText="Role Name" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this role?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Role Name</td><td><asp:TextBox ID="txt_RoleName" runat="server" /></td></tr>
                            <tr><td>Remarks</td><td><asp:TextBox ID="txt_Remarks" runat="server" /></td></tr>
                            <tr><td>Is Admin</td><td><asp:CheckBox ID="Chk_IsAdmin" runat="server" /></td></tr>
                            <tr><td>Is Manager</td><td><asp:CheckBox ID="Chk_IsManager" runat="server" /></td></tr>
                            <tr><td>Compliance Free Login</td><td><asp:CheckBox ID="Chk_IsComplnFreeLogin" runat="server" /></td></tr>
                            <tr><td>Invisible Companies</td><td><asp:CheckBox ID="chk_InVisible" runat="server" AutoPostBack="true" OnCheckedChanged="chk_InVisible_OnCheckedChanged" />
                                <asp:ListBox ID="lst_Companies" runat="server" SelectionMode="Multiple" /></td></tr>
                            <tr><td>Permissions</td><td><telerik:RadTreeView ID="TV_Permissions" runat="server" CheckBoxes="true" /></td></tr>
                        </table>
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
