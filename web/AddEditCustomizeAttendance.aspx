<%@ Page Language="C#" AutoEventWireup="true" Inherits="eTimeMate_Library.ML_Movement.AddEditCustomizeAttendance, Part004" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Customize Attendance Report</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        Format Name <asp:TextBox ID="txt_FormateName" runat="server" />
        Monthly Attendance <asp:CheckBox ID="Chk_IsMothlyAttendance" runat="server" />
        <table>
            <tr>
                <td>Employee Details<br /><asp:ListBox ID="Lst_EmployeeDetails" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Totals<br /><asp:ListBox ID="lst_TotalCount" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Days<br /><asp:ListBox ID="Lst_Days" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Day Names<br /><asp:ListBox ID="Lst_DayName" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>In Time<br /><asp:ListBox ID="Lst_InTime" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Out Time<br /><asp:ListBox ID="Lst_OutTime" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Late By<br /><asp:ListBox ID="Lst_LateBy" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Early By<br /><asp:ListBox ID="Lst_EarlyBy" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Total Duration<br /><asp:ListBox ID="Lst_TotalDuration" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Duration<br /><asp:ListBox ID="Lst_Duration" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Break Duration<br /><asp:ListBox ID="Lst_BreakDuration" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>OT Hours<br /><asp:ListBox ID="Lst_OTHours" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Shift<br /><asp:ListBox ID="Lst_Shift" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Status<br /><asp:ListBox ID="Lst_Status" runat="server" SelectionMode="Multiple" Rows="8" /></td>
                <td>Daily Attendance<br /><asp:ListBox ID="Lst_DailyAttendance" runat="server" SelectionMode="Multiple" Rows="8" /></td>
            </tr>
        </table>
        <asp:Button ID="btn_MoveRight" runat="server" Text="Add To Details" OnClick="btn_MoveRight_Click" />
        <asp:Button ID="btn_MoveRightHeader" runat="server" Text="Add To Header" OnClick="btn_MoveRightHeader_Click" />
        <table>
            <tr>
                <td>Report Details<br /><asp:ListBox ID="Lst_ReportSelected" runat="server" SelectionMode="Multiple" Rows="10" /><br />
                    <asp:TextBox ID="txt_ReportSelectedField" runat="server" />
                    <asp:Button ID="btn_ReportDetailField" runat="server" Text="Add Text" OnClick="btn_ReportDetailField_Click" />
                    <asp:Button ID="btn_ReportSelectedFieldNewLine" runat="server" Text="New Line" OnClick="btn_ReportSelectedFieldNewLine_Click" />
                    <asp:Button ID="btn_UpSelectedField" runat="server" Text="Up" OnClick="btn_UpSelectedField_Click" />
                    <asp:Button ID="btn_DownSelectedField" runat="server" Text="Down" OnClick="btn_DownSelectedField_Click" />
                    <asp:Button ID="btn_DeleteSelectedField" runat="server" Text="Remove" OnClick="btn_DeleteSelectedField_Click" /></td>
                <td>Report Header<br /><asp:ListBox ID="Lst_ReportHeader" runat="server" SelectionMode="Multiple" Rows="10" /><br />
                    <asp:TextBox ID="txt_ReportHeaderField" runat="server" />
                    <asp:Button ID="btn_ReportHeaderField" runat="server" Text="Add Text" OnClick="btn_ReportHeaderField_Click" />
                    <asp:Button ID="btn_ReportHeaderNewLine" runat="server" Text="New Line" OnClick="btn_ReportHeaderNewLine_Click" />
                    <asp:Button ID="btn_UpHeaderField" runat="server" Text="Up" OnClick="btn_UpHeaderField_Click" />
                    <asp:Button ID="btn_DownHeaderField" runat="server" Text="Down" OnClick="btn_DownHeaderField_Click" />
                    <asp:Button ID="btn_DeleteHeaderField" runat="server" Text="Remove" OnClick="btn_DeleteHeaderField_Click" /></td>
            </tr>
        </table>
        <asp:Button ID="btn_SaveFormate" runat="server" Text="Save" OnClick="btn_SaveFormate_OnClick" />
    </form>
</body>
</html>
