<%@ Page Language="C#" AutoEventWireup="true" Inherits="Projects, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Projects</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Project" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Project_NeedDataSource" OnItemDataBound="Grid_Project_ItemDataBound"
            OnUpdateCommand="Grid_Project_UpdateCommand" OnDeleteCommand="Grid_Project_OnDeleteCommand">
            <MasterTableView DataKeyNames="ProjectId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Project" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="ProjectId" UniqueName="ProjectId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="CustomerName" UniqueName="CustomerName" HeaderText="Customer" />
                    <telerik:GridBoundColumn DataField="ProjectName" UniqueName="ProjectName" HeaderText="Project Name" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Project Admin" />
                    <telerik:GridBoundColumn DataField="Description" UniqueName="Description" HeaderText="Description" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Project?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Customer</td><td><asp:DropDownList ID="drp_CustomerName" runat="server"></asp:DropDownList></td></tr>
                            <tr><td>Project Name</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
                            <tr><td>Project Admin</td><td><asp:DropDownList ID="drp_ProjectAdmin" runat="server"></asp:DropDownList></td></tr>
                            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></td></tr>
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
