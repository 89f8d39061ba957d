<%@ Page Language="C#" AutoEventWireup="true" Inherits="OptionSettings, Part005" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Option Settings</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadGrid ID="dg_CustomHeaderText" runat="server" AutoGenerateColumns="false" OnNeedDataSource="dg_CustomHeaderText_NeedDataSource" OnItemDataBound="dg_CustomHeaderText_ItemDataBound">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn DataField="ScreenName" UniqueName="ScreenName" HeaderText="Screen" />
                    <telerik:GridCheckBoxColumn DataField="IsVisible" UniqueName="IsVisible" HeaderText="Visible" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadButton ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
