<%@ Page Language="C#" AutoEventWireup="true" Inherits="UpdateCompoffBalance, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Update Compoff Balance</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>Employee Code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /></td></tr>
            <tr><td>Year</td><td><asp:DropDownList ID="drp_Year" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Credit" runat="server" Text="Recalculate Comp Off Balance" OnClick="btn_Credit_Click" />
        <asp:Button ID="btn_Credit_AllYears" runat="server" Text="Recalculate Comp Off Balance (All Years)" OnClick="btn_Credit_AllYears_Click" />
        <asp:Button ID="btn_CreditNegetiveCoff" runat="server" Text="Recalculate Negative Comp Off Balances" OnClick="btn_CreditNegetiveCoff_Click" />
        <asp:Button ID="btn_MigrateMasterValues" runat="server" Text="Migrate Master Values" OnClick="btn_MigrateMasterValues_Click" />
        <asp:Button ID="btn_CreditEarnedLeave" runat="server" Text="Credit Earned Leave" OnClick="btn_CreditEarnedLeave_Click" />
        <br /><asp:Label ID="lbl_Message" runat="server" />
    </form>
</body>
</html>
