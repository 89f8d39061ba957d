/*
 * Advances a database schema one release step at a time, from the 20.52 version marker up to
 * 20.57, as part of the partial LoginDAL class. Each of the five methods checks whether
 * objMasterDetail.Version contains its starting marker. It then picks a statement list by
 * eTimeMate.DatabaseGlobal.DatabaseType (MS Access, SQL Server or Oracle) and sends each statement
 * through eTime_ExecuteNonQueryWithTryCatch. Finally it writes the next marker both to
 * MasterSettings and to objMasterDetail.Version. Because the object is passed by ref and its
 * Version is changed in place, calling the methods in ascending order moves a 20.52 database all
 * the way to 20.57 in one pass, while a method whose starting marker is absent does nothing. Every
 * method returns an empty string.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Linq;
using System.Security.Cryptography;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Moves a database marked 20.52 to 20.53: adds payroll, license, export-mapping and
        /// face-punch columns and adjusts two slab boundaries in PRoll_PTGroupRate. Version must be
        /// non-null, since Contains is called on it; any other marker leaves both the database and
        /// objMasterDetail untouched.
        /// </summary>
        private string OfficueSuite2052to2053(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;
            // Contains rather than equality, so a stored version with extra text around the 20.52
            // marker still matches.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.52"))
            {
                // The branch is chosen by exact string comparison for MS Access and SQL Server and
                // by a lower-cased comparison for Oracle. A DatabaseType matching none of them
                // runs no schema step but still reaches the version stamp below.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access DDL uses Text(n) for strings and int for flags, while the SQL Server
                    // branch uses varchar/nvarchar and the Oracle branch uses VARCHAR2 and
                    // NUMBER(10,0).
                    sql = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table  SmartProductType add IsEnterpriseLicense int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table  ParallelAttExportDetails add EmployeeLocationMappedField Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table  ParallelAttExportDetails add EmployeeLocationMappedField Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Boundary shift for one PT group: a row whose MaxiumSlab was 25000 becomes
                    // 24999, and the next statement turns a MiniumSlab of 25001 into 25000. Each
                    // WHERE clause matches only the old value, so running the pair again changes
                    // nothing.
                    sql = "update PRoll_PTGroupRate set MaxiumSlab=24999  where PTGroupId=11 and EffectiveFrom>='2023-04-01' and MaxiumSlab=25000";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "update PRoll_PTGroupRate set MiniumSlab=25000  where PTGroupId=11 and EffectiveFrom>='2023-04-01' and MiniumSlab=25001";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Face-punch support: a switch in MasterSettings plus per-employee face and
                    // liveness flags on Employees.
                    sql = "alter table MasterSettings Add IsFacePunhEnable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Employees add IsEmpFaceAvailable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Employees add IsLivenessdetected int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // EmployeesAudit gets the same two flags as Employees, in one statement, so
                    // the audit copy keeps the employee columns.
                    sql = "alter table EmployeesAudit add IsLivenessdetected int , IsEmpFaceAvailable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    sql = "alter table mastersettings add IsInviteViaMail  int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Widens each of the nine MultiShiftNPunchRecords columns to nvarchar(3000),
                    // one statement per column.
                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift1PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift2PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift3PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift4PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift5PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift6PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift7PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift8PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MultiShiftAttendanceLogs alter column MultiShift9PunchRecords nvarchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // SQL Server also gets a per-employee IsFacePunchApplicable flag, which the
                    // Access branch does not add.
                    sql = "alter table Employees add IsEmpFaceAvailable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Employees add IsLivenessdetected int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table mastersettings add IsFacePunhEnable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Employees add IsFacePunchApplicable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Two columns in one ALTER. On SQL Server the statement is applied as a whole,
                    // so if either column already exists, neither is added by it.
                    sql = "alter table MasterSettings Add IsLiteAttendance int,IsLitePayroll int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings Add IsFacePunhEnable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table  SmartProductType add IsEnterpriseLicense int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table  ParallelAttExportDetails add EmployeeLocationMappedField varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "update PRoll_PTGroupRate set MaxiumSlab=24999  where PTGroupId=11 and EffectiveFrom>='2023-04-01' and MaxiumSlab=25000";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "update PRoll_PTGroupRate set MiniumSlab=25000  where PTGroupId=11 and EffectiveFrom>='2023-04-01' and MiniumSlab=25001";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Adds three varchar(200) columns to mastersettings in a single statement.
                    sql = "alter table mastersettings add client_id  varchar(200),client_secret  varchar(200),refresh_token  varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table EmployeesAudit add IsLivenessdetected int , IsEmpFaceAvailable int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle needs the added column wrapped in parentheses and uses upper-case
                    // names. This branch adds a smaller set than the other two.
                    sql = "alter table LEAVETYPES ADD (PRELEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table EMPLOYEES ADD (ISEMPFACEAVAILABLE  NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table EMPLOYEES ADD (ISLIVENESSDETECTED  NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table EMPLOYEESAUDIT ADD (ISLIVENESSDETECTED NUMBER(10,0) , ISEMPFACEAVAILABLE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }

                // No WHERE clause, so every MasterSettings row receives the new marker. This goes
                // through eTime_ExecuteNonQuery rather than the try-catch variant used for the
                // schema steps.
                sql = "Update MasterSettings set Version='Smart Office Suite 20.53'";
                eTime_ExecuteNonQuery(sql);
                // Updating the in-memory copy is what lets OfficueSuite2053to2054 pass its
                // Contains check in the same run without reading MasterSettings again.
                objMasterDetail.Version = "Smart Office Suite 20.53";
            }
            return "";
        }
        /// <summary>
        /// Moves 20.53 to 20.54: adds an approval workflow for salary advances plus leave-import
        /// and subscription settings, and backfills existing advance rows so they fit the new
        /// columns.
        /// </summary>
        private string OfficueSuite2053to2054(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.53"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    sql = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Clears the auto-credit flag for the leave type with id 2; the SQL Server
                    // branch sends the same statement.
                    sql = "update LeaveTypes set IsAutoCredit_Leave=0 where LeaveTypeId=2";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Access adds ApprovalStatus and AppliedOn but, unlike SQL Server, runs no
                    // backfill of existing advance rows.
                    sql = "alter table PRoll_EmployeeAdvance Add ApprovalStatus Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_EmployeeAdvance Add AppliedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    sql = "alter table onboarding_candidate add feedback  varchar(3000),UploadedFeedbackFile varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "update LeaveTypes set IsAutoCredit_Leave=0 where LeaveTypeId=2";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_EmployeeAdvance Add ApprovalStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_EmployeeAdvance Add AppliedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // One row per advance request under approval, holding a copy of the request
                    // terms (issue date, amounts, installments). For each of four approvers
                    // (primary manager, secondary manager, company head, department head) it also
                    // holds an approval flag, their id, remarks and a last-change time.
                    // IDENTITY(1,1) numbers rows from 1, and the table has no primary key
                    // constraint.
                    sql = " create table [dbo].[PRoll_EmployeeAdvance_Approver]( \t[EmployeeAdvanceApproverId] [int] IDENTITY(1,1) NOT NULL, \t[EmployeeId] [int] NULL, \t[AdvanceId] [int] NULL, \tIssueDate DateTime NULL, \tPrincipalAmount Decimal(10,2) NULL, \tRecoverFrom DateTime NULL, \tLumpSum Decimal(10,2) NULL, \tNoOfInstallement int NULL,  \t[IsPrimaryManagerApproved] [int] NULL, \t[IsSecondaryApproved] [int] NULL, \t[IsCompanyHeadApproved] [int] NULL, \t[IsDepartmentHeadApproved] [int] NULL, \t[PrimaryManagerId] [int] NULL, \t[SecondaryManagerId] [int] NULL, \t[CompanyHeadId] [int] NULL, \t[DepartmentHeadId] [int] NULL, \t[PrimaryManagerRemarks] [varchar](200) NULL, \t[SecondaryManagerRemarks] [varchar](200) NULL, \t[CompanyHeadRemarks] [varchar](200) NULL, \t[DepartmentHeadRemarks] [varchar](200) NULL, \t[PrimaryManagerLastModified] [datetime] NULL, \t[SecondaryManagerLastModified] [datetime] NULL, \t[CompanyHeadLastModified] [datetime] NULL, \t[DepartmentHeadLastModified] [datetime] NULL ) ";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Leave-entry import settings in one statement: an on/off flag, last-run time,
                    // and a source path with its user name and password.
                    sql = "alter table MasterSettings Add IsImportLeaveEntry int,ImportLeaveEntryLastRun DateTime,ImportLeaveEntryPath varchar(500),ImportLeaveEntryPathUserName varchar(500),ImportLeaveEntryPathPassword varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Count check before the insert so that re-running this step does not add a
                    // second SalaryAdvance row. The row starts hidden on both web and mobile
                    // ('0').
                    sql = "select count(*) from VisibleInvisibleOpESS where ScreenName='SalaryAdvance'";
                    if (eTime_ExecuteScalarInt(sql) == 0)
                    {
                        sql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText,ModuleName,CategoryId) values('SalaryAdvance','0','0','SalaryAdvance','Payroll','0')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);                        
                    }

                    // ATS subscription flag, then subscription name and token in a separate
                    // statement.
                    sql = "alter table MasterSettings Add IsSubscribeForATS int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);                    
                    sql = "alter table MasterSettings Add SubscriptionName varchar(500),Token  varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings Add IsLiteAttendance int,IsLitePayroll int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Backfill for advances recorded before the workflow existed: missing
                    // AppliedOn and ApprovedOn take LastModifiedOn, ApprovedBy takes
                    // LastModifiedBy, and a null status becomes 'Approved'. These must run after
                    // AppliedOn and ApprovalStatus are added above. Each touches only null values,
                    // so a second run changes nothing.
                    sql = "update PRoll_EmployeeAdvance set AppliedOn=LastModifiedOn where AppliedOn is null";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "update PRoll_EmployeeAdvance set ApprovalStatus='Approved' where ApprovalStatus is null";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "update PRoll_EmployeeAdvance set ApprovedOn=LastModifiedOn where ApprovedOn is null";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "update PRoll_EmployeeAdvance set ApprovedBy=LastModifiedBy where ApprovedBy is null";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table mastersettings Add IsSubscribeForOnOffBoard int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Called last in the SQL Server branch, after all of its schema and data
                    // steps.
                    MissingIndexForPayroll();
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    sql = "alter table LEAVETYPES ADD (PRELEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }

                sql = "Update MasterSettings set Version='Smart Office Suite 20.54'";
                eTime_ExecuteNonQuery(sql);
                objMasterDetail.Version = "Smart Office Suite 20.54";
            }
            return "";
        }
        /// <summary>
        /// Moves 20.54 to 20.55: adds advance-recovery and device-count columns, drops Employees
        /// columns C1 to C6, adds a second device id column, and seeds payment modes and menu rows.
        /// </summary>
        private string OfficueSuite2054to2055(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.54"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    sql = "alter table PRoll_EmployeeAdvancePaymentDetails Add IsRecoveredOtherSource int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Both counts are added in one ALTER, as in the SQL Server branch.
                    sql = "alter table Devices Add FaceCount int,AdminCount int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Six separate drop statements, one per column from C1 to C6.
                    sql = "alter table Employees drop column C1";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C2";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C3";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C4";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C5";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C6";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // The same column is added to Employees and EmployeesAudit so the audit table
                    // keeps matching the employee table.
                    sql = "alter table Employees Add AndroidDeviceIMEINo_NewApp Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table EmployeesAudit Add AndroidDeviceIMEINo_NewApp Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Access rule: if no 'BankTransfer' row exists, the whole table is emptied and
                    // refilled with exactly four modes. For example, a table holding only 'Cash'
                    // ends as BankTransfer, Cheque, Include in FFS, Cash, while a table already
                    // holding BankTransfer is left as it is.
                    sql = "Select count(*) from PRoll_ModeOfPayment where ModeOfPayment='BankTransfer'";
                    if (eTime_ExecuteScalarIntWithTryCatch(sql) == 0)
                    {
                        sql = "Delete from PRoll_ModeOfPayment";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                        sql = "INSERT INTO PRoll_ModeOfPayment (ModeOfPayment ) VALUES ('BankTransfer')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                        sql = "INSERT INTO PRoll_ModeOfPayment (ModeOfPayment ) VALUES ('Cheque')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                        sql = "INSERT INTO PRoll_ModeOfPayment (ModeOfPayment ) VALUES ('Include in FFS')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                        sql = "INSERT INTO PRoll_ModeOfPayment (ModeOfPayment ) VALUES ('Cash')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                    }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    sql = "alter table PRoll_EmployeeAdvancePaymentDetails Add IsRecoveredOtherSource int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Resizes the interest-calculation-mode column of advances to varchar(50).
                    sql = "alter table proll_EmployeeAdvance alter column InretestCalculationModes varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Devices Add FaceCount int,AdminCount int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table MasterSettings Add BackDaysRecalculation int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Employees drop column C1";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C2";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C3";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C4";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C5";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table Employees drop column C6";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Employees Add AndroidDeviceIMEINo_NewApp varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table EmployeesAudit Add AndroidDeviceIMEINo_NewApp varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Only the 'Customer' row is checked, yet one multi-row VALUES statement
                    // inserts three rows (Customer, Objectives, IvitationList). If Customer is
                    // present, none of the three is inserted.
                    sql = "Select count(*) from MobileMenu where SubCategory='Customer'";
                    if (eTime_ExecuteScalarIntWithTryCatch(sql) == 0)
                    {
                        sql = "INSERT INTO [MobileMenu] ([Category] ,[isVisibleMobile] ,[SubCategory] ,[icon] ,[ModuleName] ,[CategoryId]) VALUES ('HRMS',0,'Customer','md-paper','HRMS',0) , ('HRMS',0,'Objectives','md-paper','HRMS',0) , ('HRMS',0,'IvitationList','md-paper','HRMS',0)";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                    }

                    // Unlike the Access branch, SQL Server seeds the four payment modes only when
                    // the table is completely empty and never deletes existing rows.
                    sql = "Select count(*) from PRoll_ModeOfPayment";
                    if (eTime_ExecuteScalarIntWithTryCatch(sql) == 0)
                    {
                        sql = "INSERT INTO [PRoll_ModeOfPayment] (ModeOfPayment ) VALUES ('BankTransfer')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                        sql = "INSERT INTO [PRoll_ModeOfPayment] (ModeOfPayment ) VALUES ('Cheque')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                        sql = "INSERT INTO [PRoll_ModeOfPayment] (ModeOfPayment ) VALUES ('Include in FFS')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                        sql = "INSERT INTO [PRoll_ModeOfPayment] (ModeOfPayment ) VALUES ('Cash')";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                    }

                    // Removes the ESS visibility rows for five screens by name; running it again
                    // finds nothing to delete.
                    sql = "delete from VisibleInvisibleOpESS where ScreenName in ('ApplyEmployeeShift','Reports','GPSReports','InoutReport','ManagerDetailsEmployeeWeeklyAttendance')";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    // Insert-if-absent for ShowCompanyDirectory, starting hidden on web and
                    // mobile. This insert uses eTime_ExecuteNonQuery, not the try-catch variant.
                    sql = "Select count(*) from VisibleInvisibleOpESS where ScreenName='ShowCompanyDirectory'";
                    if (eTime_ExecuteScalarInt(sql) == 0)
                    {
                        sql = "Insert into VisibleInvisibleOpESS(ScreenName,IsVisible,isVisibleMobile,MobileMenuText) values('ShowCompanyDirectory',0,0,'ShowCompanyDirectory')";
                        eTime_ExecuteNonQuery(sql);
                    }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // The only Oracle step for this release: the same LEAVETYPES column statement
                    // the two previous steps send.
                    sql = "alter table LEAVETYPES ADD (PRELEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }

                sql = "Update MasterSettings set Version='Smart Office Suite 20.55'";
                eTime_ExecuteNonQuery(sql);
                objMasterDetail.Version = "Smart Office Suite 20.55";
            }
            return "";
        }
        /// <summary>
        /// Moves 20.55 to 20.56. SQL Server gets settings and third-party login columns, removal of
        /// three ESS screens, and a reworked set of TDS exemption rows for the medical-treatment
        /// and savings-interest deductions.
        /// </summary>
        private string OfficueSuite2055to2056(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.55"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    sql = "alter table PRoll_EmployeeAdvancePaymentDetails Add IsRecoveredOtherSource int";
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    sql = "alter table MasterSettings Add IsUseEmployeeCode int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    sql = "alter table MasterSettings Add IsLitePayroll int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table ExitPolicy add IsQuestionForManager int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Deletes the visibility rows of three ESS screens by name.
                    sql = "Delete from VisibleInvisibleOpESS where ScreenName in ('AssignDelegate','ShowPresentDaysCompOff','ManagerMyTeamLocation')";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings add IsReadOnlyCategory int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings add ZohoAPICountryExtension varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings add ThirdPartyLink varchar(800)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                    // Per-employee third-party login name and password, both varchar(200), next to
                    // the MasterSettings link column added just before.
                    sql = "alter table employees add ThirdPartyLoginName varchar(200),ThirdPartyLoginPassword varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Order matters for the 80DDB rows. The existing row is renamed to the 'above
                    // 60 years' name first, then a 'below 60 years' row with a 40000.00 limit is
                    // inserted if missing, then the limit update runs.
                    sql = "Update PRoll_TDSExemption set ExemptionName='80DDB - Expense for Medical Treatment above 60 years'  where ExemptionName='80DDB - Expense for Medical Treatment'";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // The insert runs only when eTime_ExecuteScalarInt returns 0 for this lookup,
                    // so a rerun after the row exists adds nothing.
                    sql = "select 1 from PRoll_TDSExemption where ExemptionName='80DDB - Expense for Medical Treatment below 60 years'";
                    if(eTime_ExecuteScalarInt(sql)==0)
                    {
                        sql = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description)  SELECT  '80DDB - Expense for Medical Treatment below 60 years', 40000.00, 'I. Expense for Medical Treatment', '80DDB', 40000.00, 2023, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(sql);
                    }

                    // Applies to every row whose ExcelExemptionCategory is '80DDB', which includes
                    // the row just inserted. Its MaxExemptionLimit of 40000.00 becomes 100000
                    // here, while its SeprateExemptionLimit stays at 40000.00.
                    sql = "update PRoll_TDSExemption set MaxExemptionLimit='100000' where  ExcelExemptionCategory='80DDB'";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Same rename-then-insert pattern for savings interest. The existing 80TTA row
                    // takes the 'below 60 years' name, and an 80TTB 'above 60 years' row is added
                    // with 50000.00 for both limits; no later statement changes that figure.
                    sql = "Update PRoll_TDSExemption set ExemptionName='80TTA - Interest on Deposits in Savings Account below 60 years'  where ExemptionName='80TTA - Interest on Deposits in Savings Account'";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "select 1 from PRoll_TDSExemption where ExemptionName='80TTB - Interest on Deposits in Savings Account above 60 years'";
                    if (eTime_ExecuteScalarInt(sql) == 0)
                    {
                        sql = "INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description)  SELECT  '80TTB - Interest on Deposits in Savings Account above 60 years', 50000.00, 'M. 80TTA', 'InterestOnDepositsInSavingsAccount', 50000.00, 2023, 0, 0, 'Description6'";
                        eTime_ExecuteNonQuery(sql);
                    }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    sql = "alter table LEAVETYPES ADD (PRELEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                }

                // After this stamp, OfficueSuite2056to2057 finds the 20.56 marker in
                // objMasterDetail.
                sql = "Update MasterSettings set Version='Smart Office Suite 20.56'";
                eTime_ExecuteNonQuery(sql);
                objMasterDetail.Version = "Smart Office Suite 20.56";
            }
            return "";
        }
        /// <summary>
        /// Moves 20.56 to 20.57. All three databases get leave, visitor, geofence and
        /// partner-license columns. Access and SQL Server also get a net-earning column, and SQL
        /// Server alone adds wider deduction amounts, a leave-entry audit table and insurance
        /// tables.
        /// </summary>
        private string OfficueSuite2056to2057(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.56"))
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    sql = "alter table LeaveTypes add IsRestrictFutureDate int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Visitor QR code id of 200 characters: Text(200) here, NVARCHAR(200) on SQL
                    // Server, VARCHAR2(200) on Oracle.
                    sql = "alter table VisitorLogs add QRCodeID Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Categories add IsAllowOutSideGeofencePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_EmployeeNetEarnings add FinalNetEarningWithoutAdvance int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Partner license validation flag and the partner name column, added as two
                    // separate statements.
                    sql = "alter table SmartProductType add IsApplyLicenseParnerValidation int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table SmartProductType add GeneratedByPartner Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    sql = "alter table LeaveTypes add IsRestrictFutureDate int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table VisitorLogs add QRCodeID NVARCHAR(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Categories add IsAllowOutSideGeofencePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_EmployeeNetEarnings add FinalNetEarningWithoutAdvance int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table SmartProductType add IsApplyLicenseParnerValidation int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table SmartProductType add GeneratedByPartner varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings Add IsUseBBox int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // FaceCordinate is varchar(50) here but VARCHAR2(200) in the Oracle branch.
                    sql = "alter table usersfp Add FaceCordinate varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // decimal(9,2) keeps two digits after the point and seven before, so the
                    // largest amount is 9999999.99. The next statement makes the same change on
                    // the actual-deduction table.
                    sql = "alter table PRoll_EmployeeAdditionalDeductions alter column Amount decimal(9,2)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_ActualEmployeeAdditionalDeduction alter column Amount decimal(9,2)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Audit table for leave entries: leave type, employee, date range and update
                    // time, with no key column.
                    sql = "create table [dbo].[EmployeeLeaveEntries_audit]([LeaveTypeId] [int] NULL,[EmployeeId] [int] NULL,[LeaveDate] [datetime] NULL,[ToDate] [datetime] NULL,[UpdatedOn] [datetime] NULL) ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    // Insurance claim details linked to a document through
                    // EmployeeDocumentMasterId, with an identity primary key. TEXTIMAGE_ON names
                    // where its nvarchar(max) columns are stored.
                    sql = "create table [dbo].[EmployeeInsurance]( [EmployeeInsuranceId] [int] IDENTITY(1,1) NOT NULL, [EmployeeDocumentMasterId] [int] NULL, [Type] [nvarchar](250) NULL, [HospitalName] [nvarchar](250) NULL, [DetailsOfHospitalization] [nvarchar](max) NULL, [DateofAdmissioninHospital] [datetime] NULL, [AdmissioninTime] [nvarchar](250) NULL, [HospitalAddress] [nvarchar](max) NULL, [PatientsName] [nvarchar](250) NULL, CONSTRAINT [PK_EmployeeInsurance] PRIMARY KEY CLUSTERED ( [EmployeeInsuranceId] ASC ) ON [PRIMARY] ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] ";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Marks which document master rows belong to insurance; the next statement
                    // marks which employees act as insurance managers.
                    sql = "alter table EmployeeDocumentMaster add IsForInsurance int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table Employees add IsInsuranceManager int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets the leave, visitor, partner, geofence and face columns, each as
                    // its own ADD (...) statement, but no net-earning column and no insurance
                    // tables.
                    sql = "alter table LEAVETYPES ADD (ISRESTRICTFUTUREDATE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table VISITORLOGS ADD (QRCODEID VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table SMARTPRODUCTTYPE ADD (GENERATEDBYPARTNER VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table CATEGORIES ADD (ISALLOWOUTSIDEGEOFENCEPUNCH NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table SMARTPRODUCTTYPE ADD (ISAPPLYLICENSEPARNERVALIDATION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table USERSFP ADD (FACECORDINATE VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                }

                // Last marker of this chain. The in-memory Version set right after it is the value
                // the caller sees through the ref parameter.
                sql = "Update MasterSettings set Version='Smart Office Suite 20.57'";
                eTime_ExecuteNonQuery(sql);
                objMasterDetail.Version = "Smart Office Suite 20.57";
            }
            return "";
        }
    }
}
