/*
 * Upgrades the application's database schema and seed data from the "Smart Office Suite 9.3"
 * release label to 9.4, with one branch each for MS Access, SQL Server and Oracle. A single method
 * checks the version string in the passed master-detail object and picks a branch from the
 * inherited DatabaseType value. Each branch sends a long fixed sequence of ALTER, CREATE, UPDATE
 * and INSERT statements through the inherited execute helpers, reusing one string variable for
 * every statement. Most statements that could collide with earlier state are wrapped in one of
 * three ways: a try block, the helper named for try/catch, or a count that must be 0 before an
 * insert. After the branch, the version row in MasterSettings and the object's Version are both
 * set to 9.4, so the same call made again with that object does nothing. Three private helpers
 * with empty bodies are called at fixed points in the sequence.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Web.Mvc;
using System.Data.SqlClient;
using eTimeMate;
using System.Web;
using ClosedXML.Excel;
using System.Net.Mime;
using System.Media;
using log4net;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {

        #region programback
       


    /// <summary>
    /// Runs the 9.3 to 9.4 upgrade and returns an empty string on every path, so callers learn the
    /// outcome only through objMasterDetail. The object is passed by ref and its Version property
    /// is rewritten in place. For example, "Smart Office Suite 9.3" ends as "Smart Office Suite
    /// 9.4", while a Version of "Smart Office Suite 9.4" leaves both the object and the database
    /// untouched.
    /// </summary>
    private string OfficueSuite93to94(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
{
    // Holds one statement at a time. Each assignment replaces the previous text before the next
    // execute call, so no two statements are ever sent together.
    string SqlCmd = string.Empty;
    // String.Contains compares ordinally and case-sensitively. "Smart Office Suite 9.3" and any
    // longer string holding it match, while "smart office suite 9.3" or a 9.4 value skip the whole
    // body. Once the run below finishes, Version reads 9.4, and that is what stops a second call
    // from repeating the statements.
    if (objMasterDetail.Version.Contains("Smart Office Suite 9.3"))
    {

        #region ms access
        // DatabaseType is compared exactly here and for SQL Server, but lowercased for Oracle, so
        // "Oracle" and "ORACLE" both reach that branch while "ms access" reaches none. A null
        // DatabaseType fails both equality checks and then throws at the ToLower call. Any other
        // value skips all schema work but still reaches the version update after the branches.
        if (DatabaseType == "MS Access")
        {

                    // This branch uses Access SQL types throughout: Text(n) and Memo for strings,
                    // AutoIncrement for generated ids, float for amounts and OLE Object for binary
                    // data. Statements passed one by one to the try/catch helper do not depend on
                    // each other's outcome.
                    SqlCmd = "alter table PreserveEmployeeAttendance Add ToDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Columns added to Employees are added again to EmployeesAudit with the same
                    // name and type, as later with MobilePunchTimeZoneId, PanStatus and
                    // MaritialStatus, so the two tables keep matching columns.
                    SqlCmd = "alter table Employees Add IsFingerPrintIssue int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeesAudit Add IsFingerPrintIssue int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // AutoIncrement gives AttOverrideCutOffId its generated values. This table,
                    // like the payroll tables created below, declares no primary key. Only the
                    // Form 24Q tables and DeviceGroups further down declare one.
                    SqlCmd = "create table AttOverrideCutOff (AttOverrideCutOffId AutoIncrement Not Null, StartDay int, EndDay int, CutOffDay int)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);


                    // The column add and the seeding update share one try block. If the add
                    // throws, for example because IsAutoCreditLeave already exists, the catch
                    // skips the update. So every MasterSettings row is set to 1 only in the run
                    // that creates the column, and a value changed afterwards is not reset by a
                    // repeat run.
                    try
                    {
                        SqlCmd = "alter table MasterSettings Add IsAutoCreditLeave int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update MasterSettings set IsAutoCreditLeave =1";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }

                    // One ALTER adds three text columns. Text with no length takes the engine's
                    // default text size, while the SQL Server and Oracle branches give the same
                    // columns 50 characters.
                    SqlCmd = "alter table ExcelAttendanceLogs_Report Add LateByNullValue Text,EarlyByNullValue Text,WorkDurationNullValue Text";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table MasterSettings Add InWorkCode int, OutWorkCode int, BreakOutWorkCode int, BreakInWorkCode int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Same add-then-seed pattern: CalcWhilePayrollProcessOrder starts at 0 for
                    // every existing salary structure head, and the reset to 0 runs only when the
                    // add does not throw.
                    try
                    {
                        SqlCmd = "alter table PRoll_SalaryStructureHeads Add CalcWhilePayrollProcessOrder int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update PRoll_SalaryStructureHeads set CalcWhilePayrollProcessOrder =0";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }

                    // AttendanceLogs and the four AttendanceLogs_n_2018 tables named here each get
                    // the same three break columns. Tables with other suffixes are left as they
                    // are by this branch.
                    SqlCmd = "alter table AttendanceLogs Add Break1InTime Text,Break1OutTime Text,BreakHourDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table AttendanceLogs_5_2018 Add Break1InTime Text,Break1OutTime Text,BreakHourDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table AttendanceLogs_6_2018 Add Break1InTime Text,Break1OutTime Text,BreakHourDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table AttendanceLogs_7_2018 Add Break1InTime Text,Break1OutTime Text,BreakHourDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table AttendanceLogs_8_2018 Add Break1InTime Text,Break1OutTime Text,BreakHourDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // ProductionIncentive is an int and ProductionIncentiveHHMM is text of up to
                    // 50 characters. The matching MaxProductionIncentive column goes onto
                    // Categories in the next statement.
                    SqlCmd = "alter table AttendanceLogs Add ProductionIncentive int,ProductionIncentiveHHMM Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Categories Add MaxProductionIncentive int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Devices Add DepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // Amount-like columns in this branch are float. The SQL Server branch stores
                    // the same BasicRateDaily as decimal(10,0).
                    SqlCmd = "alter table Employees Add BasicRateDaily float";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Employees Add IsOldEmployee int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Categories Add IsRoundFigureSalaryHeadAmount int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add MaxEmployeeCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Three flag columns are added in one statement. They start null on existing
                    // rows and are set to 0 further down, after the second
                    // CalcWhilePayrollProcessOrder block.
                    SqlCmd = "alter table PRoll_SalaryStructureHeads Add IsCalculateBasicDaily int,IsCalculateDAOnSlab int,IsCalculateShiftAllowance int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // Five payroll lookup tables follow. Each has an AutoIncrement id marked Not
                    // Null and carries no other constraint, so duplicate department, shift or date
                    // rows are not rejected by the database.
                    SqlCmd = "create table DepartmentWiseBasicRate (DepartmentWiseBasicRateId AutoIncrement Not Null, DepartmentId int, OldEmployeeBasisRate float, NewEmployeeBasicRate float)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // In this branch ReplacementDepartment holds only a department and a date; the
                    // SQL Server table adds an EmployeeId column.
                    SqlCmd = "create table ReplacementDepartment (ReplacementDepartmentId AutoIncrement Not Null, DepartmentId int, AttendanceDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table ShiftAllowanceRates (ShiftAllowanceRateId AutoIncrement Not Null, Days int, DepartmentId int, ShiftId int,ShiftAllowanceRate float)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table DASlabsRates (DASlabRateId AutoIncrement Not Null, BasicMultiplication float, BasicStart float,BasicEnd float,PayrollMonth DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table EmployeeNoWorkDates (EmployeeNoWorkDateId AutoIncrement Not Null, EmployeeId int, AttendanceDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Categories Add IsRoundOTtoNearest int,RoundOTtoNearestMins int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table PRoll_SalaryStructureHeads Add IsCalculateOTCalculation int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table PRoll_SalaryStructureHeads Add IsconsiderForOTCalc int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // BodyText is Memo so it can hold text longer than a sized Text column. The
                    // SQL Server and Oracle branches cap the same column at 2000 characters.
                    SqlCmd = "alter table MasterSettings Add IsSendDataInAPI int,APIURL Text(200),MethodType Text(200),SuccessResponseCode Text(200),BodyText Memo";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeeLeaveEntries Add LeaveAppliedBy Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    
                    // A second add-then-seed of CalcWhilePayrollProcessOrder. If the first block
                    // already added the column and this add throws, the catch skips the reset and
                    // the values from the first block stay.
                    try
                    {
                        SqlCmd = "alter table PRoll_SalaryStructureHeads Add CalcWhilePayrollProcessOrder int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update PRoll_SalaryStructureHeads set CalcWhilePayrollProcessOrder =0";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }

                    // These four null-to-0 updates run outside any try block. An exception from
                    // one of them leaves the method before the remaining steps and before the
                    // version change, so the stored version stays 9.3. The WHERE clause touches
                    // only null rows: a head with IsCalculateDAOnSlab = 1 keeps 1, a null becomes
                    // 0, and a repeat run changes nothing.
                    SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateBasicDaily =0 where IsCalculateBasicDaily is null";
                    eTime_ExecuteNonQuery(SqlCmd);
                    SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateDAOnSlab =0 where IsCalculateDAOnSlab is null";
                    eTime_ExecuteNonQuery(SqlCmd);
                    SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateShiftAllowance =0 where IsCalculateShiftAllowance is null";
                    eTime_ExecuteNonQuery(SqlCmd);

                    SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateOTCalculation =0 where IsCalculateOTCalculation is null";
                    eTime_ExecuteNonQuery(SqlCmd);

                    // IsSpinningMillClient follows the add-then-seed pattern. Every
                    // PRoll_MasterCompany row starts at 0 only in the run where the add succeeds.
                    try
                    {
                        SqlCmd = "alter table PRoll_MasterCompany Add IsSpinningMillClient int";
                        eTime_ExecuteNonQuery(SqlCmd);

                        SqlCmd = "Update PRoll_MasterCompany set IsSpinningMillClient =0";
                        eTime_ExecuteNonQuery(SqlCmd);

                    }
                    catch (Exception ex)
                    { }

                    // Each ESS screen row is inserted only when a count by ScreenName returns 0,
                    // so repeat runs do not add a second copy. ScreenName and MobileMenuText
                    // receive the same text, and both visibility flags start at 1.
                    try
                    {
                        SqlCmd = "select count(*) from VisibleInvisibleOpESS where ScreenName='ColleaguesOnLeave'";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) select 'ColleaguesOnLeave',1,1,'ColleaguesOnLeave'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "select count(*) from VisibleInvisibleOpESS where ScreenName='IsShowPeersEmployeeLeaves'";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) select 'IsShowPeersEmployeeLeaves',1,1,'IsShowPeersEmployeeLeaves'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }
                    }
                    catch (Exception ex)
                    { }


                    // Permission rows 169, 170 and 171 use the same count-then-insert guard, keyed
                    // on PermissionId, each with ParentId '0'. In this branch these checks sit
                    // outside any try block, so a failing count or insert leaves the method before
                    // the version update.
                    SqlCmd = "select count(*) from permissions where PermissionId=169";
                    if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                    {
                        SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '169','ExportToExcelReport','0'";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }

                    SqlCmd = "select count(*) from permissions where PermissionId=170";
                    if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                    {
                        SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '170','ExportToPDFReport','0'";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }

                    SqlCmd = "select count(*) from permissions where PermissionId=171";
                    if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                    {
                        SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '171','ExportToWordReport','0'";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }


                    SqlCmd = "alter table PRoll_EmployeeTaxComputation Add StanderedDeductionAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);


                    // alter column changes the type of the existing ValidTo column in place to
                    // DateTime. The next statement makes the same change to ValidFrom.
                    SqlCmd = "alter table PRoll_SalaryStructureHeads alter column ValidTo DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);


                    SqlCmd = "alter table PRoll_SalaryStructureHeads alter column ValidFrom DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Three more payroll tables, each keyed by an AutoIncrement id. Amount and
                    // ProducedUnit are float here, while the SQL Server branch gives them
                    // decimal(10,2).
                    SqlCmd = "create table Proll_DeptWiseSalaryHeadRate (DeptWiseSalaryHeadRateId AutoIncrement Not Null, DepartmentId int, SalaryHeadId int,Amount float)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "create table Proll_DayWiseProductionUnit (DayWiseProductionUnitId AutoIncrement Not Null, EmployeeId int,AttendanceDate DateTime,ProducedUnit float)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table Proll_EmpDeptWorkedDayWise (EmpDeptWorkedDayWiseId AutoIncrement Not Null, EmployeeId int, DepartmentId int,AttendanceDate DateTime,IsOverride int)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EmployeeReportingManagers Add UserId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_MasterCompany Add  isConsiderasmastercoinpayslip int,MaxLossOnPropertyAmount float,Max80EEAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_EmployeeArrearAmount Add PayrollMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Employees Add IsOverridePFSetting int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // This UPDATE has no WHERE clause. Every PRoll_PF_ESICRates row gets these two
                    // values each time the step runs, replacing whatever was stored.
                    SqlCmd = "update PRoll_PF_ESICRates set PF_Employeer_PensionfundPercentage='8.33',PF_Employeer_RemainingPercentage='3.67'";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_MasterCompany Add IsShowZeroTheoriticalInPayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table MasterSettings Add DeviceType Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table MasterSettings Add MaxBackupFPAllowed int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // Long and Number are Access type names. The SQL Server branch adds the same
                    // two columns as int and float, and Oracle adds them as Number(10,0).
                    SqlCmd = "alter table AttendanceLogs Add LeaveTypeId2 Long,LeaveStatus2 Number";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // cmd_param is OLE Object for binary content. The same column is
                    // varbinary(max) in SQL Server and LONG RAW in Oracle.
                    SqlCmd = "alter table devicecommands Add HDeviceCommand Text,cmd_param OLE Object,CmdParmStr Text";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add IsUseFpDataCovDLL int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // DisplayOrder is added with no value, so existing leave types hold null until
                    // something writes an order.
                    SqlCmd = "alter table LeaveTypes Add DisplayOrder int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Employees Add MobilePunchTimeZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeesAudit Add MobilePunchTimeZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table MasterSettings Add ClutureTimeZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Thirteen int columns are added in one statement. The SQL Server and Oracle
                    // branches add the same thirteen names.
                    SqlCmd = "alter table MasterSettings Add WorkCode int,HolidayGroup int,EmployeeLeaveManualEntry int,CarryForwardEmployeeLeave int,DeviceLogsWithAttPhoto int,EmployeeAnnualLeaveAccrual int,OverrideLeaveBalance int,CustomHeaderText int,GraphicReport int,ReminderForReportingManager int,DeviceLogReportMatrix int,DailyCustomize int,ClassifiedAggreate int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Employees Add PanStatus Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeesAudit Add PanStatus Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // The time-zone table creation and its seed rows share this try block. Its
                    // empty catch lets the steps after it run whatever happens inside.
                    try
                    {
                        SqlCmd = "create table MobileAppTimeZones (MobileAppTimeZoneId AutoIncrement Not Null, DisplayName Text(240))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                        // Adds one row per time zone known to the host operating system, so the
                        // row count and display names depend on the machine running the upgrade.
                        // No check looks for rows already present. Only an exception from the
                        // create call above would skip this loop.
                        foreach (var zone in TimeZoneInfo.GetSystemTimeZones())
                        {
                            // Single quotes in the display name are doubled so the name stays one
                            // SQL string literal. A name such as O'Brien Time becomes 'O''Brien
                            // Time' inside the VALUES list.
                            SqlCmd = "Insert into MobileAppTimeZones(DisplayName) values('" + zone.DisplayName.Replace("'", "''") + "')";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                    }
                    catch (Exception ex) { }

                    // Runs whatever happened in the time-zone block, since that block's catch
                    // absorbs its exceptions.
                    UpdateNewFinancialYearValuesMSAccess();

                    // Unlike the earlier tables, the three Form 24Q tables here declare their
                    // AutoIncrement id as Primary key. The \t escapes put tab characters between
                    // column definitions, which the engine reads as whitespace.
                    SqlCmd = "create table Proll_Form24QChallanEmployees(Form24QChallanEmployeeId AUTOINCREMENT Not Null Primary key,\tPayrollMonth datetime NULL,EmployeeId NUMBER ) ";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "create table Proll_Form24QChallanSettings (Form24QChallanSettingId AUTOINCREMENT Not Null Primary key,FinancialYearList int NULL,\tDeductor Text(240) NULL,\tSectionCode Text(240) NULL,\tLastReturn Text(240) NULL,\tDivision Text(100) NULL,\tFlatNo Text(100) NULL,\tBuilding Text(100) NULL,\tLocation Text(100) NULL,\tCity Text(100) NULL,\tStreet Text(100) NULL,\tState Text(100) NULL,\tPINCode Text(100) NULL,\tEmail Text(100) NULL,\tSTDCode Text(100) NULL,\tTelephoneNo Text(100) NULL,\tName Text(100) NULL,\tPersonLocation Text(100) NULL,\tPersonDesignation Text(100) NULL,\tPersonCity Text(100) NULL,\tPersonFlatNo Text(100) NULL,\tPersonState Text(100) NULL,\tPersonBuilding Text(100) NULL,\tPersonPINCode Text(100) NULL,\tPersonStreet Text(100) NULL,\tPersonEmail Text(100) NULL,\tPersonSTDCode Text(100) NULL,\tPersonTelephoneNo Text(100) NULL,\tPersonMobileNo Text(100) NULL,\tPersonPANNo Text(100) NULL,\tPersonLastReturn Text(240) NULL,\tIsForm24Q int NULL,\tIsSuppressZeroGrossIncome int NULL,\tIsForm24QAnnexure1 int NULL,\tIsSuppressZeroITinAnnexureI int NULL,\tIsForm24QAnnexure2 int NULL,\tIsSuppressAddressinAnnexureII int NULL,\tIsSuppressZeroITinAnnexureII int NULL,\tIsIncludeZeroITineTds int NULL,\tIsExcludeEmployeesWithoutPANandZeroITineTds int NULL,\tIsForm27A int NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "create table Proll_Form24QChallanDetails (Form24QChallanDetailsId AUTOINCREMENT Not Null Primary key,PayrollMonth DateTime NULL,AmountDeposited float NULL,\tBranchCode Text(50) NULL,\tTDS float NULL,\tEducationCess float NULL,\tOthers float NULL,PaymentDate DateTime NULL,\tACKNo Text(100) NULL,\tVoucherNo Text(100) NULL,\tVoucherDate DateTime NULL,\tBankDetails Text(100) NULL,\tSurcharge float NULL,\tInterest float NULL,\tChequeOrDDNo Text(100) NULL,\tDeductionDate DateTime NULL,\tMinorHeadCode Text(100) NULL,\tLatePayFee float NULL,\tBSRCode Text(100) NULL,\tAmtwithInterestPenaltityOther float NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Covers a Proll_Form24QChallanDetails table that already existed without
                    // these two columns; in that case the create above fails and this add supplies
                    // them. Where the create has just run, both columns exist and this add fails.
                    SqlCmd = "alter table Proll_Form24QChallanDetails Add BSRCode Text(240),AmtwithInterestPenaltityOther float";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // The same six lender or landlord name and PAN columns go onto three property
                    // and rent tables, each as text(75).
                    SqlCmd = "alter table PRoll_EmployeeLetOutHouseProperty Add Lender1PANNo text(75),Lender1Name text(75),Lender2PANNo text(75),Lender2Name text(75),Lender3PANNo text(75),Lender3Name text(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add Lender1PANNo text(75),Lender1Name text(75),Lender2PANNo text(75),Lender2Name text(75),Lender3PANNo text(75),Lender3Name text(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Proll_EmployeeMonthlyRentPaid Add LandLord1PANNo text(75),LandLord1Name text(75),LandLord2PANNo text(75),LandLord2Name text(75),LandLord3PANNo text(75),LandLord3Name text(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Employees Add MaritialStatus text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeesAudit Add MaritialStatus text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // SubmittedDate is not in this create. It is added later in its own try block,
                    // together with the call to UpdatePTRates.
                    SqlCmd = "create table proll_Form24QReturns(Form24QReturnId AUTOINCREMENT Not Null Primary key,\tFinancialYear int NULL,Quarter int,AckNo Text(50),ReceiptNo Text(50) ) ";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_MasterCompany Add PFLoginName text(150),PFPassword  text(150),ESILoginName text(150),ESIPassword  text(150),TracesLoginName text(150),TracesPassword  text(150)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // The create of Proll_Form24QChallanEmployees above has no
                    // Form24QChallanDetailsId, so this add gives both a new and an existing table
                    // that column. DeductorName on the settings table is added the same way.
                    SqlCmd = "alter table Proll_Form24QChallanEmployees Add  Form24QChallanDetailsId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table proll_Form24QChallanSettings Add DeductorName Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add APIPrivateKey memo,DomainName Text(100),APIId Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    
                    // Access table names are not case-sensitive, so proll_Form24Qreturns reaches
                    // the table created as proll_Form24QReturns. UpdatePTRates is reached only
                    // when the SubmittedDate add does not throw. A repeat run where the column
                    // exists and the add throws skips it.
                    try
                    {
                        SqlCmd = "alter table proll_Form24Qreturns Add SubmittedDate DateTime";
                        eTime_ExecuteNonQuery(SqlCmd);
                        UpdatePTRates();
                    }
                    catch (Exception ex) { }

                    // The four steps run in order inside one try block. The Devices column must
                    // exist before the UPDATE can set it. The default group goes into a freshly
                    // created table whose AutoIncrement id starts at 1, matching the 1 written to
                    // every device. If the column add throws, none of the later steps run, so
                    // existing device group assignments are not overwritten.
                    try
                    {
                        SqlCmd = "alter table Devices Add  DeviceGroupId int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "create table DeviceGroups(DeviceGroupId AUTOINCREMENT Not Null Primary key,\tDeviceGroupName Text(50) NULL,Description Text(240) ) ";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Insert into DeviceGroups(DeviceGroupName,Description) values('DefaultGroup','DefaultGroup')";
                        eTime_ExecuteNonQuery(SqlCmd);
                        // No WHERE clause: every device row, whatever its value, is put in group
                        // 1, the id of the DefaultGroup row inserted just above.
                        SqlCmd = "Update Devices set DeviceGroupId=1";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch(Exception ex) { }
                }

        #endregion

        #region sql  server
        else if (DatabaseType == "SQL Server")
{
                    

                    // The SQL Server branch makes the same kinds of change in T-SQL types.
                    // decimal(10,0) allows up to ten digits and none after the decimal point, so
                    // these amounts hold whole numbers, where the Access branch uses float.
                    SqlCmd = "alter table PRoll_MasterCompany Add  isConsiderasmastercoinpayslip int,MaxLossOnPropertyAmount decimal(10,0),Max80EEAmount decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);


                    SqlCmd = "alter table PRoll_EmployeeArrearAmount Add PayrollMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table AttendanceLogs Add ProductionIncentive int,ProductionIncentiveHHMM varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Categories Add MaxProductionIncentive int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Categories Add IsRoundOTtoNearest int,RoundOTtoNearestMins int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);


                    SqlCmd = "alter table PreserveEmployeeAttendance Add ToDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Employees Add IsFingerPrintIssue int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeesAudit Add IsFingerPrintIssue int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // The dbo prefix creates each new table in the dbo schema. Identity(1,1)
                    // starts the id at 1 and adds 1 for each inserted row.
                    SqlCmd = "create table dbo.AttOverrideCutOff ( AttOverrideCutOffId int Identity(1,1),StartDay int, EndDay int, CutOffDay int)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add InWorkCode int, OutWorkCode int, BreakOutWorkCode int, BreakInWorkCode int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Categories Add IsRoundFigureSalaryHeadAmount int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Devices Add DepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Same add-then-seed pattern as the Access branch. Every MasterSettings row
                    // gets IsAutoCreditLeave = 1 only when the add does not throw.
                    try
                    {
                        SqlCmd = "alter table MasterSettings Add IsAutoCreditLeave int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update MasterSettings set IsAutoCreditLeave =1";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }

                    try
                    {
                        SqlCmd = "alter table PRoll_SalaryStructureHeads Add CalcWhilePayrollProcessOrder int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update PRoll_SalaryStructureHeads set CalcWhilePayrollProcessOrder =0";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }



                    // In SQL Server a two-column ALTER ADD is one statement, so if either column
                    // already exists, neither is added. The single-column add that follows still
                    // creates BasicRateDaily in that case. IsNewOrOldEmployee is added only here.
                    try
                    {
                        SqlCmd = "alter table Employees Add BasicRateDaily Decimal(10,0),IsNewOrOldEmployee int";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch(Exception ex) { }
                   
                    // When the combined add above succeeded, this statement names a column that
                    // already exists and fails.
                    SqlCmd = "alter table Employees Add BasicRateDaily Decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add MaxEmployeeCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    

                    SqlCmd = "alter table Employees Add IsOldEmployee int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table PRoll_SalaryStructureHeads Add IsCalculateBasicDaily int,IsCalculateDAOnSlab int,IsCalculateShiftAllowance int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "create table dbo.DepartmentWiseBasicRate (DepartmentWiseBasicRateId int Identity(1,1), DepartmentId int, OldEmployeeBasisRate Decimal(10,0), NewEmployeeBasicRate Decimal(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // In this branch ReplacementDepartment also carries EmployeeId, next to the
                    // department and attendance date.
                    SqlCmd = "create table dbo.ReplacementDepartment (ReplacementDepartmentId int Identity(1,1), DepartmentId int, EmployeeId int, AttendanceDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table dbo.ShiftAllowanceRates (ShiftAllowanceRateId int Identity(1,1), Days int, DepartmentId int, ShiftId int,ShiftAllowanceRate decimal(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table dbo.DASlabsRates (DASlabRateId int Identity(1,1), BasicMultiplication Decimal(10,0), BasicStart Decimal(10,0),BasicEnd Decimal(10,0),PayrollMonth DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table dbo.EmployeeNoWorkDates (EmployeeNoWorkDateId int Identity(1,1), EmployeeId int, AttendanceDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table PRoll_SalaryStructureHeads Add IsCalculateOTCalculation int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table PRoll_SalaryStructureHeads Add IsconsiderForOTCalc int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table MasterSettings Add IsSendDataInAPI int,APIURL varchar(200),MethodType varchar(200),SuccessResponseCode varchar(200),BodyText varchar(2000)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Second add-then-seed of CalcWhilePayrollProcessOrder. If the column is
                    // present from the earlier block and this add throws, the reset to 0 is
                    // skipped.
                    try
                    {
                        SqlCmd = "alter table PRoll_SalaryStructureHeads Add CalcWhilePayrollProcessOrder int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update PRoll_SalaryStructureHeads set CalcWhilePayrollProcessOrder =0";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch(Exception ex) { }

                    // In this branch the null-to-0 updates share one try block, so a failure in
                    // one skips the rest of them instead of ending the method. Each touches only
                    // rows where the flag is null: a null IsCalculateOTCalculation becomes 0,
                    // while a 1 stays 1.
                    try
                    {
                        SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateBasicDaily =0 where IsCalculateBasicDaily is null";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateDAOnSlab =0 where IsCalculateDAOnSlab is null";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateShiftAllowance =0 where IsCalculateShiftAllowance is null";
                        eTime_ExecuteNonQuery(SqlCmd);

                        SqlCmd = "Update PRoll_SalaryStructureHeads set IsCalculateOTCalculation =0 where IsCalculateOTCalculation is null";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }


                    try
                    {
                        SqlCmd = "alter table PRoll_MasterCompany Add IsSpinningMillClient int";
                        eTime_ExecuteNonQuery(SqlCmd);

                        SqlCmd = "Update PRoll_MasterCompany set IsSpinningMillClient =0";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }

                    // This try block mixes guarded inserts with column adds. An exception from any
                    // count or insert in it skips every later statement inside it, including the
                    // permission rows 169 to 171.
                    try
                    {
                        SqlCmd = "select count(*) from VisibleInvisibleOpESS where ScreenName='ColleaguesOnLeave'";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) select 'ColleaguesOnLeave',1,1,'ColleaguesOnLeave'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "alter table ExcelAttendanceLogs_Report Add LateByNullValue varchar(50),EarlyByNullValue varchar(50),WorkDurationNullValue varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        // AttendanceLogs and five AttendanceLogs_n_2018 tables get the break
                        // columns here, one more suffix than the Access branch.
                        SqlCmd = "alter table AttendanceLogs Add Break1InTime varchar(50),Break1OutTime varchar(50),BreakHourDuration int";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table AttendanceLogs_5_2018 Add Break1InTime varchar(50),Break1OutTime varchar(50),BreakHourDuration int";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table AttendanceLogs_6_2018 Add Break1InTime varchar(50),Break1OutTime varchar(50),BreakHourDuration int";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table AttendanceLogs_7_2018 Add Break1InTime varchar(50),Break1OutTime varchar(50),BreakHourDuration int";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table AttendanceLogs_8_2018 Add Break1InTime varchar(50),Break1OutTime varchar(50),BreakHourDuration int";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table AttendanceLogs_9_2018 Add Break1InTime varchar(50),Break1OutTime varchar(50),BreakHourDuration int";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                        // The custom report 4 and 5 settings are added in the SQL Server and
                        // Oracle branches only.
                        SqlCmd = "alter table MasterSettings Add IsShowMonthlyCustomReport4 int,IsShowMonthlyCustomReport5 int,MonthlyCustomizeReport4Name varchar(500),MonthlyCustomizeReport5Name varchar(500)";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                        SqlCmd = "select count(*) from VisibleInvisibleOpESS where ScreenName='IsShowPeersEmployeeLeaves'";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) select 'IsShowPeersEmployeeLeaves',1,1,'IsShowPeersEmployeeLeaves'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "select count(*) from permissions where PermissionId=169";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '169','ExportToExcelReport','0'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "select count(*) from permissions where PermissionId=170";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '170','ExportToPDFReport','0'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "select count(*) from permissions where PermissionId=171";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '171','ExportToWordReport','0'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                    }
                    catch (Exception ex)
                    { }

                    SqlCmd = "alter table PRoll_EmployeeTaxComputation Add StanderedDeductionAmount Decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_SalaryStructureHeads alter column ValidTo DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);


                    SqlCmd = "alter table PRoll_SalaryStructureHeads alter column ValidFrom DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Amount and ProducedUnit use decimal(10,2), two digits after the point, where
                    // most amounts earlier in this branch use decimal(10,0).
                    SqlCmd = "create table dbo.Proll_DeptWiseSalaryHeadRate (DeptWiseSalaryHeadRateId int Identity(1,1), DepartmentId int, SalaryHeadId int,Amount Decimal(10,2))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "create table dbo.Proll_DayWiseProductionUnit (DayWiseProductionUnitId int Identity(1,1), EmployeeId int,AttendanceDate DateTime,ProducedUnit Decimal(10,2))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table dbo.Proll_EmpDeptWorkedDayWise (EmpDeptWorkedDayWiseId int Identity(1,1), EmployeeId int, DepartmentId int,AttendanceDate DateTime,IsOverride int)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EmployeeReportingManagers Add UserId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Employees Add IsOverridePFSetting int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // No WHERE clause, as in the Access branch: every PRoll_PF_ESICRates row is
                    // overwritten with these two values on each run.
                    SqlCmd = "update PRoll_PF_ESICRates set PF_Employeer_PensionfundPercentage='8.33',PF_Employeer_RemainingPercentage='3.67'";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_MasterCompany Add IsShowZeroTheoriticalInPayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add DeviceType varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table MasterSettings Add MaxBackupFPAllowed int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table AttendanceLogs Add LeaveTypeId2  int,LeaveStatus2 float";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // varbinary(max) holds the binary command parameter and ntext the string form.
                    // The index created next depends on HDeviceCommand existing.
                    SqlCmd = "alter table devicecommands Add HDeviceCommand nvarchar(400),cmd_param varbinary(max),CmdParmStr ntext";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // The index keys are SerialNumber, then Status, then HDeviceCommand. Creating
                    // it again under the same name on the same table fails, so the try/catch
                    // helper carries it.
                    SqlCmd = "CREATE NONCLUSTERED INDEX IX_SerialNumber_Status_HDeviceCommand ON devicecommands(SerialNumber ASC,Status ASC,HDeviceCommand ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add WorkCode int,HolidayGroup int,EmployeeLeaveManualEntry int,CarryForwardEmployeeLeave int,DeviceLogsWithAttPhoto int,EmployeeAnnualLeaveAccrual int,OverrideLeaveBalance int,CustomHeaderText int,GraphicReport int,ReminderForReportingManager int,DeviceLogReportMatrix int,DailyCustomize int,ClassifiedAggreate int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add IsUseFpDataCovDLL int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Employees Add MobilePunchTimeZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EmployeesAudit Add MobilePunchTimeZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    try
                    {
                        // Identity ids on MobileAppTimeZones let the inserts below supply only
                        // DisplayName. The loop and its quote doubling work as in the Access
                        // branch.
                        SqlCmd = "create table dbo.MobileAppTimeZones (MobileAppTimeZoneId int Identity(1,1), DisplayName varchar(240))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                        foreach (var zone in TimeZoneInfo.GetSystemTimeZones())
                        {
                            SqlCmd = "Insert into MobileAppTimeZones(DisplayName) values('" + zone.DisplayName.Replace("'", "''") + "')";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                    }
                    catch (Exception ex) { }
                    // Runs whatever happened in the time-zone block above, since that block's
                    // empty catch absorbs its exceptions.
                    UpdateNewFinancialYearValuesSQLServer();

                    SqlCmd = "alter table EmployeeLeaveEntries Add LeaveAppliedBy varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add ClutureTimeZoneId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // In this branch the Form 24Q tables get IDENTITY ids without a primary key
                    // constraint, and their flag columns are bit instead of int.
                    SqlCmd = "create table dbo.Proll_Form24QChallanEmployees(Form24QChallanEmployeeId int IDENTITY(1,1) NOT NULL,\tPayrollMonth datetime ,EmployeeId int) ";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "create table dbo.Proll_Form24QChallanSettings (Form24QChallanSettingId int IDENTITY(1,1) NOT NULL,\tFinancialYearList int NULL,\tDeductor varchar(50) NULL,\tSectionCode varchar(50) NULL,\tLastReturn varchar(50) NULL,\tDivision varchar(100) NULL,\tFlatNo varchar(100) NULL,\tBuilding varchar(100) NULL,\tLocation varchar(100) NULL,\tCity varchar(100) NULL,\tStreet varchar(100) NULL,\tState varchar(100) NULL,\tPINCode varchar(100) NULL,\tEmail varchar(100) NULL,\tSTDCode varchar(100) NULL,\tTelephoneNo varchar(100) NULL,\tName varchar(100) NULL,\tPersonLocation varchar(100) NULL,\tPersonDesignation varchar(100) NULL,\tPersonCity varchar(100) NULL,\tPersonFlatNo varchar(100) NULL,\tPersonState varchar(100) NULL,\tPersonBuilding varchar(100) NULL,\tPersonPINCode varchar(100) NULL,\tPersonStreet varchar(100) NULL,\tPersonEmail varchar(100) NULL,\tPersonSTDCode varchar(100) NULL,\tPersonTelephoneNo varchar(100) NULL,\tPersonMobileNo varchar(100) NULL,\tPersonPANNo varchar(100) NULL,\tPersonLastReturn varchar(50) NULL,\tIsForm24Q bit NULL,\tIsSuppressZeroGrossIncome bit NULL,\tIsForm24QAnnexure1 bit NULL,\tIsSuppressZeroITinAnnexureI bit NULL,\tIsForm24QAnnexure2 bit NULL,\tIsSuppressAddressinAnnexureII bit NULL,\tIsSuppressZeroITinAnnexureII bit NULL,\tIsIncludeZeroITineTds bit NULL,\tIsExcludeEmployeesWithoutPANandZeroITineTds bit NULL,\tIsForm27A bit NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Every column except the identity, BSRCode and AmtwithInterestPenaltityOther
                    // is NOT NULL, so an insert into this table must supply all the other
                    // seventeen columns.
                    SqlCmd = "create table dbo.Proll_Form24QChallanDetails(\tForm24QChallanDetailsId int IDENTITY(1,1) NOT NULL,\tPayrollMonth datetime NOT NULL,\tAmountDeposited decimal(10, 2) NOT NULL,\tBranchCode nvarchar(50) NOT NULL,\tTDS decimal(10, 2) NOT NULL,\tEducationCess decimal(10, 2) NOT NULL,\tOthers decimal(10, 2) NOT NULL,\tPaymentDate datetime NOT NULL,\tACKNo nvarchar(50) NOT NULL,\tVoucherNo nvarchar(50) NOT NULL,\tVoucherDate datetime NOT NULL,\tBankDetails nvarchar(50) NOT NULL,\tSurcharge decimal(10, 2) NOT NULL,\tInterest decimal(10, 2) NOT NULL,\tChequeOrDDNo nvarchar(50) NOT NULL,\tDeductionDate datetime NOT NULL,\tMinorHeadCode nvarchar(50) NOT NULL,\tLatePayFee decimal(10, 2) NOT NULL,\tBSRCode varchar(240) NULL,\tAmtwithInterestPenaltityOther decimal(12, 2) NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "create table dbo.proll_Form24QReturns(Form24QReturnId int IDENTITY(1,1) NOT NULL,\tFinancialYear int NULL,Quarter int,AckNo varchar(50),ReceiptNo varchar(50)) ";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Proll_Form24QChallanDetails Add BSRCode varchar(240),AmtwithInterestPenaltityOther Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Employees Add PanStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeesAudit Add PanStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // Sets MasterCompanyName to varchar(240). If any stored name is longer than
                    // the new size, SQL Server rejects the change.
                    SqlCmd = "alter table proll_MasterCompany alter column MasterCompanyName varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_EmployeeLetOutHouseProperty Add Lender1PANNo varchar(75),Lender1Name varchar(75),Lender2PANNo varchar(75),Lender2Name varchar(75),Lender3PANNo varchar(75),Lender3Name varchar(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add Lender1PANNo varchar(75),Lender1Name varchar(75),Lender2PANNo varchar(75),Lender2Name varchar(75),Lender3PANNo varchar(75),Lender3Name varchar(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table Proll_EmployeeMonthlyRentPaid Add LandLord1PANNo varchar(75),LandLord1Name varchar(75),LandLord2PANNo varchar(75),LandLord2Name varchar(75),LandLord3PANNo varchar(75),LandLord3Name varchar(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    


                    SqlCmd = "alter table Employees Add MaritialStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EmployeesAudit Add MaritialStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table PRoll_MasterCompany Add PFLoginName varchar(150),PFPassword  varchar(150),ESILoginName varchar(150),ESIPassword  varchar(150),TracesLoginName varchar(150),TracesPassword  varchar(150)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table Proll_Form24QChallanEmployees Add  Form24QChallanDetailsId int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // decimal(12,2) allows up to ten digits before the decimal point and two after
                    // it, since 12 - 2 = 10.
                    SqlCmd = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions ALTER COLUMN CurrentMonthSurcharge decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table LeaveTypes Add DisplayOrder int";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MasterSettings Add APIPrivateKey varchar(3500),DomainName varchar(100),APIId varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    

                    // UpdatePTRates runs only when the SubmittedDate add just before it does not
                    // throw, as in the Access branch.
                    try
                    {
                        SqlCmd = "alter table proll_Form24Qreturns Add SubmittedDate DateTime";
                        eTime_ExecuteNonQuery(SqlCmd);
                        UpdatePTRates();
                    }
                    catch (Exception ex) { }

                    // DeductorName is not in this branch's create of Proll_Form24QChallanSettings,
                    // so this add supplies it on both new and existing tables.
                    SqlCmd = "alter table proll_Form24QChallanSettings Add DeductorName varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Indexes DeviceOperationLogs by SerialNumber, then execution time. The WITH
                    // options spell out SQL Server's defaults, and ON [PRIMARY] places the index
                    // in the primary filegroup. With DROP_EXISTING = OFF, a second run that finds
                    // the name taken fails.
                    SqlCmd = "CREATE NONCLUSTERED INDEX [IX_SerialNumber_DeviceOperationLogExecutedOn] ON [dbo].[DeviceOperationLogs] ( \t[SerialNumber] ASC,\t[DeviceOperationLogExecutedOn] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "CREATE NONCLUSTERED INDEX [IX_SerialNumber] ON [dbo].[Devices] ( \t[SerialNumber] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, SORT_IN_TEMPDB = OFF, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Identity(1,1) gives the first inserted group id 1, the value the UPDATE
                    // below writes to every device. The column add comes first, so if Devices
                    // already has DeviceGroupId and the add throws, the table creation, default
                    // row and reassignment are all skipped.
                    try
                    {
                        SqlCmd = "alter table Devices Add  DeviceGroupId int";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "create table dbo.DeviceGroups(DeviceGroupId int IDENTITY(1,1) NOT NULL,\tDeviceGroupName varchar(50) NULL,Description varchar(250)) ";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Insert into DeviceGroups(DeviceGroupName,Description) values('DefaultGroup','DefaultGroup')";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update Devices set DeviceGroupId=1";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex) { }

                }

        #endregion

        #region oracle
        else if (DatabaseType.ToLower() == "oracle")
{

                    // The Oracle branch uses ALTER TABLE ... ADD (...) with parenthesised column
                    // lists, NUMBER(10,0) for integer flags and VARCHAR2 for text. Names are
                    // unquoted, so Oracle folds them to upper case, and mixed-case names such as
                    // MasterSettings reach the same tables.
                    SqlCmd = "alter table CATEGORIES ADD (MAXPRODUCTIONINCENTIVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table ATTENDANCELOGS ADD (PRODUCTIONINCENTIVE NUMBER(10,0),PRODUCTIONINCENTIVEHHMM VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);


                    SqlCmd = "alter table PRESERVEEMPLOYEEATTENDANCE ADD (TODATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EMPLOYEES ADD (ISFINGERPRINTISSUE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EMPLOYEESAUDIT ADD (ISFINGERPRINTISSUE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "create table ATTOVERRIDECUTOFF(STARTDAY NUMBER(10,0),ENDDAY NUMBER(10,0),CUTOFFDAY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Like every Oracle ADD here, this statement lists several columns in one pair
                    // of parentheses. Each goes through the try/catch helper on its own.
                    SqlCmd = "alter table MasterSettings Add (INWORKCODE NUMBER(10,0), OUTWORKCODE NUMBER(10,0), BREAKOUTWORKCODE NUMBER(10,0), BREAKINWORKCODE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table CATEGORIES ADD (ISROUNDOTTONEAREST NUMBER(10,0),ROUNDOTTONEARESTMINS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table CATEGORIES ADD (ISROUNDFIGURESALARYHEADAMOUNT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MASTERSETTINGS ADD (ISSENDDATAINAPI NUMBER(10,0),APIURL VARCHAR2(200),SUCCESSRESPONSECODE VARCHAR2(200),METHODTYPE VARCHAR2(200),BODYTEXT VARCHAR2(2000))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table DEVICES ADD (DEPARTMENTID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EMPLOYEEREPORTINGMANAGERS ADD (USERID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                                        SqlCmd = "alter table MASTERSETTINGS ADD (MAXBACKUPFPALLOWED NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    // Both leave columns are NUMBER(10,0) here, where SQL Server makes
                    // LeaveStatus2 a float.
                    SqlCmd = "alter table ATTENDANCELOGS ADD (LEAVETYPEID2  Number(10,0),LEAVESTATUS2  Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Add-then-seed as in the other branches: IsAutoCreditLeave is set to 1 on
                    // every row only when the add does not throw.
                    try
                    {
                        SqlCmd = "alter table MASTERSETTINGS ADD (ISAUTOCREDITLEAVE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update MasterSettings set IsAutoCreditLeave =1";
                        eTime_ExecuteNonQuery(SqlCmd);
                    }
                    catch (Exception ex)
                    { }

                    // One try block wraps the ESS rows, several column adds, the time-zone seed
                    // and the permission rows. An exception escaping any unguarded call in it
                    // skips everything after that point in the block.
                    try
                    {
                        SqlCmd = "select count(*) from VisibleInvisibleOpESS where ScreenName='ColleaguesOnLeave'";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) select 'ColleaguesOnLeave',1,1,'ColleaguesOnLeave'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "alter table EXCELATTENDANCELOGS_REPORT ADD (LATEBYNULLVALUE VARCHAR2(50),EARLYBYNULLVALUE VARCHAR2(50),WORKDURATIONNULLVALUE VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                        // AttendanceLogs and the _7_2018, _8_2018 and _9_2018 tables get the break
                        // columns in this branch.
                        SqlCmd = "alter table ATTENDANCELOGS ADD (BREAK1INTIME VARCHAR2(50),BREAK1OUTTIME VARCHAR2(50),BREAKHOURDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table ATTENDANCELOGS_7_2018 ADD (BREAK1INTIME VARCHAR2(50),BREAK1OUTTIME VARCHAR2(50),BREAKHOURDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table ATTENDANCELOGS_8_2018 ADD (BREAK1INTIME VARCHAR2(50),BREAK1OUTTIME VARCHAR2(50),BREAKHOURDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table ATTENDANCELOGS_9_2018 ADD (BREAK1INTIME VARCHAR2(50),BREAK1OUTTIME VARCHAR2(50),BREAKHOURDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                        SqlCmd = "alter table MasterSettings ADD (ISSHOWMONTHLYCUSTOMREPORT4 NUMBER(10,0),ISSHOWMONTHLYCUSTOMREPORT5 NUMBER(10,0),MONTHLYCUSTOMIZEREPORT4NAME VARCHAR2(500),MONTHLYCUSTOMIZEREPORT5NAME VARCHAR2(500))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                        // LONG RAW holds the binary parameter and VARCHAR2(4000) the string form
                        // of the command parameter.
                        SqlCmd = "alter table DEVICECOMMANDS ADD (HDEVICECOMMAND VARCHAR2(400),CMD_PARAM LONG RAW,CmdParmStr VARCHAR2(4000))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "alter table MASTERSETTINGS ADD (ISUSEFPDATACOVDLL NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        
                        // The nested try keeps a failure in the time-zone seed from skipping the
                        // ESS and permission rows that follow in the outer block.
                        try
                        {
                            SqlCmd = "create table MOBILEAPPTIMEZONES (MOBILEAPPTIMEZONEID NUMBER(10,0) , DISPLAYNAME VARCHAR2(240))";
                            eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                            foreach (var zone in TimeZoneInfo.GetSystemTimeZones())
                            {
                                SqlCmd = "Insert into MobileAppTimeZones(DisplayName) values('" + zone.DisplayName.Replace("'", "''") + "')";
                                eTime_ExecuteNonQuery(SqlCmd);
                            }

                        }
                        catch (Exception ex) { }

                        // Same count-then-insert guards as the other branches, so repeat runs add
                        // no second ESS or permission rows.
                        SqlCmd = "select count(*) from VisibleInvisibleOpESS where ScreenName='IsShowPeersEmployeeLeaves'";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) select 'IsShowPeersEmployeeLeaves',1,1,'IsShowPeersEmployeeLeaves'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "select count(*) from permissions where PermissionId=169";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '169','ExportToExcelReport','0'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "select count(*) from permissions where PermissionId=170";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '170','ExportToPDFReport','0'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }

                        SqlCmd = "select count(*) from permissions where PermissionId=171";
                        if (eTime_ExecuteScalarInt(SqlCmd) == 0)
                        {
                            SqlCmd = "insert into permissions(PermissionId,Permission,ParentId) select '171','ExportToWordReport','0'";
                            eTime_ExecuteNonQuery(SqlCmd);
                        }
                    }
                    catch (Exception ex)
                    { }

                    SqlCmd = "alter table EMPLOYEELEAVEENTRIES ADD (LEAVEAPPLIEDBY VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // The same thirteen settings columns as the other branches, each NUMBER(10,0).
                    SqlCmd = "alter table MASTERSETTINGS ADD (WORKCODE NUMBER(10,0),HOLIDAYGROUP NUMBER(10,0),EMPLOYEELEAVEMANUALENTRY NUMBER(10,0),CARRYFORWARDEMPLOYEELEAVE NUMBER(10,0),DEVICELOGSWITHATTPHOTO NUMBER(10,0),EMPLOYEEANNUALLEAVEACCRUAL NUMBER(10,0),OVERRIDELEAVEBALANCE NUMBER(10,0),CUSTOMHEADERTEXT NUMBER(10,0),GRAPHICREPORT NUMBER(10,0),REMINDERFORREPORTINGMANAGER NUMBER(10,0),DEVICELOGREPORTMATRIX NUMBER(10,0),DAILYCUSTOMIZE NUMBER(10,0),CLASSIFIEDAGGREATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EMPLOYEES ADD (MOBILEPUNCHTIMEZONEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EMPLOYEESAUDIT ADD (MOBILEPUNCHTIMEZONEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table MASTERSETTINGS ADD (CLUTURETIMEZONEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    SqlCmd = "alter table EMPLOYEES ADD (PANSTATUS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    SqlCmd = "alter table EMPLOYEESAUDIT ADD (PANSTATUS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SqlCmd);

                    // Same ordering as the other branches. If the DEVICES column add throws, the
                    // table, trigger, default row and reassignment are all skipped.
                    try
                    {
                        SqlCmd = "alter table DEVICES ADD  (DEVICEGROUPID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "create table DEVICEGROUPS(DEVICEGROUPID NUMBER(10,0),DEVICEGROUPNAME VARCHAR2(50),DESCRIPTION VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        // Before each insert that leaves DEVICEGROUPID null, the trigger fills it
                        // with the current maximum plus one. NVL turns the null maximum of an
                        // empty table into 0, so the first DefaultGroup row gets 0 + 1 = 1,
                        // matching the UPDATE below. The escaped quotes keep the trigger and table
                        // names as quoted upper-case identifiers.
                        SqlCmd = "CREATE OR REPLACE TRIGGER  \"TGR_DEVICEGROUPS\"  BEFORE INSERT ON \"DEVICEGROUPS\" FOR EACH ROW  WHEN (NEW.DEVICEGROUPID IS NULL) BEGIN SELECT (SELECT NVL(MAX(DEVICEGROUPID),0)+1  FROM DEVICEGROUPS) INTO :NEW.DEVICEGROUPID FROM   DUAL; END;";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                        SqlCmd = "Insert into DeviceGroups(DeviceGroupName,Description) values('DefaultGroup','DefaultGroup')";
                        eTime_ExecuteNonQuery(SqlCmd);
                        SqlCmd = "Update Devices set DeviceGroupId=1";
                        eTime_ExecuteNonQuery(SqlCmd);

                        // This MasterSettings add sits in the device-group try block after the
                        // UPDATE, so it is skipped whenever an earlier step of that block throws,
                        // such as the DEVICES column add on a database that already has the
                        // column.
                        SqlCmd = "alter table MASTERSETTINGS ADD (APIPRIVATEKEY VARCHAR2(3500),DOMAINNAME VARCHAR2(100),APIID VARCHAR2(100))";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCmd);
                    }
                    catch(Exception ex) { }
                }
                #endregion

                // Reached after whichever branch ran, including when DatabaseType matched none of
                // them. There is no WHERE clause, so every MasterSettings row is marked 9.4. An
                // exception that escaped a branch ends the method before this point, leaving the
                // stored version at 9.3 so the step can run again.
                SqlCmd = "Update MasterSettings set Version='Smart Office Suite 9.4'";
                eTime_ExecuteNonQuery(SqlCmd);

                // Keeps the caller's object in step with the database row, so code that reads this
                // object after the call sees 9.4 without rereading MasterSettings.
                objMasterDetail.Version = "Smart Office Suite 9.4";
    }
    // Returned on every path, whether the version matched or not. The method reports nothing
    // through this value.
    return "";
}
#endregion

        /// <summary>
        /// Financial-year seed of the 9.3 to 9.4 step for MS Access. Which rows it wrote is not
        /// known to the code, so it changes nothing and the statements of the calling step stand on
        /// their own.
        /// </summary>
        private void UpdateNewFinancialYearValuesMSAccess()
        {
        }

        /// <summary>
        /// Financial-year seed of the 9.3 to 9.4 step for SQL Server. Which rows it wrote is not
        /// known to the code, so it changes nothing and the statements of the calling step stand on
        /// their own.
        /// </summary>
        private void UpdateNewFinancialYearValuesSQLServer()
        {
        }

        /// <summary>
        /// Professional-tax rate update of the 9.3 to 9.4 step. Which rows it wrote is not known to
        /// the code, so it changes nothing and the statements of the calling step stand on their
        /// own.
        /// </summary>
        private void UpdatePTRates()
        {
        }
    }
}
