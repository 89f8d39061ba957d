/*
 * Upgrades a database whose stored version text names Smart Office Suite 20.20 to 20.21, and seeds
 * income-tax slab rows. OfficueSuite2020to2021 chooses a set of schema and data statements by the
 * inherited DatabaseType value (MS Access, SQL Server or Oracle). It runs them through the
 * inherited eTime_ExecuteNonQuery, eTime_ExecuteNonQueryWithTryCatch and eTime_ExecuteScalarInt
 * helpers. It then writes the new version to MasterSettings and into the caller's MasterDetail.
 * Several steps can be run again without duplicating data: inserts are guarded by count queries,
 * and ALTER-then-UPDATE pairs sit in local try blocks. SetOldRegimeITSlabes builds PRoll_ITSlab in
 * SQL Server syntax and fills its 2019 rows, and no code in this file calls it.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// The MasterDetail is passed by ref so that the version change made at the end reaches the
        /// caller's object. When the stored version text lacks the 20.20 marker, no statement runs,
        /// the object is left unchanged and an empty string comes back.
        /// </summary>
        private string OfficueSuite2020to2021(ref MasterDetail objMasterDetail,bool IsCloudApp)
        {
            // One string variable is reused for every statement in turn. Each assignment replaces
            // the previous query text before that text is sent to a helper.
            string sqlQuery = string.Empty;
            // Contains is used rather than equality, so any version text holding this substring
            // qualifies. After a successful run the text becomes 20.21, which does not contain the
            // 20.20 marker, so a second call runs nothing.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.20"))
            {
                // These two branch tests compare exact, case-sensitive text. The Oracle test
                // lowercases DatabaseType first, so "Oracle" and "ORACLE" both reach that branch.
                if (DatabaseType == "MS Access")
                {
                    // The ALTER and the UPDATE share one try block. If the ALTER raises an
                    // exception, for example because the columns already exist from an earlier
                    // run, the UPDATE is skipped and values edited since then are not overwritten.
                    try
                    {
                        sqlQuery = "alter table Categories Add IsWeeklyOff_HO_MaxOT int,Weekly_HO_OffMaxOT int";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                        // The new weekly-off/holiday overtime settings start as copies of the
                        // regular ones. For example, a category with IsMaxOT=1 and MaxOT=120 ends
                        // up with IsWeeklyOff_HO_MaxOT=1 and Weekly_HO_OffMaxOT=120.
                        sqlQuery = "Update Categories set IsWeeklyOff_HO_MaxOT =IsMaxOT,Weekly_HO_OffMaxOT =MaxOT";
                        eTime_ExecuteNonQuery(sqlQuery, "");

                    }
                    catch (Exception) { }
                    // From here, each change is a separate helper call outside any local try
                    // block. A statement that names an existing column is therefore a different
                    // call from the next one.
                    sqlQuery = "alter table MasterSettings ADD IsCustomerAutoApproval int,TrackingDuration int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table MasterSettings ADD LastMobileAppESSLogin DateTime,LastWebESSLogin DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // This single statement adds all three SFTP/SSH columns. The statements just
                    // below repeat the same columns one per statement.
                    sqlQuery = "alter table DataCollectorService ADD IsSFTPUpload int, SSHHostName Text(300),SSHPort int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table MasterSettings ADD IsShowDownloadDateColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // These repeat the combined DataCollectorService ALTER one column at a time,
                    // so each column can still be added by itself if the combined statement did
                    // not go through. SSHHostName is Text(50) here, against Text(300) above.
                    sqlQuery = "alter table DataCollectorService ADD IsSFTPUpload int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table DataCollectorService ADD SSHPort int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table DataCollectorService ADD SSHHostName Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // This adds approval tracking to shift assignments in Access, using Memo for
                    // ApprovedBy where the SQL Server branch uses varchar(50). Existing rows are
                    // not given an IsApproved value in this branch.
                    sqlQuery = "alter table EmployeeShift ADD IsApproved int,ApprovedBy Memo,ApprovedDate datetime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table EmployeesBio ADD QRCode Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table visitorlogs add temperature text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");                   
                    // Access uses double for the surcharge column, while the SQL Server branch
                    // uses Decimal(10,0).
                    sqlQuery = "alter table PRoll_EmployeeTaxComputation ADD TaxPaidTillDateSurCharge double";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");

                    sqlQuery = "alter table MasterSettings add  ClientName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                }
                else if (DatabaseType == "SQL Server")
                {
                    #region updating for cloud
                   

                    // One try block covers the whole region. An exception from any call inside it
                    // leaves the rest of the region unrun, and control continues at the Categories
                    // step below the region.
                    try
                    {
                        // The existence check filters on year, gender and minimum amount but not
                        // on MaxAge. If SetOldRegimeITSlabes has already inserted a 2019 Female
                        // row starting at 1,000,000.00 (MaxAge 60 or 100), the count is nonzero
                        // and this MaxAge 80 row is not inserted.
                        sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=1000000.00";
                        if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
                        {
                            // The inserted row covers financial year 2019, incomes from
                            // 1,000,000.00 to 100,000,000.00, DeductionPercentage 30, gender
                            // Female, and ages 0 to 80.
                            sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	1000000.00,	100000000.00,	30.0000,	'Female',	0,	80)";
                            eTime_ExecuteNonQuery(sqlQuery, "");
                        }

                        // The Visitor entry is added to MobileMenu only when no row in that
                        // category exists, so a repeat run adds no second Visitor entry.
                        sqlQuery = "select count(*) from MobileMenu where Category='Visitor'";
                        if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
                        {
                            sqlQuery = "INSERT INTO [dbo].[MobileMenu]([Category],[isVisibleMobile],[SubCategory],[icon],[ModuleName])  VALUES('Visitor','1','Visitor','md-add-circle','')";
                            eTime_ExecuteNonQuery(sqlQuery, "");
                        }

                        // A descending index on CreationDate suits queries that read device
                        // commands newest first.
                        sqlQuery = "CREATE NONCLUSTERED INDEX IX_CreationDate ON dbo.DeviceCommands(CreationDate desc)";
                        eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");

                        // SQL Server scopes index names to their table, so the same name
                        // IX_CreationDate can exist on both DeviceCommands and its _bck copy.
                        sqlQuery = "CREATE NONCLUSTERED INDEX IX_CreationDate ON dbo.DeviceCommands_bck(CreationDate desc)";
                        eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                        sqlQuery = "alter table MasterSettings ADD IsCustomerAutoApproval int,TrackingDuration int";
                        eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");

                        // Decimal(10,0) stores whole numbers only. A surcharge of 1234.56 would be
                        // held as 1235 after SQL Server rounds the value on conversion.
                        sqlQuery = "alter table PRoll_EmployeeTaxComputation ADD TaxPaidTillDateSurCharge Decimal(10,0)";
                        eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                        // VisitorVerify rows have an identity key, a generated ID string, a DOC
                        // datetime, a status string and an employee id.
                        sqlQuery = "create table [dbo].[VisitorVerify](	[VisitorVerifyId] [int] IDENTITY(1,1) NOT NULL,	[GeneratdID] [nvarchar](50) NULL,	[DOC] [datetime] NULL,	[Status] [nvarchar](50) NULL,	[EmployeeId] [int] NULL) ON [PRIMARY]";
                        eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");

                        // Only an empty HRMS_EmployeeTimeSheet is dropped and recreated. When the
                        // table already holds rows, the count is nonzero and those rows are kept
                        // in the existing layout.
                        sqlQuery = "Select Count(*) from [dbo].[HRMS_EmployeeTimeSheet]	";
                        if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
                        {
                            sqlQuery = "Drop table [dbo].[HRMS_EmployeeTimeSheet]	";
                            eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                            // The new layout is one row per employee and week. Each of the seven
                            // days, Sunday to Saturday, has nine slots of project id, task id and
                            // hours, giving 7 × 9 × 3 = 189 slot columns. decimal(4,2) holds at
                            // most 99.99, so an entry such as 7.50 hours fits.
                            sqlQuery = "create table [dbo].[HRMS_EmployeeTimeSheet](" +
                                   "[EmployeeTimeSheetId] [int] IDENTITY(1,1) not null," +
                                 "[EmployeeId] [int] null," +
                                 "[TimeSheetStartDate] [datetime] null," +
                                 "[TimeSheetEndDate] [datetime] null,AppliedOn DateTime,IsApproved int," +
                                 "[SunProjectId1] [int] null," +
                                 "[SunProjectTaskId1] [int] null," +
                                 "[SunBurnHours1] decimal(4,2) null," +
                                 "[SunProjectId2] [int] null," +
                                 "[SunProjectTaskId2] [int] null," +
                                 "[SunBurnHours2] decimal(4,2) null," +
                                 "[SunProjectId3] [int] null," +
                                 "[SunProjectTaskId3] [int] null," +
                                 "[SunBurnHours3] decimal(4,2) null," +
                                 "[SunProjectId4] [int] null," +
                                 "[SunProjectTaskId4] [int] null," +
                                 "[SunBurnHours4] decimal(4,2) null," +
                                 "[SunProjectId5] [int] null," +
                                 "[SunProjectTaskId5] [int] null," +
                                 "[SunBurnHours5] decimal(4,2) null," +
                                 "[SunProjectId6] [int] null," +
                                 "[SunProjectTaskId6] [int] null," +
                                 "[SunBurnHours6] decimal(4,2) null," +
                                 "[SunProjectId7] [int] null," +
                                 "[SunProjectTaskId7] [int] null," +
                                 "[SunBurnHours7] decimal(4,2) null," +
                                 "[SunProjectId8] [int] null," +
                                 "[SunProjectTaskId8] [int] null," +
                                 "[SunBurnHours8] decimal(4,2) null," +
                                 "[SunProjectId9] [int] null," +
                                 "[SunProjectTaskId9] [int] null," +
                                 "[SunBurnHours9] decimal(4,2) null," +
                                 "[MonProjectId1] [int] null," +
                                 "[MonProjectTaskId1] [int] null," +
                                 "[MonBurnHours1] decimal(4,2) null," +
                                 "[MonProjectId2] [int] null," +
                                 "[MonProjectTaskId2] [int] null," +
                                 "[MonBurnHours2] decimal(4,2) null," +
                                 "[MonProjectId3] [int] null," +
                                 "[MonProjectTaskId3] [int] null," +
                                 "[MonBurnHours3] decimal(4,2) null," +
                                 "[MonProjectId4] [int] null," +
                                 "[MonProjectTaskId4] [int] null," +
                                 "[MonBurnHours4] decimal(4,2) null," +
                                 "[MonProjectId5] [int] null," +
                                 "[MonProjectTaskId5] [int] null," +
                                 "[MonBurnHours5] decimal(4,2) null," +
                                 "[MonProjectId6] [int] null," +
                                 "[MonProjectTaskId6] [int] null," +
                                 "[MonBurnHours6] decimal(4,2) null," +
                                 "[MonProjectId7] [int] null," +
                                 "[MonProjectTaskId7] [int] null," +
                                 "[MonBurnHours7] decimal(4,2) null," +
                                 "[MonProjectId8] [int] null," +
                                 "[MonProjectTaskId8] [int] null," +
                                 "[MonBurnHours8] decimal(4,2) null," +
                                 "[MonProjectId9] [int] null," +
                                 "[MonProjectTaskId9] [int] null," +
                                 "[MonBurnHours9] decimal(4,2) null," +
                                 "[TueProjectId1] [int] null," +
                                 "[TueProjectTaskId1] [int] null," +
                                 "[TueBurnHours1] decimal(4,2) null," +
                                 "[TueProjectId2] [int] null," +
                                 "[TueProjectTaskId2] [int] null," +
                                 "[TueBurnHours2] decimal(4,2) null," +
                                 "[TueProjectId3] [int] null," +
                                 "[TueProjectTaskId3] [int] null," +
                                 "[TueBurnHours3] decimal(4,2) null," +
                                 "[TueProjectId4] [int] null," +
                                 "[TueProjectTaskId4] [int] null," +
                                 "[TueBurnHours4] decimal(4,2) null," +
                                 "[TueProjectId5] [int] null," +
                                 "[TueProjectTaskId5] [int] null," +
                                 "[TueBurnHours5] decimal(4,2) null," +
                                 "[TueProjectId6] [int] null," +
                                 "[TueProjectTaskId6] [int] null," +
                                 "[TueBurnHours6] decimal(4,2) null," +
                                 "[TueProjectId7] [int] null," +
                                 "[TueProjectTaskId7] [int] null," +
                                 "[TueBurnHours7] decimal(4,2) null," +
                                 "[TueProjectId8] [int] null," +
                                 "[TueProjectTaskId8] [int] null," +
                                 "[TueBurnHours8] decimal(4,2) null," +
                                 "[TueProjectId9] [int] null," +
                                 "[TueProjectTaskId9] [int] null," +
                                 "[TueBurnHours9] decimal(4,2) null," +
                                 "[WedProjectId1] [int] null," +
                                 "[WedProjectTaskId1] [int] null," +
                                 "[WedBurnHours1] decimal(4,2) null," +
                                 "[WedProjectId2] [int] null," +
                                 "[WedProjectTaskId2] [int] null," +
                                 "[WedBurnHours2] decimal(4,2) null," +
                                 "[WedProjectId3] [int] null," +
                                 "[WedProjectTaskId3] [int] null," +
                                 "[WedBurnHours3] decimal(4,2) null," +
                                 "[WedProjectId4] [int] null," +
                                 "[WedProjectTaskId4] [int] null," +
                                 "[WedBurnHours4] decimal(4,2) null," +
                                 "[WedProjectId5] [int] null," +
                                 "[WedProjectTaskId5] [int] null," +
                                 "[WedBurnHours5] decimal(4,2) null," +
                                 "[WedProjectId6] [int] null," +
                                 "[WedProjectTaskId6] [int] null," +
                                 "[WedBurnHours6] decimal(4,2) null," +
                                 "[WedProjectId7] [int] null," +
                                 "[WedProjectTaskId7] [int] null," +
                                 "[WedBurnHours7] decimal(4,2) null," +
                                 "[WedProjectId8] [int] null," +
                                 "[WedProjectTaskId8] [int] null," +
                                 "[WedBurnHours8] decimal(4,2) null," +
                                 "[WedProjectId9] [int] null," +
                                 "[WedProjectTaskId9] [int] null," +
                                 "[WedBurnHours9] decimal(4,2) null," +
                                 "[ThuProjectId1] [int] null," +
                                 "[ThuProjectTaskId1] [int] null," +
                                 "[ThuBurnHours1] decimal(4,2) null," +
                                 "[ThuProjectId2] [int] null," +
                                 "[ThuProjectTaskId2] [int] null," +
                                 "[ThuBurnHours2] decimal(4,2) null," +
                                 "[ThuProjectId3] [int] null," +
                                 "[ThuProjectTaskId3] [int] null," +
                                 "[ThuBurnHours3] decimal(4,2) null," +
                                 "[ThuProjectId4] [int] null," +
                                 "[ThuProjectTaskId4] [int] null," +
                                 "[ThuBurnHours4] decimal(4,2) null," +
                                 "[ThuProjectId5] [int] null," +
                                 "[ThuProjectTaskId5] [int] null," +
                                 "[ThuBurnHours5] decimal(4,2) null," +
                                 "[ThuProjectId6] [int] null," +
                                 "[ThuProjectTaskId6] [int] null," +
                                 "[ThuBurnHours6] decimal(4,2) null," +
                                 "[ThuProjectId7] [int] null," +
                                 "[ThuProjectTaskId7] [int] null," +
                                 "[ThuBurnHours7] decimal(4,2) null," +
                                 "[ThuProjectId8] [int] null," +
                                 "[ThuProjectTaskId8] [int] null," +
                                 "[ThuBurnHours8] decimal(4,2) null," +
                                 "[ThuProjectId9] [int] null," +
                                 "[ThuProjectTaskId9] [int] null," +
                                 "[ThuBurnHours9] decimal(4,2) null," +
                                 "[FriProjectId1] [int] null," +
                                 "[FriProjectTaskId1] [int] null," +
                                 "[FriBurnHours1] decimal(4,2) null," +
                                 "[FriProjectId2] [int] null," +
                                 "[FriProjectTaskId2] [int] null," +
                                 "[FriBurnHours2] decimal(4,2) null," +
                                 "[FriProjectId3] [int] null," +
                                 "[FriProjectTaskId3] [int] null," +
                                 "[FriBurnHours3] decimal(4,2) null," +
                                 "[FriProjectId4] [int] null," +
                                 "[FriProjectTaskId4] [int] null," +
                                 "[FriBurnHours4] decimal(4,2) null," +
                                 "[FriProjectId5] [int] null," +
                                 "[FriProjectTaskId5] [int] null," +
                                 "[FriBurnHours5] decimal(4,2) null," +
                                 "[FriProjectId6] [int] null," +
                                 "[FriProjectTaskId6] [int] null," +
                                 "[FriBurnHours6] decimal(4,2) null," +
                                 "[FriProjectId7] [int] null," +
                                 "[FriProjectTaskId7] [int] null," +
                                 "[FriBurnHours7] decimal(4,2) null," +
                                 "[FriProjectId8] [int] null," +
                                 "[FriProjectTaskId8] [int] null," +
                                 "[FriBurnHours8] decimal(4,2) null," +
                                 "[FriProjectId9] [int] null," +
                                 "[FriProjectTaskId9] [int] null," +
                                 "[FriBurnHours9] decimal(4,2) null," +
                                 "[SatProjectId1] [int] null," +
                                 "[SatProjectTaskId1] [int] null," +
                                 "[SatBurnHours1] decimal(4,2) null," +
                                 "[SatProjectId2] [int] null," +
                                 "[SatProjectTaskId2] [int] null," +
                                 "[SatBurnHours2] decimal(4,2) null," +
                                 "[SatProjectId3] [int] null," +
                                 "[SatProjectTaskId3] [int] null," +
                                 "[SatBurnHours3] decimal(4,2) null," +
                                 "[SatProjectId4] [int] null," +
                                 "[SatProjectTaskId4] [int] null," +
                                 "[SatBurnHours4] decimal(4,2) null," +
                                 "[SatProjectId5] [int] null," +
                                 "[SatProjectTaskId5] [int] null," +
                                 "[SatBurnHours5] decimal(4,2) null," +
                                 "[SatProjectId6] [int] null," +
                                 "[SatProjectTaskId6] [int] null," +
                                 "[SatBurnHours6] decimal(4,2) null," +
                                 "[SatProjectId7] [int] null," +
                                 "[SatProjectTaskId7] [int] null," +
                                 "[SatBurnHours7] decimal(4,2) null," +
                                 "[SatProjectId8] [int] null," +
                                 "[SatProjectTaskId8] [int] null," +
                                 "[SatBurnHours8] decimal(4,2) null," +
                                 "[SatProjectId9] [int] null," +
                                 "[SatProjectTaskId9] [int] null," +
                                 "[SatBurnHours9] decimal(4,2) null," +
                                 "[Comments] [varchar](100) null, CONSTRAINT [PK_HRMS_EmployeeTimeSheet] PRIMARY KEY CLUSTERED (	[EmployeeTimeSheetId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";

                            // This only runs after the DROP above. The approval columns
                            // ApprovedDeclinedOn and ApprovedBy are not in this CREATE; the ALTER
                            // after the region adds them.
                            eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                        }
                    }
                    catch (Exception) { }
                    #endregion
                    // This is the same guarded copy as in the Access branch. The UPDATE runs only
                    // if the two-column ALTER does not raise an exception.
                    try
                    {
                        sqlQuery = "alter table Categories Add IsWeeklyOff_HO_MaxOT int,Weekly_HO_OffMaxOT int";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                        sqlQuery = "Update Categories set IsWeeklyOff_HO_MaxOT =IsMaxOT,Weekly_HO_OffMaxOT =MaxOT";
                        eTime_ExecuteNonQuery(sqlQuery, "");

                    }
                    catch (Exception) { }

                    // This runs after the cloud region, so it applies both to a timesheet table
                    // recreated there and to one left in place because it held rows.
                    sqlQuery = "alter table HRMS_EmployeeTimeSheet Add ApprovedDeclinedOn DateTime,ApprovedBy varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // The composite index on DeviceCommands is dropped here, while the region
                    // above creates a single-column CreationDate index on the same table.
                    sqlQuery = "drop index IX_SerialNumber_Title_CreationDate on DeviceCommands";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // On SQL Server, SSHHostName is varchar(MAX), so its length has no small fixed
                    // limit as it has in the Access and Oracle branches.
                    sqlQuery = "alter table DataCollectorService ADD IsSFTPUpload int, SSHHostName varchar(MAX),SSHPort int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // This converts the backup table's date columns to DateTime. The conversion
                    // succeeds only if the stored values can be converted to that type.
                    sqlQuery = "alter table DeviceCommands_bck alter column CreationDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table DeviceCommands_bck alter column ExecutionDate DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // The ALTER and the backfill share one try block. If adding the columns raises
                    // an exception, the UPDATE is skipped, so approval flags changed after the
                    // first run are not reset to 1.
                    try
                    {
                        sqlQuery = "alter table EmployeeShift ADD IsApproved int,ApprovedBy varchar(50),ApprovedDate datetime";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                        // Every existing shift row is marked approved, so shifts created before
                        // the approval feature carry IsApproved=1 rather than NULL.
                        sqlQuery = "UPDATE EmployeeShift SET IsApproved=1";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                        
                    }
                    catch { }
                    // This creates the table holding visitor ID card templates, keyed by an
                    // identity TemplateId.
                    sqlQuery = "create table [dbo].[VisitorIDCardTemplate](	[TemplateId] [int] IDENTITY(1,1) NOT NULL,	[TemplateName] [nvarchar](50) NULL, CONSTRAINT [PK_VisitorIDCardTemplate] PRIMARY KEY CLUSTERED (	[TemplateId] ASC))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table MasterSettings ADD IsShowDownloadDateColumn int";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table visitorlogs add temperature varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    // This adds the same ClientName column as the Access branch, with the same
                    // varchar(50) type.
                    sqlQuery = "alter table MasterSettings add  ClientName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");

                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    #region update

                    // Oracle syntax wraps the added columns in parentheses and uses NUMBER(10,0)
                    // for integer flags. The following UPDATE uses unquoted mixed-case names,
                    // which Oracle resolves in upper case to the same columns.
                    try
                    {
                        sqlQuery = "alter table CATEGORIES ADD (ISWEEKLYOFF_HO_MAXOT NUMBER(10,0),WEEKLY_HO_OFFMAXOT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                        sqlQuery = "Update Categories set IsWeeklyOff_HO_MaxOT =IsMaxOT,Weekly_HO_OffMaxOT =MaxOT";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                    }
                    catch (Exception) { }
                    // Each Oracle ALTER below is its own call. A failure on one set of columns is
                    // therefore a separate call from the next set.
                    sqlQuery = "alter table MASTERSETTINGS ADD (ISCUSTOMERAUTOAPPROVAL NUMBER(10,0),TRACKINGDURATION  NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table MASTERSETTINGS ADD (ISSENDMAILACTUALDOJ_ACTUALDOB NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
                    sqlQuery = "alter table DATACOLLECTORSERVICE ADD (ISSFTPUPLOAD NUMBER(10,0), SSHHOSTNAME VARCHAR2(250),SSHPORT NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");

                    try
                    {

                        // Oracle stores APPROVEDDATE as DATE and APPROVEDBY as VARCHAR2(250). The
                        // backfill below runs only if this ALTER does not raise an exception.
                        sqlQuery = "alter table EMPLOYEESHIFT ADD (ISAPPROVED INT,APPROVEDBY VARCHAR2(250),APPROVEDDATE DATE)";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                        sqlQuery = "UPDATE EmployeeShift SET IsApproved=1";
                        eTime_ExecuteNonQuery(sqlQuery, "");
                        
                    }
                    catch { }
                    // This adds the download-date display flag, as the other two branches also do.
                    sqlQuery = "alter table MASTERSETTINGS ADD (ISSHOWDOWNLOADDATECOLUMN NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");

                    #endregion

                }
                // This runs after whichever branch was taken, and also when DatabaseType matches
                // none of them. The stored version is then 20.21 for any database type.
                sqlQuery = "Update MasterSettings set Version='Smart Office Suite 20.21'";
                eTime_ExecuteNonQuery(sqlQuery, "");
                // Because the parameter is ref, the caller's MasterDetail now reports 20.21
                // without reading MasterSettings again.
                objMasterDetail.Version = "Smart Office Suite 20.21";
            }
          
            // The method always returns an empty string, whichever branch runs. The version change
            // in the ref parameter is its only visible output to the caller.
            return "";
        }
        /// <summary>
        /// Creates PRoll_ITSlab if needed and inserts the 2019 slab rows for Male and Female in two
        /// age groups, each with four income bands. Bands: 0–250,000 at 0%, 250,001–500,000 at 5%,
        /// 500,001–1,000,000 at 20%, and 1,000,000–100,000,000 at 30%. Each insert is guarded by a
        /// count query, and a final UPDATE turns the MaxAge 100 rows into an age band starting at
        /// 61.
        /// </summary>
        private void SetOldRegimeITSlabes()
        {
            // The amount columns are decimal(12,2), so the largest stored bound, 100,000,000.00,
            // fits. DeductionPercentage is decimal(8,4), giving values such as 5.0000. varchar(7)
            // is wide enough for 'Female', which has six characters.
            string sqlQuery = "create table [dbo].[PRoll_ITSlab](" +
                    "[ITSlabId] [int] IDENTITY(1,1) NOT NULL," +
                    "[EffectiveFromFinancialYear] [int] NOT NULL," +
                    "[Amount_Minium] [decimal](12, 2) NOT NULL," +
                    "[Amount_Maxium] [decimal](12, 2) NOT NULL," +
                    "[DeductionPercentage] [decimal](8, 4) NOT NULL," +
                    "[Gender] [varchar](7) NOT NULL," +
                    "[MinAge] [int] NOT NULL," +
                    "[MaxAge] [int] NOT NULL, CONSTRAINT [PK_PRoll_Slab] PRIMARY KEY CLUSTERED (	[ITSlabId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]) ON [PRIMARY]";

            eTime_ExecuteNonQueryWithTryCatch(sqlQuery, "");
            // Every guard filters on year, gender, Amount_Minium and MaxAge but never on MinAge.
            // Rows whose MinAge was later moved to 61 are still found on a repeat run and are not
            // inserted a second time.
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=0.00  and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                // These first eight inserts all use MaxAge 100 and MinAge 0. They become the
                // 61-to-100 group only when the UPDATE at the end runs.
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	0.00,	250000.00,	0.0000,	'Male',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }

            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=500001.00 and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                // The bands are inserted out of ascending order: 0, 500,001, 1,000,000, then
                // 250,001. Each insert is independent of the others, so only the identity ids
                // follow this order.
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	500001.00,	1000000.00,	20.0000,	'Male',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=1000000.00 and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	1000000.00,	100000000.00,	30.0000,	'Male',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=250001.00 and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	250001.00,	500000.00,	5.0000,	'Male',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            // The Female rows with MaxAge 100 repeat the Male bands and percentages exactly.
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=0.00  and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	0.00,	250000.00,	0.0000,	'Female',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }

            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=500001.00 and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	500001.00,	1000000.00,	20.0000,	'Female',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=1000000.00 and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	1000000.00,	100000000.00,	30.0000,	'Female',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=250001.00 and MaxAge=100 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	250001.00,	500000.00,	5.0000,	'Female',	0,	100)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }



            // The second group uses MaxAge 60 with MinAge 0. The final UPDATE leaves these rows
            // unchanged, so they stay as the 0-to-60 age band.
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=0.00  and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	0.00,	250000.00,	0.0000,	'Male',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }

            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=500001.00 and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	500001.00,	1000000.00,	20.0000,	'Male',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=1000000.00 and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	1000000.00,	100000000.00,	30.0000,	'Male',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Male' and Amount_Minium=250001.00 and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	250001.00,	500000.00,	5.0000,	'Male',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            // The Female rows with MaxAge 60 repeat the Male 0-to-60 bands and percentages
            // exactly.
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=0.00  and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	0.00,	250000.00,	0.0000,	'Female',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }

            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=500001.00 and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	500001.00,	1000000.00,	20.0000,	'Female',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=1000000.00 and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	1000000.00,	100000000.00,	30.0000,	'Female',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }
            sqlQuery = "select count(*) from PRoll_ITSlab where EffectiveFromFinancialYear=2019 and Gender='Female' and Amount_Minium=250001.00 and MaxAge=60 ";
            if (eTime_ExecuteScalarInt(sqlQuery, "") == 0)
            {
                sqlQuery = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge) values(2019,	250001.00,	500000.00,	5.0000,	'Female',	0,	60)";
                eTime_ExecuteNonQuery(sqlQuery, "");
            }

            // This must come after the inserts, which all set MinAge to 0. Afterwards each gender
            // has 0–60 and 61–100 groups that do not overlap; for example, a 65-year-old with
            // income 600,000 falls only in the MaxAge 100 row running from 500,001 to 1,000,000 at
            // 20%. Any row in the table with MaxAge 100, including one not inserted here, also
            // gets MinAge 61.
            sqlQuery = "Update PRoll_ITSlab Set MinAge=61 where MaxAge=100";
            eTime_ExecuteNonQuery(sqlQuery, "");
        }
    }

}
