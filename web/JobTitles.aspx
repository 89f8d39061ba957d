<%@ Page Language="C#" AutoEventWireup="true" Inherits="JobTitles, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Job Titles</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_JobTitle" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_JobTitle_NeedDataSource" OnItemDataBound="Grid_JobTitle_ItemDataBound"
            OnUpdateCommand="Grid_JobTitle_UpdateCommand" OnDeleteCommand="Grid_JobTitle_OnDeleteCommand">
            <MasterTableView DataKeyNames="JobTitleId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Job Title" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="JobTitleId" UniqueName="JobTitleId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="JobTitleName" UniqueName="JobTitleName" HeaderText="Job Title" />
                    <telerik:GridBoundColumn DataField="Description" UniqueName="Description" HeaderText="Description" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Job Title?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Job Title</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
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
