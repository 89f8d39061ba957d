/*
 * Upgrades the database schema by two release steps, from 20.39 to 20.40 and then from 20.40 to
 * 20.41, within the partial LoginDAL class. Each step first checks the version text on the
 * MasterDetail it receives. It then runs a branch of ALTER, CREATE and UPDATE statements chosen by
 * the inherited DatabaseType string, and finally writes the new version both to MasterSettings and
 * to the same object through its ref parameter. Because the first step leaves the object at 20.40,
 * calling the second step afterwards with that same object applies both upgrades in one pass. Many
 * 20.40 statements copy a global MasterSettings value into a new Categories column, so each
 * category starts with the old global setting.
 */
using System;
using eTimeMate;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public  partial class LoginDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Runs the 20.39 to 20.40 step only when objMasterDetail.Version contains the 20.39
        /// marker; any other version leaves the database and the object untouched. It always
        /// returns an empty string, so the outcome is visible only through objMasterDetail.Version,
        /// which becomes the 20.40 text once every statement has run.
        /// </summary>
        private string OfficueSuite2039to2040(ref MasterDetail objMasterDetail,bool IsCloudApp)
		{

            string Sqlstr = string.Empty;
            // Contains is used rather than equality, so a stored version text with extra
            // characters around the 20.39 marker still qualifies.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.39"))
            {
                // The Access and SQL Server names are compared exactly and case-sensitively, while
                // the Oracle branch lowercases first. A DatabaseType that matches none of the
                // three runs no schema statements but still reaches the version update at the end.
                if (DatabaseType == "MS Access")
                {
                    // These plain column additions go through the helper with no local try block.
                    // The Categories changes below each sit in their own try, because each pairs
                    // its ALTER with a backfill that depends on it.
                    Sqlstr = "alter table Roles add IsAdmin int,IsManager int,IsComplnFreeLogin int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table PRoll_PF_ESICRates Add CompanyId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table categories Add IsDeductLeaveForZeroDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add InterestPaidDuringPreConstruction float";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table Employees Add IsRequestFromNewSOApp int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");

                    // Each Categories block follows one pattern: add the column, read the matching
                    // global setting from MasterSettings, then write it into every Categories row,
                    // since the UPDATE has no WHERE. If the ALTER throws, for example on a rerun
                    // after the column exists, control jumps to the empty catch and the select and
                    // update are skipped. Per-category values already stored are therefore not
                    // overwritten.
                    try
                    {
                        Sqlstr = "alter table Categories add MaxAloweAttRegularizeInMonth_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select AllowedAttRegInMonth from MasterSettings";
                        int AllowedAttRegInMonth = eTime_ExecuteScalarInt(Sqlstr, "");
                        // The int is concatenated into the SQL text, so a setting of 3 produces
                        // "Update Categories set MaxAloweAttRegularizeInMonth_Days=3", applied to
                        // all categories.
                        Sqlstr = "Update Categories set MaxAloweAttRegularizeInMonth_Days=" + AllowedAttRegInMonth.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add PostOutDoorAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        // The global ODAppliedBeforeDays value seeds the per-category
                        // PostOutDoorAppliedWithIn_Days column.
                        Sqlstr = "select ODAppliedBeforeDays from MasterSettings";
                        int ODAppliedBeforeDays = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set PostOutDoorAppliedWithIn_Days=" + ODAppliedBeforeDays.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add PostAttRegularizeAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        // The setting and column names differ here: GPAttReg feeds
                        // PostAttRegularizeAppliedWithIn_Days.
                        Sqlstr = "select GPAttReg from MasterSettings";
                        int GPAttReg = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set PostAttRegularizeAppliedWithIn_Days=" + GPAttReg.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        // In the Access branch only the column is added for OT. No MasterSettings
                        // value is copied, so existing rows keep whatever the ALTER gives them.
                        Sqlstr = "alter table Categories add OTAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add PreLeaveAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select AdvanceHoursLeave from MasterSettings";
                        int AdvanceHoursLeave = eTime_ExecuteScalarInt(Sqlstr, "");
                        // The setting is read as hours while the new column counts days, so it is
                        // divided by 24 with integer division. For example, 50 hours becomes 2
                        // days, and any value under 24 becomes 0.
                        AdvanceHoursLeave = AdvanceHoursLeave / 24;
                        Sqlstr = "Update Categories set PreLeaveAppliedWithIn_Days=" + AdvanceHoursLeave.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add PostLeaveAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        // PostLeaveDays is copied as is, with no unit conversion, unlike the leave
                        // lead time above.
                        Sqlstr = "select PostLeaveDays from MasterSettings";
                        int PostLeaveDays = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set PostLeaveAppliedWithIn_Days=" + PostLeaveDays.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        // The setting and the new column share the name IsRejectBlankLocation. The
                        // IMEI, geo-fencing, selfie and auto-reject blocks that follow work the
                        // same way.
                        Sqlstr = "alter table Categories add IsRejectBlankLocation int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsRejectBlankLocation from MasterSettings";
                        int IsRejectBlankLocation = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsRejectBlankLocation=" + IsRejectBlankLocation.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add IsValidateIMEI int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsValidateIMEI from MasterSettings";
                        int IsValidateIMEI = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsValidateIMEI=" + IsValidateIMEI.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add IsValidateGeoFencing int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsValidateGeoFencing from MasterSettings";
                        int IsValidateGeoFencing = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsValidateGeoFencing=" + IsValidateGeoFencing.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add IsRejectBlankSelfie int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsRejectBlankSelfie from MasterSettings";
                        int IsRejectBlankSelfie = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsRejectBlankSelfie=" + IsRejectBlankSelfie.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        Sqlstr = "alter table Categories add IsAutoRejectLeave int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsAutoRejectLeave from MasterSettings";
                        int IsAutoRejectLeave = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsAutoRejectLeave=" + IsAutoRejectLeave.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        // Here the names differ: the global IsRemarksApplicable feeds the new
                        // IsClockInOutRemarksApplicable column.
                        Sqlstr = "alter table Categories add IsClockInOutRemarksApplicable int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsRemarksApplicable from MasterSettings";
                        int IsRemarksApplicable = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsClockInOutRemarksApplicable=" + IsRemarksApplicable.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }

                }
                else if (DatabaseType == "SQL Server")
                {
                    // This branch repeats the Access additions with SQL Server types. It adds
                    // statements found only here: the survey INSERT_DATE column, the usage index,
                    // two expense-advance tables, the OT approval columns, the permission row and
                    // the overseas device limit.
                    Sqlstr = "alter table Roles add IsAdmin int,IsManager int,IsComplnFreeLogin int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table HRMS_EmployeeSurveryQuestionAnswer ADD INSERT_DATE datetime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table PRoll_PF_ESICRates Add CompanyId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table categories Add IsDeductLeaveForZeroDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // Uses Decimal(12,2) where Access used float, so the amount keeps exactly two
                    // decimal places.
                    Sqlstr = "alter table PRoll_EmployeeSelfOccupiedHouseProperty Add InterestPaidDuringPreConstruction Decimal(12,2)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // The composite index orders EmployeeId ascending, then StartDate and AppName
                    // descending. This suits reads that filter by employee and take the newest
                    // StartDate rows first. A second CREATE with the same index name fails.
                    Sqlstr = "CREATE NONCLUSTERED INDEX IX_EmployeeId_StartDate_AppName ON dbo.ScreenCapture_EmpAppUsage(EmployeeId ASC,StartDate desc,AppName desc)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table Employees Add IsRequestFromNewSOApp int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // Identity(1,1) numbers advances from 1 upward in steps of 1. The amount
                    // columns are Decimal(10,0), so they hold whole amounts with no fractional
                    // part.
                    Sqlstr = "create table dbo.PRoll_EmployeeExpenseAdvance (EmployeeExpenseAdvanceId int Identity(1,1), EmployeeId int, AdvanceType Varchar(50),PayrollMonth DateTime,Amount Decimal(10,0),ModeOfPayment Varchar(50),EmployeeTravelRequestID int,PendingReceiptAmount Decimal(10,0),EmployeeRemarks varchar(50),ManagerRemarks  varchar(50),IsApproved int,AppliedOn DateTime,ApprovedOn DateTime,ApprovedBy varchar(50),RecoveredBalanceAmount Decimal(10,0),RecoveredBalanceAmountOn DateTime)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // Receipts refer to an advance through EmployeeExpenseAdvanceId, but no
                    // foreign key is declared, so the database does not enforce the link. The
                    // 20.41 step adds approval columns to this table, so it must exist before that
                    // step runs.
                    Sqlstr = "create table dbo.PRoll_EmployeeExpenseAdvanceReceipt (EmployeeExpenseAdvanceReceiptId int Identity(1,1), EmployeeExpenseAdvanceId int, Amount Decimal(10,0),InvoiceDate DateTime,ReceiptFileName varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // For each of four approver levels (primary manager, secondary manager,
                    // company head, department head), this adds an approval flag, the approver id,
                    // remarks and a last-modified time.
                    Sqlstr = "alter table EmployeeOTApproved Add IsPrimaryManagerApproved int,IsSecondaryApproved int,IsCompanyHeadApproved int,IsDepartmentHeadApproved int,PrimaryManagerId int,SecondaryManagerId int,CompanyHeadId int,DepartmentHeadId int,PrimaryManagerRemarks varchar(250),SecondaryManagerRemarks varchar(250),CompanyHeadRemarks varchar(250),DepartmentHeadRemarks varchar(250),PrimaryManagerLastModified DateTime,SecondaryManagerLastModified DateTime,CompanyHeadLastModified DateTime,DepartmentHeadLastModified DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // The count check means permission 422 is inserted only when no row with that
                    // id exists, so repeated runs add it at most once. The insert is outside any
                    // try block, so an exception there leaves the method before the version
                    // update.
                    Sqlstr = "Select count(*) from Permissions where PermissionId=422";
                    if(eTime_ExecuteScalarInt(Sqlstr,"")==0)
                    {
                        Sqlstr = "Insert into Permissions(PermissionId,Permission,ParentId) values(422,'ParallelDatabaseImport',0)";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }

                    // These are the same add-then-backfill blocks as in the Access branch, with
                    // the same skip-on-failure behaviour.
                    try
                    {
                        Sqlstr = "alter table Categories add MaxAloweAttRegularizeInMonth_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select AllowedAttRegInMonth from MasterSettings";
                        int AllowedAttRegInMonth = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set MaxAloweAttRegularizeInMonth_Days=" + AllowedAttRegInMonth.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                 
                    try
                    {
                        Sqlstr = "alter table Categories add PostOutDoorAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select ODAppliedBeforeDays from MasterSettings";
                        int ODAppliedBeforeDays = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set PostOutDoorAppliedWithIn_Days=" + ODAppliedBeforeDays.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                 
                    try
                    {
                        Sqlstr = "alter table Categories add PostAttRegularizeAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select GPAttReg from MasterSettings";
                        int GPAttReg = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set PostAttRegularizeAppliedWithIn_Days=" + GPAttReg.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                
                    try
                    {
                        // Unlike the Access branch, OTAppliedWithIn_Days is seeded here. Its value
                        // comes from ODAppliedBeforeDays, the same setting used for
                        // PostOutDoorAppliedWithIn_Days above.
                        Sqlstr = "alter table Categories add OTAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select ODAppliedBeforeDays from MasterSettings";
                        int ODAppliedBeforeDays = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set OTAppliedWithIn_Days=" + ODAppliedBeforeDays.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                  
                    try
                    {
                        Sqlstr = "alter table Categories add PreLeaveAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select AdvanceHoursLeave from MasterSettings";
                        int AdvanceHoursLeave = eTime_ExecuteScalarInt(Sqlstr, "");
                        // Hours become whole days by integer division, so 72 gives 3 and 23 gives
                        // 0.
                        AdvanceHoursLeave = AdvanceHoursLeave / 24;
                        Sqlstr = "Update Categories set PreLeaveAppliedWithIn_Days=" + AdvanceHoursLeave.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                 
                    try
                    {
                        Sqlstr = "alter table Categories add PostLeaveAppliedWithIn_Days int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select PostLeaveDays from MasterSettings";
                        int PostLeaveDays = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set PostLeaveAppliedWithIn_Days=" + PostLeaveDays.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                  
                    try
                    {
                        Sqlstr = "alter table Categories add IsRejectBlankLocation int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsRejectBlankLocation from MasterSettings";
                        int IsRejectBlankLocation = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsRejectBlankLocation=" + IsRejectBlankLocation.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                   
                    try
                    {
                        Sqlstr = "alter table Categories add IsValidateIMEI int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsValidateIMEI from MasterSettings";
                        int IsValidateIMEI = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsValidateIMEI=" + IsValidateIMEI.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                  
                    try
                    {
                        Sqlstr = "alter table Categories add IsValidateGeoFencing int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsValidateGeoFencing from MasterSettings";
                        int IsValidateGeoFencing = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsValidateGeoFencing=" + IsValidateGeoFencing.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                   
                    try
                    {
                        Sqlstr = "alter table Categories add IsRejectBlankSelfie int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsRejectBlankSelfie from MasterSettings";
                        int IsRejectBlankSelfie = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsRejectBlankSelfie=" + IsRejectBlankSelfie.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                  
                    try
                    {
                        Sqlstr = "alter table Categories add IsAutoRejectLeave int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsAutoRejectLeave from MasterSettings";
                        int IsAutoRejectLeave = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsAutoRejectLeave=" + IsAutoRejectLeave.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }
                   
                    try
                    {
                        Sqlstr = "alter table Categories add IsClockInOutRemarksApplicable int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        Sqlstr = "select IsRemarksApplicable from MasterSettings";
                        int IsRemarksApplicable = eTime_ExecuteScalarInt(Sqlstr, "");
                        Sqlstr = "Update Categories set IsClockInOutRemarksApplicable=" + IsRemarksApplicable.ToString();
                        eTime_ExecuteNonQuery(Sqlstr, "");
                    }
                    catch (Exception ex) { }

                    // Adds the overseas device limit to MasterSettings. When DeviceDAL reports at
                    // least one overseas device the limit is set to 100; otherwise the new column
                    // is left as the ALTER created it. DeviceDAL is built from this class's
                    // _tenantDbContext and objSessionSystemUser, so it queries the same database.
                    // If the ALTER throws, the count and the update are skipped.
                    try
                    {
                        Sqlstr = "alter table MasterSettings Add MaxAllowedOverseasDevice int";
                        eTime_ExecuteNonQuery(Sqlstr, "");
                        DeviceDAL obj = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                        if (obj.GetOverSeaseDeviceCount() > 0)
                        {
                            Sqlstr = "Update MasterSettings set MaxAllowedOverseasDevice=100";
                            eTime_ExecuteNonQuery(Sqlstr, "");
                        }
                    }
                    catch (Exception ex) { }

                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // The Oracle branch only adds columns, using the parenthesized ADD (...) form,
                    // NUMBER(10,0) for integers and VARCHAR2 for text. It copies no MasterSettings
                    // values into Categories, and EMPLOYEESAUDIT gets its new column only in this
                    // branch.
                    Sqlstr = "alter table  EMPLOYEESAUDIT ADD (EMPLOYEEINITIAL VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table  EMPLOYEES ADD (ISREQUESTFROMNEWSOAPP NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CATEGORIES ADD (OTAPPROVALWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CATEGORIES ADD (PRELEAVEAPPROVALWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CATEGORIES ADD (POSTLEAVEAPPROVALWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CATEGORIES ADD (POSTATTREGULARIZEAPPROVALWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CATEGORIES ADD (POSTOUTDOORAPPROVALWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CATEGORIES ADD (MAXALOWEATTREGULARIZEINMONTH_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                }
                // This runs after whichever branch ran, including when none matched. Writing the
                // version last means an exception escaping an earlier statement leaves
                // MasterSettings at 20.39, so this method would run the whole step again for that
                // version.
                Sqlstr = "Update MasterSettings set Version='Smart Office Suite 20.40'";
                eTime_ExecuteNonQuery(Sqlstr, "");
                // Updating the ref object lets OfficueSuite2040to2041, when later called with the
                // same object, pass its 20.40 check without rereading MasterSettings.
                objMasterDetail.Version = "Smart Office Suite 20.40";
            }
            return "";
        }

        /// <summary>
        /// Same shape as the previous step: it runs only when the version contains the 20.40 marker
        /// and issues the provider's statements through the helper, with no local try blocks and no
        /// backfills. It then records 20.41 in MasterSettings and in objMasterDetail, and always
        /// returns an empty string.
        /// </summary>
        private string OfficueSuite2040to2041(ref MasterDetail objMasterDetail, bool IsCloudApp)
		{
         
            string Sqlstr = string.Empty;
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.40"))
            {
                if (DatabaseType == "MS Access")
                {
                    // Access uses Text(50) where SQL Server uses varchar(50) and Oracle uses
                    // VARCHAR2(50).
                    Sqlstr = "alter table ParallelDatabaseExportDetails add BranchNameMappedField Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table MasterSettings Add IsSingleDataFP int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // Dropping DeviceLocation and adding it back as int discards any values the
                    // old column held. Only the Access branch retypes the column this way.
                    Sqlstr = "alter table Devices DROP COLUMN DeviceLocation";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table Devices Add  DeviceLocation int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CreditEarnedLeaveHistory Add  PayrollToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CreditEarnedLeaveHistory Add  MaxLeaveToBeCredited float";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // Text(240) here against varchar(3500) on SQL Server, so a formula expression
                    // longer than 240 characters can be stored only on SQL Server.
                    Sqlstr = "alter table proll_EarnedDayWiseProduction Add FinalDailyFormulaExpression Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table DataCollectorService Add SendHolidayMail int, SendHolidayMailLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table Holidays Add DocumentTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // There is no WHERE clause, so every row of PRoll_EmployeesVolPF gets
                    // EffectiveTo 3000-01-01, including rows that already had an end date. The
                    // Oracle branch does not run this update.
                    Sqlstr = "update PRoll_EmployeesVolPF set EffectiveTo='3000-01-01'";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                }
                else if (DatabaseType == "SQL Server")
                {
                    Sqlstr = "alter table ParallelDatabaseExportDetails add BranchNameMappedField varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table MasterSettings Add IsSingleDataFP int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // This extends the receipt table that the SQL Server branch of the 20.39 to
                    // 20.40 step creates. Neither of the other providers creates or alters that
                    // table.
                    Sqlstr = "alter table PRoll_EmployeeExpenseAdvanceReceipt add IsApproved int,ApprovedOrDeclineOn Datetime,ApproveOrDeclinedBy varchar(50),EmployeeRemarks varchar(500),ManagerRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");

                    Sqlstr = "alter table CreditEarnedLeaveHistory Add  PayrollToMonth DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // Decimal(10,0) stores whole numbers, while the Access branch uses float for
                    // the same column, so fractional values are kept only on Access.
                    Sqlstr = "alter table CreditEarnedLeaveHistory Add  MaxLeaveToBeCredited Decimal(10,0)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // The help-desk ticket, candidate and OKR columns added from here are created
                    // only for SQL Server.
                    Sqlstr = "alter table Onboarding_EmployeeHelpDeskTicket add TicketNo varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table proll_EarnedDayWiseProduction Add FinalDailyFormulaExpression varchar(3500)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table Onboarding_Candidate add WelcomeProfileId  int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table Onboarding_Candidate add ExpiryDate  datetime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table  Onboarding_EmployeeAchivedObjective Add ObjectiveKeyResultStartEndDateId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table  Onboarding_EmployeeAchivedOKRDayWise Add ObjectiveKeyResultStartEndDateId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    // The two get-all-users columns are added for SQL Server and Oracle but not
                    // for Access.
                    Sqlstr = "alter table MasterSettings Add IsTriggerGetAllUsersCommand int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table MasterSettings Add GetAllUsersCommandLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table DataCollectorService Add SendHolidayMail int, SendHolidayMailLastRun DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table Holidays Add DocumentTemplateId int";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "update PRoll_EmployeesVolPF set EffectiveTo='3000-01-01'";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle DATE holds both a date and a time of day, so it covers the DateTime
                    // columns used in the other branches.
                    Sqlstr = "alter table  PARALLELDATABASEEXPORTDETAILS ADD (BRANCHNAMEMAPPEDFIELD VARCHAR2(50))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table MASTERSETTINGS ADD (ISSINGLEDATAFP NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CREDITEARNEDLEAVEHISTORY ADD  (PAYROLLTOMONTH DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CREDITEARNEDLEAVEHISTORY ADD (MAXLEAVETOBECREDITED NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table MASTERSETTINGS ADD (ISTRIGGERGETALLUSERSCOMMAND  NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table MASTERSETTINGS ADD (GETALLUSERSCOMMANDLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table CREDITEARNEDLEAVEHISTORY ADD (MAXLEAVETOBECREDITED NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table DATACOLLECTORSERVICE ADD (SENDHOLIDAYMAIL NUMBER(10,0), SENDHOLIDAYMAILLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                    Sqlstr = "alter table HOLIDAYS ADD (DOCUMENTTEMPLATEID NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(Sqlstr, "");
                }
                // As in the previous step, the version is written last and mirrored into
                // objMasterDetail, so the caller sees 20.41 only after every statement above has
                // run without an escaping exception.
                Sqlstr = "Update MasterSettings set Version='Smart Office Suite 20.41'";
                eTime_ExecuteNonQuery(Sqlstr, "");
                objMasterDetail.Version = "Smart Office Suite 20.41";
            }
            return "";
        }
    }
}
