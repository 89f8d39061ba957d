<%@ Page Language="C#" AutoEventWireup="true" Inherits="SeprateEmployeeCode, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Data Migration Utilities</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btn_SeprateStringCodeNumericCode" runat="server" Text="Separate String Code And Numeric Code" OnClick="btn_SeprateStringCodeNumericCode_Click" /><br />
        <asp:Button ID="btn_MigrateCardNumber" runat="server" Text="Migrate Card Number" OnClick="btn_MigrateCardNumber_Click" /><br />
        <asp:Button ID="btn_MigrateMasterValue" runat="server" Text="Migrate Master Values" OnClick="btn_MigrateMasterValue_Click" /><br />
        <asp:Button ID="btn_DeleteDuplicateValue" runat="server" Text="Delete Duplicate Attendance" OnClick="btn_DeleteDuplicateValue_Click" /><br />
        <asp:Button ID="btn_FillBlankLocation" runat="server" Text="Fill Blank Location" OnClick="btn_FillBlankLocation_Click" /><br />
        <asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
