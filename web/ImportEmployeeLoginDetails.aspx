<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeeLoginDetails, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Login Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        File (EmployeeCode,EmployeeName,Location,LoginName,LoginPassword) <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
        <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_Click" />
    </form>
</body>
</html>
