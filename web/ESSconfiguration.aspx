<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmploymentStatus, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employment Status</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmploymentStatus" runat="server" AutoGenerateColumns="false" AllowPaging="true"
            OnNeedDataSource="Grid_EmploymentStatus_NeedDataSource" OnItemDataBound="Grid_EmploymentStatus_ItemDataBound"
            OnUpdateCommand="Grid_EmploymentStatus_UpdateCommand" OnInsertCommand="Grid_EmploymentStatus_UpdateCommand" OnDeleteCommand="Grid_EmploymentStatus_OnDeleteCommand">
            <MasterTableView DataKeyNames="Status" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Employment Status" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="Status" UniqueName="Status" HeaderText="Status" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this status?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        Status <asp:TextBox ID="txt_Name" runat="server" />
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
