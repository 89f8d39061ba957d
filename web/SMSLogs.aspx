<%@ Page Language="C#" AutoEventWireup="true" Inherits="SMSLogs, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>SMS Logs</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        From <telerik:RadDatePicker ID="dtp_FromDate" runat="server" /> To <telerik:RadDatePicker ID="dtp_ToDate" runat="server" />
        <asp:Label ID="lbl_EmployeeCode" runat="server" AssociatedControlID="txt_EmployeeCode" /> <asp:TextBox ID="txt_EmployeeCode" runat="server" />
        <asp:Label ID="lbl_EmployeeName" runat="server" AssociatedControlID="txt_EmployeeName" /> <asp:TextBox ID="txt_EmployeeName" runat="server" />
        Status <asp:DropDownList ID="drp_MessageStatus" runat="server">
            <asp:ListItem Text="All" Value="All" />
            <asp:ListItem Text="Success" Value="Success" />
            <asp:ListItem Text="Failure" Value="Failure" />
        </asp:DropDownList>
        <asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" />
        <telerik:RadMenu ID="RadMenu1" runat="server" OnItemClick="RadMenu1_ItemClick">
            <Items>
                <telerik:RadMenuItem Value="Resend" Text="Resend SMS" />
            </Items>
        </telerik:RadMenu>
        <telerik:RadGrid ID="Grid_SMSLogs" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            AllowMultiRowSelection="true" OnNeedDataSource="Grid_SMSLogs_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="MessageLogId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="MessageLogId" UniqueName="MessageLogId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="SMSLogMobileNumber" UniqueName="SMSLogMobileNumber" HeaderText="Mobile Number" />
                    <telerik:GridBoundColumn DataField="MessageText" UniqueName="MessageText" HeaderText="Message" />
                    <telerik:GridBoundColumn DataField="LogDate" UniqueName="LogDate" HeaderText="Log Date" />
                    <telerik:GridBoundColumn DataField="DownloadDate" UniqueName="DownloadDate" HeaderText="Sent On" />
                    <telerik:GridBoundColumn DataField="Status" UniqueName="Status" HeaderText="Status" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
