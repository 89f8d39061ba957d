/*
 * Upgrades a tenant database one release at a time, from Smart Office Suite 20.69 through 20.75,
 * through step methods on the partial LoginDAL. Each step checks the version held in the shared
 * MasterDetail object and runs DDL and data statements for the configured database type: MS
 * Access, SQL Server or Oracle. It then writes the next version into MasterSettings and into the
 * same object through its ref parameter. Each step matches only the version the step before it
 * writes, so calling them in ascending order on one object carries a database through every
 * release in a single pass.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
         /// <summary>
         /// Moves a database stamped 20.69 to 20.70. The version test uses Contains, so any stored
         /// text that includes the 20.69 label matches, for example the label followed by extra
         /// text. Any other version leaves the database and the object untouched and the method
         /// returns at once. Access statements run without CloudAccountName while SQL Server
         /// statements pass it, so only the SQL Server calls carry the named account.
         /// </summary>
         string OfficueSuite2069to2070(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSQLCommand = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.69"))
            {
                // The Access and SQL Server tests use exact, case-sensitive equality, while Oracle
                // below is compared after ToLower, so "ORACLE" or "Oracle" both reach that branch.
                // A value that matches none of the three skips all schema work but still gets the
                // version stamp.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Three integer columns go onto Holidays in one ALTER statement. Access uses
                    // Text(n) for strings where the SQL Server branch below uses varchar(n).
                    strSQLCommand = "alter table Holidays add IsRestrictCompOffGrant  INT,IsComplainceFree INT, IsConsiderForCompOff INT";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table EmployeeShift  add IsApproved   INT";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table PRoll_AssetItem Add AssetImage Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table PRoll_EmployeeAssetItem Add EmployeeAssetImage Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strSQLCommand = "alter table Holidays add IsRestrictCompOffGrant  INT,IsComplainceFree INT, IsConsiderForCompOff INT";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table EmployeeShift  add IsApproved   INT";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table PRoll_AssetItem Add AssetImage varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table PRoll_EmployeeAssetItem Add EmployeeAssetImage varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                    // Oracle DDL wraps the added column in parentheses and uses Oracle types, DATE
                    // here and NUMBER or VARCHAR2 in later steps.
                    strSQLCommand = "alter table MASTERSETTINGS ADD (RESIGNEMPNOTPFORLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                }
                // Runs for every database type after the schema branch. It builds the attendance
                // DAL from the tenant context and session user held by this class, and passes 2025
                // and 2024 as the two year arguments.
                AttendanceLogDAL objAttendanceDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                objAttendanceDAL.UpdateNewFinancialYearValues_FY2024_Onwards(2025, 2024);

                // The UPDATE has no WHERE clause, so every MasterSettings row gets the new
                // version. It runs only after the schema and data calls above have returned. It
                // goes through eTime_ExecuteNonQuery rather than the try-catch variant used for
                // the DDL.
                strSQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.70'";
                eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);

                // Setting the caller's object through ref lets the next step, which tests
                // objMasterDetail.Version, see 20.70 without reading the database again.
                objMasterDetail.Version = "Smart Office Suite 20.70";
            }
            // The result is an empty string whether or not the version matched, so a caller learns
            // whether the step ran only from the object's Version.
            return "";
        }

         /// <summary>
         /// Moves 20.70 to 20.71. The SQL Server branch carries most of the changes: wider text
         /// columns, new MasterSettings flags, report-mail settings and a permission seed. Access
         /// and Oracle receive the DeviceLogs geofence and score columns, and Oracle also gets the
         /// device capacity column.
         /// </summary>
         string OfficueSuite2070to2071(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSQLCommand = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.70"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // This is the same Holidays statement as in the 20.69 step. On a database that
                    // has already passed through that step, these columns exist when it runs.
                    strSQLCommand = "alter table Holidays add IsRestrictCompOffGrant  INT,IsComplainceFree INT, IsConsiderForCompOff INT";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table DeviceLogs Add GeoFenceDistancePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                    // Each DeviceLogs column gets its own ALTER, so each one succeeds or fails on
                    // its own rather than as part of a combined statement.
                    strSQLCommand = "alter table DeviceLogs Add LivenessScore Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                    strSQLCommand = "alter table DeviceLogs Add MatchingScore Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // ALTER COLUMN redefines the type of an existing column. Widening to
                    // varchar(4000) keeps existing text, and the Question change to varchar(2000)
                    // below works the same way.
                    strSQLCommand = "alter table Perform_EmployeesPerformReview alter column Description varchar(4000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table Perform_ReviewFormQuestionaire alter column Question varchar(2000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table MasterSettings Add IsExcludeRadiusGrace int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);


                    strSQLCommand = "alter table MasterSettings Add IsShowGeoDistanceColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);


                    strSQLCommand = "alter table DeviceLogs Add GeoFenceDistancePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);
                    strSQLCommand = "alter table DeviceLogs Add LivenessScore varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);
                    strSQLCommand = "alter table DeviceLogs Add MatchingScore varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // This is a data change rather than a schema change. Rows for the
                    // MyEmployeeVisitApproval screen move to the SalesForce module, and a repeat
                    // run just writes the same value again.
                    strSQLCommand = "update VisibleInvisibleOpESS set ModuleName='SalesForce' where screenname = 'MyEmployeeVisitApproval'";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // These statements set the type of two existing MasterSettings flags to int
                    // instead of adding new columns.
                    strSQLCommand = "alter table MasterSettings alter column IsLiteAttendance int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);
                    strSQLCommand = "alter table MasterSettings alter column IsLitePayroll int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table mastersettings Add TenantCode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table ExitPolicy Add ProbationNoticePeriodDays int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table MasterSettings Add IsOverrideAttendance int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table MasterSettings Add MaxDeviceCapacity int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // One ALTER adds three columns: a flag, a schedule string and a last-run
                    // timestamp. All three therefore share the outcome of a single statement.
                    strSQLCommand = "alter table DataCollectorService Add IsSendCustomizeReportMail int,CustomizeReportMailSchedule varchar(50),CustomizeReportMailLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table DataCollectorService Add IsCustomizeReportMailManager int,CustomizeAttendanceReportId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table CustomizeAttendanceReport Add CustomizeAttFilterExpression varchar(3500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // Check-then-insert means a repeat run adds no duplicate row. If the count
                    // comes back 1, the insert is skipped. On a database without it the count is
                    // 0, so permission 438 is added under parent 309. The insert uses plain
                    // eTime_ExecuteNonQuery, unlike the surrounding DDL.
                    strSQLCommand = "Select count(*) from Permissions where PermissionId=438";
                    if (eTime_ExecuteScalarInt(strSQLCommand, CloudAccountName) == 0)
                    {
                        strSQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) values(438,'ImportExportEmployeeAllDetails',309)";
                        eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);
                    }

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets the device capacity and DeviceLogs columns that SQL Server adds
                    // above. It uses NUMBER(10,0) where SQL Server has int and VARCHAR2(50) where
                    // it has varchar(50).
                    strSQLCommand = "alter table MASTERSETTINGS ADD (MAXDEVICECAPACITY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table DEVICELOGS ADD (GEOFENCEDISTANCEPUNCH NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table DEVICELOGS ADD (LIVENESSSCORE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table DEVICELOGS ADD (MATCHINGSCORE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                }

                strSQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.71'";
                eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);

                objMasterDetail.Version = "Smart Office Suite 20.71";
            }
            return "";
        }

         /// <summary>
         /// Moves 20.71 to 20.72. On Access it adds Form 24Q and advance-policy columns plus a
         /// per-employee tax regime table. On SQL Server it adds display flags, journal voucher
         /// total flags and the same table. The Oracle branch is empty, so an Oracle database is
         /// only restamped.
         /// </summary>
         string OfficueSuite2071to2072(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSQLCommand = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.71"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Each column goes onto both Employees and EmployeesAudit, keeping the audit
                    // table's shape in step with the main table.
                    strSQLCommand = "alter table Employees Add IsIncludeInForm24Q int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table EmployeesAudit Add IsIncludeInForm24Q int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table Employees Add AdvancePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    strSQLCommand = "alter table EmployeesAudit Add AdvancePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                    // Access declares the identity column with AutoIncrement and no primary key
                    // clause. The SQL Server version below uses IDENTITY(1,1) with a clustered
                    // primary key on EmployeeTaxRegimeId. Each row ties an employee and a
                    // financial year to an IsNewTaxRegime value.
                    strSQLCommand = "create table Proll_EmployeeTaxRegime(EmployeeTaxRegimeId AutoIncrement Not Null,EmployeeId int NOT NULL,IsNewTaxRegime int NOT NULL,FinancialYear int NOT NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strSQLCommand = "alter table MasterSettings Add IsShowLatitudeLongitudeColumn int,IsShowMatchingLivenessColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // Dropping IsFacePunchApplicable discards whatever values the column held, and
                    // nothing in this step copies them elsewhere first.
                    strSQLCommand = "alter table Employees drop column  IsFacePunchApplicable";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // The column name IsFacePunhEnable is used as it stands, and its type is set
                    // to int.
                    strSQLCommand = "alter table MasterSettings alter column IsFacePunhEnable int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // Two int columns go onto Proll_journalvoucher in a single statement.
                    strSQLCommand = "alter table Proll_journalvoucher Add  IsGrossTotal int,IsTotalDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "create table [dbo].[Proll_EmployeeTaxRegime]([EmployeeTaxRegimeId] [int] IDENTITY(1,1) NOT NULL,[EmployeeId] [int] NOT NULL,[IsNewTaxRegime] [int] NOT NULL,[FinancialYear] [int] NOT NULL,CONSTRAINT [PK_Proll_EmployeeTaxRegime] PRIMARY KEY CLUSTERED ([EmployeeTaxRegimeId] ASC))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                }

                strSQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.72'";
                eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);

                objMasterDetail.Version = "Smart Office Suite 20.72";
            }
            return "";
        }

         /// <summary>
         /// Moves 20.72 to 20.73. The schema statements repeat ones already issued in the 20.71
         /// step for Access and for SQL Server. Two helper calls then run for every database type
         /// before the version stamp.
         /// </summary>
         string OfficueSuite2072to2073(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSQLCommand = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.72"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    strSQLCommand = "alter table Employees Add IsIncludeInForm24Q int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strSQLCommand = "alter table MasterSettings Add IsShowLatitudeLongitudeColumn int,IsShowMatchingLivenessColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                }
                // Both helpers run with no arguments and whatever the database type, including
                // Oracle and unmatched types. They come before the version update, so the stamp
                // follows their work.
                UpdateTaxegime();
                UpdateReportPunchRecordsColumn();

                strSQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.73'";
                eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);

                objMasterDetail.Version = "Smart Office Suite 20.73";
            }
            return "";
        }

         /// <summary>
         /// Moves 20.73 to 20.74 by adding week-off and holiday flags to comp-off requests on
         /// Access and SQL Server. Oracle is only restamped.
         /// </summary>
         string OfficueSuite2073to2074(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSQLCommand = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.73"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    strSQLCommand = "alter table EmployeeCompOffRequest Add IsWeekOff int, IsHoliday int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // On SQL Server, UpdateTaxegime runs again here, before the ALTER. It also ran
                    // in the 20.72 step for every type, so a database taken through both steps in
                    // one pass calls it twice.
                    UpdateTaxegime();

                    strSQLCommand = "alter table EmployeeCompOffRequest Add IsWeekOff int, IsHoliday int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                }

                strSQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.74'";
                eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);

                objMasterDetail.Version = "Smart Office Suite 20.74";
            }
            return "";
        }

         /// <summary>
         /// Moves 20.74 to 20.75. Access and SQL Server both get comp-off lapse and monthly
         /// personal OD limits on Categories. SQL Server also gets several MasterSettings columns,
         /// a seeded MobileMenu table and module assignments for menu rows. A default "None"
         /// designation is then ensured for every database type.
         /// </summary>
         string OfficueSuite2074to2075(ref MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSQLCommand = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.74"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Two lapse-day columns are added in one statement, one for week-off comp-offs
                    // and one for holiday comp-offs.
                    strSQLCommand = "alter table Categories Add LapseCompOffDays_WeekOff int,LapseCompOffDays_Holiday int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);


                    // One column caps a category's personal OD minutes per month and the other
                    // caps how many such entries a month may have.
                    strSQLCommand = "alter table Categories Add PersonalODMaxLimitInMonthMins int,PersonalODMaxInstanceInMonth int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strSQLCommand = "alter table Categories Add LapseCompOffDays_WeekOff int,LapseCompOffDays_Holiday int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // The two last-run timestamps are added in one statement, so they succeed or
                    // fail together.
                    strSQLCommand = "alter table MasterSettings Add MigrateCommandLastRun DateTime,ShrinkDatabaseLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table MasterSettings Add AdminNotifierMailId varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // The batch creates MobileMenu with an identity key and turns IDENTITY_INSERT
                    // on so the seed rows can carry fixed ids. There are 49 rows: ids 1 to 34 and
                    // 36 to 50, with 37 listed before 36. ModuleName is not in the insert column
                    // list, so every seeded row starts with it NULL until the updates below. After
                    // IDENTITY_INSERT is turned off, SQL Server continues the identity from the
                    // highest id inserted, so the next automatic id is 51.
                    strSQLCommand = "IF OBJECT_ID(N'[dbo].[MobileMenu]', N'U') IS NULL BEGIN create table [dbo].[MobileMenu](\t[MobileMenuId] [int] IDENTITY(1,1) NOT NULL,\t[Category] [varchar](100) NULL,\t[isVisibleMobile] [int] NULL,\t[SubCategory] [varchar](100) NULL,\t[icon] [varchar](100) NULL,\t[ModuleName] [varchar](100) NULL) ON [PRIMARY];"
                        + "SET IDENTITY_INSERT [dbo].[MobileMenu] ON;"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (1, N'Out Door Entries', 0, N'Apply OutDoor', N'ios-stopwatch');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (2, N'Out Door Entries', 0, N'OutDoor Entry', N'md-jet');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (3, N'Out Door Entries', 0, N'Apply Restricted Holiday', N'md-jet');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (4, N'Leave Entries', 1, N'Apply Leave', N'md-create');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (5, N'Leave Entries', 1, N'Apply CompOff', N'md-walk');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (6, N'Leave Entries', 1, N'Employee OT Claim', N'md-create');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (7, N'Leave Entries', 1, N'Apply OT Claim', N'md-paper');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (8, N'Leave Entries', 1, N'Leave Summary', N'md-timer');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (9, N'Leave Entries', 1, N'Leave Entries', N'md-hand');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (10, N'HRMS', 1, N'CheckList', N'md-jet');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (11, N'HRMS', 1, N'Raise Ticket', N'md-create');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (12, N'HRMS', 1, N'Helpdesk', N'md-walk');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (13, N'HRMS', 1, N'OKR', N'md-stopwatch');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (14, N'HRMS', 1, N'Employee Survery', N'md-stopwatch');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (15, N'HRMS', 1, N'Trainings', N'md-stopwatch');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (16, N'HRMS', 1, N'My Trainings', N'md-timer');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (17, N'HRMS', 1, N'My Broadcast Message', N'md-paper');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (18, N'Attendance Details', 1, N'Clock In / Out', N'md-finger-print');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (19, N'Attendance Details', 1, N'Swipe Details', N'md-swap');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (20, N'Attendance Details', 1, N'Attendance Info', N'md-hand');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (21, N'Attendance Details', 1, N'Apply AttendanceOverride', N'md-create');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (22, N'Attendance Details', 1, N'Attendance Regularisation', N'ios-hand-outline');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (23, N'Holiday Details', 0, N'Public Holiday', N'md-jet');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (24, N'Manager Details', 1, N'Employee OutDoor', N'md-list-box');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (25, N'Manager Details', 1, N'Employee LeaveEntry', N'people');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (26, N'Manager Details', 1, N'Employee Attendance', N'contacts');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (27, N'Manager Details', 1, N'Employee Swipe Details', N'md-swap');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (28, N'Manager Details', 1, N'Reportee Survey', N'md-checkmark-circle-outline');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (29, N'Manager Details', 1, N'Reportee Trainings', N'md-checkmark-circle-outline');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (30, N'Manager Details', 1, N'Pending Approval', N'md-pin');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (31, N'Manager Details', 1, N'Manager Expense Claim', N'md-pricetag');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (32, N'Manager Details', 1, N'Manager Employee OT Claim', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (33, N'Manager Details', 1, N'Manager View Travel Req', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (34, N'Manager Details', 1, N'Report', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (37, N'Payroll', 1, N'Payroll Annual Earning', N'md-paper');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (36, N'Payroll', 1, N'Payroll Advance', N'md-paper');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (38, N'Payroll', 1, N'Payslip', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (39, N'Payroll', 1, N'IT Statement', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (40, N'Payroll', 1, N'Expense Claim', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (41, N'Payroll', 1, N'Apply Expense Claim', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (42, N'Payroll', 1, N'FBP Claim', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (43, N'Payroll', 1, N'Apply FBP Claim', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (44, N'Payroll', 1, N'Apply Travel Req', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (45, N'Payroll', 1, N'View Travel Req', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (46, N'Leave Entries', 1, N'Apply CompOff Grant', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (47, N'Home', 1, N'Home', N'md-home');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (48, N'EmployeeDocumentManager', 0, N'EmployeeDocumentManager', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (49, N'EmployeeVisit', 0, N'EmployeeVisit', N'md-add-circle');"
                        + "INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (50, N'Myvisits', 0, N'Myvisits', N'md-add-circle');"
                        + "SET IDENTITY_INSERT [dbo].[MobileMenu] OFF; END";
                    // If MobileMenu already exists, the whole batch body is skipped, so the seed
                    // inserts in the same batch are not applied on top of existing rows.
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // These updates run whether or not the table was just created. No seeded row
                    // has SubCategory 'Customer', so this changes only rows added by other means.
                    // The same holds for the 'Visitor' and 'IvitationList' update below.
                    strSQLCommand = "update MobileMenu set ModuleName='SalesForce' where SubCategory='Customer'";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "update MobileMenu set ModuleName='Visitor' where SubCategory in ('Visitor','IvitationList')";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // This matches seeded rows 6 and 7, moving the two OT claim entries to the
                    // Payroll module.
                    strSQLCommand = "update MobileMenu set ModuleName='Payroll' where SubCategory in ('Employee OT Claim','Apply OT Claim')";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table MasterSettings Add IsHighPreciseLocation int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);
                    // These are the same Categories personal OD columns as in the Access branch,
                    // added after the MobileMenu work on SQL Server.
                    strSQLCommand = "alter table Categories Add PersonalODMaxLimitInMonthMins int,PersonalODMaxInstanceInMonth int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    // The column becomes nvarchar(2000), so customer addresses are held as Unicode
                    // text of up to 2000 characters.
                    strSQLCommand = "alter table HRMS_Customers alter column CustomerFullAddress nvarchar(2000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                    strSQLCommand = "alter table MasterSettings Add IsExecuteLapseCompoffRunning int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQLCommand, CloudAccountName);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                }

                // Runs for every database type after the branch. If a designation named 'None'
                // exists, the count is nonzero and nothing is inserted. Otherwise one row is added
                // with code 'None' and both notice-period values 0.
                strSQLCommand = "select count(*) from Designations where DesignationsName='None'";
                if (eTime_ExecuteScalarInt(strSQLCommand, CloudAccountName) == 0)
                {
                    strSQLCommand = "insert into Designations(DESIGNATIONSNAME,DESIGNATIONCODE,NORMALNOTICEPERIODREQUIRED,PROBATIONNOTICEPERIODREQUIRED) values('None','None',0,0)";
                    eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);
                }

                // As in the earlier steps, this stamp is the last statement. The object is updated
                // right after it, so a step that tests for 20.75 would match in the same pass.
                strSQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.75'";
                eTime_ExecuteNonQuery(strSQLCommand, CloudAccountName);

                objMasterDetail.Version = "Smart Office Suite 20.75";
            }
            return "";
        }
    }

}
