<%@ Page Language="C#" AutoEventWireup="true" Inherits="DashBoard, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Dash Board</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <asp:Label ID="Label1" runat="server" Text="Company" /> <asp:DropDownList ID="drp_Company" runat="server" />
        <asp:DropDownList ID="drp_Status" runat="server">
            <asp:ListItem Text="Present" Value="Present" /><asp:ListItem Text="Absent" Value="Absent" /><asp:ListItem Text="Late In" Value="LateBy" /><asp:ListItem Text="Early Out" Value="EarlyBy" />
        </asp:DropDownList>
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_Click" />
        <telerik:RadHtmlChart ID="RadHtmlChart1" runat="server">
            <PlotArea>
                <Series><telerik:ColumnSeries Name="Employees" DataFieldY="Count" /></Series>
                <XAxis DataLabelsField="DepartmentSName" />
            </PlotArea>
        </telerik:RadHtmlChart>
    </form>
</body>
</html>
