/*
 * Upgrades a database whose stored version text contains "Smart Office Suite 10.8" to the 10.9
 * schema and seed data, then records the new version. It chooses one dialect branch from
 * DatabaseType: MS Access, SQL Server or Oracle. Each branch sends its own ALTER, CREATE, UPDATE
 * and INSERT statements one at a time through the executor methods inherited from DatabaseGlobal.
 * Most statements go through eTime_ExecuteNonQueryWithTryCatch one by one, while the PF/ESIC
 * seeding and the SQL Server expense changes sit in local try blocks that end silently at the
 * first exception. After any branch, the MasterSettings row and the caller's MasterDetail, passed
 * by ref, both carry the 10.9 text.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using eTimeMate_Library;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Net.Mail;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Auth;
using Microsoft.WindowsAzure.Storage.Blob;
using System.Security.Cryptography;
using eTimeMate;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {

        #region office 10.8 to 10.9        
        /// <summary>
        /// Works on the shared connection settings of DatabaseGlobal, such as DatabaseType, and
        /// changes objMasterDetail.Version in place so the caller sees the upgraded version without
        /// reloading it. IsCloudApp is accepted but not read here.
        /// </summary>
        private string OfficueSuite108to109(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, Boolean IsCloudApp)
        {
            // One string is reused for every statement, so each assignment fully replaces the SQL
            // text before it is executed.
            string CreationQry = string.Empty;
            // The test is a substring match, so "Smart Office Suite 10.8.1" would also enter. Any
            // version text without this substring skips the whole body and returns an empty string
            // with nothing changed.
            if (objMasterDetail.Version.Contains("Smart Office Suite 10.8"))
            {
                // "MS Access" and "SQL Server" must match DatabaseType exactly, including case,
                // whereas the Oracle test below lowercases first. A value matching none of the
                // three skips all schema work but still reaches the version update.
                if (DatabaseType == "MS Access")
                {
                    // Access branch: statements use Access types such as AUTOINCREMENT, Text(n)
                    // and float instead of the SQL Server identity, nvarchar and Decimal forms.
                    CreationQry = "alter table EmployeeReportingManagers add ManagerLevel varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // IsCompnayHead is the exact column spelling, and the audit table below gets
                    // the same spelling. Code that reads these columns must use it as written.
                    CreationQry = "alter table Employees add IsCompnayHead int,IsDepartmentHead int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table employeesaudit Add IsCompnayHead int,IsDepartmentHead int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Creates ApprovalWorkFlow with an autoincrement key and the four role flags.
                    // It must run before the IsLevelBasedWorkFlow ALTER further down, which
                    // targets this table.
                    CreationQry = "create table ApprovalWorkFlow(ApprovalWorkFlowID AUTOINCREMENT Not Null Primary key,WorkFlowType text(50),IsPrimaryManager int,IsSecondaryManager int,IsCompanyHead int,IsDepartmentHead int)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Backfills rows that predate the ManagerLevel column, which the first
                    // statement in this branch adds, so that existing manager links count as
                    // primary. For example, a row with ManagerLevel null becomes 'Primary', while
                    // a row already holding another level keeps it.
                    CreationQry = "Update EmployeeReportingManagers set ManagerLevel='Primary' where ManagerLevel is null";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // The same four approval flags are added to the leave, OD and attendance
                    // regularization approver tables so that all three carry one shape of
                    // per-level approval state.
                    CreationQry = "alter table EmployeeLeaveApprovers Add IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table EmployeeODApprovers Add IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table EmpAttRegularizeApprovers Add IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Depends on the ApprovalWorkFlow create above having already run in this
                    // branch.
                    CreationQry = "alter table ApprovalWorkFlow Add IsLevelBasedWorkFlow int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table CustomizeFormatSettings Add IsTakeCurrentDateInName int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Adds the column that the update after the expense-claim ALTER fills in. That
                    // update needs the column to exist, so this statement must come first.
                    CreationQry = "alter table proll_taxrebate Add OlRegimeFinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table proll_taxrebate Add OlRegimeFinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table MasterSettings Add IsLicenseWithServer int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // The five paid-holiday and week-off counters are float here, while the SQL
                    // Server branch uses Decimal(10,2) for the same columns.
                    CreationQry = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidHolidaysCount float,TotalWeekOffPresentCount float,TotalWeekOffWithoutPresentCount float,TotalPaidHolidaysWithPresentCount float,TotalPaidHolidaysWithoutPresentCount float";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Adds the per-claim-type detail fields to expense claims in Access types.
                    // Each column is added in this one statement.
                    CreationQry = "alter table proll_EmployeeExpenseClaim Add MerchantName Text(50),DepartureFrom  Text(50),ArrivalTo  Text(50),DepartureDateTime DateTime, PNRNumber   Text(50),RepairItems    nvarchar(250),TypeOfFuel     Text(50),ConsuptionType     Text(50),ParkingLocation   Text(50),FromTime   Text(50),ToTime   Text(50),HotelName      Text(50),City      Text(50),CheckInDate      DateTime, CheckOutDate      DateTime, CourseName   Text(50),Institute  Text(50),ConferenceName Text(50),ConferenceOrganizer  Text(50),ConferenceDate DateTime,RestaurantOrEateryName Text(50),GasProvider  Text(50),Quantity  Text(50),ElecticityBoard   Text(50),UnitConsumed   Text(50),NetworkProvider Text(50),NetworkPackage  Text(50),DataConsumedInGB  Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Marks older tax rebate rows with an old-regime year. For example, a row with
                    // FinancialYear 2020 gets OlRegimeFinancialYear 2019, while a row with
                    // FinancialYear 2021 keeps null.
                    CreationQry = "update proll_taxrebate set OlRegimeFinancialYear=2019 where FinancialYear<=2020";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    #region PF ESIC Entries

                    // Both PF/ESIC seed rows share one try. An exception from a count or an insert
                    // ends the block silently, and the upgrade continues to the version update.
                    try
                    {
                        // Counting first makes the insert conditional. A count of 0 inserts the
                        // row, and any other count leaves the table as is, so existing rows for
                        // this date are not duplicated.
                        CreationQry = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom='2020-05-01'";
                        int intpffoundcount = eTime_ExecuteScalarInt(CreationQry, "");
                        if (intpffoundcount == 0)
                        {
                            // Uses plain eTime_ExecuteNonQuery. If it throws, the empty catch
                            // below ends the block and the 2020-08-01 check never runs.
                            CreationQry = "INSERT INTO PRoll_PF_ESICRates (EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage,PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo21Percentage, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare,ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff,GratuityPercentage,GratuityMinServiceCompleted,AccNo2MinCharges,AccNo21MinCharges,AccNo22MinCharges,GratuityDisbursementFormulaId) Values ('2020-05-01', '10', '15000', 0, '0',  '8.33','1.67', '0.5', '0.5', '0', 0, 0,      '0.75', '3.25', '21000','4','5','500','0','0','0')";
                            eTime_ExecuteNonQuery(CreationQry, "");
                        }
                        CreationQry = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom='2020-08-01'";
                        intpffoundcount = eTime_ExecuteScalarInt(CreationQry, "");
                        if (intpffoundcount == 0)
                        {
                            // Differs from the 2020-05-01 row only in PF_EmployeePercentage (12
                            // against 10) and PF_Employeer_RemainingPercentage (3.67 against
                            // 1.67). In both rows the two employer columns add up to the employee
                            // percentage: 8.33 + 1.67 = 10 and 8.33 + 3.67 = 12.
                            CreationQry = "INSERT INTO PRoll_PF_ESICRates (EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage,PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo21Percentage, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare,ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff,GratuityPercentage,GratuityMinServiceCompleted,AccNo2MinCharges,AccNo21MinCharges,AccNo22MinCharges,GratuityDisbursementFormulaId) Values ('2020-08-01', '12', '15000', 0, '0',  '8.33','3.67', '0.5', '0.5', '0', 0, 0,      '0.75', '3.25', '21000','4','5','500','0','0','0')";
                            eTime_ExecuteNonQuery(CreationQry, "");
                        }
                    }
                    catch (Exception)
                    {

                    }
                    #endregion
                }
                else if (DatabaseType == "SQL Server")
                {
                    // SQL Server branch: it covers the Access changes plus more approver columns,
                    // widened formula columns, expense sub-category seeding and a rebuilt
                    // ApprovalWorkFlow.
                    CreationQry = "alter table EmployeeReportingManagers add ManagerLevel varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Runs right after the ManagerLevel column is added, so every pre-existing
                    // reporting link gets 'Primary' before later code reads the level.
                    CreationQry = "Update EmployeeReportingManagers set ManagerLevel='Primary' where ManagerLevel is null";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // The same IsCompnayHead spelling is used as in the Access branch, so shared
                    // reading code works against either database.
                    CreationQry = "alter table Employees add IsCompnayHead int,IsDepartmentHead int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table employeesaudit Add IsCompnayHead int,IsDepartmentHead int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Adds IsLicenseWithServer to MasterSettings, the same table whose Version
                    // column is updated at the end.
                    CreationQry = "alter table MasterSettings Add IsLicenseWithServer int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // When the count or the drop throws, for example because ApprovalWorkFlow does
                    // not exist yet, the empty catch lets execution fall through to the create
                    // below.
                    try
                    {
                        CreationQry = "select count(*) from ApprovalWorkFlow"; //an empty table is dropped and re-created so that the id column is an identity column
                        // Only an empty table is dropped. When the table has rows, it is kept with
                        // its data, and the create below meets an existing table name instead of
                        // replacing it.
                        int intcount = eTime_ExecuteScalarInt(CreationQry, "");
                        if (intcount == 0)
                        {
                            CreationQry = "drop TABLE ApprovalWorkFlow"; //drop the table
                            eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");
                        }

                    }
                    catch (Exception)
                    {

                    }
                    // This must run before the IsLevelBasedWorkFlow ALTER further down, because
                    // that ALTER targets this table. The SQL Server version also carries
                    // WorkFlowName and WorkFlowDescription, which the Access table does not have,
                    // and keeps the earlier table's role-group columns, which DefineWorkFlowDAL writes.
                    CreationQry = "create table dbo.ApprovalWorkFlow(ApprovalWorkFlowID int  identity(1,1),WorkFlowName varchar(50),WorkFlowDescription varchar(200),WorkFlowType varchar(50),IsPrimaryManager int,IsSecondaryManager int,IsCompanyHead int,IsDepartmentHead int,RoleGroup1Id int,RoleGroup2Id int,RoleGroup3Id int,EntityType nvarchar(50))"; //re-create the table again
                    // Whether the table was just dropped or never existed, this create leaves it
                    // with the WorkFlowName, role-group and EntityType columns that the Access
                    // create lacks.
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Besides the four approval flags, SQL Server also stores the approver id,
                    // remarks and last-modified time for each of the four levels. The OD and
                    // regularization approver tables below get the same sixteen columns.
                    CreationQry = "alter table EmployeeLeaveApprovers Add IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int,PrimaryManagerId int,SecondaryManagerId int,CompanyHeadId int,DepartmentHeadId int,PrimaryManagerRemarks varchar(250),SecondaryManagerRemarks varchar(250),CompanyHeadRemarks varchar(250),DepartmentHeadRemarks varchar(250),PrimaryManagerLastModified DateTime,SecondaryManagerLastModified DateTime,CompanyHeadLastModified DateTime,DepartmentHeadLastModified DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table EmployeeODApprovers Add IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int,PrimaryManagerId int,SecondaryManagerId int,CompanyHeadId int,DepartmentHeadId int,PrimaryManagerRemarks varchar(250),SecondaryManagerRemarks varchar(250),CompanyHeadRemarks varchar(250),DepartmentHeadRemarks varchar(250),PrimaryManagerLastModified DateTime,SecondaryManagerLastModified DateTime,CompanyHeadLastModified DateTime,DepartmentHeadLastModified DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table EmpAttRegularizeApprovers Add IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int,PrimaryManagerId int,SecondaryManagerId int,CompanyHeadId int,DepartmentHeadId int,PrimaryManagerRemarks varchar(250),SecondaryManagerRemarks varchar(250),CompanyHeadRemarks varchar(250),DepartmentHeadRemarks varchar(250),PrimaryManagerLastModified DateTime,SecondaryManagerLastModified DateTime,CompanyHeadLastModified DateTime,DepartmentHeadLastModified DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table CustomizeFormatSettings Add IsTakeCurrentDateInName int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // These two statements change the declared size of existing formula columns to
                    // varchar(3000). They do not add new columns.
                    CreationQry = "alter table proll_formula alter column Component varchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table proll_formula alter column Expression varchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Decimal(10,2) keeps two fractional digits, so half-day counts such as 1.5
                    // are stored exactly.
                    CreationQry = "alter table PRoll_EmployeeActualPresentDays Add TotalPaidHolidaysCount Decimal(10,2),TotalWeekOffPresentCount Decimal(10,2),TotalWeekOffWithoutPresentCount Decimal(10,2),TotalPaidHolidaysWithPresentCount Decimal(10,2),TotalPaidHolidaysWithoutPresentCount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Must follow the ApprovalWorkFlow create above. If the table had been dropped
                    // and the create had not run, there would be no table to alter.
                    CreationQry = "alter table ApprovalWorkFlow Add IsLevelBasedWorkFlow int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Adds the column that the next statement fills. The two must stay in this
                    // order.
                    CreationQry = "alter table proll_taxrebate Add OlRegimeFinancialYear int";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // Same cutoff as the Access branch: rows with FinancialYear up to 2020 get
                    // 2019, and later years stay null.
                    CreationQry = "update proll_taxrebate set OlRegimeFinancialYear=2019 where FinancialYear<=2020";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");
                    #region PF ESIC Entries

                    // Identical PF/ESIC seeding to the Access branch, with the same
                    // count-then-insert guard. The guard leaves the existing dated rows untouched
                    // on either dialect.
                    try
                    {
                        CreationQry = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom='2020-05-01'";
                        int intpffoundcount = eTime_ExecuteScalarInt(CreationQry, "");
                        if (intpffoundcount == 0)
                        {
                            CreationQry = "INSERT INTO PRoll_PF_ESICRates (EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage,PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo21Percentage, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare,ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff,GratuityPercentage,GratuityMinServiceCompleted,AccNo2MinCharges,AccNo21MinCharges,AccNo22MinCharges,GratuityDisbursementFormulaId) Values ('2020-05-01', '10', '15000', 0, '0',  '8.33','1.67', '0.5', '0.5', '0', 0, 0,      '0.75', '3.25', '21000','4','5','500','0','0','0')";
                            eTime_ExecuteNonQuery(CreationQry, "");
                        }
                        CreationQry = "Select count(*) from PRoll_PF_ESICRates where EffectiveFrom='2020-08-01'";
                        intpffoundcount = eTime_ExecuteScalarInt(CreationQry, "");
                        if (intpffoundcount == 0)
                        {
                            CreationQry = "INSERT INTO PRoll_PF_ESICRates (EffectiveFrom, PF_EmployeePercentage, PF_EmployeeCutOff, IsApplySpecialCutOff, SpecialCutOff, PF_Employeer_PensionfundPercentage,PF_Employeer_RemainingPercentage, AccNo2Percentage, AccNo21Percentage, AccNo22Percentage, IsRestrictEmployeerShare, IsRestrictEmployeeShare,ESIC_EmployeePercentage, ESIC_EmployeerPercentage, ESIC_CutOff,GratuityPercentage,GratuityMinServiceCompleted,AccNo2MinCharges,AccNo21MinCharges,AccNo22MinCharges,GratuityDisbursementFormulaId) Values ('2020-08-01', '12', '15000', 0, '0',  '8.33','3.67', '0.5', '0.5', '0', 0, 0,      '0.75', '3.25', '21000','4','5','500','0','0','0')";
                            eTime_ExecuteNonQuery(CreationQry, "");
                        }
                    }
                    catch (Exception)
                    {

                    }
                    #endregion
                    #region Expense Module Alterations


                    // Every statement in this block uses plain eTime_ExecuteNonQuery inside one
                    // try. The first exception, for example a column that already exists, skips
                    // every later expense statement, including the sub-category inserts.
                    try
                    {
                        // Adds the expense-claim detail columns in nvarchar, plus
                        // ExpenseDetailsDescription and FuelDistance_volume, which the Access
                        // branch does not add.
                        CreationQry = "alter table proll_EmployeeExpenseClaim Add MerchantName nvarchar(50),DepartureFrom  nvarchar(50),ArrivalTo  nvarchar(50),DepartureDateTime DateTime, PNRNumber   nvarchar(50),RepairItems    nvarchar(250),TypeOfFuel     nvarchar(50),ConsuptionType     nvarchar(50),ParkingLocation   nvarchar(50),FromTime   nvarchar(50),ToTime   nvarchar(50),HotelName      nvarchar(50),City      nvarchar(50),CheckInDate      DateTime, CheckOutDate      DateTime, CourseName   nvarchar(50),Institute  nvarchar(50),ConferenceName nvarchar(50),ConferenceOrganizer  nvarchar(50),ConferenceDate DateTime,RestaurantOrEateryName nvarchar(50),GasProvider  nvarchar(50),Quantity  nvarchar(50),ElecticityBoard   nvarchar(50),UnitConsumed   nvarchar(50),NetworkProvider nvarchar(50),NetworkPackage  nvarchar(50),DataConsumedInGB  nvarchar(50),ExpenseDetailsDescription nvarchar(500),FuelDistance_volume nvarchar(50)";
                        eTime_ExecuteNonQuery(CreationQry, "");



                        // IsSystemGenerated must exist before the sub-category inserts below,
                        // which all set it to 1.
                        CreationQry = "alter table PRoll_ExpenseSubCategory Add IsSystemGenerated int";
                        eTime_ExecuteNonQuery(CreationQry, "");

                        // Drops the per-sub-category approval level and reviewer options. A single
                        // DROP COLUMN with a comma list is SQL Server syntax.
                        CreationQry = "alter table PRoll_ExpenseSubCategory drop column IsSingleLevelApproval,IsTwoLevelApproval,IsThreeLevelApproval,IsFirstReviewerCanReject,IsFirstReviewerCanOverrideAmount,IsSecondReviewerCanReject,IsSecondReviewerCanOverrideAmount,IsThirdReviewerCanReject,IsThirdReviewerCanOverrideAmount";
                        eTime_ExecuteNonQuery(CreationQry, "");

                        CreationQry = "alter table PRoll_ExpenseSubCategory drop column PerClaimMaxAmount,ClaimMaxMonthAmount,ClaimMaxYearAmount";
                        eTime_ExecuteNonQuery(CreationQry, "");

                        // Creates the parent category that all the seeded sub-categories below
                        // hang under. The insert has no existence check, so repeating it adds
                        // another 'SystemDefined' row.
                        CreationQry = "insert into PRoll_ExpenseCategory(ExpenseName,Remarks) values('SystemDefined','')";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        // The id is read back by name rather than taken from the insert. The
                        // resulting integer is then concatenated into each sub-category insert
                        // that follows.
                        CreationQry = "Select ExpenseCategoryId from  PRoll_ExpenseCategory where ExpenseName='SystemDefined'";
                        int intexpensecatid = eTime_ExecuteScalarInt(CreationQry, "");
                        // Each of the fifteen inserts from here on links one fixed claim type to
                        // the SystemDefined category, marks it active with 1 and flags it with
                        // IsSystemGenerated 1.
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Air Fare Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Train Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");

                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Bus Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");

                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Vehicle Repair Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");

                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Fuel Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");

                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Parking Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Hotel/Accommodation Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Education/Training Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Conference Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Entertainment Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Restaurant Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Cooking Gas Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Electricity Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Mobile Bill Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                        CreationQry = "insert into PRoll_ExpenseSubCategory(ExpenseCategoryId,IsActive,ExpenseSubCategory,IsSystemGenerated) values(" + intexpensecatid.ToString() + ",1,'Internet/Broadband Claim',1)";
                        eTime_ExecuteNonQuery(CreationQry, "");
                    }
                    catch (Exception)
                    {

                    }
                    #endregion
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle branch: it uses upper-case identifiers, parenthesised ADD lists and
                    // NUMBER(10,0) or INT types, and covers a smaller set of changes than the
                    // other two branches.
                    CreationQry = "alter table EMPLOYEEREPORTINGMANAGERS ADD (MANAGERLEVEL VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table EMPLOYEES ADD (ISCOMPNAYHEAD NUMBER(10,0),ISDEPARTMENTHEAD NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // The Oracle ApprovalWorkFlow holds only the workflow type and the four role
                    // flags, with no id column.
                    CreationQry = "create table APPROVALWORKFLOW(WORKFLOWTYPE VARCHAR(50),ISPRIMARYMANAGER NUMBER(10,0),ISSECONDARYMANAGER NUMBER(10,0),ISCOMPANYHEAD INT,ISDEPARTMENTHEAD NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // The mixed-case table and column names here still resolve, because Oracle
                    // treats unquoted identifiers as upper case.
                    CreationQry = "Update EmployeeReportingManagers set ManagerLevel='Primary' where ManagerLevel is null";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    // The same four approval flags as the Access branch are added to the three
                    // Oracle approver tables.
                    CreationQry = "alter table EMPLOYEELEAVEAPPROVERS ADD (ISPRIMARYMANAGERAPPROVED INT,ISSECONDARYAPPROVED INT,ISCOMPANYHEADAPPROVED INT,ISDEPARTMENTHEADAPPROVED INT)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table EMPLOYEEODAPPROVERS ADD (ISPRIMARYMANAGERAPPROVED INT,ISSECONDARYAPPROVED INT,ISCOMPANYHEADAPPROVED INT,ISDEPARTMENTHEADAPPROVED INT)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");

                    CreationQry = "alter table EMPATTREGULARIZEAPPROVERS ADD (ISPRIMARYMANAGERAPPROVED INT,ISSECONDARYAPPROVED INT,ISCOMPANYHEADAPPROVED INT,ISDEPARTMENTHEADAPPROVED INT)";
                    eTime_ExecuteNonQueryWithTryCatch(CreationQry, "");


                    // Uses a separate local string instead of CreationQry, but it is executed the
                    // same way as the other statements.
                    string strSqlOracle2 = "alter table CUSTOMIZEFORMATSETTINGS ADD (ISTAKECURRENTDATEINNAME NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSqlOracle2, "");
                }
                // Runs after whichever branch was taken, or none at all. It goes through plain
                // eTime_ExecuteNonQuery, not the try/catch variant the schema statements use. The
                // statement has no WHERE clause, so every MasterSettings row gets the 10.9 text.
                CreationQry = "Update MasterSettings set Version='Smart Office Suite 10.9'";
                eTime_ExecuteNonQuery(CreationQry, "");
                // Updates the caller's object through the ref parameter so it matches the stored
                // version, which no longer contains the 10.8 text this method checks for.
                objMasterDetail.Version = "Smart Office Suite 10.9";
            }
            // Every path through the method returns an empty string, whether the upgrade ran or
            // the version check skipped it.
            return "";
        }
        #endregion
    }
}
