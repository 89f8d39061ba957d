<%@ Page Language="C#" AutoEventWireup="true" Inherits="PunchMonitor, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Punch Monitor</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        Date <telerik:RadDatePicker ID="dtp_LogDate" runat="server" />
        Company <asp:DropDownList ID="drp_Company" runat="server" />
        Department <asp:DropDownList ID="drp_Department" runat="server" />
        Status <asp:DropDownList ID="drp_Status" runat="server"><asp:ListItem Text="All" Value="All" /><asp:ListItem Text="Present" Value="Present" /><asp:ListItem Text="Absent" Value="Not Present" /></asp:DropDownList>
        <asp:Button ID="btn_ShowRecords" runat="server" Text="Show" OnClick="btn_ShowRecords_Click" />
        <telerik:RadHtmlChart ID="ColumnSeries1" runat="server">
            <PlotArea>
                <Series>
                    <telerik:ColumnSeries Name="Present" />
                    <telerik:ColumnSeries Name="Absent" />
                </Series>
            </PlotArea>
        </telerik:RadHtmlChart>
        <telerik:RadWindow ID="EditRemarksDialog" runat="server" Title="Remarks" Width="400px" Height="200px">
            <ContentTemplate>
                Remarks <asp:TextBox ID="txt_Remarks" runat="server" />
                <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
            </ContentTemplate>
        </telerik:RadWindow>
        <telerik:RadGrid ID="Grid_PunchMonitor" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_PunchMonitor_NeedDataSource" OnItemCreated="Grid_PunchMonitor_ItemCreated" OnItemCommand="Grid_PunchMonitor_ItemCommand" OnExportCellFormatting="Grid_PunchMonitor_ExportCellFormatting">
            <MasterTableView CommandItemDisplay="Top">
                <CommandItemSettings ShowExportToExcelButton="true" ShowExportToCsvButton="true" ShowAddNewRecordButton="false" />
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="EmployeeCode" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="EmployeeName" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="CompanySName" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="DepartmentSName" />
                    <telerik:GridBoundColumn DataField="Designation" UniqueName="Designation" HeaderText="Designation" />
                    <telerik:GridBoundColumn DataField="Team" UniqueName="Team" HeaderText="Team" />
                    <telerik:GridBoundColumn DataField="Location" UniqueName="Location" HeaderText="Location" />
                    <telerik:GridBoundColumn DataField="LastPunch" UniqueName="LastPunch" HeaderText="LastPunch" />
                    <telerik:GridBoundColumn DataField="AttDirection" UniqueName="AttDirection" HeaderText="AttDirection" />
                    <telerik:GridBoundColumn DataField="PunchRecords" UniqueName="PunchRecords" HeaderText="PunchRecords" />
                    <telerik:GridBoundColumn DataField="AttStatus" UniqueName="AttStatus" HeaderText="AttStatus" />
                    <telerik:GridBoundColumn DataField="Remarks" UniqueName="Remarks" HeaderText="Remarks" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" HeaderText="EmployeeCodeInDevice" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
