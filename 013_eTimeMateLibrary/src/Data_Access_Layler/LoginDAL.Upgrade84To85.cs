using System;
using System.Data.OleDb;
using System.Security.Cryptography;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        #region OfficeSuite 8.4 Changes
        /// <summary>
        /// Performs the upgrade only when objMasterDetail.Version contains the 8.4 marker, and
        /// returns an empty string on every path, so callers learn whether it ran only from
        /// objMasterDetail.Version. Version is read before any SQL runs, so a null objMasterDetail
        /// or a null Version throws at once. Exceptions from steps that no local try wraps are not
        /// caught here and leave the method with Version unchanged. These are the Permissions
        /// checks in the Access and SQL Server branches, the reporting-manager migration and the
        /// final stamp.
        /// </summary>
        private string OfficueSuite84to85(ref MasterDetail objMasterDetail)
        {
            // One buffer is reused for every statement. Each assignment replaces the previous SQL,
            // so after an empty catch has swallowed an error, str still holds the statement that
            // failed until the next assignment overwrites it.
            string str = "";
            // This is a substring test, not equality: "Smart Office Suite 8.4" and "Smart Office
            // Suite 8.45" both pass. Once this method writes "Smart Office Suite 8.5", the test
            // fails, so a second call with the same MasterDetail changes nothing. Any version text
            // without the marker skips straight to the empty-string return.
            if (objMasterDetail.Version.Contains("Smart Office Suite 8.4"))
            {
                // The comparison is exact and case-sensitive. "MS Access" selects the script that
                // uses memo, Text(n), AUTOINCREMENT and float or Double types. A value such as "ms
                // access" matches none of the three branches, so no schema change is made, yet the
                // migration call and the version stamp after the branches still run.
                if (DatabaseType == "MS Access")
                {
                    #region 8.45 Alter Table queries
                    // Both SMSSettings ALTERs share this try. If LateByText already exists, the
                    // first statement throws and EarlyByText is not attempted in this call. Keep
                    // new steps out of this group unless they should depend on both columns being
                    // freshly added.
                    try
                    {
                        // memo is the Access long-text type, so the late and early SMS templates
                        // are not capped at the 255 characters that an Access Text(n) column
                        // allows.
                        str = "alter table SMSSettings Add LateByText memo";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table SMSSettings Add EarlyByText memo";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    // This step goes through eTime_ExecuteNonQueryWithTryCatch on its own instead
                    // of joining a local try group, so its outcome does not decide whether the
                    // MasterSettings memo group below is attempted.
                    str = "alter table Categories Add IsForwardContiLateNextMonth int";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    #endregion
                    #region 8.4 Alter Table queries
                    // Adds four memo columns to MasterSettings and fills them with default
                    // wording. The four ALTERs run first, and any one that throws, for example
                    // because the column is already there, stops the rest of the group, including
                    // every UPDATE that follows.
                    try
                    {
                        str = "alter table MasterSettings Add MemoLateSubject memo";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MasterSettings Add MemoLateText memo";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MasterSettings Add MemoEarlySubject memo";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MasterSettings Add MemoEarlyText memo";
                        eTime_ExecuteNonQuery(str, "");
                        // These UPDATEs have no WHERE, so every MasterSettings row gets the
                        // default subject and text. They run only after all four ALTERs in this
                        // try have succeeded, so on a database that already has the columns, the
                        // first ALTER throws and any memo text edited since is left as it is.
                        str = "Update MasterSettings Set MemoLateSubject='LATE-COMING NOTICE/MEMO.' ";
                        eTime_ExecuteNonQuery(str, "");
                        // The default body is one SQL string literal. A single quote inside the
                        // wording would end the literal, so any apostrophe added to it must be
                        // doubled ('') for the UPDATE to parse.
                        str = "Update MasterSettings Set MemoLateText='It has been observed from the Attendance Record that you were  Coming Late from the duty unauthorisedly i.e. without permission on below said attendance date. Please give an explanation to the Authorised person immediately.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoEarlySubject='EARLY-GOING NOTICE/MEMO.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoEarlyText='It has been observed from the Attendance Record that you were Going Early from the duty unauthorisedly i.e. without permission on below said attendance date. Please give an explanation to the Authorised person immediately.' ";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // AUTOINCREMENT with Not Null Primary key lets Access number each
                    // reporting-manager row itself, so inserts name only EmployeeId and
                    // ReportingManagerId. The table is created in every branch before the
                    // EmployeeDAL migration that runs after the branches.
                    str = "create table EmployeeReportingManagers(EmployeeReportingManagerId   AUTOINCREMENT Not Null Primary key,EmployeeId int, ReportingManagerId int)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    #endregion

                    #region 8.5 Changes
                    // Creating the table and inserting its 24 seed screen names share one try. On
                    // a fresh database the table is created and every screen gets IsVisible 1. If
                    // the table already exists, CREATE throws and no insert runs, so a rerun adds
                    // no duplicates. If an insert fails partway, the screens after it stay
                    // unseeded.
                    try
                    {
                        // ScreenName Text(100) holds the screen key that the seed rows below
                        // write, and IsVisible is an int flag, set to 1 for every seeded screen.
                        str = "create table VisibleInvisibleOpESS(VisibleInvisibleOpESSId   AUTOINCREMENT Not Null Primary key,ScreenName Text(100), IsVisible int)";
                        eTime_ExecuteNonQuery(str, "");
                        // Uses INSERT ... SELECT with literal values. The id column is left out
                        // because AUTOINCREMENT fills it, giving 1, 2, 3 and so on in the order of
                        // these statements on a new table.
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyLeave',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyCompOffGrant',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyCompOff',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeLeaveEntries',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CancelEmployeeLeaveEntries',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeLeaveSummary',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeLeaveCreditHistory',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeDocumentManager',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyEmployeeLeave',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyOutDoor',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeOutDoorEntries',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CancelEmployeeOutDoorEntries',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'PublicHolidayList',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyAttendanceRegularization',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'AttendanceInfo',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'SwipeDetails',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'AssignDelegate',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeAttendanceDetails',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeWeeklyAttendance',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeDeviceLogs',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeOutDoorEntries',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeLeaveEntries',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeCompOffAccrual',1";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsPendingApprovals',1";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }


                    // These two screens use an existence check instead of depending on the CREATE
                    // above, so they also reach databases whose VisibleInvisibleOpESS table was
                    // created earlier without them. Both checks share this try, so a failure on
                    // the first skips the second.
                    try
                    {
                        // "select 1 ... where" yields 1 when the screen row exists and no row when
                        // it is absent. An eTime_ExecuteScalarInt result of 0 is what triggers the
                        // insert.
                        str = "select 1 from VisibleInvisibleOpESS where ScreenName='ShowCompanyDirectory'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ShowCompanyDirectory',1";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        str = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowPayroll'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'IsShowPayroll',1";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }
                    #endregion

                    #region 8.6 Changes
                    // Each CREATE TABLE below has its own try, so an existing table throws only
                    // inside its own block and the next block still runs.
                    try
                    {
                        // Stores the overtime breakdown per employee and salary month: gross, CTC,
                        // the two OT totals, the hourly rate and the overall OT amount.
                        // FinalExpression holds up to 220 characters of text.
                        str = "create table Proll_EmployeeOTBreakups (EmployeeId int , SalaryMonthYear DateTime, GrossSalary float, CTC float,TotalOT1 float,TotalOT2 float,OTRatePerHour float, TotalOTRate float,FinalExpression Text(220))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds two text columns in one ALTER. Because it runs after the CREATE
                        // above, on a new database it extends the table that was just made.
                        str = "alter table Proll_EmployeeOTBreakups Add OT1Str Text(50),OT2Str Text(50) ";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds a per-employee, per-financial-year IsRelesedLock flag table with
                        // plain int columns and no key.
                        str = "create table Proll_ITDeclarationIsRelesedLock (EmployeeId int , FinancialYear int, IsRelesedLock int)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds SerialNumber and DeviceFName to ParallelDatabaseExportDetails in
                        // one statement, in a try of its own so that an existing column affects
                        // nothing else.
                        str = "alter table ParallelDatabaseExportDetails Add SerialNumber Text(100),DeviceFName Text(100)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds the late-by SMS scheduling columns to DataCollectorService: an int
                        // switch, the DateTime of the last run, and the scheduled time kept as
                        // Text(50).
                        str = "alter table DataCollectorService Add SendSMSIsLateBy int,SendSMSLateLastRun DateTime,SendSMSLateByScheduledTime Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds a DisplayName of up to 100 characters to MailDetails.
                        str = "alter table MailDetails Add DisplayName Text(100)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds an ApplicableSession text column to AttendanceLogs.
                        str = "alter table AttendanceLogs Add ApplicableSession Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // The order inside this try matters. If RepairMaintainceCharge already
                        // exists, this ALTER throws, and the isConsiderasmastercoinpayslip column
                        // and its default are not touched by this group.
                        str = "alter table PRoll_EmployeeLetOutHouseProperty Add RepairMaintainceCharge Double";
                        eTime_ExecuteNonQuery(str, "");

                        str = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(str, "");
                        // There is no WHERE, so every PRoll_MasterCompany row gets 1. Within this
                        // group the update is reached only when both ALTERs before it succeeded.
                        str = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds two Double amount columns in one ALTER. If they already exist, the
                        // defaults and the flag steps in this try are skipped.
                        str = "alter table PRoll_MasterCompany Add MaxLossOnPropertyAmount Double,Max80EEAmount Double";
                        eTime_ExecuteNonQuery(str, "");

                        // Writes the same defaults into every company row: MaxLossOnPropertyAmount
                        // 200000 and Max80EEAmount 50000. It runs only in the call that added the
                        // columns, so values changed later are kept on rerun.
                        str = "Update PRoll_MasterCompany set MaxLossOnPropertyAmount =200000,Max80EEAmount =50000";
                        eTime_ExecuteNonQuery(str, "");

                        // Here the flag column and its default of 1 are attempted only after the
                        // two amount columns were added and filled in the same call.
                        str = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // One try wraps four guarded groups of PRoll_TDSExemption seed rows, at most
                    // 16 inserts in all. Each group checks only its first ExemptionName, so if
                    // that name exists the whole group is skipped, even rows with other names. Any
                    // exception ends the try, and the groups after it are not attempted in this
                    // call.
                    try
                    {
                        // The guard looks for the preventive-care name only. The
                        // very-senior-citizen rows inserted in this same block are added or
                        // skipped together with it.
                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80D - Preventive Health Care for Dependant Parents'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            // Values map to the column list in order: separate limit 5000.00,
                            // ExemptionCategory text, ExcelExemptionCategory key,
                            // MaxExemptionLimit 60000, EffectiveFinancialYear, DeductionPercentage
                            // 0, MaxExemptionOfGross 0, Description. Each exemption is written
                            // once per EffectiveFinancialYear.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Preventive Health Care for Dependant Parents', " +
                            "5000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_PreventiveHealthCareDependantParents', " +
                            "60000, " +
                            "2016, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            // This insert is identical to the one above except for
                            // EffectiveFinancialYear, so the exemption exists for both seeded
                            // years.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Preventive Health Care for Dependant Parents', " +
                            "5000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_PreventiveHealthCareDependantParents', " +
                            "60000, " +
                            "2017, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            // Keeps the same ExemptionCategory and the 60000 MaxExemptionLimit as
                            // the preventive rows, but carries 30000.00 as its own separate limit
                            // and a different ExcelExemptionCategory key.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Medical Bills - Very Senior Citizen', " +
                            "30000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_MedicalBillsVerySeniorCitizen', " +
                            "60000, " +
                            "2016, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Medical Bills - Very Senior Citizen', " +
                            "30000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_MedicalBillsVerySeniorCitizen', " +
                            "60000, " +
                            "2017, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        // The political-party donation rows are guarded by their own name, so they
                        // are added even when the 80D group above was skipped.
                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80GGC-Donation to Political Parties'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            // Writes 99999999.00 into both SeprateExemptionLimit and
                            // MaxExemptionLimit, with DeductionPercentage 0 and
                            // MaxExemptionOfGross 0, under category 'J.Donation to Political
                            // Parties'.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80GGC-Donation to Political Parties', " +
                            "  99999999.00, " +
                            "  'J.Donation to Political Parties', " +
                            "  '80GGC', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80GGC-Donation to Political Parties', " +
                            "  99999999.00, " +
                            "  'J.Donation to Political Parties', " +
                            "  '80GGC', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        // Checks for the 80DDB name before inserting that exemption for both
                        // years.
                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80DDB - Expense for Medical Treatment'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            // Uses 60000.00 for both the separate and the maximum limit, with zero
                            // percentage fields, under category 'I. Expense for Medical
                            // Treatment'.
                            str = "INSERT INTO PRoll_TDSExemption" +
                             "  (" +
                             "  ExemptionName, " +
                             "  SeprateExemptionLimit, " +
                             "  ExemptionCategory, " +
                             "  ExcelExemptionCategory, " +
                             "  MaxExemptionLimit, " +
                             "  EffectiveFinancialYear, " +
                             "  DeductionPercentage, " +
                             "  MaxExemptionOfGross, " +
                             "  Description " +
                             "  ) " +
                             "SELECT " +
                             "  '80DDB - Expense for Medical Treatment', " +
                             "  60000.00, " +
                             "  'I. Expense for Medical Treatment', " +
                             "  '80DDB', " +
                             "  60000.00, " +
                             "  2016, " +
                             "  0, " +
                             "  0, " +
                             "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                             "  (" +
                             "  ExemptionName, " +
                             "  SeprateExemptionLimit, " +
                             "  ExemptionCategory, " +
                             "  ExcelExemptionCategory, " +
                             "  MaxExemptionLimit, " +
                             "  EffectiveFinancialYear, " +
                             "  DeductionPercentage, " +
                             "  MaxExemptionOfGross, " +
                             "  Description " +
                             "  ) " +
                             "SELECT " +
                             "  '80DDB - Expense for Medical Treatment', " +
                             "  60000.00, " +
                             "  'I. Expense for Medical Treatment', " +
                            "  '80DDB', " +
                             "  60000.00, " +
                             "  2017, " +
                             "  0, " +
                             "  0, " +
                             "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        // The guard checks only the "100% deduction without any qualifying limit"
                        // name. The block then inserts four 80G variants for two years each, eight
                        // rows, so an existing first row keeps all eight from being added.
                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80G-Donations with 100% deduction without any qualifying limit'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            // The first 80G variant has DeductionPercentage 0 and
                            // MaxExemptionOfGross 0. The other variants below differ mainly in
                            // these two columns and in their ExcelExemptionCategory key.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 100% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 100% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            // The 50% variant without a qualifying limit: DeductionPercentage 50,
                            // MaxExemptionOfGross 0.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 50% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  50, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 50% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  50, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            // The 100% variant subject to a limit: DeductionPercentage 100,
                            // MaxExemptionOfGross 10.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-100% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  100, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-100% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  100, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            // The 50% variant subject to a limit: DeductionPercentage 50,
                            // MaxExemptionOfGross 10. It completes the pairs (0,0), (50,0),
                            // (100,10) and (50,10) across the four 80G variants.
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-50% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  50, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-50% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  50, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }
                    #endregion

                    #region 8.5 Changes
                    // Three CREATEs and two seed inserts share this try, in this order. If
                    // EmpLeaveEncashRequest already exists, PartnerDetails and LMSUserLogin are
                    // neither created nor seeded here. If only PartnerDetails exists, LMSUserLogin
                    // is skipped. The seed rows follow their CREATEs, so each table gets exactly
                    // one row when it is new.
                    try
                    {
                        // In this branch EmpLeaveEncashRequestId is a plain int, so any insert
                        // must supply the id itself. The SQL Server branch declares the same
                        // column IDENTITY(1,1).
                        str = "create table EmpLeaveEncashRequest(EmpLeaveEncashRequestId int ,LeaveTypeId int,EmployeeId int,LeaveYear int,LeaveEncash float,AppliedDate DateTime,ApprovedDeclineDate DateTime,EmployeeRemarks Text(200),ManagerRemarks Text(200),ApplicationStatus Text(200))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "create table PartnerDetails(PartnerName Text(150),PartnerEmailId Text(150),PartnerAddress Text(150),PartnerWebSite Text(150))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "create table LMSUserLogin(UserName Text(50),LMSPassword Text(50),FirstTimeLogin DateTime)";
                        eTime_ExecuteNonQuery(str, "");
                        // Seeds a single PartnerDetails row in which all four columns hold empty
                        // strings.
                        str = "insert into PartnerDetails(PartnerName,PartnerEmailId,PartnerAddress,PartnerWebSite) values('','','','')";
                        eTime_ExecuteNonQuery(str, "");
                        // Seeds one LMSUserLogin row with empty user name and password. The
                        // FirstTimeLogin string literal is converted to a date by Access.
                        str = "insert into LMSUserLogin(UserName,LMSPassword,FirstTimeLogin) values('','','1900-01-01')";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // Adds the bank AccountHolder and IFSCCode columns to Employees in one ALTER,
                    // isolated in its own try.
                    try
                    {
                        str = "alter table Employees Add AccountHolder Text(50), IFSCCode Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    try
                    {
                        // Adds HourMins as text to PRoll_EmployeeActualPresentDays.
                        str = "alter table PRoll_EmployeeActualPresentDays Add HourMins Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    try
                    {
                        // AccountNo and IsOneTimeTaxapplicable go into separate trys, so an
                        // existing AccountNo column does not block the tax flag.
                        str = "alter table PRoll_MasterCompany Add AccountNo Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    try
                    {
                        // Adds an int flag to PRoll_MasterCompany. No default is written, so
                        // existing company rows keep a null value here.
                        str = "alter table PRoll_MasterCompany Add  IsOneTimeTaxapplicable int";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    #endregion

                    #region Access and SQL Changes
                    // Adds attendance and approval status text columns plus an IsApproved int to
                    // PreserveEmployeeAttendance in one statement.
                    try
                    {
                        str = "alter table PreserveEmployeeAttendance Add AttStatus text(50),IsApproved int,AppStatus text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        str = "create table Proll_ITDeclarationIsRelesedLock (EmployeeId int , FinancialYear int, IsRelesedLock int)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }


                    // Adds a Devices email column and clears it to an empty string. The UPDATE
                    // follows the ALTER in the same try, so it runs only when the column was just
                    // added and never blanks addresses entered later.
                    try
                    {
                        str = "alter table Devices Add email text(50)";
                        eTime_ExecuteNonQuery(str, "");

                        str = "Update Devices set email =''";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds an AppliedDate DateTime to EmployeeSpecialEntries.
                        str = "alter table EmployeeSpecialEntries Add AppliedDate DateTime";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    // LeaveEncash on EmployeesLeavesBalance is added only if the DeviceLogs
                    // latitude/longitude ALTER in this try succeeded during this call.
                    try
                    {
                        str = "alter table DeviceLogs Add Lattitude varchar(50), Longitude varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                        // Access double holds the encashed leave amount per balance row.
                        str = "alter table EmployeesLeavesBalance Add LeaveEncash double";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds the reset-command scheduling columns to DataCollectorService: an
                        // int switch, the last run time, and a text schedule time.
                        str = "alter table DataCollectorService Add IsResetCommand int,ResetCommandLastRun DateTime,ResetCommandScheduleTime Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }


                    try
                    {
                        str = "alter table DataCollectorService Add IsResetCommand int,ResetCommandLastRun DateTime,ResetCommandScheduleTime Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }


                    // count(*) returns 0 only when no row has this TDSRef. Duplicates count too,
                    // so with 2 matching rows the result is 2 and nothing is inserted.
                    try
                    {
                        str = "select count(*) from PRoll_TDSRef where TDSRef='Childrean Education Allowance'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            // Inserts the allowance as non-taxable (IsTaxable 0), with both
                            // display flags set to 1.
                            str = "Insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption)values('Childrean Education Allowance',0,1,1)";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }

                    // The PartnerDetails column ALTER and the salary-head UPDATE share this try,
                    // so the UPDATE runs only in the call in which the five partner columns were
                    // added.
                    try
                    {
                        str = "alter table PartnerDetails Add PinCode Text(50), City Text(50),MobileNumber Text(50),LandlineNo Text(50),PartnerCompanyName Text(50)";
                        eTime_ExecuteNonQuery(str, "");

                        // BETWEEN is inclusive: heads 1 through 29 with isearning = 1 are set to
                        // IsPaidInSalary 1 and ModeOfPayment 'None'. Head 29 is included and head
                        // 30 is not. Rows with isearning other than 1 are left as they are.
                        str = "update Proll_Salaryheads set IsPaidInSalary =1 , ModeOfPayment = 'None'  where isearning = 1 and SalaryHeadId between 1 and 29";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // The three Permissions checks are not inside any try. An exception here
                    // propagates out of the method, so the version stamp at the end is not written
                    // and the upgrade is attempted again on the next call.
                    str = "Select count(*) from Permissions where PermissionId=165";
                    if (eTime_ExecuteScalarInt(str, "") == 0)
                    {
                        // Inserts permissions 165 to 167 with explicit ids under ParentId 105.
                        // Each is guarded separately by count(*) on its PermissionId, so existing
                        // ids are never duplicated.
                        str = "Insert into Permissions(PermissionId,Permission,ParentId) values(165,'Advance Option',105)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    str = "Select count(*) from Permissions where PermissionId=166";
                    if (eTime_ExecuteScalarInt(str, "") == 0)
                    {
                        str = "Insert into Permissions(PermissionId,Permission,ParentId) values(166,'Report Writer',105)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    str = "Select count(*) from Permissions where PermissionId=167";
                    if (eTime_ExecuteScalarInt(str, "") == 0)
                    {
                        str = "Insert into Permissions(PermissionId,Permission,ParentId) values(167,'Employee Audit Log',105)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    #endregion
                }
                else if (DatabaseType == "SQL Server")
                {
                    #region 8.45 Alter Table queries
                    // The SQL Server branch starts with the same Categories flag as Access, with
                    // the same int type.
                    str = "alter table Categories Add IsForwardContiLateNextMonth int";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    #endregion
                    #region 8.4 Alter Table queries

                    // identity(1,1) makes SQL Server number the rows itself, starting at 1 and
                    // adding 1 per insert. Inserts therefore leave EmployeeReportingManagerId out,
                    // as in the Access branch.
                    str = "create table dbo.EmployeeReportingManagers(EmployeeReportingManagerId   Int identity(1,1),EmployeeId int, ReportingManagerId int)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // Comes first in this branch, so the reset-command columns are attempted
                    // before the SMS and memo groups. It has its own try.
                    try
                    {
                        str = "alter table DataCollectorService Add IsResetCommand int,ResetCommandLastRun DateTime,ResetCommandScheduleTime varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // nvarchar(1000) holds Unicode SMS templates of up to 1000 characters.
                        // Both ALTERs share the try, so an existing LateByText skips EarlyByText.
                        str = "alter table SMSSettings Add LateByText nvarchar(1000)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table SMSSettings Add EarlyByText nvarchar(1000)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // nvarchar(4000) is the largest length SQL Server allows for nvarchar
                        // without MAX, so each memo field holds up to 4000 characters.
                        str = "alter table MasterSettings Add MemoLateSubject nvarchar(4000)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MasterSettings Add MemoLateText nvarchar(4000)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MasterSettings Add MemoEarlySubject nvarchar(4000)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MasterSettings Add MemoEarlyText nvarchar(4000)";
                        eTime_ExecuteNonQuery(str, "");
                        // These defaults are written to every row, but only in the call that added
                        // all four memo columns, as in the Access branch. An apostrophe added to
                        // the wording must be doubled.
                        str = "Update MasterSettings Set MemoLateSubject='LATE-COMING NOTICE/MEMO.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoLateText='It has been observed from the Attendance Record that you were  Coming Late from the duty unauthorisedly i.e. without permission on below said attendance date. Please give an explanation to the Authorised person immediately.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoEarlySubject='EARLY-GOING NOTICE/MEMO.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoEarlyText='It has been observed from the Attendance Record that you were Going Early from the duty unauthorisedly i.e. without permission on below said attendance date. Please give an explanation to the Authorised person immediately.' ";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    #endregion

                    #region 8.5 Changes
                    try
                    {
                        // varchar(50) email column. The empty-string UPDATE runs only when the
                        // column was just added.
                        str = "alter table Devices Add email varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update Devices set email =''";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        str = "alter table AttendanceLogs Add ApplicableSession Text(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    #endregion

                    #region 8.6 Changes
                    try
                    {
                        // Decimal(12,2) keeps two decimals and up to ten digits before the point,
                        // so 9999999999.99 is the largest gross or CTC. The Decimal(10,2) OT
                        // fields allow up to 99999999.99.
                        str = "create table dbo.Proll_EmployeeOTBreakups (EmployeeId int , SalaryMonthYear DateTime, GrossSalary Decimal(12,2), CTC Decimal(12,2),TotalOT1 Decimal(10,2),TotalOT2 Decimal(10,2),OTRatePerHour Decimal(10,2), TotalOTRate Decimal(10,2),FinalExpression varchar(220))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds the two OT string columns as varchar(50) in one statement.
                        str = "alter table Proll_EmployeeOTBreakups Add OT1Str varchar(50),OT2Str varchar(50) ";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds the late-by SMS scheduling columns, with the schedule time stored
                        // as varchar(50).
                        str = "alter table DataCollectorService Add SendSMSIsLateBy int,SendSMSLateLastRun DateTime,SendSMSLateByScheduledTime varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        str = "alter table EmployeeSpecialEntries Add AppliedDate DateTime";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Creates the IsRelesedLock table in the dbo schema with three int
                        // columns.
                        str = "create table dbo.Proll_ITDeclarationIsRelesedLock (EmployeeId int , FinancialYear int, IsRelesedLock int)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // Table creation has its own try, so whether seeding happens depends on the
                    // row count check below and not on whether CREATE succeeded in this call.
                    try
                    {
                        str = "create table dbo.VisibleInvisibleOpESS(VisibleInvisibleOpESSId   Int identity(1,1),ScreenName varchar(100), IsVisible int)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // Seeding is guarded by count(*) over the whole table. All 24 screens go in
                    // only when the table is empty, and a single existing row of any name skips
                    // them all. If an insert fails partway, the next run sees a non-zero count and
                    // does not fill the rest.
                    try
                    {
                        str = "select count(*) from VisibleInvisibleOpESS";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            // INSERT ... SELECT without FROM is valid in SQL Server. The identity
                            // column fills VisibleInvisibleOpESSId.
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyLeave',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyCompOffGrant',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyCompOff',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeLeaveEntries',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CancelEmployeeLeaveEntries',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeLeaveSummary',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeLeaveCreditHistory',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeDocumentManager',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyEmployeeLeave',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyOutDoor',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeOutDoorEntries',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CancelEmployeeOutDoorEntries',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'PublicHolidayList',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ApplyAttendanceRegularization',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'AttendanceInfo',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'SwipeDetails',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'AssignDelegate',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeAttendanceDetails',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeWeeklyAttendance',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeDeviceLogs',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeOutDoorEntries',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeLeaveEntries',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsEmployeeCompOffAccrual',1";
                            eTime_ExecuteNonQuery(str, "");
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerDetailsPendingApprovals',1";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }

                    // These two screens have their own name checks, so they are added even to a
                    // table that the count guard above left alone.
                    try
                    {
                        str = "select 1 from VisibleInvisibleOpESS where ScreenName='ShowCompanyDirectory'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ShowCompanyDirectory',1";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        str = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowPayroll'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'IsShowPayroll',1";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }
                    try
                    {
                        // Adds the export serial number and device name as varchar(100) in one
                        // ALTER.
                        str = "alter table ParallelDatabaseExportDetails Add SerialNumber Varchar(100),DeviceFName Varchar(100)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        str = "alter table MailDetails Add DisplayName Varchar(100)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // The same ordering rule as the Access branch applies. The flag column and
                        // its default of 1 depend on RepairMaintainceCharge being added first in
                        // this try.
                        str = "alter table PRoll_EmployeeLetOutHouseProperty Add RepairMaintainceCharge Decimal(12,2)";
                        eTime_ExecuteNonQuery(str, "");

                        str = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // The two amount columns use Decimal(12,2). Their defaults of 200000 and
                        // 50000 and the flag steps below run only when this ALTER succeeds.
                        str = "alter table PRoll_MasterCompany Add MaxLossOnPropertyAmount Decimal(12,2),Max80EEAmount Decimal(12,2)";
                        eTime_ExecuteNonQuery(str, "");

                        str = "Update PRoll_MasterCompany set MaxLossOnPropertyAmount =200000,Max80EEAmount =50000";
                        eTime_ExecuteNonQuery(str, "");

                        str = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // This is the same 16-row exemption seed as the Access branch, with the same
                    // first-name guards. Any exception inside stops the remaining groups.
                    try
                    {
                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80D - Preventive Health Care for Dependant Parents'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Preventive Health Care for Dependant Parents', " +
                            "5000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_PreventiveHealthCareDependantParents', " +
                            "60000, " +
                            "2016, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Preventive Health Care for Dependant Parents', " +
                            "5000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_PreventiveHealthCareDependantParents', " +
                            "60000, " +
                            "2017, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Medical Bills - Very Senior Citizen', " +
                            "30000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_MedicalBillsVerySeniorCitizen', " +
                            "60000, " +
                            "2016, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "(" +
                            "ExemptionName, " +
                            "SeprateExemptionLimit, " +
                            "ExemptionCategory, " +
                            "ExcelExemptionCategory, " +
                            "MaxExemptionLimit, " +
                            "EffectiveFinancialYear, " +
                            "DeductionPercentage, " +
                            "MaxExemptionOfGross, " +
                            "Description" +
                            ")" +
                            "SELECT " +
                            "'80D - Medical Bills - Very Senior Citizen', " +
                            "30000.00, " +
                            "'E. Medical Inurance Premium', " +
                            "'80D_MedicalBillsVerySeniorCitizen', " +
                            "60000, " +
                            "2017, " +
                            "0, " +
                            "0, " +
                            "'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80GGC-Donation to Political Parties'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80GGC-Donation to Political Parties', " +
                            "  99999999.00, " +
                            "  'J.Donation to Political Parties', " +
                            "  '80GGC', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80GGC-Donation to Political Parties', " +
                            "  99999999.00, " +
                            "  'J.Donation to Political Parties', " +
                            "  '80GGC', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80DDB - Expense for Medical Treatment'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "INSERT INTO PRoll_TDSExemption" +
                             "  (" +
                             "  ExemptionName, " +
                             "  SeprateExemptionLimit, " +
                             "  ExemptionCategory, " +
                             "  ExcelExemptionCategory, " +
                             "  MaxExemptionLimit, " +
                             "  EffectiveFinancialYear, " +
                             "  DeductionPercentage, " +
                             "  MaxExemptionOfGross, " +
                             "  Description " +
                             "  ) " +
                             "SELECT " +
                             "  '80DDB - Expense for Medical Treatment', " +
                             "  60000.00, " +
                             "  'I. Expense for Medical Treatment', " +
                             "  '80DDB', " +
                             "  60000.00, " +
                             "  2016, " +
                             "  0, " +
                             "  0, " +
                             "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                             "  (" +
                             "  ExemptionName, " +
                             "  SeprateExemptionLimit, " +
                             "  ExemptionCategory, " +
                             "  ExcelExemptionCategory, " +
                             "  MaxExemptionLimit, " +
                             "  EffectiveFinancialYear, " +
                             "  DeductionPercentage, " +
                             "  MaxExemptionOfGross, " +
                             "  Description " +
                             "  ) " +
                             "SELECT " +
                             "  '80DDB - Expense for Medical Treatment', " +
                             "  60000.00, " +
                             "  'I. Expense for Medical Treatment', " +
                            "  '80DDB', " +
                             "  60000.00, " +
                             "  2017, " +
                             "  0, " +
                             "  0, " +
                             "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        str = "select 1 from PRoll_TDSExemption where ExemptionName='80G-Donations with 100% deduction without any qualifying limit'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 100% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 100% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  0, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 50% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  50, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-Donations with 50% deduction without any qualifying limit', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWithoutAnyQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  50, " +
                            "  0, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-100% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  100, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-100% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith100DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  100, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-50% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2016, " +
                            "  50, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");

                            str = "INSERT INTO PRoll_TDSExemption" +
                            "  (" +
                            "  ExemptionName, " +
                            "  SeprateExemptionLimit, " +
                            "  ExemptionCategory, " +
                            "  ExcelExemptionCategory, " +
                            "  MaxExemptionLimit, " +
                            "  EffectiveFinancialYear, " +
                            "  DeductionPercentage, " +
                            "  MaxExemptionOfGross, " +
                            "  Description " +
                            "  ) " +
                            "SELECT " +
                            "  '80G-50% deduction subject to 10% of adjusted gross total income', " +
                            "  99999999.00, " +
                            "  'K.80G Donation', " +
                            "  '80G_DonationsWith50DeductionWith10PerQualifyingLimit', " +
                            "  99999999.00, " +
                            "  2017, " +
                            "  50, " +
                            "  10, " +
                            "  'Description6'";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }
                    #endregion

                    #region 8.6 Changes

                    // The three CREATEs and the two seed rows share one try, in the same order as
                    // Access, so an existing EmpLeaveEncashRequest skips everything after it here.
                    try
                    {
                        // IDENTITY(1,1) NOT NULL makes SQL Server number leave-encash requests
                        // from 1 upward. The remarks columns allow 500 characters and the status
                        // allows 50.
                        str = "create table dbo.EmpLeaveEncashRequest(EmpLeaveEncashRequestId int IDENTITY(1,1) NOT NULL,LeaveTypeId int,EmployeeId int,LeaveYear int,LeaveEncash float,AppliedDate DateTime,ApprovedDeclineDate DateTime,EmployeeRemarks varchar(500),ManagerRemarks varchar(500),ApplicationStatus varchar(50))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "create table dbo.PartnerDetails(PartnerName varchar(150),PartnerEmailId varchar(150),PartnerAddress varchar(150),PartnerWebSite varchar(150))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "create table dbo.LMSUserLogin(UserName varchar(150),LMSPassword varchar(150),FirstTimeLogin DateTime)";
                        eTime_ExecuteNonQuery(str, "");
                        // Seeds a single PartnerDetails row of empty strings. The later
                        // PartnerDetails ALTER adds more columns to this same table.
                        str = "insert into PartnerDetails(PartnerName,PartnerEmailId,PartnerAddress,PartnerWebSite) values('','','','')";
                        eTime_ExecuteNonQuery(str, "");
                        // SQL Server converts the string literal to DateTime for FirstTimeLogin.
                        str = "insert into LMSUserLogin(UserName,LMSPassword,FirstTimeLogin) values('','','1900-01-01')";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Employees bank fields are varchar(50). They have their own try, so they
                        // do not depend on the group above.
                        str = "alter table Employees Add AccountHolder varchar(50), IFSCCode varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds two varchar(50) status columns and an IsApproved int to
                        // PreserveEmployeeAttendance in one ALTER.
                        str = "alter table PreserveEmployeeAttendance Add AttStatus varchar(50),IsApproved int,AppStatus varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    try
                    {
                        // HourMins is varchar(50) here.
                        str = "alter table PRoll_EmployeeActualPresentDays Add HourMins varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // AccountNo and the one-time-tax flag are in separate trys, as in the
                        // Access branch.
                        str = "alter table PRoll_MasterCompany Add AccountNo varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    try
                    {
                        str = "alter table PRoll_MasterCompany Add  IsOneTimeTaxapplicable int";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }



                    try
                    {
                        str = "create table dbo.Proll_ITDeclarationIsRelesedLock (EmployeeId int , FinancialYear int, IsRelesedLock int)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // The LeaveEncash float column is added only if the DeviceLogs ALTER in
                        // this try succeeded during this call.
                        str = "alter table DeviceLogs Add Lattitude varchar(50), Longitude varchar(50)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table EmployeesLeavesBalance Add LeaveEncash float";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    // Starting here, each statement is a separate
                    // eTime_ExecuteNonQueryWithTryCatch call instead of a member of a shared try
                    // group.
                    str = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add GrossSalaryChallan Double,EmprPFContri Double,EPF_EPS_DiffContri Double";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // Adds Panno as nvarchar(50) to PRoll_MasterCompany.
                    str = "alter table PRoll_MasterCompany Add Panno nvarchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table PRoll_MasterCompany Add IsCalculateEarnedGross int";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table PRoll_MasterCompany Add isConsiderasmastercoinpayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // There is no WHERE, so every company row gets isConsiderasmastercoinpayslip
                    // 1.
                    str = "Update PRoll_MasterCompany set isConsiderasmastercoinpayslip= 1";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table PRoll_MasterCompany Add GratuityDedutionSalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // Both gratuity salary-head id columns are set to 0 on every company row right
                    // after each is added.
                    str = "Update PRoll_MasterCompany set GratuityDedutionSalaryHeadId =0";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table PRoll_MasterCompany Add GratuitySalaryHeadId int";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "Update PRoll_MasterCompany set GratuitySalaryHeadId =0";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    str = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add PTGroupRateId Number";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // IncomeTax on PRoll_PreviousEmploymentIncomes uses Decimal(12,2): two
                    // decimals and up to ten integer digits.
                    str = "alter table PRoll_PreviousEmploymentIncomes Add IncomeTax Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");


                    // Adds a PayrollMonth DateTime to PRoll_EmployeeTaxComputation.
                    str = "alter table PRoll_EmployeeTaxComputation Add PayrollMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table PRoll_EmployeeTaxComputation Add TotalTaxRefundableAmount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // Adds the three previous-employment tax components as float in one ALTER.
                    str = "alter table PRoll_EmployeeTaxComputation Add PreviousEmploymentRawTax float,PreviousEmploymentIncomeTax float,PreviousEmploymentEducationCess float";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table PRoll_EmployeeTaxComputation Add TotalExemptedAmount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // Adds seven Employees columns in one ALTER: five varchar(50)
                    // identity-document and name fields, plus the IsFinalSettlementDone int.
                    str = "alter table Employees Add DrivingLicenseNo varchar(50),AadharCardNo varchar(50),RationCardNo varchar(50),PassportNo varchar(50),UANNo varchar(50),IsFinalSettlementDone int,HusbandName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    str = "alter table PRoll_MasterCompany Add ResPersonName Text(250),ResPersonFatherName Text(250),ResPersonDesignation Text(50),Place Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    str = "alter table PRoll_EmployeeArrear Add ArrearPartialDays Double,ArrearPartialMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // count(*) guard as in the Access branch: the allowance row is inserted only
                    // when no row has that TDSRef.
                    try
                    {
                        str = "select count(*) from PRoll_TDSRef where TDSRef='Childrean Education Allowance'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "Insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption)values('Childrean Education Allowance',0,1,1)";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }
                    try
                    {
                        // The partner columns use varchar(50). The salary-head UPDATE below shares
                        // this try and runs only in the call in which these columns were added.
                        str = "alter table PartnerDetails Add PinCode varchar(50), City varchar(50),MobileNumber varchar(50),LandlineNo varchar(50),PartnerCompanyName varchar(50)";
                        eTime_ExecuteNonQuery(str, "");

                        // Same rule as in the Access branch: earning heads 1 through 29 inclusive
                        // become IsPaidInSalary 1 with ModeOfPayment 'None'.
                        str = "update Proll_Salaryheads set IsPaidInSalary =1 , ModeOfPayment = 'None'  where isearning = 1 and SalaryHeadId between 1 and 29";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    // As in the Access branch, these checks are outside any try, and a failure
                    // leaves the version stamp unwritten.
                    str = "Select count(*) from Permissions where PermissionId=165";
                    if (eTime_ExecuteScalarInt(str, "") == 0)
                    {
                        str = "Insert into Permissions(PermissionId,Permission,ParentId) values(165,'Advance Option',105)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    str = "Select count(*) from Permissions where PermissionId=166";
                    if (eTime_ExecuteScalarInt(str, "") == 0)
                    {
                        str = "Insert into Permissions(PermissionId,Permission,ParentId) values(166,'Report Writer',105)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    str = "Select count(*) from Permissions where PermissionId=167";
                    if (eTime_ExecuteScalarInt(str, "") == 0)
                    {
                        str = "Insert into Permissions(PermissionId,Permission,ParentId) values(167,'Employee Audit Log',105)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    #endregion
                }
                else if (DatabaseType.ToLower() == "oracle")
                {


                    #region 8.45 Alter Table queries


                    // The Oracle branch is chosen through ToLower(), so "Oracle" and "ORACLE" both
                    // reach it. Oracle ALTER uses the ADD (column type) form, and NUMBER(10,0)
                    // stores whole numbers of up to ten digits.
                    str = "alter table CATEGORIES ADD (ISFORWARDCONTILATENEXTMONTH NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    #endregion

                    #region 8.4 Alter Table queries
                    // Oracle has no identity clause in this DDL. The id column is a plain NUMBER,
                    // and the trigger created next fills it.
                    str = "create table EMPLOYEEREPORTINGMANAGERS(EMPLOYEEREPORTINGMANAGERID   NUMBER(10,0) ,EMPLOYEEID NUMBER(10,0), REPORTINGMANAGERID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // Before each insert that leaves EMPLOYEEREPORTINGMANAGERID null, the trigger
                    // assigns MAX(id)+1. NVL turns the null MAX of an empty table into 0, so the
                    // first row gets 1, and a table whose highest id is 7 gives the next row 8.
                    // CREATE OR REPLACE lets a rerun redefine the trigger instead of failing. The
                    // quoted upper-case names match the table, whose unquoted name Oracle stores
                    // in upper case.
                    str = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYEEREPORTINGMANAGERS\"  BEFORE insert on \"EMPLOYEEREPORTINGMANAGERS\" for each row  WHEN (new.EMPLOYEEREPORTINGMANAGERID IS NULL) begin SELECT (SELECT NVL(MAX(EMPLOYEEREPORTINGMANAGERID),0)+1  FROM EMPLOYEEREPORTINGMANAGERS) INTO :new.EMPLOYEEREPORTINGMANAGERID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    try
                    {
                        // Adds the reset-command columns. The DATE type replaces DateTime, and
                        // VARCHAR2(50) holds the schedule time.
                        str = "alter table DATACOLLECTORSERVICE ADD (ISRESETCOMMAND NUMBER(10,0),RESETCOMMANDLASTRUN DATE,RESETCOMMANDSCHEDULETIME VARCHAR2(50))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    try
                    {
                        // The SMS templates are NVARCHAR2(1000). Both ALTERs share the try, so an
                        // existing LATEBYTEXT skips EARLYBYTEXT.
                        str = "alter table SMSSETTINGS ADD (LATEBYTEXT NVARCHAR2(1000))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table SMSSETTINGS ADD (EARLYBYTEXT NVARCHAR2(1000))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // The two DeviceLogs coordinates are added together in one parenthesized
                        // list. LeaveEncash follows only if that ALTER succeeded.
                        str = "alter table DeviceLogs Add (Lattitude varchar2(50), Longitude varchar2(50))";
                        eTime_ExecuteNonQuery(str, "");
                        // Number(10,2) keeps two decimals and up to eight digits before the point,
                        // so 99999999.99 is the largest encashment value.
                        str = "alter table EmployeesLeavesBalance Add LeaveEncash Number(10,2)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // The four memo columns are added one per statement. An existing column
                        // throws and skips the rest of the group, including the UPDATEs.
                        str = "alter table MASTERSETTINGS ADD (MEMOLATESUBJECT NVARCHAR2(3000))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MASTERSETTINGS ADD (MEMOLATETEXT NVARCHAR2(3000))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MASTERSETTINGS ADD (MEMOEARLYSUBJECT NVARCHAR2(3000))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "alter table MASTERSETTINGS ADD (MEMOEARLYTEXT NVARCHAR2(3000))";
                        eTime_ExecuteNonQuery(str, "");
                        // Oracle folds unquoted identifiers to upper case, so MasterSettings and
                        // MemoLateSubject here name the MASTERSETTINGS table and the
                        // MEMOLATESUBJECT column added above.
                        str = "Update MasterSettings Set MemoLateSubject='LATE-COMING NOTICE/MEMO.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoLateText='It has been observed from the Attendance Record that you were  Coming Late from the duty unauthorisedly i.e. without permission on below said attendance date. Please give an explanation to the Authorised person immediately.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoEarlySubject='EARLY-GOING NOTICE/MEMO.' ";
                        eTime_ExecuteNonQuery(str, "");
                        str = "Update MasterSettings Set MemoEarlyText='It has been observed from the Attendance Record that you were Going Early from the duty unauthorisedly i.e. without permission on below said attendance date. Please give an explanation to the Authorised person immediately.' ";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }
                    #endregion

                    #region 8.5 Changes
                    try
                    {
                        // Adds the Devices EMAIL column. The following UPDATE runs only when the
                        // column was just added.
                        str = "alter table DEVICES ADD (EMAIL VARCHAR2(50))";
                        eTime_ExecuteNonQuery(str, "");
                        // In Oracle an empty string literal is NULL, so the UPDATE writes a single
                        // space to give each device a non-null email.
                        str = "Update Devices set email =' '";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds the export SERIALNUMBER and DEVICEFNAME as VARCHAR2(100) in one
                        // ALTER.
                        str = "alter table PARALLELDATABASEEXPORTDETAILS ADD (SERIALNUMBER VARCHAR2(100),DEVICEFNAME VARCHAR2(100))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Oracle uses DATE for APPLIEDDATE, the type this branch uses wherever the
                        // others have DateTime.
                        str = "alter table EMPLOYEESPECIALENTRIES ADD (APPLIEDDATE DATE)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        str = "alter table MAILDETAILS ADD (DISPLAYNAME VARCHAR2(100))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds the late-by SMS scheduling columns using Number(10,0), DATE and
                        // VARCHAR2(50).
                        str = "alter table DATACOLLECTORSERVICE ADD (SENDSMSISLATEBY Number(10,0),SENDSMSLATELASTRUN DATE,SENDSMSLATEBYSCHEDULEDTIME VARCHAR2(50))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds OPTIONALHOLIDAYTYPE as VARCHAR2(50) to MASTERSETTINGS.
                        str = "alter table MASTERSETTINGS Add ( OPTIONALHOLIDAYTYPE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }


                    try
                    {
                        str = "alter table MASTERSETTINGS Add ( WEBURL VARCHAR2(250))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds LASTLOGIN to SYSTEMUSERS as text, VARCHAR2(50), not as a DATE.
                        str = "alter table SYSTEMUSERS Add (LASTLOGIN VARCHAR2(50))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Creation and the 24 seed inserts share one try, so the screens are
                        // seeded only when the table is new. An existing table throws on CREATE
                        // and skips them all.
                        str = "create table VISIBLEINVISIBLEOPESS(VISIBLEINVISIBLEOPESSID  NUMBER(10,0),SCREENNAME VARCHAR2(100), ISVISIBLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(str, "");
                        // Oracle needs FROM in a SELECT, so this branch inserts with VALUES (...)
                        // instead of the SELECT-literal form used by Access and SQL Server.
                        // VISIBLEINVISIBLEOPESSID is not listed in the insert.
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ApplyLeave',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ApplyCompOffGrant',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ApplyCompOff',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('EmployeeLeaveEntries',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('CancelEmployeeLeaveEntries',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('EmployeeLeaveSummary',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('EmployeeLeaveCreditHistory',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('EmployeeDocumentManager',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ApplyEmployeeLeave',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ApplyOutDoor',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('EmployeeOutDoorEntries',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('CancelEmployeeOutDoorEntries',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('PublicHolidayList',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ApplyAttendanceRegularization',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('AttendanceInfo',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('SwipeDetails',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('AssignDelegate',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ManagerDetailsEmployeeAttendanceDetails',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ManagerDetailsEmployeeWeeklyAttendance',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ManagerDetailsEmployeeDeviceLogs',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ManagerDetailsEmployeeOutDoorEntries',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ManagerDetailsEmployeeLeaveEntries',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ManagerDetailsEmployeeCompOffAccrual',1)";
                        eTime_ExecuteNonQuery(str, "");
                        str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ManagerDetailsPendingApprovals',1)";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Same name-by-name guard as the other branches. The insert form is VALUES
                        // because of the Oracle SELECT rule.
                        str = "select 1 from VisibleInvisibleOpESS where ScreenName='ShowCompanyDirectory'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('ShowCompanyDirectory',1)";
                            eTime_ExecuteNonQuery(str, "");
                        }

                        str = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowPayroll'";
                        if (eTime_ExecuteScalarInt(str, "") == 0)
                        {
                            str = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('IsShowPayroll',1)";
                            eTime_ExecuteNonQuery(str, "");
                        }
                    }
                    catch (Exception) { }


                    try
                    {
                        // PARTNERDETAILS, LMSUSERLOGIN and their two seed rows share one try. An
                        // existing PARTNERDETAILS skips both LMSUSERLOGIN and every seed row.
                        str = "create table PARTNERDETAILS(PARTNERNAME VARCHAR2(150),PARTNEREMAILID VARCHAR2(150),PARTNERADDRESS VARCHAR2(150),PARTNERWEBSITE VARCHAR2(150))";
                        eTime_ExecuteNonQuery(str, "");
                        str = "create table LMSUSERLOGIN(USERNAME VARCHAR2(150),LMSPASSWORD VARCHAR2(150),FIRSTTIMELOGIN DATE)";
                        eTime_ExecuteNonQuery(str, "");
                        // Oracle treats the four '' literals as NULL, so this seed row holds NULLs
                        // rather than empty strings.
                        str = "insert into PartnerDetails(PartnerName,PartnerEmailId,PartnerAddress,PartnerWebSite) values('','','','')";
                        eTime_ExecuteNonQuery(str, "");
                        // TO_DATE with the explicit 'YYYY-MM-DD' mask makes the conversion
                        // independent of the session's NLS_DATE_FORMAT setting.
                        str = "insert into LMSUSERLOGIN(UserName,LMSPassword,FirstTimeLogin) values('','',TO_DATE('1900-01-01','YYYY-MM-DD'))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }

                    try
                    {
                        // Adds the attendance status columns and the ISAPPROVED number to
                        // PRESERVEEMPLOYEEATTENDANCE in one ALTER.
                        str = "alter table PRESERVEEMPLOYEEATTENDANCE ADD (ATTSTATUS VARCHAR2(50),ISAPPROVED NUMBER(10,0),APPSTATUS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(str, "");
                    }
                    catch (Exception) { }


                    // Each CATEGORIES column has its own ALTER. Oracle rejects a whole ADD list if
                    // any listed column already exists, so one statement per column keeps an
                    // existing column from blocking the others.
                    str = "alter table CATEGORIES ADD (ISADJUSTLATECOMWITHEARLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ADJUSTLATECOMWITHEARLYDAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCTCON_LE_AB_LATEBYDAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCT_LE_AB_LATEBYMINS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCT_LE_AB_EARLBYMINS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISPERFORMSAMECONSECUTIVELATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCTCONTILATELEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCTLATEBYLEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCTEARLYBYLEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTILATELEAVETYPE1 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTILATELEAVETYPE2 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTILATELEAVETYPE3 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTILATELEAVELATEFOR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTLATEBYLEAVETYPE1 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTLATEBYLEAVETYPE2 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTLATEBYLEAVETYPE3 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTLATEBYLEAVELATEFOR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTEARLYBYLEAVETYPE1 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTEARLYBYLEAVETYPE2 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTEARLYBYLEAVETYPE3 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTEARLYBYLEAVEEARLYFOR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCTCON_LE_AB_EARLYBYDAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISMARKCONEARLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (CONEARLYDAY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISDEDUCTCONTIEARLYLEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTIEARLYLEAVETYPE1 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTIEARLYLEAVETYPE2 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTIEARLYLEAVETYPE3 NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTIEARLYLEAVEEARLYFOR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISPERFORMSAMECONSECUTIVEEARLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISROUNDOTTONEARESTHOUR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISCALLATEEARLYFORABSENT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISMARKWOPHOP NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISMARKWOAHOAFORLDUR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISUSEHHMMSS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // Missed-punch and punch-handling settings follow, all NUMBER(10,0) flags or
                    // counts, each in its own statement.
                    str = "alter table CATEGORIES ADD (ISSETMISSEDPUNCHSTATUS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISSETMESTATUS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISCONMISSPUNCHINPRAB NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISCHECKMISSPUNCHFORALL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISCHECKTILLLASTOUT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISLATEEARLYINSTATUS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (MINDIFFBETWEENTWOPUNCH NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISCONNUMBER NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISCONLEAVEINSANDWITCH NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ISMARKLAEAINWOHO NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (RPUNCHINBREAK NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // These CATEGORIES columns hold text settings such as day lists and formula
                    // names, so they use VARCHAR2(50) instead of NUMBER.
                    str = "alter table CATEGORIES ADD (DEDUCTCONTILATELEAVEDAY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (LATEEARLYRECURRINGTYPE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTLATEBYLEAVEDAY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTEARLYBYLEAVEDAY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (ABSENTTYPECONEARLY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (DEDUCTCONTIEARLYLEAVEDAY VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (TOTALDURATIONFORMULA VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table CATEGORIES ADD (WORKDURATIONFORMULA VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // FLEXISHIFTID stores a numeric shift reference on each category.
                    str = "alter table CATEGORIES ADD (FLEXISHIFTID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // Adds HolidayGroupId as a NUMBER(10,0) column on HOLIDAYS.
                    str = "alter table HOLIDAYS ADD (HolidayGroupId NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // Adds the device-log IMEI and the latitude and longitude as VARCHAR2(50), one
                    // column per statement.
                    str = "alter table DEVICELOGS ADD (ATTMARKANDROIDIMEINO VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table DEVICELOGS ADD (LATTITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table DEVICELOGS ADD (LONGITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // Adds BIOTYPE as VARCHAR2(50) to USERSFP.
                    str = "alter table USERSFP ADD (BIOTYPE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");


                    // SHIFTIDS is a VARCHAR2(200) text column rather than a child table, and
                    // SHIFTGROUPID gets its values from the trigger created next.
                    str = "create table SHIFTGROUPS(SHIFTGROUPID NUMBER(10,0)  ,SHIFTGROUPCODE VARCHAR2(50),DESCRIPTION VARCHAR2(1000),SHIFTGROUPNAME VARCHAR2(50),SHIFTIDS VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // The same MAX+1 pattern as the reporting-manager trigger: an empty table
                    // yields id 1, and an existing maximum of 4 gives the next inserted group id
                    // 5.
                    str = "CREATE OR REPLACE TRIGGER  \"TGR_SHIFTGROUPS\"  BEFORE insert on \"SHIFTGROUPS\" for each row  WHEN (new.SHIFTGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(SHIFTGROUPID),0)+1  FROM SHIFTGROUPS) INTO :new.SHIFTGROUPID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");


                    // From here, the MASTERSETTINGS text settings are added as VARCHAR2(1000), one
                    // column per statement.
                    str = "alter table MASTERSETTINGS ADD (EmployeePhotoRepository VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeDocumentRepository VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (WEBURL VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // Numeric settings and feature switches on MASTERSETTINGS use Number(10,0).
                    // Each gets its own ALTER, so they are added independently of one another.
                    str = "alter table MASTERSETTINGS ADD (ODAppliedBeforeDays Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (AttendanceLockOn Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (QuarterDayLeaveDuration Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CalcAutoShiftAsPer VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (AppPhysicalPath VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CloudURL VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CloudCompanyName VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmpCodePrefix VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (Prefix VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (Length VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CCMailId VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (PayrollVersion VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (PyrollLicenseKey VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (HRReprotPath VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (MemoAllEmpSubject VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (MemoAllEmpText VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (MemoLateSubject VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (MemoLateText VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (MemoEarlySubject VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (MemoEarlyText VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsDeluserMaAsDeorResi Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (SMSprovision Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (RestrictedHolidayprovision Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CompOffprovision Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (MultiShift Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (ShiftRoster Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (LabourWelfarFundProvision Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeLoan Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeAdvance Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeBonus Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeVOLPF Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeReimbrusment Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeArrear Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeLeaveEncashment Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeGratuity Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (ProfessionalTax Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsNewUserInDefault Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsAddUserInDevice Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsAutoGenerateEmpCode Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsResignEmpNotPFor Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (NotPresentDays Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsSingleAttTable Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsCheckAttRecalculation Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsIncludeManagerInCC Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (LeaveCreditDay Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsGenerateCompanyWise Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (AdvanceCategory Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (WeeklyAttendance Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (YearlySummaryReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (LeaveEntryReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (RestrictedHolidayReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CompOffEntryReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (WeeklyOffHolidayPresentReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (OutDoorEntryReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (LeaveSummaryReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (GenerateMemo Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (RandomCheckReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (FlatFileFormat Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (AbnormalityReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (EmployeeDetailsReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CustomizeReport Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (ExportToExcel Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (AppExpiredOn Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsMasterClient Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (CDiffDaySBeginInTime Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsAttShowHeader Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsUploadDBFrmCmd Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (ChpredayshiftForNS Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsSDNameInPRecords Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table MASTERSETTINGS ADD (IsTheoriticalSalaryHeadsWorking Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // LastLeaveRunOn is the only DATE column in this MASTERSETTINGS list.
                    str = "alter table MASTERSETTINGS ADD (LastLeaveRunOn DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // The EMPLOYEES columns come in three runs: DATE columns first, then
                    // Number(10,0) flags and ids, then VARCHAR2(1000) text fields. Each column has
                    // its own statement.
                    str = "alter table EMPLOYEES ADD (EffectiveFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (SalaryCalculateFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (SettlementDate DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (SalaryHoldFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (PFApplicabilityEffectiveFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (RestrictEmployeePFEffectiveFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ZeroPensionApplicabilityEffectiveFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ZeroPTApplicabilityFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ESIApplicabilityEffectiveFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (RestrictEmployerPFEffectiveFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ProbationCompletionDate DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (FinalSettlementSalaryHoldFrom DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ExitInterviewDate DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ResignationSubmittedOn DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (TentativeLeavingDate DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (DateOfJoiningPF DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (DateOfExitPF DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (LeaveCreditFromDate DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (DurationOfEmpFromDate DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (PassportExpireOn DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (FRINExpireOn DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (LastUpdatedOn DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // These EMPLOYEES flags and reference ids are NUMBER(10,0), matching the
                    // numeric type used for flags throughout this branch.
                    str = "alter table EMPLOYEES ADD (IsMarkAndroidWebAttendance Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsSendApproveDeclineSMS Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsSendPushNotification Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (EmployeeAddedFromService Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ISESINo Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ISPFNo Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsRestrictPFcontri Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsZeroPension Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsZeroPT Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsTDSApplicable Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (SalaryStructureId Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsMetro Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsEmployerPFRestrict Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsContractEmployee Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ISGratuity Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsFinalSettlementDone Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ESIApplicabilityFirstHalf Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ESIApplicabilitySecondHalf Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ShortFallInNotice Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (NoticePeriodDays Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (FinancialInstitutionId Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsContractEmployeeAtt Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (CTakeUnlimitedLe Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IsZeroLWF Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // The EMPLOYEES text fields, including document numbers and bank details, are
                    // VARCHAR2(1000) in this branch, where the SQL Server branch uses varchar(50).
                    str = "alter table EMPLOYEES ADD (AndroidDeviceIMEINo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (PushNotificationId VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (BankAccountNumber VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ModeOfPayment VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ESINo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ESIDispensary VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (PFNo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (PFNoDeptFile VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (WardCircle VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ReasonForLeaving VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ResignationCode VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ExitInterviewRemarks VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (ExitRemarks VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (SpouseName VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (DrivingLicenseNo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (AadharCardNo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (RationCardNo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (PassportNo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (HusbandName VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (Nationality VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (DutiesAndResponsibilities VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (PassportNumber VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (UANNo VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (AccountHolder VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table EMPLOYEES ADD (IFSCCode VARCHAR2(1000))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");

                    // SHIFTS settings: Number(10,0) for durations, ids and flags, followed by
                    // VARCHAR2(50) for the time and day text fields further down.
                    str = "alter table SHIFTS ADD (HALFDAYGRACETIME Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (IsMarkHalfDayTime Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (IsFlexiShiftEndNextDay Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (IsPartialDay2Applicable Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (FlexiShiftDuration Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (FlexiShiftBreakDuration Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (HalfDayGraceTime Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (TimeGroupId Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (BreakPunchBeginBefore Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (BreakPunchEndAfter Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (Break1PunchBeginBefore Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (Break1PunchEndAfter Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (MinBreak1Duration Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (IsMarkHalfEarlyBy Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    // The remaining SHIFTS columns store day lists and clock-time strings, so they
                    // use VARCHAR2(50).
                    str = "alter table SHIFTS ADD (HalfDayDays VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (MarkHalfDayTime VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (FlexiShiftNextDayEndTime VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (PartialDay2 VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (HalfDay2Days VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (ShiftScheduleType VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (HalfDayStartFrom VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    str = "alter table SHIFTS ADD (MarkHalfEarlyTime VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(str, "");
                    #endregion
                }

                // Runs after the branch for every database type, including values that matched no
                // branch. The EmployeeDAL is built on this instance's _tenantDbContext and
                // objSessionSystemUser, so it works against the same tenant.
                EmployeeDAL objemployeedal = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                // The migration is not in a try. If it throws, the exception leaves this method
                // before MasterSettings and objMasterDetail are stamped with the 8.5 version.
                objemployeedal.MigrateReportingManagerToNewTable();

                // There is no WHERE, so every MasterSettings row gets the new version string.
                // Without this step, the next call would see the 8.4 marker again and repeat the
                // upgrade.
                str = "Update MasterSettings set Version='Smart Office Suite 8.5'";
                eTime_ExecuteNonQuery(str, "");
                // Updates the caller's object through the ref parameter, so code that reads
                // objMasterDetail.Version after this call sees the 8.5 version without reloading
                // MasterSettings.
                objMasterDetail.Version = "Smart Office Suite 8.5";
            }
            // The result is always an empty string, whether or not the upgrade ran. Callers must
            // read objMasterDetail.Version to tell the two cases apart.
            return "";
        }
        #endregion
     }


}
