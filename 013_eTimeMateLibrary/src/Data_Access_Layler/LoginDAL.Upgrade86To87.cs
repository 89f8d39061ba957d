/*
 * Upgrades a database from the 8.6 release level to 8.7, for whichever of three engines the
 * inherited DatabaseType property names. One method holds a branch per engine, and each branch
 * sends a fixed sequence of DDL, seed inserts and updates through the shared helpers
 * eTime_ExecuteNonQuery, eTime_ExecuteNonQueryWithTryCatch and eTime_ExecuteScalarInt. A statement
 * that may already have been applied is either sent alone through the try/catch variant or grouped
 * in a try block, where the empty catch ends the group at its first throw. After the engine branch
 * the new version text is written to MasterSettings and to the caller's MasterDetail.
 */
using System;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Does its work only when objMasterDetail.Version contains the 8.6 marker; any other
        /// version falls straight through to the empty return, leaving the database untouched.
        /// Version must be non-null because Contains is called on it directly. The engine tests
        /// compare DatabaseType with "MS Access" and "SQL Server" exactly, and with "oracle" only
        /// after lowering its case. So "ORACLE" matches the third branch, but "sql server" matches
        /// none. When no branch matches, no schema statement runs, yet the version text is still
        /// advanced below. The method returns the empty string on every path that does not throw.
        /// </summary>
        private string OfficueSuite86to87(ref MasterDetail objMasterDetail)
        {
            // One buffer serves every statement. Each step overwrites it before its call, so a
            // helper always receives exactly the text assigned just above it and nothing is
            // carried from the previous step.
            string strSqlCmd = string.Empty;
            // This is a substring test, not an equality test. A stored value with more text after
            // the 8.6 marker, such as a trailing build suffix, still enters this block. The marker
            // is also searched case-sensitively, so a value whose letters differ only in case does
            // not match.
            if (objMasterDetail.Version.Contains("Smart Office Suite 8.6"))
            {
                // Access branch. It uses Jet DDL types: Text(n) for short strings, Memo for long
                // text and AUTOINCREMENT for generated keys. The statements before the first try
                // block are each sent alone through the try/catch variant, so a column that
                // already exists costs only its own statement.
                if (DatabaseType == "MS Access")
                {
                    // A new column starts out null on every existing row. No update follows these
                    // first ALTERs, so rows keep null in the new column until application code
                    // writes to it.
                    strSqlCmd = "  alter table EmployeeLeaveEntries Add AttachmentFileName Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table mastersettings Add MailApprovalURL Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // The MachineId column, and IsFaceDevice added two statements below, must
                    // exist before the default-device insert in the PRoll block, because that
                    // insert names both columns. If either is absent at that point, the insert
                    // throws and the catch skips everything after it in that block.
                    strSqlCmd = "  alter table Devices Add MachineId Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table ParallelDatabaseExportDetails Add MachineId Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table Devices Add IsFaceDevice int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // The AuditLogDetails.Command column is given the Memo type, so it can hold
                    // text longer than the Text(200) used for EmpName and EmpCode. The SQL Server
                    // branch gives the same column varchar(2000).
                    strSqlCmd = "  alter table AuditLogDetails Add EmpName Text(200) ,EmpCode Text(200), Command Memo";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // Field45 and Field46 are added in separate statements. A database that
                    // already holds one of them still receives the other, because a failure here
                    // is confined to its own statement.
                    strSqlCmd = "alter table ExcelAttendanceLogs_Report Add Field45 Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table ExcelAttendanceLogs_Report Add Field46 Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table SMSSettings Add PayrollStatus int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // Both flags are added in one statement. If the engine rejects the statement
                    // because one of the columns exists, neither column comes from this line.
                    strSqlCmd = "alter table DataCollectorService Add SendMailReportToAbsent int,SendMailReportToLate int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MasterSettings Add IsCheckDBLicenseOnly int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table Employees Add IsNavigateGMap int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table EmployeesAudit Add IsNavigateGMap int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table ExcelAttendanceLogs_Report Add AttDateFormat Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // This column must exist before the block further down sets IsShowPayroll=1 on
                    // every MasterSettings row. That update is the first statement of its try
                    // block, so if it throws, the whole block is skipped.
                    strSqlCmd = "  alter table MasterSettings Add IsShowPayroll int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table Categories Add IsDSameDayForCLate int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // SlNoStartFrom and Field47 share one ALTER, and the SQL Server branch repeats
                    // the pair with varchar(250) in place of Text(250).
                    strSqlCmd = "alter table  ExcelAttendanceLogs_Report Add SlNoStartFrom int, Field47 Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // Here the key is an AUTOINCREMENT primary key, so Access fills
                    // UserDepartmentId itself and callers insert only UserId and DepartmentId.
                    strSqlCmd = "create table UserDepartments(UserDepartmentId AUTOINCREMENT Not Null Primary key,UserId int ,DepartmentId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    #region ParallelAtt
                    // The CREATE and the default-row insert share one try. If the CREATE throws
                    // because the table already exists, the catch also skips the insert. The
                    // default row is therefore written only when this pass creates the table.
                    try
                    {
                        // The five format columns at the end of this CREATE are declared Text(50).
                        // The ALTER after this try block declares the same five columns as
                        // Text(255).
                        strSqlCmd = "  create table ParallelAttExportDetails(" +
                       "	IsParallelAttExport int ," +
                        "	DatabaseType Text(255) ," +
                        "	Authentication Text(255) ," +
                        "	DatabaseServer Text(255) ," +
                        "	DatabaseName Text(255) ," +
                        "	UserName Text(255) ," +
                        "	DatabasePassword Text(255) ," +
                        "	ServiceName Text(255) ," +
                        "	PortNumber Text(255) ," +
                        "	FilePath Text(255) ," +
                        "	TableNameMappedField Text(255) ," +
                        "	EmployeeCodeMappedField Text(255) ," +
                        "	EmployeeCodeLength Text(255) ," +
                        "	IsEmployeeCodePrefix int ," +
                        "	EmployeeCodePrefixText Text(255) ," +
                        "	AttendanceDateMappedField Text(255) ," +
                        "	ShiftCodeMappedField Text(255) ," +
                        "	ShiftBeginTimeMappedField Text(255) ," +
                        "	ReservedField1MappedField Text(255) ," +
                        "	ReservedField1MappedFieldValue Text(255) ," +
                        "	ReservedField2MappedField Text(255) ," +
                        "	ReservedField2MappedFieldValue Text(255) ," +
                        "	ReservedField3MappedField Text(255) ," +
                        "	ReservedField3MappedFieldValue Text(255) ," +
                        "	ShiftEndTimeMappedField Text(50) ," +
                        "	InTimeMappedField Text(50) ," +
                       "	OutTimeMappedField Text(50) ," +
                        "	LateByMappedField Text(50) ," +
                        "	EarlyByMappedField Text(50) ," +
                        "	TotalDurationMappedField Text(50) ," +
                        "	WorkDurationMappedField Text(50) ," +
                        "	OverTimeMappedField Text(100) ," +
                        "	StatusCodeMappedField Text(100) ," +
                        "	StatusMappedField Text(200) ," +
                        "	IsInTimeDataTime int ," +
                        "	InTimeDateFormat Text(50) ," +
                        "	IsOutTimeDataTime int ," +
                        "	OutTimeDateFormat Text(50)," +
                        "	 InTimeNullValue Text(50)," +
                        "	OutTimeNullValue Text(50)," +
                        "LateByFormat Text(50),EarlyByFormat Text(50),TotalDurationFormat Text(50),WorkDurationFormat Text(50),OverTimeFormat Text(50)) ";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Seeds one settings row with export switched off ('0', which the engine
                        // converts into the int column) and connection fields that describe a
                        // local SQL Server database under Windows authentication. All other
                        // columns stay null. The Oracle and SQL Server branches insert the same
                        // values.
                        strSqlCmd = "  insert into ParallelAttExportDetails(IsParallelAttExport," +
                           "DatabaseType," +
                           "Authentication," +
                           "DatabaseServer," +
                           "DatabaseName) values('0','SQL Server','Windows Authentication','Localhost','SmartOffice')";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }
                    // This line covers a table that existed before this release without the format
                    // columns, and gives them Text(255). On a table that the try above has just
                    // created, the columns already exist with Text(50), so this ADD fails and they
                    // keep the 50 width. The final width therefore depends on which path the
                    // database took.
                    strSqlCmd = "alter table ParallelAttExportDetails Add LateByFormat Text(255),EarlyByFormat Text(255),TotalDurationFormat Text(255),WorkDurationFormat Text(255),OverTimeFormat Text(255)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");
                    #endregion

                    #region PRoll
                    // Every statement in this block uses the throwing helper, and all of them
                    // share one try. If any call throws, for example because an index already
                    // exists, the catch skips everything after it here: the device row, the bonus
                    // table, both formulas and all labor welfare changes.
                    try
                    {
                        // These composite indexes lead with EmployeeId. The engine can therefore
                        // seek on EmployeeId alone or on EmployeeId together with the second
                        // column.
                        strSqlCmd = "CREATE INDEX IX_EmployeeId_SalaryMonthYear ON PRoll_EmployeesEarnedGrossCTC(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "CREATE INDEX IX_EmployeeId_SalaryMonthYear ON PRoll_EmployeeEarnedGrossTheoritical(EmployeeId ASC,SalaryMonthYear ASC)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "CREATE INDEX IX_EmployeeId_EffectiveFrom ON PRoll_EmployeesEarnedGrossCTC(EmployeeId ASC,EffectiveFrom ASC)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "CREATE INDEX IX_EmployeeId_FromDate ON PRoll_SalaryInncDay(EmployeeId ASC,FromDate ASC)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The row count picks which of the two device steps below runs. Any count
                        // other than 5 or 6 leaves Devices unchanged.
                        strSqlCmd = "Select Count(*) from Devices";
                        int intRes = eTime_ExecuteScalarInt(strSqlCmd, "");

                        // Worked case: with 5 device rows, a sixth is appended with the defaults
                        // below; with 6 rows, the existing row with DeviceId 6 is rewritten.
                        // Because this method stops matching once the version reads 8.7, the count
                        // check runs at most once per successful upgrade.
                        if (intRes == 5)
                        {
                            // The C# literal "\\" produces one backslash in the SQL, so the stored
                            // direction is the same text that the update branch writes. Timezone
                            // '330' also matches that branch, so both paths leave the sixth device
                            // with the same direction and Timezone. MachineId and IsFaceDevice
                            // come from the ALTERs at the top of this branch.
                            strSqlCmd = "Insert into Devices(DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, IpAddress, BaudRate, ComPort, LastLogDownloadDate, CommKey, TransactionStamp, LastPing, DeviceType, OpStamp, DownLoadType, Timezone, DeviceLocation, TimeOut, IsRealTime, TransTimes, TransInterval, DeviceVendor, DeviceInfo, TransFlag, MasterDeviceId, CompanyId, DownloadedLogCount, AdminId, operationStamp, email, MachineId, IsFaceDevice) " +
                                           "Values('Biomax', 'Biomax', 'Alternate In\\Out Device', '123456789', 'TCP/IP', '192.168.1.201', '', '0', '1900-01-01', '0', '0', '1900-01-01', 'Attendance', '0', '1', '330', '', '1000', '1', '', '1', 'BioMax', '', '1001101100', 0, 0, 0, 330, '0', '', 1, 0)";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }
                        else if (intRes == 6)
                        {
                            // The count only shows that six rows exist. The update targets the row
                            // whose DeviceId is 6 and changes nothing if no row carries that id.
                            strSqlCmd = "Update Devices set Timezone='330',DeviceDirection='Alternate In\\Out Device' where DeviceId=6";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }

                        // The Access version stores the bonus amounts and day counts as float, so
                        // fractional values such as 583.1 are kept. The SQL Server branch uses
                        // Decimal(12,0) for the same columns.
                        strSqlCmd = "create table Proll_EmployeeEarnedBonusMonthWise(EmployeeEarnedBonusMonthWiseId AUTOINCREMENT Not Null Primary key, " +
                           " SalaryMonth DateTime,EmployeeId int,BonusId int,BonusAmount float,SalaryCalendarDays float,PayDays float,BonusGross float,FormulaExpression Text(240))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The Expression text is stored, not evaluated here; its placeholders sit
                        // in braces, and Component lists each one followed by $. Worked case, read
                        // literally: Gross Salary 20000 and Basic 8000 give min(8000, 7000) *
                        // 0.0833 = 583.1, while a Gross Salary of 25000 gives 0 because it exceeds
                        // 21000.
                        strSqlCmd = "  Insert into PRoll_Formula(FormulaName,Expression,Component) " +
                            "values('Bonus Act Formula','if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833))'," +
                            "'Component{Basic}${Gross Salary}$')";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // This formula scales the previous one by
                        // TotalPayDays/TotalSalaryCalendarDays. With the 583.1 above, 26 pay days
                        // and 30 calendar days, the result is 583.1 * 26 / 30 ≈ 505.35. No count
                        // check guards these inserts; only the version guard on this method keeps
                        // them from being repeated.
                        strSqlCmd = "  Insert into PRoll_Formula(FormulaName,Expression,Component) " +
                           "values('Bonus Yearly','(if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833)))*{TotalPayDays}/{TotalSalaryCalendarDays}'," +
                           "'Component{Basic}${Gross Salary}${TotalPayDays}${TotalSalaryCalendarDays}$')";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        // This column add stands directly before the labor welfare rows. If it
                        // throws, none of the inserts or updates below it in this try are reached.
                        strSqlCmd = "alter table PRoll_CalculatedPF Add test1 int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        // Each insert supplies LaborWelfareId itself (20 to 24), with one constant
                        // row built by INSERT ... SELECT. If the table rejects an id, the throw
                        // skips the remaining inserts and every update below.
                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 20 , '2017-04-01', 6, N'Goa', '2016-04-01', '2016-12-01', '1900-01-01', 30.00, 60.00, N'Goa'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 21 , '2017-04-01', 14, N'Madhya Pradesh', '2016-06-01', '2016-12-01', '1900-01-01', 10.00, 30.00, N'Madhya Pradesh'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 22 , '2017-04-01', 13, N'Kerala', '2016-01-01', '2016-12-01', '1900-01-01', 20.00, 20.00, N'Kerala'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 23 , '2017-04-01', 31, N'Chandigarh', '2016-06-01', '2016-12-01', '1900-01-01', 15.00, 45.00, N'Chandigarh'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 24 , '2017-04-01', 5, N'Chhattisgarh', '2016-06-01', '2016-12-01', '1900-01-01', 15.00, 45.00, N'Chhattisgarh'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        // The updates rewrite contribution periods and amounts on existing ids 10
                        // to 19. A row with one contribution period puts the same sentinel value
                        // in periods 2 and 3, as id 13 does here. A row with two periods, such as
                        // id 17, puts the sentinel only in period 3.
                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ," +
                           "EmployeeContribution = 2.00,EmployerContribution =5.00  WHERE LaborWelfareId = 13";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 6.00,EmployerContribution = 12.00 WHERE LaborWelfareId = 17";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 6.00,EmployerContribution = 12.00 WHERE LaborWelfareId = 12";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                           "EmployeeContribution = 12.00,EmployerContribution = 36.00  WHERE LaborWelfareId = 11";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 10.00,EmployerContribution = 20.00  WHERE LaborWelfareId = 10";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 3.00,EmployerContribution = 6.00 WHERE LaborWelfareId = 16";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Id 19 receives fractional amounts (0.75 employee, 2.25 employer), so the
                        // contribution columns must accept decimals for this row to keep its
                        // values.
                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                              "EmployeeContribution = 0.75 , EmployerContribution = 2.25 WHERE LaborWelfareId = 19";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-01-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 10.00,EmployerContribution = 20.00 WHERE LaborWelfareId = 15";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // This touches only the row with PTGroupRateId 91 and raises its
                        // MiniumSlab to 7501. It is the last statement of the block, so it runs
                        // only if every earlier step succeeded.
                        strSqlCmd = "UPDATE PRoll_PTGroupRate SET MiniumSlab = 7501 WHERE PTGroupRateId = 91";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }

                    // This is a separate try, so a failure in the PRoll block above does not stop
                    // these settings. Inside it the same rule holds: the first call that throws
                    // skips everything after it, down to the web-application flag.
                    try
                    {
                        // The update has no WHERE clause, so it sets IsShowPayroll to 1 on every
                        // MasterSettings row. It relies on the column added at the top of this
                        // branch.
                        strSqlCmd = "  Update MasterSettings set IsShowPayroll=1";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The signature text is capped at 240 characters in Access. The SQL Server
                        // and Oracle branches give the same column 2000.
                        strSqlCmd = "  alter table MasterSettings Add MemoAllEmpSignature Text(240)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "create table Proll_EmployeePayslips(EmployeePayslipId AUTOINCREMENT Not Null Primary key, " +
                          " EmployeeId int,PayrollMonth DateTime,Payslip Memo)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // In this add-then-set pair the update gives every existing row 0 instead
                        // of the null that a new column starts with. If the ADD throws because the
                        // column exists, the update and the rest of the block are skipped.
                        strSqlCmd = "  alter table PRoll_MasterCompany Add IsUseBase64PaySlip int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Update PRoll_MasterCompany set IsUseBase64PaySlip=0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // This table is also created earlier in this branch. On a database where
                        // that succeeded, this CREATE fails on its own without leaving the block.
                        strSqlCmd = "create table UserDepartments(UserDepartmentId AUTOINCREMENT Not Null Primary key, " +
                          " UserId int,DepartmentId int)";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        // This column is also added earlier in this branch, so this ALTER fails
                        // when that earlier one succeeded, without leaving the block.
                        strSqlCmd = "alter table Categories Add IsDSameDayForCLate int";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        strSqlCmd = "  alter table proll_mastercompany Add FullPayMultiShiftId int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table Locations Add AttRegAppWorkFlowId int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The count check keeps the screen name from being inserted twice. When a
                        // row is added, IsVisible is 0, so the screen starts hidden until a
                        // setting changes it.
                        strSqlCmd = "Select Count(*) from VisibleInvisibleOpESS where ScreenName='EmployeeShiftAllowance'";
                        int res = eTime_ExecuteScalarInt(strSqlCmd, "");
                        if (res == 0)
                        {
                            strSqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeShiftAllowance',0";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }

                        // The approval fields (IsApproved, ApprovedDate, ApprovedBy) sit beside
                        // the applied fields in one row, so each request and its outcome share one
                        // record.
                        strSqlCmd = "  create table Proll_EmployeeShiftAllowance(EmployeeShiftAllowanceId AUTOINCREMENT Not Null Primary key, " +
                           " AttendanceDate DateTime,EmployeeId int,ShiftId int,Present float,Remarks Text(200),ManagerRemarks Text(200),AppliedDate DateTime,IsApproved int,ApprovedDate DateTime,ApprovedBy Text(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        strSqlCmd = "  alter table PRoll_SalaryStructureHeads Add IsCalOnPayrollProcess int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Update PRoll_SalaryStructureHeads set IsCalOnPayrollProcess =0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // This is the same guarded insert as above, for the CompanyPolicy screen,
                        // reusing res. Only a count of exactly 0 triggers the insert.
                        strSqlCmd = "Select Count(*) from VisibleInvisibleOpESS where ScreenName='CompanyPolicy'";
                        res = eTime_ExecuteScalarInt(strSqlCmd, "");
                        if (res == 0)
                        {
                            strSqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CompanyPolicy',0";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }

                        // The two document tables created here (CompanyPolicy and CompanyForms)
                        // each keep a path to an attached file, up to 240 characters, rather than
                        // the file content itself.
                        strSqlCmd = "  create table PRoll_CompanyPolicy(CompanyPolicyId AUTOINCREMENT Not Null Primary key, " +
                           " CompanyPolicyName Text(200),Description Text(200),AttachedfilePath Text(240))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  create table PRoll_CompanyForms(CompanyFormId AUTOINCREMENT Not Null Primary key, " +
                            " CompanyFormType Text(200),CompanyFormName Text(200),CompanyFormDescription Text(240),AttachedfilePath Text(240))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table MailDetails Add DomainName Text(240)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The SurchargeRates table must exist before the two rate inserts further
                        // down. If this CREATE throws, those inserts and the steps between them
                        // are skipped by the catch.
                        strSqlCmd = "  create table SurchargeRates(SurchargeRateId AUTOINCREMENT Not Null Primary key, " +
                           " EffectiveFrom DateTime,MinAmount float,MaxAmount float,SurchargeRate float)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // This is another add-then-zero pair. After it, CurrentMonthSurcharge
                        // reads 0 on every existing deduction row instead of null.
                        strSqlCmd = "  alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add CurrentMonthSurcharge float";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Update PRoll_ActualEmployeePF_ESI_PT_Deductions set CurrentMonthSurcharge =0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Two bands: 10 for amounts from 5000000 to 10000000, and 15 for 10000000
                        // to 100000000. For example, 7000000 falls only in the first band. The
                        // value 10000000 is the edge of both rows, so the code that reads the
                        // table decides which band it belongs to.
                        strSqlCmd = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',5000000,10000000,10)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        strSqlCmd = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',10000000,100000000,15)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // IsNetEarning is zeroed on every journal voucher row straight after it is
                        // added, in the same add-then-set pattern.
                        strSqlCmd = "  alter table Proll_journalvoucher Add IsNetEarning int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Update Proll_journalvoucher set IsNetEarning =0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table PRoll_MasterCompany Add IsOTApprovalRequired int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Each row records the claimed OverTime and ActualOverTime next to the
                        // approval fields, in the same shape as the shift allowance table.
                        strSqlCmd = "  create table EmployeeOTApproved(EmployeeOTApprovedId AUTOINCREMENT Not Null Primary key, " +
                           " AttendanceDate DateTime,EmployeeId int,OverTime int,ActualOverTime int,Remarks Text(200),ManagerRemarks Text(200),AppliedDate DateTime,IsApproved int,ApprovedDate DateTime,ApprovedBy Text(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // This column was already added earlier in this branch, so on most runs
                        // this ALTER fails without skipping the remaining statements in this block.
                        strSqlCmd = "  alter table EmployeesAudit Add IsNavigateGMap int";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        // This uses the throwing helper inside the try. If any of the three
                        // columns already exists and the statement throws, the remaining steps,
                        // including the web-application flag, are skipped.
                        strSqlCmd = "alter table DataCollectorService Add IsValidateEmployeeCode int ,MaxEmployeeCodeLength int, NotifiedEmailIds Text(200)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table Employees Add IsNavigateGMap int";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        // The update that follows fills every MasterSettings row with one default
                        // hours range, so rows never hold null in the new column.
                        strSqlCmd = "alter table MasterSettings Add  NavigationHours Text(50)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "Update MasterSettings set  NavigationHours='09:00-18:30'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Field45 is added here to the customize-report table at a width of 50.
                        // The attendance report table received Field45 at 200 near the top of this
                        // branch.
                        strSqlCmd = "alter table ExcelAttendanceLogs_CustomizeReport Add  Field45 Text(50)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Web installs get issingleatttable=0 and all others get 1, on every
                        // MasterSettings row. The same choice is repeated in the SQL Server and
                        // Oracle branches.
                        if (IsWebApplication)
                        {
                            strSqlCmd = "  Update  MasterSettings set  issingleatttable=0";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }
                        else
                        {
                            strSqlCmd = "  Update  MasterSettings set  issingleatttable=1";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }

                    }
                    catch (Exception)
                    {
                    }
                    // The project tables share one try, so if AttProjects already exists and its
                    // CREATE throws, EmployeeProjects is not created in this pass.
                    try
                    {
                        strSqlCmd = "create table AttProjects(ProjectId AUTOINCREMENT Not Null Primary key," +
                        "ProjectCode Text(50),ProjectName Text(50),ProjectDescription Text(200))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "create table EmployeeProjects(EmployeeProjectId AUTOINCREMENT Not Null Primary key," +
                           "ProjectId int,EmployeeId int,ProjectFromDate Text(50),ProjectToDate Text(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }
                    #endregion


                  
                    // Each permission row is inserted only when a count for its id returns 0, so
                    // rows already present are left as they are. The Access branch adds only ids
                    // 200 and 201, both under ParentId 76.
                    strSqlCmd = "select count(*) from Permissions where PermissionId=200";
                    int intRes1 = eTime_ExecuteScalarInt(strSqlCmd, "");
                    if (intRes1 == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 200,'DeleteUserToDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }

                    strSqlCmd = "select count(*) from Permissions where PermissionId=201";
                    intRes1 = eTime_ExecuteScalarInt(strSqlCmd, "");
                    if (intRes1 == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 201,'BlockUnblockUsersInDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                }
                else if (DatabaseType == "SQL Server")
                {
                    #region PRoll
                    // The SQL Server payroll block starts with the test1 column add. If it throws,
                    // every labor welfare insert and update in this try is skipped. Unlike the
                    // Access branch, this block creates no indexes, adds no device row and inserts
                    // no formulas.
                    try
                    {
                        strSqlCmd = "alter table PRoll_CalculatedPF Add test1 int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The N prefix makes these SQL Server string literals Unicode (nvarchar).
                        // The rows and ids match the Access branch.
                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 20 , '2017-04-01', 6, N'Goa', '2016-04-01', '2016-12-01', '1900-01-01', 30.00, 60.00, N'Goa'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 21 , '2017-04-01', 14, N'Madhya Pradesh', '2016-06-01', '2016-12-01', '1900-01-01', 10.00, 30.00, N'Madhya Pradesh'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 22 , '2017-04-01', 13, N'Kerala', '2016-01-01', '2016-12-01', '1900-01-01', 20.00, 20.00, N'Kerala'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 23 , '2017-04-01', 31, N'Chandigarh', '2016-06-01', '2016-12-01', '1900-01-01', 15.00, 45.00, N'Chandigarh'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "INSERT INTO PRoll_LaborWelfareDetails ([LaborWelfareId], [EffectiveFrom], [StateId], [LaborWelfareName], [ContributionPeroid1], [ContributionPeroid2], " +
                        "[ContributionPeroid3], [EmployeeContribution], [EmployerContribution], [Description])  SELECT 24 , '2017-04-01', 5, N'Chhattisgarh', '2016-06-01', '2016-12-01', '1900-01-01', 15.00, 45.00, N'Chhattisgarh'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        // These are the same eight updates as the Access branch, with one period
                        // or two periods per row and the sentinel in each unused period.
                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ," +
                           "EmployeeContribution = 2.00,EmployerContribution =5.00  WHERE LaborWelfareId = 13";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 6.00,EmployerContribution = 12.00 WHERE LaborWelfareId = 17";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 6.00,EmployerContribution = 12.00 WHERE LaborWelfareId = 12";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                           "EmployeeContribution = 12.00,EmployerContribution = 36.00  WHERE LaborWelfareId = 11";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-12-01' , ContributionPeroid2 = '1900-01-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 10.00,EmployerContribution = 20.00  WHERE LaborWelfareId = 10";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 3.00,EmployerContribution = 6.00 WHERE LaborWelfareId = 16";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-06-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                              "EmployeeContribution = 0.75 , EmployerContribution = 2.25 WHERE LaborWelfareId = 19";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_LaborWelfareDetails SET ContributionPeroid1 = '2016-01-01' , ContributionPeroid2 = '2016-12-01' ,ContributionPeroid3 = '1900-01-01' ," +
                            "EmployeeContribution = 10.00,EmployerContribution = 20.00 WHERE LaborWelfareId = 15";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "UPDATE PRoll_PTGroupRate SET MiniumSlab = 7501 WHERE PTGroupRateId = 91";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }

                    #endregion

                    // SQL Server refuses ALTER COLUMN while a default constraint depends on the
                    // column, so each DROP CONSTRAINT must precede its ALTER. If a drop throws,
                    // for example because the constraint is already gone, the ALTERs after it in
                    // this try are not run.
                    try
                    {
                        strSqlCmd = "alter table Employees DROP CONSTRAINT DF_Employees_ResidentialAddress";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        // The column is widened to VARCHAR(2000). The statement names no NULL or
                        // NOT NULL, so SQL Server applies its default nullability to the altered
                        // column. The column's default constraint is not recreated afterwards.
                        strSqlCmd = "alter table Employees ALTER COLUMN ResidentialAddress VARCHAR(2000)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        strSqlCmd = "alter table Employees DROP CONSTRAINT DF_Employees_PermanentAddress";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        strSqlCmd = "alter table Employees ALTER COLUMN PermanentAddress VARCHAR(2000)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }

                    // The statements from here to the ParallelAtt region sit outside any try block
                    // and each uses the try/catch variant, so every column is attempted
                    // independently of the others.
                    strSqlCmd = "alter table  ExcelAttendanceLogs_Report Add SlNoStartFrom int, Field47 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // IDENTITY(1,1) numbers rows 1, 2, 3 and so on. No primary key is declared,
                    // unlike the Access table. The same CREATE is repeated in the payroll region,
                    // where it fails when this one succeeded.
                    strSqlCmd = "create table dbo.UserDepartments(UserDepartmentId int IDENTITY(1,1),UserId int ,DepartmentId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");


                    strSqlCmd = "alter table ExcelAttendanceLogs_Report Add Field45 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table ExcelAttendanceLogs_Report Add Field46 varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table mastersettings Add MailApprovalURL varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table EmployeeLeaveEntries Add AttachmentFileName varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");


                    strSqlCmd = "alter table Devices Add MachineId varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table Devices Add IsFaceDevice int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");


                    strSqlCmd = "alter table ParallelDatabaseExportDetails Add MachineId varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // SQL Server stores Command as varchar(2000) where Access used Memo, so text
                    // longer than 2000 characters is not accepted here.
                    strSqlCmd = "  alter table AuditLogDetails Add EmpName varchar(200) ,EmpCode varchar(200), Command varchar(2000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table SMSSettings Add PayrollStatus int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table DataCollectorService Add SendMailReportToAbsent int,SendMailReportToLate int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MasterSettings Add IsCheckDBLicenseOnly int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table Employees Add IsNavigateGMap int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table EmployeesAudit Add IsNavigateGMap int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MasterSettings Add IsShowPayroll int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table Categories Add IsDSameDayForCLate int";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");



                    #region ParallelAtt
                    // This is the same pattern as the Access branch: the default row is written
                    // only when the CREATE succeeds, and the format columns start at varchar(50).
                    try
                    {
                        strSqlCmd = "  create table dbo.ParallelAttExportDetails(" +
                   "	IsParallelAttExport int ," +
                    "	DatabaseType varchar(255) ," +
                    "	Authentication varchar(255) ," +
                    "	DatabaseServer varchar(255) ," +
                    "	DatabaseName varchar(255) ," +
                    "	UserName varchar(255) ," +
                    "	DatabasePassword varchar(255) ," +
                    "	ServiceName varchar(255) ," +
                    "	PortNumber varchar(255) ," +
                    "	FilePath varchar(255) ," +
                    "	TableNameMappedField varchar(255) ," +
                    "	EmployeeCodeMappedField varchar(255) ," +
                    "	EmployeeCodeLength varchar(255) ," +
                    "	IsEmployeeCodePrefix int ," +
                    "	EmployeeCodePrefixText varchar(255) ," +
                    "	AttendanceDateMappedField varchar(255) ," +
                    "	ShiftCodeMappedField varchar(255) ," +
                    "	ShiftBeginTimeMappedField varchar(255) ," +
                    "	ReservedField1MappedField varchar(255) ," +
                    "	ReservedField1MappedFieldValue varchar(255) ," +
                    "	ReservedField2MappedField varchar(255) ," +
                    "	ReservedField2MappedFieldValue varchar(255) ," +
                    "	ReservedField3MappedField varchar(255) ," +
                    "	ReservedField3MappedFieldValue varchar(255) ," +
                    "	ShiftEndTimeMappedField varchar(50) ," +
                    "	InTimeMappedField varchar(50) ," +
                   "	OutTimeMappedField varchar(50) ," +
                    "	LateByMappedField varchar(50) ," +
                    "	EarlyByMappedField varchar(50) ," +
                    "	TotalDurationMappedField varchar(50) ," +
                    "	WorkDurationMappedField varchar(50) ," +
                    "	OverTimeMappedField varchar(100) ," +
                    "	StatusCodeMappedField varchar(100) ," +
                    "	StatusMappedField varchar(200) ," +
                    "	IsInTimeDataTime int ," +
                    "	InTimeDateFormat varchar(50) ," +
                    "	IsOutTimeDataTime int ," +
                    "	OutTimeDateFormat varchar(50)," +
                         "	InTimeNullValue varchar(50)," +
                        "	OutTimeNullValue varchar(50)," +
                        "LateByFormat varchar(50),EarlyByFormat varchar(50),TotalDurationFormat varchar(50),WorkDurationFormat varchar(50),OverTimeFormat varchar(50)) ";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  insert into ParallelAttExportDetails(IsParallelAttExport," +
                           "DatabaseType," +
                           "Authentication," +
                           "DatabaseServer," +
                           "DatabaseName) values('0','SQL Server','Windows Authentication','Localhost','SmartOffice')";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }

                    // On a freshly created table this ADD fails and the format columns stay at
                    // varchar(50); a table that predates them gets varchar(255).
                    strSqlCmd = "alter table ParallelAttExportDetails Add LateByFormat varchar(255),EarlyByFormat varchar(255),TotalDurationFormat varchar(255),WorkDurationFormat varchar(255),OverTimeFormat varchar(255)";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");
                    #endregion

                    #region Pay Roll
                    // The SQL Server payroll region has the same structure as the Access one. It
                    // starts with the IsShowPayroll update, so if that column is absent the whole
                    // region is skipped.
                    try
                    {
                        strSqlCmd = "  Update MasterSettings set IsShowPayroll=1";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table MasterSettings Add MemoAllEmpSignature varchar(2000)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Payslip uses SQL Server's Text type for long content, where Access uses
                        // Memo.
                        strSqlCmd = "create table dbo.Proll_EmployeePayslips(EmployeePayslipId int IDENTITY(1,1),  EmployeeId int,PayrollMonth DateTime,Payslip Text)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table PRoll_MasterCompany Add IsUseBase64PaySlip int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Update PRoll_MasterCompany set IsUseBase64PaySlip=0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  create table dbo.UserDepartments(UserDepartmentId int IDENTITY(1,1),UserId int ,DepartmentId int)";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        // Decimal(12,0) holds whole numbers only. A value such as the 583.1 from
                        // the bonus example is rounded to 583 when stored, unlike the float
                        // columns in Access.
                        strSqlCmd = "  create table dbo.Proll_EmployeeEarnedBonusMonthWise(EmployeeEarnedBonusMonthWiseId int  identity(1,1), " +
                            " SalaryMonth DateTime,EmployeeId int,BonusId int,BonusAmount Decimal(12,0),SalaryCalendarDays Decimal(12,0),PayDays Decimal(12,0),BonusGross Decimal(12,0),FormulaExpression varchar(240))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // These are the same two formulas as the Access branch, with the same
                        // text. They are not guarded by a count check.
                        strSqlCmd = "  Insert into PRoll_Formula(FormulaName,Expression,Component) " +
                            "values('Bonus Act Formula','if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833))'," +
                            "'Component{Basic}${Gross Salary}$')";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Insert into PRoll_Formula(FormulaName,Expression,Component) " +
                           "values('Bonus Yearly','(if({Gross Salary}>21000,0,(if(Component{Basic}>7000,7000,Component{Basic})*0.0833)))*{TotalPayDays}/{TotalSalaryCalendarDays}'," +
                           "'Component{Basic}${Gross Salary}${TotalPayDays}${TotalSalaryCalendarDays}$')";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table Categories Add IsDSameDayForCLate int";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        strSqlCmd = "  alter table proll_mastercompany Add FullPayMultiShiftId int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table Locations Add AttRegAppWorkFlowId int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The res declared in this block is separate from the Access branch's
                        // variable of the same name. The guarded insert works the same way.
                        strSqlCmd = "Select Count(*) from VisibleInvisibleOpESS where ScreenName='EmployeeShiftAllowance'";
                        int res = eTime_ExecuteScalarInt(strSqlCmd, "");
                        if (res == 0)
                        {
                            strSqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeShiftAllowance',0";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }

                        strSqlCmd = "create table dbo.Proll_EmployeeShiftAllowance(EmployeeShiftAllowanceId int  identity(1,1), " +
                            " AttendanceDate DateTime,EmployeeId int,ShiftId int,Present float,Remarks varchar(200),ManagerRemarks varchar(200),AppliedDate DateTime,IsApproved int,ApprovedDate DateTime,ApprovedBy varchar(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        strSqlCmd = "  alter table PRoll_SalaryStructureHeads Add IsCalOnPayrollProcess int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Update PRoll_SalaryStructureHeads set IsCalOnPayrollProcess =0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "Select Count(*) from VisibleInvisibleOpESS where ScreenName='CompanyPolicy'";
                        res = eTime_ExecuteScalarInt(strSqlCmd, "");
                        if (res == 0)
                        {
                            strSqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'CompanyPolicy',0";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }

                        // The two document tables created here (CompanyPolicy and CompanyForms)
                        // use identity keys with no primary key declared.
                        strSqlCmd = "  create table dbo.PRoll_CompanyPolicy(CompanyPolicyId int  identity(1,1), " +
                            " CompanyPolicyName varchar(200),Description varchar(200),AttachedfilePath varchar(240))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  create table dbo.PRoll_CompanyForms(CopmayFormId int  identity(1,1), " +
                            " CompanyFormType varchar(200),CompanyFormName varchar(200),CompanyFormDescription varchar(240),AttachedfilePath varchar(240))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table MailDetails Add DomainName varchar(500)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Decimal(12,0) stores whole surcharge amounts only. The following update
                        // sets every existing row to 0.
                        strSqlCmd = "  alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add CurrentMonthSurcharge Decimal(12,0)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  Update PRoll_ActualEmployeePF_ESI_PT_Deductions set CurrentMonthSurcharge =0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Decimal(12,2) allows 10 integer digits, so the largest MaxAmount
                        // inserted below (100000000, 9 digits) fits. Any bound above 9999999999.99
                        // would not fit.
                        strSqlCmd = "create table dbo.SurchargeRates (SurchargeRateId int  identity(1,1)," +
                           "EffectiveFrom DateTime,MinAmount Decimal(12,2),MaxAmount Decimal(12,2),SurchargeRate Decimal(12,2))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        strSqlCmd = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',5000000,10000000,10)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        strSqlCmd = "Insert into SurchargeRates (EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) values('2017-04-01',10000000,100000000,15)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table Proll_journalvoucher Add IsNetEarning int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        strSqlCmd = "  Update Proll_journalvoucher set IsNetEarning =0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table PRoll_MasterCompany Add IsOTApprovalRequired int";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "create table dbo.EmployeeOTApproved (EmployeeOTApprovedId int  identity(1,1)," +
                           "AttendanceDate DateTime,EmployeeId int,OverTime int,ActualOverTime int,AppliedDate DateTime,Remarks varchar(200),ManagerRemarks varchar(500),IsApproved int,ApprovedDate DateTime,ApprovedBy varchar(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // These two screen rows are inserted without the count check used for
                        // EmployeeShiftAllowance and CompanyPolicy. Each is written every time
                        // this statement is reached.
                        strSqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'EmployeeOTClaim',0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        strSqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'ManagerOTClaim',0";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        strSqlCmd = "  alter table EmployeesAudit Add IsNavigateGMap int";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        // Here the three DataCollectorService columns use the throwing helper
                        // inside the try. If the statement throws, NavigationHours and the
                        // web-application flag below are not set.
                        strSqlCmd = "  alter table DataCollectorService Add IsValidateEmployeeCode int ,MaxEmployeeCodeLength int, NotifiedEmailIds varchar(200)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table Employees Add IsNavigateGMap int";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        strSqlCmd = "  alter table MasterSettings Add  NavigationHours varchar(50)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = " Update MasterSettings set  NavigationHours='09:00-18:30'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Web installs get 0, others 1, written to every MasterSettings row. This
                        // is the last statement of the region.
                        if (IsWebApplication)
                        {
                            strSqlCmd = "  Update  MasterSettings set  issingleatttable=0";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }
                        else
                        {
                            strSqlCmd = "  Update  MasterSettings set  issingleatttable=1";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }

                    }
                    catch (Exception)
                    {
                    }
                    // The project tables and IsShowInNetEarningOnly share one try. If AttProjects
                    // already exists, the other two steps are skipped.
                    try
                    {
                        strSqlCmd = "create table dbo.AttProjects (ProjectId int identity(1,1),ProjectCode varchar(50),ProjectName varchar(50),ProjectDescription varchar(200))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "create table dbo.EmployeeProjects (EmployeeProjectId int identity(1,1),ProjectId int,EmployeeId int,ProjectFromDate varchar(50),ProjectToDate varchar(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // A bit column holds 0, 1 or null. Existing rows start at null because no
                        // update follows.
                        strSqlCmd = "alter table PRoll_SalaryHeads Add IsShowInNetEarningOnly bit";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                    }
                    catch (Exception)
                    {
                    }
                    #endregion

                    // The payroll permission tree. Id 105 is a root (ParentId 0), with 106 and 114
                    // under it. Ids 107 to 113 hang from 106 and ids 115 to 126 hang from 114.
                    // Parents are inserted before their children, so each ParentId refers to a row
                    // written earlier in this sequence or already present.
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=105";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(105,'Payroll',0)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=106";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(106,'Master',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=107";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(107,'DashBoard',106)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=108";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(108,'MasterCompany',106)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=109";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(109,'PTGroup',106)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=110";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(110,'PTGroupRate',106)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=111";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(111,'PFESIRate',106)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=112";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(112,'LaborWelfareDetails',106)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=113";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(113,'ImportFromExcel',106)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=114";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(114,'PayrollInput',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=115";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(115,'PRoll_Month',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=116";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(116,'SalaryStructure',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=117";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(117,'SalaryHead',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=118";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(118,'AssignSalaryHeads',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=119";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(119,'Formula',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=120";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(120,'PFZeroPension',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=121";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(121,'RestrictEmployerPF',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=122";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(122,'Company',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=123";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(123,'FinancialInstitution',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=124";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(124,'WeeklySettings',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=125";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(125,'DailyLOPSettings',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=126";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(126,'EmployeeLoan',114)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    // Ids 127 to 130 sit directly under 105, and 130 then becomes the parent of
                    // ids 131 to 147 below.
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=127";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(127,'ExpenseClaim',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=128";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(128,'AssetTracker',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=129";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(129,'PayrollEmployees',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=130";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(130,'PreSalaryTransaction',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=131";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(131,'EmployeeAdvance',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=132";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(132,'EmployeeAdditionalEarning',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=133";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(133,'EmployeeAdditionalDeduction',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=134";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(134,'EmployeeIncentive',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=135";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(135,'EmployeeBonus',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=136";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(136,'EmployeeVolPF',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=137";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(137,'EmployeeOTLOPReversal',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=138";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(138,'FBPEmployeeProfSubmissionDetails',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=139";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(139,'EmployeeTDSExemption',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=140";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(140,'Increment',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=141";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(141,'SalaryRevisionHistory',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=142";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(142,'EmployeeArrear',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=143";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(143,'Gratuity',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=144";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(144,'EmployeeLeaveEncashment',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=145";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(145,'EmployeeITSummary',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=146";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(146,'EmployeeFBPAllotment',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=147";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(147,'EmployeesLTAAdjustmentDone',130)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    // Ids 148 to 152 return to ParentId 105, closing the payroll tree.
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=148";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(148,'PayrollSalaryTransaction',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=149";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(149,'PayrollPayout',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=150";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(150,'PayrollReports',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=151";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(151,'ReportWriter',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=152";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(152,'EmployeeAuditLogs',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }


                    // Id 153 is a second root with ParentId 0, outside the payroll tree.
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=153";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(153,'Recalculate Attendance',0)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }


                    // Ids 165 to 167 hang under 105. Ids 154 to 164 are not written by this
                    // method.
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=165";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(165,'Advance Option',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=166";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(166,'Report Writer',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }
                    strSqlCmd = "Select count(*) from Permissions where PermissionId=167";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0) { strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) values(167,'Employee Audit Log',105)"; eTime_ExecuteNonQuery(strSqlCmd, ""); }


                    // Ids 195 to 201 all hang under ParentId 76, which this method never inserts.
                    // They rely on a row with that id already being in Permissions.
                    strSqlCmd = "select count(*) from Permissions where PermissionId=195";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 195,'ViewDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }

                    strSqlCmd = "select count(*) from Permissions where PermissionId=196";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 196,'ModifyDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=197";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 197,'ViewDeviceLogs',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=198";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 198,'ModifyDeviceLogs',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }



                    strSqlCmd = "select count(*) from Permissions where PermissionId=199";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 199,'UploadUserToDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=200";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 200,'DeleteUserToDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=201";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 201,'BlockUnblockUsersInDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }

                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle DDL uses ADD(...) with parentheses, NUMBER(10,0) for integers of up
                    // to 10 digits and VARCHAR2 for strings. Unquoted names are stored in upper
                    // case, so the upper-case spelling matches the mixed-case names used
                    // elsewhere.
                    strSqlCmd = "alter table  EXCELATTENDANCELOGS_REPORT ADD(SLNOSTARTFROM NUMBER(10,0), FIELD47 VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = " alter table MASTERSETTINGS ADD(ISSHOWPAYROLL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table EXCELATTENDANCELOGS_REPORT ADD(FIELD45 VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table EXCELATTENDANCELOGS_REPORT ADD(FIELD46 VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table PRoll_MasterCompany ADD (MAILAPPROVALURL VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table EMPLOYEELEAVEENTRIES ADD (ATTACHMENTFILENAME VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table DEVICES ADD(MACHINEID VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table DEVICES ADD (ISFACEDEVICE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table PARALLELDATABASEEXPORTDETAILS ADD(MACHINEID VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "alter table DATACOLLECTORSERVICE ADD(SENDMAILREPORTTOABSENT NUMBER(10,0),SENDMAILREPORTTOLATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (ISCHECKDBLICENSEONLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table EMPLOYEES ADD (ISNAVIGATEGMAP NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table EMPLOYEESAUDIT ADD (ISNAVIGATEGMAP NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // Columns already present make an ADD fail, and the try/catch variant confines
                    // that failure to the one statement. The statements that follow can therefore
                    // be run in any state of the table.
                    strSqlCmd = "  alter table MASTERSETTINGS ADD (ISBACKGROUNDLEAVERUNNING NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (MONTHLYCUSTOMIZEREPORT2NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (DAILYCUSTOMIZEREPORT2NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (DAILYCUSTOMIZEREPORT1NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (MONTHLYCUSTOMIZEREPORT1NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (DAILYCUSTOMIZEREPORT3NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (MONTHLYCUSTOMIZEREPORT3NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (MONTHLYCUSTOMIZEREPORT3NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (MAILAPPROVALURL VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table MASTERSETTINGS ADD (MONTHLYCUSTOMIZEREPORT3NAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    strSqlCmd = "  alter table EMPLOYEELEAVEMANUALENTRY ADD (REMARKS VARCHAR2(250))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // If the CREATE throws because the table exists, the trigger statement is
                    // skipped as well. An existing table keeps whatever trigger it already has.
                    try
                    {
                        strSqlCmd = "create table USERDEPARTMENTS(" +
                           " USERDEPARTMENTID NUMBER(10,0), " +
                           "USERID NUMBER(10,0), " +
                           "DEPARTMENTID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // The trigger fills USERDEPARTMENTID only when an insert leaves it null.
                        // It reads NVL(MAX(id),0)+1: an empty table gives 1, and a table whose
                        // highest id is 7 gives 8. The quoted name "USERDEPARTMENTS" must be in
                        // upper case to match the unquoted CREATE above.
                        strSqlCmd = "CREATE OR REPLACE TRIGGER  \"TGR_USERDEPARTMENTS\" " +
                             " BEFORE insert on \"USERDEPARTMENTS\" for each row " +
                             " WHEN (new.USERDEPARTMENTID IS NULL) begin SELECT (SELECT NVL(MAX(USERDEPARTMENTID),0)+1  FROM USERDEPARTMENTS)" +
                             " INTO :new.USERDEPARTMENTID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // The columns match the Access and SQL Server tables, with upper-case
                        // names, NUMBER(10,0) and VARCHAR2. The format columns start at 50 here as
                        // well.
                        strSqlCmd = "  create table PARALLELATTEXPORTDETAILS(" +
                      "	ISPARALLELATTEXPORT NUMBER(10,0) ," +
                       "	DATABASETYPE VARCHAR2(255) ," +
                       "	AUTHENTICATION VARCHAR2(255) ," +
                       "	DATABASESERVER VARCHAR2(255) ," +
                       "	DATABASENAME VARCHAR2(255) ," +
                       "	USERNAME VARCHAR2(255) ," +
                       "	DATABASEPASSWORD VARCHAR2(255) ," +
                       "	SERVICENAME VARCHAR2(255) ," +
                       "	PORTNUMBER VARCHAR2(255) ," +
                       "	FILEPATH VARCHAR2(255) ," +
                       "	TABLENAMEMAPPEDFIELD VARCHAR2(255) ," +
                       "	EMPLOYEECODEMAPPEDFIELD VARCHAR2(255) ," +
                       "	EMPLOYEECODELENGTH VARCHAR2(255) ," +
                       "	ISEMPLOYEECODEPREFIX NUMBER(10,0) ," +
                       "	EMPLOYEECODEPREFIXTEXT VARCHAR2(255) ," +
                       "	ATTENDANCEDATEMAPPEDFIELD VARCHAR2(255) ," +
                       "	SHIFTCODEMAPPEDFIELD VARCHAR2(255) ," +
                        "	SHIFTBEGINTIMEMAPPEDFIELD VARCHAR2(255) ," +
                        "	RESERVEDFIELD1MAPPEDFIELD VARCHAR2(255) ," +
                        "	RESERVEDFIELD1MAPPEDFIELDVALUE VARCHAR2(255) ," +
                        "	RESERVEDFIELD2MAPPEDFIELD VARCHAR2(255) ," +
                        "	RESERVEDFIELD2MAPPEDFIELDVALUE VARCHAR2(255) ," +
                        "	RESERVEDFIELD3MAPPEDFIELD VARCHAR2(255) ," +
                        "	RESERVEDFIELD3MAPPEDFIELDVALUE VARCHAR2(255) ," +
                       "	SHIFTENDTIMEMAPPEDFIELD VARCHAR2(50) ," +
                       "	INTIMEMAPPEDFIELD VARCHAR2(50) ," +
                       "	OUTTIMEMAPPEDFIELD VARCHAR2(50) ," +
                      "	LATEBYMAPPEDFIELD VARCHAR2(50) ," +
                       "	EARLYBYMAPPEDFIELD VARCHAR2(50) ," +
                        "	TOTALDURATIONMAPPEDFIELD VARCHAR2(50) ," +
                       "	WORKDURATIONMAPPEDFIELD VARCHAR2(50) ," +
                        "	OVERTIMEMAPPEDFIELD VARCHAR2(100) ," +
                      "	STATUSCODEMAPPEDFIELD VARCHAR2(100) ," +
                      "	STATUSMAPPEDFIELD VARCHAR2(200) ," +
                      "	ISINTIMEDATATIME NUMBER(10,0) ," +
                      "	INTIMEDATEFORMAT VARCHAR2(50) ," +
                      "	ISOUTTIMEDATATIME NUMBER(10,0) ," +
                      "	OUTTIMEDATEFORMAT VARCHAR2(50)," +
                     "	INTIMENULLVALUE VARCHAR2(50)," +
                      "	OUTTIMENULLVALUE VARCHAR2(50)," +
                      "LATEBYFORMAT VARCHAR2(50),EARLYBYFORMAT VARCHAR2(50),TOTALDURATIONFORMAT VARCHAR2(50),WORKDURATIONFORMAT VARCHAR2(50),OVERTIMEFORMAT VARCHAR2(50)) ";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Unquoted mixed-case names are folded to upper case by Oracle, so this
                        // insert reaches the upper-case columns created above. It writes the same
                        // default row as the other branches.
                        strSqlCmd = "  insert into ParallelAttExportDetails(IsParallelAttExport," +
                            "DatabaseType," +
                            "Authentication," +
                            "DatabaseServer," +
                            "DatabaseName) values('0','SQL Server','Windows Authentication','Localhost','SmartOffice')";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                    catch (Exception)
                    {
                    }

                    // On a table created just above, this ADD fails and the format columns keep
                    // VARCHAR2(50); an older table receives them at VARCHAR2(255).
                    strSqlCmd = "alter table PARALLELATTEXPORTDETAILS ADD(LATEBYFORMAT VARCHAR2(255),EARLYBYFORMAT VARCHAR2(255),TOTALDURATIONFORMAT VARCHAR2(255),WORKDURATIONFORMAT VARCHAR2(255),OVERTIMEFORMAT VARCHAR2(255))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                    // In this try block, statements that use the throwing helper end the block on
                    // failure. The statements that use the try/catch variant do not end it.
                    try
                    {
                        strSqlCmd = "  alter table MASTERSETTINGS ADD (MEMOALLEMPSIGNATURE VARCHAR2(2000))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table CATEGORIES ADD (ISDSAMEDAYFORCLATE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // ATTREGAPPWORKFLOWID is added both to MasterSettings and, in the next
                        // statement, to LOCATIONS. The Access and SQL Server branches add it only
                        // to Locations.
                        strSqlCmd = "  alter table MasterSettings ADD (ATTREGAPPWORKFLOWID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table LOCATIONS ADD (ATTREGAPPWORKFLOWID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table MAILDETAILS ADD (DOMAINNAME VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Using the try/catch variant here means a second add of
                        // ISDSAMEDAYFORCLATE cannot end the block. The first add, two statements
                        // above, uses the throwing helper and would already have ended the block
                        // if it failed.
                        strSqlCmd = "  alter table CATEGORIES ADD (ISDSAMEDAYFORCLATE NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        strSqlCmd = "  alter table PROLL_MASTERCOMPANY ADD (ISOTAPPROVALREQUIRED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        // Oracle's DATE type holds both the date and the time of day. This table
                        // declares no id column, so rows are told apart only by their field
                        // values.
                        strSqlCmd = "  create table EMPLOYEEOTAPPROVED (" +
                         "ATTENDANCEDATE DATE,EMPLOYEEID NUMBER(10,0),OVERTIME NUMBER(10,0),ACTUALOVERTIME NUMBER(10,0),REMARKS VARCHAR2(500),MANAGERREMARKS VARCHAR2(500)," +
                         "APPLIEDDATE DATE,ISAPPROVED NUMBER(10,0),APPROVEDDATE DATE,APPROVEDBY VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = "  alter table EMPLOYEESAUDIT ADD (ISNAVIGATEGMAP NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        strSqlCmd = "  alter table DATACOLLECTORSERVICE ADD (ISVALIDATEEMPLOYEECODE NUMBER(10,0) ,MAXEMPLOYEECODELENGTH NUMBER(10,0), NOTIFIEDEMAILIDS VARCHAR2(200))";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        strSqlCmd = "  alter table EMPLOYEES ADD (ISNAVIGATEGMAP NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(strSqlCmd, "");

                        // The throwing helper is used here, so a NAVIGATIONHOURS column that
                        // already exists skips the default-hours update and the web-application
                        // flag below.
                        strSqlCmd = "  alter table MASTERSETTINGS ADD  (NAVIGATIONHOURS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        strSqlCmd = " Update MasterSettings set  NavigationHours='09:00-18:30'";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                        if (IsWebApplication)
                        {
                            strSqlCmd = "  Update  MasterSettings set  issingleatttable=0";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }
                        else
                        {
                            strSqlCmd = "  Update  MasterSettings set  issingleatttable=1";
                            eTime_ExecuteNonQuery(strSqlCmd, "");
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // ProjectId is NUMBER(10,2), which allows two decimal places. The trigger
                        // below always produces whole numbers, because it adds 1 to the current
                        // maximum or to 0.
                        strSqlCmd = "create table AttProjects (ProjectId Number(10,2),ProjectCode varchar2(50),ProjectName varchar2(50),ProjectDescription varchar2(200))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        // Quoted names are case-sensitive in Oracle, and the unquoted CREATE TABLE
                        // above stores the name as ATTPROJECTS, so the trigger quotes that upper-case
                        // name. If it fails, the EmployeeProjects statements after it in this try
                        // are skipped.
                        strSqlCmd = "CREATE OR REPLACE TRIGGER  \"TGR_AttProjects\" " +
                             " BEFORE insert on \"ATTPROJECTS\" for each row " +
                             " WHEN (new.ProjectId IS NULL) begin SELECT (SELECT NVL(MAX(ProjectId),0)+1  FROM AttProjects)" +
                             " INTO :new.ProjectId FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSqlCmd, "");


                        strSqlCmd = "create table EmployeeProjects (EmployeeProjectId Number(10,2),ProjectId Number(10,2),EmployeeId Number(10,2),ProjectFromDate varchar2(50),ProjectToDate varchar2(50))";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                        // Uses the same MAX+1 id scheme and the same quoted upper-case table name
                        // as the AttProjects trigger.
                        strSqlCmd = "CREATE OR REPLACE TRIGGER  \"TGR_EmployeeProjects\" " +
                             " BEFORE insert on \"EMPLOYEEPROJECTS\" for each row " +
                             " WHEN (new.EmployeeProjectId IS NULL) begin SELECT (SELECT NVL(MAX(EmployeeProjectId),0)+1  FROM EmployeeProjects)" +
                             " INTO :new.EmployeeProjectId FROM   dual; end;";
                        eTime_ExecuteNonQuery(strSqlCmd, "");

                    }
                    catch (Exception)
                    {
                    }

                    // The device permissions 195 to 201 are added under ParentId 76 with the same
                    // count-then-insert guard as in the SQL Server branch.
                    strSqlCmd = "select count(*) from Permissions where PermissionId=195";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 195,'ViewDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }

                    strSqlCmd = "select count(*) from Permissions where PermissionId=196";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 196,'ModifyDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=197";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 197,'ViewDeviceLogs',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=198";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 198,'ModifyDeviceLogs',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=199";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 199,'UploadUserToDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=200";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 200,'DeleteUserToDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }


                    strSqlCmd = "select count(*) from Permissions where PermissionId=201";
                    if (eTime_ExecuteScalarInt(strSqlCmd, "") == 0)
                    {
                        strSqlCmd = "Insert into Permissions(PermissionId,Permission,ParentId) Values( 201,'BlockUnblockUsersInDevice',76)";
                        eTime_ExecuteNonQuery(strSqlCmd, "");
                    }
                }

                // This runs after whichever engine branch matched, or after none, and it sits
                // outside every try. If it throws, the exception leaves the method and the
                // in-memory version below stays unchanged. The update has no WHERE clause, so
                // every MasterSettings row gets the new version text.
                strSqlCmd = "Update MasterSettings set Version='Smart Office Suite 8.7'";
                eTime_ExecuteNonQuery(strSqlCmd, "");
                // The caller sees the new value through the ref parameter. A further Contains test
                // for the 8.6 marker on this object therefore fails, so the method does nothing on
                // a second call with the same object.
                objMasterDetail.Version = "Smart Office Suite 8.7";
            }
            // The result is always empty. Failures inside the try blocks are absorbed by their
            // catches and never reach the caller through this value.
            return "";
        }
    }
}
