<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeesProjects, Part012" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Projects</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeProject" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_EmployeeProject_NeedDataSource" OnItemCreated="Grid_EmployeeProject_ItemCreated" OnItemDataBound="Grid_EmployeeProject_ItemDataBound"
            OnUpdateCommand="Grid_EmployeeProject_UpdateCommand" OnDeleteCommand="Grid_EmployeeProject_DeleteCommand">
            <MasterTableView DataKeyNames="EmployeeProjectId">
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="EmployeeProjectId" UniqueName="EmployeeProjectId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="EmployeeCode" UniqueName="EmployeeCode" HeaderText="Employee Code" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Employee Name" />
                    <telerik:GridBoundColumn DataField="ProjectCode" UniqueName="ProjectCode" HeaderText="Project" />
                    <telerik:GridBoundColumn DataField="ProjectFromDate" UniqueName="ProjectFromDate" HeaderText="From Date" />
                    <telerik:GridBoundColumn DataField="ProjectToDate" UniqueName="ProjectToDate" HeaderText="To Date" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this project assignment?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <fieldset><legend id="legend_title" runat="server">Employee Project</legend>
                        <table>
                            <tr><td>Employee</td><td><asp:TextBox ID="txt_EmployeeName" runat="server" ReadOnly="true" /><asp:Label ID="lbl_EmployeeId" runat="server" style="display:none" /></td></tr>
                            <tr><td>Project</td><td><asp:DropDownList ID="drp_Project" runat="server" /></td></tr>
                            <tr><td>From Date</td><td><telerik:RadDatePicker ID="DTP_FromDate" runat="server" /></td></tr>
                            <tr><td>To Date</td><td><telerik:RadDatePicker ID="DTP_ToDate" runat="server" /></td></tr>
                        </table>
                        </fieldset>
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
