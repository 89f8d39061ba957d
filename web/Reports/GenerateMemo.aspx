<%@ Page Language="C#" AutoEventWireup="true" Inherits="Reports_GenerateMemo, Part010" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Generate Memo</title>
    <link href="../Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindow ID="DailyDialog" runat="server" Title="Generate Memo" />
        <table>
            <tr><td>Status</td><td><asp:DropDownList ID="drp_Status" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_status_OnSelectedIndexChanged">
                <asp:ListItem Text="Absent" Value="Absent" />
                <asp:ListItem Text="Late Coming" Value="Late Coming" />
                <asp:ListItem Text="Early Going" Value="Early Going" />
                <asp:ListItem Text="Late Coming or Early Going" Value="Late Coming or Early Going" />
                <asp:ListItem Text="Missed Out Punch" Value="Missed Out Punch" />
                <asp:ListItem Text="Half Day" Value="Half Day" />
            </asp:DropDownList></td></tr>
            <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
            <tr><td>Department</td><td><asp:DropDownList ID="drp_Department" runat="server" /></td></tr>
            <tr><td>Date</td><td><telerik:RadDatePicker ID="dtp_Date" runat="server" /> <asp:Button ID="btn_ListEmployee" runat="server" Text="List" OnClick="btn_ListEmployee_OnClick" /></td></tr>
            <tr><td>Subject</td><td><asp:TextBox ID="txt_Subject" runat="server" /></td></tr>
            <tr><td>Memo</td><td><asp:TextBox ID="txt_MemoText" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>Signature</td><td><asp:TextBox ID="txt_Signature" runat="server" /></td></tr>
            <tr><td>Cc</td><td><asp:TextBox ID="txt_SendMailToCc" runat="server" /></td></tr>
            <tr><td>Bcc</td><td><asp:TextBox ID="txt_SendMailTOBcc" runat="server" /></td></tr>
        </table>
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="Grid_Employee_NeedDataSource">
            <MasterTableView DataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" Display="false" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="LateBy" UniqueName="LateBy" HeaderText="Late By" />
                    <telerik:GridBoundColumn DataField="EarlyBy" UniqueName="EarlyBy" HeaderText="Early By" />
                    <telerik:GridBoundColumn DataField="Email" UniqueName="Email" HeaderText="E-mail" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <asp:RadioButtonList ID="rbtn_ReportFormat" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Text="PDF" Value="PDF" Selected="True" />
            <asp:ListItem Text="Excel" Value="Excel" />
        </asp:RadioButtonList>
        <asp:RadioButtonList ID="rbtn_GenerateType" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Text="Individual" Value="Individual" Selected="True" />
            <asp:ListItem Text="Summary" Value="Summary" />
            <asp:ListItem Text="Reporting Manager" Value="ReportingManager" />
        </asp:RadioButtonList>
        <asp:Button ID="btn_GenerateMemo" runat="server" Text="Generate Memo" OnClick="btn_Generate_OnClick" />
        <asp:Button ID="btn_SendMail" runat="server" Text="Send Mail" OnClick="btn_SendMail_OnClick" />
        <asp:Label ID="lbl_Message" runat="server" />
        <telerik:RadWindow ID="MailIdDialog" runat="server" Title="Send summary to" />
        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
            <ContentTemplate>
                <asp:TextBox ID="txt_eMail" runat="server" />
                <telerik:RadButton ID="btn_Save" runat="server" Text="Send" OnClick="btn_Save_OnClick" />
                <asp:Label ID="lbl_SummaryMessage" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
