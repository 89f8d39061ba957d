<%@ Page Language="C#" AutoEventWireup="true" Inherits="Main, Part014" %>
<%@ Register Src="~/WebUserControl.ascx" TagName="Footer" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title id="pg_Title" runat="server">Smart Office Suite</title>
    <link href="~/Styles/Site.css" rel="stylesheet" type="text/css" />
    <telerik:RadCodeBlock ID="RadCodeBlock1" runat="server"></telerik:RadCodeBlock>
</head>
<body>
    <form id="form1" runat="server">
        <telerik:RadScriptManager ID="ScriptManager" runat="server" />
        <telerik:RadAjaxManager ID="RadAjaxManager1" runat="server" />
        <telerik:RadFormDecorator ID="FormDecorator1" runat="server" />
        <telerik:RadAjaxLoadingPanel ID="RadAjaxLoadingPanel1" runat="server" />
        <telerik:RadWindowManager ID="RadWindowManager1" runat="server" />
        <div id="AntiForgeryDiv" runat="server"></div>
        <asp:HiddenField ID="hdn_Activationcode" runat="server" />
        <asp:HiddenField ID="hdn_LiecenceKey" runat="server" />
        <asp:HiddenField ID="hdn_BMXDeviceCount" runat="server" />
        <asp:HiddenField ID="hdn_SSLDevCount" runat="server" />
        <asp:HiddenField ID="hdn_GKTechDevCount" runat="server" />
        <asp:HiddenField ID="hdn_ServerURL" runat="server" />
        <asp:HiddenField ID="hdn_AllSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_BMXDeviceSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_SSLSerialNumber" runat="server" />
        <asp:HiddenField ID="hdn_GKTechSerialNumber" runat="server" />
        <div class="header">
            <img id="img_Logo" runat="server" alt="Smart Office Suite" />
            <telerik:RadMenu ID="RadMenu_Top" runat="server">
                <Items>
                    <telerik:RadMenuItem Value="LastLogin" Text="" />
                    <telerik:RadMenuItem Value="Welcome" Text="Welcome" />
                    <telerik:RadMenuItem Value="ProfileMenu" Text="Profile">
                        <Items>
                            <telerik:RadMenuItem Value="ChangePassword" Text="Change Password" NavigateUrl="~/ChangePassword.aspx" Target="contentFrame" />
                            <telerik:RadMenuItem Value="LogOff" Text="Log Off" NavigateUrl="~/LogOff.aspx" Target="_top" />
                        </Items>
                    </telerik:RadMenuItem>
                </Items>
            </telerik:RadMenu>
        </div>
        <telerik:RadMenu ID="RadMenu1" runat="server">
            <Items>
                <telerik:RadMenuItem Value="Master" Text="Master">
                    <Items>
                        <telerik:RadMenuItem Value="AssignApproverEntries" Text="Assign Approver Entries" NavigateUrl="~/AssignApproverEntries.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="AssignEmployeeProject" Text="Assign Employee Project" NavigateUrl="~/AssignEmployeeProject.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Candidates" Text="Candidates" NavigateUrl="~/HRMS_Candidates.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Category" Text="Category" NavigateUrl="~/Categories.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ClassifiedMaster" Text="Classified Master" />
                        <telerik:RadMenuItem Value="Company" Text="Company" NavigateUrl="~/Companies.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Customers" Text="Customers" NavigateUrl="~/Customers.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DailyDetailReportForManager" Text="Daily Detail Report For Manager" NavigateUrl="~/Reports/DailyDetailReportforManager.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DashBoard" Text="Dash Board" NavigateUrl="~/DashBoard.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DashBoardWithAttStatus" Text="Dash Board With Att Status" />
                        <telerik:RadMenuItem Value="DefineWorkFlow" Text="Define Work Flow" NavigateUrl="~/DefineWorkFlow.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Department" Text="Department" NavigateUrl="~/Departments.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DepartmentsShift" Text="Departments Shift" NavigateUrl="~/AssignDepartmentShift.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeAttendanceLogs" Text="Employee Attendance Logs" />
                        <telerik:RadMenuItem Value="EmployeeAttendanceRegister" Text="Employee Attendance Register" />
                        <telerik:RadMenuItem Value="EmployeeDetails" Text="Employee Details" NavigateUrl="~/EditEmployeeDetails.aspx?EmployeeId=0" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeDeviceLogsDashBoard" Text="Employee Device Logs Dash Board" NavigateUrl="~/EmployeeDeviceLogsDashBoard.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeLeaveSummary" Text="Employee Leave Summary" />
                        <telerik:RadMenuItem Value="EmployeeProjects" Text="Employee Projects" NavigateUrl="~/EmployeesProjects.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeShiftRegister" Text="Employee Shift Register" NavigateUrl="~/EmployeeShiftRegister.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeTimeSheets" Text="Employee Time Sheets" NavigateUrl="~/HRMS_EmployeeTimeSheets.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeTransfer" Text="Employee Transfer" NavigateUrl="~/AddEmployeeTransfer.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeesShift" Text="Employees Shift" NavigateUrl="~/AssignEmployeeShift.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmploymentStatus" Text="Employment Status" NavigateUrl="~/ESSconfiguration.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Grade" Text="Grade" NavigateUrl="~/Grade.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="HolidayGroup" Text="Holiday Group" NavigateUrl="~/HolidayGroup.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="JobTitles" Text="Job Titles" NavigateUrl="~/JobTitles.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="LeaveType" Text="Leave Type" />
                        <telerik:RadMenuItem Value="Location" Text="Location" NavigateUrl="~/Location.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="LocationGroup" Text="Location Group" NavigateUrl="~/AddEditLocationGroup.aspx?LocationGroupId=0" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MasterSettings" Text="Master Settings" />
                        <telerik:RadMenuItem Value="MessageSettings" Text="Message Settings" NavigateUrl="~/MessageSettings.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MultiShift" Text="Multi Shift">
                            <Items>
                                <telerik:RadMenuItem Value="DepartmentMultiShift" Text="Department Multi Shift" NavigateUrl="~/DepartmentsMultiShift.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="EmployeeMultiShift" Text="Employee Multi Shift" NavigateUrl="~/AssignEmployeeMultiShift.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MultiShiftGroup" Text="Multi Shift Group" NavigateUrl="~/MultiShiftShiftGroup.aspx" Target="contentFrame" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Value="OptionSettings" Text="Option Settings" NavigateUrl="~/OptionSettings.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ProjectMaster" Text="Project Master" NavigateUrl="~/ProjectMaster.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Projects" Text="Projects" NavigateUrl="~/Projects.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="PublicHolidays" Text="Public Holidays" />
                        <telerik:RadMenuItem Value="ResignationReasons" Text="Resignation Reasons" NavigateUrl="~/ResignationReasons.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="SMSLogs" Text="SMS Logs" NavigateUrl="~/SMSLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Shift" Text="Shift" NavigateUrl="~/Shifts.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ShiftGroup" Text="Shift Group" NavigateUrl="~/ShiftGroup.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ShiftRoster" Text="Shift Roster" NavigateUrl="~/ShiftRoster.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Team" Text="Team" NavigateUrl="~/Team.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="TimeSheetHours" Text="Time Sheet Hours" NavigateUrl="~/HRMS_EmployeeTimeSheetsHours.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="TrainingParticipants" Text="Training Participants" NavigateUrl="~/HRMS_ManageTrainingParticipant.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Trainings" Text="Trainings" NavigateUrl="~/Trainings.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="TriggerEmployeeManualSMS" Text="Trigger Employee Manual SMS" NavigateUrl="~/TriggerEmployeeManualSMS.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Vacancies" Text="Vacancies" NavigateUrl="~/Vacancies.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="WebSMSSettingsPage" Text="Web SMS Settings Page" />
                        <telerik:RadMenuItem Value="WorkCode" Text="Work Code">
                            <Items>
                                <telerik:RadMenuItem Value="CanteenMenuMaster" Text="Canteen Menu Master" NavigateUrl="~/CanteenMenuMaster.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="CanteenTimingMaster" Text="Canteen Timing Master" NavigateUrl="~/CanteenTimingMaster.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="WorkCodeCountReport" Text="Work Code Count Report" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Value="Zones" Text="Zones" NavigateUrl="~/ZoneMaster.aspx" Target="contentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="DeviceManagement" Text="Device Management">
                    <Items>
                        <telerik:RadMenuItem Value="BiometricsDeviceCommands" Text="Biometrics Device Commands" NavigateUrl="~/BiometricsDeviceCommands.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="BlockUnblockUsersInDevice" Text="Block Unblock Users In Device" NavigateUrl="~/BlockUnblockUsersInDevice.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeleteDeviceLogs" Text="Delete Device Logs" NavigateUrl="~/DeleteDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeleteUserstoDevice" Text="Delete Usersto Device" />
                        <telerik:RadMenuItem Value="DeleteUserstoDeviceByDevicegroup" Text="Delete Usersto Device By Devicegroup" />
                        <telerik:RadMenuItem Value="DeviceGroup" Text="Device Group" NavigateUrl="~/DeviceGroup.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeviceLogs" Text="Device Logs" NavigateUrl="~/EmployeesDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeviceLogsWithBlacklistedPhoto" Text="Device Logs With Blacklisted Photo" NavigateUrl="~/DeviceLogsWithBlacklistedPhoto.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeviceOfflineLogs" Text="Device Offline Logs" NavigateUrl="~/DeviceOfflineLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeviceOperationLogs" Text="Device Operation Logs" NavigateUrl="~/DeviceOperationLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeviceTimeGroups" Text="Device Time Groups" NavigateUrl="~/AddEditDeviceTimeGroups.aspx?DeviceTimeGroupId=0" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DeviceUserChangePrivilege" Text="Device User Change Privilege" NavigateUrl="~/DeviceUserChangePrivilege.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Devices" Text="Devices" NavigateUrl="~/Devices.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DownloadAttLogsByEmployeeCode" Text="Download Att Logs By Employee Code" NavigateUrl="~/DownloadDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DropAttendanceLogsDeviceLogs" Text="Drop Attendance Logs and Device Logs" NavigateUrl="~/DropAttendanceLogsDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeesDeviceLogsWithAttPhoto" Text="Employees Device Logs With Att Photo" />
                        <telerik:RadMenuItem Value="ImportDeviceLogs" Text="Import Device Logs" NavigateUrl="~/ImportDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="PhotoRegistrationOnDevice" Text="Photo Registration On Device" NavigateUrl="~/PhotoRegistrationOnDevice.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="SearchUserInDevices" Text="Search User In Devices" NavigateUrl="~/SearchUserInDevices.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="SetUserExpiration" Text="Set User Expiration" />
                        <telerik:RadMenuItem Value="UploadUserTimeZone" Text="Upload User Time Zone" />
                        <telerik:RadMenuItem Value="UploadUserstoDevice" Text="Upload Usersto Device" />
                        <telerik:RadMenuItem Value="UploadUserstoDeviceByDevicegroup" Text="Upload Usersto Device By Devicegroup" />
                        <telerik:RadMenuItem Value="UserOnlineEnrollment" Text="User Online Enrollment" NavigateUrl="~/UserOnlineEnrollment.aspx" Target="contentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="LeaveManagement" Text="Leave Management">
                    <Items>
                        <telerik:RadMenuItem Value="AssignEmployeeCompOffAccrual" Text="Assign Employee Comp Off Accrual" />
                        <telerik:RadMenuItem Value="AttendanceRegularize" Text="Attendance Regularize" />
                        <telerik:RadMenuItem Value="CreditEarnedLeave" Text="Credit Earned Leave" />
                        <telerik:RadMenuItem Value="EmployeeEarnCreditLeaveHistory" Text="Employee Earn Credit Leave History" />
                        <telerik:RadMenuItem Value="EmployeeLOPReversalDetails" Text="Employee LOP Reversal Details" NavigateUrl="~/EmployeeLOPReversalDetails.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeLeaveCreditHistory" Text="Employee Leave Credit History" />
                        <telerik:RadMenuItem Value="EmployeeLeaveManualEntry" Text="Employee Leave Manual Entry" NavigateUrl="~/EmployeeLeaveManualEntry.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeTransferHistory" Text="Employee Transfer History" />
                        <telerik:RadMenuItem Value="EmployeesCompOffEntry" Text="Employees Comp Off Entry" NavigateUrl="~/EmployeesCompOffAccural.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeesEarnedCompOff" Text="Employees Earned Comp Off" NavigateUrl="~/Grid_EmployeeCompOffEarned.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeesLeaveEntries" Text="Employees Leave Entries" NavigateUrl="~/EmployeesLeaveEntry.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeesOutDoorEntry" Text="Employees Out Door Entry" />
                        <telerik:RadMenuItem Value="EmployeesRestrictedHolidayEntry" Text="Employees Restricted Holiday Entry" NavigateUrl="~/EmployeesRestrictedHolidayEntry.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MismatchLeaveBalanceEmployees" Text="Mismatch Leave Balance Employees" NavigateUrl="~/MismtachLeaveBalanceEmployees.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="OverrideEmployeeLeaveBalance" Text="Override Employee Leave Balance" NavigateUrl="~/OverrideEmployeeLeaveBalance.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="PendingApprovals" Text="Pending Approvals" NavigateUrl="~/PendingApproval.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="PreserveEmployeeAttendance" Text="Preserve Employee Attendance" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="ImportExport" Text="Import Export">
                    <Items>
                        <telerik:RadMenuItem Value="ExportEmployeeDetails" Text="Export Employee Details" NavigateUrl="~/ExportEmployeeDetails.aspx?ActionName=ExportEmployeeDetails&amp;Status=Working" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ExportEmployeeLeaveBalance" Text="Export Employee Leave Balance" NavigateUrl="~/ImportEmployeeLeaveBalance.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ExportEmployeeLoginDetails" Text="Export Employee Login Details" NavigateUrl="~/ExportEmployeeLoginDetails.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ExportEmployeeManager" Text="Export Employee Manager" NavigateUrl="~/Export_Reporting_Manager.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ExportEmployeeOtherDetails" Text="Export Employee Other Details" NavigateUrl="~/ExportEmployeeDetails.aspx?ActionName=ExportEmployeeOtherDetails" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportBlockUnblockUser" Text="Import Block Unblock User" />
                        <telerik:RadMenuItem Value="ImportDeviceDetails" Text="Import Device Details" />
                        <telerik:RadMenuItem Value="ImportEmployeeAttendanceOverride" Text="Import Employee Attendance Override" NavigateUrl="~/ImportEmployeeAttendanceOverride.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeBios" Text="Import Employee Bios" NavigateUrl="~/ImportEmployeeBios.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeDetails" Text="Import Employee Details" NavigateUrl="~/ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeLOPReversal" Text="Import Employee LOP Reversal" NavigateUrl="~/ImportEmployeeLOPReversal.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeLeaveBalance" Text="Import Employee Leave Balance" NavigateUrl="~/ImportEmployeeLeaveBalance.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeLeaveEntries" Text="Import Employee Leave Entries" NavigateUrl="~/ImportEmployeeLeaveEntries.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeLoginDetails" Text="Import Employee Login Details" NavigateUrl="~/ImportEmployeeLoginDetails.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeManager" Text="Import Employee Manager" />
                        <telerik:RadMenuItem Value="ImportEmployeeManualEntries" Text="Import Employee Manual Entries" />
                        <telerik:RadMenuItem Value="ImportEmployeeOtherDetails" Text="Import Employee Other Details" NavigateUrl="~/ImportEmployeeDetails.aspx?ActionName=ImportEmployeeOtherDetails" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeOutDoorEntries" Text="Import Employee Out Door Entries" />
                        <telerik:RadMenuItem Value="ImportEmployeePayslip" Text="Import Employee Payslip" />
                        <telerik:RadMenuItem Value="ImportEmployeePendingApproval" Text="Import Employee Pending Approval" NavigateUrl="~/ImportEmployeePendingApproval.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeSelectedDetails" Text="Import Employee Selected Details" NavigateUrl="~/ImportEmployeeSelectedDetails.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeShift" Text="Import Employee Shift" NavigateUrl="~/ImportEmployeeShift.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportEmployeeShiftMonthWise" Text="Import Employee Shift Month Wise" NavigateUrl="~/ImportEmployeeShiftMonthWise.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ImportHolidayList" Text="Import Holiday List" NavigateUrl="~/ImportHolidayList.aspx" Target="contentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="Reports" Text="Reports">
                    <Items>
                        <telerik:RadMenuItem Value="AbnormalityReport" Text="Continuous Abnormality Report" NavigateUrl="~/Reports/AbnormalityReport.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="CompoffEntries" Text="Compoff Entries" />
                        <telerik:RadMenuItem Value="CustomizeAttendanceReport" Text="Customize Attendance Report" NavigateUrl="~/AddEditCustomizeAttendance.aspx?CustomizeAttendanceReportId=0" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DailyAttendanceReports" Text="Daily Attendance Reports">
                            <Items>
                                <telerik:RadMenuItem Value="DailyAttendanceReport" Text="Daily Attendance Report" NavigateUrl="~/Reports/DailyAttendanceReport.aspx?ReportType=Basic Report" Target="contentFrame" />
                                <telerik:RadMenuItem Value="DailyCustomizeReport1Name" Text="Daily Customize Report1 Name" NavigateUrl="~/Reports/DailyAttendanceReport.aspx?ReportType=DailyCustomizeReport1Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="DailyCustomizeReport2Name" Text="Daily Customize Report2 Name" NavigateUrl="~/Reports/DailyAttendanceReport.aspx?ReportType=DailyCustomizeReport2Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="DailyCustomizeReport3Name" Text="Daily Customize Report3 Name" NavigateUrl="~/Reports/DailyAttendanceReport.aspx?ReportType=DailyCustomizeReport3Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="DailyDetailedStatusReport" Text="Daily Detailed Status Report" NavigateUrl="~/Reports/DailyDetailedStatusReport.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="DailyIndividualAttendance" Text="Daily Individual Attendance" NavigateUrl="~/Reports/ClientCustomiseDailyAttendanceReport.aspx?ReportType=Daily Indiviual Attendance" Target="contentFrame" />
                                <telerik:RadMenuItem Value="GeoDistanceBetweenInOut" Text="Geo Distance Between In and Out" NavigateUrl="~/Reports/GeoDistanceBetweenInout.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MultiShiftDailyAttendanceReport" Text="Multi Shift Daily Attendance Report" NavigateUrl="~/Reports/MultiShiftDailyAttendanceReport.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MultiShiftDailyCount" Text="Multi Shift Present Absent Count – Daily" NavigateUrl="~/Reports/MultiShiftPresentAbsentCountReport.aspx?ReportType=Present%5CAbsent Count – Daily" Target="contentFrame" />
                                <telerik:RadMenuItem Value="RandomCheckReport" Text="Random Check Report" NavigateUrl="~/Reports/RandomCheckReport.aspx" Target="contentFrame" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Value="EmployeeDetailsReport" Text="Employee Details Report" />
                        <telerik:RadMenuItem Value="EmployeesEarnedCompOff" Text="Employees Earned Comp Off" NavigateUrl="~/Grid_EmployeeCompOffEarned.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ExportAttendanceLogs" Text="Export Attendance Logs" NavigateUrl="~/Reports/ExportAttendanceLogsReport.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ExportDeviceLogs" Text="Export Device Logs" NavigateUrl="~/Reports/ExportDeviceLogsReport.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="GenerateMemo" Text="Generate Memo" NavigateUrl="~/Reports/GenerateMemo.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="GraphicReports" Text="Graphic Reports">
                            <Items>
                                <telerik:RadMenuItem Value="CompanyGraph" Text="Company Graph" />
                                <telerik:RadMenuItem Value="DepartmentGraph" Text="Department Graph" />
                                <telerik:RadMenuItem Value="EmployeeGraph" Text="Employee Graph" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Value="LeaveODFormatReport" Text="Leave / OD Format Report" NavigateUrl="~/Reports/Leave_ODFormatReport.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MonthlyAttendanceReports" Text="Monthly Attendance Reports">
                            <Items>
                                <telerik:RadMenuItem Value="MonthlyAttendanceReport" Text="Monthly Attendance Report" NavigateUrl="~/Reports/MonthlyAttendanceReport.aspx?ReportType=Basic Report" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MonthlyAttendanceReportWithBranchZone" Text="Monthly Attendance Report With Branch and Zone" NavigateUrl="~/Reports/MonthlyAttendanceReportWithBranchZone.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MonthlyCustomizeReport1Name" Text="Monthly Customize Report1 Name" NavigateUrl="~/Reports/MonthlyAttendanceReport.aspx?ReportType=MonthlyCustomizeReport1Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MonthlyCustomizeReport2Name" Text="Monthly Customize Report2 Name" NavigateUrl="~/Reports/MonthlyAttendanceReport.aspx?ReportType=MonthlyCustomizeReport2Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MonthlyCustomizeReport3Name" Text="Monthly Customize Report3 Name" NavigateUrl="~/Reports/MonthlyAttendanceReport.aspx?ReportType=MonthlyCustomizeReport3Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MonthlyCustomizeReport4Name" Text="Monthly Customize Report4 Name" NavigateUrl="~/Reports/MonthlyAttendanceReport.aspx?ReportType=MonthlyCustomizeReport4Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MonthlyCustomizeReport5Name" Text="Monthly Customize Report5 Name" NavigateUrl="~/Reports/MonthlyAttendanceReport.aspx?ReportType=MonthlyCustomizeReport5Name" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MonthlyLatePunchingReport" Text="Monthly Late Punching Report" NavigateUrl="~/Reports/MonthlyLatePunchingReport.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MultiShiftMonthlyCount" Text="Multi Shift Present Absent Count – Monthly" NavigateUrl="~/Reports/MultiShiftPresentAbsentCountReport.aspx?ReportType=Present%5CAbsent Count – Monthly" Target="contentFrame" />
                                <telerik:RadMenuItem Value="MultiShiftMonthlyReport" Text="Multi Shift Monthly Report" NavigateUrl="~/Reports/MultiShiftMonthlyReport.aspx" Target="contentFrame" />
                                <telerik:RadMenuItem Value="ShiftRosterWiseMultiShiftReport" Text="Shift Roster Wise Multi Shift Report" NavigateUrl="~/Reports/ShiftRosterWiseMultiShiftReport.aspx" Target="contentFrame" />
                            </Items>
                        </telerik:RadMenuItem>
                        <telerik:RadMenuItem Value="MonthlyReportBuilder" Text="Monthly Report Builder" NavigateUrl="~/Reports/MonthlyReportBuilder.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MultiShiftWeeklyCount" Text="Multi Shift Present Absent Count – Weekly" NavigateUrl="~/Reports/MultiShiftPresentAbsentCountReport.aspx?ReportType=Present%5CAbsent Count – Weekly" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MultiWeekReport" Text="Multi Week Report" NavigateUrl="~/Reports/MultiWeekReport.aspx?ReportName=Multi Week Report" Target="contentFrame" />
                        <telerik:RadMenuItem Value="RecalculateAttendance" Text="Recalculate Attendance" NavigateUrl="~/Reports/RecalculateAttendance.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="WeeklyOffHolidayPresent" Text="Weekly Off Holiday Present" />
                        <telerik:RadMenuItem Value="WelvaLiaReport" Text="Welva Lia Report" NavigateUrl="~/Reports/WelvaLiaReport.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="YearlySummaryReport" Text="Yearly Summary Report" NavigateUrl="~/Reports/YearlySummaryReport.aspx" Target="contentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="Utilities" Text="Utilities">
                    <Items>
                        <telerik:RadMenuItem Value="AttMonth" Text="Att Month" NavigateUrl="~/AttendanceMonth.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="AttRegularizeCutOff" Text="Att Regularize Cut Off" />
                        <telerik:RadMenuItem Value="BackupLogRecordsfromDB" Text="Backup Device Logs" NavigateUrl="~/BackupAndRestoreDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="CheckMissedDeviceLogs" Text="Check Missed Device Logs" NavigateUrl="~/CheckMissedDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="CustomHeaderText" Text="Custom Header Text" NavigateUrl="~/CustomHeaderText.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="CustomizeStatusCodeSettings" Text="Customize Status Code Settings" NavigateUrl="~/CustomizeStatusCodeSettings.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DataCollectorServicePage" Text="Data Collector Service Page" />
                        <telerik:RadMenuItem Value="DataMigrationUtilities" Text="Data Migration Utilities" NavigateUrl="~/SeprateEmployeeCode.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DatabaseBackup" Text="Database Backup" NavigateUrl="~/TakeDatabaseBakcup.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="DocumentTemplate" Text="Document Template" />
                        <telerik:RadMenuItem Value="ESSOptionSettings" Text="ESS Option Settings" />
                        <telerik:RadMenuItem Value="EmployeeAnnuallyLeaveAccrual" Text="Employee Annually Leave Accrual" NavigateUrl="~/EmployeeAnnualLeaveAccrual.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeESSLoginHistory" Text="Employee ESS Login History" NavigateUrl="~/EmployeeESSLoginHistory.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EmployeeSynchronization" Text="Employee Synchronization" />
                        <telerik:RadMenuItem Value="ExcelCellFormat" Text="Excel Cell Format" NavigateUrl="~/ExcellCellFormate.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="FetchControllerLogsPage" Text="Fetch Controller Logs Page" NavigateUrl="~/FetchControllerLogsPage.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MigrationFromThirdParty" Text="Migration From Third Party" />
                        <telerik:RadMenuItem Value="MobileMenuSettings" Text="Mobile Menu Settings" NavigateUrl="~/MobileMenuSettings.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ParallelAttendanceDataExport" Text="Parallel Attendance Data Export" />
                        <telerik:RadMenuItem Value="ParallelDatabaseExport" Text="Parallel Database Export" NavigateUrl="~/ParallelDatabaseExportDetails.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ParallelLogImport" Text="Parallel Log Import" />
                        <telerik:RadMenuItem Value="RestoreDatabase" Text="Restore Database" NavigateUrl="~/RestoreBackUpDatabase.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ShiftRegularizeCutOff" Text="Shift Regularize Cut Off" NavigateUrl="~/ShiftRegularizeCutOff.aspx" Target="contentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="Admin" Text="Admin">
                    <Items>
                        <telerik:RadMenuItem Value="ChangePassword" Text="Change Password" NavigateUrl="~/ChangePassword.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MailSettings" Text="Mail Settings" NavigateUrl="~/MailSettings.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="MemoSettings" Text="Memo Settings" NavigateUrl="~/MemoSettings.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="ReportingManagerReminder" Text="Reporting Manager Reminder" NavigateUrl="~/ReportingManagerReminder.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Roles" Text="Roles" NavigateUrl="~/Roles.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="SystemUsers" Text="System Users" NavigateUrl="~/SystemUsers.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="VendorDetails" Text="Vendor Details" NavigateUrl="~/FooterDetails.aspx" Target="contentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="Help" Text="Help">
                    <Items>
                        <telerik:RadMenuItem Value="AboutUs" Text="About Us" NavigateUrl="~/AboutUs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="AndriodIMEIValidation" Text="Andriod IMEI Validation" />
                        <telerik:RadMenuItem Value="AppChangeLogs" Text="App Change Logs" NavigateUrl="~/AppChangeLogs.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="EditLicenseKey" Text="Edit License Key" NavigateUrl="~/EditLicenseKey.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="Support" Text="Ask For Support" NavigateUrl="~/Support.aspx" Target="contentFrame" />
                        <telerik:RadMenuItem Value="UpdateCompoffBalance" Text="Update Compoff Balance" NavigateUrl="~/UpdateCompoffBalance.aspx" Target="contentFrame" />
                    </Items>
                </telerik:RadMenuItem>
                <telerik:RadMenuItem Value="PunchMonitor" Text="Punch Monitor" NavigateUrl="~/PunchMonitor.aspx" Target="contentFrame" />
            </Items>
        </telerik:RadMenu>
        <telerik:RadToolBar ID="mainToolBar" runat="server">
            <Items>
                <telerik:RadToolBarSplitButton Value="New" Text="New">
                    <Buttons>
                        <telerik:RadToolBarButton Value="Category" Text="Category" NavigateUrl="~/Categories.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="Company" Text="Company" NavigateUrl="~/Companies.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="Department" Text="Department" NavigateUrl="~/Departments.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="LeaveType" Text="Leave Type" />
                        <telerik:RadToolBarButton Value="PublicHolidays" Text="Public Holidays" />
                        <telerik:RadToolBarButton Value="Shift" Text="Shift" NavigateUrl="~/Shifts.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="SystemUsers" Text="System Users" NavigateUrl="~/SystemUsers.aspx" Target="contentFrame" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarSplitButton Value="Assign" Text="Assign">
                    <Buttons>
                        <telerik:RadToolBarButton Value="DepartmentsShift" Text="Departments Shift" NavigateUrl="~/AssignDepartmentShift.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="EmployeesCompOffEntry" Text="Employees Comp Off Entry" />
                        <telerik:RadToolBarButton Value="EmployeesLeaveEntries" Text="Employees Leave Entries" NavigateUrl="~/EmployeesLeaveEntry.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="EmployeesOutDoorEntry" Text="Employees Out Door Entry" />
                        <telerik:RadToolBarButton Value="EmployeesRestrictedHolidayEntry" Text="Employees Restricted Holiday Entry" NavigateUrl="~/EmployeesRestrictedHolidayEntry.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="EmployeesShift" Text="Employees Shift" NavigateUrl="~/AssignEmployeeShift.aspx" Target="contentFrame" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarButton Value="EmployeeDetails" Text="Employee Details" NavigateUrl="~/EditEmployeeDetails.aspx?EmployeeId=0" Target="contentFrame" />
                <telerik:RadToolBarButton Value="EmployeeAttendanceRegister" Text="Employee Attendance Register" />
                <telerik:RadToolBarButton Value="EmployeeAttendanceLogs" Text="Employee Attendance Logs" />
                <telerik:RadToolBarSplitButton Value="DeviceManagement" Text="Device Management">
                    <Buttons>
                        <telerik:RadToolBarButton Value="BiometricsDeviceCommands" Text="Biometrics Device Commands" NavigateUrl="~/BiometricsDeviceCommands.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="DeviceLogs" Text="Device Logs" NavigateUrl="~/EmployeesDeviceLogs.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="Devices" Text="Devices" NavigateUrl="~/Devices.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="UploadUserstoDevice" Text="Upload Usersto Device" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarSplitButton Value="Utilities" Text="Utilities">
                    <Buttons>
                        <telerik:RadToolBarButton Value="ExportEmployeeDetails" Text="Export Employee Details" NavigateUrl="~/ExportEmployeeDetails.aspx?ActionName=ExportEmployeeDetails&amp;Status=Working" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="ExportEmployeeLeaveBalance" Text="Export Employee Leave Balance" NavigateUrl="~/ImportEmployeeLeaveBalance.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="ExportEmployeeOtherDetails" Text="Export Employee Other Details" NavigateUrl="~/ExportEmployeeDetails.aspx?ActionName=ExportEmployeeOtherDetails" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="ImportEmployeeDetails" Text="Import Employee Details" NavigateUrl="~/ImportEmployeeDetails.aspx?ActionName=ImportEmployeeDetails" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="ImportEmployeeLeaveBalance" Text="Import Employee Leave Balance" NavigateUrl="~/ImportEmployeeLeaveBalance.aspx" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="ImportEmployeeOtherDetails" Text="Import Employee Other Details" NavigateUrl="~/ImportEmployeeDetails.aspx?ActionName=ImportEmployeeOtherDetails" Target="contentFrame" />
                        <telerik:RadToolBarButton Value="ParallelDatabaseExport" Text="Parallel Database Export" NavigateUrl="~/ParallelDatabaseExportDetails.aspx" Target="contentFrame" />
                    </Buttons>
                </telerik:RadToolBarSplitButton>
                <telerik:RadToolBarButton Value="MasterSettings" Text="Master Settings" />
                <telerik:RadToolBarButton Value="MemoSettings" Text="Memo Settings" NavigateUrl="~/MemoSettings.aspx" Target="contentFrame" />
                <telerik:RadToolBarButton Value="RecalculateAttendance" Text="Recalculate Attendance" NavigateUrl="~/Reports/RecalculateAttendance.aspx" Target="contentFrame" />
                <telerik:RadToolBarButton Value="Reports" Text="Reports" />
            </Items>
        </telerik:RadToolBar>
        <iframe name="contentFrame" class="content"></iframe>
        <div class="footer"><uc:Footer ID="Footer1" runat="server" /></div>
    </form>
</body>
</html>
