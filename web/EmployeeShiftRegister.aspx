<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeShiftRegister, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Shift Register</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function ShowShiftMenu(e) { var m = $find("RadContextMenu_AttendanceOverride"); if (m) m.show(e); return false; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadWindow ID="EditShifeDetailsDialog" runat="server" Title="Employee Shift" Width="400px" Height="200px">
            <ContentTemplate>
                Shift <asp:DropDownList ID="drp_Shift" runat="server" />
                <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
            </ContentTemplate>
        </telerik:RadWindow>
        <table>
            <tr><td>Month</td><td><asp:DropDownList ID="drp_Month" runat="server" /></td>
                <td>Year</td><td><asp:DropDownList ID="drp_Year" runat="server" /></td></tr>
            <tr><td>Employee Code</td><td><asp:TextBox ID="txt_EmployeeCode" runat="server" /></td>
                <td>Employee Name</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" /></td></tr>
            <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server" /></td>
                <td>Department</td><td><asp:DropDownList ID="drp_Department" runat="server" /></td></tr>
            <tr><td>Location</td><td><asp:DropDownList ID="drp_Location" runat="server" /></td>
                <td colspan="2"><asp:Button ID="btn_Go" runat="server" Text="Go" OnClick="btn_Go_OnClick" /></td></tr>
        </table>
        <telerik:RadGrid ID="Grid_EmployeeShiftRegister" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeShiftRegister_NeedDataSource" OnItemDataBound="RadGrid1_ItemDataBound" OnItemCreated="RadGrid_ItemCreated"
            OnItemCommand="Grid_EmployeeShiftRegister_OnItemCommand" OnPageIndexChanged="Grid_EmployeeShiftRegister_PageIndexChanged">
            <ClientSettings>
                <Selecting CellSelectionMode="MultiCell" />
            </ClientSettings>
            <MasterTableView DataKeyNames="EmployeeId">
                <Columns>
                    <telerik:GridBoundColumn DataField="EmployeeId" UniqueName="EmployeeId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="Location" UniqueName="Location" HeaderText="Location" />
                    <telerik:GridBoundColumn DataField="Day1Status" UniqueName="Day1Status" HeaderText="1" />
                    <telerik:GridBoundColumn DataField="Day2Status" UniqueName="Day2Status" HeaderText="2" />
                    <telerik:GridBoundColumn DataField="Day3Status" UniqueName="Day3Status" HeaderText="3" />
                    <telerik:GridBoundColumn DataField="Day4Status" UniqueName="Day4Status" HeaderText="4" />
                    <telerik:GridBoundColumn DataField="Day5Status" UniqueName="Day5Status" HeaderText="5" />
                    <telerik:GridBoundColumn DataField="Day6Status" UniqueName="Day6Status" HeaderText="6" />
                    <telerik:GridBoundColumn DataField="Day7Status" UniqueName="Day7Status" HeaderText="7" />
                    <telerik:GridBoundColumn DataField="Day8Status" UniqueName="Day8Status" HeaderText="8" />
                    <telerik:GridBoundColumn DataField="Day9Status" UniqueName="Day9Status" HeaderText="9" />
                    <telerik:GridBoundColumn DataField="Day10Status" UniqueName="Day10Status" HeaderText="10" />
                    <telerik:GridBoundColumn DataField="Day11Status" UniqueName="Day11Status" HeaderText="11" />
                    <telerik:GridBoundColumn DataField="Day12Status" UniqueName="Day12Status" HeaderText="12" />
                    <telerik:GridBoundColumn DataField="Day13Status" UniqueName="Day13Status" HeaderText="13" />
                    <telerik:GridBoundColumn DataField="Day14Status" UniqueName="Day14Status" HeaderText="14" />
                    <telerik:GridBoundColumn DataField="Day15Status" UniqueName="Day15Status" HeaderText="15" />
                    <telerik:GridBoundColumn DataField="Day16Status" UniqueName="Day16Status" HeaderText="16" />
                    <telerik:GridBoundColumn DataField="Day17Status" UniqueName="Day17Status" HeaderText="17" />
                    <telerik:GridBoundColumn DataField="Day18Status" UniqueName="Day18Status" HeaderText="18" />
                    <telerik:GridBoundColumn DataField="Day19Status" UniqueName="Day19Status" HeaderText="19" />
                    <telerik:GridBoundColumn DataField="Day20Status" UniqueName="Day20Status" HeaderText="20" />
                    <telerik:GridBoundColumn DataField="Day21Status" UniqueName="Day21Status" HeaderText="21" />
                    <telerik:GridBoundColumn DataField="Day22Status" UniqueName="Day22Status" HeaderText="22" />
                    <telerik:GridBoundColumn DataField="Day23Status" UniqueName="Day23Status" HeaderText="23" />
                    <telerik:GridBoundColumn DataField="Day24Status" UniqueName="Day24Status" HeaderText="24" />
                    <telerik:GridBoundColumn DataField="Day25Status" UniqueName="Day25Status" HeaderText="25" />
                    <telerik:GridBoundColumn DataField="Day26Status" UniqueName="Day26Status" HeaderText="26" />
                    <telerik:GridBoundColumn DataField="Day27Status" UniqueName="Day27Status" HeaderText="27" />
                    <telerik:GridBoundColumn DataField="Day28Status" UniqueName="Day28Status" HeaderText="28" />
                    <telerik:GridBoundColumn DataField="Day29Status" UniqueName="Day29Status" HeaderText="29" />
                    <telerik:GridBoundColumn DataField="Day30Status" UniqueName="Day30Status" HeaderText="30" />
                    <telerik:GridBoundColumn DataField="Day31Status" UniqueName="Day31Status" HeaderText="31" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadContextMenu ID="RadContextMenu_AttendanceOverride" runat="server" ClientIDMode="Static" OnItemClick="RadContextMenu_EmployeeShiftDetails_OnItemClick">
            <Items>
                <telerik:RadMenuItem Value="EditShift" Text="Change Shift" />
            </Items>
        </telerik:RadContextMenu>
    </form>
</body>
</html>
