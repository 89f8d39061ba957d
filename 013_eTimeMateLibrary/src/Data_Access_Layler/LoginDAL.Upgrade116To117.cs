/*
 * Upgrades a database whose stored version text contains Smart Office Suite 10.16 to 10.17. The
 * method picks a SQL dialect from the inherited DatabaseType value: MS Access, SQL Server, or
 * oracle compared case-insensitively. Each branch adds columns and tables and seeds Permissions
 * rows in that engine's syntax. Schema statements go through eTime_ExecuteNonQueryWithTryCatch.
 * Row inserts use eTime_ExecuteNonQuery and are first guarded by a count or select query, so they
 * are skipped when the rows already exist. After the branch, the new version is written both to
 * MasterSettings and to the caller's MasterDetail through the ref parameter.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Takes MasterDetail by ref because it reassigns Version at the end, so the caller's
        /// object changes in place. Every path returns the empty string, whether or not an upgrade
        /// ran.
        /// </summary>
        private string OfficueSuite116to117(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)

        {

            // One variable is reused for every statement; each assignment replaces the previous
            // SQL text just before that text is executed.
            string objQuery = string.Empty;

            // Contains is a substring test, so any stored version text that includes this phrase
            // matches. For example, 'Smart Office Suite 10.16' passes. 'Smart Office Suite 10.17'
            // does not, and the method falls straight to the return with no changes. A null
            // Version throws NullReferenceException here.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.16"))
            {
               // The == comparison is exact and case-sensitive, so a value such as 'ms access'
               // would not enter this branch. The Access branch uses Text(n), Memo and
               // AUTOINCREMENT where the SQL Server branch uses varchar, decimal and IDENTITY.
               if (DatabaseType == "MS Access")
                {
                    // Text(50) is the Access counterpart of varchar(50) in the SQL Server branch
                    // and VARCHAR2(50) in the Oracle branch.
                    objQuery = "alter table Devices add DeviceSeries Text(50)";
                    // Each ALTER and CREATE in this method goes through the try-catch executor,
                    // while the guarded INSERTs below call eTime_ExecuteNonQuery.
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Moves permission 113 under 105 before the import permissions below are
                    // inserted with 113 as their parent, so those rows end up two levels below
                    // 105. Running the update again writes the same value.
                    objQuery = "update permissions set ParentId=105 where PermissionId=113";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);
                    // This existence check stops a second 371 row from being added when the step
                    // runs again. The insert runs only when the count is 0.
                    objQuery = "Select count(*) from Permissions where PermissionId=371";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        // Permission 371 is attached directly to 105, the same parent that 113 was
                        // just given.
                        objQuery = "Insert into Permissions(PermissionId,Permission,ParentId) values(371,'ChangeEmployeeSalarySheet',105)";
                        eTime_ExecuteNonQuery(objQuery);
                    }

                    // The check covers only 372 to 375, while the block inserts 372 through 389.
                    // If any one of those four IDs is present, the count is above 0 and none of
                    // the eighteen inserts runs. If all four are absent, every insert runs, so the
                    // group is added all at once or not at all.
                    objQuery = "Select count(*) from Permissions where PermissionId in (372,373,374,375)";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        // INSERT with a SELECT of constants and no FROM adds exactly one row.
                        // Every row in this block gets ParentId 113.
                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 372,'Import Employee Payroll Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 373,'Import Employee Salary Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 374,'Import Employee Paid Salary Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 375,'Import Employee IT Declaration',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 376,'Import Employee Salary Heads Info',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 377,'Import Employee Pay Days',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 378,'Import Employee Selected Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 379,'Import Asset Item',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 380,'Import Reimbrusment Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 381,'Import Expense Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 382,'Employee FBP Declaration',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 383,'Import Employee Arrear Amount',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 384,'Import Employee Additional Earning',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 385,'Import Employee Daily wage',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 386,'Import Employee Additional Deduction',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 387,'Import Employee Advance',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 388,'Import Employee TDS',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 389,'Import Employee LOP Days',113";
                        eTime_ExecuteNonQuery(objQuery);

                    }

                    // This guard works the same way for the second group: a single existing ID
                    // among 400 to 411 skips all twelve inserts.
                    objQuery = "Select count(*) from Permissions where PermissionId in (400,401,402,403,404,405,406,407,408,409,410,411)";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        // These rows use ParentId 0, unlike the 113 and 105 parents given to the
                        // import and salary-sheet permissions.
                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 400,'OptionSettings',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 401,'ParallelDatabaseExport',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 402,'CustomizeStatusCodeSettings',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 403,'CustomHeaderText',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 404,'ImportEmployeeOverrideAttendance',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 405,'TriggerEmployeeManualSMS',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 406,'Designation',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 407,'HolidayGroup',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 408,'OverTimeRegister',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 409,'PendingApproval',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 410,'CreditEarnedLeave',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 411,'EmployeeTransferDetails',0";
                        eTime_ExecuteNonQuery(objQuery);
                    }

                    // Adds nine columns in one statement, three for each mail kind (birthday,
                    // anniversary, probation). Each kind gets an int flag, a DateTime last-run
                    // stamp and a Text(50) BCC classification.
                    objQuery = "alter table DataCollectorService Add SendBirthdayMail int,SendBirthdayMailLastRun DateTime,BirthdayMailBCCclassification Text(50),SendAnnivarsaryMail int,SendAnnivarsaryMailLastRun DateTime,AnnivarsaryMailBCCclassification Text(50),SendProbationMail int,SendProbationMailLastRun DateTime,ProbationMailBCCclassification Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table mastersettings Add IsValidateUIDNo int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table mastersettings Add IsValidatePANNo int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Uses float here, where the SQL Server branch uses decimal(12,2), so the
                    // Access column has no fixed two-decimal scale.
                    objQuery = "alter table PRoll_TDSExemption Add ExemptionSubCategory text(50),ExemptionSubCategoryMaxLimit float";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Adds two int validation flags to the company table in a single ALTER, the
                    // same as the SQL Server statement.
                    objQuery = "alter table PRoll_MasterCompany Add IsValidateMonthEmployee int,IsValidateMonthManager int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // UsersFP gets an EntryInsertedOn timestamp in all three branches.
                    objQuery = "alter table UsersFP Add EntryInsertedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Employees and EmployeesAudit both receive a LastDeleteCommandTriggerOn
                    // column, so the two tables carry the same column.
                    objQuery = "alter table Employees Add LastDeleteCommandTriggerOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table EmployeesAudit Add LastDeleteCommandTriggerOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // LastESSLoginOn here and LastESSLogin further down are two distinct columns,
                    // and every branch adds both.
                    objQuery = "alter table MasterSettings Add LastESSLoginOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Access table names are not case-sensitive, so proll_MasterCompany is the
                    // same table as the PRoll_MasterCompany altered above.
                    objQuery = "alter table proll_MasterCompany Add IsCheckerMaker int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // SQL Server uses varchar(3800), which exceeds the Access text limit of 255, so
                    // Access gives this column Memo rather than the Text(n) used elsewhere in the branch.
                    objQuery = "alter table Onboarding_CheckList Add EmployeeIds Memo";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table MasterSettings Add LastESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Per-salary-head int flag. The SQL Server branch runs this same statement
                    // first rather than near the end.
                    objQuery = "alter table Proll_SalaryHeads Add IsShowZeroValueInPayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);
                    
                    // AUTOINCREMENT with Primary key gives Access a self-numbering key column.
                    // Message is limited to Text(250) here, while SQL Server uses varchar(3800).
                    objQuery= "create table DatabaseMessage(DatabaseMessageId AUTOINCREMENT Not Null Primary key ,CreatedOn  DateTime,Message text(250))";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Each row holds OldValues and NewValues text of up to 250 characters each,
                    // plus an EmployeeId, a TableName and a LastModifiedDate. The key numbers
                    // itself like DatabaseMessage's.
                    objQuery = "create table proll_ProfileDetailsAudit(ProfileDetailsAuditId AUTOINCREMENT Not Null Primary key ,EmployeeId int,OldValues text(250),TableName varchar(50),NewValues Text(250),LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                }

                else if (DatabaseType == "SQL Server")
                {
                    // This branch repeats the Access column and permission steps in a different
                    // order, using varchar and decimal types. It also creates HRMS template,
                    // payroll report, upload, candidate banking, LOP reversal and helpdesk tables,
                    // and inserts a VisibleInvisibleOpESS row. The Access branch does none of
                    // these.
                    objQuery = "alter table Proll_SalaryHeads Add IsShowZeroValueInPayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table mastersettings Add IsValidatePANNo int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table mastersettings Add IsValidateUIDNo int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // DeviceSeries is varchar(50) here, against Text(50) in Access and
                    // VARCHAR2(50) in Oracle.
                    objQuery = "alter table Devices add DeviceSeries varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Reparents 113 under 105 and guards 371, exactly as in the Access branch.
                    objQuery = "update permissions set ParentId=105 where PermissionId=113";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);
                    objQuery = "Select count(*) from Permissions where PermissionId=371";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        objQuery = "Insert into Permissions(PermissionId,Permission,ParentId) values(371,'ChangeEmployeeSalarySheet',105)";
                        eTime_ExecuteNonQuery(objQuery);
                    }

                    // Uses the same four-ID guard as the Access branch, so the eighteen inserts
                    // below are again added all at once or not at all.
                    objQuery = "Select count(*) from Permissions where PermissionId in (372,373,374,375)";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 372,'Import Employee Payroll Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 373,'Import Employee Salary Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 374,'Import Employee Paid Salary Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 375,'Import Employee IT Declaration',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 376,'Import Employee Salary Heads Info',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 377,'Import Employee Pay Days',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 378,'Import Employee Selected Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 379,'Import Asset Item',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 380,'Import Reimbrusment Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 381,'Import Expense Details',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 382,'Employee FBP Declaration',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 383,'Import Employee Arrear Amount',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 384,'Import Employee Additional Earning',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 385,'Import Employee Daily wage',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 386,'Import Employee Additional Deduction',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 387,'Import Employee Advance',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 388,'Import Employee TDS',113";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 389,'Import Employee LOP Days',113";
                        eTime_ExecuteNonQuery(objQuery);

                    }

                    // Twelve-ID guard for the 400 to 411 group, identical to the Access branch.
                    objQuery = "Select count(*) from Permissions where PermissionId in (400,401,402,403,404,405,406,407,408,409,410,411)";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 400,'OptionSettings',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 401,'ParallelDatabaseExport',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 402,'CustomizeStatusCodeSettings',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 403,'CustomHeaderText',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 404,'ImportEmployeeOverrideAttendance',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 405,'TriggerEmployeeManualSMS',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 406,'Designation',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 407,'HolidayGroup',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 408,'OverTimeRegister',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 409,'PendingApproval',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 410,'CreditEarnedLeave',0";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) select 411,'EmployeeTransferDetails',0"; 
                        eTime_ExecuteNonQuery(objQuery);
                    }
                    // The same nine mail columns as the Access branch, with varchar(50) in place
                    // of Text(50).
                    objQuery = "alter table DataCollectorService Add SendBirthdayMail int,SendBirthdayMailLastRun DateTime,BirthdayMailBCCclassification varchar(50),SendAnnivarsaryMail int,SendAnnivarsaryMailLastRun DateTime,AnnivarsaryMailBCCclassification varchar(50),SendProbationMail int,SendProbationMailLastRun DateTime,ProbationMailBCCclassification varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);


                    // IDENTITY(1,1) numbers rows from 1 in steps of 1. The \t sequences put tab
                    // characters inside the SQL text, which the server reads as whitespace. No
                    // primary key is declared on this table.
                    objQuery = "create table [dbo].[HRMS_DocumentTemplate]([DocumentTemplateId] [int] IDENTITY(1,1) NOT NULL,\t[DocumentTemplateName] [varchar](100) NULL,\t[DocumentTemplateType] [varchar](50) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Each row records an EmployeeId, a DocumentTemplateType of up to 200
                    // characters and the MailTriggerOn time.
                    objQuery = "create table [dbo].[HRMS_DocumentTemplateMailHistory](\t[DocumentTemplateMailHistoryId] [int] IDENTITY(1,1) NOT NULL,\tEmployeeId int,\t[DocumentTemplateType] [varchar](200) NULL,MailTriggerOn DateTime) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Runs after the CREATE, so the header column is added whether the table was
                    // just created or already existed. With the order reversed, a first run would
                    // alter a table that does not exist yet.
                    objQuery = "alter table HRMS_DocumentTemplate Add DocumentTemplateMailHeader varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // decimal(12,2) holds 12 digits with 2 after the point, so the largest value
                    // is 9999999999.99.
                    objQuery = "alter table PRoll_TDSExemption Add ExemptionSubCategory varchar(50),ExemptionSubCategoryMaxLimit decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table PRoll_MasterCompany Add IsValidateMonthEmployee int,IsValidateMonthManager int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table UsersFP Add EntryInsertedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table Employees Add LastDeleteCommandTriggerOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table EmployeesAudit Add LastDeleteCommandTriggerOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table MasterSettings Add LastESSLoginOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Stores per-cell layout for a report header: cell number and value, font
                    // size, merged columns, alignment, height, bold, italic, colours and font
                    // name. No primary key is declared.
                    objQuery = "create table [dbo].[PayrollCustomizeReport_Header](PayrollCustomizeReportId int IDENTITY(1,1) NOT NULL,CustomizePayrollReportId int,HeaderType varchar(100) NULL,CellNumber int,CellValue Varchar(50),CellFontSize int,CellMergeColumns int,CellTextAlign Varchar(50),CellHeight int,bold int,italic int,color varchar(50),background varchar(50),fontName varchar(50),hAlign varchar(50),vAlign varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table proll_MasterCompany Add IsCheckerMaker int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // varchar(3800) stays within SQL Server's 8000-byte limit for a sized varchar.
                    objQuery = "alter table Onboarding_CheckList Add EmployeeIds varchar(3800)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // UnitValue is decimal(4,2), so it holds at most 99.99, for example 0.50 or
                    // 1.00. Every column is NOT NULL, and the clustered primary key on
                    // EmployeeLOPReversalId orders rows by that identity.
                    objQuery = "create table [dbo].[EmployeeLOPReversalDetails]([EmployeeLOPReversalId] [int] IDENTITY(1,1) NOT NULL,[EmployeeId] [int] NOT NULL,\t[AttendanceDate] [datetime] NOT NULL,[PayrollMonth] [datetime] NOT NULL,[UnitValue] [decimal](4, 2) NOT NULL,[Status] [varchar](50) NOT NULL,[LastupdatedOn] [datetime] NOT NULL,\t[LastUpdatedBy] [varchar](50) NOT NULL, CONSTRAINT [PK_EmployeeLOPReversalDetails] PRIMARY KEY CLUSTERED (\t[EmployeeLOPReversalId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);





                    // Lists document names with a CategoryId. CandidateUploadDocument and
                    // EmployeeUploadDocument below each hold an UploadDocumentId column that
                    // allows NULL and has no foreign key constraint.
                    objQuery = "create table [dbo].[UploadDocument](\t[UploadDocumentId] [int] IDENTITY(1,1) NOT NULL,\t[UploadDocumentName] [varchar](50) NOT NULL,\t[CategoryId] [int] NOT NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table MasterSettings Add LastESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // varchar(max) lets UploadDocumentFile exceed the 8000-byte limit of a sized
                    // varchar, and the column cannot be NULL.
                    objQuery = "create table [dbo].[CandidateUploadDocument]([CandidateUploadDocumentId] [int] IDENTITY(1,1) NOT NULL,[CandidateId] [int] NOT NULL,[UploadDocumentId] [int] NULL,[UploadDocumentFile] [varchar](max) NOT NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Branch and AccountNumber are required, while AccountHolder, IFSC, PinCode
                    // and BankName allow NULL. The clustered primary key is on CandidateBankingId.
                    objQuery = "create table [dbo].[Candidatebanking]([CandidateBankingId] [int] IDENTITY(1,1) NOT NULL,[CandidateId] [int] NOT NULL,[Branch] [varchar](500) NOT NULL,\t[AccountNumber] [varchar](50) NOT NULL,\t[AccountHolder] [varchar](50) NULL,\t[IFSC] [varchar](50) NULL,\t[PinCode] [varchar](50) NULL,\t[BankName] [varchar](50) NULL, CONSTRAINT [PK_Candidatebanking] PRIMARY KEY CLUSTERED (\t[CandidateBankingId] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "create table [dbo].[EmployeeUploadDocument]([EmployeeUploadDocumentId] [int] IDENTITY(1,1) NOT NULL,[EmployeeId] [int] NOT NULL,[UploadDocumentId] [int] NULL,[UploadDocumentFile] [varchar](max) NOT NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Uses select 1 rather than count(*). When the CompanyPolicy row exists, the
                    // scalar is 1 and the insert is skipped. The insert runs only when
                    // eTime_ExecuteScalarInt yields 0.
                    objQuery = "select 1 from VisibleInvisibleOpESS where ScreenName='CompanyPolicy'";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        // Sets IsVisible and isVisibleMobile to 1 and uses 'CompanyPolicy' as the
                        // MobileMenuText.
                        objQuery = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) select 'CompanyPolicy',1,1,'CompanyPolicy'";
                        eTime_ExecuteNonQuery(objQuery);
                    }
                    // EmployeeIds is varchar(max) here, while the Onboarding_CheckList column of
                    // the same name is varchar(3800).
                    objQuery = "create table [dbo].[Onboarding_HelpdeskCategory](\t[HelpDeskCategoryId] [int] IDENTITY(1,1) NOT NULL,\t[HelpDeskCategoryName] [varchar](500) NULL,\t[EscalateAfterDays] [int] NULL,\t[HelpDeskReviewDepartmentId] [int] NULL,\t[HelpDeskRemarks] [varchar](500) NULL,\t[LastModifiedDate] [datetime] NULL,\t[LastModifiedBy] [varchar](500) NULL,\t[EscalationMailIds] [varchar](500) NULL,\t[EmployeeIds] [varchar](max) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "create table [dbo].[Onboarding_HelpdeskCategory](\t[HelpDeskCategoryId] [int] IDENTITY(1,1) NOT NULL,\t[HelpDeskCategoryName] [varchar](500) NULL,\t[EscalateAfterDays] [int] NULL,\t[HelpDeskReviewDepartmentId] [int] NULL,\t[HelpDeskRemarks] [varchar](500) NULL,\t[LastModifiedDate] [datetime] NULL,\t[LastModifiedBy] [varchar](500) NULL,\t[EscalationMailIds] [varchar](500) NULL,\t[EmployeeIds] [varchar](max) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Each activity row holds up to five attachment names in FileName1 through
                    // FileName5, alongside the ticket id, remarks and update time.
                    objQuery = "create table [dbo].[Onboarding_EmpHelpDeskTicketActivity](\t[EmpHelpDeskTicketActivityId] [int] IDENTITY(1,1) NOT NULL,\t[EmployeeIds] [varchar](500) NULL,\t[EmployeeHelpDeskTicketId] [int] NULL,\t[Remarks] [varchar](500) NULL,\t[UpdatedOn] [datetime] NULL,\t[FileName1] [varchar](500) NULL,\t[FileName2] [varchar](500) NULL,\t[FileName3] [varchar](500) NULL,\t[FileName4] [varchar](500) NULL,\t[FileName5] [varchar](500) NULL,\t[EmployeeId] [int] NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // A single settings table for the helpdesk, with AutoCloseAfterDays and
                    // EscalateTicket integers.
                    objQuery = "create table [dbo].[Onboarding_HelpdeskMasterSetting](\t[HelpdeskMasterSettingId] [int] IDENTITY(1,1) NOT NULL,\t[AutoCloseAfterDays] [int] NULL,\t[EscalateTicket] [int] NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Ticket rows link an EmployeeId to a HelpDeskCategoryId and carry a
                    // TicketStatus text. No constraint ties them to Onboarding_HelpdeskCategory.
                    objQuery = "create table [dbo].[Onboarding_EmployeeHelpDeskTicket](\t[EmployeeHelpDeskTicketId] [int] IDENTITY(1,1) NOT NULL,\t[EmployeeId] [int] NULL,\t[HelpDeskCategoryId] [int] NULL,\t[CreatedOn] [datetime] NULL,\t[TicketStatus] [varchar](500) NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // No primary key is declared here, unlike the Access version, though the
                    // identity column still numbers the rows.
                    objQuery = "create table [dbo].[DatabaseMessage]( DatabaseMessageId [int] IDENTITY(1,1) NOT NULL ,CreatedOn  DateTime,Message varchar(3800))";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Old and new values widen to varchar(3800) here, against Text(250) in Access.
                    objQuery = "create table dbo.proll_ProfileDetailsAudit(ProfileDetailsAuditId [int] IDENTITY(1,1) NOT NULL  ,EmployeeId int,OldValues varchar(3800),TableName varchar(50),NewValues varchar(3800),LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Runs after the CREATE, so the column also reaches a
                    // proll_ProfileDetailsAudit table that existed before this step.
                    objQuery= "alter table proll_ProfileDetailsAudit Add IsMarkAsRead int";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);
                  


                }

                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle is matched through ToLower, so 'Oracle' and 'ORACLE' both reach this
                    // branch, and a null DatabaseType would throw at that comparison. This branch
                    // uses upper-case names, ADD with parentheses, NUMBER(10,0) for int flags and
                    // DATE for timestamps.
                    objQuery = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table MASTERSETTINGS ADD (ISVALIDATEUIDNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table DEVICES ADD (DEVICESERIES VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // Reparents 113 and guards 371 as in the other branches. This branch inserts
                    // no rows in the 372 to 389 range.
                    objQuery = "update permissions set ParentId=105 where PermissionId=113";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);
                    objQuery = "Select count(*) from Permissions where PermissionId=371";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        objQuery = "Insert into Permissions(PermissionId,Permission,ParentId) values(371,'ChangeEmployeeSalarySheet',105)";
                        eTime_ExecuteNonQuery(objQuery);
                    }

                    // The Oracle form of the nine mail columns, using NUMBER(10,0), DATE and
                    // VARCHAR2(50).
                    objQuery = "alter table DATACOLLECTORSERVICE ADD (SENDBIRTHDAYMAIL NUMBER(10,0),SENDBIRTHDAYMAILLASTRUN DATE,BIRTHDAYMAILBCCCLASSIFICATION VARCHAR2(50),SENDANNIVARSARYMAIL NUMBER(10,0),SENDANNIVARSARYMAILLASTRUN DATE,ANNIVARSARYMAILBCCCLASSIFICATION VARCHAR2(50),SENDPROBATIONMAIL NUMBER(10,0),SENDPROBATIONMAILLASTRUN DATE,PROBATIONMAILBCCCLASSIFICATION VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table USERSFP ADD (ENTRYINSERTEDON DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table EMPLOYEES ADD (LASTDELETECOMMANDTRIGGERON DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table EMPLOYEESAUDIT ADD (LASTDELETECOMMANDTRIGGERON DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table MASTERSETTINGS ADD (LASTESSLOGINON DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    objQuery = "alter table MASTERSETTINGS ADD (LASTESSLOGIN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(objQuery);

                    // The Oracle guard also lists 412, and this group inserts thirteen rows ending
                    // with ClassifiedMaster. Neither the Access nor the SQL Server branch adds
                    // that ID.
                    objQuery = "Select count(*) from Permissions where PermissionId in (400,401,402,403,404,405,406,407,408,409,410,411,412)";
                    if (eTime_ExecuteScalarInt(objQuery) == 0)
                    {
                        // Uses VALUES instead of the SELECT-without-FROM form of the other
                        // branches, because Oracle requires a FROM clause on every SELECT.
                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (400,'OptionSettings',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (401,'ParallelDatabaseExport',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (402,'CustomizeStatusCodeSettings',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (403,'CustomHeaderText',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (404,'ImportEmployeeOverrideAttendance',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (405,'TriggerEmployeeManualSMS',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (406,'Designation',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (407,'HolidayGroup',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (408,'OverTimeRegister',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (409,'PendingApproval',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (410,'CreditEarnedLeave',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (411,'EmployeeTransferDetails',0)";
                        eTime_ExecuteNonQuery(objQuery);

                        objQuery = "Insert into permissions(PermissionId,Permission,ParentId) VALUES (412,'ClassifiedMaster',0)";
                        eTime_ExecuteNonQuery(objQuery);
                    }




                }
                // Runs for every DatabaseType once the 10.16 test has passed. If the value matched
                // none of the three branches, only the version changes. The statement has no
                // WHERE, so every MasterSettings row gets the new version.
                objQuery = "Update MasterSettings set Version='Smart Office Suite 10.17'";
                eTime_ExecuteNonQuery(objQuery);
                // Updates the caller's object through the ref parameter, so it agrees with the
                // stored value without another database read.
                objMasterDetail.Version = "Smart Office Suite 10.17";
            }
            // The empty string is returned both after an upgrade and when the version test did not
            // match.
            return "";

        }
    }
}
