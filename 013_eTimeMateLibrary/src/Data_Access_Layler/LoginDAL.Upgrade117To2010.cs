/*
 * Moves the database schema forward through three versions. Each step is a private LoginDAL method
 * that checks the version text in the MasterDetail it is handed, runs ALTER, CREATE and index
 * statements chosen by DatabaseGlobal.DatabaseType, and then writes the next version into
 * MasterSettings and into that same object. Because the object is passed by ref and its Version is
 * replaced at the end of a step, calling the methods in order carries a 10.17 database through
 * 10.18 and 10.19 to 20.10 in one pass. A step whose version text does not match changes nothing.
 * Most statements are sent one by one through eTime_ExecuteNonQueryWithTryCatch, while a few run
 * with eTime_ExecuteNonQuery inside explicit try blocks, so a failure skips the rest of that
 * block. SQL Server gets new tables and indexes as well as columns, Access gets only column
 * additions, and Oracle gets columns plus one table with its trigger.
 */
using System;
using System.Linq;
using eTimeMate;
using System.Web;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
using log4net;
using log4net.Config;
using Microsoft.WindowsAzure.Storage.Blob;
using DocumentFormat.OpenXml;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        #region Smart ver: 10.17 to 10.18
        /// <summary>
        /// Runs only when the version text contains the 10.17 string, and Contains rather than
        /// equality means extra text around the version still matches. On a match it applies the
        /// schema changes for the configured database type and then advances both the stored and
        /// the in-memory version to 10.18. That is what lets the next step, which checks for 10.18,
        /// run right after this one in the same pass.
        /// </summary>
        private string OfficueSuite117to118(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            
            string strSQL = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.17"))
            {

                #region 
                // The type is compared exactly and case-sensitively for MS Access and SQL Server
                // but lower-cased for Oracle. A type matching none of the three branches skips
                // every schema change, yet the version update below still runs. A null type
                // reaches the ToLower call in the Oracle test and throws there.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access uses double where the SQL Server branch uses Decimal(10,2) for the
                    // same column. The Access branches of both later steps repeat this same add,
                    // so on a database that already has the column those later statements target a
                    // column that exists.
                    strSQL = "alter table PRoll_EmployeeTaxComputation add Section80DTotalDeducitibleAmount double";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL,"");
                    strSQL = "alter table Categories add ExcludeLateEarlyOnWOHO int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL,"");
                    strSQL = "alter table DATACOLLECTORSERVICE add CLOSEANDESCALATETICKETLASTRUN DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add SendPerformenceReminderLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Access takes Text(100) for the column that SQL Server gets as varchar(100)
                    // and Oracle as VARCHAR2(100).
                    strSQL = "alter table ParallelDatabaseExportDetails add TemperatureMappedFiled Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                   
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strSQL = "alter table PRoll_EmployeeTaxComputation Add Section80DTotalDeducitibleAmount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table Categories add ExcludeLateEarlyOnWOHO int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DATACOLLECTORSERVICE add CLOSEANDESCALATETICKETLASTRUN DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DataCollectorService Add SendPerformenceReminderLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // SQL Server adds all four columns in one statement, so if any one of them
                    // already exists the whole statement is rejected and none of the four is
                    // added.
                    strSQL = "alter table Perform_ReviewFormQuestionaire Add IsConsiderEmployeeRatingInFinalTotal int,IsConsiderPrimaryManagerRatingInFinalTotal int,IsConsiderSecondaryManagerRatingInFinalTotal int,SectionId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // SQL Server scopes index names to their table, so IX_EmployeeId_PayrollMonth
                    // can be created on three different tables in this block. This one keys on
                    // both columns in descending order; the two later ones use the default
                    // ascending order.
                    strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_PayrollMonth ON dbo.Proll_MonthlyHRACalculation(EmployeeId desc,PayrollMonth desc)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_AttendanceDate_SalaryHeadId ON dbo.proll_EarnedDayWiseProduction(EmployeeId asc,AttendanceDate asc,SalaryHeadId asc)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Keys on EmployeeId then AttendanceDate, both ascending, whatever the index
                    // name suggests.
                    strSQL = "CREATE NONCLUSTERED INDEX IX_DepartmentId ON dbo.Proll_EmpDeptWorkedDayWise(EmployeeId asc,AttendanceDate asc)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "CREATE NONCLUSTERED INDEX IX_ProducedUnit_CompanyId_DepartmentId  ON dbo.Proll_DayWiseProductionUnit(EmployeeId asc,AttendanceDate asc,CompanyId asc,DepartmentId asc)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_PayrollMonth ON dbo.proll_EmployeeITComputation(EmployeeId,PayrollMonth)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "CREATE NONCLUSTERED INDEX IX_EmployeeId_PayrollMonth ON dbo.proll_EmployeeOpenComponentSalaryHeads(EmployeeId,PayrollMonth)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Both statements run in one try block. If the create fails because
                    // HRMS_Section already exists, control jumps to the empty catch before the
                    // insert, so the 'Performance Evaluation' row is seeded only by the run that
                    // creates the table.
                    try
                    {
                        strSQL = "create table dbo.HRMS_Section(SectionId  int IDENTITY(1,1) NOT NULL,SectionName varchar(50),Remarks varchar(500))";
                        eTime_ExecuteNonQuery(strSQL, "");
                        strSQL = "Insert into HRMS_Section(SectionName,Remarks) values('Performance Evaluation','Performance Evaluation')";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    { 
                    
                    }
                    try
                    {
                        
                        // The table is dropped and rebuilt only when it holds no rows, so rows
                        // already in it are kept: the create then fails on the existing table. The
                        // seed row below is inserted only when both the drop and the create
                        // succeed. On a database without the table, the drop fails and nothing in
                        // this block runs.
                        strSQL = "select count(*) from Perform_MarkingRating";
                        if (eTime_ExecuteScalarIntWithTryCatch(strSQL, "") == 0)
                        {
                            strSQL = "drop table dbo.Perform_MarkingRating";
                            eTime_ExecuteNonQuery(strSQL, "");
                        }
                        strSQL = "create table dbo.Perform_MarkingRating(MarkingRatingId  int IDENTITY(1,1) NOT NULL,AttendanceYear int,MinScore decimal(10,2),MaxScore decimal(10,2),PerformenceRating varchar(50),IncrementPercentage decimal(5,2),TargetEmployeeCount int)";
                        eTime_ExecuteNonQuery(strSQL, "");
                        // The seed row covers a score range of 0 to 10 with rating 'A' and a 10
                        // percent increment for the attendance year given in the statement.
                        // TargetEmployeeCount is not listed, so it stays NULL.
                        strSQL = "Insert into Perform_MarkingRating(AttendanceYear,MinScore,MaxScore,PerformenceRating,IncrementPercentage) values(2020,0,10,'A',10)";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    // Gives a Perform_MarkingRating that was kept, and so skipped the rebuild
                    // above, its TargetEmployeeCount column. A table just rebuilt already has the
                    // column from the create.
                    strSQL = "alter table Perform_MarkingRating Add TargetEmployeeCount int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    
                    strSQL = "alter table ParallelDatabaseExportDetails add TemperatureMappedFiled varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                }

                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle wraps added columns in parentheses and uses Number(10,0) for int
                    // flags and DATE for timestamps. ISVALIDATEPANNO is added again in each later
                    // step's Oracle branch, so only the first of those adds meets a table without
                    // the column.
                    strSQL = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL,"");
                    strSQL = "alter table CATEGORIES ADD (EXCLUDELATEEARLYONWOHO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    
                    strSQL = "alter table DATACOLLECTORSERVICE ADD (CLOSEANDESCALATETICKETLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table DATACOLLECTORSERVICE ADD (SENDPERFORMENCEREMINDERLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table PARALLELDATABASEEXPORTDETAILS ADD (TEMPERATUREMAPPEDFILED VARCHAR2(100))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                }
                #endregion

                // The stored version is written before the in-memory one, so if this statement
                // throws, the assignment below is skipped and the object keeps 10.17. The
                // following step's version check then does not match. The update has no WHERE
                // clause, so every MasterSettings row gets the new version.
                strSQL = "Update MasterSettings set Version='Smart Office Suite 10.18'";
                eTime_ExecuteNonQuery(strSQL, "");
                objMasterDetail.Version = "Smart Office Suite 10.18";
            }
            
            // Returns an empty string whether or not the version matched and the step ran.
            return "";
        }
        #endregion

        #region Smart ver: 10.18 to 10.19
        /// <summary>
        /// Second step in the chain: runs only when the version text contains 10.18, which the
        /// previous step sets on this same object, so on a 10.17 database both run back to back. It
        /// ends by recording 10.19 in MasterSettings and in objMasterDetail.
        /// </summary>
        private string OfficueSuite118to119(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {

            string strSQL = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.18"))
            {

                #region 
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    
                    strSQL = "alter table PRoll_EmployeeTaxComputation add Section80DTotalDeducitibleAmount double";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Access gets the IsConfirm column too, but unlike the SQL Server branch,
                    // existing employees are not backfilled here.
                    strSQL = "alter table Employees Add IsConfirm int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MasterSettings Add IsEnableSmart3AI int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL,"");


                    // Access stores these seven override day counts as float in one statement,
                    // where SQL Server uses Decimal(10,2).
                    strSQL = "alter table PRoll_EmployeeOverridePayDays Add PresentDays float,AbsentDay float,WeekOffCount float,PaidHolidayCount float,SLCount float,PLCount float,CLCount float";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                  

                    // The IsConfirm add sits in its own try block, so an existing column does not
                    // stop the backfill that follows.
                    try
                    {
                        strSQL = "alter table Employees Add IsConfirm int";
                        eTime_ExecuteNonQuery(strSQL, "");
                    }
                    catch (Exception ex)
                    { 
                    
                    }
                    // Marks as confirmed each employee whose DOC is on or before today's local
                    // date and whose IsConfirm is still NULL. Rows already set to 0 or 1 keep
                    // their value, and rows with a NULL DOC are left alone because a comparison
                    // with NULL is never true. The date is inlined as a yyyy-MM-dd string literal
                    // from the machine's clock. The statement runs outside the try block, whether
                    // or not the column add above succeeded.
                    strSQL = "update employees set IsConfirm=1 where DOC<='" + DateTime.Now.ToString("yyyy-MM-dd") + "' and IsConfirm is null";
                    eTime_ExecuteNonQuery(strSQL, "");


                    strSQL = "alter table PRoll_EmployeeTaxComputation Add Section80DTotalDeducitibleAmount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table HRMS_Survery Add CanManagerViewSurvery int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table HRMS_Survery Add IsShowCommentBoxEachQuestion int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table MasterSettings Add IsEnableSmart3AI int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");


                    strSQL = "alter table HRMS_Survery Add CanManagerViewEmployeeSurveryDetails int,CanEmployeeViewManagerSurveryDetails int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");



                    // The survey, section, question and answer tables get identity primary keys
                    // but no foreign keys. The ids that point between them, such as SurveryId and
                    // QuestionId, are plain int columns that the schema does not check.
                    strSQL = "create table [dbo].[HRMS_SurveryQuestion](\t[SurveryQuestionId] [int] IDENTITY(1,1) NOT NULL,\t[SurveryId] [int] NULL,\t[QuestionId] [int] NULL, CONSTRAINT [PK_HRMS_SurveryQuestion] PRIMARY KEY CLUSTERED (\t[SurveryQuestionId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "create table [dbo].[HRMS_Survery](\t[SurveryId] [int] IDENTITY(1,1) NOT NULL,\t[SurveryName] [nvarchar](500) NULL,\t[SurveryRemarks] [nvarchar](500) NULL,\t[IsScoreBasedSurvery] [int] NULL,\t[StartDate] [datetime] NULL,\t[EndDate] [datetime] NULL,\t[TotalScore] [decimal](10, 2) NULL,\t[TotalPassingScore] [decimal](10, 2) NULL,\t[LastModifiedDateOn] [datetime] NULL,\t[LastModifiedBy] [nvarchar](500) NULL,\t[surveryTriggerOn] [nvarchar](500) NULL,\t[CanEmployeeGiveAnswer] [int] NULL,\t[CanManagerGiveanswer] [int] NULL,\t[IsConsiderEmployeeAnserForfinalScore] [int] NULL,\t[IsConsiderManagerAnserForfinalScore] [int] NULL,\t[CompanyId] [int] NULL,\t[DepartmentId] [int] NULL,\t[LocationId] [int] NULL,\t[DesignationId] [int] NULL,\t[EmploymentTypeId] [int] NULL,\t[CanEmployeeViewSurvey] [int] NULL, CONSTRAINT [PK_HRMS_Survery] PRIMARY KEY CLUSTERED (\t[SurveryId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // A SQL Server database that came through the 10.17 step already has
                    // HRMS_Section from there, with varchar columns. CREATE TABLE on an existing
                    // table errors, so that table keeps its columns and rows rather than taking
                    // this nvarchar(500) layout.
                    strSQL = "create table [dbo].[HRMS_Section](\t[SectionId] [int] IDENTITY(1,1) NOT NULL,\t[SectionName] [nvarchar](500) NULL,\t[Remarks] [nvarchar](500) NULL, CONSTRAINT [PK_HRMS_Section] PRIMARY KEY CLUSTERED (\t[SectionId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "create table [dbo].[HRMS_Question](\t[QuestionId] [int] IDENTITY(1,1) NOT NULL,\t[SectionId] [int] NULL,\t[Question] [nvarchar](max) NULL,\t[QuestionType] [varchar](200) NULL,\t[Option1] [nvarchar](max) NULL,\t[Option2] [nvarchar](max) NULL,\t[Option3] [nvarchar](max) NULL,\t[Option4] [nvarchar](max) NULL,\t[IsOption1Correctanswer] [int] NULL,\t[IsOption2Correctanswer] [int] NULL,\t[IsOption3Correctanswer] [int] NULL,\t[IsOption4Correctanswer] [int] NULL,\t[Marks] [decimal](10, 2) NULL,\t[IsMandatory] [int] NULL,\t[RatingScaleId] [int] NULL, CONSTRAINT [PK_HRMS_Question] PRIMARY KEY CLUSTERED (\t[QuestionId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "create table [dbo].[HRMS_EmployeeSurveryQuestionAnswer](\t[EmployeeSurveryQuestionAnswerId] [int] IDENTITY(1,1) NOT NULL,\t[EmployeeId] [int] NULL,\t[QuestionId] [int] NULL,\t[EmployeeSelectedOption] [nvarchar](max) NULL,\t[EmployeeEnterRemarks] [nvarchar](max) NULL,\t[StarAchivedScore] [int] NULL,\t[AchivedScore] [decimal](10, 2) NULL,\t[ManagerId] [int] NULL,\t[SurveryId] [int] NULL, CONSTRAINT [PK_HRMS_EmployeeSurveryQuestionAnswer] PRIMARY KEY CLUSTERED (\t[EmployeeSurveryQuestionAnswerId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "create table [dbo].[HRMS_EmployeeMappedSurvery](\t[EmployeeMappedSurveryId] [int] IDENTITY(1,1) NOT NULL,\t[EmployeeId] [int] NULL,\t[SurveryId] [int] NULL,\t[TotalScoreAchieved] [int] NULL,\t[FileName] [nvarchar](max) NULL,\t[IsConfirm] [int] NULL,\t[IsextendedbyMonth] [int] NULL,\t[LastUpdatedOn] [datetime] NULL,\t[LastUpdatedby] [nvarchar](200) NULL,\t[ExtendedMonth] [int] NULL, CONSTRAINT [PK_HRMS_EmployeeMappedSurvery] PRIMARY KEY CLUSTERED (\t[EmployeeMappedSurveryId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Because this add comes after the create, it applies alike to a freshly
                    // created table and to one that already existed.
                    strSQL = "alter table HRMS_EmployeeSurveryQuestionAnswer Add EachQuestionComments varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");


                    // UserPic has an identity id but no primary key. Photos are held as
                    // varchar(3900) text, the same width as the Oracle table below.
                    strSQL = "create table [dbo].[UserPic](\t[UserPicId] [int] IDENTITY(1,1) NOT NULL,Size int,\tUserPhoto varchar(3900) NULL,\tEmployeeCodeinDevice varchar(50) NULL,DeviceId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");


                    // Fifteen columns go in one statement: if any of them already exists, SQL
                    // Server rejects the whole statement and none is added.
                    strSQL = "alter table Perform_ReviewForm Add GoalSettingsBeginDate DateTime,GoalSettingsEndDate DateTime,SelfAssesmentBeginDate DateTime,SelfAssesmentEndDate DateTime,ManagerAssesmentBeginDate Datetime,ManagerAssesmentEndDate DateTime,DefaultIsBelongToTotalRating int,DefaultCompetencyRepositaryId int,DefaultRatingScaleId int,DefaultIsBelongToSelf int,DefaultIsBelongtoManager int,DefaultIsBelongToDirectReportee int,DefaultIsConsiderEmployeeRatingInFinalTotal int,DefaultIsConsiderPrimaryManagerRatingInFinalTotal int, DefaultIsConsiderSecondaryManagerRatingInFinalTotal int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Changes TotalScoreAchieved from the int it was created with to
                    // decimal(10,2), so a score such as 7.5 can be stored. Existing whole-number
                    // values of up to eight digits convert unchanged.
                    strSQL = "alter table HRMS_EmployeeMappedSurvery alter column TotalScoreAchieved decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table Perform_ReviewForm Add ApplicableYear int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // With decimal(10,2), day counts can carry fractions such as 0.5, up to
                    // 99,999,999.99.
                    strSQL = "alter table PRoll_EmployeeOverridePayDays Add PresentDays decimal(10,2),AbsentDay Decimal(10,2),WeekOffCount Decimal(10,2),PaidHolidayCount Decimal(10,2),SLCount Decimal(10,2),PLCount Decimal(10,2),CLCount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table Perform_MasterSettings Add IsValidate10ScoreInReviewForm  int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table ExitQuestion Add DisplayOrderId  int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                }

                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    strSQL = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table MASTERSETTINGS ADD (ISENABLESMART3AI Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");




                    
                    // This Oracle table has no identity column; the trigger below fills USERPICID.
                    strSQL = "create table USERPIC(USERPICID   NUMBER(10,0) ,USERPHOTO VARCHAR2(3900), SIZE NUMBER(10,0),EMPLOYEECODEINDEVICE VARCHAR2(50),DEVICEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Before each insert that leaves USERPICID NULL, the trigger sets it to the
                    // current maximum plus one, with NVL turning an empty table's NULL into 0: the
                    // first row gets 1, the next gets 2. An insert that supplies its own id is
                    // left as given. CREATE OR REPLACE means a second run replaces the trigger
                    // instead of failing.
                    strSQL = "CREATE OR REPLACE TRIGGER  \"TGR_USERPIC\"  BEFORE insert on \"USERPIC\" for each row  WHEN (new.USERPICID IS NULL) begin SELECT (SELECT NVL(MAX(USERPICID),0)+1  FROM USERPIC) INTO :new.USERPICID FROM   dual; end;";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");


                }
                #endregion

                // Same order as the previous step: the stored version is updated first, then the
                // object, so the 10.19 check in the next method sees the new value.
                strSQL = "Update MasterSettings set Version='Smart Office Suite 10.19'";
                eTime_ExecuteNonQuery(strSQL, "");
                objMasterDetail.Version = "Smart Office Suite 10.19";
            }

            return "";
        }
        #endregion

        #region Smart ver: 10.19 to 20.10
        /// <summary>
        /// Third step: runs when the version text contains 10.19 and moves the database to Smart
        /// Office Suite 20.10, the last version set by these methods.
        /// </summary>
        private string OfficueSuite119to220(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {

            string strSQL = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.19"))
            {

                #region
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    
                    strSQL = "alter table PRoll_EmployeeTaxComputation add Section80DTotalDeducitibleAmount double";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table HRMS_Question add DisplayOrder int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    // Two columns go in one statement here; Oracle gets the same pair below in a
                    // single parenthesized ADD.
                    strSQL = "alter table DataCollectorService Add IsSendReminderForReportingManager int,SendReportingManagerReminderLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table categories add IsMarkFullAInFullP int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strSQL = "alter table Perform_MasterSettings Add IsAssignGoalByManager  int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table HRMS_Question add DisplayOrder int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // nvarchar(3800) holds Unicode text of up to 3800 characters.
                    strSQL = "alter table Onboarding_EmployeeHelpDeskTicket Add IssueDescription nvarchar(3800)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table DataCollectorService Add IsSendReminderForReportingManager int,SendReportingManagerReminderLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "alter table categories add IsMarkFullAInFullP int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Proof-of-declaration rows get an identity id but no primary key, and the
                    // document file name is limited to 50 characters.
                    strSQL = "create table dbo.proll_EmployeeProofOfDeclaration(EmployeeProofOfDeclarationId  int IDENTITY(1,1) NOT NULL,EmployeeId int,FinancialYear int,TDSExemptionId int,DocumentfileName varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // The training tables are created only on SQL Server; neither the Access nor
                    // the Oracle branch creates them. As with the survey tables, ids that point
                    // between them, such as TrainingInstitutionId and TrainingProgramId, carry no
                    // foreign-key constraint.
                    strSQL = "create table [dbo].[HRMS_TrainingInstitution](\t[TrainingInstitutionId] [int] IDENTITY(1,1) NOT NULL,\t[Name] [nvarchar](500) NULL,\t[SpecilizationArea] [nvarchar](500) NULL,\t[Address] [nvarchar](500) NULL,\t[PinCode] [nvarchar](500) NULL,\t[ContactPerson] [nvarchar](500) NULL,\t[Email] [nvarchar](500) NULL,\t[website] [nvarchar](500) NULL,\t[IsActive] [int] NULL, CONSTRAINT [PK_HRMS_TrainingInstitution] PRIMARY KEY CLUSTERED (\t[TrainingInstitutionId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "create table [dbo].[HRMS_TrainingDetails](\t[TrainingId] [int] IDENTITY(1,1) NOT NULL,\t[TrainingName] [nvarchar](500) NULL,\t[TrainingInstitutionId] [int] NULL,\t[TrainingProgramId] [int] NULL,\t[TrainingProgramTypeId] [int] NULL,\t[TrainingTrainerDetailsId] [int] NULL,\t[ModeOfTrainingId] [int] NULL,\t[TrainingVenue] [nvarchar](500) NULL, CONSTRAINT [PK_HRMS_TrainingDetails] PRIMARY KEY CLUSTERED (\t[TrainingId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "create table [dbo].[HRMS_Training_TrainerDetails](\t[TrainingTrainerDetailsId] [int] IDENTITY(1,1) NOT NULL,\t[Name] [nvarchar](500) NULL,\t[TrainingInstitutionId] [int] NULL,\t[Gender] [nvarchar](500) NULL,\t[Specilization] [nvarchar](500) NULL,\t[Remarks] [nvarchar](500) NULL,\t[IsActive] [int] NULL,\t[Attachment] [nvarchar](500) NULL, CONSTRAINT [PK_HRMS_Training_TrainerDetails] PRIMARY KEY CLUSTERED (\t[TrainingTrainerDetailsId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");



                    // A slot's begin and end times are stored as nvarchar(50) text, while FromDate
                    // and ToDate are datetime.
                    strSQL = "create table [dbo].[HRMS_Training_ScheduleSlot](\t[TrainingScheduleSlotId] [int] IDENTITY(1,1) NOT NULL,\t[TrainingId] [int] NULL,\t[FromDate] [datetime] NULL,\t[ToDate] [datetime] NULL,\t[TrainingBeginTime] [nvarchar](50) NULL,\t[TrainingEndtime] [nvarchar](50) NULL,\t[TrainingScheduleSlotName] [nvarchar](100) NULL, CONSTRAINT [PK_HRMS_Training_ScheduleSlot] PRIMARY KEY CLUSTERED (\t[TrainingScheduleSlotId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "create table [dbo].[HRMS_Training_ReviewSurvery](\t[TrainingReviewSurveryId] [int] IDENTITY(1,1) NOT NULL,\t[SurveryId] [int] NULL,\t[TrainingProgramId] [int] NULL, CONSTRAINT [PK_HRMS_Training_ReviewSurvery] PRIMARY KEY CLUSTERED (\t[TrainingReviewSurveryId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "create table [dbo].[HRMS_Training_ProgramType](\t[TrainingProgramTypeId] [int] IDENTITY(1,1) NOT NULL,\t[Name] [nvarchar](500) NULL,\t[Remarks] [nvarchar](500) NULL,\t[IsActive] [int] NULL, CONSTRAINT [PK_HRMS_Training_ProgramType] PRIMARY KEY CLUSTERED (\t[TrainingProgramTypeId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "create table [dbo].[HRMS_Training_Program](\t[TrainingProgramId] [int] IDENTITY(1,1) NOT NULL,\t[Name] [nvarchar](500) NULL,\t[remarks] [nvarchar](500) NULL,\t[IsActive] [int] NULL,\t[CompanyId] [int] NULL,\t[DepartmentId] [int] NULL,\t[LocationId] [int] NULL,\t[DesignationId] [int] NULL,\t[EmploymentTypeId] [int] NULL,\t[GradeId] [int] NULL,\t[TeamId] [int] NULL, CONSTRAINT [PK_HRMS_Training_Program] PRIMARY KEY CLUSTERED (\t[TrainingProgramId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
                    strSQL = "create table [dbo].[HRMS_Training_ModeOfTraining](\t[ModeOfTrainingId] [int] IDENTITY(1,1) NOT NULL,\t[Name] [nvarchar](500) NULL,\t[Remarks] [nvarchar](500) NULL,\t[IsActive] [int] NULL, CONSTRAINT [PK_HRMS_Training_ModeOfTraining] PRIMARY KEY CLUSTERED (\t[ModeOfTrainingId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    // Pre-training and post-training scores are decimal(5,2), so they range up to
                    // 999.99.
                    strSQL = "create table [dbo].[HRMS_Training_EmployeeTraining](\t[EmployeeTrainingId] [int] IDENTITY(1,1) NOT NULL,\t[EmployeeId] [int] NULL,\t[TrainingScheduleSlotId] [int] NULL,\t[PostTrainingScore] [decimal](5, 2) NULL,\t[TrainingId] [int] NULL,\t[PreTrainingScore] [decimal](5, 2) NULL,\t[IsNominationApproved] [int] NULL,\t[IsTrainingAttended] [int] NULL, CONSTRAINT [PK_HRMS_Training_EmployeeTraining] PRIMARY KEY CLUSTERED (\t[EmployeeTrainingId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");


                }

                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    strSQL = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    

                    strSQL = "alter table DATACOLLECTORSERVICE ADD (ISSENDREMINDERFORREPORTINGMANAGER Number(10,0),SENDREPORTINGMANAGERREMINDERLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");

                    strSQL = "alter table CATEGORIES ADD (ISMARKFULLAINFULLP Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "");


                }
                #endregion

                // The version moves from 10.19 directly to 20.10. As in the earlier steps, the
                // object's Version is replaced only after this update returns.
                strSQL = "Update MasterSettings set Version='Smart Office Suite 20.10'";
                eTime_ExecuteNonQuery(strSQL, "");
                objMasterDetail.Version = "Smart Office Suite 20.10";
            }

            return "";
        }
        #endregion
    }
}
