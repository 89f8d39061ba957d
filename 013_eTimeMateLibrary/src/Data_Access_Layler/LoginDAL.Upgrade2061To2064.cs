/*
 * Upgrades the database schema and seed data across three consecutive product versions, moving the
 * stored version string from Smart Office Suite 20.61 to 20.62, then 20.63, then 20.64. Each
 * method acts only when the MasterDetail's Version contains its starting version. It then runs
 * statements chosen by DatabaseGlobal.DatabaseType, writes the next version into MasterSettings,
 * and sets the passed object's Version through the ref parameter. Because of that ref update,
 * calling the methods in ascending order on one object lets a single pass climb every step.
 * Calling them out of order leaves the later steps skipped until a further call.
 */
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Linq;
using System.Net.Mail;
using System.Security.Authentication;
using System.Timers;
using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using System.Web.DynamicData;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {

        /// <summary>
        /// Upgrades a 20.61 database to 20.62 and returns an empty string in every case. Access
        /// gets the leave-encashment and OD-limit columns. SQL Server gets those plus tax,
        /// sales-visit, customer, advance-payment and FY 2024 slab changes. Oracle gets one column
        /// on USERSFP. Any other DatabaseType value runs no schema statement but still has its
        /// version advanced.
        /// </summary>
        string OfficueSuite2061to2062(ref MasterDetail objMasterDetail,bool IsCloudApp)
        {
            // One string buffer is reused for every statement in the method; each assignment
            // replaces the previous SQL before it is executed.
            string SQLCommand = string.Empty;
            // This acts as the rerun guard: once the version has been moved to 20.62, later calls
            // find no 20.61 and do nothing.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.61"))
            {
                // The Access and SQL Server checks are exact, case-sensitive string comparisons,
                // while the Oracle check further down lowercases the type first.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // The column add and the copy share one try block, so if the add throws (for
                    // example because ReferMonth already exists), the copy is skipped. The
                    // exception is caught and discarded, and the upgrade continues with the
                    // OD-limit columns.
                    try
                    {
                        SQLCommand = "alter table PRoll_EmployeeLeaveEncashment Add ReferMonth  DateTime";
                        eTime_ExecuteNonQuery(SQLCommand, "");

                        // Every existing encashment row gets ReferMonth equal to its PayMonth, so
                        // old rows have a value in the new column. This statement must run after
                        // the add, which creates the column.
                        SQLCommand = "Update PRoll_EmployeeLeaveEncashment set ReferMonth =PayMonth";
                        eTime_ExecuteNonQuery(SQLCommand, "");

                        // Access uses Text(250) for ApplicableODType, where the SQL Server branch
                        // uses varchar(250) for the same column.
                        SQLCommand = "alter table Categories Add ODLimitMaxMinsInMonth int, ODLimitMaxInstanceInMonth int ";
                        eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                        SQLCommand = "alter table categories add ApplicableODType Text(250)";
                        eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    }
                    catch (Exception ex)
                    {
                    }

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Same add-then-copy pair as in the Access branch, with the same rule: a
                    // failed add skips the copy and the branch goes on.
                    try
                    {
                        SQLCommand = "alter table PRoll_EmployeeLeaveEncashment Add ReferMonth  DateTime";
                        eTime_ExecuteNonQuery(SQLCommand, "");

                        SQLCommand = "Update PRoll_EmployeeLeaveEncashment set ReferMonth =PayMonth";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    catch (Exception ex)
                    {
                    }

                    // The count check makes the exemption insert happen at most once per
                    // ExemptionName, so rerunning the upgrade does not add a second 80EEA row.
                    SQLCommand = "Select count(*) from PRoll_TDSExemption where ExemptionName='80EEA - Deduction for Interest on Home Loan for Affordable Housing'";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        // Seeds the exemption with limit values stored as the strings '150000',
                        // effective year '2024', and 0 for both DeductionPercentage and
                        // MaxExemptionOfGross. The description text is stored as given.
                        SQLCommand = "Insert into PRoll_TDSExemption(ExemptionName,SeprateExemptionLimit,ExemptionCategory,ExcelExemptionCategory,MaxExemptionLimit,EffectiveFinancialYear,DeductionPercentage,MaxExemptionOfGross,Description)" + "values('80EEA - Deduction for Interest on Home Loan for Affordable Housing','150000','80EEA - Deduction for Interest on Home Loan for Affordable Housing','80EEA - Deduction for Interest on Home Loan for Affordable Housing','150000','2024',0,0,'Homebuyers can claim an additional deduction of INR 1,50,000 over and above the normal deduction of INR 2,00,000 allowed under Section 24 of the Act. That means, an assessee can claim a total deduction of INR 3,50,000 in a particular financial year by combining the benefits of both the sections.')";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    // Adds the fourth-lender PAN and name columns to both house-property tables.
                    // These statements are not wrapped in a local try block, unlike the
                    // eTime_ExecuteNonQuery calls.
                    SQLCommand = "alter table PRoll_EmployeeLetOutHouseProperty Add Lender4PANNo varchar(75),Lender4Name varchar(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add Lender4PANNo varchar(75),Lender4Name varchar(75)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Table creation and the default-template insert share a try block. If the
                    // create throws because the table already exists, the insert is skipped, so a
                    // rerun does not add a second default row.
                    try
                    {
                        SQLCommand = "create table dbo.SalesForce_VisitTemplate(SalesForceVisitTemplateId [int] IDENTITY(1,1) NOT NULL,Field1Name varchar(50),Field1Type varchar(50),Field1Option varchar(3000),Field1IsMandatory int,Field1VisitFileName varchar(50),Field2Name varchar(50),Field2Type varchar(50),Field2Option varchar(3000),Field2IsMandatory int,Field2VisitFileName varchar(50),Field3Name varchar(50),Field3Type varchar(50),Field3Option varchar(3000),Field3IsMandatory int,Field3VisitFileName varchar(50),Field4Name varchar(50),Field4Type varchar(50),Field4Option varchar(3000),Field4IsMandatory int,Field4VisitFileName varchar(50),Field5Name varchar(50),Field5Type varchar(50),Field5Option varchar(3000),Field5IsMandatory int,Field5VisitFileName varchar(50),Field6Name varchar(50),Field6Type varchar(50),Field6Option varchar(3000),Field6IsMandatory int,Field6VisitFileName varchar(50),Field7Name varchar(50),Field7Type varchar(50),Field7Option varchar(3000),Field7IsMandatory int,Field7VisitFileName varchar(50)) ";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                        // The default template fills five of the seven field slots: Customer Name,
                        // Customer Phone Number, Proof, Meeting OutCome and Remarks. Their
                        // mandatory flags are 1, 1, 0, 1, 0. Slots 6 and 7 get empty names with
                        // type Text and flag 0.
                        SQLCommand = "insert into SalesForce_VisitTemplate(Field1Name,Field1Type,Field1Option,Field1IsMandatory,Field1VisitFileName,Field2Name,Field2Type,Field2Option,Field2IsMandatory,Field2VisitFileName,Field3Name,Field3Type,Field3Option,Field3IsMandatory,Field3VisitFileName,Field4Name,Field4Type,Field4Option,Field4IsMandatory,Field4VisitFileName,Field5Name,Field5Type,Field5Option,Field5IsMandatory,Field5VisitFileName,Field6Name,Field6Type,Field6Option,Field6IsMandatory,Field6VisitFileName,Field7Name,Field7Type,Field7Option,Field7IsMandatory,Field7VisitFileName) values('Customer Name','Text','',1,'','Customer Phone Number','Text','',1,'','Proof','Image','',0,'','Meeting OutCome','DropDown','',1,'','Remarks','TextArea','',0,'','','Text','',0,'','','Text','',0,'')";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    // Adding VisitTemplateName and naming the rows go together. The update touches
                    // every row, which on the first run is the single default template. If the add
                    // throws, the rename is skipped.
                    try
                    {
                        SQLCommand = "alter table dbo.SalesForce_VisitTemplate Add VisitTemplateName varchar(50)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                        SQLCommand = "update SalesForce_VisitTemplate set VisitTemplateName='DefaultTemplate'";
                        eTime_ExecuteNonQuery(SQLCommand, "");

                    }
                    catch (Exception ex)
                    {

                    }
                    SQLCommand = "alter table HRMS_Customers Add EmployeeIds varchar(1500)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Holds one row per employee visit with up to seven values, one per field slot
                    // of SalesForce_VisitTemplate. Each value is limited to varchar(50).
                    SQLCommand = "create table dbo.SalesForce_EmployeeVisitTemplate(SalesForceEmployeeVisitTemplateId [int] IDENTITY(1,1) NOT NULL,EmployeeVisitId int,Field1Value varchar(50),Field2Value varchar(50),Field3Value varchar(50),Field4Value varchar(50),Field5Value varchar(50),Field6Value varchar(50),Field7Value varchar(50))"; 
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");


                    // ParentEmployeeVisitId and IsVisitAddByEmployee are added together in one
                    // statement, so either both columns are added or neither is.
                    SQLCommand = "alter table HRMS_EmployeeVisit Add IsVisitAddByEmployee int, ParentEmployeeVisitId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table HRMS_Customers Add LastUpdatedOn DateTime,LastUpdatedBy varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table Categories Add ODLimitMaxMinsInMonth int, ODLimitMaxInstanceInMonth int ";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table categories add ApplicableODType varchar(250)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Links each visit to a template row by SalesForceVisitTemplateId, the
                    // identity column of SalesForce_VisitTemplate created above.
                    SQLCommand = "alter table hrms_EmployeeVisit Add SalesForceVisitTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table PRoll_EmployeeAdvancePaymentDetails Add OlderAmountToRecover Decimal(10,0),IsAdjustedAgainstPrepayment int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table HRMS_Customers  Add  VisibleToLocationIds varchar(100),VisibleToCompanyIds  varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Adds UserName and Password columns to mastersettings as nvarchar(100).
                    SQLCommand = "alter table mastersettings add UserName nvarchar(100) , Password nvarchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table Proll_Form24QChallanEmployees Add GrossSalaryChallan Decimal(12,2),TotalTaxDeductedChallan  Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table HRMS_Customers Add IsAddedModifiedByEmployee int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    //FY 2024-25 TDS Parameter Updates
                    SQLCommand = "update PRoll_ITSlab set Amount_Minium=300001.00, Amount_Maxium=700000.00,SlabRemarks='Between 3 to 7 lac' where EffectiveFromFinancialYear=2024 and Amount_Minium=300001.00 and Amount_Maxium=600000.00";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "update PRoll_ITSlab set  Amount_Minium=700001.00,  Amount_Maxium=1000000.00,SlabRemarks='Between 7 to 10 lac' where EffectiveFromFinancialYear=2024 and Amount_Minium=600001.00 and Amount_Maxium=900000.00";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "update PRoll_ITSlab set  Amount_Minium=1000001.00,  Amount_Maxium=1200000.00,SlabRemarks='Between 10 to 12 lac' where EffectiveFromFinancialYear=2024 and Amount_Minium=900001.00 and Amount_Maxium=1200000.00";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Sets the new-regime standard deduction for financial year 2024 to 75000 on
                    // every row carrying that year.
                    SQLCommand = "update PRoll_TDSStanderedDeduction_NewRegime set DeductionAmount=75000 where EffectiveFinancialYear=2024";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Creates the NPS 80CCD limit table and seeds one row for financial year 2024
                    // with 14 in both the private and government percentage columns.
                    SQLCommand = "create table dbo.proll_NPS80CCDLimit(NPS80CCDLimitId int identity(1,1),EffectiveFinancialYear int,NPSPrivatePercentage Decimal(10,0),NPSGovermentPercentage Decimal(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "insert into proll_NPS80CCDLimit(EffectiveFinancialYear,NPSPrivatePercentage,NPSGovermentPercentage) Values(2024,14,14)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle takes the parenthesised ADD form and VARCHAR2 types, and this branch
                    // adds only the face-coordinate column.
                    SQLCommand = "alter table USERSFP ADD (FACECORDINATE VARCHAR2(200))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                }
                // Runs for every database type once the 20.61 check has passed. It is outside any
                // local try block, so a failure here is not caught within this method and the
                // in-memory version below is then not changed.
                SQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.62'";
                eTime_ExecuteNonQuery(SQLCommand, "");
                // Setting the ref object's Version lets the next upgrade method, if called with
                // the same object, see 20.62 and proceed.
                objMasterDetail.Version = "Smart Office Suite 20.62";
            }
            return "";
        }
        /// <summary>
        /// Upgrades a 20.62 database to 20.63 and returns an empty string. Access and Oracle get
        /// column additions only. SQL Server also gets new permission rows, a reparented report
        /// permission, new tables, and the move of three settings from MasterSettings into
        /// Categories.
        /// </summary>
        string OfficueSuite2062to20623(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string SQLCommand = string.Empty;
            // Guarded like the previous step: only a version containing 20.62 is processed, so
            // after this method the stored and in-memory version read 20.63.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.62"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // Access gets the same new columns as SQL Server but with Text for strings and
                    // float for the principal and interest amounts. It gets no permission rows and
                    // no column moves.
                    SQLCommand = "alter table SmartProductType add  IsEnterpriseLicense int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table proll_mastercompany add  IsCalculateEmployerESIRoundOff int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table Employees add  AndroidVersion Text(240),ModelName Text(240),PlatformName Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table categories add LapseCompOffDays int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table categories add CheckInCheckOutRadius int,DiffBetweenCheckInCheckOut int,SalesForceVisitTemplateId int,MinVisitForHalf_SalesForce int,MinVisitForFull_SalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table PRoll_EmployeeAdvancePaymentDetails Add AdjusteddAmountToRecover Decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table PRoll_EmployeeAdvance Add PrepayAmount Decimal(10,0),PrepayAmountUpdatedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table PRoll_EmployeeAdvancePaymentDetails Add ReducingPrincipalAmount float,InterestAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table PRoll_EmployeeAdvancePaymentDetails Add BalancePrincipalAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table Companies Add PayslipTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    SQLCommand = "alter table proll_mastercompany add  IsCalculateEmployerESIRoundOff int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table SmartProductType add  IsEnterpriseLicense int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Each permission is inserted only when its PermissionId is absent, so reruns
                    // do not duplicate rows. The ParentId values link the new entries into the
                    // permission tree: 425–428 sit under 149, 429 under 105, and 430 under 429.
                    SQLCommand = "Select count(*) from Permissions where PermissionId=425";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) Values(425,'BankStatement',149)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=426";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) Values(426,'BankFormat',149)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=427";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) Values(427,'Payslip',149)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=428";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) Values(428,'GeneratePayslipReport',149)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=429";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        // 429 must exist before 430 is inserted and before 150 is moved under it,
                        // which this order ensures on a first run.
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) Values(429,'Payroll Reports',105)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=430";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) Values(430,'Customize Payroll Reports',429)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    // Reparents permission 150 under the new 429 entry and renames it, so the
                    // older report permission becomes a child of Payroll Reports.
                    SQLCommand = "Update Permissions set ParentId=429,Permission='Other Payroll Reports' where PermissionId=150";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "create table dbo.MyFavoriteMenus(MyFavoriteMenusId [int] IDENTITY(1,1) NOT NULL,ScreenName varchar(250),ActionMethod varchar(250),ControllerName varchar(250))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table Employees add  AndroidVersion varchar(240),ModelName varchar(240),PlatformName varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Removes permission row 378 outright; this runs on every pass through this
                    // branch, and a missing row simply deletes nothing.
                    SQLCommand = "Delete permissions where permissionid=378";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Sets both FVU version columns to '8.7' on every PRoll_MasterCompany row.
                    SQLCommand = "update PRoll_MasterCompany set FVULatestVersion='8.7',FVU_Version='8.7'";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // The same column is added to DeviceCommands and to DeviceCommands_bck so both
                    // tables keep matching columns.
                    SQLCommand = "alter table DeviceCommands_bck add  CommandExecutedBy varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table DeviceCommands add  CommandExecutedBy varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    //------Move LapseCOmpOff days in Categories from Master Settinngs
                    try
                    {
                        // The order is required: the Categories column must exist before it is
                        // filled, and the MasterSettings value must be read before its column is
                        // dropped. If the add throws, the catch skips the read, copy and drop, so
                        // a rerun leaves existing category values untouched.
                        SQLCommand = "alter table categories add LapseCompOffDays int";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                        SQLCommand = "select LapseCompOffDays from MasterSettings";
                        int intLapseCompOffDays;
                        // Reads the single setting as an int. The same value is then written to
                        // every Categories row, so every category starts with the former global
                        // value.
                        intLapseCompOffDays = eTime_ExecuteScalarInt(SQLCommand, "");
                        SQLCommand = "Update Categories set LapseCompOffDays=" + intLapseCompOffDays.ToString();
                        eTime_ExecuteNonQuery(SQLCommand, "");
                        SQLCommand = "alter table MasterSettings drop column LapseCompOffDays";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    catch (Exception ex)
                    {

                    }

                    //------Move CheckInCheckOutRadius,CheckInCheckoutTimeGaP in Categories 
                    try
                    {
                        // Adds the per-category radius, time-gap and sales-visit columns, then
                        // drops the two old MasterSettings columns. No values are copied across
                        // here, so the new Categories columns start empty. As above, a failed add
                        // skips both drops.
                        SQLCommand = "alter table categories add CheckInCheckOutRadius int,DiffBetweenCheckInCheckOut int,SalesForceVisitTemplateId int,MinVisitForHalf_SalesForce int,MinVisitForFull_SalesForce int";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                        SQLCommand = "alter table MasterSettings drop column CheckInCheckOutRadius";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                        SQLCommand = "alter table MasterSettings drop column DiffBetweenCheckInCheckOut";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    catch (Exception ex)
                    {

                    }
                    // Same guarded insert as the other permissions; 431 is placed under parent
                    // 113.
                    SQLCommand = "Select count(*) from Permissions where PermissionId=431";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) Values(431,'Import Employee Asset',113)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }

                    //Adjusted and Prepayment
                    SQLCommand = "alter table PRoll_EmployeeAdvancePaymentDetails Add AdjusteddAmountToRecover Decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table PRoll_EmployeeAdvance Add PrepayAmount Decimal(10,0),PrepayAmountUpdatedOn DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "create table dbo.proll_AdvancePolicy(AdvancePolicyId INT IDENTITY(1,1) PRIMARY KEY, AdvancePolicyName VARCHAR(100), CompletedMonth INT, MaxAdvanceNTimeGross INT, IsAllowAdvanceIfRunningAdvance INT, MaxEligibleAdvanceAmount INT, MaxNoOfInstallmentForAdvance INT)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table Employees add AdvancePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table MasterSettings Add PayrollWebPhysicalDirectory varchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "create table dbo.Proll_PayslipTemplate(PayslipTemplateId INT IDENTITY(1,1) PRIMARY KEY, PayslipTemplateName VARCHAR(100), bottommargin INT, leftmargin INT, rightmargin INT, topmargin INT, Islandscape INT)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table Comapnies Add PayslipTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // SQL Server stores the reducing principal, interest and balance as
                    // Decimal(10,2).
                    SQLCommand = "alter table PRoll_EmployeeAdvancePaymentDetails Add ReducingPrincipalAmount Decimal(10,2),InterestAmount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table PRoll_EmployeeAdvancePaymentDetails Add BalancePrincipalAmount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table MasterSettings Add IsShowUploadDeleteByDevGroup int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Adds PayslipTemplateId to Companies, which matches the PayslipTemplateId
                    // identity column of Proll_PayslipTemplate created above.
                    SQLCommand = "alter table Companies Add PayslipTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table MasterSettings Add IsShowOldPayrollUI int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle receives only the enterprise-licence flag in this step, as
                    // NUMBER(10,0).
                    SQLCommand = "alter table SMARTPRODUCTTYPE ADD  (ISENTERPRISELICENSE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                }
                // As in the previous step, the stored version is written before the in-memory one.
                // The two lines must stay together so the database and the object agree on 20.63.
                SQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.63'";
                eTime_ExecuteNonQuery(SQLCommand, "");

                objMasterDetail.Version = "Smart Office Suite 20.63";
            }
            return "";
        }
        /// <summary>
        /// Upgrades a 20.63 database to 20.64 and returns an empty string. It adds sales-force
        /// approval, attendance-API and device-command columns on all three database types, and
        /// EmployeesAudit columns on Access and SQL Server. On SQL Server it also adds permissions
        /// and indexes, and extends each monthly AttendanceLogs table from the last three years.
        /// </summary>
        string OfficueSuite2063to2064(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string SQLCommand = string.Empty;
            // Only a version containing 20.63 is upgraded; the method leaves other versions as
            // they are.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.63"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {

                    SQLCommand = "alter table categories  Add AllowAdhocVisit_SalesForce int,AllowAddCustomer_SalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Access limits the API response text to Text(250), while SQL Server and
                    // Oracle use 3000 characters for the same column.
                    SQLCommand = "alter table AttendanceLogs add IsSuccessAttendanceAPI int,AttendanceAPIResponseText text(250)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table DeviceCommands add IsDeleteCommandAfterExecution int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table Categories Add IsCustomerAutoApproval int,IsvisitsAutoApproval int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Adds to EmployeesAudit the bank and policy columns mirrored from employee
                    // data, one statement per column.
                    SQLCommand = "alter table EmployeesAudit Add AccountHolder Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table EmployeesAudit Add IFSCCode Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table EmployeesAudit Add ExpensePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table EmployeesAudit Add AdvancePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table proll_MasterCompany Add IsShowSingleExpensePayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    SQLCommand = "alter table categories  Add AllowAdhocVisit_SalesForce int,AllowAddCustomer_SalesForce int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table AttendanceLogs add IsSuccessAttendanceAPI int,AttendanceAPIResponseText varchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Deletes rows from the single monthly table devicelogs_9_2024 whose remarks
                    // equal one of the three listed strings exactly, leading spaces included.
                    SQLCommand = "delete from devicelogs_9_2024 where remarks  in ('  Offline Punch','  Offline Punch (Offline)','   (Offline)')";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table MasterSettings add RestAPIScheduleTime varchar(50),RestAPILastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Stores named import formats as a FormatName with its selected fields and
                    // status in one VARCHAR(3900) column, plus who last changed it and when.
                    SQLCommand = "create table dbo.ImportEmployeeSelectedDetails(ImportEmployeeSelectedDetailsId INT IDENTITY(1,1) PRIMARY KEY, FormatName VARCHAR(100), SelectedFields VARCHAR(3900), SelectedStatus VARCHAR(50), LastUpdatedOn DateTime, LastUpdatedBy VARCHAR(50))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    SQLCommand = "alter table DeviceCommands add IsDeleteCommandAfterExecution int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Creates a composite index on Title, SerialNumber and Status of
                    // DeviceCommands.
                    SQLCommand = "CREATE NONCLUSTERED INDEX IX_Title_SerialNumber_Status ON [dbo].[DeviceCommands] ([Title],[SerialNumber],[Status])";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Covers lookups by device employee code on EmployeesBio with the listed bio
                    // columns included, so those columns are available from the index itself.
                    SQLCommand = "CREATE NONCLUSTERED INDEX [IX_EmployeeCodeInDeviceUploadUsers] ON [dbo].[EmployeesBio]([EmployeeCodeInDevice] ASC) INCLUDE(BioPassword,CardNumber,Privilege,QRCode,BioId)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "CREATE NONCLUSTERED INDEX [IX_FID_FaceId_FingerPrint] ON [dbo].[UsersFP]([EmployeeCodeInDevice] ASC,DeviceId ASC,BioType Asc) INCLUDE(FID,FaceId)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table Categories Add IsCustomerAutoApproval int,IsvisitsAutoApproval int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table EmployeesAudit Add AccountHolder varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table EmployeesAudit Add IFSCCode varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table EmployeesAudit Add ExpensePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table EmployeesAudit Add AdvancePolicyId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");

                    // Adds the full-and-final-settlement permission group under parent 105, then
                    // its three children under 432. The parent is checked and inserted first so
                    // the children's ParentId refers to an existing row on a first run.
                    SQLCommand = "Select count(*) from Permissions where PermissionId=432";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) values(432,'Full & Final Settlement',105)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=433";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) values(433,'Stop Full & Final Settlement',432)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=434";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) values(434,'Full & Final Settlement',432)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=435";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) values(435,'Settlement Payout Statement',432)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    // The old index must be dropped before the new one with the same name is
                    // created, because SQL Server rejects a second index with an existing name on
                    // the same table. If the drop fails because the index is absent, the create
                    // still runs.
                    SQLCommand = "DROP INDEX [IX_EmployeeCodeInDevice] ON [dbo].[EmployeesBio]";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "CREATE NONCLUSTERED INDEX [IX_EmployeeCodeInDevice] ON [dbo].[EmployeesBio]([EmployeeCodeInDevice] ASC)INCLUDE([Privilege],[BioId],[BioPassword],[CardNumber],[QRCode])";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // A second index on UsersFP keyed the same way as IX_FID_FaceId_FingerPrint
                    // above, but including only FaceId.
                    SQLCommand = "CREATE NONCLUSTERED INDEX [IX_EmployeeCodeInDevice_DeviceId_BioType] ON [dbo].[UsersFP]([EmployeeCodeInDevice] ASC,	[DeviceId] ASC,	[BioType] ASC)INCLUDE([FaceId])";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table proll_MasterCompany Add IsShowSingleExpensePayslip int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    // Two compensatory-off permissions are placed under parent 91, each guarded by
                    // its own existence check.
                    SQLCommand = "Select count(*) from Permissions where PermissionId=436";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) values(436,'Employees CompOffAccural',91)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    SQLCommand = "Select count(*) from Permissions where PermissionId=437";
                    if (eTime_ExecuteScalarInt(SQLCommand, "") == 0)
                    {
                        SQLCommand = "Insert into Permissions(PermissionId,Permission,ParentId) values(437,'Employees EarnedCompOff History',91)";
                        eTime_ExecuteNonQuery(SQLCommand, "");
                    }
                    // Lets each saved visit row record which template its seven field values
                    // belong to.
                    SQLCommand = "alter table SalesForce_EmployeeVisitTemplate add SalesForceVisitTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");


                    // Monthly log tables also need the two API columns that were added to
                    // AttendanceLogs above. The loop starts at today's date three years back, with
                    // the time removed, and steps one month at a time up to today. Each month is
                    // turned into a table name with the month number unpadded, an underscore, then
                    // the four-digit year. Because the day of month never exceeds today's, the
                    // current month is included, giving 37 tables.
                    DateTime dtStartDate;
                    DateTime dtEndDate = DateTime.Now;
                    dtEndDate = dtEndDate.AddYears(-3);
                    dtStartDate = dtEndDate.Date;
                    while (dtStartDate <= DateTime.Now.Date)
                    {
                        string TableName = "AttendanceLogs_" + dtStartDate.ToString("M_yyyy");
                        // A separate local SqlCommand string is used here, so the outer SQLCommand
                        // buffer is not changed by the loop. Months whose table does not exist are
                        // passed to eTime_ExecuteNonQueryWithTryCatch like any other statement.
                        string SqlCommand = "alter table " + TableName + " Add IsSuccessAttendanceAPI int,AttendanceAPIResponseText varchar(3000)";
                        eTime_ExecuteNonQueryWithTryCatch(SqlCommand, "");
                        // AddMonths clamps to the month's last day, so a start on the 31st moves
                        // to the 30th or an earlier day and keeps that day afterwards. Each
                        // calendar month is still visited exactly once.
                        dtStartDate = dtStartDate.AddMonths(1);
                    }
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // Oracle adds only AllowAdhocVisit_SalesForce here; the
                    // AllowAddCustomer_SalesForce column added on Access and SQL Server is not
                    // part of this statement.
                    SQLCommand = "alter table CATEGORIES  ADD (ALLOWADHOCVISIT_SALESFORCE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table ATTENDANCELOGS ADD (ISSUCCESSATTENDANCEAPI NUMBER(10,0),ATTENDANCEAPIRESPONSETEXT VARCHAR2(3000))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table DEVICECOMMANDS ADD (ISDELETECOMMANDAFTEREXECUTION NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                    SQLCommand = "alter table CATEGORIES ADD (ISCUSTOMERAUTOAPPROVAL NUMBER(10,0),ISVISITSAUTOAPPROVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(SQLCommand, "");
                }
                // Finishes the chain at 20.64 for every database type, writing the database first
                // and the in-memory object second. A later call to any of the three methods then
                // finds none of their starting versions and does nothing.
                SQLCommand = "Update MasterSettings set Version='Smart Office Suite 20.64'";
                eTime_ExecuteNonQuery(SQLCommand, "");
                objMasterDetail.Version = "Smart Office Suite 20.64";
            }
            return "";
        }

    }

}
