<%@ Page Language="C#" AutoEventWireup="true" Inherits="EditEmployeeDetails, Part005" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Employee Details</title>
    <link href="Styles/Site.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        function CloseAndRebind() { var w = window.frameElement && window.frameElement.radWindow; if (w) w.close(); else window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <table>
            <tr><td>DOB</td><td><telerik:RadDatePicker ID="DTP_DOB" runat="server" /></td></tr>
            <tr><td>DOC</td><td><telerik:RadDatePicker ID="DTP_DOC" runat="server" /></td></tr>
            <tr><td>DOJ</td><td><telerik:RadDatePicker ID="DTP_DOJ" runat="server" /></td></tr>
            <tr><td>DOR</td><td><telerik:RadDatePicker ID="DTP_DOR" runat="server" /></td></tr>
            <tr><td>PCB_Photo</td><td><asp:Image ID="PCB_Photo" runat="server" /></td></tr>
            <tr><td>IsContractEmployeeAtt</td><td><asp:CheckBox ID="chk_IsContractEmployeeAtt" runat="server" /></td></tr>
            <tr><td>IsEmpFaceAvailable</td><td><asp:CheckBox ID="chk_IsEmpFaceAvailable" runat="server" /></td></tr>
            <tr><td>IsEnableFacePunch</td><td><asp:CheckBox ID="chk_IsEnableFacePunch" runat="server" /></td></tr>
            <tr><td>IsFingerPrintIssue</td><td><asp:CheckBox ID="chk_IsFingerPrintIssue" runat="server" /></td></tr>
            <tr><td>IsIgnoreIMEIValidation</td><td><asp:CheckBox ID="chk_IsIgnoreIMEIValidation" runat="server" /></td></tr>
            <tr><td>IsMarkAndroidWebAttendance</td><td><asp:CheckBox ID="chk_IsMarkAndroidWebAttendance" runat="server" /></td></tr>
            <tr><td>IsMarkWebAttendance</td><td><asp:CheckBox ID="chk_IsMarkWebAttendance" runat="server" /></td></tr>
            <tr><td>IsReceiveNotification</td><td><asp:CheckBox ID="chk_IsReceiveNotification" runat="server" /></td></tr>
            <tr><td>dlFileName</td><td><telerik:RadAsyncUpload ID="dlFileName" runat="server" /></td></tr>
            <tr><td>Category</td><td><asp:DropDownList ID="drp_Category" runat="server" /></td></tr>
            <tr><td>Company</td><td><asp:DropDownList ID="drp_Company" runat="server" /></td></tr>
            <tr><td>Department</td><td><asp:DropDownList ID="drp_Department" runat="server" /></td></tr>
            <tr><td>Designation</td><td><asp:DropDownList ID="drp_Designation" runat="server" /></td></tr>
            <tr><td>EmployeeLocation</td><td><asp:DropDownList ID="drp_EmployeeLocation" runat="server" /></td></tr>
            <tr><td>EmploymentType</td><td><asp:DropDownList ID="drp_EmploymentType" runat="server" /></td></tr>
            <tr><td>Grade</td><td><asp:DropDownList ID="drp_Grade" runat="server" /></td></tr>
            <tr><td>HolidayGroup</td><td><asp:DropDownList ID="drp_HolidayGroup" runat="server" /></td></tr>
            <tr><td>LocationGroup</td><td><asp:DropDownList ID="drp_LocationGroup" runat="server" /></td></tr>
            <tr><td>MultiShiftGroup</td><td><asp:DropDownList ID="drp_MultiShiftGroup" runat="server" /></td></tr>
            <tr><td>Nationality</td><td><asp:DropDownList ID="drp_Nationality" runat="server"><asp:ListItem Text="Indian" /><asp:ListItem Text="Other" /></asp:DropDownList></td></tr>
            <tr><td>ResignationReason</td><td><asp:DropDownList ID="drp_ResignationReason" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drp_ResignationReason_SelectedIndexChanged" /></td></tr>
            <tr><td>ShiftGroup</td><td><asp:DropDownList ID="drp_ShiftGroup" runat="server" /></td></tr>
            <tr><td>ShiftRoster</td><td><asp:DropDownList ID="drp_ShiftRoster" runat="server" /></td></tr>
            <tr><td>ShiftType</td><td><asp:DropDownList ID="drp_ShiftType" runat="server"><asp:ListItem Text="Single Shift in a Day" /><asp:ListItem Text="Multiple Shifts in a Day" /></asp:DropDownList></td></tr>
            <tr><td>Status</td><td><asp:DropDownList ID="drp_Status" runat="server" /></td></tr>
            <tr><td>Supervisors</td><td><asp:DropDownList ID="drp_Supervisors" runat="server" /></td></tr>
            <tr><td>SystemUsers</td><td><asp:DropDownList ID="drp_SystemUsers" runat="server" /></td></tr>
            <tr><td>Team</td><td><asp:DropDownList ID="drp_Team" runat="server" /></td></tr>
            <tr><td>DurationOfEmpFromDate</td><td><telerik:RadDatePicker ID="dtp_DurationOfEmpFromDate" runat="server" /></td></tr>
            <tr><td>DurationOfEmpToDate</td><td><telerik:RadDatePicker ID="dtp_DurationOfEmpToDate" runat="server" /></td></tr>
            <tr><td>FRINExpireOn</td><td><telerik:RadDatePicker ID="dtp_FRINExpireOn" runat="server" /></td></tr>
            <tr><td>LeaveDate</td><td><telerik:RadDatePicker ID="dtp_LeaveDate" runat="server" /></td></tr>
            <tr><td>PassportExpireOn</td><td><telerik:RadDatePicker ID="dtp_PassportExpireOn" runat="server" /></td></tr>
            <tr><td>TransferDate</td><td><telerik:RadDatePicker ID="dtp_TransferDate" runat="server" /></td></tr>
            <tr><td>IsSameCode</td><td><asp:HiddenField ID="hdn_IsSameCode" runat="server" /></td></tr>
            <tr><td>Category</td><td><asp:Label ID="lbl_Category" runat="server" /></td></tr>
            <tr><td>Company</td><td><asp:Label ID="lbl_Company" runat="server" /></td></tr>
            <tr><td>Department</td><td><asp:Label ID="lbl_Department" runat="server" /></td></tr>
            <tr><td>Designation</td><td><asp:Label ID="lbl_Designation" runat="server" /></td></tr>
            <tr><td>EmployeeCode</td><td><asp:Label ID="lbl_EmployeeCode" runat="server" /></td></tr>
            <tr><td>EmployeeName</td><td><asp:Label ID="lbl_EmployeeName" runat="server" /></td></tr>
            <tr><td>EmploymentType</td><td><asp:Label ID="lbl_EmploymentType" runat="server" /></td></tr>
            <tr><td>Grade</td><td><asp:Label ID="lbl_Grade" runat="server" /></td></tr>
            <tr><td>OldDeviceCode</td><td><asp:Label ID="lbl_OldDeviceCode" runat="server" /></td></tr>
            <tr><td>PANNo</td><td><asp:Label ID="lbl_PANNo" runat="server" /></td></tr>
            <tr><td>SuperVisor</td><td><asp:Label ID="lbl_SuperVisor" runat="server" /></td></tr>
            <tr><td>SystemUsers</td><td><asp:Label ID="lbl_SystemUsers" runat="server" /></td></tr>
            <tr><td>Team</td><td><asp:Label ID="lbl_Team" runat="server" /></td></tr>
            <tr><td>UID</td><td><asp:Label ID="lbl_UID" runat="server" /></td></tr>
            <tr><td>VoterId</td><td><asp:Label ID="lbl_VoterId" runat="server" /></td></tr>
            <tr><td>Gender</td><td><asp:RadioButtonList ID="rbtnlst_Gender" runat="server" RepeatDirection="Horizontal"><asp:ListItem Text="Male" Value="Male" /><asp:ListItem Text="Female" Value="Female" /></asp:RadioButtonList></td></tr>
            <tr><td>AndroidDeviceIMEINo</td><td><asp:TextBox ID="txt_AndroidDeviceIMEINo" runat="server" /></td></tr>
            <tr><td>AndroidDeviceIMEINo_NewApp</td><td><asp:TextBox ID="txt_AndroidDeviceIMEINo_NewApp" runat="server" /></td></tr>
            <tr><td>BiometricCardNumber</td><td><asp:TextBox ID="txt_BiometricCardNumber" runat="server" /></td></tr>
            <tr><td>BiometricQRCode</td><td><asp:TextBox ID="txt_BiometricQRCode" runat="server" /></td></tr>
            <tr><td>BirthPlace</td><td><asp:TextBox ID="txt_BirthPlace" runat="server" /></td></tr>
            <tr><td>BloodGroup</td><td><asp:TextBox ID="txt_BloodGroup" runat="server" /></td></tr>
            <tr><td>ContactNumber</td><td><asp:TextBox ID="txt_ContactNumber" runat="server" /></td></tr>
            <tr><td>DeviceCode</td><td><asp:TextBox ID="txt_DeviceCode" runat="server" /></td></tr>
            <tr><td>DutiesAndResponsibilities</td><td><asp:TextBox ID="txt_DutiesAndResponsibilities" runat="server" /></td></tr>
            <tr><td>EmpCode</td><td><asp:TextBox ID="txt_EmpCode" runat="server" /></td></tr>
            <tr><td>EmpName</td><td><asp:TextBox ID="txt_EmpName" runat="server" /></td></tr>
            <tr><td>Extension</td><td><asp:TextBox ID="txt_Extension" runat="server" /></td></tr>
            <tr><td>FatherNme</td><td><asp:TextBox ID="txt_FatherNme" runat="server" /></td></tr>
            <tr><td>LEmp</td><td><asp:TextBox ID="txt_LEmp" runat="server" /></td></tr>
            <tr><td>MailId</td><td><asp:TextBox ID="txt_MailId" runat="server" /></td></tr>
            <tr><td>MotherName</td><td><asp:TextBox ID="txt_MotherName" runat="server" /></td></tr>
            <tr><td>Nominee1</td><td><asp:TextBox ID="txt_Nominee1" runat="server" /></td></tr>
            <tr><td>Nominee2</td><td><asp:TextBox ID="txt_Nominee2" runat="server" /></td></tr>
            <tr><td>OfficialMobile</td><td><asp:TextBox ID="txt_OfficialMobile" runat="server" /></td></tr>
            <tr><td>OfficialPhone</td><td><asp:TextBox ID="txt_OfficialPhone" runat="server" /></td></tr>
            <tr><td>PANNo</td><td><asp:TextBox ID="txt_PANNo" runat="server" /></td></tr>
            <tr><td>PEmp</td><td><asp:TextBox ID="txt_PEmp" runat="server" /></td></tr>
            <tr><td>PermentAddress</td><td><asp:TextBox ID="txt_PermentAddress" runat="server" /></td></tr>
            <tr><td>PersonalMailId</td><td><asp:TextBox ID="txt_PersonalMailId" runat="server" /></td></tr>
            <tr><td>ResidentialAddress</td><td><asp:TextBox ID="txt_ResidentialAddress" runat="server" /></td></tr>
            <tr><td>UID_No</td><td><asp:TextBox ID="txt_UID_No" runat="server" /></td></tr>
            <tr><td>VoterId</td><td><asp:TextBox ID="txt_VoterId" runat="server" /></td></tr>
        </table>
        <asp:Button ID="btn_Generate" runat="server" Text="Generate" OnClick="btn_Generate_OnClick" />
        <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_OnClick" />
    </form>
</body>
</html>
