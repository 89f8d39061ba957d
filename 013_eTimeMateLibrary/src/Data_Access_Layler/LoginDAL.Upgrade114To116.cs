/*
 * Upgrades a database's schema and stored version from Smart Office Suite 10.14 to 10.15, and from
 * 10.15 to 10.16, as two private steps of the partial LoginDAL class. Each step acts only when the
 * version in the passed MasterDetail contains its starting version string. The first step then
 * runs SQL for the dialect named by the inherited DatabaseType, and both steps write the new
 * version to MasterSettings and into the MasterDetail through its ref parameter. Because the first
 * step leaves the object at 10.15, calling the two in order takes a 10.14 database to 10.16 in one
 * pass. Schema statements go through eTime_ExecuteNonQueryWithTryCatch with no result checked,
 * while the version writes use eTime_ExecuteNonQuery.
 */
using eTimeMate_Library.ClassObj;
using System;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Applies the 10.14 to 10.15 changes when the in-memory version says 10.14 and otherwise
        /// does nothing; it returns an empty string on both paths.
        /// </summary>
        private string OfficueSuite114to115(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string SQLQuery = string.Empty;
            
            // The match is a substring test on the version text, so any surrounding text in
            // Version still matches.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.14"))
            {
                // DatabaseType is compared exactly for "MS Access" and "SQL Server" but
                // case-insensitively for Oracle; any other value skips all schema work yet still
                // gets the version bump below.
                if (DatabaseType == "MS Access")
                {

                    // Both temperature columns are dropped and then added again, so whatever they
                    // held or whatever type they had, they end up as float and int with no data.
                    SQLQuery = "alter table DeviceLogs drop column Temperature";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table DeviceLogs drop column TemperatureState";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    // Access DDL can add two columns in one ALTER, which is why the columns are
                    // re-added together after two separate drops.
                    SQLQuery = "alter table DeviceLogs add Temperature float, TemperatureState int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    // Access syntax: AUTOINCREMENT gives the key column its own counter and
                    // text(n) caps the length, unlike the varchar and IDENTITY forms in the SQL
                    // Server branch.
                    SQLQuery = "create table PRoll_PayrollMonthLockUnlock(PayrollMonthLockUnlockId AUTOINCREMENT Not Null Primary key ,PayrollMonth DateTime,"
                                 + "ModifiedDateTime DateTime,ActivityName text(50),ModifiedBy text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "create table PRoll_ImportExcelLogs(ImportExcelLogId AUTOINCREMENT Not Null Primary key ,PayrollMonth DateTime,"
                                + "ModifiedDateTime DateTime,ExcelFormatName text(50),ModifiedBy text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    // The three log tables share PayrollMonth, ModifiedDateTime and ModifiedBy;
                    // here every text column of PRoll_PayrollProcessLogs is 250 long, whereas the
                    // SQL Server table uses 800 and 50.
                    SQLQuery = "create table PRoll_PayrollProcessLogs(PayrollProcessLogId AUTOINCREMENT Not Null Primary key ,EmployeeCode Text(250),"
                                + "EmployeeName Text(250),FilterLocation text(250),FilterBranch text(250),FilterDepartment text(250),PayrollMonth DateTime,"
                                + "ModifiedDateTime DateTime,ModifiedBy text(250))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table ParallelDatabaseExportDetails ADD LogTimeMappedField text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    // The same column goes onto Employees and onto Employeesaudit, so both tables
                    // carry HelpDeskReviewDepartmentId after this step.
                    SQLQuery = "alter table Employees add HelpDeskReviewDepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table Employeesaudit add HelpDeskReviewDepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    

                }
                else if (DatabaseType == "SQL Server")
                {
                    // Each onboarding table is dropped and recreated only when its row count is 0,
                    // so the new layout replaces the old one without discarding any stored rows.
                    SQLQuery = "Select count(*) from Onboarding_CandidateExperience";
                    if (eTime_ExecuteScalarIntWithTryCatch(SQLQuery, "") == 0)
                    {
                        SQLQuery = "drop table Onboarding_CandidateExperience";
                        eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                        // IDENTITY(1,1) numbers CandidateExperienceId from 1 in steps of 1; the
                        // column names are kept exactly as written here, and code that reads the
                        // table uses the same spelling.
                        SQLQuery = "create table [dbo].[Onboarding_CandidateExperience]("
                                + "[CandidateExperienceId] [int] IDENTITY(1,1) NOT NULL,"
                                + "[CandidateId] [int] NULL,"
                                + "[ComapanyName] [varchar](200) NULL,"
                                + "[FromDate] [datetime] NULL,"
                                + "[ToDate] [datetime] NULL,"
                                + "[WorkRole] [varchar](200) NULL,"
                                + "[CompanyAddress] [varchar](200) NULL,"
                                + "[Country] [varchar](200) NULL,"
                                + "[State] [varchar](200) NULL,"
                                + "[City] [varchar](200) NULL,"
                                + "[FileName] [varchar](max) NULL)";
                        eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    }
                    SQLQuery = "Select count(*) from Onboarding_CandidateEducation";
                    if (eTime_ExecuteScalarIntWithTryCatch(SQLQuery, "") == 0)
                    {
                        SQLQuery = "drop table Onboarding_CandidateEducation";
                        eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                        SQLQuery = "create table [dbo].[Onboarding_CandidateEducation]("
                                + "[CandidateEducationId] [int] IDENTITY(1,1) NOT NULL,"
                                + "[CandidateId] [int] NULL,"
                                + "[InstituteName] [varchar](200) NULL,"
                                + "[StartDate] [datetime] NULL,"
                                + "[EndDate] [datetime] NULL,"
                                + "[UniversityName] [varchar](200) NULL,"
                                + "[LevelOfStudey] [varchar](200) NULL,"
                                + "[FieldOfStudy] [varchar](200) NULL,"
                                + "[Activities] [varchar](200) NULL,"
                                + "[FileName] [varchar](max) NULL)";
                        eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    }
                    // Onboarding_Candidate gets the same empty-only rebuild as the two child
                    // tables above.
                    SQLQuery = "Select count(*) from Onboarding_Candidate";
                    if (eTime_ExecuteScalarIntWithTryCatch(SQLQuery, "") == 0)
                    {
                        SQLQuery = "drop table Onboarding_Candidate";
                        eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                        SQLQuery = "create table [dbo].[Onboarding_Candidate]("
                                + "[CandidateId] [int] IDENTITY(1,1) NOT NULL,"
                                + "[EmailID] [varchar](200) NULL,"
                                + "[Firstname] [varchar](200) NULL,"
                                + "[LastName] [varchar](200) NULL,"
                                + "[Mobile] [varchar](200) NULL,"
                                + "[PANCardNumber] [varchar](200) NULL,"
                                + "[OfficialEmail] [varchar](200) NULL,"
                                + "[Aadhaarcardnumber] [varchar](200) NULL,"
                                + "[PhotoUrl] [varchar](200) NULL,"
                                + "[DOJ] [datetime] NULL,"
                                + "[Password] [varchar](100) NULL,"
                                + "[Gender] [varchar](100) NULL,"
                                + "[CategoryId] [int] NULL,"
                                + "[DesignationId] [int] NULL,"
                                + "[TeamId] [int] NULL,"
                                + "[IsAddress] [varchar](100) NULL,"
                                + "[IsProfessional] [varchar](100) NULL,"
                                + "[IsEducation] [varchar](100) NULL,"
                                + "[IsExperience] [varchar](100) NULL,"
                                + "[IsDTR] [varchar](100) NULL,"
                                + "[IsDTA] [varchar](100) NULL,"
                                + "[DTAFile] [varchar](max) NULL,"
                                + "[DTRFile] [varchar](max) NULL,"
                                + "[CandidateCode] [varchar](100) NULL,"
                                + "[DeviceCode] [varchar](100) NULL,"
                                + "[DepartmentId] [int] NULL,"
                                + "[CompanyId] [int] NULL,"
                                + "[EmploymentTypeId] [int] NULL,"
                                + "[GradeId] [int] NULL,"
                                + "[LocationId] [int] NULL,"
                                + "[ExitPolicyId] [int] NULL,"
                                + "[LoginName] [varchar](100) NULL,"
                                + "[IsConverted] [int] NULL)";
                        eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    }
                    // This and the next two tables are created with no existence or row-count
                    // check.
                    SQLQuery = "alter table MasterSettings Add OnBoardingTemplate varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    SQLQuery = "create table [dbo].[Onboarding_DocumentUpload]("
                                + "[DocumentUploadId] [int] IDENTITY(1,1) NOT NULL,"
                                + "[CandidateId] [int] NULL,"
                                + "[Title] [varchar](200) NULL,"
                                + "[Document] [varchar](max) NULL,"
                                + "[DocType] [varchar](200) NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    SQLQuery = "create table [dbo].[PRoll__EmployeeDocumentToAccept]("
                                + "[EmployeeDocumentToAcceptId] [int] IDENTITY(1,1) NOT NULL,"
                                + "[EmployeeId] [int] NULL,"
                                + "[UploadFileName] [varchar](200) NULL)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    // SQL Server versions of the three payroll log tables, using IDENTITY(1,1)
                    // counters and varchar in place of the Access AUTOINCREMENT and text(n).
                    SQLQuery = "create table dbo.PRoll_PayrollMonthLockUnlock(PayrollMonthLockUnlockId  int IDENTITY(1,1) ,PayrollMonth DateTime,"
                                 + "ModifiedDateTime DateTime,ActivityName varchar(50),ModifiedBy varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "create table dbo.PRoll_ImportExcelLogs(ImportExcelLogId int IDENTITY(1,1) ,PayrollMonth DateTime,"
                                + "ModifiedDateTime DateTime,ExcelFormatName varchar(50),ModifiedBy varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "create table dbo.PRoll_PayrollProcessLogs(PayrollProcessLogId int IDENTITY(1,1) ,EmployeeCode varchar(800),"
                                + "EmployeeName varchar(800),FilterLocation varchar(800),FilterBranch varchar(800),FilterDepartment varchar(800),"
                                + "PayrollMonth DateTime,ModifiedDateTime DateTime,ModifiedBy varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    // Same drop-and-re-add of the temperature columns as in the Access branch, so
                    // the values already in DeviceLogs are discarded.
                    SQLQuery = "alter table DeviceLogs drop column Temperature";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table DeviceLogs drop column TemperatureState";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table DeviceLogs add Temperature float, TemperatureState int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    // The "M_yyyy" format gives the month with no leading zero, then an underscore
                    // and the four-digit year, so only the log table named for the current month
                    // is touched here.
                    string TableName = "DeviceLogs_" + System.DateTime.Now.ToString("M_yyyy");
                    // ALTER COLUMN changes the column type in place and keeps existing values,
                    // unlike the drop-and-add used on DeviceLogs.
                    SQLQuery = "alter table " + TableName + " ALTER COLUMN TemperatureState int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    SQLQuery = "alter table " + TableName + " ALTER COLUMN Temperature float";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table ParallelDatabaseExportDetails ADD LogTimeMappedField varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table Employees add HelpDeskReviewDepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table Employeesaudit add HelpDeskReviewDepartmentId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                    // Clears AttDirection in the table DeviceLogs_10_2020 for every device whose
                    // DeviceDirection is 'Alternate In\Out Device'; the C# "\\" puts a single
                    // backslash into the SQL literal.
                    SQLQuery = "Update DeviceLogs_10_2020 Set AttDirection='' where DeviceId in "
                                + "(select DeviceId from Devices where DeviceDirection='Alternate In\\Out Device')";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle names are upper case, and NUMBER(10,0) is used for the integer
                    // columns.
                    SQLQuery = "alter table DEVICELOGS DROP COLUMN TEMPERATURE";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table DEVICELOGS DROP COLUMN TEMPERATURESTATE";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    // Oracle adds several columns at once with a parenthesised list after ADD.
                    SQLQuery = "alter table DEVICELOGS ADD (TEMPERATURE FLOAT, TEMPERATURESTATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table EMPLOYEES ADD (HELPDESKREVIEWDEPARTMENTID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");

                    SQLQuery = "alter table EMPLOYEESAUDIT ADD (HELPDESKREVIEWDEPARTMENTID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLQuery, "");
                }
                // Runs after whichever branch was taken, including unknown DatabaseType values;
                // with no WHERE clause it sets Version on every MasterSettings row.
                SQLQuery = "Update MasterSettings set Version='Smart Office Suite 10.15'";
                eTime_ExecuteNonQuery(SQLQuery, "");

                // Updating the ref object lets OfficueSuite115to116 on the same object see 10.15
                // and run straight after this step.
                objMasterDetail.Version = "Smart Office Suite 10.15";
                return "";
            }
            // Reached when the version does not contain 10.14, leaving the database and the object
            // unchanged.
            return "";
        }

        /// <summary>
        /// Moves a database at 10.15 to 10.16. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite115to116(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Same substring gate as the previous step, keyed on 10.15; any other version skips
            // this step.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.15"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 10.16'";
                // Uses the plain eTime_ExecuteNonQuery, as the 10.15 version write does, not the
                // try-catch helper used for schema statements.
                eTime_ExecuteNonQuery(strSql, "");
                // Keeps the in-memory version in step with MasterSettings so any later step that
                // checks for 10.16 sees it.
                objMasterDetail.Version = "Smart Office Suite 10.16";
            }
            // The same empty string comes back whether or not the upgrade ran.
            return "";
        }
    }
}
