<%@ Page Language="C#" AutoEventWireup="true" Inherits="Customers, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customers</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Customer" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Customer_NeedDataSource" OnItemDataBound="Grid_Customer_ItemDataBound"
            OnUpdateCommand="Grid_Customer_UpdateCommand" OnDeleteCommand="Grid_Customer_OnDeleteCommand">
            <MasterTableView DataKeyNames="CustomerId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Customer" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="CustomerId" UniqueName="CustomerId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="CustomerName" UniqueName="CustomerName" HeaderText="Customer Name" />
                    <telerik:GridBoundColumn DataField="Description" UniqueName="Description" HeaderText="Description" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Customer?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Customer Name</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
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
