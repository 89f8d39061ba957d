<%@ Page Language="C#" AutoEventWireup="true" Inherits="Location, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Location</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_LocationsName" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_LocationsName_NeedDataSource" OnItemDataBound="Grid_LocationsName_ItemDataBound"
            OnUpdateCommand="Grid_LocationsName_UpdateCommand" OnDeleteCommand="Grid_LocationsName_OnDeleteCommand">
            <MasterTableView DataKeyNames="LocationId,LocationName,LocationCode,eMail,LocationLattitude,LocationLongitude,Radius,IsActive,LocationFullAddress" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Location" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="LocationId" UniqueName="LocationId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="LocationName" UniqueName="LocationName" HeaderText="Location Name" />
                    <telerik:GridBoundColumn DataField="LocationCode" UniqueName="LocationCode" HeaderText="Code" />
                    <telerik:GridBoundColumn DataField="eMail" UniqueName="eMail" HeaderText="eMail" />
                    <telerik:GridBoundColumn DataField="LocationLattitude" UniqueName="LocationLattitude" HeaderText="Latitude" />
                    <telerik:GridBoundColumn DataField="LocationLongitude" UniqueName="LocationLongitude" HeaderText="Longitude" />
                    <telerik:GridBoundColumn DataField="Radius" UniqueName="Radius" HeaderText="Radius" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this location?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Location Name</td><td><asp:TextBox ID="txt_LocationName" runat="server" /></td></tr>
                            <tr><td>Location Code</td><td><asp:TextBox ID="txt_LocationCode" runat="server" /></td></tr>
                            <tr><td>eMail</td><td><asp:TextBox ID="txt_eMail" runat="server" /></td></tr>
                            <tr><td>Latitude</td><td><asp:TextBox ID="txt_LocationLattitude" runat="server" /></td></tr>
                            <tr><td>Longitude</td><td><asp:TextBox ID="txt_LocationLongitude" runat="server" /></td></tr>
                            <tr><td>Radius</td><td><asp:TextBox ID="txt_Radius" runat="server" /></td></tr>
                            <tr><td>Full Address</td><td><asp:TextBox ID="txt_LocationFullAddress" runat="server" /></td></tr>
                            <tr><td>Active</td><td><asp:CheckBox ID="chk_IsActive" runat="server" /></td></tr>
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
