<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeAnnualLeaveAccrual, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Annually Leave Accrual</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        Leave Type <asp:DropDownList ID="drp_LeaveType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_LeaveType_OnSelectedIndexChanged" />
        Year <asp:DropDownList ID="drp_Year" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_Year_OnSelectedIndexChanged" />
        <asp:CheckBox ID="chk_CheckForthisYear" runat="server" Text="Check for this year" AutoPostBack="true" OnCheckedChanged="chk_CheckForthisYear_CheckedChanged" />
        <asp:Button ID="btn_CreditEmployeeLeaveEntry" runat="server" Text="Carry Forward" OnClick="btn_CreditEmployeeLeaveEntry_OnClick" />
        <telerik:RadGrid ID="Grid_Employee" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="500"
            AllowMultiRowSelection="true" OnNeedDataSource="Grid_Employee_NeedDataSource" OnItemCreated="RadGrid_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="SelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="OpeningBalance" UniqueName="OpeningBalance" HeaderText="Opening Balance" />
                    <telerik:GridBoundColumn DataField="TotalCredited" UniqueName="TotalCredited" HeaderText="Total Credited" />
                    <telerik:GridBoundColumn DataField="TotalTaken" UniqueName="TotalTaken" HeaderText="Total Taken" />
                    <telerik:GridBoundColumn DataField="SelectedYearRemainingBalance" UniqueName="SelectedYearRemainingBalance" HeaderText="Selected Year Balance" />
                    <telerik:GridBoundColumn DataField="CarryForward" UniqueName="CarryForward" HeaderText="Carry Forward" />
                    <telerik:GridBoundColumn DataField="LeaveLapse" UniqueName="LeaveLapse" HeaderText="Leave Lapse" />
                    <telerik:GridBoundColumn DataField="RemainingBalance" UniqueName="RemainingBalance" HeaderText="Remaining Balance" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
