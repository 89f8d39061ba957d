<%@ Page Language="C#" AutoEventWireup="true" Inherits="CustomHeaderText, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Custom Header Text</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="dg_CustomHeaderText" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dg_CustomHeaderText_NeedDataSource">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn DataField="MainStatusCode" UniqueName="MainStatusCode" HeaderText="Setting" />
                    <telerik:GridBoundColumn DataField="CustomStatusCode" UniqueName="CustomStatusCode" HeaderText="Text" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
