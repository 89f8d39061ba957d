<%@ Page Language="C#" AutoEventWireup="true" Inherits="ShiftRegularizeCutOff, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Shift Regularize Cut Off</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="dg_AttRegularizeCutOff" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="50"
            OnNeedDataSource="dg_AttRegularizeCutOff_NeedDataSource">
            <MasterTableView DataKeyNames="ShiftRegularizeCutOffId">
                <Columns>
                    <telerik:GridBoundColumn DataField="CompanySName" UniqueName="CompanySName" HeaderText="Company" />
                    <telerik:GridBoundColumn DataField="FromDay" UniqueName="FromDay" HeaderText="From Day" />
                    <telerik:GridBoundColumn DataField="ToDay" UniqueName="ToDay" HeaderText="To Day" />
                    <telerik:GridBoundColumn DataField="CutOffDay" UniqueName="CutOffDay" HeaderText="Cut Off Day" />
                    <telerik:GridBoundColumn DataField="IsValid" UniqueName="IsValid" HeaderText="Valid" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
