<%@ Page Language="C#" AutoEventWireup="true" Inherits="MessageSettings, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SMS Settings</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="SMSSettingsDialog" runat="server" Title="SMS Settings" VisibleOnPageLoad="true" Width="700px" Height="520px">
            <ContentTemplate>
                <table>
                    <tr><td>SMS Required</td><td><asp:CheckBox ID="chk_IsSMSRequired" runat="server" /></td></tr>
                    <tr><td>SMS URL</td><td><asp:TextBox ID="txt_SMSURL" runat="server" Width="450px" /></td></tr>
                    <tr><td>First In Text</td><td><asp:TextBox ID="txt_FirstInText" runat="server" Width="450px" /></td></tr>
                    <tr><td>Last Out Text</td><td><asp:TextBox ID="txt_LastOutText" runat="server" Width="450px" /></td></tr>
                    <tr><td>All In Out Text</td><td><asp:TextBox ID="txt_AllInOutText" runat="server" Width="450px" /></td></tr>
                    <tr><td>No Punches Text</td><td><asp:TextBox ID="txt_NoPunchesText" runat="server" Width="450px" /></td></tr>
                    <tr><td>Present Text</td><td><asp:TextBox ID="txt_PresentText" runat="server" Width="450px" /></td></tr>
                    <tr><td>Absent Text</td><td><asp:TextBox ID="txt_AbsentText" runat="server" Width="450px" /></td></tr>
                    <tr><td>Late By Text</td><td><asp:TextBox ID="txt_LateByText" runat="server" Width="450px" /></td></tr>
                    <tr><td>Early By Text</td><td><asp:TextBox ID="txt_EarlyByText" runat="server" Width="450px" /></td></tr>
                    <tr><td>Success Status</td><td><asp:TextBox ID="txt_SuccessStatus" runat="server" /></td></tr>
                </table>
                <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
                <asp:Button ID="btn_SendTestSMS" runat="server" Text="Send Test SMS" OnClick="btn_SendTestSMS_OnClick" />
                <asp:Button ID="btn_Close" runat="server" Text="Close" OnClick="btn_Close_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadWindow ID="TestMailDialog" runat="server" Title="Send Test SMS" Width="420px" Height="220px">
            <ContentTemplate>
                Mobile Number <asp:TextBox ID="txt_Number" runat="server" />
                <asp:Button ID="btn_Send" runat="server" Text="Send" OnClick="btn_Send_OnClick" />
                <asp:Button ID="btn_SendClose" runat="server" Text="Close" OnClick="btn_SendClose_OnClick" />
                <div><asp:Label ID="lbl_Status" runat="server" /></div>
            </ContentTemplate>
        </telerik:RadWindow>
    </form>
</body>
</html>
