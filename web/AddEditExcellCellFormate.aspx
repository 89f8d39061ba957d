<%@ Page Language="C#" AutoEventWireup="true" Inherits="AddEditExcellCellFormate, Part006" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Excel Cell Format</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>Report</td><td><asp:DropDownList ID="drp_CustomizeAttendanceReportName" runat="server" /></td></tr>
            <tr><td>Header</td><td><asp:CheckBox ID="chk_IsHeader" runat="server" /></td></tr>
            <tr><td>Row Number</td><td><asp:TextBox ID="txt_RowNumber" runat="server" /></td></tr>
            <tr><td>Cell Number</td><td><asp:TextBox ID="txt_CellNumber" runat="server" /></td></tr>
            <tr><td>Cell Value</td><td><asp:TextBox ID="txt_CellValue" runat="server" /></td></tr>
            <tr><td>Font</td><td><asp:DropDownList ID="drp_fontName" runat="server" DataTextField="Text" DataValueField="Value" /></td></tr>
            <tr><td>Font Size</td><td><asp:TextBox ID="txt_CellFontSize" runat="server" /></td></tr>
            <tr><td>Bold / Italic / Border</td><td><asp:CheckBox ID="Chk_bold" runat="server" Text="Bold" /> <asp:CheckBox ID="Chk_italic" runat="server" Text="Italic" /> <asp:CheckBox ID="Chk_IsShowBorder" runat="server" Text="Border" /></td></tr>
            <tr><td>Merge Columns</td><td><asp:TextBox ID="txt_CellMergeStartColumns" runat="server" /> to <asp:TextBox ID="txt_CellMergeEndColumns" runat="server" /></td></tr>
            <tr><td>Cell Height</td><td><asp:TextBox ID="txt_CellHeight" runat="server" /></td></tr>
            <tr><td>Color</td><td><asp:DropDownList ID="drp_color" runat="server" DataTextField="Text" DataValueField="Value" /></td></tr>
            <tr><td>Background</td><td><asp:DropDownList ID="drp_background" runat="server" DataTextField="Text" DataValueField="Value" /></td></tr>
            <tr><td>Horizontal Align</td><td><asp:DropDownList ID="drp_hAlign" runat="server" DataTextField="Text" DataValueField="Value" /></td></tr>
            <tr><td>Vertical Align</td><td><asp:DropDownList ID="drp_vAlign" runat="server" DataTextField="Text" DataValueField="Value" /></td></tr>
        </table>
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
