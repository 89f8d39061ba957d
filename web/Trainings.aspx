<%@ Page Language="C#" AutoEventWireup="true" Inherits="Trainings, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Trainings</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:Button ID="btn_Filter" runat="server" Text="Refresh" OnClick="btn_Filter_OnClick" />
        <telerik:RadGrid ID="Grid_Training" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Training_NeedDataSource" OnItemDataBound="Grid_Training_ItemDataBound"
            OnUpdateCommand="Grid_Training_UpdateCommand" OnDeleteCommand="Grid_Training_OnDeleteCommand">
            <MasterTableView DataKeyNames="TrainingId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Training" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="TrainingId" UniqueName="TrainingId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="CourseName" UniqueName="CourseName" HeaderText="Course Name" />
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="DateSchedule" UniqueName="DateSchedule" HeaderText="Date" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Coordinator" />
                    <telerik:GridBoundColumn DataField="Location" UniqueName="Location" HeaderText="Location" />
                    <telerik:GridBoundColumn DataField="Status" UniqueName="Status" HeaderText="Status" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Training?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Course Name</td><td><asp:TextBox ID="txt_CourseName" runat="server" /></td></tr>
                            <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server"></asp:DropDownList></td></tr>
                            <tr><td>Status</td><td><asp:DropDownList ID="drp_Status" runat="server"><asp:ListItem Text="Scheduled" Value="Scheduled" /><asp:ListItem Text="Completed" Value="Completed" /><asp:ListItem Text="Cancelled" Value="Cancelled" /></asp:DropDownList></td></tr>
                            <tr><td>Date Scheduled</td><td><telerik:RadDatePicker ID="DTP_DateScheduled" runat="server" /></td></tr>
                            <tr><td>Begin Time</td><td><telerik:RadTimePicker ID="dtp_BeginTime" runat="server" /></td></tr>
                            <tr><td>Coordinator</td><td><asp:DropDownList ID="drp_Coordinator" runat="server"></asp:DropDownList></td></tr>
                            <tr><td>Location</td><td><asp:TextBox ID="txt_Location" runat="server" /></td></tr>
                            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></td></tr>
                        </table>
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
