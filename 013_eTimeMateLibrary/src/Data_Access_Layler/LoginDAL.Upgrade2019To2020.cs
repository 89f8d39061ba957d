/*
 * Upgrades the database schema and seed data from Smart Office Suite 20.19 to 20.20, and only when
 * the incoming version string contains the 20.19 marker. DatabaseGlobal.DatabaseType picks one of
 * three dialect branches: MS Access, SQL Server or Oracle. Most steps run singly through the
 * WithTryCatch helpers. Steps that depend on an earlier one share a local try block, so a failed
 * first statement skips its dependants. Guarded inserts query for an existing row before
 * inserting. After the branch, the stored MasterSettings version and the caller's
 * MasterDetail.Version both become 20.20, and the method returns an empty string.
 */
using DocumentFormat.OpenXml.Presentation;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using log4net.Config;
using NCalc;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Web;
using System.Web.Security;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Takes the MasterDetail by ref so the Version assignment at the end reaches the caller.
        /// The return value is an empty string on every path, so callers can tell whether an
        /// upgrade ran only from objMasterDetail.Version.
        /// </summary>
        string OfficueSuite2019to2020(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string SQL = string.Empty;
            // Uses Contains rather than equality, so any version string that holds the 20.19
            // marker qualifies. Any other version, including one already at 20.20, skips all
            // database work and returns an empty string.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.19"))
            {
                // Exact, case-sensitive comparison, as is the SQL Server test. If DatabaseType
                // matches none of the three branches, no schema change runs, but the version below
                // is still advanced to 20.20.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Creating the table and copying into it share one try block. If the create
                    // throws, for example because the table already exists, the copy is skipped,
                    // so a rerun does not append the AttRegularizeCutOff rows a second time.
                    // Errors here are discarded and the remaining steps still run.
                    try
                    {
                        // AUTOINCREMENT assigns the key as rows arrive, which is why the copy
                        // below leaves the id out of its column list.
                        SQL = "create table ShiftRegularizeCutOff(ShiftRegularizeCutOffId AUTOINCREMENT Not Null Primary key,FromDay int,	ToDay int,	CutOffDay int,	IsValid int,	CompanyId int)";
                        eTime_ExecuteNonQuery(SQL);
                        // Copies the five data columns by name, so each copied row gets a fresh id
                        // rather than its id from AttRegularizeCutOff.
                        SQL = "Insert into ShiftRegularizeCutOff(FromDay ,	ToDay ,	CutOffDay ,	IsValid ,	CompanyId ) select FromDay ,	ToDay ,	CutOffDay ,	IsValid ,	CompanyId from AttRegularizeCutOff";
                        eTime_ExecuteNonQuery(SQL);
                    }
                    catch (Exception ex)
                    {
                    }
                    //eMyOffice changes
                    SQL = "alter table Employees ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    // From here each alter is a single statement passed to the WithTryCatch helper
                    // rather than placed in a local try block. This keeps each step independent of
                    // the ones after it.
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    // Mirrors the Employees change on EmployeesAudit. Each Employees alter in this
                    // method is paired with the same columns on the audit table.
                    SQL = "alter table EmployeesAudit ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    SQL = "alter table Employees ADD ActualDOJ DateTime,ActualDOB DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EmployeesAudit ADD ActualDOJ DateTime,ActualDOB DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    //DataCollectorService Changes
                    SQL = "alter table DataCollectorService Add SendWeddingAnniversaryMail int,WeddingAnniversaryMailLastRun DateTime,WeddingAnniversaryMailBCC Text(50)";
                    // Text(50) is the Access string type limited to 50 characters, so a BCC list
                    // longer than that will not fit in WeddingAnniversaryMailBCC.
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    //MasterSetting Changes
                    SQL = "alter table MasterSettings Add IsSaveUnauthorizeLogs int";//Boolean
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table MasterSettings Add IsSendMailActualDOJ_ActualDOB int";//Boolean                   
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    //Document Changes
                    SQL = "alter table HRMS_DocumentTemplateMailHistory add MailResponse Memo";//String
                    // Memo is the Access long-text type, so MailResponse is not held to a Text
                    // column's length limit.
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    // Repeats the statement at the top of this branch. If that statement already
                    // added the columns, this one has nothing left to add and goes through the
                    // same helper.
                    SQL = "alter table Employees ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EmployeesAudit ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    // Looks the exemption up by name together with EffectiveFinancialYear 2021.
                    // The insert runs only when the lookup yields 0, so rerunning the upgrade does
                    // not add a second row.
                    SQL = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName='80TTB - Interest Deduction on all kinds of deposits for Senior Citizens' and EffectiveFinancialYear=2021";
                    if (eTime_ExecuteScalarIntWithTryCatch(SQL) == 0)
                    {
                        // Values map in column order: 50000.00 to SeprateExemptionLimit, 50000 to
                        // MaxExemptionLimit, 2021 to EffectiveFinancialYear, and 0 to both
                        // DeductionPercentage and MaxExemptionOfGross.
                        SQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80TTB - Interest Deduction on all kinds of deposits for Senior Citizens', 50000.00, 'O. Interest Deduction on all kinds of deposits for Senior Citizens', '80TTA_InterestDeductionforSeniorSetizon', 50000, 2021, 0, 0, 'Senior citizen can claim savings interest and fixed deposits interest deduction restricted up to Rs 50,000.'";
                        eTime_ExecuteNonQueryWithTryCatch(SQL);
                    }

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Same create-then-copy pairing as the Access branch. IsValid is a bit column
                    // here, so a nonzero source value such as 2 is stored as 1.
                    try
                    {
                        SQL = "create table [dbo].[ShiftRegularizeCutOff]([ShiftRegularizeCutOffId] [int] IDENTITY(1,1) NOT NULL,[FromDay] [int] NULL,	[ToDay] [int] NULL,	[CutOffDay] [int] NULL,	[IsValid] [bit] NULL,	[CompanyId] [int] NULL)";
                        eTime_ExecuteNonQuery(SQL);
                        SQL = "Insert into ShiftRegularizeCutOff(FromDay ,	ToDay ,	CutOffDay ,	IsValid ,	CompanyId ) select FromDay ,	ToDay ,	CutOffDay ,	IsValid ,	CompanyId from AttRegularizeCutOff";
                        eTime_ExecuteNonQuery(SQL);
                    }
                    catch (Exception ex)
                    {
                    }

                    ///Performance changes
                    SQL = "drop index IX_SerialNumber_Title_CreationDate on DeviceCommands";
                    // The index covers CreationDate, and SQL Server refuses to drop a column that
                    // an index still references, so the index goes first. Dropping and re-adding
                    // the two date columns discards every stored CreationDate and ExecutionDate
                    // value in DeviceCommands. Existing rows get NULL in the new DateTime columns.
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table DeviceCommands drop column CreationDate";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table DeviceCommands drop column ExecutionDate";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table DeviceCommands add  CreationDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table DeviceCommands add  ExecutionDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    // The backup table is converted with alter column instead, which keeps each
                    // row's values. That conversion fails as a whole if any stored string cannot
                    // be read as a DateTime. The index is dropped first for the same reason as
                    // above.
                    SQL = "drop index IX_SerialNumber_Title_CreationDate on DeviceCommands_bck";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table DeviceCommands_bck alter column CreationDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table DeviceCommands_bck alter column ExecutionDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    // Recreated only after the date columns are DateTime, so CreationDate sorts by
                    // date. As varchar, '10/1/2020' would sort before '9/1/2020'.
                    SQL = "CREATE NONCLUSTERED INDEX IX_SerialNumber_Title_CreationDate ON dbo.DeviceCommands(SerialNumber ASC,Title ASC,CreationDate asc)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "CREATE NONCLUSTERED INDEX IX_SerialNumber_Title_CreationDate ON dbo.DeviceCommands_bck(SerialNumber ASC,Title ASC,CreationDate asc)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    SQL = "alter table MasterSettings Add IsSendMailActualDOJ_ActualDOB int";//Boolean                   
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    SQL = "alter table Employees ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EmployeesAudit ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    // SQL Server index names only need to be unique within a table, so
                    // IX_EmployeeCodeInDevice_DeviceId can exist on both UsersFP and EmployeesBio.
                    SQL = "CREATE NONCLUSTERED INDEX IX_EmployeeCodeInDevice ON dbo.UsersFP(EmployeeCodeInDevice ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "CREATE NONCLUSTERED INDEX IX_EmployeeCodeInDevice_DeviceId ON dbo.UsersFP(EmployeeCodeInDevice ASC,DeviceId asc)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "CREATE NONCLUSTERED INDEX IX_EmployeeCodeInDevice_DeviceId ON dbo.EmployeesBio(EmployeeCodeInDevice ASC,DeviceId asc)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table Employees ADD ActualDOJ DateTime,ActualDOB DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EmployeesAudit ADD ActualDOJ DateTime,ActualDOB DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    //Upgrade VisitorManagement
                    SQL = "alter table VisitorLogs  Add IDProofFileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    // Mixes sort directions: EmployeeCodeInDevice ascending, then BioVersion, FID,
                    // DeviceId and BioType descending. Within one employee code, the rows with the
                    // highest BioVersion come first in the index.
                    SQL = "CREATE NONCLUSTERED INDEX IX_EmployeeCode_FID_BioType ON dbo.UsersFP(EmployeeCodeInDevice ASC,BioVersion desc,FID desc,DeviceId desc,BioType desc)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    //MasterSetting Changes
                    SQL = "alter table MasterSettings Add IsSaveUnauthorizeLogs int";//Boolean
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    //MasterSetting Changes
                    SQL = "alter table MasterSettings Add IsNotCreateUserDeviceWise int";//Boolean
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    // Runs after the alter and index steps for DeviceCommands_bck, so those steps
                    // only touched a table that already existed. A table created here has
                    // varchar(50) CreationDate and ExecutionDate columns and no
                    // IX_SerialNumber_Title_CreationDate index.
                    SQL = "create table [dbo].[DeviceCommands_bck]([DeviceCommandId] [int] IDENTITY(1,1) NOT NULL,[Title] [varchar](255) NULL,[DeviceCommand] [ntext] NULL,[SerialNumber] [varchar](50) NULL,[Status] [varchar](50) NULL,[CreationDate] [varchar](50) NULL,[ExecutionDate] [varchar](50) NULL,[ReturnValue] [varchar](400) NULL, CONSTRAINT [DeviceCommands_bck_PK] PRIMARY KEY CLUSTERED ([DeviceCommandId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    #region Timesheet
                    // Creates the timesheet tables: clients, client billing rates, projects,
                    // employee project allocations, project tasks and weekly timesheets. No
                    // foreign key constraints are declared between them, so the database does not
                    // check that a ClientId or ProjectId refers to an existing row. Every column
                    // is NOT NULL, so inserts must supply all values.
                    SQL = "create table [dbo].[HRMS_Client]([ClientId] [int] IDENTITY(1,1) NOT NULL,[ClientName] [varchar](50) NOT NULL,[ClientCode] [varchar](50) NOT NULL,[ClientContactName] [varchar](50) NOT NULL,[ClientContactEmail] [varchar](50) NOT NULL,[ReposiblePersonId] [int] NOT NULL,	[ClientDescrption] [varchar](500) NOT NULL, CONSTRAINT [PK_HRMS_Client] PRIMARY KEY CLUSTERED (	[ClientId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "create table [dbo].[HRMS_ClientBillingRate]([ClientBillingRateId] [int] IDENTITY(1,1) NOT NULL,	[ClientId] [int] NOT NULL,	[CurrencyTypeId] [int] NOT NULL,[BillingRoleId] [int] NOT NULL,[BillingRatePerHour] [int] NOT NULL,CONSTRAINT [PK_HRMS_ClientBillingRate] PRIMARY KEY CLUSTERED ([ClientBillingRateId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "create table [dbo].[HRMS_Project]([ProjectId] [int] IDENTITY(1,1) NOT NULL,[ProjectName] [varchar](50) NOT NULL,[ProjectCode] [varchar](50) NOT NULL,[ClientId] [int] NOT NULL,[ProjectStatus] [varchar](50) NOT NULL,[ProjectStartDate] [datetime] NOT NULL,[ProjectEndDate] [datetime] NOT NULL,[ProjectDescription] [varchar](500) NOT NULL,[IsBillable] [int] NOT NULL,[AllowToEnterNonBillableTask] [int] NOT NULL,[EstimatedHours] [int] NOT NULL, CONSTRAINT [PK_HRMS_Project] PRIMARY KEY CLUSTERED (	[ProjectId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "create table [dbo].[HRMS_EmployeeProject]([EmployeeProjectId] [int] IDENTITY(1,1) NOT NULL,[EmployeeId] [int] NOT NULL,[ProjectId] [int] NOT NULL,[BillingRole] [int] NOT NULL,[BillingRate] [int] NOT NULL,[ProjectAllocatedOn] [datetime] NOT NULL, CONSTRAINT [PK_HRMS_EmployeeProject] PRIMARY KEY CLUSTERED (	[EmployeeProjectId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "create table [dbo].[HRMS_ProjectTask]([ProjectTaskId] [int] IDENTITY(1,1) NOT NULL,[ProjectId] [int] NOT NULL,[TaskName] [varchar](300) NOT NULL,[TaskStartDate] [datetime] NOT NULL,[TaskEndDate] [datetime] NOT NULL,[BillingType] [varchar](50) NOT NULL,[EstimatedHours] [int] NOT NULL,[TaskDescription] [varchar](500) NOT NULL,CONSTRAINT [PK_HRMS_ProjectTask] PRIMARY KEY CLUSTERED ([ProjectTaskId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    // Stores one row per employee per timesheet period in flat form. Each of the
                    // seven days, Sun to Sat, has nine slots of ProjectId, ProjectTaskId and
                    // BurnHours, giving 7 × 9 × 3 = 189 slot columns. The row also holds the id,
                    // EmployeeId, the two period dates and Comments. With no defaults, an insert
                    // must fill unused slots too. BurnHours is an int, so hours are whole numbers.
                    SQL = "create table [dbo].[HRMS_EmployeeTimeSheet]([EmployeeTimeSheetId] [int] IDENTITY(1,1) NOT NULL,	[EmployeeId] [int] NOT NULL,	[TimeSheetStartDate] [datetime] NOT NULL,	[TimeSheetEndDate] [datetime] NOT NULL,	[SunProjectId1] [int] NOT NULL,	[SunProjectTaskId1] [int] NOT NULL,	[SunBurnHours1] [int] NOT NULL,	[SunProjectId2] [int] NOT NULL,	[SunProjectTaskId2] [int] NOT NULL,	[SunBurnHours2] [int] NOT NULL,	[SunProjectId3] [int] NOT NULL,	[SunProjectTaskId3] [int] NOT NULL,	[SunBurnHours3] [int] NOT NULL,	[SunProjectId4] [int] NOT NULL,	[SunProjectTaskId4] [int] NOT NULL,	[SunBurnHours4] [int] NOT NULL,	[SunProjectId5] [int] NOT NULL,	[SunProjectTaskId5] [int] NOT NULL,	[SunBurnHours5] [int] NOT NULL,	[SunProjectId6] [int] NOT NULL,	[SunProjectTaskId6] [int] NOT NULL,	[SunBurnHours6] [int] NOT NULL,	[SunProjectId7] [int] NOT NULL,	[SunProjectTaskId7] [int] NOT NULL,	[SunBurnHours7] [int] NOT NULL,	[SunProjectId8] [int] NOT NULL,	[SunProjectTaskId8] [int] NOT NULL,	[SunBurnHours8] [int] NOT NULL,	[SunProjectId9] [int] NOT NULL,	[SunProjectTaskId9] [int] NOT NULL,	[SunBurnHours9] [int] NOT NULL,	[MonProjectId1] [int] NOT NULL,	[MonProjectTaskId1] [int] NOT NULL,	[MonBurnHours1] [int] NOT NULL,	[MonProjectId2] [int] NOT NULL,	[MonProjectTaskId2] [int] NOT NULL,	[MonBurnHours2] [int] NOT NULL,	[MonProjectId3] [int] NOT NULL,	[MonProjectTaskId3] [int] NOT NULL,	[MonBurnHours3] [int] NOT NULL,	[MonProjectId4] [int] NOT NULL,	[MonProjectTaskId4] [int] NOT NULL,	[MonBurnHours4] [int] NOT NULL,	[MonProjectId5] [int] NOT NULL,	[MonProjectTaskId5] [int] NOT NULL,	[MonBurnHours5] [int] NOT NULL,	[MonProjectId6] [int] NOT NULL,	[MonProjectTaskId6] [int] NOT NULL,	[MonBurnHours6] [int] NOT NULL,	[MonProjectId7] [int] NOT NULL,	[MonProjectTaskId7] [int] NOT NULL,	[MonBurnHours7] [int] NOT NULL,	[MonProjectId8] [int] NOT NULL,	[MonProjectTaskId8] [int] NOT NULL,	[MonBurnHours8] [int] NOT NULL,	[MonProjectId9] [int] NOT NULL,	[MonProjectTaskId9] [int] NOT NULL,	[MonBurnHours9] [int] NOT NULL,	[TueProjectId1] [int] NOT NULL,	[TueProjectTaskId1] [int] NOT NULL,	[TueBurnHours1] [int] NOT NULL,	[TueProjectId2] [int] NOT NULL,	[TueProjectTaskId2] [int] NOT NULL,	[TueBurnHours2] [int] NOT NULL,	[TueProjectId3] [int] NOT NULL,	[TueProjectTaskId3] [int] NOT NULL,	[TueBurnHours3] [int] NOT NULL,	[TueProjectId4] [int] NOT NULL,	[TueProjectTaskId4] [int] NOT NULL,	[TueBurnHours4] [int] NOT NULL,	[TueProjectId5] [int] NOT NULL,	[TueProjectTaskId5] [int] NOT NULL,	[TueBurnHours5] [int] NOT NULL,	[TueProjectId6] [int] NOT NULL,	[TueProjectTaskId6] [int] NOT NULL,	[TueBurnHours6] [int] NOT NULL,	[TueProjectId7] [int] NOT NULL,	[TueProjectTaskId7] [int] NOT NULL,	[TueBurnHours7] [int] NOT NULL,	[TueProjectId8] [int] NOT NULL,	[TueProjectTaskId8] [int] NOT NULL,	[TueBurnHours8] [int] NOT NULL,	[TueProjectId9] [int] NOT NULL,	[TueProjectTaskId9] [int] NOT NULL,	[TueBurnHours9] [int] NOT NULL,	[WedProjectId1] [int] NOT NULL,	[WedProjectTaskId1] [int] NOT NULL,	[WedBurnHours1] [int] NOT NULL,	[WedProjectId2] [int] NOT NULL,	[WedProjectTaskId2] [int] NOT NULL,	[WedBurnHours2] [int] NOT NULL,	[WedProjectId3] [int] NOT NULL,	[WedProjectTaskId3] [int] NOT NULL,	[WedBurnHours3] [int] NOT NULL,	[WedProjectId4] [int] NOT NULL,	[WedProjectTaskId4] [int] NOT NULL,	[WedBurnHours4] [int] NOT NULL,	[WedProjectId5] [int] NOT NULL,	[WedProjectTaskId5] [int] NOT NULL,	[WedBurnHours5] [int] NOT NULL,	[WedProjectId6] [int] NOT NULL,	[WedProjectTaskId6] [int] NOT NULL,	[WedBurnHours6] [int] NOT NULL,	[WedProjectId7] [int] NOT NULL,	[WedProjectTaskId7] [int] NOT NULL,	[WedBurnHours7] [int] NOT NULL,	[WedProjectId8] [int] NOT NULL,	[WedProjectTaskId8] [int] NOT NULL,	[WedBurnHours8] [int] NOT NULL,	[WedProjectId9] [int] NOT NULL,	[WedProjectTaskId9] [int] NOT NULL,	[WedBurnHours9] [int] NOT NULL,	[ThuProjectId1] [int] NOT NULL,	[ThuProjectTaskId1] [int] NOT NULL,	[ThuBurnHours1] [int] NOT NULL,	[ThuProjectId2] [int] NOT NULL,	[ThuProjectTaskId2] [int] NOT NULL,	[ThuBurnHours2] [int] NOT NULL,	[ThuProjectId3] [int] NOT NULL,	[ThuProjectTaskId3] [int] NOT NULL,	[ThuBurnHours3] [int] NOT NULL,	[ThuProjectId4] [int] NOT NULL,	[ThuProjectTaskId4] [int] NOT NULL,	[ThuBurnHours4] [int] NOT NULL,	[ThuProjectId5] [int] NOT NULL,	[ThuProjectTaskId5] [int] NOT NULL,	[ThuBurnHours5] [int] NOT NULL,	[ThuProjectId6] [int] NOT NULL,	[ThuProjectTaskId6] [int] NOT NULL,	[ThuBurnHours6] [int] NOT NULL,	[ThuProjectId7] [int] NOT NULL,	[ThuProjectTaskId7] [int] NOT NULL,	[ThuBurnHours7] [int] NOT NULL,	[ThuProjectId8] [int] NOT NULL,	[ThuProjectTaskId8] [int] NOT NULL,	[ThuBurnHours8] [int] NOT NULL,	[ThuProjectId9] [int] NOT NULL,	[ThuProjectTaskId9] [int] NOT NULL,	[ThuBurnHours9] [int] NOT NULL,	[FriProjectId1] [int] NOT NULL,	[FriProjectTaskId1] [int] NOT NULL,	[FriBurnHours1] [int] NOT NULL,	[FriProjectId2] [int] NOT NULL,	[FriProjectTaskId2] [int] NOT NULL,	[FriBurnHours2] [int] NOT NULL,	[FriProjectId3] [int] NOT NULL,	[FriProjectTaskId3] [int] NOT NULL,	[FriBurnHours3] [int] NOT NULL,	[FriProjectId4] [int] NOT NULL,	[FriProjectTaskId4] [int] NOT NULL,	[FriBurnHours4] [int] NOT NULL,	[FriProjectId5] [int] NOT NULL,	[FriProjectTaskId5] [int] NOT NULL,	[FriBurnHours5] [int] NOT NULL,	[FriProjectId6] [int] NOT NULL,	[FriProjectTaskId6] [int] NOT NULL,	[FriBurnHours6] [int] NOT NULL,	[FriProjectId7] [int] NOT NULL,	[FriProjectTaskId7] [int] NOT NULL,	[FriBurnHours7] [int] NOT NULL,	[FriProjectId8] [int] NOT NULL,	[FriProjectTaskId8] [int] NOT NULL,	[FriBurnHours8] [int] NOT NULL,	[FriProjectId9] [int] NOT NULL,	[FriProjectTaskId9] [int] NOT NULL,	[FriBurnHours9] [int] NOT NULL,	[SatProjectId1] [int] NOT NULL,	[SatProjectTaskId1] [int] NOT NULL,	[SatBurnHours1] [int] NOT NULL,	[SatProjectId2] [int] NOT NULL,	[SatProjectTaskId2] [int] NOT NULL,	[SatBurnHours2] [int] NOT NULL,	[SatProjectId3] [int] NOT NULL,	[SatProjectTaskId3] [int] NOT NULL,	[SatBurnHours3] [int] NOT NULL,	[SatProjectId4] [int] NOT NULL,	[SatProjectTaskId4] [int] NOT NULL,	[SatBurnHours4] [int] NOT NULL,	[SatProjectId5] [int] NOT NULL,	[SatProjectTaskId5] [int] NOT NULL,	[SatBurnHours5] [int] NOT NULL,	[SatProjectId6] [int] NOT NULL,	[SatProjectTaskId6] [int] NOT NULL,	[SatBurnHours6] [int] NOT NULL,	[SatProjectId7] [int] NOT NULL,	[SatProjectTaskId7] [int] NOT NULL,	[SatBurnHours7] [int] NOT NULL,	[SatProjectId8] [int] NOT NULL,	[SatProjectTaskId8] [int] NOT NULL,	[SatBurnHours8] [int] NOT NULL,	[SatProjectId9] [int] NOT NULL,	[SatProjectTaskId9] [int] NOT NULL,	[SatBurnHours9] [int] NOT NULL,	[Comments] [varchar](100) NOT NULL, CONSTRAINT [PK_HRMS_EmployeeTimeSheet] PRIMARY KEY CLUSTERED (	[EmployeeTimeSheetId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    #endregion
                    SQL = "alter table Employees ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EmployeesAudit ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    // Adding the two columns and seeding them share one try block. If the alter
                    // throws, the update is skipped and existing schedule values are kept. On the
                    // first successful run, every DataCollectorService row gets a LastRun of
                    // 1900-01-01 and a schedule of '03:00'.
                    try
                    {
                        SQL = "alter table DataCollectorService ADD DeviceCommandMigrationLastRun DateTime,DeviceCommandMigrationScheduleOn varchar(50)";
                        eTime_ExecuteNonQuery(SQL);
                        SQL = "Update DataCollectorService set DeviceCommandMigrationLastRun='1900-01-01',DeviceCommandMigrationScheduleOn='03:00'";
                        eTime_ExecuteNonQuery(SQL);
                    }
                    catch (Exception)
                    {
                    }

                    // The two updates run only if the column was just added. Together they give
                    // heads 9 and 10 the value 0 and every other head 1; for example, heads 1, 9
                    // and 12 end up 1, 0 and 1. A row with a NULL SalaryHeadId matches neither
                    // condition and stays NULL.
                    try
                    {
                        SQL = "alter table PRoll_SalaryHeads Add IsShowInTotalDeduction int";
                        eTime_ExecuteNonQuery(SQL);
                        SQL = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =1 where SalaryHeadId Not In(9,10)";
                        eTime_ExecuteNonQuery(SQL);
                        SQL = "Update PRoll_SalaryHeads set IsShowInTotalDeduction =0 where SalaryHeadId  In (9,10)";
                        eTime_ExecuteNonQuery(SQL);
                    }
                    catch (Exception ex)
                    { }

                    //Changes for 80TTB - Interest Deduction on all kinds of deposits for Senior Citizens-1-Sep-2020
                    SQL = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName='80TTB - Interest Deduction on all kinds of deposits for Senior Citizens' and EffectiveFinancialYear=2021";
                    if (eTime_ExecuteScalarIntWithTryCatch(SQL) == 0)
                    {
                        // An INSERT with a SELECT of literals and no FROM yields exactly one row.
                        SQL = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80TTB - Interest Deduction on all kinds of deposits for Senior Citizens', 50000.00, 'O. Interest Deduction on all kinds of deposits for Senior Citizens', '80TTA_InterestDeductionforSeniorSetizon', 50000, 2021, 0, 0, 'Senior citizen can claim savings interest and fixed deposits interest deduction restricted up to Rs 50,000.'";
                        eTime_ExecuteNonQueryWithTryCatch(SQL);
                    }

                    //Upgrade VisitorManagement
                    SQL = "Select count(*) from Permissions where PermissionId=342";
                    // Neither the count nor the insert has a local try block, so if either throws,
                    // the remaining steps and the version update below do not run. The count guard
                    // keeps permission 342 from being inserted twice.
                    if (eTime_ExecuteScalarInt(SQL) == 0)
                    {
                        SQL = "Insert into Permissions(PermissionId,Permission,ParentId) values(342,'VisitorManagement',0)";
                        eTime_ExecuteNonQuery(SQL);
                    }
                    //MasterSetting Changes
                    SQL = "alter table MasterSettings ADD IsSaveAntiPassLog int";//Boolean
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    //MasterSetting Changes
                    SQL = "alter table MasterSettings ADD DelUserInfoOnDelCmd int";//Boolean
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // In the Oracle dialect, added columns go in a parenthesised list, integer
                    // flags are NUMBER(10,0) and date columns are DATE.
                    SQL = "alter table MASTERSETTINGS ADD (ISSENDMAILACTUALDOJ_ACTUALDOB NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    //eMyOffice changes                    
                    SQL = "alter table EMPLOYEES ADD (ACTUALDOJ DATE,ACTUALDOB DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EMPLOYEESAUDIT ADD (ACTUALDOJ DATE,ACTUALDOB DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);

                    //DataCollectorService Changes
                    try
                    {

                        // Same add-then-seed pairing as in SQL Server. TO_DATE parses the literal
                        // with an explicit YYYY-MM-DD format instead of relying on the session's
                        // date format.
                        SQL = "alter table DATACOLLECTORSERVICE ADD (DEVICECOMMANDMIGRATIONLASTRUN DATE,DEVICECOMMANDMIGRATIONSCHEDULEON VARCHAR2(50))";
                        eTime_ExecuteNonQuery(SQL);
                        SQL = "Update DataCollectorService set DeviceCommandMigrationLastRun=TO_DATE('1900-01-01','YYYY-MM-DD'),DeviceCommandMigrationScheduleOn='03:00'";
                        eTime_ExecuteNonQuery(SQL);
                    }
                    catch (Exception ex)
                    {

                    }
                    try
                    {
                        // The Oracle table has no identity or primary key. Copied rows are
                        // numbered here; later ids come from the trigger below, and only for
                        // rows inserted with a null id.
                        SQL = "create table SHIFTREGULARIZECUTOFF(SHIFTREGULARIZECUTOFFID NUMBER(10,0),FROMDAY NUMBER(10,0),	TODAY NUMBER(10,0),	CUTOFFDAY NUMBER(10,0),	ISVALID NUMBER(10,0),	COMPANYID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(SQL);
                        // ROWNUM numbers the selected rows 1, 2, 3 and so on in fetch order, so
                        // three source rows receive ids 1 to 3.
                        SQL = "Insert into ShiftRegularizeCutOff(ShiftRegularizeCutOffId ,	FromDay ,	ToDay ,	CutOffDay ,	IsValid ,	CompanyId ) select ROWNUM ,	FromDay ,	ToDay ,	CutOffDay ,	IsValid ,	CompanyId from AttRegularizeCutOff";
                        eTime_ExecuteNonQuery(SQL);
                    }
                    catch (Exception ex)
                    {
                    }
                    // CREATE OR REPLACE lets this succeed on every run, whether or not the table
                    // step above did. After copied ids 1 to 3, an insert without an id gets
                    // NVL(MAX, 0) + 1 = 4. On an empty table, NVL turns the NULL maximum into 0,
                    // which yields 1.
                    SQL = "CREATE OR REPLACE TRIGGER  \"TGR_SHIFTREGULARIZECUTOFF\"  BEFORE insert on \"SHIFTREGULARIZECUTOFF\" for each row  WHEN (new.SHIFTREGULARIZECUTOFFID IS NULL) begin SELECT (SELECT NVL(MAX(SHIFTREGULARIZECUTOFFID),0)+1  FROM SHIFTREGULARIZECUTOFF) INTO :new.SHIFTREGULARIZECUTOFFID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EMPLOYEES ADD (LASTMOBILEAPPESSLOGIN DATE,LASTWEBESSLOGIN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table EMPLOYEESAUDIT ADD (LASTMOBILEAPPESSLOGIN DATE,LASTWEBESSLOGIN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);                    
                    SQL = "alter table MASTERSETTINGS ADD (ISSAVEUNAUTHORIZELOGS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table MASTERSETTINGS ADD (ISSAVELIVEPUNCHONLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table MASTERSETTINGS ADD (DELUSERINFOONDELCMD NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                    SQL = "alter table MASTERSETTINGS ADD (ISSAVEANTIPASSLOG NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQL);
                }

                // Runs after whichever branch ran, including when none matched, and updates every
                // MasterSettings row. It has no local try block, so if it throws, the assignment
                // below is skipped and the caller's object keeps the 20.19 version.
                SQL = "Update MasterSettings set Version='Smart Office Suite 20.20'";
                eTime_ExecuteNonQuery(SQL);
                // Brings the caller's MasterDetail in line with the stored version through the ref
                // parameter, so a later 20.19 check on the same object no longer matches.
                objMasterDetail.Version = "Smart Office Suite 20.20";
            }
            return "";
        }
    }
}
