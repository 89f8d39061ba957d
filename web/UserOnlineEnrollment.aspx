<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserOnlineEnrollment, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>User Online Enrollment</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        Finger <asp:DropDownList ID="drp_FP" runat="server"><asp:ListItem Text="Finger 0" Value="0" /><asp:ListItem Text="Finger 1" Value="1" /><asp:ListItem Text="Finger 2" Value="2" /><asp:ListItem Text="Finger 3" Value="3" /><asp:ListItem Text="Finger 4" Value="4" /><asp:ListItem Text="Finger 5" Value="5" /><asp:ListItem Text="Finger 6" Value="6" /><asp:ListItem Text="Finger 7" Value="7" /><asp:ListItem Text="Finger 8" Value="8" /><asp:ListItem Text="Finger 9" Value="9" /></asp:DropDownList>
        <asp:Button ID="btn_Upload" runat="server" Text="Enroll" OnClick="btn_Upload_Click" />
        <telerik:RadGrid ID="Grid_Device" runat="server" AutoGenerateColumns="false" AllowMultiRowSelection="true" OnNeedDataSource="Grid_Device_NeedDataSource">
            <MasterTableView DataKeyNames="DeviceId">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
                    <telerik:GridBoundColumn DataField="DeviceId" UniqueName="DeviceId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="DeviceFName" UniqueName="DeviceFName" HeaderText="Device" />
                    <telerik:GridBoundColumn DataField="SerialNumber" UniqueName="SerialNumber" HeaderText="Serial Number" />
                    <telerik:GridBoundColumn DataField="DeviceModel" UniqueName="DeviceModel" HeaderText="Model" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
        <telerik:RadGrid ID="Grid_Users" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowCustomPaging="true" PageSize="500" AllowMultiRowSelection="true"
            OnNeedDataSource="Grid_Users_NeedDataSource" OnItemCreated="Grid_Users_ItemCreated">
            <MasterTableView DataKeyNames="EmployeeCodeInDevice">
                <Columns>
                    <telerik:GridClientSelectColumn UniqueName="ClientSelectColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeCodeInDevice" UniqueName="EmployeeCodeInDevice" HeaderText="Device Code" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
