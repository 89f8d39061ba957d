<%@ Page Language="C#" AutoEventWireup="true" Inherits="ImportEmployeePendingApproval, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Import Employee Pending Approval</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="ImportDialog" runat="server" Title="Import Employee Pending Approval" VisibleOnPageLoad="true" Width="560px" Height="260px">
            <ContentTemplate>
                <p>CSV: ApplicationType, EmployeeCode, EmployeeName, FromDate, ToDate, LeaveType, LeaveStatus, LeaveTypeName, LeaveAppliedBy, Remarks (dates yyyy-MM-dd)</p>
                <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />
                <asp:Button ID="btn_Import" runat="server" Text="Import" OnClick="btn_Import_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
