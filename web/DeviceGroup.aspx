<%@ Page Language="C#" AutoEventWireup="true" Inherits="DeviceGroup, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Device Group</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_DeviceGroup" runat="server" AutoGenerateColumns="false" AllowPaging="true"
            OnNeedDataSource="Grid_DeviceGroup_NeedDataSource" OnItemDataBound="Grid_DeviceGroup_ItemDataBound"
            OnUpdateCommand="Grid_DeviceGroup_UpdateCommand" OnInsertCommand="Grid_DeviceGroup_UpdateCommand" OnDeleteCommand="Grid_DeviceGroup_OnDeleteCommand">
            <MasterTableView DataKeyNames="DeviceGroupId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Device Group" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="DeviceGroupId" UniqueName="DeviceGroupId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="DeviceGroupName" UniqueName="DeviceGroupName" HeaderText="Device Group Name" />
                    <telerik:GridBoundColumn DataField="Description" UniqueName="Description" HeaderText="Description" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this device group?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Device Group Name</td><td><asp:TextBox ID="txt_DeviceGroupName" runat="server" /></td></tr>
                            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" /></td></tr>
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
