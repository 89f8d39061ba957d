<%@ Page Language="C#" AutoEventWireup="true" Inherits="SystemUsers, Part009" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>System Users</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <div id="divMsgs" runat="server"></div>
        <telerik:RadGrid ID="Grid_SystemUser" runat="server" AutoGenerateColumns="false" AllowPaging="true"
            OnNeedDataSource="Grid_SystemUser_NeedDataSource" OnItemDataBound="Grid_SystemUser_ItemDataBound"
            OnUpdateCommand="Grid_SystemUser_UpdateCommand" OnDeleteCommand="Grid_SystemUser_OnDeleteCommand">
            <MasterTableView DataKeyNames="UserId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New User" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="UserId" UniqueName="UserId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="LoginName" UniqueName="LoginName" HeaderText="Login Name" />
                    <telerik:GridBoundColumn DataField="RoleName" UniqueName="RoleName" HeaderText="Role" />
                    <telerik:GridBoundColumn DataField="IsAdmin" UniqueName="IsAdmin" HeaderText="Admin" />
                    <telerik:GridBoundColumn DataField="CompanyAllowed" UniqueName="CompanyAllowed" HeaderText="Companies" />
                    <telerik:GridBoundColumn DataField="DepartmentAllowed" UniqueName="DepartmentAllowed" HeaderText="Departments" />
                    <telerik:GridBoundColumn DataField="LocationsAllowed" UniqueName="LocationsAllowed" HeaderText="Locations" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this user?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Login Name</td><td><asp:TextBox ID="txt_LoginName" runat="server" /></td></tr>
                            <tr><td>Password</td><td><asp:TextBox ID="txt_Password" runat="server" TextMode="Password" /></td></tr>
                            <tr><td>Role Name</td><td><asp:TextBox ID="txt_RoleName" runat="server" /></td></tr>
                            <tr><td>Employee Code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /></td></tr>
                            <tr><td>Is Admin</td><td><asp:CheckBox ID="Chk_IsAdmin" runat="server" /></td></tr>
                            <tr><td>Is Manager</td><td><asp:CheckBox ID="Chk_IsManager" runat="server" /></td></tr>
                            <tr><td>Compliance Free Login</td><td><asp:CheckBox ID="Chk_IsComplnFreeLogin" runat="server" /></td></tr>
                            <tr><td>Can Access Invisible Company</td><td><asp:CheckBox ID="chk_InVisible" runat="server" AutoPostBack="true" OnCheckedChanged="chk_InVisible_OnCheckedChanged" />
                                <asp:ListBox ID="lst_Companies" runat="server" SelectionMode="Multiple" Visible="false" /></td></tr>
                            <tr><td>Companies</td><td><asp:CheckBoxList ID="chklst_Companies" runat="server" /></td></tr>
                            <tr><td>Departments</td><td><asp:CheckBoxList ID="chklst_Department" runat="server" /></td></tr>
                            <tr><td>Locations</td><td><asp:CheckBoxList ID="chklst_Location" runat="server" /></td></tr>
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
