<%@ Page Language="C#" AutoEventWireup="true" Inherits="MemoSettings, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Memo Settings</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="MemoSettingsDialog" runat="server" Title="Memo Settings" VisibleOnPageLoad="true" Width="760px" Height="600px">
            <ContentTemplate>
                <table>
                    <tr><td>Absent Subject</td><td><asp:TextBox ID="txt_absentSubject" runat="server" Width="500px" /></td></tr>
                    <tr><td>Absent Body</td><td><asp:TextBox ID="txt_AbsentBody" runat="server" TextMode="MultiLine" Width="500px" /></td></tr>
                    <tr><td>Late/Early Subject</td><td><asp:TextBox ID="txt_LateEarlySubject" runat="server" Width="500px" /></td></tr>
                    <tr><td>Late/Early Body</td><td><asp:TextBox ID="txt_LateEarlyBody" runat="server" TextMode="MultiLine" Width="500px" /></td></tr>
                    <tr><td>Missed Punch Subject</td><td><asp:TextBox ID="txt_MissedPunchSubject" runat="server" Width="500px" /></td></tr>
                    <tr><td>Missed Punch Body</td><td><asp:TextBox ID="txt_MissedPunchBody" runat="server" TextMode="MultiLine" Width="500px" /></td></tr>
                    <tr><td>Late Subject</td><td><asp:TextBox ID="txt_LateSubject" runat="server" Width="500px" /></td></tr>
                    <tr><td>Late Body</td><td><asp:TextBox ID="txt_LateBody" runat="server" TextMode="MultiLine" Width="500px" /></td></tr>
                    <tr><td>Early Subject</td><td><asp:TextBox ID="txt_EarlySubject" runat="server" Width="500px" /></td></tr>
                    <tr><td>Early Body</td><td><asp:TextBox ID="txt_EarlyBody" runat="server" TextMode="MultiLine" Width="500px" /></td></tr>
                    <tr><td>Signature</td><td><asp:TextBox ID="txt_MemoSignature" runat="server" Width="500px" /></td></tr>
                    <tr><td>All Employees Subject</td><td><asp:TextBox ID="txt_MemoAllEmpSubject" runat="server" Width="500px" /></td></tr>
                    <tr><td>All Employees Text</td><td><asp:TextBox ID="txt_MemoAllEmpText" runat="server" TextMode="MultiLine" Width="500px" /></td></tr>
                    <tr><td>All Employees Signature</td><td><asp:TextBox ID="txt_MemoAllEmpSignature" runat="server" Width="500px" /></td></tr>
                </table>
                <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
