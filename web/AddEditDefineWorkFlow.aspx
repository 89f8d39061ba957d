<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate.AddEditDefineWorkFlow, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Define Work Flow</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Work Flow Name</td><td><asp:TextBox ID="txt_WorkFlowName" runat="server" /></td></tr>
            <tr><td>Description</td><td><asp:TextBox ID="txt_WorkFlowDescription" runat="server" /></td></tr>
            <tr><td>Entity Type</td><td><asp:DropDownList ID="drp_EntityType" runat="server">
                <asp:ListItem Text="Leave" Value="Leave" /><asp:ListItem Text="Att Regularize" Value="AttRegularize" /><asp:ListItem Text="Out Door" Value="OD" />
            </asp:DropDownList></td></tr>
            <tr><td>Level 1 Role Group</td><td><asp:DropDownList ID="drp_RoleGroup1" runat="server" /></td></tr>
            <tr><td>Level 2 Role Group</td><td><asp:DropDownList ID="drp_RoleGroup2" runat="server" /></td></tr>
            <tr><td>Level 3 Role Group</td><td><asp:DropDownList ID="drp_RoleGroup3" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
