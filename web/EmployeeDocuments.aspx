<%@ Page Language="C#" AutoEventWireup="true" Inherits="EmployeeDocuments, Part003" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Documents</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadScriptManager ID="RadScriptManager1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_EmployeeDocuments" runat="server" AutoGenerateColumns="false"
            OnNeedDataSource="Grid_EmployeeDocuments_NeedDataSource" OnUpdateCommand="Grid_Document_UpdateCommand" OnDeleteCommand="Grid_Document_OnDeleteCommand">
            <MasterTableView DataKeyNames="EmployeeDocumentId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Upload Document" />
                <Columns>
                    <telerik:GridTemplateColumn UniqueName="DocumentTitle" HeaderText="Document">
                        <ItemTemplate><asp:LinkButton ID="btnlnk" runat="server" Text='<%# Eval("DocumentTitle") %>' OnClick="btnlnk_Click" /></ItemTemplate>
                    </telerik:GridTemplateColumn>
                    <telerik:GridBoundColumn DataField="UploadedDate" UniqueName="UploadedDate" HeaderText="Uploaded Date" />
                    <telerik:GridBoundColumn DataField="Extension" UniqueName="Extension" HeaderText="Extension" />
                    <telerik:GridBoundColumn DataField="DocumentName" UniqueName="DocumentName" HeaderText="Document Name" />
                    <telerik:GridBoundColumn DataField="EmployeeDocumentId" UniqueName="EmployeeDocumentId" HeaderText="Id" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this document?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Document Title</td><td><asp:TextBox ID="txt_DocumentTitle" runat="server" /></td></tr>
                            <tr><td>Document</td><td><asp:FileUpload ID="fld_EmployeeDocument" runat="server" /></td></tr>
                        </table>
                        <asp:Button ID="btn_Save" runat="server" Text="Upload" CommandName="Update" />
                        <asp:Button ID="btn_Cancel" runat="server" Text="Cancel" CommandName="Cancel" CausesValidation="false" />
                        <asp:Label ID="lbl_Message" runat="server" />
                    </FormTemplate>
                </EditFormSettings>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
