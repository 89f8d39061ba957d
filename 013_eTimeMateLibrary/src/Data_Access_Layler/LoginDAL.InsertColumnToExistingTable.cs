/*
 * Upgrades a database schema and its seed data from Smart Office Suite 20.78 to 20.79, then
 * records the new version in MasterSettings and in objMasterDetail. The single method checks the
 * in-memory version and picks a script by DatabaseGlobal.DatabaseType. It runs each statement in
 * turn, awaiting one before starting the next, so each column is added before the updates that
 * fill it. The MS Access and SQL Server scripts add the same flag and type columns; only the SQL
 * Server script also creates three filtered indexes on Employees and adds
 * MasterSettings.IsSortByLogDate. The version bump runs after whichever branch was taken,
 * including the empty Oracle branch.
 */
using System;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Data.OleDb;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns a tuple whose text part is an empty string on every path shown and whose object
        /// part is objMasterDetail itself, with Version changed to 20.79 only when the upgrade ran.
        /// It can be called on any version: when the stored version string does not contain the
        /// 20.78 marker, no SQL is sent and the object comes back unchanged.
        /// </summary>
        public async Task<(string strResult, MasterDetail objMasterDetailNew)> InsertColumnToExistingTableMicrosoftAsync()
        {
            // strQry is reused for every statement; each assignment replaces the previous text
            // before the next awaited call sends it.
            string strQry = "";

            // Contains is an ordinal, case-sensitive substring test, so the gate matches any
            // Version text that holds this marker anywhere. Once this block sets Version to 20.79,
            // a second call on the same object skips the whole upgrade.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.78"))
            {
                // The Access branch is chosen by an exact, case-sensitive match on DatabaseType,
                // unlike the Oracle test below, which lowercases first. Its ALTER statements add
                // columns with no DEFAULT, so every existing row holds NULL in them until an
                // update writes a value.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // This method never writes a value to the two Categories compliance columns.
                    // OTProductionIncentive is filled by the final update of this branch.
                    strQry = "alter table Categories Add MaxComplianceFreeOT int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "alter table Categories Add MaxComplianceFreeOTOnWeekOff int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "alter table AttendanceLogs Add OTProductionIncentive int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    // IsDefaultExpenseCategory is added but never set here, so on Access every
                    // existing expense category holds NULL in it after the upgrade.
                    strQry = "alter table PRoll_ExpenseCategory Add IsDefaultExpenseCategory int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);

                    // Each flag column is added and then filled by two complementary updates. The
                    // ALTER must finish first, because both updates name the new column. Ids 1 to
                    // 4 are flagged 1 and the rest 0, so DeviceId 3 becomes 1 and DeviceId 7
                    // becomes 0.
                    strQry = "alter table Devices Add IsNonUsableDevice int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Devices set IsNonUsableDevice =1 where DeviceId<=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    // DeviceId>4 is the exact complement of DeviceId<=4 for any non-null id, so
                    // after both updates no such device keeps a NULL flag.
                    strQry = "Update Devices set IsNonUsableDevice =0 where DeviceId>4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // IsMEDevice marks exactly one device. The two updates split rows on
                    // DeviceId=5 and DeviceId<>5, so id 5 gets 1 and ids 1 and 6, for example, get
                    // 0.
                    strQry = "alter table Devices Add IsMEDevice int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Devices set IsMEDevice =1 where DeviceId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update Devices set IsMEDevice =0 where DeviceId<>5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // Same two-update pattern with a cut-off of 3: MultiShiftId 2 becomes 1 and
                    // MultiShiftId 4 becomes 0.
                    strQry = "alter table MultiShifts Add IsNonUsableMultiShift int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update MultiShifts set IsNonUsableMultiShift =1 where MultiShiftId<=3";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update MultiShifts set IsNonUsableMultiShift =0 where MultiShiftId>3";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // Shifts use a cut-off of 4, matching Devices: ShiftId 4 becomes 1 and ShiftId
                    // 5 becomes 0. ShiftId 5 is the row later given IsGeneralShift 1, so it ends
                    // with IsNonUsableShift 0 and IsGeneralShift 1.
                    strQry = "alter table Shifts Add IsNonUsableShift int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Shifts set IsNonUsableShift =1 where ShiftId<=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update Shifts set IsNonUsableShift =0 where ShiftId>4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // One ALTER adds all five leave flags. Each following update sets a single
                    // flag to 1 on a single row, and nothing writes 0. So LeaveTypeId 1 ends with
                    // IsRHOLeave 1 and NULL in its other four flags, and LeaveTypeIds above 5 keep
                    // NULL in all five.
                    strQry = "alter table LeaveTypes Add IsRHOLeave int,IsCoffLeave int,IsCLLeave int,IsPLLeave int,IsSLLeave int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsRHOLeave=1 where LeaveTypeId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsCoffLeave=1 where LeaveTypeId=2";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsCLLeave=1 where LeaveTypeId=3";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsPLLeave=1 where LeaveTypeId=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsSLLeave=1 where LeaveTypeId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // The default-row flags for Categories, Companies, Departments, DeviceGroups
                    // and Zones follow one pattern: add the column, then set it to 1 on id 1 only.
                    // No update writes 0, so on Access every other row keeps NULL. A reader that
                    // tests for 1 sees only id 1 as the default.
                    strQry = "alter table Categories Add IsDefaultCategory int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Categories set IsDefaultCategory =1 where CategoryId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Companies Add IsDefaultCompany int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Companies set IsDefaultCompany =1 where CompanyId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Departments Add IsDefaultDepartment int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Departments set IsDefaultDepartment =1 where DepartmentId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table DeviceGroups Add IsDefaultDeviceGroup int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update DeviceGroups set IsDefaultDeviceGroup =1 where DeviceGroupId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Zones Add IsDefaultZone int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Zones set IsDefaultZone =1 where ZoneId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // IsGeneralShift is set on ShiftId 5 only, the first id above the
                    // IsNonUsableShift cut-off of 4.
                    strQry = "alter table Shifts Add IsGeneralShift int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Shifts set IsGeneralShift =1 where ShiftId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // Access takes the column as Text(50), while the SQL Server branch uses
                    // varchar(50) for the same column. Every type name written below has at most
                    // 18 characters, so each fits the width.
                    strQry = "alter table proll_Salaryheads Add SalaryHeadType Text(50)";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    // Salary head types are keyed by fixed ids. Ids 3 and 11 get no type.
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Basic' where SalaryHeadId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployeePF' where SalaryHeadId=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='PT' where SalaryHeadId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='ESI' where SalaryHeadId=6";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Vol PF' where SalaryHeadId=7";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='TDS' where SalaryHeadId=8";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployerPF' where SalaryHeadId=9";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployerESIC' where SalaryHeadId=10";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Leave Encashment' where SalaryHeadId=14";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Arrear' where SalaryHeadId=15";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployeeLWF' where SalaryHeadId=16";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployerLWF' where SalaryHeadId=17";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    // Ids 2, 12 and 13 are set after ids 14 to 17. Each update touches a distinct
                    // id, so the order of these statements does not change the result.
                    strQry = "Update proll_Salaryheads set SalaryHeadType='OT' where SalaryHeadId=2";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='LOPReversal1' where SalaryHeadId=12";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='LOPReversal2' where SalaryHeadId=13";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='PLI' where SalaryHeadId=18";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Bonus' where SalaryHeadId=19";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='LateBy Deduction' where SalaryHeadId=20";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EarlyBy Deduction' where SalaryHeadId=21";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Full Present Bonus' where SalaryHeadId=22";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // This update has no WHERE, so every AttendanceLogs row gets 0 in place of the
                    // NULL the ALTER left. On a large log table, this single statement touches
                    // every row.
                    strQry = "Update AttendanceLogs set OTProductionIncentive =0";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Only SQL Server gets these three filtered indexes on Employees. Because of
                    // their WHERE clauses, each index stores only rows matching its filter, and
                    // the optimizer can use it only for queries whose predicates imply that
                    // filter. These three calls pass CloudAccountName, which the ALTER and UPDATE
                    // calls in this branch do not. This first index keys EmployeeId over rows with
                    // RecordStatus 1 and Status 'Working'.
                    strQry = "CREATE NONCLUSTERED INDEX IX_Employees_WorkingOnly ON Employees (EmployeeId) WHERE RecordStatus = 1 AND Status = 'Working'";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry, CloudAccountName);

                    // Keys on StringCode then NumericCode and carries the listed columns in
                    // INCLUDE. A query over RecordStatus 1 rows with Status 'Working' that orders
                    // or seeks by those two codes, and reads only included columns, can be
                    // answered from the index without lookups into the table.
                    strQry = "CREATE NONCLUSTERED INDEX IX_Employees_Working_Top10 ON Employees (StringCode, NumericCode) INCLUDE (EmployeeId, EmployeeCode, EmployeeCodeInDevice, EmployeeName, BiometricQRCode, BiometricCardNumber, Gender, DOR, Designation, EmployeePhotoVersion, CompanyId, DepartmentId, CategoryId, Location) WHERE Status = 'Working' AND RecordStatus = 1;";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry, CloudAccountName);

                    // Filters only on RecordStatus 1, so it also holds rows whose Status is not
                    // 'Working'. It is keyed by EmployeeCode, with EmployeeId as a second key.
                    strQry = "CREATE NONCLUSTERED INDEX IX_Employees_ReportOrder ON Employees (EmployeeCode, EmployeeId) WHERE RecordStatus = 1;";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry, CloudAccountName);

                    strQry = "alter table Categories Add MaxComplianceFreeOT int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "alter table Categories Add MaxComplianceFreeOTOnWeekOff int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "alter table AttendanceLogs Add OTProductionIncentive int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    // IsSortByLogDate is added only in this branch; the Access script never
                    // creates it, and nothing here writes a value to it.
                    strQry = "alter table MasterSettings Add IsSortByLogDate int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "alter table PRoll_ExpenseCategory Add IsDefaultExpenseCategory int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);

                    // Here the columns get DEFAULT 0. SQL Server applies a default to existing
                    // rows of a newly added nullable column only with WITH VALUES, which these
                    // statements omit. So existing rows still start NULL, and the default fills
                    // only rows inserted later without the column.
                    strQry = "alter table Devices Add IsNonUsableDevice int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Devices set IsNonUsableDevice =1 where DeviceId<=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    // The complement is written as ISNULL(col, 0)<>1 rather than DeviceId>4, so it
                    // catches every row still NULL from the ALTER. For DeviceId 7 the column is
                    // NULL, ISNULL gives 0, and 0<>1, so it is set to 0. DeviceId 2, already 1, is
                    // left alone.
                    strQry = "Update Devices set IsNonUsableDevice =0 where ISNULL(IsNonUsableDevice, 0)<>1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Devices Add IsMEDevice int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Devices set IsMEDevice =1 where DeviceId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    // Same complement as above: after the DeviceId=5 update, every row not already
                    // 1 is set to 0.
                    strQry = "Update Devices set IsMEDevice =0 where ISNULL(IsMEDevice, 0)<>1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table MultiShifts Add IsNonUsableMultiShift int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    // Same pattern with a cut-off of 3, and the ISNULL complement below sets every
                    // remaining row to 0.
                    strQry = "Update MultiShifts set IsNonUsableMultiShift =1 where MultiShiftId<=3";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update MultiShifts set IsNonUsableMultiShift =0 where ISNULL(IsNonUsableMultiShift, 0)<>1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Shifts Add IsNonUsableShift int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Shifts set IsNonUsableShift =1 where ShiftId<=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update Shifts set IsNonUsableShift =0 where ISNULL(IsNonUsableShift, 0)<>1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // Unlike the columns around them, the leave flags get no DEFAULT and no 0
                    // update in this branch either. Rows other than the one each update targets
                    // keep NULL.
                    strQry = "alter table LeaveTypes Add IsRHOLeave int,IsCoffLeave int,IsCLLeave int,IsPLLeave int,IsSLLeave int";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsRHOLeave=1 where LeaveTypeId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsCoffLeave=1 where LeaveTypeId=2";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsCLLeave=1 where LeaveTypeId=3";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsPLLeave=1 where LeaveTypeId=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "update LeaveTypes set IsSLLeave=1 where LeaveTypeId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // These default-row flags carry DEFAULT 0, but, as with the columns above,
                    // existing rows other than id 1 stay NULL because no update writes 0. Only
                    // rows inserted later without the column take 0.
                    strQry = "alter table Categories Add IsDefaultCategory int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Categories set IsDefaultCategory =1 where CategoryId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Companies Add IsDefaultCompany int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Companies set IsDefaultCompany =1 where CompanyId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Departments Add IsDefaultDepartment int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Departments set IsDefaultDepartment =1 where DepartmentId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table DeviceGroups Add IsDefaultDeviceGroup int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update DeviceGroups set IsDefaultDeviceGroup =1 where DeviceGroupId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Zones Add IsDefaultZone int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Zones set IsDefaultZone =1 where ZoneId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    strQry = "alter table Shifts Add IsGeneralShift int DEFAULT 0";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update Shifts set IsGeneralShift =1 where ShiftId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);

                    // In this branch the OTProductionIncentive reset runs before the salary head
                    // block, while the Access branch runs it last. The two steps touch different
                    // tables, so the order does not change the outcome.
                    strQry = "Update AttendanceLogs set OTProductionIncentive =0";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);


                    // Same id-to-type table as the Access branch, with varchar(50) in place of
                    // Text(50); ids 3 and 11 again get no type.
                    strQry = "alter table proll_Salaryheads Add SalaryHeadType varchar(50)";
                    await eTime_ExecuteNonQueryWithTryCatchAlterTable_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Basic' where SalaryHeadId=1";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployeePF' where SalaryHeadId=4";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='PT' where SalaryHeadId=5";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='ESI' where SalaryHeadId=6";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Vol PF' where SalaryHeadId=7";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='TDS' where SalaryHeadId=8";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployerPF' where SalaryHeadId=9";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployerESIC' where SalaryHeadId=10";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Leave Encashment' where SalaryHeadId=14";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Arrear' where SalaryHeadId=15";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployeeLWF' where SalaryHeadId=16";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EmployerLWF' where SalaryHeadId=17";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='OT' where SalaryHeadId=2";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='LOPReversal1' where SalaryHeadId=12";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='LOPReversal2' where SalaryHeadId=13";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='PLI' where SalaryHeadId=18";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Bonus' where SalaryHeadId=19";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='LateBy Deduction' where SalaryHeadId=20";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='EarlyBy Deduction' where SalaryHeadId=21";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                    strQry = "Update proll_Salaryheads set SalaryHeadType='Full Present Bonus' where SalaryHeadId=22";
                    await eTime_ExecuteNonQueryWithTryCatch_CloudAsync(strQry);
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                }

                // This step sits outside the database-type branches, so it runs for SQL Server,
                // Access, Oracle and any other DatabaseType once the 20.78 gate has passed. It has
                // no WHERE, so every MasterSettings row gets the new version. The call uses the
                // plain executor rather than the TryCatch ones.
                strQry = "Update MasterSettings set Version='Smart Office Suite 20.79'";
                await eTime_ExecuteNonQuery_CloudAsync(strQry, CloudAccountName);
                // The in-memory version changes only after the awaited update returns. If that
                // call throws, the assignment is skipped, the exception leaves the method, and the
                // object still reports 20.78.
                objMasterDetail.Version = "Smart Office Suite 20.79";
            }
            // Both gate outcomes return the same object reference with an empty first item, so a
            // caller can tell whether an upgrade ran only by reading Version.
            return ("", objMasterDetail);
        }
    }
}
