<%@ Page Language="C#" AutoEventWireup="true" Inherits="Vacancies, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Vacancies</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_Vacancy" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Vacancy_NeedDataSource" OnItemDataBound="Grid_Vacancy_ItemDataBound"
            OnUpdateCommand="Grid_Vacancy_UpdateCommand" OnDeleteCommand="Grid_Vacancy_OnDeleteCommand">
            <MasterTableView DataKeyNames="VacancyId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Vacancy" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="VacancyId" UniqueName="VacancyId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="VacancyName" UniqueName="VacancyName" HeaderText="Vacancy" />
                    <telerik:GridBoundColumn DataField="JobTitleName" UniqueName="JobTitleName" HeaderText="Job Title" />
                    <telerik:GridBoundColumn DataField="EmployeeName" UniqueName="EmployeeName" HeaderText="Hiring Manager" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Vacancy?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Vacancy Name</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
                            <tr><td>Job Title</td><td><asp:DropDownList ID="drp_JobTitle" runat="server"></asp:DropDownList></td></tr>
                            <tr><td>Hiring Manager</td><td><telerik:RadComboBox ID="drp_HiringManager" runat="server" /></td></tr>
                            <tr><td>Number Of Positions</td><td><telerik:RadNumericTextBox ID="txt_NumberOfPosition" runat="server" /></td></tr>
                            <tr><td>Description</td><td><asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" /></td></tr>
                            <tr><td>Status</td><td><asp:RadioButtonList ID="rbtn_Active" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="Active" Value="1" Selected="True" /><asp:ListItem Text="Inactive" Value="0" /></asp:RadioButtonList></td></tr>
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
