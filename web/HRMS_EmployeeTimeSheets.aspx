<%@ Page Language="C#" AutoEventWireup="true" Inherits="HRMS_EmployeeTimeSheets, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Time Sheets</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="Grid_EmployeeTimeSheet" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeTimeSheet_NeedDataSource">
            <MasterTableView DataKeyNames="EmployeesTimeSheetId">
                <Columns>
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="StartDate" UniqueName="StartDate" HeaderText="Start Date" />
                    <telerik:GridBoundColumn DataField="EndDate" UniqueName="EndDate" HeaderText="End Date" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
