<%@ Page Language="C#" AutoEventWireup="true" Inherits="RestoreBackUpDatabase, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Restore Database</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_BackFiles" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_BackFiles_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="FileName">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="FileName" UniqueName="FileName" HeaderText="File Name" />
                    <telerik:GridBoundColumn DataField="FileModifiedDate" UniqueName="FileModifiedDate" HeaderText="Created" />
                    <telerik:GridBoundColumn DataField="FileType" UniqueName="FileType" HeaderText="Type" />
                    <telerik:GridBoundColumn DataField="FilePath" UniqueName="FilePath" HeaderText="Folder" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_Restore" runat="server" Text="Restore" OnClick="btn_Restore_OnClick" OnClientClick="return confirm('Restore the database from the selected backup?');" />
    </form>
</body>
</html>
