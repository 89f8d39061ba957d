/*
 * Upgrades an existing database schema in two version steps, 10.3 to 10.4 and 10.4 to 10.5, and
 * records each new version in MasterSettings. Each step reads the version text in a MasterDetail
 * object and picks one of three SQL dialects from the shared DatabaseGlobal.DatabaseType setting.
 * It then runs its table and column changes one statement at a time, writes the new version to the
 * database, and stores it back into the same object through the ref parameter. Because the next
 * step checks that stored value, calling the 10.3 step before the 10.4 step moves a 10.3 database
 * to 10.5 in one pass; calling them in the other order moves it only one step.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data.OleDb;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;
using System.Resources;
using System.Web.Security;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Runs only when objMasterDetail.Version contains "Smart Office Suite 10.3"; for any other
        /// version it changes neither the database nor the object and returns "". The test is a
        /// substring match, so "Smart Office Suite 10.3 SP1" also qualifies. Version must not be
        /// null, because Contains is called on it directly.
        /// </summary>
        private string OfficueSuite103to104(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            // strQry is reused for every statement, and each assignment replaces the text that was
            // run before it.
            string strQry = string.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 10.3"))
            {
                // The "MS Access" and "SQL Server" checks are exact, case-sensitive comparisons,
                // while the Oracle check lowers the case first, so "ORACLE" or "Oracle" both
                // match. If DatabaseType matches none of the three, no schema statement runs, but
                // control still reaches the version update after the branches. If DatabaseType is
                // null, the first two checks are false and the ToLower call throws.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // In Access, AUTOINCREMENT Not Null Primary key gives a self-numbering key
                    // column, and Text(n) and ntext hold the values that the SQL Server branch
                    // keeps in varchar columns.
                    strQry = "create table PRoll_CustomizePayrollReport(CustomizePayrollReportId AUTOINCREMENT Not Null Primary key,CustomizeFormatName text(255) NULL,FieldName ntext NULL)";
                    // Each schema statement goes through eTime_ExecuteNonQueryWithTryCatch, while
                    // the closing version update uses eTime_ExecuteNonQuery. Apart from the ALTER
                    // on the newly created report table, no statement here depends on another one,
                    // so their order within the branch is free.
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table Employees Add NameAsPerAadhar Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table MasterSettings Add IsChekfromBeginDate int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table Companies Add MasterCompanyName Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table proll_MasterCompany Add IsCarryForwardLastYearSettings int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "create table PRoll_EmployeeITDeclarationChanges(EmployeeITDeclarationChangeId AUTOINCREMENT Not Null Primary key,EmployeeId int,LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "create table proll_EmployeeSalaryChangeAudit(EmployeeSalaryChangeAuditId AUTOINCREMENT Not Null Primary key,EmployeeId int,LastModifiedDate DateTime,PayrollMonth DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    // This ALTER targets the table created at the top of this branch, so it has to
                    // stay after that CREATE.
                    strQry = "alter table PRoll_CustomizePayrollReport Add FieldHaderName ntext";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // In Access and SQL Server, several columns in one ADD are written as a comma
                    // list without parentheses. The six encashment balances are float here and
                    // decimal(10,2) in the SQL Server branch.
                    strQry = "alter table PRoll_EmployeeFinalSettlementDetails Add LeaveType1EncashBalance float,LeaveType2EncashBalance float,LeaveType3EncashBalance float, LeaveType4EncashBalance float,LeaveType5EncashBalance float,LeaveType6EncashBalance float";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table PRoll_EmployeeFinalSettlementDetails Add EarningType1 Text(50),EarningType2 Text(50),EarningType3 Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table PRoll_EmployeeFinalSettlementDetails Add ShortFallAmount int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table PRoll_EmployeeFBPMonthly add FBPDeclaredAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table mastersettings add ischeckmanagerlogin int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table mastersettings add IsCheckerMaker int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");
                    
                    strQry = "alter table DataCollectorService add IsMakeSinglefile int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DataCollectorService add IsSetDirection int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DataCollectorService add IsValidateEmployeeCode int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DataCollectorService add MaxEmployeeCodeLength int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");
                    
                    strQry = "alter table datacollectorservice add NotifiedEmailIds Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");
                    
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // The SQL Server tables are created in the dbo schema with IDENTITY(1,1),
                    // which numbers rows from 1 upward in steps of 1. Unlike the Access versions,
                    // no primary key is declared.
                    strQry = "create table dbo.PRoll_CustomizePayrollReport(CustomizePayrollReportId int IDENTITY(1,1),CustomizeFormatName varchar(255) NULL,FieldName varchar(3800) NULL )";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table Employees Add NameAsPerAadhar varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table Companies Add MasterCompanyName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table proll_MasterCompany Add IsCarryForwardLastYearSettings int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // Same dbo and IDENTITY(1,1) layout as the report table above, holding an
                    // employee id and a change time.
                    strQry = "create table dbo.PRoll_EmployeeITDeclarationChanges(EmployeeITDeclarationChangeId  int IDENTITY(1,1),EmployeeId int,LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "create table dbo.proll_EmployeeSalaryChangeAudit(EmployeeSalaryChangeAuditId int IDENTITY(1,1),EmployeeId int,LastModifiedDate DateTime,PayrollMonth DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_EmployeeFinalSettlementDetails Add EarningType1 varchar(50),EarningType2 varchar(50),EarningType3 varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table MasterSettings Add IsChekfromBeginDate int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // Depends on the CREATE of PRoll_CustomizePayrollReport earlier in this
                    // branch, so it must run after it. varchar(3800) matches the FieldName column.
                    strQry = "alter table PRoll_CustomizePayrollReport Add FieldHaderName varchar(3800)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // decimal(10,2) keeps ten digits in all, two of them after the point, so the
                    // widest value it can hold is 99999999.99.
                    strQry = "alter table PRoll_EmployeeFinalSettlementDetails Add LeaveType1EncashBalance decimal(10,2),LeaveType2EncashBalance decimal(10,2),LeaveType3EncashBalance decimal(10,2), LeaveType4EncashBalance decimal(10,2),LeaveType5EncashBalance decimal(10,2),LeaveType6EncashBalance decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table PRoll_EmployeeFinalSettlementDetails Add ShortFallAmount int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // decimal(12,2) allows ten digits before the point, up to 9999999999.99.
                    strQry = "alter table PRoll_EmployeeFBPMonthly add FBPDeclaredAmount decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table mastersettings add ischeckmanagerlogin int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table mastersettings add IsCheckerMaker int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DataCollectorService add IsMakeSinglefile int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");


                    strQry = "alter table DataCollectorService add IsSetDirection int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // In this step DaysBeforeExportFile is added for SQL Server and Oracle only;
                    // the Access branch adds it in the 10.4 to 10.5 step.
                    strQry = "alter table DataCollectorService add DaysBeforeExportFile int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DataCollectorService add IsValidateEmployeeCode int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DataCollectorService add MaxEmployeeCodeLength int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table datacollectorservice add NotifiedEmailIds varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // The Oracle statements write table and column names in upper case, which
                    // matches how Oracle folds unquoted identifiers, and they wrap the added
                    // columns in parentheses. NUMBER(10,0) is used where the other dialects use
                    // int, and VARCHAR2 where they use varchar or Text.
                    strQry = "alter table SENDATTENDANCELOGSMAIL ADD (ATTDATEFORMAT VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table COMPANIES ADD (MASTERCOMPANYNAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table MASTERSETTINGS ADD (ISCHEKFROMBEGINDATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");


                    strQry = "alter table MASTERSETTINGS ADD (ISCHECKMANAGERLOGIN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DATACOLLECTORSERVICE ADD (ISMAKESINGLEFILE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DATACOLLECTORSERVICE ADD (ISSETDIRECTION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DATACOLLECTORSERVICE ADD (DAYSBEFOREEXPORTFILE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DATACOLLECTORSERVICE ADD (ISVALIDATEEMPLOYEECODE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DATACOLLECTORSERVICE ADD (MAXEMPLOYEECODELENGTH NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DATACOLLECTORSERVICE ADD (NOTIFIEDEMAILIDS VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table Locations Add LocationLattitude Text(50),LocationLongitude Text(50),Radius int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // Each of the three Locations columns is added by its own statement here,
                    // while the 10.4 to 10.5 Oracle branch adds the latitude and longitude pair
                    // together.
                    strQry = "alter table LOCATIONS ADD (LOCATIONLATTITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table LOCATIONS ADD (LOCATIONLONGITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table LOCATIONS ADD (RADIUS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                }

                // The UPDATE has no WHERE clause, so every MasterSettings row gets the new version
                // text. It runs after all of the branch's schema statements, so the stored version
                // moves forward only once the branch has finished.
                strQry = "Update MasterSettings set Version='Smart Office Suite 10.4'";
                eTime_ExecuteNonQuery(strQry, "");

                // Setting the ref object here lets the 10.4 step's Contains check see "Smart
                // Office Suite 10.4" without reading MasterSettings again.
                objMasterDetail.Version = "Smart Office Suite 10.4";

            }

            // The result is "" whether or not an upgrade took place, so a caller cannot use it to
            // tell the two cases apart.
            return "";

        }

        /// <summary>
        /// Has the same shape as the 10.3 step, but runs only when objMasterDetail.Version contains
        /// "Smart Office Suite 10.4", including a value the previous step has just stored in the
        /// object. It adds attendance import columns, password policy settings and history, a
        /// multi-master device table, payroll columns, employee synchronization settings and
        /// permission 202. It then writes "Smart Office Suite 10.5" to MasterSettings and to the
        /// object.
        /// </summary>
        private string OfficueSuite104to105(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strQry = string.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 10.4"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // One ALTER adds five attendance columns at once. LastModifiedDate is DateTime
                    // in Access and SQL Server and DATE in the Oracle branch.
                    strQry = "alter table PreserveEmployeeAttendance add ExcelShiftCode Text(50),ExcelInTime Text(50),ExcelOutTime Text(50),ExcelStatusCode Text(50),LastModifiedDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table mastersettings add IsValidateUIDNo int,IsValidatePANNo int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // Each history row holds an employee id, the old and new password values as
                    // Text(50), and the time of the change.
                    strQry = "create table PasswordChangedHistory(PasswordChangedHistoryID AUTOINCREMENT Not Null Primary key,EmployeeId int,OldPassword Text(50),NewPassword Text(50),LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");
                    
                    // MultiMaster has an autonumbered key and a single MasterDeviceId column. The
                    // mastersettings.MultiMaster column added further down sits next to it.
                    strQry = "create table MultiMaster(MultiMasterID AUTOINCREMENT Not Null Primary key,MasterDeviceId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    // Two policy columns are added in one statement. Both are int, as the other
                    // MasterSettings settings in these steps are.
                    strQry = "alter table MasterSettings Add IsStrongPasswordPolicy int,PasswordAge int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table Devices Add ServerURL Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table SalaryHeads Add IsShowInTotalDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // Three amounts are added as float and PTGroupRateId as int. In SQL Server the
                    // amounts are decimal(10,0) instead.
                    strQry = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions add EPF_EPS_DiffContri float,EmprPFContri float,GrossSalaryChallan float,PTGroupRateId int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table proll_employeetdsexemption add DeductibleAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table Employees Add HusbandName Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialDays float";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");
                    
                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add ResPersonName Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add ResPersonFatherName Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add ResPersonDesignation Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add Place Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialDays float";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");
                    
                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table mastersettings add MultiMaster int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table DeviceOperationLogs Add SLogDescription text(200),UserId text(50),EnrollUserId Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table DataCollectorService add DaysBeforeExportFile int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table canteenmenu Add WorkCode int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    // FormulaId plus a FromMonth and ToMonth pair of DateTime columns are added to
                    // the additional deductions table in one statement.
                    strQry = "alter table PRoll_EmployeeAdditionalDeductions Add FormulaId int,FromMonth DateTime,ToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    // Permission 202 is inserted only when counting rows with that id returns 0,
                    // so running this step on a database that already has it adds no second row.
                    // The new row is placed under ParentId 0.
                    strQry = "Select count(*) from Permissions where PermissionId=202";
                    if (eTime_ExecuteScalarInt(strQry, "") == 0)
                    {
                        strQry = "Insert into Permissions(PermissionId,Permission,ParentId) values(202,'Earned CompOff',0)";
                        eTime_ExecuteNonQuery(strQry, "");
                    }
                    


                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Same five attendance columns as the Access branch, with varchar(50) in place
                    // of Text(50).
                    strQry = "alter table PreserveEmployeeAttendance add ExcelShiftCode varchar(50),ExcelInTime varchar(50),ExcelOutTime varchar(50),ExcelStatusCode varchar(50),LastModifiedDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table mastersettings add IsValidateUIDNo int,IsValidatePANNo int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // Created in dbo with IDENTITY(1,1) keys, like the tables of the 10.3 step,
                    // and again without a declared primary key.
                    strQry = "create table dbo.PasswordChangedHistory(PasswordChangedHistoryID int  identity(1,1),EmployeeId int,OldPassword varchar(50),NewPassword varchar(50),LastModifiedDate DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");
                    
                    strQry = "create table dbo.MultiMaster(MultiMasterID int  identity(1,1),MasterDeviceId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table MasterSettings Add IsStrongPasswordPolicy int,PasswordAge int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table Devices Add ServerURL varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DataCollectorService add DaysBeforeExportFile int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table SalaryHeads Add IsShowInTotalDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // decimal(10,0) keeps no digits after the point, so an amount such as 1234.56
                    // cannot be stored exactly in these three columns; the Access branch uses
                    // float for them.
                    strQry = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions add EPF_EPS_DiffContri decimal(10,0),EmprPFContri decimal(10,0),GrossSalaryChallan decimal(10,0),PTGroupRateId int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // decimal(12,2) matches the width used for FBPDeclaredAmount in the 10.3 step.
                    strQry = "alter table proll_employeetdsexemption add DeductibleAmount decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table Employees Add HusbandName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialDays Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");
                    
                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add ResPersonName varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add ResPersonFatherName varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add ResPersonDesignation varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_MasterCompany Add Place varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialDays Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");
                    
                    strQry = "alter table PRoll_EmployeeArrear Add ArrearPartialMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table mastersettings add MultiMaster int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");



                    strQry = "alter table canteenmenu Add WorkCode int";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table PRoll_EmployeeAdditionalDeductions Add FormulaId int,FromMonth DateTime,ToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");



                    // The CREATE and its seed row share one try block whose empty catch stops any
                    // exception either statement throws. If the CREATE throws, for example because
                    // the table already exists, the INSERT is skipped as well. So the single row
                    // with IsEmployeeSyncEnabled = 0 is added only when the table is newly
                    // created, and these two calls, which use eTime_ExecuteNonQuery directly, do
                    // not end the method.
                    try
                    {
                        // The table keeps one settings row: connection details for another
                        // database, plus the names of the tables and columns there that employee,
                        // company, department and location data are mapped from.
                        strQry = "create table dbo.EmployeeSynchronization(IsEmployeeSyncEnabled int,ServerType varchar(50),DatabaseServer varchar(1000),DatabaseName varchar(500),AuthenTicationType varchar(50),SQLUserName varchar(50),SQLPassword varchar(50),ServiceName varchar(50),Port varchar(10),MappedEmployeeTableName varchar(50),MappedEmployeeCode varchar(50),MappedEmployeeName varchar(50),MappedCompanyCode varchar(50),MappedDeptCode varchar(50),MappedLocation varchar(50),MappedDOJ varchar(50),MappedDOR varchar(50),MappedCompanyTableName varchar(50),MappedCompanyCompanyId varchar(50),MappedCompanyCompanyCode varchar(50),MappedDepartmentTableName varchar(50),MappedDepartmentDeptId varchar(50),MappedDepartmentDeptCode varchar(50),MappedLocationTableName varchar(50),MappedLocationLocationId varchar(50),MappedLocationLocation varchar(50))";
                        eTime_ExecuteNonQuery(strQry, "");

                        // Only IsEmployeeSyncEnabled is given a value, so every other column of
                        // the seed row is left NULL.
                        strQry = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(strQry, "");
                    }
                    catch { }


                    // Adds the on/off flag, the schedule text and the time of the last run for
                    // employee synchronization on DataCollectorService.
                    strQry = "alter table DataCollectorService  ADD IsEmployeeSync int,EmployeeSyncScheduleAt varchar(50),EmployeeSyncLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table DeviceOperationLogs Add SLogDescription varchar(200),UserId varchar(50),EnrollUserId varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    // Same guard as in the Access branch: count first, and insert permission 202
                    // only when the count is 0.
                    strQry = "Select count(*) from Permissions where PermissionId=202";
                    if (eTime_ExecuteScalarInt(strQry, "") == 0)
                    {
                        strQry = "Insert into Permissions(PermissionId,Permission,ParentId) values(202,'Earned CompOff',0)";
                        eTime_ExecuteNonQuery(strQry, "");
                    }

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle spells LastModifiedDate as LASTMODIFIEDDATE of type DATE and adds all
                    // five columns inside one parenthesized list.
                    strQry = "alter table PRESERVEEMPLOYEEATTENDANCE ADD (EXCELSHIFTCODE VARCHAR2(50),EXCELINTIME VARCHAR2(50),EXCELOUTTIME VARCHAR2(50),EXCELSTATUSCODE VARCHAR2(50),LASTMODIFIEDDATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table MASTERSETTINGS ADD (ISVALIDATEUIDNO NUMBER(10,0),ISVALIDATEPANNO NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    // The Oracle versions of PasswordChangedHistory and MultiMaster have no id
                    // column, unlike the AUTOINCREMENT and IDENTITY keys in the other two
                    // branches.
                    strQry = "create table PASSWORDCHANGEDHISTORY(EMPLOYEEID NUMBER(10,0),OLDPASSWORD VARCHAR2(50),NEWPASSWORD VARCHAR2(50),LASTMODIFIEDDATE DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");


                    strQry = "create table MULTIMASTER(MASTERDEVICEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table MASTERSETTINGS ADD (ISSTRONGPASSWORDPOLICY NUMBER(10,0),PASSWORDAGE  NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DEVICES ADD (SERVERURL VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table DEVICEOPERATIONLOGS ADD (SLOGDESCRIPTION VARCHAR2(200),USERID VARCHAR2(50),ENROLLUSERID VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry, "");

                    strQry = "alter table MASTERSETTINGS ADD (MULTIMASTER NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    // Radius is added on its own, and latitude and longitude together in the next
                    // statement, each as an Oracle column definition.
                    strQry = "alter table LOCATIONS ADD (RADIUS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table LOCATIONS ADD (LOCATIONLATTITUDE VARCHAR2(50),LOCATIONLONGITUDE VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    strQry = "alter table CANTEENMENU ADD (WORKCODE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");



                    // Same create-then-seed pattern as the SQL Server branch. If the CREATE
                    // throws, the INSERT is skipped and the empty catch stops the exception.
                    try
                    {
                        strQry = "create table EMPLOYEESYNCHRONIZATION(ISEMPLOYEESYNCENABLED NUMBER(10,0),SERVERTYPE VARCHAR2(50),DATABASESERVER VARCHAR2(1000),DATABASENAME VARCHAR2(500),AUTHENTICATIONTYPE VARCHAR2(50),SQLUSERNAME VARCHAR2(50),SQLPASSWORD VARCHAR2(50),SERVICENAME VARCHAR2(50),PORT VARCHAR2(10),MAPPEDEMPLOYEETABLENAME VARCHAR2(50),MAPPEDEMPLOYEECODE VARCHAR2(50),MAPPEDEMPLOYEENAME VARCHAR2(50),MAPPEDCOMPANYCODE VARCHAR2(50),MAPPEDDEPTCODE VARCHAR2(50),MAPPEDLOCATION VARCHAR2(50),MAPPEDDOJ VARCHAR2(50),MAPPEDDOR VARCHAR2(50),MAPPEDCOMPANYTABLENAME VARCHAR2(50),MAPPEDCOMPANYCOMPANYID VARCHAR2(50),MAPPEDCOMPANYCOMPANYCODE VARCHAR2(50),MAPPEDDEPARTMENTTABLENAME VARCHAR2(50),MAPPEDDEPARTMENTDEPTID VARCHAR2(50),MAPPEDDEPARTMENTDEPTCODE VARCHAR2(50),MAPPEDLOCATIONTABLENAME VARCHAR2(50),MAPPEDLOCATIONLOCATIONID VARCHAR2(50),MAPPEDLOCATIONLOCATION VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strQry, "");

                        // The INSERT names the table in mixed case. Oracle folds unquoted
                        // identifiers to upper case, so this reaches the EMPLOYEESYNCHRONIZATION
                        // table created just above.
                        strQry = "INSERT INTO EmployeeSynchronization(IsEmployeeSyncEnabled) VALUES (0)";
                        eTime_ExecuteNonQuery(strQry, "");
                    }
                    catch { }

                    

                    // This ADD uses parentheses, like the other Oracle statements in this
                    // method.
                    strQry = "alter table DATACOLLECTORSERVICE  ADD (ISEMPLOYEESYNC NUMBER(10,0),EMPLOYEESYNCSCHEDULEAT VARCHAR2(50),EMPLOYEESYNCLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strQry , "");

                    // Same count-then-insert guard for permission 202 as in the other two
                    // branches.
                    strQry = "Select count(*) from Permissions where PermissionId=202";
                    if (eTime_ExecuteScalarInt(strQry, "") == 0)
                    {
                        strQry = "Insert into Permissions(PermissionId,Permission,ParentId) values(202,'Earned CompOff',0)";
                        eTime_ExecuteNonQuery(strQry, "");
                    }

                }

                // Like the 10.4 update, this has no WHERE clause and sets every MasterSettings
                // row. It runs only after the selected branch has finished.
                strQry = "Update MasterSettings set Version='Smart Office Suite 10.5'";
                eTime_ExecuteNonQuery(strQry, "");

                // Once the object holds 10.5, calling this step again with it matches nothing and
                // returns "" without changes.
                objMasterDetail.Version = "Smart Office Suite 10.5";
            }



            // Returns "" whether or not the 10.4 condition matched.
            return "";

        }
    }
}
