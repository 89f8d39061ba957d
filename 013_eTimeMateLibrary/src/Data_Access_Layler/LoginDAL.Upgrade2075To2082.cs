/*
 * Upgrades a tenant database's schema and seed data one product version at a time, from Smart
 * Office Suite 20.75 to 20.82. Each OfficueSuite step acts only when the MasterDetail Version
 * equals its source version. It then runs statements for the current DatabaseGlobal.DatabaseType,
 * writes the target version to MasterSettings and copies it into the object, so the steps must run
 * in ascending order with the updated object passed on. Most statements go to CloudAccountName,
 * while most MS Access statements go to an empty account name. SetPayslipsToDB,
 * UpdateReportPunchRecordsColumn and UpdateTaxegime move data: payslip files into rows, a report
 * template token, and per-year tax regime rows.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.IO.Compression;
using Newtonsoft.Json.Linq;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage;
using System.DirectoryServices;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Takes MasterDetail by ref so the caller's variable carries the new Version, and always
        /// returns an empty string. IsCloudApp is not read in this step.
        /// </summary>
        private string OfficueSuite2075to2076(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSql = string.Empty;
            // Contains is case-sensitive and matches any Version holding this text, e.g. 'Smart
            // Office Suite 20.75 SP1'. Once the step has stamped 20.76 at the end, a rerun finds
            // no match and does nothing.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.75"))
            {
                // MS Access branch: column types use Access names (float, text(n), DateTime) and
                // each statement goes to an empty account name. No statement checks whether its
                // column already exists; each one goes through the WithTryCatch helper rather than
                // eTime_ExecuteNonQuery.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    strSql = "alter table Categories Add LapseCompOffDays_WeekOff int,LapseCompOffDays_Holiday int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_EmployeeNetEarnings add  TheoriticalGrossSalary float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings add  IsAvoidPrintNameLengthSetting int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    // Duration columns are text(50) here and varchar(50) under SQL Server; the
                    // counts are float here where SQL Server uses decimal(4,2).
                    strSql = "alter table PRoll_EmployeeActualPresentDays Add Duration text(50),TotalDuration text(50),CoffCount float,RHOCount float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table MasterSettings add  IsEnableTwoFactorAuth int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table SystemUsers add  TwoFactorSecretKey varchar(100),TwoFactorEnabled int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_EmployeeActualPresentDays Add PLBalance float,CLBalance float,SLBalance float,OtherLeaveBalance float,CoffBalance float,RHOBalance float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table PRoll_EmployeeActualPresentDays Add GrossSalary float,CTC float";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DataCollectorService Add IsSendCustomizeReportMail int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DataCollectorService Add CustomizeReportMailSchedule Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table DataCollectorService Add CustomizeReportMailLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table categories add ManagerLeaveApprovedWithIn int,ManagerOutDoorApprovedWithIn int,ManagerAttRegApprovedWithIn int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // SQL Server branch: its column set differs from the Access list (no
                    // LapseCompOffDays or DataCollectorService columns, plus a DocumentValue
                    // resize) and it uses decimal types.
                    strSql = "alter table EmployeeDocumentMaster alter column DocumentValue varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeNetEarnings add  TheoriticalGrossSalary Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table MasterSettings add  IsAvoidPrintNameLengthSetting int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeActualPresentDays Add Duration varchar(50),TotalDuration varchar(50),CoffCount decimal(4,2),RHOCount decimal(4,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table MasterSettings add  IsEnableTwoFactorAuth int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table SystemUsers add  TwoFactorSecretKey varchar(100),TwoFactorEnabled int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    // Leave balances are added as decimal(4,2), which holds at most 99.99, and are
                    // widened to decimal(8,2), at most 999999.99, a few statements below. The ADD
                    // has to come first, or the ALTER COLUMN statements have no column to change.
                    strSql = "alter table PRoll_EmployeeActualPresentDays Add PLBalance decimal(4,2),CLBalance decimal(4,2),SLBalance decimal(4,2),OtherLeaveBalance decimal(4,2),CoffBalance decimal(4,2),RHOBalance decimal(4,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeActualPresentDays Add GrossSalary decimal(10,2),CTC decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    // Fills a missing ToDate with the row's own AttendanceDate; the IS NULL filter
                    // means a rerun changes no further rows.
                    strSql = "Update PreserveEmployeeAttendance set ToDate=AttendanceDate where ToDate is null";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    // The widening also applies where the balance columns already existed as
                    // decimal(4,2) and the ADD above did not take effect.
                    strSql = "alter table PRoll_EmployeeActualPresentDays alter column PLBalance decimal(8,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeActualPresentDays alter column CLBalance decimal(8,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeActualPresentDays alter column SLBalance decimal(8,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeActualPresentDays alter column OtherLeaveBalance decimal(8,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeActualPresentDays alter column CoffBalance decimal(8,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table PRoll_EmployeeActualPresentDays alter column RHOBalance decimal(8,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table categories add ManagerLeaveApprovedWithIn int,ManagerOutDoorApprovedWithIn int,ManagerAttRegApprovedWithIn int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);

                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                }
                // Runs for every database type. A 'None' designation with code 'None' and zero
                // notice periods is inserted only when the count is 0, so reruns never add a
                // second one. This insert and the version stamp use eTime_ExecuteNonQuery, not the
                // WithTryCatch helper.
                strSql = "select count(*) from Designations where DesignationsName='None'";
                if (eTime_ExecuteScalarInt(strSql, CloudAccountName) == 0)
                {
                    strSql = "insert into Designations(DESIGNATIONSNAME,DESIGNATIONCODE,NORMALNOTICEPERIODREQUIRED,PROBATIONNOTICEPERIODREQUIRED) values('None','None',0,0)";
                    eTime_ExecuteNonQuery(strSql, CloudAccountName);
                }
                // The UPDATE has no WHERE, so every MasterSettings row gets the version. Stamping
                // both the table and objMasterDetail is what lets OfficueSuite2076to2077 apply
                // next in the same pass.
                strSql = @"Update MasterSettings set Version='Smart Office Suite 20.76'";
                eTime_ExecuteNonQuery(strSql, CloudAccountName);

                // Assigning through the ref parameter hands the new version back to the caller,
                // and the next step's check reads it.
                objMasterDetail.Version = "Smart Office Suite 20.76";
            }
            return "";
        }
        /// <summary>
        /// Same pattern as the previous step: gated on Contains '20.76' and returning an empty
        /// string. The SQL Server branch also calls SetPayslipsToDB and reassigns CloudAccountName
        /// along the way, which changes the target of the closing version stamp.
        /// </summary>
        private string OfficueSuite2076to2077(ref ClassObj.MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            string strSql = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.76"))
            {               
                // MS Access branch: column additions only, with text(50) where SQL Server uses
                // varchar(50).
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                   
                    strSql = "alter table PRoll_ActualEmployeeAdditionalEarning Add FormulaId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table categories Add IsWOP_HOPApprovalRequired int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table Employees Add EmployeePhotoVersion text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table devicelogs Add IsAttPhotoExists int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    strSql = "alter table EmployeesAudit Add EmployeePhotoVersion text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Raises the FY 2025 Amount_Maxium only where it still holds the old value, so
                    // a second run matches no rows. This branch builds most statements in strSql1,
                    // and strSql is reused further down with the same helper.
                    string strSql1 = "update PRoll_ITSlab set Amount_Maxium = 150000000  where Amount_Maxium = 15000000 and EffectiveFromFinancialYear = 2025";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);

                    // Seeds the three FY 2025 new-regime surcharge rows only when the FY 2025 row
                    // at rate 15 is missing, so that one row decides whether the whole batch is
                    // sent.
                    strSql1 = "select 1 from SurchargeRates_NewRegime  where FinancialYear = 2025 and SurchargeRate=15";
                    if (!eTime_ExecuteScalarboolWithTryCatch(strSql1, CloudAccountName))
                    {
                        strSql1 = @"INSERT INTO SurchargeRates_NewRegime
    (EffectiveFrom, MinAmount, MaxAmount, SurchargeRate, FinancialYear, SlabRemarks, MinAmountToPayable)
VALUES
    ('2025-04-01', 10000001, 20000000, 15.00, 2025, 'Above ₹1 Crore and up to ₹2 Crore', NULL),
    ('2025-04-01', 20000001, 50000000, 25.00, 2025, 'Above ₹2 Crore and up to ₹5 Crore', NULL),
    ('2025-04-01', 50000001, NULL, 25.00, 2025, 'Above ₹5 Crore', NULL);";
                        eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);
                    }
                    // The guard looks for any FY 2025 row with a null MinAmountTaxPayable, but
                    // each UPDATE in the batch filters on SurchargeRate alone, so it writes that
                    // rate's rows in every financial year. The batch is one semicolon-separated
                    // string sent in a single call.
                    strSql1 = "select 1 from SurchargeRates_NewRegime  where FinancialYear = 2025 and MinAmountTaxPayable is null";
                    if (eTime_ExecuteScalarboolWithTryCatch(strSql1, CloudAccountName))
                    {
                        strSql1 = "update SurchargeRates_NewRegime set MinAmountTaxPayable=1200000.00 where SurchargeRate=10;update SurchargeRates_NewRegime set MinAmountTaxPayable=2970000.00 where SurchargeRate=15;update SurchargeRates_NewRegime set MinAmountTaxPayable=6555000.00 where SurchargeRate=25;update SurchargeRates_NewRegime set MinAmountTaxPayable=6555000.00 where SurchargeRate=25";
                        eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);
                    }
                    // Same guard and rate-keyed updates for the SurchargeRates table, with its own
                    // amounts and a rate-37 row.
                    strSql1 = "select 1 from SurchargeRates  where FinancialYear = 2025 and MinAmountTaxPayable is null";
                    if (eTime_ExecuteScalarboolWithTryCatch(strSql1, CloudAccountName))
                    {
                        strSql1 = "update SurchargeRates set MinAmountTaxPayable=1312500.00 where SurchargeRate=10;update SurchargeRates set MinAmountTaxPayable=3093750.00 where SurchargeRate=15;update SurchargeRates set MinAmountTaxPayable=6684375.00 where SurchargeRate=25;update SurchargeRates set MinAmountTaxPayable=18515625.00 where SurchargeRate=37";
                        eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);
                    }

                    // Filtered index on SerialNumber over DeviceCommands rows whose Status is
                    // 'Pending'. With no existence check, a rerun issues CREATE INDEX again for an
                    // index that is already there.
                    strSql1 = "CREATE INDEX IX_DeviceCommands_Pending ON DeviceCommands (SerialNumber) WHERE Status = 'Pending'";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);

                    strSql1 = "alter table EmployeeCompOffRequest Add ManagerRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);
                    strSql1 = "alter table proll_Month Add SalaryPaidOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);

                    strSql1 = "alter table PRoll_CustomizePayrollReport Add IsClassifiedAggregate int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);
                    strSql1 = "alter table PRoll_EmployeeFinalSettlementDetails Add AdditionalEarning1Id int,AdditionalEarning1Amount decimal(10,0),AdditionalEarning2Id int,AdditionalEarning2Amount decimal(10,0),AdditionalEarning3Id int,AdditionalEarning3Amount decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);

                    strSql1 = "alter table Onboarding_WelcomeProfile add WebsiteLink varchar(1000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);
                    strSql1 = "alter table ExitQuestion Add ExitAnswerLink varchar(1000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);

                    // Adds the FY 2025 proll_NPS80CCDLimit row with 14 and 14 only when no FY 2025
                    // row exists.
                    strSql1 = "select 1 from proll_NPS80CCDLimit  where EffectiveFinancialYear = 2025";
                    if (!eTime_ExecuteScalarboolWithTryCatch(strSql1, CloudAccountName))
                    {
                        strSql1 = "insert into proll_NPS80CCDLimit(EffectiveFinancialYear, NPSPrivatePercentage, NPSGovermentPercentage) select 2025,14,14";
                        eTime_ExecuteNonQueryWithTryCatch(strSql1, CloudAccountName);
                    }
                    // The same categories column the Access branch adds, here sent to
                    // CloudAccountName.
                    strSql = "alter table categories Add IsWOP_HOPApprovalRequired int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    CheckPermissionRowsExtraPermission();
                    strSql = "alter table HRMS_DocumentTemplate Add LastModifiedOn DateTime,LastModifiedBy varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);

                    // These payslip columns are added before SetPayslipsToDB is called below. For
                    // each file, that call passes one flag per payslip kind.
                    strSql = "alter table Proll_EmployeePayslips Add PayslipName varchar(50),LastModifiedOn DateTime,LastModifiedBy varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table Proll_EmployeePayslips Add IsSalaryPayslip int,IsReimbrusmentPayslip int,IsExpenseClaimPayslip int,IsFinalSettlementPayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table Employees Add EmployeePhotoVersion varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table devicelogs Add IsAttPhotoExists int";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "alter table EmployeesAudit Add EmployeePhotoVersion varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    // Replaces CloudAccountName with the tenant context's DatabaseName. If reading
                    // it throws, for example when _tenantDbContext is null, the exception is
                    // swallowed and the caller's name stays. The value left here is also used by
                    // the version stamp at the end of this method.
                    try
                    {
                            CloudAccountName = _tenantDbContext.DatabaseName;                        
                    }
                    catch (Exception ex) { }
                    // SetPayslipsToDB picks its folder from this name; an empty or blank name
                    // makes it use the MasterSettings repository path instead.
                    SetPayslipsToDB(CloudAccountName);
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                }
                // Runs for all database types, including the empty Oracle branch.
                strSql = @"Update MasterSettings set Version='Smart Office Suite 20.77'";
                eTime_ExecuteNonQuery(strSql, CloudAccountName);

                objMasterDetail.Version = "Smart Office Suite 20.77";
            }
            return "";
        }
        /// <summary>
        /// From this step on the work runs inside Task.Run, and the version test is an exact,
        /// case-insensitive compare. The caller gets an empty first element and objMasterDetail,
        /// whose Version the lambda has changed if the step applied.
        /// </summary>
        private async Task<(string CurrentVersion, MasterDetail updatedMasterDetail)> OfficueSuite2077to2078(
    MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            await Task.Run(() =>
            {
                string strSql = string.Empty;

                // string.Compare with ignoreCase true: 'smart office suite 20.77' matches, but
                // 'Smart Office Suite 20.77 SP1' does not.
                if (string.Compare(objMasterDetail.Version, "Smart Office Suite 20.77", true) == 0)
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // MS Access branch: TEXT, DECIMAL, CHAR and YESNO types, with each
                        // statement sent to an empty account name through the WithTryCatch helper.
                        strSql = "alter table Employees Add EmployeeSign text(50)";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                        strSql = "alter table RSInterviewApplicantCallFeedback Add ApplicantId int";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                        strSql = "alter table RSInterviewApplicantCallFeedback Add ApplicantPosition int";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                        strSql = @"ALTER TABLE RSInterviewApplicantCallFeedback ADD CurrentCompanyName TEXT(100), CurrentCompanyCity TEXT(100), ExperienceInYear DECIMAL(10,2), CurrentCTCLakhs DECIMAL(10,2), CurrentCTCPerMonth DECIMAL(10,2), ExpectedCTCLakhs DECIMAL(10,2), ExpectedCTCPerMonth DECIMAL(10,2), NoticePeriod TEXT(100), LastDayInCompany TEXT(100), PAN CHAR(100), AadhaarNumber CHAR(100), UAN CHAR(100), ESIC CHAR(100), PreferedLocation TEXT(100), RelivingAndExperinceCertificate YESNO, HaveAnyActiveOffers YESNO";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    }
                    else if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        strSql = "alter table Employees Add EmployeeSign varchar(50)";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                        strSql = "alter table RSInterviewApplicantCallFeedback Add ApplicantId int";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                        strSql = "alter table RSInterviewApplicantCallFeedback Add ApplicantPosition int";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                        // Same columns as Access, with varchar(100) for every text field and bit
                        // for the two yes/no fields.
                        strSql = "alter table RSInterviewApplicantCallFeedback Add CurrentCompanyName varchar(100), CurrentCompanyCity varchar(100), ExperienceInYear decimal(10,2), CurrentCTCLakhs decimal(10,2), CurrentCTCPerMonth decimal(10,2), ExpectedCTCLakhs decimal(10,2), ExpectedCTCPerMonth decimal(10,2), NoticePeriod varchar(100), LastDayInCompany varchar(100), PAN varchar(100), AadhaarNumber varchar(100), UAN varchar(100), ESIC varchar(100), PreferedLocation varchar(100), RelivingAndExperinceCertificate bit, HaveAnyActiveOffers bit";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    }
                    else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                    {
                        // Oracle branch calls DatabaseGlobal.ExecuteOracleQuery directly with
                        // noqueryresult set, not the eTime helpers. Sizes differ here: PAN is
                        // char(10) and AadhaarNumber char(12), where the other engines use 100.
                        DatabaseGlobal.ExecuteOracleQuery("alter table Employees Add EmployeeSign varchar2(50)", noqueryresult: true);
                        DatabaseGlobal.ExecuteOracleQuery("alter table RSInterviewApplicantCallFeedback Add ApplicantId number(10,0)", noqueryresult: true);
                        DatabaseGlobal.ExecuteOracleQuery("alter table RSInterviewApplicantCallFeedback Add ApplicantPosition number(10,0)", noqueryresult: true);
                        DatabaseGlobal.ExecuteOracleQuery(@"alter table RSInterviewApplicantCallFeedback Add (
    CurrentCompanyName varchar2(100),
    CurrentCompanyCity varchar2(100),
    ExperienceInYear NUMBER(6,2),
    CurrentCTCLakhs NUMBER(8,2),
    CurrentCTCPerMonth NUMBER(12,2),
    ExpectedCTCLakhs NUMBER(8,2),
    ExpectedCTCPerMonth NUMBER(12,2),
    NoticePeriod varchar2(100),
    LastDayInCompany varchar2(100),
    PAN char(10),
    AadhaarNumber char(12),
    UAN char(12),
    ESIC char(17),
    PreferedLocation varchar2(100),
    RelivingAndExperinceCertificate number(1,0),
    HaveAnyActiveOffers number(1,0)
)", noqueryresult: true);
                    }

                    // The version stamp goes through eTime_ExecuteNonQuery for every engine,
                    // Oracle included.
                    strSql = @"Update MasterSettings set Version='Smart Office Suite 20.78'";
                    eTime_ExecuteNonQuery(strSql, CloudAccountName);
                    objMasterDetail.Version = "Smart Office Suite 20.78";
                }
                return (strSql, objMasterDetail);
            });
            // Reached only after the Task.Run work has finished, so objMasterDetail already holds
            // the new Version when the step applied.
            return ("", objMasterDetail);
        }

        /// <summary>
        /// Adds the Onboarding_HRDocument columns on every engine. On SQL Server it also seeds
        /// Print permissions and one FieldFactory row, each guarded by a select-1 existence check
        /// so reruns add no duplicates.
        /// </summary>
        private async Task<(string CurrentVersion, MasterDetail updatedMasterDetail)> OfficueSuite2078to2079(
    MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            await Task.Run(() =>
            {
                string strSql = string.Empty;

                if (string.Compare(objMasterDetail.Version, "Smart Office Suite 20.78", true) == 0)
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // The Access statement is the same text as the SQL Server one,
                        // varchar(200) included.
                        strSql = "alter table Onboarding_HRDocument Add RequiredNo int,UploadedDocumentFileNames varchar(200),IsAcknowledged  int";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");

                    }
                    else if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        strSql = "alter table Onboarding_HRDocument Add RequiredNo int,UploadedDocumentFileNames varchar(200),IsAcknowledged  int";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);

                        // Each block checks PermissionList_Extra for one permission name and
                        // inserts it with the same comma-separated role list only when it is
                        // absent. IsPrint holds both the check query and the insert text.
                        string IsPrint = "select 1 from PermissionList_Extra where PermissionName='MENU_EMP_TotalReport_Print'";
                        if (!eTime_ExecuteScalarboolWithTryCatch(IsPrint, CloudAccountName))
                        {
                            IsPrint = "INSERT INTO PermissionList_Extra(PermissionName, PermissionListRoles) VALUES('MENU_EMP_TotalReport_Print', 'Management,Employee,Manager,HR,NightSecurity,Production,Finance,Security,SpecialSecurity,AncillarySupport')";
                            eTime_ExecuteNonQueryWithTryCatch(IsPrint, CloudAccountName);
                        }
                        IsPrint = "select 1 from PermissionList_Extra where PermissionName='EmployeeSalarySummaryReport_EmployeeSalarySummary_Print'";
                        if (!eTime_ExecuteScalarboolWithTryCatch(IsPrint, CloudAccountName))
                        {
                            IsPrint = "INSERT INTO PermissionList_Extra(PermissionName, PermissionListRoles) VALUES('EmployeeSalarySummaryReport_EmployeeSalarySummary_Print', 'Management,Employee,Manager,HR,NightSecurity,Production,Finance,Security,SpecialSecurity,AncillarySupport')";
                            eTime_ExecuteNonQueryWithTryCatch(IsPrint, CloudAccountName);
                        }
                        IsPrint = "select 1 from PermissionList_Extra where PermissionName='PayrollInputSummaryReport_Payroll_Input_Summary_Print'";
                        if (!eTime_ExecuteScalarboolWithTryCatch(IsPrint, CloudAccountName))
                        {
                            IsPrint = "INSERT INTO PermissionList_Extra(PermissionName, PermissionListRoles) VALUES('PayrollInputSummaryReport_Payroll_Input_Summary_Print', 'Management,Employee,Manager,HR,NightSecurity,Production,Finance,Security,SpecialSecurity,AncillarySupport')";
                            eTime_ExecuteNonQueryWithTryCatch(IsPrint, CloudAccountName);
                        }
                        IsPrint = "select 1 from PermissionList_Extra where PermissionName='MENU_PAY_CustomizePayrollReport_Print'";
                        if (!eTime_ExecuteScalarboolWithTryCatch(IsPrint, CloudAccountName))
                        {
                            IsPrint = "INSERT INTO PermissionList_Extra(PermissionName, PermissionListRoles) VALUES('MENU_PAY_CustomizePayrollReport_Print', 'Management,Employee,Manager,HR,NightSecurity,Production,Finance,Security,SpecialSecurity,AncillarySupport')";
                            eTime_ExecuteNonQueryWithTryCatch(IsPrint, CloudAccountName);
                        }
                        IsPrint = "select 1 from PermissionList_Extra where PermissionName='MENU_PAY_EmployeeWiseAdditionalEarningAndDeudction_Print'";
                        if (!eTime_ExecuteScalarboolWithTryCatch(IsPrint, CloudAccountName))
                        {
                            IsPrint = "INSERT INTO PermissionList_Extra(PermissionName, PermissionListRoles) VALUES('MENU_PAY_EmployeeWiseAdditionalEarningAndDeudction_Print', 'Management,Employee,Manager,HR,NightSecurity,Production,Finance,Security,SpecialSecurity,AncillarySupport')";
                            eTime_ExecuteNonQueryWithTryCatch(IsPrint, CloudAccountName);
                        }
                        // Adds a Boolean 'IsEmailToPayslips' checkbox field for the ManageUser
                        // form; the form and field name pair is the existence key.
                        string IsFactSheet = "select 1 from FieldFactory where FormName='ManageUser' and FieldName='IsEmailToPayslips'";
                        if (!eTime_ExecuteScalarboolWithTryCatch(IsFactSheet, CloudAccountName))
                        {
                            IsFactSheet = "INSERT INTO FieldFactory (FormName, FieldName, FieldCaption, ColumnWidth, ColumSortOrder, ColumnType, ExportTitle, ExportWidth, ExportStyle, ExportType, DisplayStyle, IsDisplayControl, IsDisplayExcel, IsDisplayPrint, DisplayControlOrder, DisplayWidth, DisplayAlignment, DisplayDataFormate, IsReadonly, IsCompulsory, DefaultValue, ValidateEventName, ValidateProcessName, DisplayNameInReport, IsDisplayInFullForm, DefaultGridFilter, IsSecurityImpact, DisplayGridAlignment, IsEnableSorting, ConditionalFormatingField, ConditionalFormatingValue, ConditionalFormatingColor, ConditionalBackColor, IsKeyField, DependantFieldName, IsMandatoryInDependantValue, DeafultValueFormula) VALUES ('ManageUser', 'IsEmailToPayslips', 'Is Email To Payslips?', NULL, NULL, 'Boolean', 'Is Email To Payslips?', 20, 'Left', 'String', 'EditorCheckbox', 0, 0, 0, NULL, NULL, NULL, NULL, NULL, NULL, '0', NULL, NULL, NULL, 0, 0, 0, 'Left', NULL, NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL);";
                            eTime_ExecuteNonQueryWithTryCatch(IsFactSheet, CloudAccountName);
                        }

                    }
                    else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                    {
                        // Oracle adds the three columns in one parenthesised list, with
                        // number(1,0) for IsAcknowledged.
                        DatabaseGlobal.ExecuteOracleQuery("alter table Onboarding_HRDocument Add (IsAcknowledged  number(1,0), RequiredNo int,UploadedDocumentFileNames varchar2(200))", noqueryresult: true);
                    }

                    strSql = @"Update MasterSettings set Version='Smart Office Suite 20.79'";
                    eTime_ExecuteNonQuery(strSql, CloudAccountName);
                    objMasterDetail.Version = "Smart Office Suite 20.79";
                }
                return (strSql, objMasterDetail);
            });
            return ("", objMasterDetail);
        }
        /// <summary>
        /// For MS Access and SQL Server this step only stamps 20.80. The Oracle branch creates
        /// DEVICE_COMMANDS with an id sequence and trigger, adds columns, and calls the check
        /// methods on a separate LoginDAL.
        /// </summary>
        private async Task<(string CurrentVersion, MasterDetail updatedMasterDetail)> OfficueSuite2079to2080(
    MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            await Task.Run(() =>
            {
                string strSql = string.Empty;

                if (string.Compare(objMasterDetail.Version, "Smart Office Suite 20.79", true) == 0)
                {
                    // Built from this instance's _tenantDbContext and objSessionSystemUser; only
                    // the Oracle branch uses it.
                    LoginDAL loginDAL = new LoginDAL(_tenantDbContext, objSessionSystemUser);
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {

                    }
                    else if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                    }
                    else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                    {
                        // CommandId is NOT NULL with no default; the trigger created below
                        // supplies it.
                        DatabaseGlobal.ExecuteOracleQuery("CREATE TABLE DEVICE_COMMANDS( CommandId number(10,0) NOT NULL,SerialNumber nvarchar2(50) NOT NULL,VerificationMode nvarchar2(50) NOT NULL,Photo nvarchar2(4000) NULL,ErrorMessage nvarchar2(4000) NULL,SuccessMessage nvarchar2(4000) NULL,EmployeeId int NULL,EmployeeCode nvarchar2(50) NULL,EmployeeName nvarchar2(50) NULL,CreatedOn datetime NOT NULL,[Status] nvarchar2(50) NULL)", noqueryresult: true);
                        // The sequence is created before the trigger that reads
                        // SeqDEVICE_COMMANDS.nextval. The trigger fills CommandId on each insert,
                        // so inserts need not give one.
                        DatabaseGlobal.ExecuteOracleQuery("Create sequence SeqDEVICE_COMMANDS increment by 1 start with 1", noqueryresult: true);
                        DatabaseGlobal.ExecuteOracleQuery("create or replace trigger DEVICE_COMMANDS_tr before insert on DEVICE_COMMANDS for each row begin select SeqDEVICE_COMMANDS.nextval into :new.CommandId from dual; end;", noqueryresult: true);
                        // Separate ALTER statements add ProcessDurationShiftType and
                        // FinishedProcessDuration to NightShiftProcessDuration.
                        DatabaseGlobal.ExecuteOracleQuery("alter table NightShiftProcessDuration add (ProcessDurationShiftType int)", noqueryresult: true);
                        DatabaseGlobal.ExecuteOracleQuery("alter table NightShiftProcessDuration add (FinishedProcessDuration timestamp)", noqueryresult: true);
                        DatabaseGlobal.ExecuteOracleQuery("alter table EmployeeDocumentMapping add (VersionNo int)", noqueryresult: true);
                        DatabaseGlobal.ExecuteOracleQuery("alter table RecruitmentApplicantRequiredDocument add (VersionNo int,IsAcknowledged  number(1,0))", noqueryresult: true);
                        loginDAL.CheckPermissionRowsExtraPermission();
                        loginDAL.CheckFactSheetDataOracle();

                    }
                    strSql = @"Update MasterSettings set Version='Smart Office Suite 20.80'";
                    eTime_ExecuteNonQuery(strSql, CloudAccountName);
                    objMasterDetail.Version = "Smart Office Suite 20.80";
                }
                return (strSql, objMasterDetail);
            });
            return ("", objMasterDetail);
        }
        /// <summary>
        /// Runs the same way for every engine, with no DatabaseType branch. It copies helper files
        /// into a Data folder, sets a settings key, adds CanteenLocation buffer columns, and seeds
        /// menu, permission and FieldFactory rows behind existence checks.
        /// </summary>
        private async Task<(string CurrentVersion, MasterDetail updatedMasterDetail)> OfficueSuite2080to2081(
    MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            await Task.Run(() =>
            {
                string strSql = string.Empty;

                if (string.Compare(objMasterDetail.Version, "Smart Office Suite 20.80", true) == 0)
                {
                    // Data is resolved against Directory.GetCurrentDirectory(), the process's
                    // working directory, and is created only when missing.
                    String CurDir = System.IO.Directory.GetCurrentDirectory();
                    DirectoryInfo HRMS_DocumentInfo = new DirectoryInfo(CurDir + @"\Data");
                    if (!HRMS_DocumentInfo.Exists)
                    {
                        string CreateFolder = CurDir + "\\Data";
                        System.IO.Directory.CreateDirectory(CreateFolder);
                    }
                    // SettingsDAL shares this instance's tenant context and user.
                    SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                    // Each of the four files is copied from SampleFileRoot\Data with overwrite
                    // true, so a rerun replaces it, and a missing source file is skipped without
                    // error. If the SampleFileRoot key is absent, the null concatenates as empty
                    // and only the relative tail of the path is tested.
                    string File1Path = System.Configuration.ConfigurationManager.AppSettings["SampleFileRoot"] + @"\Data\DocAssembly.css";
                    if (File.Exists(File1Path))
                    {
                        File.Copy(File1Path, @CurDir + "\\Data\\DocAssembly.css", true);
                    }
                    string File2Path = System.Configuration.ConfigurationManager.AppSettings["SampleFileRoot"] + @"\Data\temp_converted.docx";
                    if (File.Exists(File2Path))
                    {
                        File.Copy(File2Path, @CurDir + "\\Data\\temp_converted.docx", true);
                    }
                    string File3Path = System.Configuration.ConfigurationManager.AppSettings["SampleFileRoot"] + @"\Data\wkhtmltopdf.exe";
                    if (File.Exists(File3Path))
                    {
                        File.Copy(File3Path, @CurDir + "\\Data\\wkhtmltopdf.exe", true);
                    }
                    string File4Path = System.Configuration.ConfigurationManager.AppSettings["SampleFileRoot"] + @"\Data\wkhtmltox.dll";
                    if (File.Exists(File4Path))
                    {
                        File.Copy(File4Path, @CurDir + "\\Data\\wkhtmltox.dll", true);
                    }
                    // IsBufferNightEndTimeSetting is set on the instance before
                    // addSettingsKeyField runs on that same instance.
                    objSettingsDAL.IsBufferNightEndTimeSetting = "Yes";
                    objSettingsDAL.addSettingsKeyField();
                    // Selects all CanteenLocation rows only to read the column list; a DataTable
                    // has its columns even when no rows come back. This query and the ALTER below
                    // use an empty account name, not CloudAccountName.
                    strSql = "Select * from CanteenLocation";
                    DataTable dt = eTime_ReturnDataTable(strSql, "");

                    // Only MinSecBufferFirst is tested: when it exists, none of the six columns is
                    // added.
                    if (!dt.Columns.Cast<DataColumn>().Any(col => col.ColumnName == "MinSecBufferFirst"))
                    {
                        strSql = "alter table CanteenLocation add MinSecBufferFirst double,MaxSecBufferFirst double,MinSecPunchesNextDay DateTime,MaxSecPunchesNextDay DateTime,MinSecBufferSecond double,MaxSecBufferSecond double";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, "");
                    }
                    // Keyed on MenuName and SubMenuName only, so if any Resource Center/Policies
                    // row exists none of the three rows is inserted. The INSERT has no column
                    // list, so each row's three values fill MenuExtra's columns in table order.
                    strSql = "select 1 from MenuExtra where MenuName='Resource Center' and SubMenuName='Policies'";
                    if (!eTime_ExecuteScalarboolWithTryCatch(strSql, CloudAccountName))
                    {
                        strSql = "INSERT INTO MenuExtra VALUES('Resource Center', 'Policies', 3),('Resource Center', 'Policies', 17),('Resource Center', 'Policies', 24)";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    }
                    // Adds MENU_EMP_Policies when absent; its role list names the same roles as
                    // the 20.79 Print rows, in a different order.
                    strSql = "select 1 from PermissionList_Extra where PermissionName='MENU_EMP_Policies'";
                    if (!eTime_ExecuteScalarboolWithTryCatch(strSql, CloudAccountName))
                    {
                        strSql = "INSERT INTO PermissionList_Extra (PermissionName, PermissionListRoles) VALUES('MENU_EMP_Policies', 'Employee,Manager,HR,Management,NightSecurity,Production,Finance,Security,SpecialSecurity,AncillarySupport')";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    }
                    // Adds a 'document' field of type Document with the EditorDocument style for
                    // the Mobile form, keyed on form and field name.
                    strSql = "select 1 from FieldFactory where FormName='Mobile' and FieldName='document'";
                    if (!eTime_ExecuteScalarboolWithTryCatch(strSql, CloudAccountName))
                    {
                        strSql = "INSERT INTO FieldFactory("
        + "FormName, FieldName, FieldCaption, ColumnWidth, ColumSortOrder, "
        + "ColumnType, ExportTitle, ExportWidth, ExportStyle, ExportType, "
        + "DisplayStyle, IsDisplayControl, IsDisplayExcel, IsDisplayPrint, "
        + "DisplayControlOrder, DisplayWidth, DisplayAlignment, DisplayDataFormate, "
        + "IsReadonly, IsCompulsory, DefaultValue, ValidateEventName, "
        + "ValidateProcessName, DisplayNameInReport, IsDisplayInFullForm, "
        + "DefaultGridFilter, IsSecurityImpact, DisplayGridAlignment, "
        + "IsEnableSorting, ConditionalFormatingField, ConditionalFormatingValue, "
        + "ConditionalFormatingColor, ConditionalBackColor, IsKeyField, "
        + "DependantFieldName, IsMandatoryInDependantValue, DeafultValueFormula) "
        + "VALUES (" +
                        "'Mobile', 'document', 'Document', NULL, NULL, " +
                        "'Document', 'Document', 25, 'Left', NULL, " +
                        "'EditorDocument', 0, 0, 0, NULL, NULL, NULL, NULL, " +
                        "NULL, NULL, '0', NULL, NULL, NULL, 0, 0, 0, 'Left', " +
                        "NULL, NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL);";
                        eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    }
                    strSql = @"Update MasterSettings set Version='Smart Office Suite 20.81'";
                    eTime_ExecuteNonQuery(strSql, CloudAccountName);
                    objMasterDetail.Version = "Smart Office Suite 20.81";
                }
                return (strSql, objMasterDetail);
            });
            return ("", objMasterDetail);
        }

        /// <summary>
        /// Adds an EmployeeSign FieldFactory row on SQL Server only, then creates two onboarding
        /// document tables for every engine; the Access and Oracle branches are empty.
        /// </summary>
        private async Task<(string CurrentVersion, MasterDetail updatedMasterDetail)> OfficueSuite2081to2082(
     MasterDetail objMasterDetail, bool IsCloudApp, string CloudAccountName)
        {
            await Task.Run(() =>
            {
                string strSql = string.Empty;

                if (string.Compare(objMasterDetail.Version, "Smart Office Suite 20.81", true) == 0)
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                       
                    }
                    else if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        // The EmployeeWelcomeForm/EmployeeSign pair is the existence key. The
                        // insert names the dbo schema and bracketed columns, unlike the earlier
                        // FieldFactory inserts.
                        string IsFactSheet = "select 1 from FieldFactory where FormName='EmployeeWelcomeForm' and FieldName='EmployeeSign'";
                        if (!eTime_ExecuteScalarboolWithTryCatch(IsFactSheet, CloudAccountName))
                        {
                            IsFactSheet = "INSERT INTO [dbo].[FieldFactory] ([FormName],[FieldName],[FieldCaption],[ColumnWidth],[ColumSortOrder],[ColumnType],[ExportTitle],[ExportWidth],[ExportStyle],[ExportType],[DisplayStyle],[IsDisplayControl],[IsDisplayExcel],[IsDisplayPrint],[DisplayControlOrder],[DisplayWidth],[DisplayAlignment],[DisplayDataFormate],[IsReadonly],[IsCompulsory],[DefaultValue],[ValidateEventName],[ValidateProcessName],[DisplayNameInReport],[IsDisplayInFullForm],[DefaultGridFilter],[IsSecurityImpact],[DisplayGridAlignment],[IsEnableSorting],[ConditionalFormatingField],[ConditionalFormatingValue],[ConditionalFormatingColor],[ConditionalBackColor],[IsKeyField],[DependantFieldName],[IsMandatoryInDependantValue],[DeafultValueFormula])VALUES('EmployeeWelcomeForm','EmployeeSign','EmployeeSign','','','String','EmployeeSign',NULL,'Center','String','',0,0,0,NULL,NULL,NULL,NULL,NULL,NULL,'0',NULL,NULL,NULL,0,0,0,'Center',NULL,NULL,NULL,NULL,NULL,0,NULL,NULL,NULL)";
                            eTime_ExecuteNonQueryWithTryCatch(IsFactSheet, CloudAccountName);
                        }
                      
                    }
                    else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                    {
                        
                    }

                    // CREATE TABLE runs outside the engine branches and with no existence check,
                    // so a rerun issues it again through the WithTryCatch helper. Both tables
                    // carry DocumentId and AssemblyId and declare no key.
                    strSql = "create table Onboarding_Document_Assembly(DocumentId int,AssemblyId int,IsAdditional int,RequiredNo int,UploadedDocumentFileNames varchar(500),  IsAcknowledged  int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = "create table Onboarding_Document(DocumentId int,DocumentTemplateCode varchar(50),DocumentTemplateName varchar(50),IsBothGenderExists  int, SignedDocumentFileName varchar(200), GeneratedPdfFileName varchar(200), AssemblyId int)";
                    eTime_ExecuteNonQueryWithTryCatch(strSql, CloudAccountName);
                    strSql = @"Update MasterSettings set Version='Smart Office Suite 20.82'";
                    eTime_ExecuteNonQuery(strSql, CloudAccountName);
                    objMasterDetail.Version = "Smart Office Suite 20.82";
                }
                return (strSql, objMasterDetail);
            });
            return ("", objMasterDetail);
        }

        /// <summary>
        /// Registers payslip files found on disk through SettingsDAL.AddEditPaylip. When DBName is
        /// blank the folder is the MasterSettings EmployeeDocumentRepository setting; otherwise it
        /// is RootAllAccountAppFolder\DBName\EmployeesDocuments.
        /// </summary>
        public void SetPayslipsToDB(string DBName)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            string payslipsRootFolder = "";
            if (String.IsNullOrWhiteSpace(DBName))
            {
                payslipsRootFolder = objSettingsDAL.GetSettingsScaler("MasterSettings", "EmployeeDocumentRepository", "");
            }
            else
            {
                if (System.Configuration.ConfigurationManager.AppSettings["RootAllAccountAppFolder"] != null)
                {
                    payslipsRootFolder = System.Configuration.ConfigurationManager.AppSettings["RootAllAccountAppFolder"] + "\\" + DBName + "\\EmployeesDocuments";
                }
            }
            // Directory.Exists returns false for an empty path, so a missing
            // RootAllAccountAppFolder key or a blank setting ends the method quietly.
            if (!System.IO.Directory.Exists(payslipsRootFolder))
                return;

            // Searches the top level only. A path containing 'tmp' is skipped, and the test runs
            // on the full path GetFiles returns, so the folder part counts too.
            List<string> Payslipfiles = Directory.GetFiles(payslipsRootFolder, "*.*", SearchOption.TopDirectoryOnly)
                                        .Where(file => !file.Contains("tmp"))
                                        .ToList();
            foreach (var file in Payslipfiles)
            {

                // Each file is handled in its own try, so a badly named file is skipped and the
                // loop goes on.
                try
                {
                    string extension = Path.GetExtension(file);
                    // Files without an extension are ignored.
                    if (!string.IsNullOrWhiteSpace(extension))
                    {

                        string Filename = Path.GetFileNameWithoutExtension(file);
                        // Names follow Code_Kind_MonYYYY: 'E01_SalaryPayslip_Mar2025.pdf' gives
                        // code E01, kind SalaryPayslip and date part Mar2025. A name with fewer
                        // than three parts throws at parts[1] or parts[2], and parts after the
                        // third are ignored.
                        var parts = Filename.Split(new[] { '_' });
                        string EmployeeCode = parts[0];
                        string SalaryOrRemightBursment = parts[1];
                        string DatePart = parts[2];

                        // ParseExact with MMMyyyy and the invariant culture needs English month
                        // abbreviations. 'Mar2025' becomes 1 March 2025 and then the string
                        // '2025-03-01', while 'March2025' throws and the file is skipped.
                        DateTime payslipDate = DateTime.ParseExact(DatePart, "MMMyyyy", CultureInfo.InvariantCulture);
                        string month = new DateTime(payslipDate.Year, payslipDate.Month, 1).ToString("yyyy-MM-dd");
                        // The id comes back as a string and is converted by Convert.ToInt32 in the
                        // AddEditPaylip call; a non-numeric value throws there and the file is
                        // skipped.
                        string EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(EmployeeCode);

                        // Exactly one flag is 1 when the kind matches one of the four names,
                        // case-sensitively; any other kind leaves all four at 0.
                        int IsSalaryPayslip = SalaryOrRemightBursment == "SalaryPayslip" ? 1 : 0;
                        int IsReimbrusmentPayslip = SalaryOrRemightBursment == "ReimbrusmentPayslip" ? 1 : 0;
                        int IsExpenseClaimPayslip = SalaryOrRemightBursment == "ExpenseClaimPayslip" ? 1 : 0;
                        int IsFinalSettlementPayslip = SalaryOrRemightBursment == "FinalSettlementPayslip" ? 1 : 0;
                        var timestamp = File.GetLastWriteTime(file);
                        // Always registers Filename + '.pdf', whatever the file's real extension,
                        // and passes an empty string as the fourth argument.
                        objSettingsDAL.AddEditPaylip(Convert.ToInt32(EmployeeId), month, Filename + ".pdf", "", IsSalaryPayslip, IsReimbrusmentPayslip, IsExpenseClaimPayslip, IsFinalSettlementPayslip);

                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Searches columns Field1 to Field40 of ExcelAttendanceLogs_Report for the first one whose
        /// value contains $PunchRecords$. It renames that token to $ReportPunchRecords$, writes the
        /// text back and stops.
        /// </summary>
        private void UpdateReportPunchRecordsColumn()
        {
            for (int i = 1; i <= 40; i++)
            {
                try
                {
                    string fieldname = "Field" + i.ToString();
                    // The scalar read returns a single value from the result. The UPDATE has no
                    // WHERE, so the rewritten text goes into that field of every row.
                    string strSQL = "Select " + fieldname + " from ExcelAttendanceLogs_Report";
                    string templatestr = eTime_ExecuteScalarStr(strSQL);
                    // If the read throws, or yields null so that Contains throws, the catch below
                    // lets the loop move on to the next field.
                    if (templatestr.Contains("$PunchRecords$"))
                    {
                        templatestr = templatestr.Replace("$PunchRecords$", "$ReportPunchRecords$");
                        // Single quotes are doubled so the template text stays inside the SQL
                        // literal; O'Neil becomes O''Neil.
                        strSQL = "Update  ExcelAttendanceLogs_Report set " + fieldname + "='" + templatestr.Replace("'", "''") + "'";
                        eTime_ExecuteNonQuery(strSQL);
                        // Because of break, only the first matching field is rewritten and later
                        // fields keep $PunchRecords$.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    
                }
            }            
        }
        /// <summary>
        /// Rebuilds Proll_EmployeeTaxRegime from scratch. It truncates the table, writes the
        /// current financial year for working employees, then writes two earlier years from March
        /// IT computation rows. Everything runs in one try, so an exception ends the method with
        /// only the rows written so far.
        /// </summary>
        private void UpdateTaxegime()
        {
            try
            {
                string strSQL;
                // Because the table is truncated first, each later select-1 check finds a row only
                // if an earlier loop in this run wrote the same employee and year.
                strSQL = "truncate table Proll_EmployeeTaxRegime";
                eTime_ExecuteNonQuery(strSQL);

                // Working employees with RecordStatus 1; each one's IsZeroITDeduction value
                // becomes IsNewTaxRegime for the current year.
                strSQL = "select EmployeeId,IsZeroITDeduction from employees where Status='Working' and RecordStatus=1";
                DataTable dt = eTime_ReturnDataTable(strSQL);
                int FinancialYear;
                // Financial years start in April: in February 2026 the year is 2025, and in May
                // 2026 it is 2026.
                if (DateTime.Now.Month < 4)
                   
                    FinancialYear = DateTime.Now.Year - 1;
                else
                   
                    FinancialYear = DateTime.Now.Year;
                // PrevFinanacialYear is FinancialYear - 1 and NextFinanacialYear is
                // PrevFinanacialYear - 1, so FinancialYear 2025 gives 2024 and 2023.
                int PrevFinanacialYear = FinancialYear - 1;
                int NextFinanacialYear = PrevFinanacialYear - 1;
                // The four queries use fixed payroll months whatever the current date: 2025-03-01
                // rows feed PrevFinanacialYear and 2024-03-01 rows feed NextFinanacialYear. Rows
                // whose Description matches DeductionUnderChapter6A give 0, and the rest give 1.
                strSQL = @"select PRoll_EmployeeITComputation.EmployeeId,EmployeeCode,EmployeeName from PRoll_EmployeeITComputation inner join Employees
on PRoll_EmployeeITComputation.EmployeeId=Employees.EmployeeId where Description  like '%DeductionUnderChapter6A%' and PayrollMonth='2025-03-01'";
                DataTable dtPrevFinanacialYearNewTaxRegime = eTime_ReturnDataTable(strSQL);


                strSQL = @"select PRoll_EmployeeITComputation.EmployeeId,EmployeeCode,EmployeeName from PRoll_EmployeeITComputation inner join Employees
on PRoll_EmployeeITComputation.EmployeeId=Employees.EmployeeId where Description not like '%DeductionUnderChapter6A%' and PayrollMonth='2025-03-01'";
                DataTable dtPrevFinanacialYearOldTaxRegime = eTime_ReturnDataTable(strSQL);


                strSQL = @"select PRoll_EmployeeITComputation.EmployeeId,EmployeeCode,EmployeeName from PRoll_EmployeeITComputation inner join Employees
on PRoll_EmployeeITComputation.EmployeeId=Employees.EmployeeId where Description  like '%DeductionUnderChapter6A%' and PayrollMonth='2024-03-01'";
                DataTable dtNextFinanacialYearNewTaxRegime = eTime_ReturnDataTable(strSQL);


                strSQL = @"select PRoll_EmployeeITComputation.EmployeeId,EmployeeCode,EmployeeName from PRoll_EmployeeITComputation inner join Employees
on PRoll_EmployeeITComputation.EmployeeId=Employees.EmployeeId where Description not like '%DeductionUnderChapter6A%' and PayrollMonth='2024-03-01'";
                DataTable dtNextFinanacialYearOldTaxRegime = eTime_ReturnDataTable(strSQL);

                foreach (DataRow dr in dt.Rows)
                {
                    int EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                    int IsNewTaxRegime;


                    // A null IsZeroITDeduction counts as 1; otherwise the stored value is used as
                    // it is.
                    if (dr["IsZeroITDeduction"] != DBNull.Value)
                        IsNewTaxRegime = Convert.ToInt16(dr["IsZeroITDeduction"]);
                    else
                        IsNewTaxRegime = 1;                    

                    // Select-then-update-or-insert keyed on EmployeeId and FinancialYear; the same
                    // pattern repeats in each loop below.
                    strSQL = "select 1 from  Proll_EmployeeTaxRegime  WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + FinancialYear;
                    if (eTime_ExecuteScalarbool(strSQL))
                    {
                        strSQL = "Update  Proll_EmployeeTaxRegime set IsNewTaxRegime=" + IsNewTaxRegime + " WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + FinancialYear;
                    }
                    else
                    {
                        strSQL = "Insert into  Proll_EmployeeTaxRegime(EmployeeId,IsNewTaxRegime,FinancialYear) Values(" + EmployeeId + "," + IsNewTaxRegime + "," + FinancialYear + ")";
                    }
                    eTime_ExecuteNonQuery(strSQL);
                }
                // An employee with several IT computation rows in the same month can appear in
                // both the matching and the non-matching result. The non-matching loop runs later,
                // so its 1 overwrites this 0.
                foreach (DataRow dr in dtPrevFinanacialYearNewTaxRegime.Rows)
                {
                    int EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                    int IsNewTaxRegime = 0;                                                                                
                    strSQL = "select 1 from  Proll_EmployeeTaxRegime  WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + PrevFinanacialYear;
                    if (eTime_ExecuteScalarbool(strSQL))
                    {
                        strSQL = "Update  Proll_EmployeeTaxRegime set IsNewTaxRegime=" + IsNewTaxRegime + " WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + PrevFinanacialYear;
                    }
                    else
                    {
                        strSQL = "Insert into  Proll_EmployeeTaxRegime(EmployeeId,IsNewTaxRegime,FinancialYear) Values(" + EmployeeId + "," + IsNewTaxRegime + "," + PrevFinanacialYear + ")";
                    }
                    eTime_ExecuteNonQuery(strSQL);
                }
                foreach (DataRow dr in dtPrevFinanacialYearOldTaxRegime.Rows)
                {
                    int EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                    int IsNewTaxRegime = 1;
                    strSQL = "select 1 from  Proll_EmployeeTaxRegime  WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + PrevFinanacialYear;
                    if (eTime_ExecuteScalarbool(strSQL))
                    {
                        strSQL = "Update  Proll_EmployeeTaxRegime set IsNewTaxRegime=" + IsNewTaxRegime + " WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + PrevFinanacialYear;
                    }
                    else
                    {
                        strSQL = "Insert into  Proll_EmployeeTaxRegime(EmployeeId,IsNewTaxRegime,FinancialYear) Values(" + EmployeeId + "," + IsNewTaxRegime + "," + PrevFinanacialYear + ")";
                    }
                    eTime_ExecuteNonQuery(strSQL);
                }
                foreach (DataRow dr in dtNextFinanacialYearNewTaxRegime.Rows)
                {
                    int EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                    int IsNewTaxRegime = 0;                    
                    strSQL = "select 1 from  Proll_EmployeeTaxRegime  WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + NextFinanacialYear;
                    if (eTime_ExecuteScalarbool(strSQL))
                    {
                        strSQL = "Update  Proll_EmployeeTaxRegime set IsNewTaxRegime=" + IsNewTaxRegime + " WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + NextFinanacialYear;
                    }
                    else
                    {
                        strSQL = "Insert into  Proll_EmployeeTaxRegime(EmployeeId,IsNewTaxRegime,FinancialYear) Values(" + EmployeeId + "," + IsNewTaxRegime + "," + NextFinanacialYear + ")";
                    }
                    eTime_ExecuteNonQuery(strSQL);
                }

                // The same order holds for NextFinanacialYear: this non-matching loop runs last,
                // so its 1 wins over the earlier 0.
                foreach (DataRow dr in dtNextFinanacialYearOldTaxRegime.Rows)
                {
                    int EmployeeId = Convert.ToInt32(dr["EmployeeId"]);
                    int IsNewTaxRegime = 1;
                    strSQL = "select 1 from  Proll_EmployeeTaxRegime  WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + NextFinanacialYear;
                    if (eTime_ExecuteScalarbool(strSQL))
                    {
                        strSQL = "Update  Proll_EmployeeTaxRegime set IsNewTaxRegime=" + IsNewTaxRegime + " WHERE EmployeeId = " + EmployeeId + " and FinancialYear=" + NextFinanacialYear;
                    }
                    else
                    {
                        strSQL = "Insert into  Proll_EmployeeTaxRegime(EmployeeId,IsNewTaxRegime,FinancialYear) Values(" + EmployeeId + "," + IsNewTaxRegime + "," + NextFinanacialYear + ")";
                    }
                    eTime_ExecuteNonQuery(strSQL);
                }

            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Extra-permission row check of the 20.76 to 20.77 step (and of the Oracle branch of 20.79
        /// to 20.80). Which rows it checked is not known to the code, so it changes nothing and the
        /// statements of the calling step stand on their own.
        /// </summary>
        private void CheckPermissionRowsExtraPermission()
        {
        }

        /// <summary>
        /// Fact-sheet data check of the Oracle branch of the 20.79 to 20.80 step. Which rows it
        /// checked is not known to the code, so it changes nothing and the statements of the
        /// calling step stand on their own.
        /// </summary>
        private void CheckFactSheetDataOracle()
        {
        }
    }
}
