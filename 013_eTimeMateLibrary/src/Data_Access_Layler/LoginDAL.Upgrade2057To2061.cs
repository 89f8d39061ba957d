/*
 * Brings a tenant database forward one release at a time, from the 20.57 version label to 20.61,
 * by running schema changes and seed rows picked by DatabaseGlobal.DatabaseType. Each of the four
 * methods acts only when the version text in objMasterDetail contains its starting label. It then
 * runs the branch for MS Access, SQL Server or Oracle, writes the next label to MasterSettings and
 * copies that label back into objMasterDetail. Because the label is updated in memory, calling the
 * methods in ascending order lets a single run apply several steps, and a database already past a
 * step's label passes through that step untouched. Every method returns an empty string.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Applies the 20.57 to 20.58 changes. The returned string is empty on every path, so a
        /// caller can tell whether this step ran only by checking objMasterDetail.Version
        /// afterwards.
        /// </summary>
        string OfficueSuite2057to2058(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // The test uses Contains rather than equality, so any stored version text that
            // includes this label starts the step. A label that has already moved on does not
            // match, and the method falls straight through to the return.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.57"))
            {
                // MS Access and SQL Server are matched by exact, case-sensitive comparison, while
                // the Oracle test lowercases first, so 'ORACLE' and 'Oracle' both select it. Any
                // other value runs no schema work here, but its version label is still advanced
                // below.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Creating MasterSettings2 and seeding it share one try block. If the create
                    // throws, control jumps to the empty catch and the insert is skipped, so the
                    // single blank row is added only together with a table created in the same
                    // block.
                    try
                    {
                        strSql = "create table MasterSettings2(WebServerIP Text(50),\tWebServerPort int)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Insert into MasterSettings2(WebServerIP,\tWebServerPort) Values('','')";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception ex) { }
                    // Each column gets its own statement and call, using Access Text(n) sizes
                    // where the SQL Server branch uses varchar. Employees and EmployeesAudit
                    // receive the same columns, so the audit table keeps the same fields as the
                    // table it mirrors.
                    strSql = "alter table Employees Add IsInsuranceManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add IsInsuranceManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // The four API columns on mastersettings are Text(200) here but varchar(250)
                    // in the SQL Server branch, so their maximum length depends on the engine.
                    strSql = "alter table mastersettings Add APIURL Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table mastersettings Add MethodType Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table mastersettings Add BodyText Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table mastersettings Add SuccessResponseCode Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table employees add myAppVersion Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add myAppVersion Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // This is the same guarded create-and-seed of MasterSettings2 as in the Access
                    // branch, with varchar in place of Text.
                    try
                    {
                        strSql = "create table MasterSettings2(WebServerIP varchar(50),\tWebServerPort int)";

                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Insert into MasterSettings2(WebServerIP,\tWebServerPort) Values('','')";

                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception ex) { }
                    strSql = "alter table employees add myAppVersion varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add myAppVersion varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employees Add IsInsuranceManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add IsInsuranceManager int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table mastersettings Add APIURL varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table mastersettings Add MethodType varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table mastersettings Add BodyText varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table mastersettings Add SuccessResponseCode varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The seven remark columns, one for each weekday, are added only for SQL
                    // Server in this step; the Access branch adds none of them.
                    strSql = "alter table HRMS_EmployeeTimeSheet Add SunRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table HRMS_EmployeeTimeSheet Add MonRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table HRMS_EmployeeTimeSheet Add TueRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table HRMS_EmployeeTimeSheet Add WedRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table HRMS_EmployeeTimeSheet Add ThuRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table HRMS_EmployeeTimeSheet Add FriRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table HRMS_EmployeeTimeSheet Add SatRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table MasterSettings Add IsSendSMSforLeave int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employees Add EmployeeDeviceToken_NewApp varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add EmployeeDeviceToken_NewApp varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Two columns are added in one ALTER. SQL Server applies a multi-column ADD as
                    // a single statement, so if either column already exists, this call adds
                    // neither.
                    strSql = "alter table mastersettings Add IsUseGeoFence int,ESSEmployeeCount int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table PRoll_AdditionalDeductions Add AdditionalDeductionCode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_EmployeeAdditionalDeductions Add AccountNumber varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The four account-number columns on companies go in one statement, so a
                    // column that already exists stops all four from being added by this call.
                    strSql = "alter table companies Add EstablishmentPayAccountNumber varchar(50),EPFAccountNumber  varchar(50),EPSAccountNumber  varchar(50),PFAminChargeAccountNumber varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_EmployeeAdvance Add AccountNumber varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Eleven account-number columns are added in one statement. As with the other
                    // multi-column adds, one column that already exists makes the whole statement
                    // fail and leaves the other ten unadded.
                    strSql = "alter table PRoll_MasterCompany Add EstablishmentPayAccountNumber varchar(50),EPFAccountNumber  varchar(50),EPSAccountNumber  varchar(50),PFAminChargeAccountNumber varchar(50),EDLIPanIndiaAccountNumber varchar(50),EPSPanIndiaAccountNumber varchar(50),PTPanIndiaAccountNumber varchar(50),PFAminPanIndiaAccountNumber varchar(50),StaffITPanIndiaAccountNumber varchar(50),StaffInsurancePanIndiaAccountNumber varchar(50),StaffPanIndiaAccountNumber varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets a single column, with the parentheses that Oracle's ADD syntax
                    // uses. The same statement appears in each later step, so on a later run it
                    // meets a column that already exists.
                    strSql = "alter table USERSFP ADD (FACECORDINATE VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }


                // The version row is written only after the engine-specific work, so if an
                // unguarded call above throws, the stored label stays at 20.57 and the whole step
                // runs again next time. The update has no WHERE clause, so every row in
                // MasterSettings gets the new label.
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.58'";
                eTime_ExecuteNonQuery(strSql, "");
                // The in-memory label is changed as well, so the next step, which tests
                // objMasterDetail.Version, sees 20.58 without re-reading the table.
                objMasterDetail.Version = "Smart Office Suite 20.58";
            }



            return "";

        }

        /// <summary>
        /// Applies the 20.58 to 20.59 changes, using the same label test, engine branches and final
        /// version write as the previous step.
        /// </summary>
        string OfficueSuite2058to2059(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.58"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // This repeats the EmployeesAudit.myAppVersion add from the previous step, so
                    // on a database that ran that step the column already exists when this
                    // statement executes.
                    strSql = "alter table EmployeesAudit Add myAppVersion Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table companies Add CompanyRemarks Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_AdditionalDeductions Add IsInsuranceDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table AppChangeLog Add RequestCameFrom Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table AuditLogDetails Add RequestCameFrom Text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Moves the ESS notifier setting from a 'hidenotifier' row to an
                    // 'IsShowNotifier' row. A result of 0 from this check is taken to mean no
                    // 'IsShowNotifier' row exists yet, so the move runs once and is skipped on
                    // later passes.
                    strSql = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowNotifier'";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        // The old value must be read before the delete below, or it would be lost.
                        // If there is no 'hidenotifier' row, whatever eTime_ExecuteScalarInt
                        // returns for an empty result becomes the new IsVisible.
                        strSql = "select IsVisible from VisibleInvisibleOpESS where ScreenName='hidenotifier'";
                        var IsVisible = eTime_ExecuteScalarInt(strSql, "");
                        // The int is concatenated as a quoted string. For example, an IsVisible of
                        // 1 produces select 'IsShowNotifier','1'. The Access form fills two
                        // columns, while the SQL Server form also sets CategoryId to '0'.
                        strSql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible) select 'IsShowNotifier','" + IsVisible.ToString() + "'";
                        eTime_ExecuteNonQuery(strSql, "");
                        // Deleting the old row afterwards leaves only the new setting name in the
                        // table.
                        strSql = "delete from VisibleInvisibleOpESS where ScreenName='hidenotifier'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    #region 20.59
                    // Both columns are added in one ALTER, so if either already exists, neither is
                    // added. The same statement is run again in the 20.59 to 20.60 step.
                    strSql = "alter table mastersettings Add IsTriggerViewUsersInDevice int,ViewUsersInDeviceLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Categories Add IsValidateWifiMobilePunch int,WifiMacAddress varchar(100),WifiName varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table mastersettings Add TriggerViewUsersInDeviceInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    #endregion 
                    // CompanyRemarks is varchar(500) here, against Text(200) in the Access branch
                    // of this step.
                    strSql = "alter table companies Add CompanyRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_AdditionalDeductions Add IsInsuranceDeduction int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table AppChangeLog Add RequestCameFrom varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table AuditLogDetails Add RequestCameFrom varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // ReportBuilderTool is added here and again a few statements further down, so
                    // the second call finds the column already present.
                    strSql = "alter table MasterSettings Add ReportBuilderTool varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table PRoll_CustomizePayrollReport Add IsIncludeAttendanceData int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Seeds a TDS exemption row only when no row with this exact name and
                    // financial year is found. A zero result is treated as "not found", so
                    // repeated runs do not add a second copy. Any change to the name text would
                    // not match an existing row.
                    strSql = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName='80EEB - Interest paid on loan taken for the purchase of electric vehicle' and EffectiveFinancialYear=2023";
                    if (eTime_ExecuteScalarIntWithTryCatch(strSql, "") == 0)
                    {
                        // INSERT ... SELECT with literal values adds exactly one row. Its
                        // EffectiveFinancialYear equals the year tested just above, which keeps
                        // the check and the insert consistent.
                        strSql = @"INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80EEB - Interest paid on loan taken for the purchase of electric vehicle', 150000.00, 'N. Deduction for electric vehicle', '80EEB_DeductionforElectricVehicle', 150000, 2023, 0, 0, 'In the union budget 2019, the government has announced an incentive for purchase electric vehicle. In the budget speech, the finance minister has stated that advanced battery and registered e-vehicles will be incentivised under the scheme. A new section 80EEB has been introduced allowing a deduction for interest paid on loan taken for the purchase of electric vehicles from the AY 2020-21'";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    }
                    // This uses the same check-then-insert pattern for the employer NPS exemption.
                    // It matches on name and year, with 99999999.00 used as both the separate
                    // limit and the maximum limit.
                    strSql = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName='80CCD(2)-Contributions made by the employer towards NPS'  and EffectiveFinancialYear=2023";
                    if (eTime_ExecuteScalarIntWithTryCatch(strSql, "") == 0)
                    {
                        strSql = @"INSERT INTO PRoll_TDSExemption(ExemptionName, SeprateExemptionLimit, ExemptionCategory, ExcelExemptionCategory, MaxExemptionLimit, EffectiveFinancialYear, DeductionPercentage, MaxExemptionOfGross, Description) SELECT  '80CCD(2)-Contributions made by the employer towards NPS', 99999999.00, 'L. 80CCD(2)-Contributions made by the employer towards NPS', '80CCD(2)_EmployerNPSContribution', 99999999.00, 2023, 0, 0, 'Contributions made by the employer towards NPS'";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    }

                    // This is the same notifier move as in the Access branch, except that the
                    // inserted row below also sets CategoryId.
                    strSql = "select 1 from VisibleInvisibleOpESS where ScreenName='IsShowNotifier'";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        strSql = "select IsVisible from VisibleInvisibleOpESS where ScreenName='hidenotifier'";
                        var IsVisible = eTime_ExecuteScalarInt(strSql, "");
                        strSql = "insert into VisibleInvisibleOpESS(ScreenName,IsVisible,CategoryId) select 'IsShowNotifier','" + IsVisible.ToString() + "','0'";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "delete from VisibleInvisibleOpESS where ScreenName='hidenotifier'";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    strSql = "alter table MasterSettings Add ReportBuilderTool varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Permission rows are inserted with explicit ids, and each insert is guarded
                    // by a count, so a rerun leaves an existing id as it is instead of inserting
                    // it again.
                    strSql = "Select count(*) from Permissions where PermissionId=423";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(423,'Help',0)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }

                    // The same count guard is applied to the second explicit permission id.
                    strSql = "Select count(*) from Permissions where PermissionId=424";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        strSql = "Insert into Permissions(PermissionId,Permission,ParentId) values(424,'EmployeeOTClaim',0)";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // The Oracle column add is repeated from the previous step.
                    strSql = "alter table USERSFP ADD (FACECORDINATE VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }


                // The stored label advances only after the work above, and it changes every row of
                // MasterSettings. The next line keeps the in-memory copy in line for the following
                // step.
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.59'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.59";
            }



            return "";

        }
        /// <summary>
        /// Applies the 20.59 to 20.60 changes. Unlike the other steps, it also calls
        /// AttendanceLogDAL after the engine-specific work and before the version write.
        /// </summary>
        string OfficueSuite2059to2060(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.59"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // The partner-related columns on SmartProductType are added only in the Access
                    // branch of this step.
                    strSql = "alter table SmartProductType add IsApplyLicenseParnerValidation int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table SmartProductType add GeneratedByPartner Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // This repeats the myAppVersion add on EmployeesAudit for the third step in a
                    // row, so it meets an existing column on databases that already ran those
                    // steps.
                    strSql = "alter table EmployeesAudit Add myAppVersion Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Devices Add DeviceTime DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_EmployeeAdvance Add AccountNumber Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Creates the advance approval table with an Access AUTOINCREMENT primary key.
                    // Each of the four approver levels gets an approved flag, an approver id, a
                    // remarks column and a last-modified time, all nullable.
                    strSql = @" create table PRoll_EmployeeAdvance_Approver( 
	EmployeeAdvanceApproverId AUTOINCREMENT  Not Null Primary key, 
	EmployeeId int NULL, 
	AdvanceId int NULL, 
	IssueDate DateTime NULL, 
	PrincipalAmount float NULL, 
	RecoverFrom DateTime NULL, 
	LumpSum float NULL, 
	NoOfInstallement int NULL,  
	IsPrimaryManagerApproved int NULL, 
	IsSecondaryApproved int NULL, 
	IsCompanyHeadApproved int NULL, 
	IsDepartmentHeadApproved int NULL, 
	PrimaryManagerId int NULL, 
	SecondaryManagerId int NULL, 
	CompanyHeadId int NULL, 
	DepartmentHeadId int NULL, 
	PrimaryManagerRemarks text(200) NULL, 
	SecondaryManagerRemarks text(200) NULL, 
	CompanyHeadRemarks text(200) NULL, 
	DepartmentHeadRemarks text(200) NULL, 
	PrimaryManagerLastModified datetime NULL, 
	SecondaryManagerLastModified datetime NULL, 
	CompanyHeadLastModified datetime NULL, 
	DepartmentHeadLastModified datetime NULL)  ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_EmployeeAdditionalDeductions Add AccountNumber Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_AdditionalDeductions Add AdditionalDeductionCode text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    #region 20.60
                    // Repeats the two-column MasterSettings add from the previous step. If either
                    // column exists, neither is added by this call.
                    strSql = "alter table mastersettings Add IsTriggerViewUsersInDevice int,ViewUsersInDeviceLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeeDocumentMaster Add DesignationId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    #endregion

                    strSql = "alter table Devices Add DeviceTime DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table MasterSettings Add IsAllowRHOImport int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Tables here are created in the dbo schema with identity columns that start
                    // at 1 and step by 1. They declare no primary key.
                    strSql = @"create table dbo.EmployeeAutoResignHistory(EmployeeAutoResignHistoryId int identity(1,1),EmployeeCode varchar(50),LastUpdatedOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // FieldName is limited to 20 characters, while FixedSelectValues allows up to
                    // 3500.
                    strSql = "create table dbo.EmployeeCustomFields(EmployeeCustomFieldsId int identity(1,1),FieldName varchar(20),FieldType varchar(50),IsRequired int,FixedSelectValues varchar(3500))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "update MailDetails set SMTPPassword='NEW_SMTP_PASSWORD_PLACEHOLDER' where SMTPPassword='OLD_SMTP_PASSWORD_PLACEHOLDER' and email='payroll@mailhost.example'";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");


                    strSql = "alter table MasterSettings Add NavigationHours varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");




                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    strSql = "alter table USERSFP ADD (FACECORDINATE VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }

                // This sits outside the engine branches, so it runs for every database type whose
                // label matched. The helper receives this instance's _tenantDbContext and
                // objSessionSystemUser, so it works against the same tenant and session as the
                // rest of the step.
                AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, this.objSessionSystemUser);
                objAttendanceLogDAL.UpdateNewFinancialYearValues_FY2023_Onwards(2024, 2023);

                // The label is written only after the financial-year helper returns, so if that
                // call throws, the step runs again in full next time.
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.60'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.60";
            }



            return "";

        }

        /// <summary>
        /// Applies the 20.60 to 20.61 changes. The SQL Server branch does most of the work,
        /// including row updates to recent monthly device-log tables and the creation of engagement
        /// tables.
        /// </summary>
        string OfficueSuite2060to2061(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.60"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // The Access branch adds ScreenName and ApprovalStatus, then the same
                    // offline-punch and employment-type columns that the SQL Server branch adds at
                    // its end.
                    strSql = "alter table proll_EmployeeSalaryChangeAudit Add ScreenName  Text(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeeShift Add ApprovalStatus Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // This repeats the create-and-seed of MasterSettings2 from the 20.57 step
                    // inside the same kind of try. If the create throws, for example because the
                    // table exists, the seed is skipped, so no second blank row is added.
                    try
                    {
                        strSql = "create table MasterSettings2(WebServerIP Text(50),\tWebServerPort int)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Insert into MasterSettings2(WebServerIP,\tWebServerPort) Values('','')";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception ex) { }


                    strSql = "alter table Employees Add IsSyncedOfflinePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings Add IsCalcAttByEmployementType int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmploymentType Add IsCalculateAttendance int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    #region 20.60
                    strSql = "alter table proll_EmployeeSalaryChangeAudit Add ScreenName  varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The financial year is a local constant concatenated into both the existence
                    // checks and the inserts, so each check and its insert always refer to the
                    // same year.
                    int CurrentFinancialYear = 2024;
                    strSql = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentFinancialYear + " and ExemptionName='80EEB - Interest paid on loan taken for the purchase of electric vehicle'";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        // Numeric columns are given here as quoted literals, unlike the unquoted
                        // values in the previous step, which leaves the conversion to SQL Server.
                        strSql = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)  Values('80EEB - Interest paid on loan taken for the purchase of electric vehicle', '150000.00', 'N. Deduction for electric vehicle', '80EEB_DeductionforElectricVehicle', '150000.00', '" + CurrentFinancialYear + "', '0', '0', 'In the union budget 2019, the government has announced an incentive for purchase electric vehicle. In the budget speech, the finance minister has stated that advanced battery and registered e-vehicles will be incentivised under the scheme. A new section 80EEB has been introduced allowing a deduction for interest paid on loan taken for the purchase of electric vehicles from the AY 2020-21')";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    }
                    strSql = "select count(*) from proll_tdsExemption where EffectiveFinancialYear=" + CurrentFinancialYear + " and ExemptionName='80CCD(2)-Contributions made by the employer towards NPS'";
                    if (eTime_ExecuteScalarInt(strSql, "") == 0)
                    {
                        strSql = "Insert into proll_tdsExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)     Values('80CCD(2)-Contributions made by the employer towards NPS', '99999999.00', 'L. 80CCD(2)-Contributions made by the employer towards NPS', '80CCD(2)_EmployerNPSContribution', '99999999.00', '" + CurrentFinancialYear + "', '0', '0', 'Contributions made by the employer towards NPS')";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    }
                    // Monthly log tables are named devicelogs_ followed by the month without a
                    // leading zero and a four-digit year, from the M_yyyy format, so March gives
                    // devicelogs_3_ and then the year. This call and the five below cover the
                    // current month and the five before it, and AddMonths crosses year boundaries:
                    // in January, AddMonths(-1) gives devicelogs_12_ with the previous year. Only
                    // rows whose marking type is still null for DeviceId 5 are changed, so a
                    // second run leaves rows that are already set alone.
                    strSql = "update  devicelogs_" + DateTime.Now.ToString("M_yyyy") + " set AttenndanceMarkingType='Att Regularize' where AttenndanceMarkingType is null and DeviceId=5";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "update  devicelogs_" + DateTime.Now.AddMonths(-1).ToString("M_yyyy") + " set AttenndanceMarkingType='Att Regularize' where AttenndanceMarkingType is null and DeviceId=5";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "update  devicelogs_" + DateTime.Now.AddMonths(-2).ToString("M_yyyy") + " set AttenndanceMarkingType='Att Regularize' where AttenndanceMarkingType is null and DeviceId=5";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "update  devicelogs_" + DateTime.Now.AddMonths(-3).ToString("M_yyyy") + " set AttenndanceMarkingType='Att Regularize' where AttenndanceMarkingType is null and DeviceId=5";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "update  devicelogs_" + DateTime.Now.AddMonths(-4).ToString("M_yyyy") + " set AttenndanceMarkingType='Att Regularize' where AttenndanceMarkingType is null and DeviceId=5";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "update  devicelogs_" + DateTime.Now.AddMonths(-5).ToString("M_yyyy") + " set AttenndanceMarkingType='Att Regularize' where AttenndanceMarkingType is null and DeviceId=5";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeeShift Add ApprovalStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // This repeats the guarded MasterSettings2 create and seed, here with the dbo
                    // prefix on the create. A failed create skips the insert, so an existing table
                    // does not gain another blank row.
                    try
                    {
                        strSql = "create table dbo.MasterSettings2(WebServerIP varchar(50),\tWebServerPort int)";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "Insert into MasterSettings2(WebServerIP,\tWebServerPort) Values('','')";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception ex) { }


                    // None of the engagement tables declares a primary or foreign key. Links such
                    // as BadgeId to Engagement_Badge, or ManagerId and EmployeeId to employees,
                    // rely only on the values written into them.
                    strSql = "create table [dbo].[Engagement_ManagerToEmployeeBadge]( [ManagerToEmployeeBadgeId] [int] IDENTITY(1,1) NOT NULL,[ManagerId] [int] NULL, [EmployeeId] [int] NULL,BadgeId int,UpdatedOn DateTime,Message varchar(1000),IsPostOnSocialWall int ) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "create table [dbo].[Engagement_ManagerToEmployeeReward]( [ManagerToEmployeeRewardId] [int] IDENTITY(1,1) NOT NULL,[ManagerId] [int] NULL, [EmployeeId] [int] NULL,UpdatedOn DateTime,RewardPoint int,Message varchar(1000),IsPostOnSocialWall int )";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // The identity column is named ManagerToEmployeeBadgeCheersComments, without
                    // an Id suffix. ManagerToEmployeeBadgeId refers back to the badge-award table
                    // by value only.
                    strSql = "create table [dbo].[Engagement_ManagerToEmployeeBadgeCheersComments]( ManagerToEmployeeBadgeCheersComments [int] IDENTITY(1,1) NOT NULL,ManagerToEmployeeBadgeId [int] NULL,EmployeeId int,IsCheer int,Comment varchar(500)) ";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "create table [dbo].[Engagement_ManagerToEmployeeMeeting]( [ManagerToEmployeeMeetingId] [int] IDENTITY(1,1) NOT NULL,[ManagerId] [int] NULL, [EmployeeId] [int] NULL,Agenda varchar(1000),MeetingOn DateTime, MeetingStartTime varchar(50), MeetingEndTime varchar(50),MeetingType varchar(50),MeetingRoom varchar(50),MinuteOfMeeting  varchar(3000))";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // Engagement_Badge is created and seeded in one try, so the five default badge
                    // texts are inserted only when the create succeeds. A rerun against an
                    // existing table skips the seed and does not duplicate the badges. BadgeImage
                    // stays null for the seeded rows.
                    try
                    {
                        strSql = "create table [dbo].[Engagement_Badge]( [BadgeId] [int] IDENTITY(1,1) NOT NULL,BadgeText varchar(500),BadgeImage varchar(3500))";
                        eTime_ExecuteNonQuery(strSql, "");
                        strSql = "insert into Engagement_Badge(BadgeText) Values ('out of the box thinker'),('Team Player'),('Great Job'),('Great Mentor'),('Employee of the Year')";
                        eTime_ExecuteNonQuery(strSql, "");
                    }
                    catch (Exception ex) { }
                    // Two scheduling columns are added in one ALTER, so if either already exists,
                    // neither is added.
                    strSql = "alter table MasterSettings Add SendDataInAPILastRun  DateTime,SendDataInAPIInterval int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    strSql = "alter table MasterSettings Add IsSubscribeForCloudUIPayroll int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    // IsIncludeInForm24Q is added to both Employees and EmployeesAudit so that the
                    // two tables keep the same columns.
                    strSql = "alter table Employees Add IsIncludeInForm24Q int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add IsIncludeInForm24Q int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table proll_mastercompany Add IsCalculateEmployerESIRoundOff int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // These three adds match the Access branch of this step, so both engines end
                    // the step with the same offline-punch and employment-type attendance columns.
                    strSql = "alter table Employees Add IsSyncedOfflinePunch int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings Add IsCalcAttByEmployementType int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmploymentType Add IsCalculateAttendance int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    #endregion
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    strSql = "alter table USERSFP ADD (FACECORDINATE VARCHAR2(200))";
                }


                // This is the last version write in the chain. Every MasterSettings row and
                // objMasterDetail end at 20.61, which no step in this class tests for.
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.61'";
                eTime_ExecuteNonQuery(strSql, "");
                objMasterDetail.Version = "Smart Office Suite 20.61";
            }



            return "";

        }

    }
}
