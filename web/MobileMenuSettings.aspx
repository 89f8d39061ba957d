<%@ Page Language="C#" AutoEventWireup="true" Inherits="MobileMenuSettings, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Mobile Menu Settings</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        Category <asp:DropDownList ID="drp_Category" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_Category_OnchangeCategory" />
        <telerik:RadGrid ID="dg_CustomHeaderText" runat="server" AutoGenerateColumns="false"
            OnNeedDataSource="dg_CustomHeaderText_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound">
            <MasterTableView DataKeyNames="MobileMenuId">
                <Columns>
                    <telerik:GridBoundColumn DataField="Category" UniqueName="Category" HeaderText="Category" />
                    <telerik:GridBoundColumn DataField="SubCategory" UniqueName="SubCategory" HeaderText="Screen" />
                    <telerik:GridCheckBoxColumn DataField="isVisibleMobile" UniqueName="isVisibleMobile" HeaderText="Visible" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
