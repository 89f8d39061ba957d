/*
 * Upgrades a database schema one release at a time, from version 10.10 up to 10.14, as part of the
 * partial LoginDAL class. Each of the four private step methods first checks the version text held
 * in the MasterDetail passed by ref. It then runs ALTER, CREATE, INSERT and UPDATE statements
 * written for whichever of MS Access, SQL Server or Oracle DatabaseGlobal.DatabaseType names, and
 * writes the next version into MasterSettings and into the same object. Because the object is
 * updated in place, calling the steps in ascending order on one instance carries a 10.10 database
 * through to 10.14, and a step whose version does not match does nothing. Several statements are
 * repeated across steps and dialects, so a later step can meet columns or tables that already
 * exist.
 */
using eTimeMate;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;
using eTimeMate_Library.ClassObj;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        #region "Version Update"

        #region "Version Update from 10.10 to 10.11"
        /// <summary>
        /// Runs the 10.10 to 10.11 step. It returns an empty string on every path, so callers learn
        /// whether the step ran from objMasterDetail.Version, not from the return value.
        /// </summary>
        private String OfficueSuite110to111(ref MasterDetail objMasterDetail,bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Contains matches the version as a substring, so a value ending in 10.11 does not
            // match 10.10. A database at any other version leaves the method without running a
            // statement or changing the version.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.10"))
            {
                // The Access and SQL Server tests compare DatabaseType with exact case, while the
                // Oracle test lowers it first, so "Oracle" and "ORACLE" both take the Oracle
                // branch. A value matching none of the three runs no schema statement, but the
                // version row and the object still advance below.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access spells a sized string column as Text(n), where the SQL Server branch
                    // uses varchar(n) and Oracle VARCHAR2(n). The audit table gets the same
                    // column, so Employees and EmployeesAudit keep the same column set.
                    strSql = "alter table Employees Add EmployeeDeviceToken Text(200)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add EmployeeDeviceToken Text(200)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employees add IsHRManager int,IsFinanceManager int,IsAdminManager int,IsOperationManager int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employeesaudit add IsHRManager int,IsFinanceManager int,IsAdminManager int,IsOperationManager int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // ExitPolicyId is added to Employees again for Access in the 10.12 to 10.13
                    // and 10.13 to 10.14 steps, so on a database that passes through all three
                    // steps the later statements meet a column that already exists.
                    strSql = "alter table Employees add ExitPolicyId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employeesaudit add ExitPolicyId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // ApplicationURL is declared memo here, as in the 10.9 to 10.10 step, so the
                    // URL text fits whichever step adds the column.
                    strSql = "alter table MasterSettings add ApplicationURL memo"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Categories add RecurringLateAbsentValue float,RecurringEarlyAbsentValue float"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // The same Categories pair is added again in the 10.12 to 10.13 step for
                    // Access and SQL Server, and in Oracle form there too.
                    strSql = "alter table Categories Add IsCaleQuarterLessDuration int,CalQuarterForLessDurMins int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                }
                else if(DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    strSql = "alter table Employees Add EmployeeDeviceToken varchar(200)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add EmployeeDeviceToken varchar(200)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // IDENTITY(1,1) numbers new rows from 1 upward in steps of 1, so the first
                    // three skills inserted get EmployeeSkillsId 1, 2 and 3. EmployeeId ties each
                    // skill row to an employee, one row per skill.
                    strSql = "create table dbo.proll_EmployeeSkills("
                                + "EmployeeSkillsId int IDENTITY(1,1) NOT NULL,"
                                + "\tEmployeeId int NULL,"
                                + "\tSkillName varchar(200) NULL,Rating int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Read is bracketed because READ is a reserved word in T-SQL. Write and Speak
                    // are left bare.
                    strSql = "create table dbo.proll_EmployeeLangugae("
                                + "EmployeeLangugaeId int IDENTITY(1,1) NOT NULL,"
                                + "\tEmployeeId int NULL,"
                                + "\tLanguageName varchar(200) NULL,SelectFluency varchar(200),[Read] int,Write int,Speak int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Each row carries its own SMTP host, port, SSL flag and credentials alongside
                    // the recipient, subject and body, plus IsMailSent and CloudAccountName, so
                    // one row describes one message in full. BodyContent is varchar(3800), so a
                    // body longer than 3800 characters does not fit in it.
                    strSql = "create table dbo.SendMailESSRecords("
                            + "SendMailESSRecordsId int IDENTITY(1,1) NOT NULL,"
                            + "\tFromMailId varchar(200) NULL,"
                            + "\tSMTPHost varchar(200) NULL,Port varchar(200),EnableSSL int,DisplayName varchar(200),SMTPUserName varchar(200),SMTPPassword varchar(200),"
                            + "toMailId varchar(200),Subject varchar(1000),BodyContent varchar(3800),IsHTML int,IsHighPriority int,FileNameWithFullPath varchar(200),IsMailSent int,CloudAccountName varchar(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Adds the same varchar(200) FileName column to four employee record tables:
                    // others, identity, past experience and education.
                    strSql = "alter table proll_Others Add FileName varchar(200)";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table proll_Identity Add FileName varchar(200)";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table proll_EmployeePastExperience Add FileName varchar(200)";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table proll_EmployeeEducation Add FileName varchar(200)";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // SQL Server gets the Categories pair here as Access does, and both dialects
                    // meet it again in the 10.12 to 10.13 step.
                    strSql = "alter table Categories Add IsCaleQuarterLessDuration int,CalQuarterForLessDurMins int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle takes the added columns inside parentheses under upper-case names.
                    // Where the other branches use int, Oracle uses NUMBER(10,0).
                    strSql = "alter table EMPLOYEES ADD (EMPLOYEEDEVICETOKEN VARCHAR2(200))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EMPLOYEESAUDIT ADD (EMPLOYEEDEVICETOKEN VARCHAR2(200))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table CATEGORIES ADD (ISCALEQUARTERLESSDURATION NUMBER(10,0),CALQUARTERFORLESSDURMINS NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    
                }
                // Written after every dialect branch and not wrapped in a try block. If it throws,
                // the exception leaves the method before the assignment below, and objMasterDetail
                // still shows 10.10.
                strSql = "Update MasterSettings set Version='Smart Office Suite 10.11'"; eTime_ExecuteNonQuery(strSql, "");

                // Updating the ref object lets the next step's Contains check see 10.11, so that
                // step can run in the same pass.
                objMasterDetail.Version = "Smart Office Suite 10.11";
               
            }
            return "";
        }
        #endregion
        #region "Version Update from 10.11 to 10.12"
        /// <summary>
        /// Runs the 10.11 to 10.12 step. It copies FBP proof rows into a new table and adds a
        /// SmartProductType table seeded with one row. For SQL Server it also adds an index, a
        /// permission and star counts for rating scales.
        /// </summary>
        private String OfficueSuite111to112(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.11"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // The create and the copy share one try block. If the create throws, for
                    // instance because the table already exists, the insert is skipped, so a
                    // repeated run does not copy the source rows a second time. The empty catch
                    // lets the method carry on to the next block.
                    try
                    {
                        // AUTOINCREMENT makes FBPMonthlyPaidProofId a key that Access fills in
                        // itself.
                        strSql = "create table PRoll_FBPMonthlyPaidProofDetails("
                            + "FBPMonthlyPaidProofId AUTOINCREMENT Not Null Primary key ,"
                            + "EmployeeId int,"
                            + "SalaryHeadId int,"
                            + "SubmittedProffAmount float,"
                            + "InvoiceNumber text(100),"
                            + "InvoiceDate DateTime,"
                            + "AttchedFileName text(50),"
                            + "IsApproved int,"
                            + "LastModifiedDate DateTime,"
                            + "LastModifiedBy text(50),"
                            + "PaidInMonth DateTime,"
                            + "Remarks text(200))";
                        eTime_ExecuteNonQuery(strSql, "");
                        // The key column is left out of both column lists, so each copied row gets
                        // a newly generated id. The other eleven columns are copied by position
                        // from PRoll_FBPEmployeeProfSubmissionDetails, which is read but not
                        // changed.
                        strSql = "insert into PRoll_FBPMonthlyPaidProofDetails("
                            + "EmployeeId,"
                            + "SalaryHeadId,"
                            + "SubmittedProffAmount,"
                            + "InvoiceNumber,"
                            + "InvoiceDate,"
                            + "AttchedFileName,"
                            + "IsApproved,"
                            + "LastModifiedDate,"
                            + "LastModifiedBy,"
                            + "PaidInMonth,"
                            + "Remarks)"
                            + "select "
                            + "EmployeeId,"
                            + "SalaryHeadId,"
                            + "SubmittedProffAmount,"
                            + "InvoiceNumber,"
                            + "InvoiceDate,"
                            + "AttchedFileName,"
                            + "IsApproved,"
                            + "LastModifiedDate,"
                            + "LastModifiedBy,"
                            + "PaidInMonth,"
                            + "Remarks "
                            + "from PRoll_FBPEmployeeProfSubmissionDetails";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception) { }
                    try
                    {
                        // The seed row sets all three flags to 1. It runs only after the create
                        // succeeds in the same try, so a table that already exists keeps its rows
                        // and gets no extra one.
                        strSql = "create table SmartProductType(IsUseSmartAttendanceWithESS int,IsUseSmartAttendance int,IsUseSmartPushServer int)"; eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Insert into SmartProductType(IsUseSmartAttendanceWithESS,IsUseSmartAttendance,IsUseSmartPushServer) select 1,1,1"; eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception) { }
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Repeats the device token column on Employees, which the 10.10 to 10.11 step
                    // already added for SQL Server.
                    strSql = "alter table Employees Add EmployeeDeviceToken varchar(200)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    try
                    {
                        // Types differ from the Access table. SubmittedProffAmount is
                        // Decimal(10,4), holding up to 999999.9999. IsApproved is bit, holding
                        // only 0 or 1. Remarks widens to 500 characters.
                        strSql = "create table dbo.PRoll_FBPMonthlyPaidProofDetails("
                            + "FBPMonthlyPaidProofId int identity(1,1) ,"
                            + "EmployeeId int,"
                            + "SalaryHeadId int,"
                            + "SubmittedProffAmount Decimal(10,4),"
                            + "InvoiceNumber varchar(100),"
                            + "InvoiceDate DateTime,"
                            + "AttchedFileName varchar(50),"
                            + "IsApproved bit,"
                            + "LastModifiedDate DateTime,"
                            + "LastModifiedBy varchar(50),"
                            + "PaidInMonth DateTime,"
                            + "Remarks varchar(500))";
                        eTime_ExecuteNonQuery(strSql, "");
                        // Same copy as the Access branch. Because IsApproved here is bit, a
                        // nonzero integer read from the source, such as 2, is stored as 1.
                        strSql = "insert into PRoll_FBPMonthlyPaidProofDetails("
                           + "EmployeeId,"
                           + "SalaryHeadId,"
                           + "SubmittedProffAmount,"
                           + "InvoiceNumber,"
                           + "InvoiceDate,"
                           + "AttchedFileName,"
                           + "IsApproved,"
                           + "LastModifiedDate,"
                           + "LastModifiedBy,"
                           + "PaidInMonth,"
                           + "Remarks)"
                           + "select "
                           + "EmployeeId,"
                           + "SalaryHeadId,"
                           + "SubmittedProffAmount,"
                           + "InvoiceNumber,"
                           + "InvoiceDate,"
                           + "AttchedFileName,"
                           + "IsApproved,"
                           + "LastModifiedDate,"
                           + "LastModifiedBy,"
                           + "PaidInMonth,"
                           + "Remarks "
                           + "from PRoll_FBPEmployeeProfSubmissionDetails";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception) { }
                    // The index orders AutoAllotedOn descending, then EmployeeId and LeaveTypeId
                    // ascending, so the newest allotment dates come first. It sits outside the try
                    // blocks, so a second run meets an index of the same name.
                    strSql = "CREATE NONCLUSTERED INDEX [IX_AutoAllotedOn_EmployeeId_LeaveTypeId] ON [dbo].[EmpAutoLeaveAllotHistory] ([AutoAllotedOn] desc,[EmployeeId] ASC,[LeaveTypeId] ASC )"; eTime_ExecuteNonQueryWithTryCatch(strSql,"");
                    try
                    {
                        // Same create-then-seed pairing as Access, under the dbo schema. A failed
                        // create skips the seed row.
                        strSql = "create table dbo.SmartProductType(IsUseSmartAttendanceWithESS int,IsUseSmartAttendance int,IsUseSmartPushServer int)"; eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Insert into dbo.SmartProductType(IsUseSmartAttendanceWithESS,IsUseSmartAttendance,IsUseSmartPushServer) select 1,1,1"; eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception) { }

                    // The count guard makes the permission insert happen once. On a database that
                    // already has PermissionId 370, the count is 1 and the insert is skipped.
                    strSql = "Select count(*) from Permissions where PermissionId=370"; if (eTime_ExecuteScalarInt(strSql,"")==0)
                    {
                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(370,'PerformenceManagement',0)";eTime_ExecuteNonQuery(strSql, "");

                    }
                    // Each update touches only rows whose ScaleName matches exactly and whose
                    // TotalStarNumber is still null, so values already set are kept and rerunning
                    // these five updates changes nothing.
                    strSql = "Update  Perform_RatingScale set TotalStarNumber=3 where ScaleName='3 point rating scale' and TotalStarNumber is null";eTime_ExecuteNonQuery(strSql, "");
                    strSql = "Update  Perform_RatingScale set TotalStarNumber=4 where ScaleName='4 point rating scale' and TotalStarNumber is null";eTime_ExecuteNonQuery(strSql, "");
                    strSql = "Update  Perform_RatingScale set TotalStarNumber=5 where ScaleName='5 point rating scale' and TotalStarNumber is null";eTime_ExecuteNonQuery(strSql, "");
                    strSql = "Update  Perform_RatingScale set TotalStarNumber=3 where ScaleName='7 point rating scale' and TotalStarNumber is null";eTime_ExecuteNonQuery(strSql, "");
                    strSql = "Update  Perform_RatingScale set TotalStarNumber=3 where ScaleName='10 point rating scale' and TotalStarNumber is null";eTime_ExecuteNonQuery(strSql, "");
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle repeats the device token column on EMPLOYEES from the previous step.
                    strSql = "alter table EMPLOYEES ADD (EMPLOYEEDEVICETOKEN VARCHAR2(200))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    try
                    {
                        // The table is created under an upper-case name while the insert uses
                        // mixed case. Oracle folds unquoted names to upper case, so both refer to
                        // the same table. The insert shares the try, so it runs only after a
                        // successful create.
                        strSql = "create table SMARTPRODUCTTYPE(ISUSESMARTATTENDANCEWITHESS NUMBER(10,0),ISUSESMARTATTENDANCE NUMBER(10,0),ISUSESMARTPUSHSERVER NUMBER(10,0))"; eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Insert into SmartProductType(IsUseSmartAttendanceWithESS,IsUseSmartAttendance,IsUseSmartPushServer) select 1,1,1"; eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception) { }
                }
                // Stamps 10.12 only after every statement above has run or been swallowed.
                strSql = "Update MasterSettings set Version='Smart Office Suite 10.12'"; eTime_ExecuteNonQuery(strSql, "");

                objMasterDetail.Version = "Smart Office Suite 10.12";
            }
            return "";
        }
            #endregion
            #region "Version Update from 10.12 to 10.13"
        /// <summary>
        /// Runs the 10.12 to 10.13 step. It adds exit-policy tables, new settings columns, location
        /// coordinates and, for SQL Server, parallel log import settings.
        /// </summary>
        private String OfficueSuite112to113(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.12"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access adds ExitPolicyId again here, after the 10.10 to 10.11 step did the
                    // same.
                    strSql = "alter table Employees add ExitPolicyId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employeesaudit add ExitPolicyId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_SalaryHeads add IsIncludeInCTCEarningB int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Categories Add IsCaleQuarterLessDuration int,CalQuarterForLessDurMins int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings Add IsAutoRejectLeave int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table ParallelDatabaseExportDetails add IsDeviceIdUnique int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_SalaryStructure add SalaryCalendarFormulaId int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Latitude and longitude are stored as 50-character text, with Radius as an
                    // int beside them.
                    strSql = "alter table Locations Add LocationLattitude Text(50),LocationLongitude Text(50),Radius int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Runs before the CREATE of EmployeeExitWorkFlow further down. Where that
                    // table already exists, this adds the column. Where it does not, this ALTER
                    // fails and the CREATE then builds the table with ResignationSubmittedBy
                    // included.
                    strSql = "alter table EmployeeExitWorkFlow Add ResignationSubmittedBy varchar(200)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employees add ExitPolicyId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_SalaryHeads add IsIncludeInCTCEarningB int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employeesaudit add ExitPolicyId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Decimal(6,4) keeps four decimal places and two whole digits, so the largest
                    // weight is 99.9999 and 0.25 is stored as 0.2500.
                    strSql = "alter table Perform_ReviewFormQuestionaire alter column PerStarWeightage Decimal(6,4)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // ExitPolicy holds notice-period days, who may start a resignation and which
                    // manager approvals an exit needs. The ExitPolicyId column added to Employees
                    // above holds values of its ExitPolicyId.
                    strSql = "create table dbo.ExitPolicy(ExitPolicyId   int  identity(1,1),ExitPolicyName varchar(50),NoticePeriodDays int,IsEmployeeInitiateResignation   int,IsManagerInitiateResignation "
                                +"int,IsEmpRequestChangeNoticeDays int,IsManagerRequestChangeNoticeDays   int,IsHRManagerApprovalRequired int,IsFinanceManagerApprovalRequired int,IsOperationManagerApprovalRequired int,LastCreatedModifiedBy varchar(50),CreatedOn DateTime)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Maps policies to exit questions, one row per pair, so a policy can have
                    // several questions and a question can serve several policies.
                    strSql = "create table dbo.ExitPolicyExitQuestion(ExitPolicyExitQuestionId   int  identity(1,1),ExitPolicyId int, ExitQuestionId int)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Holds an employee's answer to each question, tied to the workflow row
                    // through EmployeeExitWorkFlowId.
                    strSql = "create table dbo.EmployeeExitQuestion(EmployeeExitQuestionId   int  identity(1,1),EmployeeExitWorkFlowId int,ExitQuestionId int, EmployeeId int,ExitQuestionAnswer varchar(1000),UpdatedOn DateTime)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // One row per resignation, with an approved flag, a remarks field and a
                    // date-time for each approver: HR, finance, admin, operation and primary
                    // manager.
                    strSql = "create table dbo.EmployeeExitWorkFlow(EmployeeExitWorkFlowId   int  identity(1,1),"
                                + "EmployeeId int,ResignationSubmittedBy varchar(200),ResignationSubmittedOn DateTime,"
                                + "LastWorkingDay DateTime,RevisedNoticePeriodDays int,ActualLastWorkingDay DateTime,ActualNoticePeriodDays int,"
                                + "IsHRManagerApproved   int,HRManagerRemarks varchar(500),HRManagerApprovedDateTime DateTime,"
                                + "IsFincanceManagerApproved   int,FincanceManagerRemarks varchar(500),FincanceManagerApprovedDateTime DateTime,"
                                + "IsAdminManagerApproved   int,AdminManagerRemarks varchar(500),AdminManagerApprovedDateTime DateTime,"
                                + "IsOperationManagerApproved   int,OperationManagerRemarks varchar(500),OperationManagerApprovedDateTime DateTime,"
                                + "IsPrimaryManagerApproved   int,PrimaryManagerRemarks varchar(500),PrimaryManagerApprovedDateTime DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Categories Add IsCaleQuarterLessDuration int,CalQuarterForLessDurMins int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings Add IsAutoRejectLeave int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table ParallelDatabaseExportDetails add IsDeviceIdUnique int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_SalaryStructure add SalaryCalendarFormulaId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Locations Add LocationLattitude varchar(50),LocationLongitude varchar(50),Radius int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Adds four parallel-log import settings in one statement. The 10.13 to 10.14
                    // step issues the same statement for Access and again for SQL Server.
                    strSql = "alter table DataCollectorService ADD IsImportParallelLog int, ImportParallelLogLastRun  datetime, ImportParallelLogInterval int, ImportParallelBackDays int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    try
                    {
                        // The create and the seed share a try, so the single row with DatabaseType
                        // 'SQL Server' is inserted only when the table is new. Every other column
                        // of that row starts null. The bare catch swallows any exception.
                        strSql = "create table dbo.ParallelDatabaseImportDetails(DatabaseType nvarchar(500),Authentication nvarchar(500), DatabaseServer nvarchar(500), DatabaseName nvarchar(500),  UserName nvarchar(500), DatabasePassword nvarchar(500),   ServiceName nvarchar(500), PortNumber nvarchar(50), FilePath nvarchar(500), TableNameMappedField nvarchar(500), EmpCodeInDeviceMappedField nvarchar(500), PunchDirectionMappedField nvarchar(500),PunchDirectionInName nvarchar(500), PunchDirectionOutName nvarchar(500),SerialNumberMappedField nvarchar(500),LogDateTimeMappedField nvarchar(500),MappedBiometricTableName nvarchar(500), MappedBiometricBiometricId nvarchar(500), MappedBiometricBiometricCode nvarchar(500), MappedBiometricSerialNumber nvarchar(500))"; eTime_ExecuteNonQuery(strSql, ""); strSql = "INSERT INTO ParallelDatabaseImportDetails(DatabaseType) VALUES ('SQL Server')"; eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle creates SMARTPRODUCTTYPE again here through the WithTryCatch call,
                    // after the previous step's create.
                    strSql = "create table SMARTPRODUCTTYPE(ISUSESMARTATTENDANCEWITHESS NUMBER(10,0),ISUSESMARTATTENDANCE NUMBER(10,0),ISUSESMARTPUSHSERVER NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table CATEGORIES ADD (ISCALEQUARTERLESSDURATION NUMBER(10,0),CALQUARTERFORLESSDURMINS NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // These two CATEGORIES columns are added only for Oracle in this step.
                    strSql = "alter table CATEGORIES ADD (P1P2_HALFDAYMINS NUMBER(10,0),P1P2_FULLDAYMINS NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PARALLELDATABASEEXPORTDETAILS ADD (ISDEVICEIDUNIQUE NUMBER(10,0))";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table LOCATIONS ADD (LOCATIONLATTITUDE VARCHAR2(50),LOCATIONLONGITUDE VARCHAR2(50),RADIUS NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The seed is guarded by a row count rather than by the create, so the table
                    // receives one row of 1,1,1 whenever it is empty, whether it was created here
                    // or in the previous step.
                    strSql = "select count(*) from SmartProductType"; if (eTime_ExecuteScalarInt(strSql,"")==0)
                    {
                        strSql = "Insert into SmartProductType(IsUseSmartAttendanceWithESS,IsUseSmartAttendance,IsUseSmartPushServer) values(1,1,1)"; eTime_ExecuteNonQuery(strSql, "");
                    }
                }
                strSql = "Update MasterSettings set Version='Smart Office Suite 10.13'"; eTime_ExecuteNonQuery(strSql, "");

                objMasterDetail.Version = "Smart Office Suite 10.13";
            }
            return "";
        }
        #endregion


        #region "Version Update from 10.13 to 10.14"
        /// <summary>
        /// Runs the 10.13 to 10.14 step. It adds settings and leave columns, rebuilds the
        /// DeviceLogs temperature columns and, for SQL Server, creates the onboarding tables.
        /// </summary>
        private String OfficueSuite113to114(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.13"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    strSql = "alter table Employees add ExitPolicyId int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // IsFTPUpload is added to DeviceLogs only in the Access branch.
                    strSql = "alter table DeviceLogs add IsFTPUpload int";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings add LastCompOffLapseUpdatedOn DateTime";eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings add DeleteFromAllMachine int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings add IsShowGoogleMap int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table LeaveTypes add IsAutoCredit_Leave int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // The temperature columns are dropped and added back so they end up as float
                    // and int whatever type they had before. Values stored in them are not carried
                    // over. Where they did not exist, the drops meet no column and the add creates
                    // them.
                    strSql = "alter table DeviceLogs drop column Temperature"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DeviceLogs drop column TemperatureState"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DeviceLogs add Temperature float, TemperatureState int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Access gets the parallel import settings that SQL Server received in the
                    // previous step.
                    strSql = "alter table DataCollectorService ADD IsImportParallelLog int, ImportParallelLogLastRun  datetime, ImportParallelLogInterval int, ImportParallelBackDays int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Guards the insert so log type 35 appears once. A count of 1 means the row
                    // exists and the insert is skipped.
                    strSql = "select count(*) from DeviceOperationLogTypes where OperationLogTypeCode=35";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        strSql = "Insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(35,'Device Activity Logs')"; eTime_ExecuteNonQuery(strSql, "");
                    }
                    strSql = "alter table MasterSettings add LastCompOffLapseUpdatedOn DateTime"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings add DeleteFromAllMachine int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings add IsShowGoogleMap int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Onboarding_Candidate is the parent of the six tables that follow, each of
                    // which carries a CandidateId column. No foreign key constraint is declared
                    // between them. DTAFile and DTRFile are varchar(max), unlike the 200-character
                    // fields around them.
                    strSql = "create table [dbo].[Onboarding_Candidate](\t[CandidateId] [int] IDENTITY(1,1) NOT NULL,\t[EmailID] [varchar](200) NULL,\t[Firstname] [varchar](200) NULL,\t[LastName] [varchar](200) NULL,\t[Mobile] [varchar](200) NULL,\t[PANCardNumber] [varchar](200) NULL,\t[OfficialEmail] [varchar](200) NULL,\t[Aadhaarcardnumber] [varchar](200) NULL,\t[PhotoUrl] [varchar](200) NULL,\t[DOJ] [datetime] NULL,\t[Password] [varchar](100) NULL,\t[Gender] [varchar](100) NULL,\t[CategoryId] [int] NULL,\t[DesignationId] [int] NULL,\t[TeamId] [int] NULL,\t[IsAddress] [varchar](100) NULL,\t[IsProfessional] [varchar](100) NULL,\t[IsEducation] [varchar](100) NULL,\t[IsExperience] [varchar](100) NULL,\t[IsDTR] [varchar](100) NULL,\t[IsDTA] [varchar](100) NULL,\t[DTAFile] [varchar](max) NULL,\t[DTRFile] [varchar](max) NULL,\t[CandidateCode] [varchar](100) NULL,\t[DeviceCode] [varchar](100) NULL,\t[DepartmentId] [int] NULL,\t[CompanyId] [int] NULL,\t[EmploymentTypeId] [int] NULL,\t[GradeId] [int] NULL,\t[LocationId] [int] NULL,\t[ExitPolicyId] [int] NULL,\t[LoginName] [varchar](100) NULL)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "create table [dbo].[Onboarding_CandidateAddress](\t[CandidateAddressId] [int] IDENTITY(1,1) NOT NULL,\t[CandidateId] [int] NULL,\t[ResidentialAddress] [varchar](200) NULL,\t[State] [varchar](200) NULL,\t[City] [varchar](200) NULL,\t[Country] [varchar](200) NULL,\t[ZIPCode] [varchar](200) NULL) ON [PRIMARY]"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Each row holds two pairs of download and upload file names for one
                    // candidate.
                    strSql = "create table [dbo].[Onboarding_CandidateDocumentToAccept](\t[CandidateDocumentToAcceptId] [int] IDENTITY(1,1) NOT NULL,\t[CandidateId] [int] NULL,\t[FileNameForDownload1] [varchar](200) NULL,\t[UploadFileName1] [varchar](200) NULL,\t[FileNameForDownload2] [varchar](200) NULL,\t[UploadFileName2] [varchar](200) NULL) ON [PRIMARY]"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // One row per candidate records an IsRead flag as an int.
                    strSql = "create table [dbo].[Onboarding_CandidateDocumentToRead](\t[CandidateDocumentToReadId] [int] IDENTITY(1,1) NOT NULL,\t[CandidateId] [int] NULL,\t[IsRead] [int] NULL) ON [PRIMARY]"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "create table [dbo].[Onboarding_CandidateEducation](\t[CandidateEducationId] [int] IDENTITY(1,1) NOT NULL,\t[CandidateId] [int] NULL,\t[SchoolName] [varchar](200) NULL,\t[FOS] [varchar](200) NULL,\t[DOC] [datetime] NULL,\t[AdditionalNotes] [varchar](200) NULL,\t[Degree] [varchar](200) NULL,\t[UploadFileName] [varchar](max) NULL) ON [PRIMARY]"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "create table [dbo].[Onboarding_CandidateExperience](\t[CandidateExperienceId] [int] IDENTITY(1,1) NOT NULL,\t[CandidateId] [int] NULL,\t[Occupation] [varchar](200) NULL,\t[Company] [varchar](200) NULL,\t[Summary] [varchar](200) NULL,\t[Duration] [varchar](200) NULL,\t[CurrentlyWorkHere] [varchar](200) NULL) ON [PRIMARY]"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "create table [dbo].[Onboarding_CandidateProfessional](\t[CandidateProfessionalId] [int] IDENTITY(1,1) NOT NULL,\t[CandidateId] [int] NULL,\t[Experience] [varchar](200) NULL,\t[CurrentSalary] [varchar](200) NULL,\t[Sourceofhire] [varchar](200) NULL,\t[OfferLetter] [varchar](200) NULL,\t[SkillSet] [varchar](200) NULL,\t[HighestQualification] [varchar](200) NULL,\t[Additionalinformation] [varchar](200) NULL) ON [PRIMARY]"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Same leave-type column as the Access branch.
                    strSql = "alter table LeaveTypes add IsAutoCredit_Leave int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // SQL Server already received this statement in the previous step, so here it
                    // meets columns that exist.
                    strSql = "alter table DataCollectorService ADD IsImportParallelLog int, ImportParallelLogLastRun  datetime, ImportParallelLogInterval int, ImportParallelBackDays int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Same drop-and-add sequence as Access, with the same loss of stored
                    // temperature values.
                    strSql = "alter table DeviceLogs drop column Temperature"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DeviceLogs drop column TemperatureState"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DeviceLogs add Temperature float, TemperatureState int"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    try
                    {
                        // Repeats the create and seed from the previous step. If the table already
                        // exists, the create throws, the seed is skipped, and the table keeps its
                        // single row.
                        strSql = "create table dbo.ParallelDatabaseImportDetails(DatabaseType nvarchar(500),Authentication nvarchar(500), DatabaseServer nvarchar(500), DatabaseName nvarchar(500),  UserName nvarchar(500), DatabasePassword nvarchar(500),"
                            + "   ServiceName nvarchar(500), PortNumber nvarchar(50), FilePath nvarchar(500), TableNameMappedField nvarchar(500), EmpCodeInDeviceMappedField nvarchar(500), PunchDirectionMappedField nvarchar(500),PunchDirectionInName nvarchar(500), PunchDirectionOutName nvarchar(500),"
                            + "SerialNumberMappedField nvarchar(500),LogDateTimeMappedField nvarchar(500),MappedBiometricTableName nvarchar(500), MappedBiometricBiometricId nvarchar(500), MappedBiometricBiometricCode nvarchar(500), MappedBiometricSerialNumber nvarchar(500))"; eTime_ExecuteNonQuery(strSql, "");
                        strSql = "INSERT INTO ParallelDatabaseImportDetails(DatabaseType) VALUES ('SQL Server')"; eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch { }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Same once-only guard for log type 35 as the SQL Server branch.
                    strSql = "select count(*) from DeviceOperationLogTypes where OperationLogTypeCode=35";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        strSql = "Insert into DeviceOperationLogTypes(OperationLogTypeCode,OperationLogTypeName) values(35,'Device Activity Logs')"; eTime_ExecuteNonQuery(strSql, "");
                    }
                    // Oracle uses DATE where the other dialects use DateTime, and NUMBER(10,0) for
                    // the int flags.
                    strSql = "alter table MASTERSETTINGS ADD (LASTCOMPOFFLAPSEUPDATEDON DATE)"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MASTERSETTINGS ADD (DELETEFROMALLMACHINE NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MASTERSETTINGS ADD (ISSHOWGOOGLEMAP NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    
                    strSql = "alter table LEAVETYPES ADD (ISAUTOCREDIT_LEAVE NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Oracle rebuilds the temperature columns the same way, ending as FLOAT and
                    // NUMBER(10,0).
                    strSql = "alter table DEVICELOGS DROP COLUMN TEMPERATURE"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DEVICELOGS DROP COLUMN TEMPERATURESTATE"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DEVICELOGS ADD (TEMPERATURE FLOAT, TEMPERATURESTATE NUMBER(10,0))"; eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                // Stamps 10.14 last, as in the earlier steps, so the version row only advances
                // after the dialect branch has finished.
                strSql = "Update MasterSettings set Version='Smart Office Suite 10.14'"; eTime_ExecuteNonQuery(strSql, "");

                // The object now shows 10.14, so none of the step methods in this file matches it
                // again.
                objMasterDetail.Version = "Smart Office Suite 10.14";
            }
            return "";
        }
        #endregion
        #endregion


    }
}
