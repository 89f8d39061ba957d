<%@ Page Language="C#" AutoEventWireup="true" Inherits="HRMS_ManageTrainingParticipant, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Training Participants</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeTraining" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeTraining_NeedDataSource" OnDeleteCommand="Grid_EmployeeTraining_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeTrainingId">
                <Columns>
                    <telerik:GridBoundColumn DataField="TrainingId" UniqueName="TrainingId" HeaderText="Training Id" />
                    <telerik:GridBoundColumn DataField="CourseName" UniqueName="CourseName" HeaderText="Course Name" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="Status" UniqueName="Status" HeaderText="Status" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this training?" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
