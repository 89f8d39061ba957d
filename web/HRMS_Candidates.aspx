<%@ Page Language="C#" AutoEventWireup="true" Inherits="Candidates, Part015" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Candidates</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <table>
            <tr><td>Keywords</td><td><asp:TextBox ID="txt_Keywords" runat="server" /></td>
                <td>From</td><td><telerik:RadDatePicker ID="dtp_FromDate" runat="server" /></td>
                <td>To</td><td><telerik:RadDatePicker ID="dtp_ToDate" runat="server" /></td>
                <td><asp:Button ID="btn_Filter" runat="server" Text="Filter" OnClick="btn_Filter_OnClick" /></td></tr>
        </table>
        <telerik:RadGrid ID="Grid_Candidate" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_Candidate_NeedDataSource" OnItemDataBound="Grid_Candidate_ItemDataBound"
            OnUpdateCommand="Grid_Candidate_UpdateCommand" OnDeleteCommand="Grid_Candidate_OnDeleteCommand">
            <MasterTableView DataKeyNames="CandidateId,CandidateName" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Add New Candidate" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="CandidateId" UniqueName="CandidateId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="CandidateName" UniqueName="CandidateName" HeaderText="Name" />
                    <telerik:GridBoundColumn DataField="VacancyName" UniqueName="VacancyName" HeaderText="Vacancy" />
                    <telerik:GridBoundColumn DataField="CandidateStatus" UniqueName="CandidateStatus" HeaderText="Status" />
                    <telerik:GridBoundColumn DataField="DateOfApplication" UniqueName="DateOfApplication" HeaderText="Date Of Application" />
                    <telerik:GridBoundColumn DataField="JobTitleName" UniqueName="JobTitleName" HeaderText="Job Title" />
                    <telerik:GridTemplateColumn UniqueName="Resume" HeaderText="Resume">
                        <ItemTemplate><asp:LinkButton ID="lnk_FileName" runat="server" Text="Download" OnClick="btnlnk_Click" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this Candidate?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Name</td><td><asp:TextBox ID="txt_Name" runat="server" /></td></tr>
                            <tr><td>Vacancy</td><td><asp:DropDownList ID="drp_Vacancy" runat="server"></asp:DropDownList></td></tr>
                            <tr><td>Status</td><td><asp:DropDownList ID="drp_Status" runat="server"><asp:ListItem Text="Application Received" Value="Application Received" /><asp:ListItem Text="Shortlisted" Value="Shortlisted" /><asp:ListItem Text="Interview Scheduled" Value="Interview Scheduled" /><asp:ListItem Text="Hired" Value="Hired" /><asp:ListItem Text="Rejected" Value="Rejected" /></asp:DropDownList></td></tr>
                            <tr><td>Address</td><td><asp:TextBox ID="txt_Address" runat="server" /></td></tr>
                            <tr><td>City</td><td><asp:TextBox ID="txt_City" runat="server" /></td></tr>
                            <tr><td>State</td><td><asp:TextBox ID="txt_State" runat="server" /></td></tr>
                            <tr><td>Postal Code</td><td><asp:TextBox ID="txt_PostalCode" runat="server" /></td></tr>
                            <tr><td>Country</td><td><asp:TextBox ID="txt_Country" runat="server" /></td></tr>
                            <tr><td>Mobile Number</td><td><asp:TextBox ID="txt_MobileNumber" runat="server" /></td></tr>
                            <tr><td>eMail</td><td><asp:TextBox ID="txt_eMail" runat="server" /></td></tr>
                            <tr><td>Marital Status</td><td><asp:RadioButtonList ID="rbtn_MaritalStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="Single" Value="Single" /><asp:ListItem Text="Married" Value="Married" /></asp:RadioButtonList></td></tr>
                            <tr><td>Keywords</td><td><asp:TextBox ID="txt_Keywords" runat="server" /></td></tr>
                            <tr><td>Comment</td><td><asp:TextBox ID="txt_Comment" runat="server" TextMode="MultiLine" /></td></tr>
                            <tr><td>Date Of Application</td><td><telerik:RadDatePicker ID="DTP_DateOfApplication" runat="server" /></td></tr>
                            <tr><td>Resume (.doc, .docx)</td><td><telerik:RadAsyncUpload ID="dlFileName" runat="server" MaxFileInputsCount="1" /></td></tr>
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
