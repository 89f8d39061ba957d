<%@ Page Language="C#" AutoEventWireup="true" Inherits="ReportIssue, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Report Issue</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadGrid ID="Grid_ClientIssue" runat="server" AutoGenerateColumns="false" OnNeedDataSource="Grid_ClientIssue_NeedDataSource" OnUpdateCommand="Grid_ClientIssue_UpdateCommand">
            <MasterTableView DataKeyNames="ClientIssueId" CommandItemDisplay="Top" EditMode="EditForms">
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                    <telerik:GridBoundColumn DataField="ClientIssueId" UniqueName="ClientIssueId" HeaderText="ClientIssueId" />
                    <telerik:GridBoundColumn DataField="Description" UniqueName="Description" HeaderText="Description" />
                    <telerik:GridBoundColumn DataField="IssueStatus" UniqueName="IssueStatus" HeaderText="IssueStatus" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        Description <asp:TextBox ID="txt_Description" runat="server" TextMode="MultiLine" />
                        File <telerik:RadAsyncUpload ID="dlFileName" runat="server" />
                        <asp:Button ID="btn_Save" runat="server" Text="Save" CommandName="Update" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
