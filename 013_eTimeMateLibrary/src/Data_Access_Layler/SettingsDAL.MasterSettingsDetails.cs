/*
 * Loads the application-wide settings into one MasterDetail object. It runs a select over the
 * MasterSettings table through the inherited eTime_ReturnDataTable, passing the caller's
 * AccountName straight through, and copies columns from the first returned row only. Each column
 * goes through one of a few fixed conversion patterns, and the pattern decides what a database
 * NULL becomes: a numeric default, an empty string, false or true. Columns read near the end sit
 * in a nested try that ignores its failures, while a failure before that block is caught and
 * passed to WriteLog4. Either way the exception is not passed on, and the object is returned
 * filled as far as the reads got.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web.Caching;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Change system setting / configuration
    /// </summary>
    public partial class SettingsDAL : DatabaseGlobal
    {
        #region Get Master Settints Details

        /// <summary>
        /// Get Master Settints Details
        /// </summary>
        /// <returns></returns>
        public MasterDetail GetMasterSettingsDetails(string AccountName = "")
        {
            // Created before the try so it can be returned even when the query or a conversion
            // fails. When no row comes back, the caller gets it with only the values MasterDetail
            // sets itself.
            MasterDetail obj = new MasterDetail();

            try
            {
                // Selects every column, so each column name read below must exist in the result. A
                // missing name makes the DataRow indexer throw ArgumentException, which lands in
                // the outer catch, or is ignored for columns inside the nested try.
                string SqlStr = "select * from MasterSettings";
                // AccountName, empty by default, is handed on unchanged to eTime_ReturnDataTable.
                // If that call returned null, the Rows access below would throw
                // NullReferenceException into the outer catch.
                DataTable dt = eTime_ReturnDataTable(SqlStr, AccountName);
                // Only row 0 is read and any further rows are ignored. An empty table skips every
                // assignment.
                if (dt.Rows.Count > 0)
                {
                    // These first integer reads have no DBNull check. Convert.ToInt16 on DBNull
                    // throws InvalidCastException, so a NULL in IsDeviceCodeSame, IsFixedShift or
                    // IsAutoShift ends the copy and leaves every later field unset.
                    obj.IsDeviceCodeSame = Convert.ToInt16(dt.Rows[0]["IsDeviceCodeSame"]);
                    obj.IsFixedShift = Convert.ToInt16(dt.Rows[0]["IsFixedShift"]);
                    // The same column is read twice, as a number and as a flag. A stored 1 gives
                    // IsFixedShift 1 and IsFixedShiftBool true, and a stored 0 gives 0 and false.
                    // For a numeric column, any nonzero value converts to true.
                    obj.IsFixedShiftBool = Convert.ToBoolean(dt.Rows[0]["IsFixedShift"]);
                    // Times stored with a dot separator are turned into colon form, so 9.30
                    // becomes 9:30. DBNull.ToString yields an empty string, so a NULL time becomes
                    // empty text rather than throwing.
                    obj.ShiftBeginTime = dt.Rows[0]["ShiftBeginTime"].ToString().Replace(".", ":");
                    obj.ShiftEndTime = dt.Rows[0]["ShiftEndTime"].ToString().Replace(".", ":");
                    // These string columns rely on DBNull.ToString returning an empty string, so
                    // NULLs arrive as empty text without an explicit check.
                    obj.AttendanceYearStartOn = dt.Rows[0]["AttendanceYearStartOn"].ToString();
                    obj.PunchBeginDuration = dt.Rows[0]["PunchBeginDuration"].ToString();
                    obj.MinDiffBetweenTwoPunch = dt.Rows[0]["MinDiffBetweenTwoPunch"].ToString();
                    obj.IsAutoShift = Convert.ToInt16(dt.Rows[0]["IsAutoShift"]);
                    obj.LiecenceKey = dt.Rows[0]["LiecenceKey"].ToString();
                    obj.Version = dt.Rows[0]["Version"].ToString();
                    // First use of the pattern most integer columns follow: NULL maps to a fixed
                    // default, here 5, and any other value is converted to Int16. A stored 40000
                    // exceeds the Int16 range and throws OverflowException into the outer catch.
                    obj.RestrictedHolidayLimit = dt.Rows[0]["RestrictedHolidayLimit"] == DBNull.Value ? 5 : Convert.ToInt16(dt.Rows[0]["RestrictedHolidayLimit"]);

                    // Memo subjects, signature and texts are copied as plain strings, and a NULL
                    // becomes empty through DBNull.ToString.
                    obj.MemoAbsentSubject = dt.Rows[0]["MemoAbsentSubject"].ToString();
                    obj.MemoLateEarlySubject = dt.Rows[0]["MemoLateEarlySubject"].ToString();
                    obj.MemoMissedPunchSubject = dt.Rows[0]["MemoMissedPunchSubject"].ToString();
                    obj.MemoSignature = dt.Rows[0]["MemoSignature"].ToString();
                    obj.MemoAbsentText = dt.Rows[0]["MemoAbsentText"].ToString();
                    obj.MemoLateEarlyText = dt.Rows[0]["MemoLateEarlyText"].ToString();
                    obj.MemoMissedPunchText = dt.Rows[0]["MemoMissedPunchText"].ToString();
                    obj.MemoHalfDayForLateEarlySubject = dt.Rows[0]["MemoHalfDayForLateEarlySubject"].ToString();
                    obj.MemoHalfDayForLateEarlyText = dt.Rows[0]["MemoHalfDayForLateEarlyText"].ToString();

                    // A NULL IsAutoBackUp reads as 0, the same as a stored zero, so the result
                    // does not show whether the value was unset or set to off.
                    obj.IsAutoBackUp = dt.Rows[0]["IsAutoBackUp"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsAutoBackUp"]);
                    obj.AutoBackuppath = dt.Rows[0]["AutoBackuppath"].ToString();
                    // Convert.ToString also maps DBNull to an empty string. BackupDays and
                    // LastBackUpDate therefore stay text in whatever form the database gives them,
                    // with no parsing here.
                    obj.BackupDays = Convert.ToString(dt.Rows[0]["BackupDays"]);
                    obj.LastBackUpDate = Convert.ToString(dt.Rows[0]["LastBackUpDate"]);
                    obj.EmployeePhotoRepository = Convert.ToString(dt.Rows[0]["EmployeePhotoRepository"]);
                    obj.EmployeeDocumentRepository = Convert.ToString(dt.Rows[0]["EmployeeDocumentRepository"]);

                    // Boolean pattern with &&: a NULL short-circuits to false before
                    // Convert.ToBoolean runs, so only a stored true or nonzero value turns the
                    // flag on.
                    obj.IsUsePushDataCollectorService = dt.Rows[0]["IsUsePushDataCollectorService"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsUsePushDataCollectorService"]);
                    obj.ODAppliedBeforeDays = dt.Rows[0]["ODAppliedBeforeDays"] == DBNull.Value ? 5 : Convert.ToInt16(dt.Rows[0]["ODAppliedBeforeDays"]);
                    // Each nullable number has its own default: 5 for ODAppliedBeforeDays, 1 for
                    // AttendanceLockOn and 1000 for QuarterDayLeaveDuration. A stored value always
                    // wins over the default.
                    obj.AttendanceLockOn = dt.Rows[0]["AttendanceLockOn"] == DBNull.Value ? 1 : Convert.ToInt16(dt.Rows[0]["AttendanceLockOn"]);
                    obj.QuarterDayLeaveDuration = dt.Rows[0]["QuarterDayLeaveDuration"] == DBNull.Value ? 1000 : Convert.ToInt16(dt.Rows[0]["QuarterDayLeaveDuration"]);
                    // Strings with a keyword default fall back to that keyword rather than empty
                    // text, so a NULL OptionalHolidayType reads as HolidayGroup.
                    obj.OptionalHolidayType = dt.Rows[0]["OptionalHolidayType"] == DBNull.Value ? "HolidayGroup" : Convert.ToString(dt.Rows[0]["OptionalHolidayType"]);
                    obj.AppPhysicalPath = dt.Rows[0]["AppPhysicalPath"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["AppPhysicalPath"]);
                    obj.IsAutoGenerateEmpCode = dt.Rows[0]["IsAutoGenerateEmpCode"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsAutoGenerateEmpCode"]);
                    obj.EmpCodePrefix = dt.Rows[0]["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["EmpCodePrefix"]);
                    obj.Prefix = dt.Rows[0]["Prefix"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["Prefix"]);
                    // Length is kept as a string, and a NULL becomes the text 0 rather than an
                    // empty string.
                    obj.Length = dt.Rows[0]["Length"] == DBNull.Value ? "0" : Convert.ToString(dt.Rows[0]["Length"]);


                    // There are three daily custom report slots and, below, five monthly ones.
                    // Each slot has a name that defaults to empty and a separate show switch that
                    // defaults to 0.
                    obj.DailyCustomizeReport1Name = dt.Rows[0]["DailyCustomizeReport1Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["DailyCustomizeReport1Name"]);
                    obj.DailyCustomizeReport2Name = dt.Rows[0]["DailyCustomizeReport2Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["DailyCustomizeReport2Name"]);
                    obj.DailyCustomizeReport3Name = dt.Rows[0]["DailyCustomizeReport3Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["DailyCustomizeReport3Name"]);


                    obj.MonthlyCustomizeReport1Name = dt.Rows[0]["MonthlyCustomizeReport1Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["MonthlyCustomizeReport1Name"]);
                    obj.MonthlyCustomizeReport2Name = dt.Rows[0]["MonthlyCustomizeReport2Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["MonthlyCustomizeReport2Name"]);
                    obj.MonthlyCustomizeReport3Name = dt.Rows[0]["MonthlyCustomizeReport3Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["MonthlyCustomizeReport3Name"]);


                    // Show switches are kept as Int16 rather than bool, so a stored 2 survives as
                    // 2 instead of being folded into true.
                    obj.IsShowDailyCustomReport1 = dt.Rows[0]["IsShowDailyCustomReport1"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowDailyCustomReport1"]);
                    obj.IsShowDailyCustomReport2 = dt.Rows[0]["IsShowDailyCustomReport2"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowDailyCustomReport2"]);
                    obj.IsShowDailyCustomReport3 = dt.Rows[0]["IsShowDailyCustomReport3"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowDailyCustomReport3"]);


                    obj.IsShowMonthlyCustomReport1 = dt.Rows[0]["IsShowMonthlyCustomReport1"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowMonthlyCustomReport1"]);
                    obj.IsShowMonthlyCustomReport2 = dt.Rows[0]["IsShowMonthlyCustomReport2"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowMonthlyCustomReport2"]);
                    obj.IsShowMonthlyCustomReport3 = dt.Rows[0]["IsShowMonthlyCustomReport3"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowMonthlyCustomReport3"]);

                    // A NULL picks the ShiftBeginTime keyword as the basis.
                    obj.CalcAutoShiftAsPer = dt.Rows[0]["CalcAutoShiftAsPer"] == DBNull.Value ? "ShiftBeginTime" : Convert.ToString(dt.Rows[0]["CalcAutoShiftAsPer"]);
                    // The provision flags use the opposite pattern, with ||: a NULL makes the flag
                    // true and skips the conversion, so a missing value turns the feature on. Only
                    // a stored false or 0 turns it off. This form runs through ProfessionalTax and
                    // returns for IsNewUserInDefault.
                    obj.SMSprovision = dt.Rows[0]["SMSprovision"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["SMSprovision"]);
                    obj.RestrictedHolidayprovision = dt.Rows[0]["RestrictedHolidayprovision"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["RestrictedHolidayprovision"]);
                    obj.CompOffprovision = dt.Rows[0]["CompOffprovision"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["CompOffprovision"]);
                    obj.MultiShift = dt.Rows[0]["MultiShift"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["MultiShift"]);
                    obj.ShiftRoster = dt.Rows[0]["ShiftRoster"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["ShiftRoster"]);
                    obj.LabourWelfarFundProvision = dt.Rows[0]["LabourWelfarFundProvision"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["LabourWelfarFundProvision"]);
                    obj.EmployeeLoan = dt.Rows[0]["EmployeeLoan"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeLoan"]);
                    obj.EmployeeAdvance = dt.Rows[0]["EmployeeAdvance"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeAdvance"]);
                    obj.EmployeeBonus = dt.Rows[0]["EmployeeBonus"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeBonus"]);
                    obj.EmployeeVOLPF = dt.Rows[0]["EmployeeVOLPF"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeVOLPF"]);
                    obj.EmployeeReimbrusment = dt.Rows[0]["EmployeeReimbrusment"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeReimbrusment"]);
                    obj.EmployeeArrear = dt.Rows[0]["EmployeeArrear"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeArrear"]);
                    obj.EmployeeLeaveEncashment = dt.Rows[0]["EmployeeLeaveEncashment"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeLeaveEncashment"]);
                    obj.EmployeeGratuity = dt.Rows[0]["EmployeeGratuity"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["EmployeeGratuity"]);
                    obj.ProfessionalTax = dt.Rows[0]["ProfessionalTax"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["ProfessionalTax"]);
                    // Back to the && form: a NULL here means false, as it does for the two flags
                    // after IsNewUserInDefault.
                    obj.IsDeluserMaAsDeorResi = dt.Rows[0]["IsDeluserMaAsDeorResi"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsDeluserMaAsDeorResi"]);
                    obj.IsNewUserInDefault = dt.Rows[0]["IsNewUserInDefault"] == DBNull.Value || Convert.ToBoolean(dt.Rows[0]["IsNewUserInDefault"]);
                    obj.IsAddUserInDevice = dt.Rows[0]["IsAddUserInDevice"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsAddUserInDevice"]);
                    obj.IsResignEmpNotPFor = dt.Rows[0]["IsResignEmpNotPFor"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsResignEmpNotPFor"]);
                    // NULL falls back to 30.
                    obj.NotPresentDays = dt.Rows[0]["NotPresentDays"] == DBNull.Value ? 30 : Convert.ToInt16(dt.Rows[0]["NotPresentDays"]);
                    obj.CCMailId = dt.Rows[0]["CCMailId"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["CCMailId"]);
                    obj.IsIncludeManagerInCC = dt.Rows[0]["IsIncludeManagerInCC"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsIncludeManagerInCC"]);
                    // NULL falls back to 1.
                    obj.LeaveCreditDay = dt.Rows[0]["LeaveCreditDay"] == DBNull.Value ? 1 : Convert.ToInt16(dt.Rows[0]["LeaveCreditDay"]);
                    obj.CloudCompanyName = dt.Rows[0]["CloudCompanyName"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["CloudCompanyName"]);
                    obj.CloudURL = dt.Rows[0]["CloudURL"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["CloudURL"]);
                    obj.IsGenerateCompanyWise = dt.Rows[0]["IsGenerateCompanyWise"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsGenerateCompanyWise"]);
                    // Every report switch from here down to AdvanceCategory defaults to false on
                    // NULL.
                    obj.WeeklyAttendance = dt.Rows[0]["WeeklyAttendance"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["WeeklyAttendance"]);
                    obj.YearlySummaryReport = dt.Rows[0]["YearlySummaryReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["YearlySummaryReport"]);
                    obj.RestrictedHolidayReport = dt.Rows[0]["RestrictedHolidayReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["RestrictedHolidayReport"]);
                    obj.LeaveEntryReport = dt.Rows[0]["LeaveEntryReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["LeaveEntryReport"]);
                    obj.CompOffEntryReport = dt.Rows[0]["CompOffEntryReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["CompOffEntryReport"]);
                    obj.WeeklyOffHolidayPresentReport = dt.Rows[0]["WeeklyOffHolidayPresentReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["WeeklyOffHolidayPresentReport"]);
                    obj.OutDoorEntryReport = dt.Rows[0]["OutDoorEntryReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["OutDoorEntryReport"]);
                    obj.LeaveSummaryReport = dt.Rows[0]["LeaveSummaryReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["LeaveSummaryReport"]);
                    obj.GenerateMemo = dt.Rows[0]["GenerateMemo"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["GenerateMemo"]);
                    obj.RandomCheckReport = dt.Rows[0]["RandomCheckReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["RandomCheckReport"]);
                    obj.FlatFileFormat = dt.Rows[0]["FlatFileFormat"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["FlatFileFormat"]);
                    obj.AbnormalityReport = dt.Rows[0]["AbnormalityReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["AbnormalityReport"]);
                    obj.EmployeeDetailsReport = dt.Rows[0]["EmployeeDetailsReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["EmployeeDetailsReport"]);
                    obj.CustomizeReport = dt.Rows[0]["CustomizeReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["CustomizeReport"]);
                    obj.ExportToExcel = dt.Rows[0]["ExportToExcel"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["ExportToExcel"]);
                    obj.AdvanceCategory = dt.Rows[0]["AdvanceCategory"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["AdvanceCategory"]);
                    // The explicit DBNull test gives empty text for NULL. A non-NULL value is
                    // copied with its own ToString.
                    obj.MemoAllEmpSubject = dt.Rows[0]["MemoAllEmpSubject"] == DBNull.Value ? "" : dt.Rows[0]["MemoAllEmpSubject"].ToString();
                    obj.MemoAllEmpText = dt.Rows[0]["MemoAllEmpText"] == DBNull.Value ? "" : dt.Rows[0]["MemoAllEmpText"].ToString();
                    obj.MemoAllEmpSignature = dt.Rows[0]["MemoAllEmpSignature"] == DBNull.Value ? "" : dt.Rows[0]["MemoAllEmpSignature"].ToString();
                    // APIKey and MailApprovalURL are copied exactly as stored, and nothing here
                    // checks their format.
                    obj.APIKey = dt.Rows[0]["APIKey"] == DBNull.Value ? "" : dt.Rows[0]["APIKey"].ToString();
                    obj.MailApprovalURL = dt.Rows[0]["MailApprovalURL"] == DBNull.Value ? "" : dt.Rows[0]["MailApprovalURL"].ToString();
                    // Unlike most switches, IsShowPayroll and IsAttRegulFutureDays default to 1
                    // when NULL.
                    obj.IsShowPayroll = dt.Rows[0]["IsShowPayroll"] == DBNull.Value ? 1 : Convert.ToInt16(dt.Rows[0]["IsShowPayroll"]);
                    obj.HeadCompanyName = dt.Rows[0]["HeadCompanyName"] == DBNull.Value ? "" : dt.Rows[0]["HeadCompanyName"].ToString();
                    obj.IsAttRegulFutureDays = dt.Rows[0]["IsAttRegulFutureDays"] == DBNull.Value ? 1 : Convert.ToInt16(dt.Rows[0]["IsAttRegulFutureDays"]);
                    // A NULL DeviceType falls back to a fixed device type name rather than empty
                    // text.
                    obj.DeviceType = dt.Rows[0]["DeviceType"] == DBNull.Value ? "Smart3" : dt.Rows[0]["DeviceType"].ToString();
                    obj.WorkCode = dt.Rows[0]["WorkCode"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["WorkCode"]);
                    obj.HolidayGroup = dt.Rows[0]["HolidayGroup"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["HolidayGroup"]);


                    // This group of feature flags, down to ClassifiedAggreate, defaults to false
                    // on NULL.
                    obj.EmployeeLeaveManualEntry = dt.Rows[0]["EmployeeLeaveManualEntry"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["EmployeeLeaveManualEntry"]);
                    obj.CarryForwardEmployeeLeave = dt.Rows[0]["CarryForwardEmployeeLeave"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["CarryForwardEmployeeLeave"]);
                    obj.DeviceLogsWithAttPhoto = dt.Rows[0]["DeviceLogsWithAttPhoto"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["DeviceLogsWithAttPhoto"]);
                    obj.EmployeeAnnualLeaveAccrual = dt.Rows[0]["EmployeeAnnualLeaveAccrual"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["EmployeeAnnualLeaveAccrual"]);
                    obj.OverrideLeaveBalance = dt.Rows[0]["OverrideLeaveBalance"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["OverrideLeaveBalance"]);
                    obj.CustomHeaderText = dt.Rows[0]["CustomHeaderText"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["CustomHeaderText"]);
                    obj.ReminderForReportingManager = dt.Rows[0]["ReminderForReportingManager"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["ReminderForReportingManager"]);
                    obj.GraphicReport = dt.Rows[0]["GraphicReport"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["GraphicReport"]);

                    obj.DeviceLogReportMatrix = dt.Rows[0]["DeviceLogReportMatrix"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["DeviceLogReportMatrix"]);
                    obj.DailyCustomize = dt.Rows[0]["DailyCustomize"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["DailyCustomize"]);
                    obj.ClassifiedAggreate = dt.Rows[0]["ClassifiedAggreate"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["ClassifiedAggreate"]);


                    // The fourth and fifth monthly slots follow the same rules as the first three:
                    // show switch 0 and name empty when NULL.
                    obj.IsShowMonthlyCustomReport4 = dt.Rows[0]["IsShowMonthlyCustomReport4"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowMonthlyCustomReport4"]);
                    obj.IsShowMonthlyCustomReport5 = dt.Rows[0]["IsShowMonthlyCustomReport5"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsShowMonthlyCustomReport5"]);


                    obj.MonthlyCustomizeReport4Name = dt.Rows[0]["MonthlyCustomizeReport4Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["MonthlyCustomizeReport4Name"]);
                    obj.MonthlyCustomizeReport5Name = dt.Rows[0]["MonthlyCustomizeReport5Name"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["MonthlyCustomizeReport5Name"]);

                    // Device and mobile validation flags: each is false unless the column holds
                    // true or a nonzero number.
                    obj.IsAddUserInDeviceByLocation = dt.Rows[0]["IsAddUserInDeviceByLocation"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsAddUserInDeviceByLocation"]);
                    obj.IsClockInClockOutAutoApproved = dt.Rows[0]["IsClockInClockOutAutoApproved"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsClockInClockOutAutoApproved"]);
                    obj.IsRejectBlankLocation = dt.Rows[0]["IsRejectBlankLocation"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsRejectBlankLocation"]);
                    obj.IsValidateIMEI = dt.Rows[0]["IsValidateIMEI"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsValidateIMEI"]);
                    obj.IsValidateLoginName = dt.Rows[0]["IsValidateLoginName"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsValidateLoginName"]);

                    obj.IsMasterClient = dt.Rows[0]["IsMasterClient"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsMasterClient"]);
                    obj.IsSDNameInPRecords = dt.Rows[0]["IsSDNameInPRecords"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSDNameInPRecords"]);
                    obj.IsUploadDBFrmCmd = dt.Rows[0]["IsUploadDBFrmCmd"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsUploadDBFrmCmd"]);
                    obj.IsValidateWoHoExists = dt.Rows[0]["IsValidateWoHoExists"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsValidateWoHoExists"]);
                    obj.IsShowSupervisor = dt.Rows[0]["IsShowSupervisor"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowSupervisor"]);
                    obj.IsShowBckandClrLogRecord = dt.Rows[0]["IsShowBckandClrLogRecord"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowBckandClrLogRecord"]);
                    obj.IsShowRestoreLogRecords = dt.Rows[0]["IsShowRestoreLogRecords"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowRestoreLogRecords"]);

                    obj.IsAutoCreditLeave = dt.Rows[0]["IsAutoCreditLeave"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsAutoCreditLeave"]);
                    // IsAutoRejectLeave and IsSetStatusAsP1P2 are Int16 and default to 0, so
                    // values other than 0 and 1 pass through unchanged.
                    obj.IsAutoRejectLeave = dt.Rows[0]["IsAutoRejectLeave"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsAutoRejectLeave"]);
                    obj.IsSetStatusAsP1P2 = dt.Rows[0]["IsSetStatusAsP1P2"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsSetStatusAsP1P2"]);

                    // These integer switches default to 0. A value above 32767 throws
                    // OverflowException and stops the remaining reads.
                    obj.IsNotCreateDefaultEmployee = dt.Rows[0]["IsNotCreateDefaultEmployee"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsNotCreateDefaultEmployee"]);
                    obj.IsValidateUIDNo = dt.Rows[0]["IsValidateUIDNo"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsValidateUIDNo"]);
                    obj.IsValidatePANNo = dt.Rows[0]["IsValidatePANNo"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsValidatePANNo"]);
                    obj.IsCheckDBLicenseOnly = dt.Rows[0]["IsCheckDBLicenseOnly"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsCheckDBLicenseOnly"]);
                    obj.IsConvertToHex = dt.Rows[0]["IsConvertToHex"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsConvertToHex"]);

                    obj.EmployeePhotoRepositoryESS = dt.Rows[0]["EmployeePhotoRepositoryESS"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["EmployeePhotoRepositoryESS"]);
                    obj.DeleteFromAllMachine = dt.Rows[0]["DeleteFromAllMachine"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["DeleteFromAllMachine"]);
                    obj.IsRemarksApplicable = dt.Rows[0]["IsRemarksApplicable"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsRemarksApplicable"]);
                    obj.IsSyncBWDeviceGrpBy = dt.Rows[0]["IsSyncBWDeviceGrpBy"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSyncBWDeviceGrpBy"]);


                    // PostLeaveDays defaults to 0 when NULL.
                    obj.PostLeaveDays = dt.Rows[0]["PostLeaveDays"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["PostLeaveDays"]);
                    obj.IsValidateGeoFencing = dt.Rows[0]["IsValidateGeoFencing"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsValidateGeoFencing"]);

                    obj.IsRejectBlankSelfie = dt.Rows[0]["IsRejectBlankSelfie"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsRejectBlankSelfie"]);
                    obj.AdvanceHoursLeave = dt.Rows[0]["AdvanceHoursLeave"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["AdvanceHoursLeave"]);
                    // PostLeaveDays is assigned again from the same column with the same rule, so
                    // it keeps the value from the earlier read.
                    obj.PostLeaveDays = dt.Rows[0]["PostLeaveDays"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["PostLeaveDays"]);

                    
                    // NULL reads as 0.
                    obj.IsWorkerProcess = dt.Rows[0]["IsWorkerProcess"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsWorkerProcess"]);


                    // This is the only negative default here: a NULL time zone id becomes -1, so
                    // it stays distinguishable from a stored 0.
                    obj.ClutureTimeZoneId = dt.Rows[0]["ClutureTimeZoneId"] == DBNull.Value ? -1 : Convert.ToInt16(dt.Rows[0]["ClutureTimeZoneId"]);
                    obj.IsSaveAttendancePhoto = dt.Rows[0]["IsSaveAttendancePhoto"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSaveAttendancePhoto"]);
                    obj.IsSaveUnauthorizeLogs = dt.Rows[0]["IsSaveUnauthorizeLogs"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSaveUnauthorizeLogs"]);
                    obj.IsSaveLivePunchOnly = dt.Rows[0]["IsSaveLivePunchOnly"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSaveLivePunchOnly"]);
                    obj.IsSaveAntiPassLog = dt.Rows[0]["IsSaveAntiPassLog"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSaveAntiPassLog"]);

                    obj.IsCustomerAutoApproval = dt.Rows[0]["IsCustomerAutoApproval"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsCustomerAutoApproval"]);
                    // TrackingDuration defaults to 0 and, as an Int16, throws on stored values
                    // above 32767.
                    obj.TrackingDuration = dt.Rows[0]["TrackingDuration"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["TrackingDuration"]);
                    obj.SpeedFaceComKey = dt.Rows[0]["SpeedFaceComKey"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["SpeedFaceComKey"]);

                    // The recalculation interval and the back-days count both default to 0, and
                    // IsAutoRecalculateAttendance is false when NULL.
                    obj.AutoRecalculateAttendanceInterval = dt.Rows[0]["AutoRecalculateAttendanceInterval"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["AutoRecalculateAttendanceInterval"]);
                    obj.IsAutoRecalculateAttendance = dt.Rows[0]["IsAutoRecalculateAttendance"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsAutoRecalculateAttendance"]);

                    obj.BackDaysRecalculation = dt.Rows[0]["BackDaysRecalculation"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["BackDaysRecalculation"]);

                    // The device status mail interval defaults to 0, and its on/off switch is
                    // false when NULL.
                    obj.DeviceStatusOnMailInterval = dt.Rows[0]["DeviceStatusOnMailInterval"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["DeviceStatusOnMailInterval"]);
                    obj.IsSendDeviceStatusOnMail = dt.Rows[0]["IsSendDeviceStatusOnMail"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSendDeviceStatusOnMail"]);
                    // IsCheckEmployeeBlow18 and IsvisitsAutoApproval are Int16 switches defaulting
                    // to 0.
                    obj.IsCheckEmployeeBlow18 = dt.Rows[0]["IsCheckEmployeeBlow18"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsCheckEmployeeBlow18"]);

                    obj.IsvisitsAutoApproval = dt.Rows[0]["IsvisitsAutoApproval"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsvisitsAutoApproval"]);
                    
                    // Reads inside this nested try fail quietly. The empty catch swallows any
                    // exception, such as a missing column. Fields after the failing line keep
                    // whatever MasterDetail gave them, while every field read before this block is
                    // already set. Nothing is logged for failures here.
                    try
                    {
                        // The number-validation checks are Int16 switches defaulting to 0.
                        obj.IsValidateUANNo = dt.Rows[0]["IsValidateUANNo"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsValidateUANNo"]);
                        obj.IsValidatePFNO = dt.Rows[0]["IsValidatePFNO"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsValidatePFNO"]);
                        obj.IsValidateESINO = dt.Rows[0]["IsValidateESINO"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsValidateESINO"]);
                        obj.IsShowComplianceFreeOption = dt.Rows[0]["IsShowComplianceFreeOption"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowComplianceFreeOption"]);

                        // The time zone name is read separately from the id set earlier, and the
                        // two are not checked against each other here.
                        obj.ClutureTimeZoneName = dt.Rows[0]["ClutureTimeZoneName"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["ClutureTimeZoneName"]);

                        obj.OnBoardingTemplate = dt.Rows[0]["OnBoardingTemplate"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["OnBoardingTemplate"]);

                        obj.IsCheckTransferPromotion = dt.Rows[0]["IsCheckTransferPromotion"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsCheckTransferPromotion"]);
                        
                        // IsStrongPasswordPolicy is false on NULL and PasswordAge is 0.
                        obj.IsStrongPasswordPolicy = dt.Rows[0]["IsStrongPasswordPolicy"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsStrongPasswordPolicy"]);
                        obj.PasswordAge = dt.Rows[0]["PasswordAge"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["PasswordAge"]);
                       
                        // Notification texts default to empty. Their times below get the same
                        // dot-to-colon rewrite as the shift times, so 18.00 becomes 18:00.
                        obj.PushNotification1 = dt.Rows[0]["PushNotification1"] == DBNull.Value ? "" : dt.Rows[0]["PushNotification1"].ToString();
                        obj.PushNotification2 = dt.Rows[0]["PushNotification2"] == DBNull.Value ? "" : dt.Rows[0]["PushNotification2"].ToString();
                        // No DBNull test is needed, since ToString on DBNull yields an empty
                        // string and Replace leaves it empty.
                        obj.PushNotification1Time = dt.Rows[0]["PushNotification1Time"].ToString().Replace(".", ":");
                        obj.PushNotification2Time = dt.Rows[0]["PushNotification2Time"].ToString().Replace(".", ":");

                        obj.IsIncludeWOAInAbsent = dt.Rows[0]["IsIncludeWOAInAbsent"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsIncludeWOAInAbsent"]);

                        obj.IsShowRestAPIColumn = dt.Rows[0]["IsShowRestAPIColumn"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowRestAPIColumn"]);

                        obj.IsSingleDataFP = dt.Rows[0]["IsSingleDataFP"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["IsSingleDataFP"]);
                        obj.IsShowLatitudeLongitudeColumn = dt.Rows[0]["IsShowLatitudeLongitudeColumn"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowLatitudeLongitudeColumn"]);
                        obj.IsShowMatchingLivenessColumn = dt.Rows[0]["IsShowMatchingLivenessColumn"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowMatchingLivenessColumn"]);

                        // Both attendance regularisation counts default to 0 when NULL.
                        obj.GPAttReg = dt.Rows[0]["GPAttReg"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["GPAttReg"]);
                        obj.AllowedAttRegInMonth = dt.Rows[0]["AllowedAttRegInMonth"] == DBNull.Value ? 0 : Convert.ToInt16(dt.Rows[0]["AllowedAttRegInMonth"]);



                        // Version is assigned again here, with NULL mapped to empty text. This
                        // replaces the value read near the top, unless a line earlier in this
                        // block threw, in which case the first read stays.
                        obj.Version = dt.Rows[0]["Version"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["Version"]);
                        obj.ESSVersion = dt.Rows[0]["ESSVersion"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["ESSVersion"]);
                        // The directory path is copied as text and is empty when NULL.
                        obj.PayrollWebPhysicalDirectory = dt.Rows[0]["PayrollWebPhysicalDirectory"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["PayrollWebPhysicalDirectory"]);

                        // Column and location flags, all false on NULL.
                        obj.IsShowGeoDistanceColumn = dt.Rows[0]["IsShowGeoDistanceColumn"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsShowGeoDistanceColumn"]);
                        obj.IsSyncOfflinePunch = dt.Rows[0]["IsSyncOfflinePunch"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSyncOfflinePunch"]);
                        obj.IsHighPreciseLocation = dt.Rows[0]["IsHighPreciseLocation"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsHighPreciseLocation"]);
                        obj.IsSendPushNotificatoToManager = dt.Rows[0]["IsSendPushNotificatoToManager"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsSendPushNotificatoToManager"]);
                        
                    }
                    catch (Exception)
                    {
                    }
                }

                // Reached only when no exception escaped the reads. An exception above jumps
                // straight to the catch and this line is skipped.
                dt.Dispose();
            }
            catch (Exception ex)
            {
                // Only the exception message is passed to WriteLog4. The stack trace is not
                // included, and the exception is not rethrown.
                this.WriteLog4(ex.Message);
            }
            // Returned after the try whether or not the load succeeded. The result alone does not
            // show the caller whether every field was read.
            return obj;
        }

        #endregion
    }
}
