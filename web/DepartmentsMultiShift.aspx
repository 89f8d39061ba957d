<%@ Page Language="C#" AutoEventWireup="true" Inherits="DepartmentsMultiShift, Part009" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Department Multi Shift</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <telerik:RadGrid ID="Grid_DepartmentMultiShift" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="Grid_DepartmentMultiShift_NeedDataSource" OnItemDataBound="Grid_DepartmentMultiShift_ItemDataBound"
            OnUpdateCommand="Grid_DepartmentMultiShift_UpdateCommand" OnDeleteCommand="Grid_DepartmentMultiShift_OnDeleteCommand">
            <MasterTableView DataKeyNames="MultiShiftDepartmentShiftId" CommandItemDisplay="Top">
                <CommandItemSettings AddNewRecordText="Assign Multi Shift" />
                <Columns>
                    <telerik:GridEditCommandColumn UniqueName="EditColumn" />
                    <telerik:GridBoundColumn DataField="MultiShiftDepartmentShiftId" UniqueName="MultiShiftDepartmentShiftId" HeaderText="Id" />
                    <telerik:GridBoundColumn DataField="DepartmentSName" UniqueName="DepartmentSName" HeaderText="Department" />
                    <telerik:GridBoundColumn DataField="Shiftdate" UniqueName="Shiftdate" HeaderText="Date" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode1" UniqueName="MultiShiftCode1" HeaderText="Shift 1" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode2" UniqueName="MultiShiftCode2" HeaderText="Shift 2" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode3" UniqueName="MultiShiftCode3" HeaderText="Shift 3" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode4" UniqueName="MultiShiftCode4" HeaderText="Shift 4" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode5" UniqueName="MultiShiftCode5" HeaderText="Shift 5" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode6" UniqueName="MultiShiftCode6" HeaderText="Shift 6" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode7" UniqueName="MultiShiftCode7" HeaderText="Shift 7" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode8" UniqueName="MultiShiftCode8" HeaderText="Shift 8" />
                    <telerik:GridBoundColumn DataField="MultiShiftCode9" UniqueName="MultiShiftCode9" HeaderText="Shift 9" />
                    <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" ButtonType="ImageButton" ImageUrl="~/Images/Delete.png" Text="Remove" ConfirmText="Remove this assignment?" />
                </Columns>
                <EditFormSettings EditFormType="Template">
                    <FormTemplate>
                        <table>
                            <tr><td>Department</td><td><asp:DropDownList ID="drp_Department" runat="server" /></td></tr>
                            <tr><td>From Date</td><td><telerik:RadDatePicker ID="DTP_FromDate" runat="server" /></td></tr>
                            <tr><td>To Date</td><td><telerik:RadDatePicker ID="DTP_ToDate" runat="server" /></td></tr>
                            <tr><td>Shift 1</td><td><asp:DropDownList ID="drp_Shift1" runat="server" /></td></tr>
                            <tr><td>Shift 2</td><td><asp:DropDownList ID="drp_Shift2" runat="server" /></td></tr>
                            <tr><td>Shift 3</td><td><asp:DropDownList ID="drp_Shift3" runat="server" /></td></tr>
                            <tr><td>Shift 4</td><td><asp:DropDownList ID="drp_Shift4" runat="server" /></td></tr>
                            <tr><td>Shift 5</td><td><asp:DropDownList ID="drp_Shift5" runat="server" /></td></tr>
                            <tr><td>Shift 6</td><td><asp:DropDownList ID="drp_Shift6" runat="server" /></td></tr>
                            <tr><td>Shift 7</td><td><asp:DropDownList ID="drp_Shift7" runat="server" /></td></tr>
                            <tr><td>Shift 8</td><td><asp:DropDownList ID="drp_Shift8" runat="server" /></td></tr>
                            <tr><td>Shift 9</td><td><asp:DropDownList ID="drp_Shift9" runat="server" /></td></tr>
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
