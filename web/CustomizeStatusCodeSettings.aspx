<%@ Page Language="C#" AutoEventWireup="true" Inherits="CustomizeStatusCodeSettings, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customize Status Code</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="dg_CustomizeStatusCode" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dg_CustomizeStatusCode_NeedDataSource">
            <MasterTableView>
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="MainStatusCode" HeaderText="Status Code">
                        <ItemTemplate><asp:TextBox ID="txt_MainStatusCode" runat="server" Text='<%# Eval("MainStatusCode") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridTemplateColumn UniqueName="CustomStatusCode" HeaderText="Custom Status Code">
                        <ItemTemplate><asp:TextBox ID="txt_CustomStatusCode" runat="server" Text='<%# Eval("CustomStatusCode") %>' /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_AddRow" runat="server" Text="Add Row" OnClick="btn_AddRow_OnClick" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
