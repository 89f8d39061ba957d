/*
 * Brings an existing database from the "Smart Office Suite 20.13" release up to 20.17 through a
 * chain of private step methods on the partial LoginDAL class. Each step runs only when the
 * version string in the MasterDetail object contains its starting release. It ends by writing the
 * next release into MasterSettings and into that same object, which is passed by ref. Calling the
 * steps in the order 2013to2014, 2014to2015, 2015to2016, 2016to2017 therefore carries a 20.13
 * database through all four in one pass, and a database already past a step's release is left
 * alone by that step. Only the first step changes the schema, with separate statement lists for MS
 * Access, SQL Server and Oracle; the other three only advance the version, and every step returns
 * an empty string.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OleDB = System.Data.OleDb;
using SQL = System.Data.SqlClient;
using System.Web.Security;
using System.Security.Cryptography;


using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;

namespace eTimeMate_Library.Data_Access_Layler
{
   public partial class LoginDAL: DatabaseGlobal
    {
        #region OfficueSuite2013to2014
        /// <summary>
        /// OfficueSuite2013to2014
        /// </summary>
        /// <param name="objMasterDetail">objMasterDetail</param>
        /// <param name="IsCloudApp">IsCloudApp</param>
        /// <returns></returns>
        private string OfficueSuite2013to2014(ref MasterDetail objMasterDetail,bool IsCloudApp)
        {
            // Reused for every statement below, and each assignment is sent to the database before
            // the next one overwrites it, so the order of assignments is the order of execution.
            string Sqlstr = string.Empty;
            // Substring test on the stored version. A value containing "Smart Office Suite 20.13"
            // passes. A database already at 20.14 or later skips the whole block, including the
            // version write at its end, and the method just returns the empty string.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.13"))
            {
                // DatabaseType picks one of three dialect-specific statement lists. This
                // comparison and the SQL Server one are case-sensitive, while the Oracle test
                // lowers the case first. A type that matches none of the three runs no schema
                // statement but still reaches the version update after the branches.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Writes 2019 only into rows whose OlRegimeFinancialYear is still null. Rows
                    // that already carry a year keep it, so a second run changes nothing.
                    Sqlstr = "update proll_taxrebate set OlRegimeFinancialYear=2019 where OlRegimeFinancialYear is null";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // Access DDL uses Text(n) for string columns where the SQL Server list uses
                    // varchar(n) and the Oracle list VARCHAR2(n) for the same columns.
                    Sqlstr = "alter table MasterSettings add IsRejectBlankSelfie int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // Rewrites a slab value of exactly 125001 to 12501, and the SQL Server list
                    // runs the same statement. Once a row is rewritten it no longer matches
                    // 125001, so a repeated run updates zero rows.
                    Sqlstr = "update PRoll_PTGroupRate set MiniumSlab=12501 where MiniumSlab=125001";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    //mastersettings trackemployeelocation new columns
                    try
                    {
                        // The four location-tracking columns are added by one ALTER and seeded by
                        // the UPDATE after it, both inside one try block and both through plain
                        // eTime_ExecuteNonQuery. If the ALTER throws, for instance because the
                        // columns already exist, control jumps straight to the empty catch. The
                        // defaults are then written only when the ALTER went through, and existing
                        // values survive a repeated upgrade.
                        Sqlstr = "alter table mastersettings Add CaptureBeginTime Text(50),CaptureEndTime Text(50),MaxSpeed int,DistanceFilter int";
                        eTime_ExecuteNonQuery(Sqlstr);
                        // The UPDATE has no WHERE clause, so every MasterSettings row gets a
                        // capture window of '09:00' to '18:00', MaxSpeed 1 and DistanceFilter 10.
                        // It has to follow the ALTER because the columns do not exist before it.
                        Sqlstr = "Update mastersettings set CaptureBeginTime='09:00',CaptureEndTime='18:00',MaxSpeed=1,DistanceFilter=10";
                        eTime_ExecuteNonQuery(Sqlstr);
                    }
                    catch (Exception)
                    {
                        
                    }
                    // The employees and EmployeesAudit tables receive the same column pairs with
                    // identical names and types, one statement per table.
                    Sqlstr = "alter table employees Add IsEnableBG_GeoLocation int,IsShowBegindayEndDay int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeesAudit Add IsEnableBG_GeoLocation int,IsShowBegindayEndDay int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table employees Add IsEnableAutoGeoFence int,IsEnableAutoLocationFetch int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeesAudit Add IsEnableAutoGeoFence int,IsEnableAutoLocationFetch int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table DataCollectorService Add IsSendPerformenceReminderMail int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table Categories Add MonthlyGraceTime int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // The ESI round-off and round-up flags are two int columns added together in
                    // one ALTER on proll_mastercompany. The SQL Server list repeats this
                    // statement.
                    Sqlstr = "alter table proll_mastercompany Add IsCalculateESIRoundOff int,IsCalculateESIRoundUp int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeeExitWorkFlow add IsResignationWithDraw int,ResignationWithDrawalOn Datetime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table ExitPolicyExitQuestion  Add IsQuestionForManager int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // Must follow the ALTER above it. Existing rows get the new
                    // IsQuestionForManager column as null, and this UPDATE turns those nulls into
                    // 0 while keeping any value already set.
                    Sqlstr = "Update ExitPolicyExitQuestion  set IsQuestionForManager =0 where IsQuestionForManager is null";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table AttendanceLogs  Add InTimeTemptature Text(50),OutTimeTemptature Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table MasterSettings ADD IsWorkerProcess int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // Locations.eMail is Text(50) here. The SQL Server and Oracle lists add the
                    // same column as varchar(50) and VARCHAR2(50).
                    Sqlstr = "alter table Locations Add eMail Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    //HRMS_Training_EmployeeTraining new columns
                    Sqlstr = "alter table HRMS_Training_EmployeeTraining add TrainingStartDate DateTime,TrainingEndDate Datetime,ManagerRemarks varchar(500),EmployeeRemarks varchar(500)";
                    // The SQL Server list is the longest. Besides the columns it shares with
                    // Access, it creates the broadcast, visit, customer, purpose, screen-capture,
                    // geo-fence and mobile-menu tables under the dbo schema.
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    //HRMS_BroadcastMessage table
                    Sqlstr = "create table dbo.HRMS_BroadcastMessage(BroadcastMessageId int IDENTITY(1,1) NOT NULL,CompanyId int,DepartmentId int,CategoryId int,LocationId int,DesignationId int,EmploymentTypeId int,SelectedEmployeeIds varchar(3000),DocumentTemplateId int,TriggerMessageStartDate Datetime,TriggerMessageEndDate Datetime,LastModifiedDate DateTime )";
                    // BroadcastMessageId is an identity column numbered from 1 in steps of 1. This
                    // CREATE declares no PRIMARY KEY constraint for it.
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    //HRMS_EmployeeBroadcastMessage table
                    Sqlstr = "create table dbo.HRMS_EmployeeBroadcastMessage(EmployeeBroadcastMessageId int IDENTITY(1,1) NOT NULL,EmployeeId int,BroadcastMessageId int,MessageReadOn Datetime )";
                    // HRMS_EmployeeBroadcastMessage joins an EmployeeId to a BroadcastMessageId
                    // with a MessageReadOn time. The two ids are plain int columns, and no foreign
                    // key ties them to other tables.
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // Adds the same IsRejectBlankSelfie column as the Access list, using the SQL
                    // Server int type.
                    Sqlstr = "alter table MasterSettings add IsRejectBlankSelfie int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    //Survey Module New Columns
                    Sqlstr = "alter table HRMS_Survery Add IsShowCommentBoxEachQuestion int";
                    // Each survey flag on HRMS_Survery is added by its own ALTER, so each column
                    // is a separate statement.
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table HRMS_Survery Add CanManagerViewEmployeeSurveryDetails int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table HRMS_Survery Add CanEmployeeViewManagerSurveryDetails int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table HRMS_Survery Add CanManagerViewSurvery int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "update PRoll_PTGroupRate set MiniumSlab=12501 where MiniumSlab=125001";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table proll_EmployeePastExperience Add DocumentBase64  varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table proll_EmployeeEducation Add DocumentBase64  varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    //mastersettings trackemployeelocation new columns
                    try
                    {
                        // Mirrors the Access block, with varchar(50) in place of Text(50). The
                        // same rule applies: if the ALTER throws, the defaults are skipped.
                        Sqlstr = "alter table mastersettings Add CaptureBeginTime varchar(50),CaptureEndTime varchar(50),MaxSpeed int,DistanceFilter int";
                        eTime_ExecuteNonQuery(Sqlstr);
                        Sqlstr = "Update mastersettings set CaptureBeginTime='09:00',CaptureEndTime='18:00',MaxSpeed=1,DistanceFilter=10";
                        eTime_ExecuteNonQuery(Sqlstr);
                    }
                    catch (Exception)
                    {
                    }
                    Sqlstr = "alter table employees Add IsEnableBG_GeoLocation int,IsShowBegindayEndDay int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeesAudit Add IsEnableBG_GeoLocation int,IsShowBegindayEndDay int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table employees Add IsEnableAutoGeoFence int,IsEnableAutoLocationFetch int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeesAudit Add IsEnableAutoGeoFence int,IsEnableAutoLocationFetch int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // This begin/end date pair on Perform_MarkingRating appears only in the SQL
                    // Server list.
                    Sqlstr = "alter table Perform_MarkingRating Add AttendanceYearBeginDate Datetime,AttendanceYearEndDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table DataCollectorService Add IsSendPerformenceReminderMail int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table Categories Add MonthlyGraceTime int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table proll_mastercompany Add IsCalculateESIRoundOff int,IsCalculateESIRoundUp int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeeExitWorkFlow add IsResignationWithDraw int,ResignationWithDrawalOn Datetime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table ExitPolicyExitQuestion  Add IsQuestionForManager int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "Update ExitPolicyExitQuestion  set IsQuestionForManager =0 where IsQuestionForManager is null";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table AttendanceLogs  Add InTimeTemptature varchar(50),OutTimeTemptature varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // Approval flags for three manager roles are added to ExitPolicy, one column
                    // per ALTER.
                    Sqlstr = "alter table ExitPolicy  Add IsHRManagerApprovalRequired int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table ExitPolicy  Add IsFinanceManagerApprovalRequired int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table ExitPolicy  Add IsOperationManagerApprovalRequired int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // The notice-period and last-working-day columns on EmployeeExitWorkFlow come
                    // in revised/actual pairs, each added by its own ALTER.
                    Sqlstr = "alter table EmployeeExitWorkFlow  Add RevisedNoticePeriodDays int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeeExitWorkFlow  Add ActualNoticePeriodDays int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeeExitWorkFlow  Add LastWorkingDay DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeeExitWorkFlow  Add ActualLastWorkingDay DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table EmployeeExitWorkFlow Add ResignationSubmittedOn dateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // EmployeeExitQuestion gets an EmployeeExitWorkFlowId int column. No foreign
                    // key constraint is declared for it.
                    Sqlstr = "alter table EmployeeExitQuestion Add EmployeeExitWorkFlowId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // The three ESI float columns go in one ALTER, which SQL Server applies as a
                    // single statement, so they are added together or not at all.
                    Sqlstr = "alter table PRoll_EmployeeArrearAmount Add ESIGrossAmount float,SuppEmployeeESIAmount float,SuppEmployerESIAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table Onboarding_Candidate Add IsMailSent int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table HRMS_EmployeeMappedSurvery Add InsertedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table MasterSettings ADD IsWorkerProcess int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table Perform_ReviewForm Add SetParametersInQuestion int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    //Sales App Tables Start

                    #region HRMS_Purpose
                    Sqlstr = @"create table [dbo].[HRMS_Purpose](
	[PurposeId] [int] IDENTITY(1,1) NOT NULL,
	[PurposeName] [nvarchar](200) NOT NULL,
	[PurposeDescription] [nvarchar](200) NOT NULL,
 CONSTRAINT [PK_HRMS_Purpose] PRIMARY KEY CLUSTERED 
(
	[PurposeId] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
) ON [PRIMARY]";
                    // PurposeName and PurposeDescription are NOT NULL, so any insert must supply
                    // both. The clustered primary key on PurposeId rejects duplicate ids.
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    #region HRMS_EmployeeVisit
                    // HRMS_EmployeeVisit refers to customers and purposes through CustomerId and
                    // PurposeId int columns, with no foreign keys and no primary key constraint of
                    // its own. The scheduled begin/end times and BeginVisitLocation are NOT NULL,
                    // so a visit row cannot be inserted without them. The actual times, end
                    // location, remarks, status and outcome may stay null.
                    Sqlstr = @"create table [dbo].[HRMS_EmployeeVisit](
	[EmployeeVisitId] [int] IDENTITY(1,1) NOT NULL,
	[CustomerId] [int] NOT NULL,
	[EmployeeId] [int] NOT NULL,
	[VisitObjective] [varchar](100) NULL,
	[ScheduleVisitBeginTime] [datetime] NOT NULL,
	[ScheduleVisitEndTime] [datetime] NOT NULL,
	[ActualVisitBeginTime] [datetime] NULL,
	[ActualVisitEndTime] [datetime] NULL,
	[BeginVisitLocation] [varchar](max) NOT NULL,
	[EndVisitLocation] [varchar](max) NULL,
	[PurposeId] [int] NOT NULL,
	[VisitRemarks] [varchar](max) NULL,
	[VisitStatus] [varchar](max) NULL,
	[VisitOutcome] [varchar](max) NULL
) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    #region HRMS_Customers
                    // Every HRMS_Customers column except the identity is nullable. Latitude and
                    // longitude are varchar(100) text rather than numeric types, so any arithmetic
                    // on them needs a conversion first.
                    Sqlstr = @"create table [dbo].[HRMS_Customers](
	[CustomerId] [int] IDENTITY(1,1) NOT NULL,
	[CustomerName] [varchar](100) NULL,
	[Lattitude] [varchar](100) NULL,
	[Longitude] [varchar](100) NULL,
	[CustomerFullAddress] [varchar](max) NULL,
	[ResponsiblePerson1Name] [varchar](100) NULL,
	[ResponsiblePerson1MobileNumber] [varchar](100) NULL,
	[ResponsiblePerson1EmailId] [varchar](100) NULL,
	[ResponsiblePerson2Name] [varchar](100) NULL,
	[ResponsiblePerson2MobileNumber] [varchar](100) NULL,
	[ResponsiblePerson2EmailId] [varchar](100) NULL,
	[Description] [varchar](100) NULL
) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    #region EmployeeTempLocation
                    // Distance and Duration are int columns, both addresses are nvarchar(max), and
                    // every column is NOT NULL.
                    Sqlstr = @"create table [dbo].[EmployeeTempLocation](
	[EmployeeTempLocationId] [int] IDENTITY(1,1) NOT NULL,
	[EmployeeId] [int] NOT NULL,
	[UpdateDate] [datetime] NOT NULL,
	[Distance] [int] NOT NULL,
	[Duration] [int] NOT NULL,
	[originAddress] [nvarchar](max) NOT NULL,
	[destinationAddress] [nvarchar](max) NOT NULL,
 CONSTRAINT [PK_EmployeeTempLocation] PRIMARY KEY CLUSTERED 
(
	[EmployeeTempLocationId] ASC
)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    #region CaptureScreenHiberNateTime
                    // No unique constraint covers EmployeeId plus AttendanceDate, so the table
                    // itself allows several rows for the same employee and date.
                    Sqlstr = @"create table [dbo].[CaptureScreenHiberNateTime](
	[CaptureScreenHiberNateTimeId] [int] IDENTITY(1,1) NOT NULL,
	[EmployeeId] [int] NOT NULL,
	[AttendanceDate] [datetime] NOT NULL,
	[HiberNateTime] [int] NOT NULL,
 CONSTRAINT [PK_CaptureScreenHiberNateTime] PRIMARY KEY CLUSTERED 
(
	[CaptureScreenHiberNateTimeId] ASC
))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    #region EmployeeCaptureScreenShot
                    // The table is created without a FileName column; a later ALTER in this list
                    // adds it. On a first run that order matters, because the ALTER needs the
                    // table to exist.
                    Sqlstr = @"create table [dbo].[EmployeeCaptureScreenShot](
	[EmployeeCaptureScreenShotId] [int] IDENTITY(1,1) NOT NULL,
	[EmployeeId] [int] NOT NULL,
	[CreatedOn] [datetime] NOT NULL,
 CONSTRAINT [PK_EmployeeCaptureScreenShot] PRIMARY KEY CLUSTERED 
(
	[EmployeeCaptureScreenShotId] ASC
))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    #region CaptureNonProductiveHoursDiff
                    // Difference is an int NOT NULL stored next to LastAccessTime and CurrentTime.
                    // The table keeps whatever value it is given and does not compute it from the
                    // two times.
                    Sqlstr = @"create table [dbo].[CaptureNonProductiveHoursDiff](
	[CaptureNonProductiveHoursDiffId] [int] IDENTITY(1,1) NOT NULL,
	[EmployeeId] [int] NOT NULL,
	[LastAccessTime] [datetime] NOT NULL,
	[CurrentTime] [datetime] NOT NULL,
	[Difference] [int] NOT NULL,
 CONSTRAINT [PK_CaptureNonProductiveHoursDiff] PRIMARY KEY CLUSTERED 
(
	[CaptureNonProductiveHoursDiffId] ASC
))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    // Must come after the CREATE of EmployeeCaptureScreenShot above, since the
                    // table has to exist before a column can be added to it.
                    Sqlstr = "alter table EmployeeCaptureScreenShot Add FileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table Perform_EmployeesPerformReview Add FullFileName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // The eight onboarding completion flags are added by a single ALTER, which SQL
                    // Server applies as one statement. If any one of these columns already exists,
                    // none of the eight is added.
                    Sqlstr = "alter table Onboarding_Candidate Add IsOnboardingCompleted int,IsOnboarding_CandidateAddressCompleted int,IsCandidateDocumentToAcceptCompleted int,IsCandidateDocumentToReadCompleted int,IsCandidateEducationCompleted int,Is_CandidateExperienceCompleted int,IsCandidateProfessionalCompleted int,CandidatebankingCompleted int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #region EmployeeGeoFenceRecords
                    // Each EmployeeGeoFenceRecords row holds an EmployeeId, a CreatedOn time and
                    // an ActionName of up to 50 characters, all NOT NULL, and is keyed by a
                    // clustered identity primary key.
                    Sqlstr = @"create table [dbo].[EmployeeGeoFenceRecords](
	[EmployeeGeoFenceRecordsId] [int] IDENTITY(1,1) NOT NULL,
	[EmployeeId] [int] NOT NULL,
	[CreatedOn] [datetime] NOT NULL,
	[ActionName] varchar(50) NOT NULL,
 CONSTRAINT [PK_EmployeeGeoFenceRecords] PRIMARY KEY CLUSTERED 
(
	[EmployeeGeoFenceRecordsId] ASC
))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    Sqlstr = "alter table Locations Add eMail varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table Perform_ReviewForm Add  DefaultIsConsiderDirectReporteeInFinalTotal int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    // locationUpdateInterval is also added in the Oracle list as
                    // LOCATIONUPDATEINTERVAL NUMBER(10,0), but not in the Access list.
                    Sqlstr = "alter table MASTERSETTINGS Add  locationUpdateInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table Perform_ReviewFormQuestionaire Add IsConsiderDirectReporteeRatingInFinalTotal int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);


                    #region MobileMenu
                    // The MobileMenu CREATE and its seed rows form one batch. IDENTITY_INSERT is
                    // switched ON so the INSERTs can give explicit MobileMenuId values, and it is
                    // switched OFF at the end. The ids given run from 1 to 50, 35 is not among
                    // them, and 37 comes before 36, which is harmless because every id is
                    // explicit. After the batch SQL Server continues the identity from the highest
                    // inserted id, so the next generated id is 51. ModuleName is in no INSERT
                    // column list and stays null.
                    Sqlstr = @"create table [dbo].[MobileMenu](
	[MobileMenuId] [int] IDENTITY(1,1) NOT NULL,
	[Category] [varchar](100) NULL,
	[isVisibleMobile] [int] NULL,
	[SubCategory] [varchar](100) NULL,
	[icon] [varchar](100) NULL,
	[ModuleName] [varchar](100) NULL
) ON [PRIMARY];

SET IDENTITY_INSERT [dbo].[MobileMenu] ON;

INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (1, N'Out Door Entries', 0, N'Apply OutDoor', N'ios-stopwatch');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (2, N'Out Door Entries', 0, N'OutDoor Entry', N'md-jet');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (3, N'Out Door Entries', 0, N'Apply Restricted Holiday', N'md-jet');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (4, N'Leave Entries', 1, N'Apply Leave', N'md-create');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (5, N'Leave Entries', 1, N'Apply CompOff', N'md-walk');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (6, N'Leave Entries', 1, N'Employee OT Claim', N'md-create');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (7, N'Leave Entries', 1, N'Apply OT Claim', N'md-paper');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (8, N'Leave Entries', 1, N'Leave Summary', N'md-timer');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (9, N'Leave Entries', 1, N'Leave Entries', N'md-hand');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (10, N'HRMS', 1, N'CheckList', N'md-jet');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (11, N'HRMS', 1, N'Raise Ticket', N'md-create');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (12, N'HRMS', 1, N'Helpdesk', N'md-walk');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (13, N'HRMS', 1, N'OKR', N'md-stopwatch');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (14, N'HRMS', 1, N'Employee Survery', N'md-stopwatch');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (15, N'HRMS', 1, N'Trainings', N'md-stopwatch');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (16, N'HRMS', 1, N'My Trainings', N'md-timer');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (17, N'HRMS', 1, N'My Broadcast Message', N'md-paper');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (18, N'Attendance Details', 1, N'Clock In / Out', N'md-finger-print');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (19, N'Attendance Details', 1, N'Swipe Details', N'md-swap');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (20, N'Attendance Details', 1, N'Attendance Info', N'md-hand');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (21, N'Attendance Details', 1, N'Apply AttendanceOverride', N'md-create');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (22, N'Attendance Details', 1, N'Attendance Regularisation', N'ios-hand-outline');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (23, N'Holiday Details', 0, N'Public Holiday', N'md-jet');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (24, N'Manager Details', 1, N'Employee OutDoor', N'md-list-box');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (25, N'Manager Details', 1, N'Employee LeaveEntry', N'people');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (26, N'Manager Details', 1, N'Employee Attendance', N'contacts');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (27, N'Manager Details', 1, N'Employee Swipe Details', N'md-swap');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (28, N'Manager Details', 1, N'Reportee Survey', N'md-checkmark-circle-outline');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (29, N'Manager Details', 1, N'Reportee Trainings', N'md-checkmark-circle-outline');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (30, N'Manager Details', 1, N'Pending Approval', N'md-pin');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (31, N'Manager Details', 1, N'Manager Expense Claim', N'md-pricetag');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (32, N'Manager Details', 1, N'Manager Employee OT Claim', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (33, N'Manager Details', 1, N'Manager View Travel Req', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (34, N'Manager Details', 1, N'Report', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (37, N'Payroll', 1, N'Payroll Annual Earning', N'md-paper');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (36, N'Payroll', 1, N'Payroll Advance', N'md-paper');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (38, N'Payroll', 1, N'Payslip', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (39, N'Payroll', 1, N'IT Statement', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (40, N'Payroll', 1, N'Expense Claim', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (41, N'Payroll', 1, N'Apply Expense Claim', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (42, N'Payroll', 1, N'FBP Claim', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (43, N'Payroll', 1, N'Apply FBP Claim', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (44, N'Payroll', 1, N'Apply Travel Req', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (45, N'Payroll', 1, N'View Travel Req', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (46, N'Leave Entries', 1, N'Apply CompOff Grant', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (47, N'Home', 1, N'Home', N'md-home');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (48, N'EmployeeDocumentManager', 0, N'EmployeeDocumentManager', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (49, N'EmployeeVisit', 0, N'EmployeeVisit', N'md-add-circle');
INSERT [dbo].[MobileMenu] ([MobileMenuId], [Category], [isVisibleMobile], [SubCategory], [icon]) VALUES (50, N'Myvisits', 0, N'Myvisits', N'md-add-circle');
SET IDENTITY_INSERT [dbo].[MobileMenu] OFF";
                    // The whole multi-statement text goes to the database in one call. The
                    // semicolons separate the statements inside that single batch.
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    #endregion

                    // Perform_EmployeesPerformReview now has two columns from this list,
                    // FullFileName added earlier and MainEmployeeId here, each from a separate
                    // ALTER.
                    Sqlstr = "alter table Perform_EmployeesPerformReview Add MainEmployeeId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);


                    //Sales App Tables End
                }

                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // DatabaseType is lowered before comparison, so "Oracle" and "ORACLE" both
                    // select this list. Oracle DDL puts each added column in parentheses after
                    // ADD, uses NUMBER(10,0) for integer flags and VARCHAR2 for text, and writes
                    // names in upper case. ISVALIDATEPANNO appears only in this list.
                    Sqlstr = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table MASTERSETTINGS ADD (ISREJECTBLANKSELFIE Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table DATACOLLECTORSERVICE ADD (ISSENDPERFORMENCEREMINDERMAIL Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table CATEGORIES ADD (MONTHLYGRACETIME Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    
                    // Both temperature columns are given in one parenthesised ADD list, so Oracle
                    // adds both or neither.
                    Sqlstr = "alter table ATTENDANCELOGS  ADD (INTIMETEMPTATURE VARCHAR2(50),OUTTIMETEMPTATURE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table MASTERSETTINGS ADD (ISWORKERPROCESS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table LOCATIONS ADD (EMAIL VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                    Sqlstr = "alter table MASTERSETTINGS ADD  (LOCATIONUPDATEINTERVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr);
                }

                // Runs after whichever branch was taken, for any database type. This call uses
                // eTime_ExecuteNonQuery outside any try block, so if it throws the exception
                // leaves the method and the in-memory version below is not advanced. The UPDATE
                // has no WHERE clause and writes the version into every MasterSettings row.
                Sqlstr = "Update MasterSettings set Version='Smart Office Suite 20.14'";
                eTime_ExecuteNonQuery(Sqlstr);
                // Changing the ref object is what lets the next step, OfficueSuite2014to2015, see
                // 20.14 and run in the same pass.
                objMasterDetail.Version = "Smart Office Suite 20.14";
            }
            // Every path that completes returns the empty string, so callers get no message text
            // from this step.
            return "";
        }

        #endregion


        /// <summary>
        /// Moves a database at 20.14 to 20.15. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2014to2015(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Same guard as the first step: only a version containing "Smart Office Suite 20.14"
            // moves on. A database still at 20.13 reaches this step only if OfficueSuite2013to2014
            // ran first in the same pass.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.14"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.15'";
                // This step calls eTime_ExecuteNonQuery with an empty second argument, while the
                // first step uses the one-argument form.
                eTime_ExecuteNonQuery(strSql, "");
                // The object is set only after the UPDATE call returns, so if that call throws,
                // the object does not move ahead of the database. The next step then sees 20.15.
                objMasterDetail.Version = "Smart Office Suite 20.15";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.15 to 20.16. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2015to2016(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Continues the chain, turning 20.15 into 20.16 with the same order: database write
            // first, then the object update.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.15"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.16'";
                eTime_ExecuteNonQuery(strSql, "");
                // Lets OfficueSuite2016to2017 pick up from 20.16 in the same pass.
                objMasterDetail.Version = "Smart Office Suite 20.16";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.16 to 20.17. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2016to2017(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Last step in this chain: a database that arrives here at 20.16 leaves at 20.17.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.16"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.17'";
                eTime_ExecuteNonQuery(strSql, "");
                // None of the four guards matches "Smart Office Suite 20.17", so running the whole
                // chain again on this database changes nothing.
                objMasterDetail.Version = "Smart Office Suite 20.17";
            }
            return "";
        }
    }


}
