/*
 * Upgrades the database schema in place, first from Smart Office Suite 10.1 to 10.2 and then from
 * 10.2 to 10.3, issuing dialect-specific SQL chosen by DatabaseGlobal.DatabaseType for MS Access,
 * SQL Server or Oracle. Each step runs only when objMasterDetail.Version matches its source
 * version. Each ends by writing the new version into MasterSettings and onto the passed object, so
 * calling the two steps in order on the same object carries a 10.1 database through to 10.3.
 * Permission rows and seed rows are added only after a count check or inside a guarded block, and
 * both steps return an empty string.
 */
using eTimeMate;
using System;
using System.Web.Configuration;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        #region ReadConfigFiles
        /// <summary>
        /// Runs only for a database recorded as exactly 10.1. It adds the canteen menu,
        /// open-component salary head and approval tables and columns, extends DeviceLogs and its
        /// recent monthly copies, seeds permission 351 and, for Access and SQL Server, a PF/ESIC
        /// rate row. It then stamps version 10.2.
        /// </summary>
        private string OfficueSuite101to102(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSQL = string.Empty;
            // Exact, case-sensitive match, so any other text, including a value that merely
            // contains this string, skips the whole step and leaves the database and the object
            // untouched.
            if (objMasterDetail.Version.Equals("Smart Office Suite 10.1"))
            {
                // The first two dialect names are compared exactly and case-sensitively, while the
                // Oracle test lower-cases first. A DatabaseType matching none of the three skips
                // every statement but still reaches the version update below.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access syntax: AUTOINCREMENT with an inline primary key, and Text(n) and
                    // float column types. The tab characters inside the string are plain
                    // whitespace to the SQL parser.
                    strSQL = "create table CanteenMenu(CanteenMenuId AUTOINCREMENT Not Null Primary key,CanteenMenuCode text(255) NULL,CanteenMenuName text(255) NULL,\tEmpContri float,\tEmprContri float)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Canteentimings Add CanteenMenuId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Must follow the CREATE TABLE for CanteenMenu above, since it alters that new
                    // table.
                    strSQL = "alter table CanteenMenu Add WorkCode int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table ParallelDatabaseExportDetails Add VerifyMode Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table ParallelDatabaseExportDetails Add EmployeeNameMappedField Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Adds two columns in one statement; the same comma-separated form is used for
                    // Shifts, Locations and DeviceLogs below.
                    strSQL = "alter table PRoll_LaborWelfareDetails Add EmployeeContriFormula int,EmployerContriFormula int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Shifts Add MarkQuarterDayTime Text(50),MarkThreeQuarterDayTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PRoll_SalaryStructureHeads Add IsLWFDependOn int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table proll_SalaryStructure Add FormulaId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MasterSettings Add IsAutoRejectLeave int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PRoll_EmployeeNetEarnings Add SalaryStructureId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsValidateGeoFencing int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsSetStatusAsP1P2 int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Latitude and longitude are stored as text, with only Radius numeric.
                    strSQL = "alter table Locations Add LocationLattitude Text(50),LocationLongitude Text(50),Radius int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Creates the table with an AUTOINCREMENT key. Amounts are float here, while
                    // the SQL Server branch uses Decimal(12,2).
                    strSQL = "create table proll_EmployeeOpenComponentSalaryHeads(EmployeeOpenComponentSalaryHeadsId AUTOINCREMENT Not Null Primary key,EmployeeId int NULL,SalaryHeadId int NULL,\tPayrollMonth DateTime,\tSalaryHeadAmount float)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Alters the base DeviceLogs table; the loop below gives the same two columns
                    // to the per-month log tables.
                    strSQL = "alter table DeviceLogs ADD ApprovedBy Text(50),LogsApproveDeclineDateTime DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Walks month by month from eight months ago up to now, so nine monthly tables
                    // are altered. AddMonths only ever lowers the day when clamping, and time of
                    // day is kept, so the last step lands in the current month no later than
                    // EndDate and is included.
                    for (DateTime dt = DateTime.Now.AddMonths(-8), EndDate = DateTime.Now; dt <= EndDate; dt = dt.AddMonths(1))
                    {
                        // Format M_yyyy gives the month with no leading zero and a four-digit
                        // year, so month 3 yields DeviceLogs_3_ followed by the year.
                        string strLogTablename = "DeviceLogs_" + dt.ToString("M_yyyy");
                        strSQL = "alter table " + strLogTablename + " ADD ApprovedBy Text(50),LogsApproveDeclineDateTime DateTime";
                        eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    }
                    // The count check makes the insert repeatable: permission 351 is inserted only
                    // when no row with that id exists.
                    strSQL = "Select count(*) from Permissions where PermissionId=351";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        // ParentId 0 places the new permission at the top level of the permission
                        // tree.
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(351,'ImportEmployeeLeaveBalance',0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    //Inserting PF and ESIC Rate of July 2019
                    try
                    {
                        // Access needs a #...# date literal for this comparison; the SQL Server
                        // branch compares against a quoted string instead. The check and insert
                        // sit in a try whose catch discards any exception, so a failure here never
                        // stops the version update.
                        strSQL = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom=#2019-07-01#";
                        if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                        {
                            // INSERT ... SELECT with constants and no FROM clause adds a single
                            // row. Values map to the 23 listed columns purely by position, so both
                            // lists must keep the same order and length. The embedded \r\n
                            // sequences are just whitespace to the parser.
                            strSQL = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage,\r\nAccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, \r\nESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, \r\nLeaveEncashmentFormulaId) SELECT  '2019-07-01', 12, 15000, 0, 0, 8.33, 3.67, 0.5, 500, 0.5, 0, 0, 0, 1, 1, 0.75, 3.25, 21000, 4, 5, 0, 0, 0";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                    }
                    catch (Exception)
                    { }
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // SQL Server form: IDENTITY(1,1) supplies the key values, but no primary key
                    // constraint is declared. EmpContri and EmprContri are varchar(50) here, not
                    // numeric.
                    strSQL = "create table dbo.CanteenMenu(CanteenMenuId int IDENTITY(1,1),CanteenMenuCode varchar(255) NULL,CanteenMenuName varchar(255) NULL,\tEmpContri varchar(50) ,\tEmprContri varchar(50) )";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Canteentimings Add CanteenMenuId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table ParallelDatabaseExportDetails Add VerifyMode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table ParallelDatabaseExportDetails Add EmployeeNameMappedField varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PRoll_LaborWelfareDetails Add EmployeeContriFormula int,EmployerContriFormula int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Shifts Add MarkQuarterDayTime varchar(50),MarkThreeQuarterDayTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PRoll_SalaryStructureHeads Add IsLWFDependOn int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table proll_SalaryStructure Add FormulaId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MasterSettings Add IsAutoRejectLeave int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PRoll_EmployeeNetEarnings Add SalaryStructureId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsValidateGeoFencing int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsSetStatusAsP1P2 int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Locations Add LocationLattitude varchar(50),LocationLongitude varchar(50),Radius int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // SalaryHeadAmount is Decimal(12,2), which holds values up to 9999999999.99.
                    strSQL = "create table dbo.proll_EmployeeOpenComponentSalaryHeads(EmployeeOpenComponentSalaryHeadsId int IDENTITY(1,1),EmployeeId int NULL,SalaryHeadId int NULL,\tPayrollMonth DateTime,\tSalaryHeadAmount Decimal(12,2))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Base DeviceLogs first; the loop below repeats the change on the monthly
                    // tables.
                    strSQL = "alter table DeviceLogs ADD ApprovedBy varchar(50),LogsApproveDeclineDateTime DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Same nine-month walk as the Access branch, covering eight months back
                    // through the current month.
                    for (DateTime dt = DateTime.Now.AddMonths(-8), EndDate = DateTime.Now; dt <= EndDate; dt = dt.AddMonths(1))
                    {
                        string strLogTablename = "DeviceLogs_" + dt.ToString("M_yyyy");
                        strSQL = "alter table " + strLogTablename + " ADD ApprovedBy varchar(50),LogsApproveDeclineDateTime DateTime";
                        eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    }
                    // Same existence check as the Access branch, so running this step again adds
                    // no duplicate permission.
                    strSQL = "Select count(*) from Permissions where PermissionId=351";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(351,'ImportEmployeeLeaveBalance',0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    //Inserting PF and ESIC Rate of July 2019
                    try
                    {
                        // Matches the effective date as a quoted datetime string. A row for that
                        // date already present means the rate row is not inserted again.
                        strSQL = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom='2019-07-01 00:00:00'";
                        if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                        {
                            // The same positional 23-column INSERT ... SELECT used in the Access
                            // branch, run inside the same swallow-all try.
                            strSQL = "INSERT INTO PRoll_PF_ESICRates(EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage, PF_Employeer_RemainingPercentage, AccNo2Percentage,\r\nAccNo2MinCharges, AccNo21Percentage, AccNo21MinCharges, AccNo22MinCharges, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare, \r\nESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff, GratuityPercentage, GratuityMinServiceCompleted, Gratuity_CutOff, GratuityDisbursementFormulaId, \r\nLeaveEncashmentFormulaId) SELECT  '2019-07-01', 12, 15000, 0, 0, 8.33, 3.67, 0.5, 500, 0.5, 0, 0, 0, 1, 1, 0.75, 3.25, 21000, 4, 5, 0, 0, 0";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                    }
                    catch (Exception)
                    { }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle syntax wraps added columns in parentheses and uses upper-case
                    // unquoted names, VARCHAR2, DATE, and Number(10,0) for integer flags.
                    strSQL = "alter table PARALLELDATABASEEXPORTDETAILS ADD (VERIFYMODE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DEVICELOGS ADD (APPROVEDBY VARCHAR2(50),LOGSAPPROVEDECLINEDATETIME DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MASTERSETTINGS ADD (ISSETSTATUSASP1P2 Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Eight months back through the current month, nine iterations, as in the
                    // other branches.
                    for (DateTime dt = DateTime.Now.AddMonths(-8), EndDate = DateTime.Now; dt <= EndDate; dt = dt.AddMonths(1))
                    {
                        string strLogTablename = "DeviceLogs_" + dt.ToString("M_yyyy");
                        // Only the table name is upper-cased here, which matches Oracle's folding
                        // of unquoted identifiers.
                        strSQL = "alter table " + strLogTablename.ToUpper() + " ADD (APPROVEDBY VARCHAR2(50),LOGSAPPROVEDECLINEDATETIME DATE)";
                        eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    }
                    // Guarded insert of permission 351, identical to the other two dialects.
                    strSQL = "Select count(*) from Permissions where PermissionId=351";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(351,'ImportEmployeeLeaveBalance',0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                }

                // Runs after the dialect branch whatever its outcome. With no WHERE clause it
                // stamps every MasterSettings row, and it uses the plain executor rather than the
                // try-catch variant.
                strSQL = "Update MasterSettings set Version='Smart Office Suite 10.2'";
                eTime_ExecuteNonQuery(strSQL, "");

                // Updating the in-memory object as well lets the 10.2-to-10.3 step's Contains
                // check pass on the same object without rereading MasterSettings.
                objMasterDetail.Version = "Smart Office Suite 10.2";
            }
            // The result is always an empty string, whether or not the upgrade ran.
            return "";
        }

        /// <summary>
        /// Runs for any version string containing 10.2, adding mailer, payroll, shift, sync and
        /// attendance-lock columns, permissions 352 and 353, and the EmployeeSynchronization table
        /// with its single seed row. It then stamps version 10.3.
        /// </summary>
        private string OfficueSuite102to103(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSQL = string.Empty;
            // Contains rather than Equals, so a value with extra text around the version label,
            // such as a suffix, still qualifies. The exact value written by OfficueSuite101to102
            // also matches.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.2"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access branch; every schema change goes through the try-catch executor one
                    // statement at a time.
                    strSQL = "alter table SendAttendanceLogsMail Add AttDateFormat Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // These two ParallelDatabaseExportDetails columns are also issued by the 10.1
                    // step for Access and SQL Server, so a database passing through both steps
                    // receives the same ALTER twice.
                    strSQL = "alter table ParallelDatabaseExportDetails Add VerifyMode Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table ParallelDatabaseExportDetails Add EmployeeNameMappedField Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Employees Add IsTDSNotApplicable int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PRoll_MasterCompany Add IsShowZeroTheoriticalInPayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsIncludeWOAInAbsent int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Adds a flag and a text time column in one statement; the column name is used
                    // exactly as spelled, and the other dialects repeat it.
                    strSQL = "alter table Shifts Add IsThirdFourthEarlyBy int,MarkhirdFourthEarlyByDayTime Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add IsIncludeLastRunAutoMailer int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add IsIncludeCurrentDayInMailer int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add BackDaysRecalculation int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsNotExportRFID int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsAttLockByCompany int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table proll_Month Add CompanyIds Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Permissions 352 and 353 are each inserted only if absent, both under
                    // ParentId 76, so rerunning the step leaves one row per id.
                    strSQL = "Select count(*) from Permissions where PermissionId=352";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(352,'Set User Expiration',76)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    strSQL = "Select count(*) from Permissions where PermissionId=353";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(353,'User Online Enrollment',76)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    try
                    {
                        // The seed INSERT follows the CREATE in the same try. If the CREATE
                        // throws, the insert is skipped, and the empty catch discards the
                        // exception. That keeps one seed row with IsEmployeeSyncEnabled 0 on the
                        // path where the table is newly created.
                        strSQL = "create table EmployeeSynchronization(IsEmployeeSyncEnabled int,ServerType Text(50),DatabaseServer Text,DatabaseName Text,AuthenTicationType Text(50),SQLUserName Text(50),SQLPassword Text(50),ServiceName Text(50),Port Text(10),MappedEmployeeTableName Text(50),MappedEmployeeCode Text(50),MappedEmployeeName Text(50),MappedCompanyCode Text(50),MappedDeptCode Text(50),MappedLocation Text(50),MappedDOJ Text(50),MappedDOR Text(50),MappedCompanyTableName Text(50),MappedCompanyCompanyId Text(50),MappedCompanyCompanyCode Text(50),MappedDepartmentTableName Text(50),MappedDepartmentDeptId Text(50),MappedDepartmentDeptCode Text(50),MappedLocationTableName Text(50),MappedLocationLocationId Text(50),MappedLocationLocation Text(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch { }

                    // Changes Amount to Decimal(12,4), four decimal places. It runs last in the
                    // branch, after the sync table block.
                    strSQL = "alter table proll_CompanyDepartmentDailyWage ALTER COLUMN Amount Decimal(12,4);";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // SQL Server branch; same columns as Access, with varchar in place of Text.
                    strSQL = "alter table SendAttendanceLogsMail Add AttDateFormat varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table ParallelDatabaseExportDetails Add VerifyMode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table ParallelDatabaseExportDetails Add EmployeeNameMappedField varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Employees Add IsTDSNotApplicable int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PRoll_MasterCompany Add IsShowZeroTheoriticalInPayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsIncludeWOAInAbsent int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Shifts Add IsThirdFourthEarlyBy int,MarkhirdFourthEarlyByDayTime varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add IsIncludeLastRunAutoMailer int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add IsIncludeCurrentDayInMailer int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsNotExportRFID int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add BackDaysRecalculation int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table proll_Month Add CompanyIds varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table mastersettings Add IsAttLockByCompany int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Same guarded inserts of permissions 352 and 353 as in the Access branch.
                    strSQL = "Select count(*) from Permissions where PermissionId=352";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(352,'Set User Expiration',76)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    strSQL = "Select count(*) from Permissions where PermissionId=353";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(353,'User Online Enrollment',76)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    try
                    {
                        // Unlike the Access form, the server and database name columns get
                        // explicit widths of 1000 and 500.
                        strSQL = "create table dbo.EmployeeSynchronization(IsEmployeeSyncEnabled int,ServerType varchar(50),DatabaseServer varchar(1000),DatabaseName varchar(500),AuthenTicationType varchar(50),SQLUserName varchar(50),SQLPassword varchar(50),ServiceName varchar(50),Port varchar(10),MappedEmployeeTableName varchar(50),MappedEmployeeCode varchar(50),MappedEmployeeName varchar(50),MappedCompanyCode varchar(50),MappedDeptCode varchar(50),MappedLocation varchar(50),MappedDOJ varchar(50),MappedDOR varchar(50),MappedCompanyTableName varchar(50),MappedCompanyCompanyId varchar(50),MappedCompanyCompanyCode varchar(50),MappedDepartmentTableName varchar(50),MappedDepartmentDeptId varchar(50),MappedDepartmentDeptCode varchar(50),MappedLocationTableName varchar(50),MappedLocationLocationId varchar(50),MappedLocationLocation varchar(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // Runs only if the CREATE above did not throw, since both share the try.
                        strSQL = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch { }
                    // Adds the schedule columns for employee sync to DataCollectorService in one
                    // ALTER; the Oracle branch issues the matching change.
                    strSQL = "alter table DataCollectorService  ADD IsEmployeeSync int,EmployeeSyncScheduleAt varchar(50),EmployeeSyncLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Same widening of Amount to four decimal places as in the Access branch.
                    strSQL = "alter table proll_CompanyDepartmentDailyWage ALTER COLUMN Amount Decimal(12,4);";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle branch, in the parenthesized ADD form with upper-case names.
                    strSQL = "alter table SENDATTENDANCELOGSMAIL ADD (ATTDATEFORMAT VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table PARALLELDATABASEEXPORTDETAILS ADD (VERIFYMODE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PARALLELDATABASEEXPORTDETAILS ADD (EMPLOYEENAMEMAPPEDFIELD VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DATACOLLECTORSERVICE ADD (ISINCLUDELASTRUNAUTOMAILER NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DATACOLLECTORSERVICE ADD (ISINCLUDECURRENTDAYINMAILER NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DATACOLLECTORSERVICE ADD (BACKDAYSRECALCULATION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table SHIFTS ADD (ISTHIRDFOURTHEARLYBY NUMBER(10,0),MARKHIRDFOURTHEARLYBYDAYTIME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Oracle gets ISAUTOREJECTLEAVE in this step, while the Access and SQL Server
                    // branches add it during the 10.1 step.
                    strSQL = "alter table MASTERSETTINGS ADD (ISAUTOREJECTLEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table PROLL_MONTH ADD (COMPANYIDS VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MASTERSETTINGS ADD (ISATTLOCKBYCOMPANY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Covers five months back through the current month, six iterations. The name
                    // is built from Month and Year, which gives the same shape as M_yyyy, and the
                    // whole statement is upper-cased before execution, column names and types
                    // included.
                    for (DateTime dt = DateTime.Now.AddMonths(-5), EndDate = DateTime.Now; dt <= EndDate; dt = dt.AddMonths(1))
                    {
                        string strLogTablename = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                        strSQL = "alter table " + strLogTablename + " Add (ApprovedBy varchar2(50),LogsApproveDeclineDateTime Date)";
                        eTime_ExecuteNonQueryWithTryCatch(strSQL.ToUpper(), "");
                    }
                    // Adds the quarter-day columns to SHIFTS one ALTER at a time, again through
                    // the try-catch executor.
                    strSQL = "alter table SHIFTS ADD (MARKQUARTERDAYTIME VARCHAR(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table SHIFTS ADD (MarkThreeQuarterDayTime VARCHAR(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MASTERSETTINGS ADD (ISINCLUDEWOAINABSENT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MASTERSETTINGS ADD (ISNOTEXPORTRFID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Adds ISUSEFPDATACOVDLL as a Number(10,0) flag; the name is used as it
                    // stands.
                    strSQL = "alter table MASTERSETTINGS ADD (ISUSEFPDATACOVDLL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Same guarded inserts of permissions 352 and 353 as in the other dialects.
                    strSQL = "Select count(*) from Permissions where PermissionId=352";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(352,'Set User Expiration',76)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    strSQL = "Select count(*) from Permissions where PermissionId=353";
                    if (eTime_ExecuteScalarInt(strSQL, "") == 0)
                    {
                        strSQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(353,'User Online Enrollment',76)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    try
                    {
                        // Creates the sync table with upper-case unquoted names. Oracle folds the
                        // mixed-case names in the INSERT below to upper case, so the insert
                        // targets this table.
                        strSQL = "create table EMPLOYEESYNCHRONIZATION(ISEMPLOYEESYNCENABLED NUMBER(10,0),SERVERTYPE VARCHAR2(50),DATABASESERVER VARCHAR2(1000),DATABASENAME VARCHAR2(500),AUTHENTICATIONTYPE VARCHAR2(50),SQLUSERNAME VARCHAR2(50),SQLPASSWORD VARCHAR2(50),SERVICENAME VARCHAR2(50),PORT VARCHAR2(10),MAPPEDEMPLOYEETABLENAME VARCHAR2(50),MAPPEDEMPLOYEECODE VARCHAR2(50),MAPPEDEMPLOYEENAME VARCHAR2(50),MAPPEDCOMPANYCODE VARCHAR2(50),MAPPEDDEPTCODE VARCHAR2(50),MAPPEDLOCATION VARCHAR2(50),MAPPEDDOJ VARCHAR2(50),MAPPEDDOR VARCHAR2(50),MAPPEDCOMPANYTABLENAME VARCHAR2(50),MAPPEDCOMPANYCOMPANYID VARCHAR2(50),MAPPEDCOMPANYCOMPANYCODE VARCHAR2(50),MAPPEDDEPARTMENTTABLENAME VARCHAR2(50),MAPPEDDEPARTMENTDEPTID VARCHAR2(50),MAPPEDDEPARTMENTDEPTCODE VARCHAR2(50),MAPPEDLOCATIONTABLENAME VARCHAR2(50),MAPPEDLOCATIONLOCATIONID VARCHAR2(50),MAPPEDLOCATIONLOCATION VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch { }
                    // Same employee-sync schedule columns as the SQL Server branch, with DATE for
                    // the last-run time.
                    strSQL = "alter table DATACOLLECTORSERVICE  ADD (ISEMPLOYEESYNC NUMBER(10,0),EMPLOYEESYNCSCHEDULEAT VARCHAR2(50),EMPLOYEESYNCLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                }


                // Stamps 10.3 on every MasterSettings row after whichever branch ran, or after
                // none if DatabaseType matched no dialect.
                strSQL = "Update MasterSettings set Version='Smart Office Suite 10.3'";
                eTime_ExecuteNonQuery(strSQL, "");

                // Keeps the caller's object in step with the stored version.
                objMasterDetail.Version = "Smart Office Suite 10.3";
            }
            // Always returns an empty string.
            return "";
        }
        #endregion
    }
}
