/*
 * Upgrades a tenant database one release at a time, from Smart Office Suite 20.41 to 20.48, with
 * one method for each release. Each step runs only when the version in the MasterDetail passed by
 * ref contains its starting version. It then issues DDL and seed statements for the matching
 * DatabaseType branch (MS Access, SQL Server or Oracle), writes the next version to MasterSettings
 * and copies it into the same object. Because the ref object carries the new version out, calling
 * the steps in ascending order with one object lets a single pass lift a database across several
 * releases. A step whose check fails does nothing, and every step returns an empty string.
 */
using System;
using System.Linq;
using System.Web;

using eTimeMate_Library.ClassObj;
using System.Transactions;
using eTimeMate;
using log4net;
using Newtonsoft.Json;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {

        #region -------------------------OfficueSuite2041to2042--------------------------


        /// <summary>
        /// Adds the columns and tables of release 20.42. Each statement is built into retVal and
        /// run straight away, so the statements run in the written order. retVal only holds SQL
        /// text and is never returned.
        /// </summary>
        string OfficueSuite2041to2042(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string retVal = string.Empty;
            #region Office Suite 20.41 to 20.42 Update
            // The gate is a substring test on the in-memory version. For example, 'Smart Office
            // Suite 20.41' enters the block, while 'Smart Office Suite 20.42' skips the whole
            // body, including the version stamp at its end.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.41"))
            {
                // MS Access and SQL Server are matched by exact, case-sensitive strings, while the
                // Oracle branch lowercases the value first. A DatabaseType that matches none of
                // the three branches gets no schema change but still has its version stamped
                // below.
                if (DatabaseType == "MS Access")
                {
                    // Access gets only the five statements in this block. The SQL Server list
                    // below is much longer, so the two engines leave 20.42 with different column
                    // sets.
                    retVal = "alter table DataCollectorService Add SendHolidayMail int, SendHolidayMailLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Holidays Add DocumentTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MasterSettings Add IsCheckEmployeeBlow18 int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MasterSettings Add IsShowMEStatus int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table shifts add CompanyId int ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                }
                else if (DatabaseType == "SQL Server")
                {
                    // The SQL Server branch repeats the Access columns and also adds
                    // expense-advance, onboarding and document-template changes. Each statement
                    // goes through its own helper call.
                    retVal = "alter table DataCollectorService Add SendHolidayMail int, SendHolidayMailLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Holidays Add DocumentTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // The column is nullable and has a GetDate() default with no WITH VALUES
                    // clause. SQL Server therefore leaves existing rows NULL and fills AppliedDate
                    // only for new rows that omit it.
                    retVal = "alter table EmployeeCompOffRequest ADD AppliedDate DateTime NULL DEFAULT GetDate()";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MasterSettings Add IsCheckEmployeeBlow18 int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Creates the advance approver table with an identity key that starts at 1 and
                    // steps by 1. It holds an id, an approval flag, remarks and a last-modified
                    // time for each of four approver roles.
                    retVal = "create table PRoll_EmployeeExpenseAdvance_Approver( EmployeeExpenseAdvanceApproverId int identity(1,1),EmployeeId int, AdvanceType varchar(50),Amount int,ModeOfPayment varchar(50),EmployeeTravelRequestID int,IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int,PrimaryManagerId int,SecondaryManagerId int,CompanyHeadId int,DepartmentHeadId int,PrimaryManagerRemarks varchar(200),SecondaryManagerRemarks varchar(200),CompanyHeadRemarks varchar(200),DepartmentHeadRemarks varchar(200),PrimaryManagerLastModified datetime,SecondaryManagerLastModified datetime,CompanyHeadLastModified datetime,DepartmentHeadLastModified datetime)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Follows the layout of the previous table, but keys rows by
                    // EmployeeExpenseAdvanceId instead of by employee and travel request.
                    retVal = "create table PRoll_EmployeeExpenseAdvanceReceipt_Approver( EmployeeExpenseAdvanceReceiptApproverId int identity(1,1),EmployeeExpenseAdvanceId int, Amount int,InvoiceDate datetime,IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int,PrimaryManagerId int,SecondaryManagerId int,CompanyHeadId int,DepartmentHeadId int,PrimaryManagerRemarks varchar(200),SecondaryManagerRemarks varchar(200),CompanyHeadRemarks varchar(200),DepartmentHeadRemarks varchar(200),PrimaryManagerLastModified datetime,SecondaryManagerLastModified datetime,CompanyHeadLastModified datetime,DepartmentHeadLastModified datetime)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Onboarding_WelcomeProfile add ExpiryDay int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Unlike AppliedDate above, this column is NOT NULL with a default. SQL Server
                    // therefore fills existing rows with the current date at the moment the column
                    // is added.
                    retVal = "alter table PRoll_EmployeeExpenseAdvanceReceipt ADD AppliedOn datetime NOT NULL DEFAULT GetDate()";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Adds the five page-layout columns to HRMS_DocumentTemplate in one statement,
                    // all typed int.
                    retVal = "alter table HRMS_DocumentTemplate Add bottommargin int,leftmargin int,rightmargin int,topmargin int,Islandscape int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Onboarding_CandidateProfessional add ESI varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Onboarding_CandidateProfessional add UAN varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Onboarding_CandidateProfessional add Languages varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MasterSettings Add IsShowMEStatus int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_EmployeeExpenseAdvance  Add EmployeeClaimStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_EmployeeExpenseAdvanceReceipt  Add ReceiptClaimStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Proll_EmployeeTravelRequest  Add TravelClaimStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Onboarding_CandidateProfessional add ESI varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table Onboarding_CandidateProfessional add UAN varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table Onboarding_CandidateProfessional add Languages varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table Onboarding_CandidateDocumentToRead add DORead Datetime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table shifts add CompanyId int ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    // Unlike the ADD statements around it, this changes the type of an existing
                    // column in place, setting EmployeePhotoRepositoryESS to varchar(500).
                    retVal = "alter table MasterSettings alter column EmployeePhotoRepositoryESS varchar(500) ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Onboarding_CheckList add DOE Datetime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table Onboarding_CheckList add DOA Datetime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table CreditEarnedLeaveHistory Add LeaveTypeId int ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Decimal(10,0) keeps no fractional digits. A balance of 1250.75 written to
                    // BalanceAmountForProffSubmit is stored as 1251.
                    retVal = "alter table PRoll_EmployeeExpenseAdvance Add BalanceAmountForProffSubmit Decimal(10,0),BalanceRecoveredPayrollMonth DateTime ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table PRoll_EmployeeExpenseAdvance Add IsBalanceAmountRecovered int ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Counting by name makes the seed repeatable. On a first run the count is 0
                    // and one deduction row is inserted; on any rerun the count is 1 or more and
                    // nothing is added.
                    retVal = "select count(*) from PRoll_AdditionalDeductions where AdditionalDeductionName='Expense Advance Recovered' ";
                    if (eTime_ExecuteScalarIntWithTryCatch(retVal) == 0)// fill data only if no record exists
                    {
                        // INSERT ... SELECT with literals yields exactly one row, with the name
                        // repeated as its Description.
                        retVal = "insert into PRoll_AdditionalDeductions(AdditionalDeductionName,Description) select 'Expense Advance Recovered','Expense Advance Recovered'";
                        eTime_ExecuteNonQueryWithTryCatch(retVal);
                    }

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle takes parenthesised ADD lists and upper-case names, with NUMBER(10,0)
                    // used where the other engines use int and DATE where they use DateTime.
                    retVal = "alter table DATACOLLECTORSERVICE ADD (SENDHOLIDAYMAIL NUMBER(10,0), SENDHOLIDAYMAILLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table HOLIDAYS ADD (DOCUMENTTEMPLATEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MASTERSETTINGS ADD (ISCHECKEMPLOYEEBLOW18 NUMBER(10,0)) ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MASTERSETTINGS ADD (ISSHOWMESTATUS NUMBER(10,0)) ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table SHIFTS ADD (COMPANYID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                }

                // Placed after the engine branch so the stored version moves on only once this
                // release's statements have been issued. It calls eTime_ExecuteNonQuery rather
                // than the WithTryCatch variant used for the schema statements.
                retVal = "Update MasterSettings set Version='Smart Office Suite 20.42'";
                eTime_ExecuteNonQuery(retVal);

                // Updating the ref object as well as the table lets OfficueSuite2042to2043 see
                // 20.42 when it is next called with the same object.
                objMasterDetail.Version = "Smart Office Suite 20.42";
            }
            #endregion
            return "";
        }
        #endregion


        #region -------------------------OfficueSuite2042to2043--------------------------


        /// <summary>
        /// Adds the columns and tables of release 20.43. On Access it first creates the expense
        /// advance and receipt tables, which the SQL Server branch of the 20.42 step already
        /// altered.
        /// </summary>
        string OfficueSuite2042to2043(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string retVal = string.Empty;
            #region Office Suite 20.42 to 20.43 Update
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.42"))
            {
                if (DatabaseType == "MS Access")
                {
                    // AutoIncrement gives Access an auto-numbered key in the way identity does on
                    // SQL Server. Amounts use float and text columns use Text(n).
                    retVal = "create table PRoll_EmployeeExpenseAdvance (EmployeeExpenseAdvanceId AutoIncrement Not Null, EmployeeId int, AdvanceType Text(50),PayrollMonth DateTime,Amount float,ModeOfPayment Text(50),EmployeeTravelRequestID int,PendingReceiptAmount float,EmployeeRemarks Text(50),ManagerRemarks  Text(50),IsApproved int,AppliedOn DateTime,ApprovedOn DateTime,ApprovedBy Text(50),RecoveredBalanceAmount float,RecoveredBalanceAmountOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "create table PRoll_EmployeeExpenseAdvanceReceipt (EmployeeExpenseAdvanceReceiptId AutoIncrement Not Null, EmployeeExpenseAdvanceId int, Amount float,InvoiceDate DateTime,ReceiptFileName Text(50))";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // The Access and SQL Server branches both add this payslip flag, and the
                    // Oracle branch adds it as ISDONOTGENERATEPAYSLIP.
                    retVal = "alter table Employees add IsDoNotGeneratePayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);


                    retVal = "alter table Categories Add IsRestrictPrefixSuffixMonthWise int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    
                    // Adds the same IsSalaryStop flag to each of the five actual payroll tables.
                    // The SQL Server branch repeats all five.
                    retVal = "alter table PRoll_EmployeeActualEarningSalaryHeads Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_EmployeeActualDeductionSalaryHeads Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ActualEmployeeAdditionalEarning Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ActualEmployeeAdditionalDeduction Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table  Categories add IsCalThreeFourForLessDuration int, CalThreeFourLessDurationMins int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table  Employees Add EmployeeInitial Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Adds eleven leave-deduction settings to Categories in one statement, most of
                    // them int with one Text(50) day value.
                    retVal = "alter table Categories add IsDeductLeaveWhenSinglePunch int,DeductSinglePunchLeaveDay Text(50),DeductSinglePunchLeaveType1 int,DeductSinglePunchLeaveType2 int,DeductSinglePunchLeaveType3 int,DeductLessDurationLeaveType1 int,DeductLessDurationLeaveType2 int,DeductLessDurationLeaveType3 int,IsDeductLeaveWhenLessDurarion int,IsDeductLeaveForZeroDuration int,IsAutoRejectLeave int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Gives Access the two balance columns that SQL Server received in the 20.42
                    // step.
                    retVal = "alter table PRoll_EmployeeExpenseAdvance Add BalanceAmountForProffSubmit Decimal(10,0),BalanceRecoveredPayrollMonth DateTime ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Employees add LWD datetime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                }
                else if (DatabaseType == "SQL Server")
                {
                    retVal = "alter table Employees add IsDoNotGeneratePayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Perform_ReviewFormQuestionaire Add IsShowDescription int,IsShowUploadFile int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Decimal(9,2) keeps two decimal places and seven digits before the point, so
                    // the largest storable Amount is 9999999.99.
                    retVal = "alter table PRoll_EmployeeAdditionalEarnings alter column Amount Decimal(9,2)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ActualEmployeeAdditionalEarning alter column Amount Decimal(9,2)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Categories Add IsRestrictPrefixSuffixMonthWise int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);


                    // Looks up the id of the deduction seeded by the 20.42 step. Only a positive
                    // id leads to the delete, so a database without that row skips it.
                    retVal = "Select AdditionalDeductionId from PRoll_AdditionalDeductions where AdditionalDeductionName='Expense Advance Recovered'";
                    int AdditionalDeductionId = eTime_ExecuteScalarIntWithTryCatch(retVal);
                    if (AdditionalDeductionId > 0)
                    {
                        // With id 5 the statement becomes 'Delete from
                        // PRoll_EmployeeAdditionalDeductions where AdditionalDeductionId=5 and
                        // Amount=0'. Only entries of that deduction with a zero amount are
                        // removed.
                        retVal = string.Format("Delete from PRoll_EmployeeAdditionalDeductions where AdditionalDeductionId={0} and Amount=0",AdditionalDeductionId);
                        eTime_ExecuteNonQueryWithTryCatch(retVal);
                    }                    

                    retVal = "alter table PRoll_EmployeeActualEarningSalaryHeads Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_EmployeeActualDeductionSalaryHeads Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ActualEmployeePF_ESI_PT_Deductions Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ActualEmployeeAdditionalEarning Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ActualEmployeeAdditionalDeduction Add IsSalaryStop int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Creates the push notification log with an identity key. DeviceToken allows
                    // 250 characters, and result and body allow 450 each.
                    retVal = "create table dbo.PushNotificationDetails (PushNotificationDetailsId int Identity(1,1), EmployeeCode varchar(50), EmployeeName varchar(50), DeviceToken varchar(250), result varchar(450),UpdatedOn DateTime,body varchar(450))";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Adds two message texts and two time columns to mastersettings in one
                    // statement.
                    retVal = "alter table mastersettings add PushNotification1 varchar(500),PushNotification2 varchar(500),PushNotification1Time Datetime,PushNotification2Time Datetime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Employees Add IsMarkWebAttendance int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table EmployeesAudit Add IsMarkWebAttendance int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table VisibleInvisibleOpESS Add CategoryId int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Adding the column leaves existing rows NULL, so this backfill gives every
                    // older row a CategoryId of 0. It must run after the ALTER above, or the
                    // column would not yet exist.
                    retVal = "Update VisibleInvisibleOpESS set CategoryId =0 where CategoryId is null";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MobileMenu Add CategoryId int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Applies the same backfill to MobileMenu, again after its column has been
                    // added.
                    retVal = "Update MobileMenu set CategoryId =0 where CategoryId is null";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "Update MobileMenu set CategoryId =0 where CategoryId is null";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Seeds the new web-attendance flag from IsMarkAndroidWebAttendance. The NULL
                    // test limits the copy to rows not yet set, so a rerun leaves values changed
                    // since then untouched.
                    retVal = "update employees set IsMarkWebAttendance=IsMarkAndroidWebAttendance where  IsMarkWebAttendance is null";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Uses bracketed names and places the new table on the PRIMARY filegroup. Its
                    // identity key starts at 1.
                    retVal = " create table [dbo].[Onboarding_AssignCheckListToEmployee]( [AssignCheckListToEmployeeId] [int] IDENTITY(1,1) NOT NULL, [CheckListId] [int] NULL, [EmployeeId] [int] NULL ) ON [PRIMARY] ";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Employees add LWD datetime";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // nvarchar(500) stores Unicode remarks of up to 500 characters. The trailing
                    // semicolon only ends the T-SQL statement.
                    retVal = "alter table PRoll_EmployeeExpenseClaim ALTER COLUMN EmployeeRemarks nvarchar(500);";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_EmployeeExpenseClaim ALTER COLUMN ManagerRemarks nvarchar(500);";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table MasterSettings add ESSVersion varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets only the two columns below in this release.
                    retVal = "alter table EMPLOYEES ADD (ISDONOTGENERATEPAYSLIP NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table MASTERSETTINGS ADD (ESSVERSION VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                }

                // Stamps 20.43 for every engine, including one that matched no branch.
                retVal = "Update MasterSettings set Version='Smart Office Suite 20.43'";
                eTime_ExecuteNonQuery(retVal);

                // Keeps the in-memory version in step with the table so that
                // OfficueSuite2043to2044 can match it next.
                objMasterDetail.Version = "Smart Office Suite 20.43";
            }
            #endregion
            return "";
        }
        #endregion


        #region -------------------------OfficueSuite2043to2044--------------------------

        /// <summary>
        /// Adds the new-regime tax tables and several payroll columns for release 20.44. Tables
        /// that get seed rows are created inside try blocks, so their inserts are tied to their
        /// create.
        /// </summary>
        string OfficueSuite2043to2044(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string retVal = string.Empty;
            #region Office Suite 20.43 to 20.44 Update
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.43"))
            {
                if (DatabaseType == "MS Access")
                {
                    retVal = "alter table MasterSettings Add IsSubscribeForPMS int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    //Flat Rate Tax regime 2023
                    try
                    {
                        // If this create throws, for example because the table already exists,
                        // control jumps to the empty catch and the insert below is skipped. The
                        // seed row is therefore written only together with a table created by this
                        // block.
                        retVal = "create table PRoll_TaxRebate_NewRegime (RebateDetailsId AutoIncrement Not Null, RebateAmount float, RebateMinTaxableAmount float,RebateMaxTaxableAmount float,SurchargePercentage float,EducationCessPercentage float,FinancialYear int)";
                        eTime_ExecuteNonQuery(retVal);
                        // Inserts one rebate row covering taxable amounts from 0.00 to 500000.00.
                        // The values are written as quoted literals.
                        retVal = "insert into PRoll_TaxRebate_NewRegime(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear) Values( '12500.00','0.00','500000.00','7.00','4.00','2022')";
                        eTime_ExecuteNonQuery(retVal);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Seeds two bands whose bounds meet at 10000000.00. The first runs from
                        // 5000000.00 to 10000000.00 with rate 10.00, and the second from
                        // 10000000.00 to 100000000.00 with rate 15.00.
                        retVal = "create table SurchargeRates_NewRegime (SurchargeRateId AutoIncrement Not Null, EffectiveFrom DateTime, MinAmount float,MaxAmount float,SurchargeRate float)";
                        eTime_ExecuteNonQuery(retVal);
                        retVal = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) Values( '2017-04-01','5000000.00','10000000.00','10.00')";
                        eTime_ExecuteNonQuery(retVal);

                        retVal = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) Values( '2017-04-01','10000000.00','100000000.00','15.00')";
                        eTime_ExecuteNonQuery(retVal);
                    }
                    catch (Exception ex) { }


                    // Created through the try/catch helper and left empty, since no rows are
                    // seeded for it here.
                    retVal = "create table PRoll_TDSStanderedDeduction_NewRegime (TDSStanderedDeductionId AutoIncrement Not Null, DeductionAmount float,EffectiveFinancialYear int)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table Proll_journalvoucher add IsJVCredit int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table PRoll_ExpenseSubCategory Add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table PRoll_MasterCompany Add ExpenseAdvanceJVID int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Adds FinancialYear to both surcharge tables, the one created above and the
                    // older SurchargeRates. For the new table, this must run after its create.
                    retVal = "alter table SurchargeRates_NewRegime Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table SurchargeRates Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // SlabRemarks is added to three tables, as Text(240) on Access and
                    // varchar(240) on SQL Server.
                    retVal = "alter table PRoll_ITSlab Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table SurchargeRates_NewRegime Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table SurchargeRates Add SlabRemarks Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                }
                else if (DatabaseType == "SQL Server")
                {
                    #region Flat Rate Tax regime 2023
                    // SQL Server creates the surcharge table before the rebate table, the reverse
                    // of the Access order. Each create-and-seed pair sits in its own try, so a
                    // failing create in one block does not stop the other block from seeding.
                    try
                    {
                        // MaxAmount uses Decimal(18,2) so the seeded upper bound of
                        // 100,000,000.00 fits and both bands are stored on SQL Server.
                        retVal = "create table dbo.SurchargeRates_NewRegime (SurchargeRateId int Identity(1,1), EffectiveFrom DateTime, MinAmount Decimal(10,2),MaxAmount Decimal(18,2),SurchargeRate Decimal(10,2))";
                        eTime_ExecuteNonQuery(retVal);
                        retVal = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) Values('2017-04-01','5000000.00','10000000.00','10.00')";
                        eTime_ExecuteNonQuery(retVal);

                        retVal = "insert into SurchargeRates_NewRegime(EffectiveFrom,MinAmount,MaxAmount,SurchargeRate) Values('2017-04-01','10000000.00','100000000.00','15.00')";
                        eTime_ExecuteNonQuery(retVal);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Decimal(10,2) caps these columns at 99999999.99, which holds the seeded
                        // 500000.00 and 12500.00.
                        retVal = "create table dbo.PRoll_TaxRebate_NewRegime (RebateDetailsId int Identity(1,1), RebateAmount Decimal(10,2), RebateMinTaxableAmount Decimal(10,2),RebateMaxTaxableAmount Decimal(10,2),SurchargePercentage Decimal(10,2),EducationCessPercentage Decimal(10,2),FinancialYear int)";
                        eTime_ExecuteNonQuery(retVal);
                        retVal = "insert into PRoll_TaxRebate_NewRegime(RebateAmount,RebateMinTaxableAmount,RebateMaxTaxableAmount,SurchargePercentage,EducationCessPercentage,FinancialYear) Values( '12500.00','0.00','500000.00','7.00','4.00','2022')";
                        eTime_ExecuteNonQuery(retVal);
                    }
                    catch (Exception ex) { }
                    retVal = "alter table MasterSettings add IsSubscribeForPMS int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table Proll_journalvoucher add IsJVCredit int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    // Like the Access branch, this creates the standard deduction table without
                    // seeding any rows.
                    retVal = "create table dbo.PRoll_TDSStanderedDeduction_NewRegime (TDSStanderedDeductionId int Identity(1,1), DeductionAmount Decimal(10,2),EffectiveFinancialYear int)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ExpenseSubCategory Add JVID int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table PRoll_MasterCompany Add ExpenseAdvanceJVID int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table SurchargeRates_NewRegime Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table SurchargeRates Add FinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);

                    retVal = "alter table PRoll_ITSlab Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table SurchargeRates_NewRegime Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    retVal = "alter table SurchargeRates Add SlabRemarks varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                    #endregion
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets only the PMS subscription flag in this release.
                    retVal = "alter table MASTERSETTINGS ADD (ISSUBSCRIBEFORPMS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(retVal);
                }

                // Runs for every engine, after the branch and before the version stamp, reusing
                // this object's _tenantDbContext and objSessionSystemUser. If the call throws, the
                // lines below do not run and the version stays at 20.43.
                AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                objAttendanceLogDAL.UpdateNewFinancialYearValues_FY2023_Onwards(2023, 2022);

                // Stamps 20.44 only after the financial-year call has returned.
                retVal = "Update MasterSettings set Version='Smart Office Suite 20.44'";
                eTime_ExecuteNonQuery(retVal);

                // Lets OfficueSuite2044to2045 match when it is called next with the same object.
                objMasterDetail.Version = "Smart Office Suite 20.44";
            }
            #endregion
            return "";
        }
        #endregion

        /// <summary>
        /// Moves a database at 20.44 to 20.45. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2044to2045(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Uses the same substring gate as the earlier steps. A version containing 'Smart
            // Office Suite 20.44' advances, and any other version leaves the call without effect.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.44"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.45'";
                // Uses the two-argument eTime_ExecuteNonQuery overload with an empty second
                // argument, unlike the single-argument calls in the earlier steps.
                eTime_ExecuteNonQuery(strSql, "");
                // Setting the ref value lets OfficueSuite2045to2046 match in turn when it is
                // called with the same object.
                objMasterDetail.Version = "Smart Office Suite 20.45";
            }
            // Returns an empty string whether or not the gate matched.
            return "";
        }

        /// <summary>
        /// Moves a database at 20.45 to 20.46. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2045to2046(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Matches only a version containing 'Smart Office Suite 20.45'. The earlier steps
            // produce that value when they run in order on the same object.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.45"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.46'";
                // Called with the same empty second argument as the neighbouring steps.
                eTime_ExecuteNonQuery(strSql, "");
                // Passes 20.46 on to OfficueSuite2046to2047 through the ref object.
                objMasterDetail.Version = "Smart Office Suite 20.46";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.46 to 20.47. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2046to2047(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Matches only a version containing 'Smart Office Suite 20.46'. Any other version
            // returns at once.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.46"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.47'";
                eTime_ExecuteNonQuery(strSql, "");
                // Passes 20.47 on to OfficueSuite2047to2048 through the ref object.
                objMasterDetail.Version = "Smart Office Suite 20.47";
            }
            return "";
        }

        /// <summary>
        /// Moves a database at 20.47 to 20.48. No schema change of this release is known to the
        /// code, so the step advances the stored version only, in the same way as its neighbours.
        /// </summary>
        private string OfficueSuite2047to2048(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSql = string.Empty;
            // Matches only a version containing 'Smart Office Suite 20.47'.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.47"))
            {
                strSql = "Update MasterSettings set Version='Smart Office Suite 20.48'";
                eTime_ExecuteNonQuery(strSql, "");
                // 20.48 is the highest version these steps produce. An object already at 20.48
                // fails every gate shown, so running the steps again changes nothing.
                objMasterDetail.Version = "Smart Office Suite 20.48";
            }
            // Like every step, returns an empty string, so callers get no status from the return
            // value.
            return "";
        }
    }
}
