/*
 * Upgrades the database schema from version 8.7 to 8.8 for whichever engine is installed, then
 * records the new version. The single method first checks the version held in the passed
 * MasterDetail. It then picks one of three statement sets by DatabaseGlobal.DatabaseType (MS
 * Access, SQL Server or Oracle), adds columns and creates tables, and inserts three rows in
 * VisibleInvisibleOpESS only when they are absent. Last, it writes the 8.8 version to
 * MasterSettings and back into the caller's object through the ref parameter.
 */
using System;
using System.Windows.Forms;
using eTimeMate_Library.ClassObj;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Returns an empty string on every path. The upgrade's effect is carried by the database
        /// changes and by objMasterDetail.Version, which is reassigned only when the 8.7 check
        /// passes. Calling it on a database already stamped "Smart Office Suite 8.8" fails that
        /// check, so nothing runs.
        /// </summary>
        private String OfficueSuite87to88(ref MasterDetail objMasterDetail)
        {
            String SQLString = String.Empty;
            // String.Contains is an ordinal, case-sensitive substring match, so any version text
            // holding this exact phrase qualifies, while a different casing does not.
            if (objMasterDetail.Version.Contains("Smart Office Suite 8.7"))
            {
                // The first two engine names must match exactly, and the third is compared after
                // ToLower. A DatabaseType matching none of them skips all schema work but still
                // reaches the version update below.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access and SQL Server accept several columns in one ADD clause without
                    // parentheses, whereas the Oracle branch wraps its column list in ADD ( ... ).
                    SQLString = "  alter table categories Add IsCalHalfCompOffNormalOT int,IsCalNoCompOffNormalOT int,CalHalfCompOffNormalOTMins int,CalNoCompOffNormalOTMins int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // Text(50) is the Access text type; the SQL Server and Oracle branches declare
                    // the same column as varchar(50) and VARCHAR2(50).
                    SQLString = "alter table AttendanceLogs Add ApplicableSession Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = "  alter table PRoll_SalaryStructureHeads Add IsCalOnPayrollProcess int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = "  alter table categories Add IsAutoGrantCompOff int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // AUTOINCREMENT is the Access counter type, and only this engine's version of
                    // the table declares a primary key.
                    SQLString = "create table EmployeeCompOffAutoGrant(EmployeeCompOffAutoGrantId AUTOINCREMENT Not Null Primary key,  CompOffGrantDate DateTime,EmployeeId int,EligibleCompOff float)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // Amounts are float in Access but Decimal(12,2) in SQL Server, which holds at
                    // most 10 digits before the point and 2 after, for example 9999999999.99.
                    SQLString = " alter table PRoll_EmployeeArrearAmount Add ESIGrossAmount float,SuppEmployeeESIAmount float,SuppEmployerESIAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = "  create table Proll_EmployeeShiftAllowance(EmployeeShiftAllowanceId AUTOINCREMENT Not Null Primary key,  AttendanceDate DateTime,EmployeeId int,ShiftId int,Present float,Remarks Text(200),ManagerRemarks Text(200),AppliedDate DateTime,IsApproved int,ApprovedDate DateTime,ApprovedBy Text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = " alter table Proll_masterCompany Add FullPayMultiShiftId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = " alter table Proll_journalvoucher  Add IsNetEarning int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = " alter table PRoll_ActualEmployeePF_ESI_PT_Deductions  Add CurrentMonthSurcharge float";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = " alter table PRoll_MasterCompany Add IsOTApprovalRequired int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // Created without any key column; it holds subject, body and signature text of
                    // up to 2000 characters each.
                    SQLString = "create table ManagerReminderSettings(	ManagerReminderSubject Text(2000) ,ManagerReminderBody Text(2000) ,ManagerReminderSignature Text(2000))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // Each seed row is guarded by an existence query. A scalar result of 0 is
                    // taken as no row with that ScreenName, and only then is the row inserted, so
                    // running the block again adds no duplicates.
                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowNotifier'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        // INSERT ... SELECT with constants and no FROM is accepted by Access and
                        // SQL Server. IsVisible is 1 for IsShowNotifier and HideOutdoorType and 0
                        // for SendMailAllReportingManager.
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'IsShowNotifier',1";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='SendMailAllReportingManager'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'SendMailAllReportingManager',0";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='HideOutdoorType'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'HideOutdoorType',1";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    SQLString = "  alter table categories Add IsCalHalfCompOffNormalOT int,IsCalNoCompOffNormalOT int,CalHalfCompOffNormalOTMins int,CalNoCompOffNormalOTMins int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = "alter table AttendanceLogs Add ApplicableSession varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = "  alter table PRoll_SalaryStructureHeads Add IsCalOnPayrollProcess int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = "  alter table categories Add IsAutoGrantCompOff int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // IDENTITY(1,1) numbers rows from 1 in steps of 1, giving 1, 2, 3 and so on.
                    SQLString = "create table dbo.EmployeeCompOffAutoGrant(EmployeeCompOffAutoGrantId int IDENTITY(1,1),  CompOffGrantDate DateTime,EmployeeId int,EligibleCompOff Decimal(10,2))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = " alter table PRoll_EmployeeArrearAmount Add ESIGrossAmount Decimal(12,2),SuppEmployeeESIAmount Decimal(12,2),SuppEmployerESIAmount Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = " alter table Proll_masterCompany Add FullPayMultiShiftId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // Present stays float here, as in Access, while the other SQL Server amounts
                    // use Decimal(10,2) or Decimal(12,2).
                    SQLString = "create table dbo.Proll_EmployeeShiftAllowance(EmployeeShiftAllowanceId int  identity(1,1),  AttendanceDate DateTime,EmployeeId int,ShiftId int,Present float,Remarks varchar(200),ManagerRemarks varchar(200),AppliedDate DateTime,IsApproved int,ApprovedDate DateTime,ApprovedBy varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = " alter table Proll_journalvoucher  Add IsNetEarning int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = " alter table PRoll_ActualEmployeePF_ESI_PT_Deductions  Add CurrentMonthSurcharge Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = " alter table PRoll_MasterCompany Add IsOTApprovalRequired int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = "create table dbo.ManagerReminderSettings(	ManagerReminderSubject varchar(2000),ManagerReminderBody varchar(2000),ManagerReminderSignature varchar(2000))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // This is the same guarded seed as in the Access branch. It keys on ScreenName
                    // only, so an existing row keeps its current IsVisible value.
                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowNotifier'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'IsShowNotifier',1";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='SendMailAllReportingManager'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'SendMailAllReportingManager',0";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='HideOutdoorType'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'HideOutdoorType',1";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    
                    // Oracle names are upper-case and integer flags use NUMBER(10,0); ADD needs
                    // its column list in parentheses.
                    SQLString = "  alter table CATEGORIES ADD (ISCALHALFCOMPOFFNORMALOT NUMBER(10,0),ISCALNOCOMPOFFNORMALOT NUMBER(10,0),CALHALFCOMPOFFNORMALOTMINS NUMBER(10,0),CALNOCOMPOFFNORMALOTMINS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = "alter table ATTENDANCELOGS ADD(APPLICABLESESSION VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");
                    
                    SQLString = "  alter table CATEGORIES ADD (ISAUTOGRANTCOMPOFF NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // This branch adds PARTNERDETAILS contact columns that the other branches do
                    // not touch. It does not change PRoll_SalaryStructureHeads,
                    // PRoll_EmployeeArrearAmount, Proll_EmployeeShiftAllowance, or the company,
                    // journal voucher and deduction columns handled above.
                    SQLString = "  alter table PARTNERDETAILS ADD (PINCODE VARCHAR2(50), CITY VARCHAR2(50),MOBILENUMBER VARCHAR2(50),LANDLINENO VARCHAR2(50),PARTNERCOMPANYNAME VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    // EMPLOYEEID is NUMBER(10,2) here, and the table has no generated id column,
                    // unlike the Access and SQL Server versions.
                    SQLString = "create table EMPLOYEECOMPOFFAUTOGRANT (COMPOFFGRANTDATE DATE,EMPLOYEEID  NUMBER(10,2),ELIGIBLECOMPOFF NUMBER(10,2))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = "create table MANAGERREMINDERSETTINGS(MANAGERREMINDERSUBJECT VARCHAR2(2000),MANAGERREMINDERBODY VARCHAR2(2000),MANAGERREMINDERSIGNATURE VARCHAR2(2000))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLString, "");

                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowNotifier'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        // Oracle's SELECT requires a FROM clause, so the seed rows are inserted
                        // with VALUES instead of the constant SELECT form used by the other
                        // engines.
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('IsShowNotifier',1)";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='SendMailAllReportingManager'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('SendMailAllReportingManager',0)";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }

                    SQLString = "select 1 from VisibleInvisibleOpESS where ScreenName='HideOutdoorType'";
                    if (eTime_ExecuteScalarInt(SQLString, "") == 0)
                    {
                        SQLString = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) values('HideOutdoorType',1)";
                        eTime_ExecuteNonQuery(SQLString, "");
                    }
                }

                // Runs after whichever branch was taken. The statement has no WHERE clause, so
                // every row of MasterSettings gets the 8.8 version.
                SQLString = "Update MasterSettings set Version='Smart Office Suite 8.8'";
                eTime_ExecuteNonQuery(SQLString, "");

                // Updating the ref argument lets the caller see the new version without reading
                // MasterSettings again. A later 8.7 check on the same object will no longer match.
                objMasterDetail.Version = "Smart Office Suite 8.8";

            }
            return "";
        }
    }
}
