/*
 * Upgrades a database schema from the older version string to the next one, then records the new
 * version in MasterSettings and in the caller's objMasterDetail. The method acts only when
 * objMasterDetail.Version contains the older version. It then runs one of three blocks of DDL and
 * seed statements, chosen by DatabaseGlobal.DatabaseType: MS Access, SQL Server or Oracle. Each
 * block sends its statements one at a time through the eTime_ helpers, and lookups guard the few
 * inserts so that seed rows are not doubled. The version stamp runs last, after whichever block
 * ran, and the new string no longer contains the one checked on entry, so a later call with the
 * updated object changes nothing.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;
using System;
using System.Data.OleDb;
using System.Linq;
using System.Web.Script.Serialization;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns an empty string on every path through the body. Its one visible effect on the
        /// caller is the new Version value written into objMasterDetail, which the caller sees
        /// after the call.
        /// </summary>
        private string OfficueSuite2018to2019(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            // sQuery is reused for every statement, so each assignment below replaces the previous
            // text before that text is executed.
            string sQuery = string.Empty;
            // This is a substring match, so any version text that contains the older version
            // string qualifies. Any other version skips the whole upgrade and falls straight
            // through to the empty return. If Version is null, Contains throws before any
            // statement runs.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.18"))//2019
            {
                // This branch and the SQL Server one compare DatabaseType exactly, including case.
                // A type matching none of the three branches gets no schema changes, but it still
                // gets the version stamp at the end of the outer block.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    ///These queries must  be the start of the function as it is to be run in all possibility
                    //added column to DataCollectorService table
                    sQuery = "alter table DataCollectorService Add SendWeddingAnniversaryMail int,WeddingAnniversaryMailLastRun DateTime,WeddingAnniversaryMailBCC Text(50)";
                    // The Access DDL uses Jet types such as Text(n), AUTOINCREMENT and DateTime,
                    // where the SQL Server block uses varchar, IDENTITY and decimal for the same
                    // columns.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    //made database table of smart office suite i.e ParallleDatabase table into
                    try
                    {
                        // This create and the insert after it share one try block and use the
                        // plain eTime_ExecuteNonQuery. If the create throws, control jumps to the
                        // empty catch and skips the insert, so the seed row is added only on a run
                        // where the create got through.
                        sQuery = "create table ParallelDatabaseImportDetails(DatabaseType Text(200),Authentication Text(200), DatabaseServer Text(200), DatabaseName Text(200),  UserName Text(200), DatabasePassword Text(200),   ServiceName Text(200), PortNumber Text(50), FilePath Text(200), TableNameMappedField Text(200), EmpCodeInDeviceMappedField Text(200), PunchDirectionMappedField Text(200),PunchDirectionInName Text(200), PunchDirectionOutName Text(200),SerialNumberMappedField Text(200),LogDateTimeMappedField Text(200),MappedBiometricTableName Text(200), MappedBiometricBiometricId Text(200), MappedBiometricBiometricCode Text(200), MappedBiometricSerialNumber Text(200),APIURl Text)";
                        eTime_ExecuteNonQuery(sQuery, "");
                        // The seed row sets only DatabaseType and APIURl. Every other column of
                        // ParallelDatabaseImportDetails stays NULL until it is filled in
                        // elsewhere.
                        sQuery = "INSERT INTO ParallelDatabaseImportDetails(DatabaseType,APIURl) VALUES ('SQL Server','http://service.example/smartapp_ess/api/SwipeDetails/AddDeviceLogs_ThirdParty?APIKey=$$APIKey$$&UserId=$$UserId$$&LogDate=$$LogDateTime$$&AccountName=$$AccountName$$&Direction=$$PunchDirection$$')";
                        eTime_ExecuteNonQuery(sQuery, "");
                    }
                    catch { }

                    //Added column IsSyncThirdPartyAPI from Smart Office Suite in Categories Table
                    sQuery = "alter table Categories add IsSyncThirdPartyAPI int";
                    // The SQL Server and Oracle blocks add the same IsSyncThirdPartyAPI flag, with
                    // their own types, so Categories ends up with the same column name on every
                    // database type.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Made table Resignation Reason from Smart office suite
                    sQuery = "create table ResignationReason(ResignationReasonId AUTOINCREMENT Not Null Primary key, Reason Text(200), Description Text(200))";
                    // AUTOINCREMENT with Primary key makes Access number ResignationReasonId
                    // itself. The Oracle block uses a trigger to do the same job.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Made table EmpEntityTransfer from Smart office suite
                    sQuery = "create table EmpEntityTransfer(EmpEntityTransferId AUTOINCREMENT Not Null Primary key, EmployeeId int, TransferDate DateTime, UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Made table AttRegularizeCutOff from smart office suite
                    sQuery = "create table AttRegularizeCutOff(AttRegularizeCutOffId AUTOINCREMENT Not Null Primary key,FromDay int,\tToDay int,\tCutOffDay int,\tIsValid int,\tCompanyId int)";
                    // The \t characters are tabs embedded in the SQL text. They act only as
                    // whitespace between column definitions.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Added columns EmpAudit columns from Smart office suite
                    sQuery = "alter table EmployeesAudit Add AccomodationType Text(100),StayingWith Text(100),EmergencyContact1Name Text(100),EmergencyContact1Number Text(100),EmergencyContact1Relation Text(100),EmergencyContact2Name Text(100),EmergencyContact2Number Text(100),EmergencyContact2Relation Text(100)";
                    // These columns go on EmployeesAudit only. No statement in this method adds
                    // them to Employees.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Add columns in tat table
                    sQuery = "alter table PRoll_EmployeeOverridePayDays Add OtherLeaveCount float";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Add column ResignationReasonId from SOFFICE to Employee and EmployeeAudit
                    sQuery = "alter table Employees ADD ResignationReasonId int";
                    // ResignationReasonId is added to both Employees and EmployeesAudit in this
                    // block, and the SQL Server and Oracle blocks do the same, so the audit table
                    // keeps the same columns as the main table.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table EmployeesAudit ADD ResignationReasonId int";
                    // No foreign key links this column to the ResignationReason table created
                    // above; it is a plain int.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    
                    //Added from smart office suite new column for calculating virutal head
                    sQuery = "alter table proll_EmployeeOpenComponentSalaryHeads Add IsPrerequisiteHead int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Added from smart office suite new column to set EPFWage in edit mode if Customer decide
                    sQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EPSWage float";
                    // In Access this column is float. The SQL Server block adds it as
                    // Decimal(10,0), which keeps no digits after the decimal point.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Added columns from SOFFICE to Employeelog table to log the temperature of employee
                    sQuery = "alter table DeviceLogs Add Temperature float";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    sQuery = "alter table DeviceLogs Add TemperatureState float";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    sQuery = "alter table DeviceLogs Add GeoFenceLocationId int";
                    // All three DeviceLogs columns are added only in the Access block. The SQL
                    // Server block adds IsSuccessAPI and APIResponseText to DeviceLogs instead.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Added column IsRestrictCompOffGrant for opening special comp off in future in holiday date
                    sQuery = "alter table Holidays Add IsRestrictCompOffGrant int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table MasterSettings Add IsSaveUnauthorizeLogs int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //added from smart office suite for not adding employee in biomsastar on is user active
                    sQuery = "alter table MasterSettings Add IsNotCreateUserDeviceWise int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    
                    //Adding sms and notification url and key from smart office suite
                    sQuery = "alter table MasterSettings Add APIURl Text";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Adding column from smart office suite
                    sQuery = "alter table PRoll_PTGroupRate Add LastMonthPTFormulaId int,FormulaFromMonth int,FormulaToMonth int";
                    // A single ALTER adds three columns at once, so the three columns arrive or
                    // fail together as one statement.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Adding Third Party Upload device type visitor
                    sQuery = "alter table DEVICES ADD IsUploadVisitor int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table LeaveTypes ADD IsCheckProratedTillNexyYear int";
                    // The column name is spelled IsCheckProratedTillNexyYear here and in the SQL
                    // Server and Oracle blocks. Any code that reads it must use this exact
                    // spelling.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    sQuery = "select TDSRefId from proll_tdsref where TDSRef='Tax-Prerequisite'";
                    // The insert runs only when this lookup yields 0. When a 'Tax-Prerequisite'
                    // row already exists with a nonzero TDSRefId, it is left alone instead of
                    // being added a second time.
                    if (eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0)
                    {
                        // INSERT ... SELECT with constants and no FROM adds exactly one row,
                        // setting IsTaxable=1, IsDisplayInForm16Gross=1 and
                        // IsDisplayInFormSec10Exemption=0.
                        sQuery = "insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption) select 'Tax-Prerequisite',1,1,0";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }
                    //addded from smart office suite on 03-06-2019
                    sQuery = "alter table datacollectorservice Add IsSendDocumentExpirationMail int,DocumentExpirationMailLastRun Datetime";
                    // The same two document-expiration columns are added in the SQL Server block.
                    // The Oracle block has no equivalent.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // The SQL Server block does more than mirror the Access one. It also creates
                    // document, announcement, recruitment, screen-capture, performance, work-event
                    // and visitor tables that the other two database types do not get here.
                    sQuery = "alter table MasterSettings Add IsNotCreateUserDeviceWise int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table LeaveTypes ADD IsCheckProratedTillNexyYear int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table DataCollectorService Add SendWeddingAnniversaryMail int,WeddingAnniversaryMailLastRun DateTime,WeddingAnniversaryMailBCC varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table PRoll_PTGroupRate Add LastMonthPTFormulaId int,FormulaFromMonth int,FormulaToMonth int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table MasterSettings Add IsShowRestAPIColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    
                    sQuery = "alter table DeviceLogs Add IsSuccessAPI int,APIResponseText varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table Categories add IsSyncThirdPartyAPI int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table ParallelDatabaseImportDetails Add APIURl varchar(3000)";
                    // varchar(3000) gives room for long API URL templates such as the one the
                    // Access block seeds into this column.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    
                    sQuery = "create table dbo.DocumentMaster(DocumentMasterId int IDENTITY(1,1) PRIMARY KEY, DocumentName varchar(50),Description varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // DocumentValue is Decimal(10,0), so it holds whole numbers only.
                    // DocumentMasterId, LastEmailNotificationSentOn, EmailNotificationMailIds and
                    // FileName are added to this table by later ALTERs in this block.
                    sQuery = "create table dbo.EmployeeDocumentMaster(EmployeeDocumentMasterId int IDENTITY(1,1) PRIMARY KEY,EmployeeId int, DocumentNumber varchar(50), DocumentIssueCity varchar(50), DocumentIssuerCompany varchar(50), DocumentIssueDate DateTime, DocumentStartDate DateTime, DocumentExpiredOnDate DateTime,DocumentValue Decimal(10,0),IsEmailAlert int,EmailAlertSentBeforeDays int,LastEmailAlertSentOn DateTime,Description varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table dbo.ResignationReason(ResignationReasonId int IDENTITY(1,1) PRIMARY KEY, Reason varchar(100), Description varchar(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table dbo.EmpEntityTransfer(EmpEntityTransferId int IDENTITY(1,1) PRIMARY KEY, EmployeeId int, TransferDate DateTime, UpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // This table has an IDENTITY id but no primary key constraint, and IsValid is
                    // bit here, while the Access and Oracle versions store it as an integer.
                    sQuery = "create table [dbo].[AttRegularizeCutOff]([AttRegularizeCutOffId] [int] IDENTITY(1,1) NOT NULL,[FromDay] [int] NULL,\t[ToDay] [int] NULL,\t[CutOffDay] [int] NULL,\t[IsValid] [bit] NULL,\t[CompanyId] [int] NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table PayrollCustomizeReport_Header Add IsShowBorder int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // Changing the column to varchar(400) is rejected by SQL Server if any stored
                    // ReturnValue is longer than 400 characters.
                    sQuery = "alter table DeviceCommands alter column ReturnValue varchar(400)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Add column ResignationReasonId from SOFFICE to Employee and EmployeeAudit
                    sQuery = "alter table Employees ADD ResignationReasonId int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table EmployeesAudit ADD ResignationReasonId int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table datacollectorservice Add IsSendDocumentExpirationMail int,DocumentExpirationMailLastRun Datetime";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // LastMobileAppESSLogin and LastWebESSLogin are added to both Employees and
                    // EmployeesAudit, which keeps the two tables' columns in line.
                    sQuery = "alter table Employees ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    sQuery = "alter table EmployeesAudit ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table dbo.MobileAppAnnouncement(MobileAppAnnouncementId int IDENTITY(1,1) PRIMARY KEY, Category varchar(50),EmployeeId int,Subject varchar(50),Content varchar(200),UpdatedBy varchar(50),NoticeTime Datetime)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // The Recruit_ tables are linked only by plain int columns.
                    // Recruit_InterviewStagePipeline holds PipelineId, InterviewStageId and
                    // InterviewStageMailTemplateId plus a StageOrder, and no constraint ties these
                    // ids to the other tables.
                    sQuery = "create table dbo.Recruit_StageMailTemplate(InterviewStageMailTemplateId int identity(1,1),TemplateName  varchar(50),TemplateDescription  varchar(500),TemplateSubjectLine  varchar(200),TemplateFileName  varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table dbo.Recruit_Pipeline(PipelineId int identity(1,1),InterviewStagePipelineName  varchar(50),InterviewStagePipelineDescription  varchar(500))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table dbo.Recruit_InterviewStage(InterviewStageId int identity(1,1),StageName  varchar(50),StageCategory  varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table dbo.Recruit_InterviewStagePipeline(InterviewStagePipelineId int identity(1,1),PipelineId  int,InterviewStageId  int,StageOrder int,InterviewStageMailTemplateId int)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // This statement creates the same Recruit_InterviewStagePipeline table with
                    // the same text as the statement just before it.
                    sQuery = "create table dbo.Recruit_InterviewStagePipeline(InterviewStagePipelineId int identity(1,1),PipelineId  int,InterviewStageId  int,StageOrder int,InterviewStageMailTemplateId int)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table Holidays Add IsRestrictCompOffGrant int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // ScreenCapture_EmpAppUsage is created without CPUUsageMins, ActualStartDate
                    // and MainWindowTitle. Those columns come from the three ALTERs that follow,
                    // so these statements must keep this order.
                    sQuery = "create table dbo.ScreenCapture_EmpAppUsage(ScreenCaptureEmpAppUsageId int identity(1,1),EmployeeId  int,StartDate  DateTime,TotalCPUUsage varchar(50),AppName varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table ScreenCapture_EmpAppUsage Add CPUUsageMins int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table ScreenCapture_EmpAppUsage ADD ActualStartDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    
                    // DocumentMasterId links an employee's document row to an entry in the
                    // DocumentMaster table created above. The link is a plain int with no
                    // constraint.
                    sQuery = "alter table EmployeeDocumentMaster Add DocumentMasterId int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // The two columns arrive in one ALTER, so both are added or neither is.
                    sQuery = "alter table EmployeeDocumentMaster Add LastEmailNotificationSentOn DateTime,EmailNotificationMailIds varchar(200)" ;
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table EmployeeDocumentMaster Add FileName varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //added new column to add mainwindow title in appusage report
                    sQuery = "alter table ScreenCapture_EmpAppUsage Add MainWindowTitle varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table MasterSettings Add IsSaveUnauthorizeLogs int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Other leave count added
                    sQuery = "alter table PRoll_EmployeeOverridePayDays Add OtherLeaveCount Decimal(10,2)"; eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    //Added again for ESS Login Screen
                    sQuery = "CREATE NONCLUSTERED INDEX [IX_EmployeeRecordStatusCompanyId] ON [dbo].[Employees] ([RecordStatus],[CompanyId]) INCLUDE ([EmployeeId],[EmployeeCode],[Team]) "; eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    // This second index covers filters on Status together with RecordStatus. Its
                    // key column order puts Status first.
                    sQuery = "CREATE NONCLUSTERED INDEX [IX_EmployeeRecordStatusCheck] ON [dbo].[Employees] ([Status],[RecordStatus])"; eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table proll_EmployeeOpenComponentSalaryHeads Add IsPrerequisiteHead int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // Decimal(10,0) stores whole values only, so an EPSWage of 1234.56 is kept
                    // with no fractional part.
                    sQuery = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add EPSWage Decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // This is the same existence guard as in the Access block, so each database
                    // type gets at most one 'Tax-Prerequisite' row from this step as long as the
                    // existing row's id is nonzero.
                    sQuery = "select TDSRefId from proll_tdsref where TDSRef='Tax-Prerequisite'";
                    if (eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0)
                    {
                        sQuery = "insert into PRoll_TDSRef(TDSRef,IsTaxable,IsDisplayInForm16Gross,IsDisplayInFormSec10Exemption) select 'Tax-Prerequisite',1,1,0";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }

                    //added performance rating tab
                    try
                    {
                        // Perform_MarkingRating has an IDENTITY id but no primary key. MinScore
                        // and MaxScore are decimal(10,2), and IncrementPercentage is decimal(5,2),
                        // which allows values up to 999.99.
                        sQuery = "create table dbo.Perform_MarkingRating(MarkingRatingId  int IDENTITY(1,1) NOT NULL,TargetEmployeeCount int,AttendanceYearBeginDate Datetime,AttendanceYearEndDate DateTime,AttendanceYear int,MinScore decimal(10,2),MaxScore decimal(10,2),PerformenceRating varchar(50),IncrementPercentage decimal(5,2))";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                        // The seed row leaves MarkingRatingId to the identity, and leaves
                        // TargetEmployeeCount and both AttendanceYear dates NULL. No lookup guards
                        // this insert the way the TDSRef insert is guarded.
                        sQuery = "Insert into Perform_MarkingRating(AttendanceYear,MinScore,MaxScore,PerformenceRating,IncrementPercentage) values(2020,0,10,'A',10)"; eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }
                    catch (Exception) { }
                    sQuery = "alter table EmployeesAudit Add AccomodationType varchar(100),StayingWith varchar(100),EmergencyContact1Name varchar(100),EmergencyContact1Number varchar(100),EmergencyContact1Relation varchar(100),EmergencyContact2Name varchar(100),EmergencyContact2Number varchar(100),EmergencyContact2Relation varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table PayrollCustomizeReport_Header alter column CellValue varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table DeviceLogs Add IsSuccessAPI int,APIResponseText varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    ///Addding because it stored procedure added and it content the text filed name of header type
                    try
                    {
                        // These two statements use the plain eTime_ExecuteNonQuery inside a shared
                        // try. If adding the column throws, the update is skipped, so existing
                        // HeaderTypeTextField values are not overwritten.
                        sQuery = "alter table PayrollCustomizeReport_Header Add HeaderTypeTextField varchar(50)";
                        eTime_ExecuteNonQuery(sQuery, "");
                        // This copies each row's HeaderType into the new text column, once for
                        // every existing row of PayrollCustomizeReport_Header.
                        sQuery = "Update PayrollCustomizeReport_Header set HeaderTypeTextField=HeaderType";
                        eTime_ExecuteNonQuery(sQuery, "");
                    }
                    catch (Exception) { }
                    // This create is undone a few steps later by the drop and recreate of the
                    // empty visitor tables, so the final shape of a new VisitorInvitationLog is
                    // the one that includes IsExpired.
                    sQuery = "create table [dbo].[VisitorInvitationLog]([VisitorInvitationLogId] [int] IDENTITY(1,1) NOT NULL,[VisitorId] [int] NULL,\t[HostEmployeeId] [int] NULL,\t[VisitorPurposeId] [int] NULL,\t[InvitationCode] varchar(50) NULL,[RecordDate] [DateTime] NULL,[InvitationDate] [DateTime] NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Adding Third Party Upload device type visitor
                    sQuery = "alter table DEVICES ADD IsUploadVisitor int";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Adding RFIDCard Number
                    sQuery = "alter table VisitorLogs ADD RFIDCardNumber varchar(50)";
                    // If VisitorLogs is later dropped because it is empty, the recreated
                    // VisitorLogs already contains RFIDCardNumber and VisitorDeviceCode. In that
                    // case, these two ALTERs only matter for a VisitorLogs that holds rows and is
                    // kept.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Adding Device Code
                    sQuery = "alter table VisitorLogs ADD VisitorDeviceCode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Adding Age limit in 80C section
                    sQuery = "Update PRoll_ITSlab set MaxAge=100 where MaxAge=80";
                    // Every slab with MaxAge 80 becomes 100. A second run finds no rows with 80
                    // left and changes nothing.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //ADDING WORKEVENT TABLE
                    sQuery = "create table [dbo].[WorkEvent](\t[WorkEventId] [int] IDENTITY(1,1) NOT NULL,\tEmployeeName [nvarchar](200) NOT NULL,\tWorkEventdate datetime NOT NULL,\tEmployeeCode [nvarchar](200) NOT NULL,\tWorkEventstr [nvarchar] (200) NOT NULL,\tAPIAccountName [nvarchar] (200) NOT NULL, CONSTRAINT [PK_WorkEvents] PRIMARY KEY CLUSTERED (\t[WorkEventId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY] ) ON [PRIMARY]";
                    // Unlike most tables in this block, WorkEvent gets a clustered primary key on
                    // WorkEventId, and every data column is NOT NULL, so each insert must supply
                    // all five values.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // Added new TDS Exemption
                    sQuery = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName='80EEB - Interest paid on loan taken for the purchase of electric vehicle' and EffectiveFinancialYear=2021";
                    // The lookup matches both ExemptionName and EffectiveFinancialYear, so the
                    // insert below runs only when that exact name and year are absent and the
                    // lookup yields 0.
                    if(eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0) 
                    { 
                        // SeprateExemptionLimit and MaxExemptionLimit are both 150000, while
                        // DeductionPercentage and MaxExemptionOfGross are 0.
                        sQuery = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80EEB - Interest paid on loan taken for the purchase of electric vehicle', 150000.00, 'N. Deduction for electric vehicle', '80EEB_DeductionforElectricVehicle', 150000, 2021, 0, 0, 'In the union budget 2019, the government has announced an incentive for purchase electric vehicle. In the budget speech, the finance minister has stated that advanced battery and registered e-vehicles will be incentivised under the scheme. A new section 80EEB has been introduced allowing a deduction for interest paid on loan taken for the purchase of electric vehicles from the AY 2020-21'";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }

                    //settings to save device live punches only
                    sQuery = "alter table MasterSettings ADD IsSaveLivePunchOnly int";
                    // The Oracle block adds the same ISSAVELIVEPUNCHONLY setting, typed
                    // NUMBER(10,0).
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //DROP VISITOR MANAGEMENT TABLE
                    // Each visitor table is dropped only when it holds no rows, so visitor
                    // records already in it are kept and its create below fails quietly.
                    sQuery = "select count(*) from VisitorInvitationLog";
                    if (eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0)
                    {
                        sQuery = "drop table VisitorInvitationLog";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }

                    sQuery = "select count(*) from VisitorLogs";
                    // These checks and drops run in the same order as the creates below:
                    // invitations, logs, purposes, visitors, then settings.
                    if (eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0)
                    {
                        sQuery = "drop table VisitorLogs";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }

                    sQuery = "select count(*) from VisitorPurpose";
                    if (eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0)
                    {
                        sQuery = "drop table VisitorPurpose";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }

                    sQuery = "select count(*) from Visitors";
                    if (eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0)
                    {
                        sQuery = "drop table Visitors";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }

                    sQuery = "select count(*) from VisitorSettings";
                    if (eTime_ExecuteScalarIntWithTryCatch(sQuery, "") == 0)
                    {
                        sQuery = "drop table VisitorSettings";
                        eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    }
                    //COMPLETE

                    //CREATD OLD VISITOR MANAGEMENT TABLE
                    sQuery = "create table [dbo].[VisitorInvitationLog]([VisitorInvitationLogId] [int] IDENTITY(1,1) NOT NULL,[VisitorId] [int] NULL,[HostEmployeeId] [int] NULL,[VisitorPurposeId] [int] NULL,[InvitationCode] [varchar](50) NULL,[RecordDate] [datetime] NULL,[InvitationDate] [datetime] NULL,\t[IsExpired] [int] NULL) ON [PRIMARY]";
                    // This VisitorInvitationLog definition includes IsExpired, which the create
                    // earlier in this block lacks. A table dropped above is recreated in this
                    // shape, while a table that kept its rows keeps its earlier columns.
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // VisitorLogs is recreated with RFIDCardNumber and VisitorDeviceCode already
                    // in it, alongside the check-in, check-out, photo and ID-card columns.
                    sQuery = "create table [dbo].[VisitorLogs]([VisitorLogId] [int] IDENTITY(1,1) NOT NULL,[VisitorId] [int] NULL,[HostEmployeeId] [int] NULL,[VisitorPurposeId] [int] NULL,[TetativeCheckIn] [datetime] NULL,[TetativeCheckOut] [datetime] NULL,[CheckIn] [datetime] NULL,[CheckOut] [datetime] NULL,[VisitorPhotoImageFileName] [varchar](50) NULL,[VisitorIDCardFileName] [varchar](50) NULL,[InvitationCode] [varchar](50) NULL,[RecordDate] [datetime] NULL,[PhotoImageFileName] [varchar](50) NULL,[RFIDCardNumber] [varchar](50) NULL,[VisitorDeviceCode] [varchar](50) NULL,[UserId] [int] NULL,[IsCheckedOut] [int] NULL,[Remarks] [varchar](100) NULL,[Rating] [int] NULL,[IdentificationType] [varchar](100) NULL,[IDCardFileName] [varchar](100) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table [dbo].[VisitorPurpose]([VisitorPurposeId] [int] IDENTITY(1,1) NOT NULL,[Purpose] [varchar](50) NULL,[IsActive] [int] NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table [dbo].[Visitors]([VisitorId] [int] IDENTITY(1,1) NOT NULL,[VisitorName] [varchar](50) NULL,[VisitorMobileNumber] [varchar](50) NULL,[VisitorEmail] [varchar](50) NULL,[VisitorCompanyName] [varchar](50) NULL,[VisitorAddress] [varchar](1000) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                   
                    // VisitorSettings has no id column, so it holds settings as plain rows with no
                    // key.
                    sQuery = "create table [dbo].[VisitorSettings]([IsInviteViaMail] [int] NULL,[IsInviteViaSMS] [int] NULL,[IsRegisterUserInBio] [int] NULL,[EnrollmentType] [varchar](50) NULL,[SMSTemplate] [varchar](50) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                    //COMPLETE
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // The Oracle block adds DELUSERINFOONDELCMD and ISKEEPWOPCOUNTINPRESENTCOUNT
                    // to MASTERSETTINGS, and neither other block adds them here.
                    sQuery = "alter table MASTERSETTINGS ADD (ISNOTCREATEUSERDEVICEWISE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table MASTERSETTINGS ADD (ISSAVELIVEPUNCHONLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table MASTERSETTINGS ADD (DELUSERINFOONDELCMD NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // This repeats the ISNOTCREATEUSERDEVICEWISE ALTER issued a few statements
                    // earlier, with the same text.
                    sQuery = "alter table MASTERSETTINGS ADD (ISNOTCREATEUSERDEVICEWISE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table LEAVETYPES ADD (ISCHECKPRORATEDTILLNEXYYEAR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Adding Third Party Upload device type visitor
                    sQuery = "alter table DEVICES ADD (ISUPLOADVISITOR NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table DATACOLLECTORSERVICE ADD (SENDWEDDINGANNIVERSARYMAIL NUMBER(10,0),WEDDINGANNIVERSARYMAILLASTRUN DATE,WEDDINGANNIVERSARYMAILBCC VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table CATEGORIES ADD (ISSYNCTHIRDPARTYAPI NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // Oracle tables here have no identity column, so ATTREGULARIZECUTOFFID is a
                    // plain NUMBER. The trigger created next fills it in on insert.
                    sQuery = "create table ATTREGULARIZECUTOFF(ATTREGULARIZECUTOFFID NUMBER(10,0),FROMDAY NUMBER(10,0),\tTODAY NUMBER(10,0),\tCUTOFFDAY NUMBER(10,0),\tISVALID NUMBER(10,0),\tCOMPANYID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // When an insert leaves the id NULL, the trigger sets it to the current
                    // maximum plus one. On an empty table NVL turns the NULL maximum into 0,
                    // giving 1, and with a maximum of 7 the next row gets 8. An id that is
                    // supplied explicitly is kept. CREATE OR REPLACE lets a rerun overwrite the
                    // trigger instead of failing.
                    sQuery = "CREATE OR REPLACE TRIGGER  \"TGR_ATTREGULARIZECUTOFF\"  BEFORE insert on \"ATTREGULARIZECUTOFF\" for each row  WHEN (new.ATTREGULARIZECUTOFFID IS NULL) begin SELECT (SELECT NVL(MAX(ATTREGULARIZECUTOFFID),0)+1  FROM ATTREGULARIZECUTOFF) INTO :new.ATTREGULARIZECUTOFFID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table RESIGNATIONREASON(RESIGNATIONREASONID NUMBER(10,0), REASON VARCHAR2(200), DESCRIPTION VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // This trigger uses the same MAX-plus-one numbering for RESIGNATIONREASONID,
                    // so the first reason gets 1.
                    sQuery = "CREATE OR REPLACE TRIGGER  \"TGR_RESIGNATIONREASON\"  BEFORE insert on \"RESIGNATIONREASON\" for each row  WHEN (new.RESIGNATIONREASONID IS NULL) begin SELECT (SELECT NVL(MAX(RESIGNATIONREASONID),0)+1  FROM RESIGNATIONREASON) INTO :new.RESIGNATIONREASONID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "create table EMPENTITYTRANSFER(EMPENTITYTRANSFERID NUMBER(10,0), EMPLOYEEID NUMBER(10,0), TRANSFERDATE DATE, UPDATEDON DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // This trigger numbers EMPENTITYTRANSFERID the same way, starting from 1 on an
                    // empty table.
                    sQuery = "CREATE OR REPLACE TRIGGER  \"TGR_EMPENTITYTRANSFER\"  BEFORE insert on \"EMPENTITYTRANSFER\" for each row  WHEN (new.EMPENTITYTRANSFERID IS NULL) begin SELECT (SELECT NVL(MAX(EMPENTITYTRANSFERID),0)+1  FROM EMPENTITYTRANSFER) INTO :new.EMPENTITYTRANSFERID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table MASTERSETTINGS ADD (ISKEEPWOPCOUNTINPRESENTCOUNT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table HOLIDAYS ADD (ISRESTRICTCOMPOFFGRANT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    //Add column ResignationReasonId from SOFFICE to Employee and EmployeeAudit
                    sQuery = "alter table EMPLOYEES ADD (RESIGNATIONREASONID  NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table EMPLOYEESAUDIT ADD (RESIGNATIONREASONID  NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    sQuery = "alter table MASTERSETTINGS ADD (ISSAVEUNAUTHORIZELOGS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");

                    // This repeats the ISSAVELIVEPUNCHONLY ALTER issued near the top of this
                    // block.
                    sQuery = "alter table MASTERSETTINGS ADD (ISSAVELIVEPUNCHONLY NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sQuery, "");
                }
                // The stamp runs for any DatabaseType, including one that matched no branch, and
                // it updates every MasterSettings row. It uses the plain eTime_ExecuteNonQuery,
                // and if that call throws, the next line is never reached and objMasterDetail
                // keeps the old version.
                sQuery = "Update MasterSettings set Version='Smart Office Suite 20.19'";
                eTime_ExecuteNonQuery(sQuery, "");
                // Updating the in-memory Version is what keeps a repeat call from matching the
                // check on entry, because the new string does not contain the old one.
                objMasterDetail.Version = "Smart Office Suite 20.19";
            }
            return "";
        }


    }
}
