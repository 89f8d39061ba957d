/*
 * Moves a database's schema and seed data forward one release at a time. Each of the three private
 * methods checks the version label held in the caller's MasterDetail. It then runs the ALTER,
 * CREATE and UPDATE statements for the active engine (MS Access, SQL Server or Oracle, picked by
 * DatabaseGlobal.DatabaseType), writes the next label to MasterSettings, and copies that label
 * into the same MasterDetail. Each guard matches the label written by the step before it, so
 * calling the methods in order on one object carries a 20.49 database through all three steps in a
 * single pass, while a later label skips the earlier steps. The string each returns is the same on
 * every path, so progress is read from MasterDetail.Version instead.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.IO.Compression;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        /// <summary>
        /// Step from the 20.49 label to 20.50. It does work only when objMasterDetail.Version holds
        /// the 20.49 label; otherwise it returns at once without touching the database. The new
        /// label is written back through objMasterDetail, so the next step's guard sees it.
        /// </summary>
        private string OfficueSuite2049to2050(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSQL = string.Empty;

            // Contains, not equality, so a label with extra text around it still matches. A null
            // Version or a null objMasterDetail throws here, before any SQL runs. A label that
            // does not match skips the whole block, including the version write.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.49"))
            {

                // Exact, case-sensitive match, unlike the Oracle test below. A DatabaseType
                // matching none of the three branches runs no schema statements but still reaches
                // the version update after the if chain.
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {


                    // Access branch, using Access types: float for numbers and Text(n) for bounded
                    // strings. Each statement is sent on its own through the try-catch helper
                    // rather than as one batch.
                    strSQL = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    // One ALTER adds two columns. LastAttendanceCalculatedFrom is capped at 240
                    // characters here and in the SQL Server and Oracle branches.
                    strSQL = "alter table AttendanceLogs add LastUpdatedOn DateTime,LastAttendanceCalculatedFrom Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");


                    // The column has to exist before the UPDATEs below can set it, so this ALTER
                    // must stay ahead of them.
                    strSQL = "alter table SurchargeRates Add MinAmountTaxPayable float";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");


                    // Each UPDATE sets a fixed value on rows matched by FinancialYear and
                    // SurchargeRate. Rows for other years or rates keep the new column empty. The
                    // quoted literal is converted by the database to the column's numeric type.
                    // Rerunning an UPDATE writes the same value again, so repeats leave the data
                    // unchanged.
                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='1312500' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='3093750' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='6684375' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='18515625' where FinancialYear=2023 and SurchargeRate=37";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    // The NewRegime table gets the same column, but only rates 10, 15 and 25 are
                    // filled below. Unlike the table above, a rate-37 row here keeps the column
                    // empty.
                    strSQL = "alter table SurchargeRates_NewRegime Add MinAmountTaxPayable float";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='1200000' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='2970000' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='6555000' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    // SQL Server branch. It mirrors the Access statements with SQL Server types
                    // (varchar, Decimal) and then adds steps that exist only for this engine.
                    strSQL = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "alter table AttendanceLogs add LastUpdatedOn DateTime,LastAttendanceCalculatedFrom varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");


                    // Decimal(14,2) keeps two digits after the point and up to twelve before it.
                    // The largest value set below, 18515625, has eight digits and fits.
                    strSQL = "alter table SurchargeRates Add MinAmountTaxPayable Decimal(14,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");


                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='1312500' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='3093750' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='6684375' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='18515625' where FinancialYear=2023 and SurchargeRate=37";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "alter table SurchargeRates_NewRegime Add MinAmountTaxPayable Decimal(14,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='1200000' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='2970000' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='6555000' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    // This column and everything after it in the branch are added only for SQL
                    // Server in this step.
                    strSQL = "alter table UploadDocument add DesignationId int ";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    // The flag column must exist before the next UPDATE sets it, so this order is
                    // required.
                    strSQL = "alter table  devicelogs_5_2023 Add IsDateChanged int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    // Shifts matching Android log times forward by 209 minutes with DATEADD(MI,
                    // ...) and marks them with IsDateChanged=1. The window is 160 minutes wide and
                    // the shift is larger. For example, a row at 05:00 moves to 08:29, past the
                    // 07:40 end, so a second run of this statement finds no row it has already
                    // moved.
                    strSQL = "update devicelogs_5_2023 set IsDateChanged=1, logdate=DATEADD(MI, 209, logdate) where DeviceId=5 and LogDate between '2023-05-08 05:00' and '2023-05-08 07:40' and AttenndanceMarkingType='Android'";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");

                    // The header/footer table holds a CustomizeAttendanceReportId column, yet it
                    // is created before CustomizeAttendanceReport. That order works only because
                    // no foreign key is declared between them. IDENTITY(1,1) numbers rows from 1
                    // upward by 1.
                    strSQL = "create table [dbo].[CustomizeAttendanceReport_HeaderFooter](" +
                     "\t[AttendanceCustomizeReportId] [int] IDENTITY(1,1) NOT NULL," +
                     "\t[CustomizeAttendanceReportId] [int] NULL," +
                     "\t[IsHeader] [int] NULL," +
                     "\t[RowNumber] [nvarchar](100) NULL," +
                     "\t[CellNumber] [int] NULL," +
                     "\t[CellValue] [nvarchar](500) NULL," +
                     "\t[CellFontSize] [int] NULL," +
                     "\t[CellMergeStartColumns] [int] NULL," +
                     "\t[CellMergeEndColumns] [int] NULL," +
                     "\t[CellTextAlign] [nvarchar](50) NULL," +
                     "\t[CellHeight] [int] NULL," +
                     "\t[bold] [int] NULL," +
                     "\t[italic] [int] NULL," +
                     "\t[color] [nvarchar](50) NULL," +
                     "\t[background] [nvarchar](50) NULL," +
                     "\t[fontName] [nvarchar](50) NULL," +
                     "\t[hAlign] [nvarchar](50) NULL," +
                     "\t[vAlign] [nvarchar](50) NULL," +
                     "\t[IsShowBorder] [int] NULL" +
                     ") ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");


                    // Report definitions, with an identity key starting at 1. Field lists are
                    // stored as wide nvarchar text (3800–3900 characters) rather than as separate
                    // rows.
                    strSQL = "create table [dbo].[CustomizeAttendanceReport](" +
                   "[CustomizeAttendanceReportId] [int] IDENTITY(1,1) NOT NULL," +
                   "\t[CustomizeAttendanceReportName] [nvarchar](255) NULL," +
                   "\t[FieldName] [nvarchar](3800) NULL," +
                   "\t[FieldHaderName] [nvarchar](3800) NULL," +
                   "\t[ReportTopField] [nvarchar](3900) NULL," +
                   "\t[ReportBottomField] [nvarchar](3900) NULL," +
                   "\t[GroupByFields] [nvarchar](250) NULL," +
                   "\t[IsMothlyAttendanceData] [int] NULL" +
                   ")";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.50");
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                    // Oracle branch. ToLower makes this test case-insensitive, so "Oracle" and
                    // "ORACLE" both match. Oracle adds columns with the parenthesised ADD (...)
                    // form and uses NUMBER(10,0) for integer flags and counts.
                    strSQL = "alter table LEAVETYPES ADD (PRELEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle Sever 20.50");

                    strSQL = "alter table LEAVETYPES ADD (POSTLEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle Sever 20.50");

                    strSQL = "alter table LEAVETYPES ADD (MEDICALATTACHEDMORETHEN_LEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle Sever 20.50");

                    // Adds an integer flag column to MASTERSETTINGS. Oracle has no separate int
                    // type, so NUMBER(10,0) is used.
                    strSQL = "alter table MASTERSETTINGS ADD (ISVISITSAUTOAPPROVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MSAccess 20.50");

                    
                    // Oracle's DATE holds a time of day as well, so it stands in for the DateTime
                    // used by the other two engines.
                    strSQL = "alter table ATTENDANCELOGS ADD (LASTUPDATEDON DATE,LASTATTENDANCECALCULATEDFROM VARCHAR2(240))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MSAccess 20.50");
                    
                }

                //Update db version to 20.50
                strSQL = "Update MasterSettings set Version='Smart Office Suite 20.50'";
                // The UPDATE has no WHERE, so every MasterSettings row gets the new label. It uses
                // the plain execute call outside any try. If that call throws, the exception
                // leaves the method before the in-memory label changes below, and the next step's
                // guard will not match.
                eTime_ExecuteNonQuery(strSQL, "");

                // Setting the label on the caller's object is what lets the 20.50→20.51 step run
                // next in the same pass. Without it, that step would see the old label and do
                // nothing.
                objMasterDetail.Version = "Smart Office Suite 20.50";

            }
            // Every path that does not throw returns this same value.
            return "";
        }
        /// <summary>
        /// Step from 20.50 to 20.51. It uses the same guard, engine branching and label write as
        /// the step above, and adds the in/out duration and location columns to AttendanceLogs.
        /// </summary>
        private string OfficueSuite2050to2051(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSQL = string.Empty;
            // Only an exact 20.50 label (as a substring) enters. A database already at 20.51 or
            // later skips this step.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.50"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {


                    // The statements from here up to the new AttendanceLogs columns match those in
                    // the 20.49→20.50 step. A database coming straight from that step meets each
                    // of them a second time.
                    strSQL = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");
                    strSQL = "alter table AttendanceLogs add LastUpdatedOn DateTime,LastAttendanceCalculatedFrom Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.51");




                    strSQL = "alter table SurchargeRates Add MinAmountTaxPayable float";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");


                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='1312500' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='3093750' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='6684375' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='18515625' where FinancialYear=2023 and SurchargeRate=37";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "alter table SurchargeRates_NewRegime Add MinAmountTaxPayable float";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='1200000' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='2970000' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='6555000' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    // The four new columns are Text(240) in Access. Location values that fit SQL
                    // Server's 3000 or Oracle's 2000 characters can be too long for this engine.
                    strSQL = "alter table AttendanceLogs add InDuration Text(240),OutDuration Text(240),InLogLocation Text(240),OutLogLocation Text(240)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Access 20.51");

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    // SQL Server repeats the previous step's statements in the same order before
                    // adding the duration and location columns at the end.
                    strSQL = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "alter table AttendanceLogs add LastUpdatedOn DateTime,LastAttendanceCalculatedFrom varchar(240)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");


                    strSQL = "alter table SurchargeRates Add MinAmountTaxPayable Decimal(14,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");


                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='1312500' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='3093750' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='6684375' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates set  MinAmountTaxPayable='18515625' where FinancialYear=2023 and SurchargeRate=37";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "alter table SurchargeRates_NewRegime Add MinAmountTaxPayable Decimal(14,2)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='1200000' where FinancialYear=2023 and SurchargeRate=10";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='2970000' where FinancialYear=2023 and SurchargeRate=15";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "Update SurchargeRates_NewRegime set  MinAmountTaxPayable='6555000' where FinancialYear=2023 and SurchargeRate=25";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    strSQL = "alter table UploadDocument add DesignationId int ";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    // The flag column must exist before the date-shift UPDATE below sets it.
                    strSQL = "alter table  devicelogs_5_2023 Add IsDateChanged int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    // Same 209-minute shift as the previous step. Rows moved there now lie after
                    // the 07:40 window end, so this repeat only touches rows still inside the
                    // window.
                    strSQL = "update devicelogs_5_2023 set IsDateChanged=1, logdate=DATEADD(MI, 209, logdate) where DeviceId=5 and LogDate between '2023-05-08 05:00' and '2023-05-08 07:40' and AttenndanceMarkingType='Android'";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    // Same header/footer table definition as the previous step. There is still no
                    // foreign key to the report table created after it.
                    strSQL = "create table [dbo].[CustomizeAttendanceReport_HeaderFooter](" +
                     "\t[AttendanceCustomizeReportId] [int] IDENTITY(1,1) NOT NULL," +
                     "\t[CustomizeAttendanceReportId] [int] NULL," +
                     "\t[IsHeader] [int] NULL," +
                     "\t[RowNumber] [nvarchar](100) NULL," +
                     "\t[CellNumber] [int] NULL," +
                     "\t[CellValue] [nvarchar](500) NULL," +
                     "\t[CellFontSize] [int] NULL," +
                     "\t[CellMergeStartColumns] [int] NULL," +
                     "\t[CellMergeEndColumns] [int] NULL," +
                     "\t[CellTextAlign] [nvarchar](50) NULL," +
                     "\t[CellHeight] [int] NULL," +
                     "\t[bold] [int] NULL," +
                     "\t[italic] [int] NULL," +
                     "\t[color] [nvarchar](50) NULL," +
                     "\t[background] [nvarchar](50) NULL," +
                     "\t[fontName] [nvarchar](50) NULL," +
                     "\t[hAlign] [nvarchar](50) NULL," +
                     "\t[vAlign] [nvarchar](50) NULL," +
                     "\t[IsShowBorder] [int] NULL" +
                     ") ON [PRIMARY]";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");


                    strSQL = "create table [dbo].[CustomizeAttendanceReport](" +
                   "[CustomizeAttendanceReportId] [int] IDENTITY(1,1) NOT NULL," +
                   "\t[CustomizeAttendanceReportName] [nvarchar](255) NULL," +
                   "\t[FieldName] [nvarchar](3800) NULL," +
                   "\t[FieldHaderName] [nvarchar](3800) NULL," +
                   "\t[ReportTopField] [nvarchar](3900) NULL," +
                   "\t[ReportBottomField] [nvarchar](3900) NULL," +
                   "\t[GroupByFields] [nvarchar](250) NULL," +
                   "\t[IsMothlyAttendanceData] [int] NULL" +
                   ")";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");

                    // On SQL Server the location columns are varchar(3000), wider than both other
                    // engines, while the duration columns stay at 240.
                    strSQL = "alter table AttendanceLogs add InDuration varchar(240),OutDuration varchar(240),InLogLocation varchar(3000),OutLogLocation varchar(3000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.51");
                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                    // The Oracle branch repeats the previous step's LEAVETYPES, MASTERSETTINGS and
                    // ATTENDANCELOGS changes and then adds the four new ATTENDANCELOGS columns.
                    strSQL = "alter table LEAVETYPES ADD (PRELEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle Sever 20.51");

                    strSQL = "alter table LEAVETYPES ADD (POSTLEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle Sever 20.51");

                    strSQL = "alter table LEAVETYPES ADD (MEDICALATTACHEDMORETHEN_LEAVE NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle Sever 20.51");

                    strSQL = "alter table MASTERSETTINGS ADD (ISVISITSAUTOAPPROVAL NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.51");

                    strSQL = "alter table ATTENDANCELOGS ADD (LASTUPDATEDON DATE,LASTATTENDANCECALCULATEDFROM VARCHAR2(240))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.51");

                    // Oracle caps the location columns at VARCHAR2(2000), between the Access (240)
                    // and SQL Server (3000) widths.
                    strSQL = "alter table ATTENDANCELOGS ADD (INDURATION VARCHAR2(240),OUTDURATION VARCHAR2(240),INLOGLOCATION VARCHAR2(2000),OUTLOGLOCATION VARCHAR2(2000))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.51");

                }

                //Update db version to 20.51
                strSQL = "Update MasterSettings set Version='Smart Office Suite 20.51'";
                // Writes the 20.51 label to every MasterSettings row. It is a plain execute
                // outside any try, so a failure stops the method before the in-memory label is
                // updated.
                eTime_ExecuteNonQuery(strSQL, "");

                // Makes the 20.51→20.52 guard match when the steps run in sequence on the same
                // object.
                objMasterDetail.Version = "Smart Office Suite 20.51";

            }
            return "";
        }
        /// <summary>
        /// Step from 20.51 to 20.52. It adds compliance-free weekly-off and holiday settings,
        /// culture/time-zone fields, document categories and advance approval columns. Each engine
        /// gets a different subset of these.
        /// </summary>
        private string OfficueSuite2051to2052(ref MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string strSQL = string.Empty;

            // The guard works as in the steps above. Any other label leaves the database and
            // objMasterDetail untouched.
            if (objMasterDetail.Version.Contains("Smart Office Suite 20.51"))
            {
                if (DatabaseGlobal.DatabaseType == "MS Access")
                {
                    strSQL = "alter table PRoll_EmployeeActualDeductionSalaryHeads add IsPaidInSettlement int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");
                    // -----------------  MS  access -----------------
                    strSQL = "alter table Locations Add ClutureTimeZoneName Memo, ClutureName Memo";
                    // Memo is Access's long-text type, so these two columns have no length cap
                    // here. SQL Server and Oracle use bounded varchar columns.
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    strSQL = "alter table EmployeesBio Add AIFaceId Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    strSQL = "alter table Employees Add IsMarkWebAttendance int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    strSQL = "alter table EmploymentType Add IsSyncThirdPartyRestAPI int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    // The ALTER and the backfill share one try. If the ALTER throws, for example
                    // because the columns already exist, the UPDATE is skipped. Existing advances
                    // are marked approved only on the run that creates the columns. The empty
                    // catch lets the rest of the step continue.
                    try
                    {
                        strSQL = "alter table PRoll_EmployeeAdvance add Isapproved int,ApprovedOn DateTime,ApprovedBy Text(50)";
                        eTime_ExecuteNonQuery(strSQL, "Query Update for MS Access 20.52");

                        // Marks every existing advance as approved and copies its last-modified
                        // time and user into the new approval fields. ApprovedBy is capped at 50
                        // characters.
                        strSQL = "Update PRoll_EmployeeAdvance set Isapproved =1,ApprovedOn =LastModifiedOn,ApprovedBy=LastModifiedBy";
                        eTime_ExecuteNonQuery(strSQL, "Query Update for MS Access 20.52");
                    }
                    catch (Exception)
                    {
                    }


                    // Five compliance-free weekly-off columns are added in one ALTER. The day
                    // fields are Text(50).
                    strSQL = "alter table Categories Add IsWeeklyOff1_ComplainceFree int, WeeklyOff1Day_ComplainceFree Text(50),IsWeeklyOff2_ComplainceFree int, WeeklyOff2Day_ComplainceFree Text(50),WeeklyOff2days_ComplainceFree Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    strSQL = "alter table Holidays Add IsComplainceFree int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    strSQL = "alter table AttendanceLogs add WeeklyOff_ComplianceFree int,Holiday_ComplianceFree int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    strSQL = "alter table MasterSettings add ShowComplianceFreeOption int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                    // Access only. AUTOINCREMENT makes AppChangeLogId the primary key, numbered by
                    // Access. Every other column is NOT NULL, so an insert must supply all six
                    // values.
                    strSQL = "create table AppChangeLog(AppChangeLogId   AUTOINCREMENT Not Null Primary key, ChangeDate DateTime not null, Message Text(240) not null, ModifiedBy Text(240) not null, IPAddress Text(240) not null, EmpCode Text(50) not null, EmpName Text(50) not null)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for MS Access 20.52");

                }
                else if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // varchar(max) leaves the visitor mail subject and text without a fixed length
                    // cap on SQL Server.
                    strSQL = "alter table mastersettings add IsInviteViaMail  int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table mastersettings add VisitorMailSubject  varchar(max)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table mastersettings add VisitorMailText  varchar(max)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table mastersettings add IsSyncDeviceTimeWithServer  int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table mastersettings add SyncTimeWithServerLastRun  DateTime";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table mastersettings add APILoginName nvarchar(500) , APIPassword nvarchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    // Changes RowNumber from the nvarchar(100) created in earlier steps to INT.
                    // SQL Server fails this change if any stored RowNumber text cannot convert to
                    // an integer.
                    strSQL = "alter table CustomizeAttendanceReport_HeaderFooter ALTER COLUMN RowNumber INT";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table mastersettings Add IsSaveLivePunchOnly int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    // Runs after the column is added and sets the flag to 1 on every
                    // mastersettings row. An existing database therefore starts with this option
                    // on.
                    strSQL = "Update mastersettings set IsSaveLivePunchOnly=1";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    //--Location
                    strSQL = "alter table Locations Add ClutureTimeZoneName varchar(500), ClutureName varchar(300)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");
                    //---Payroll---
                    strSQL = "alter table PRoll_MasterCompany Add IsCarryForwardDeclaration int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");
                    //---MasterSetting--- 
                    strSQL = "alter table mastersettings Add ClutureTimeZoneName varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");


                    // Widens both company name columns to varchar(500). Existing values keep their
                    // content.
                    strSQL = "alter table companies alter column CompanySName varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table companies alter column CompanyFName varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table EmployeesBio Add AIFaceId varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table EmploymentType Add IsSyncThirdPartyRestAPI int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    // Indexes DeviceOperationLogs by execution time. Creating it a second time
                    // under the same name fails on SQL Server, and that failure goes through the
                    // try-catch helper.
                    strSQL = "CREATE NONCLUSTERED INDEX IX_DeviceOperationLogExecutedOn ON dbo.DeviceOperationLogs(DeviceOperationLogExecutedOn ASC)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");


                    // Same create-then-backfill pairing as in the Access branch, using varchar(50)
                    // for ApprovedBy. The backfill runs only when the ALTER call returns without
                    // throwing.
                    try
                    {
                        strSQL = "alter table PRoll_EmployeeAdvance add Isapproved int,ApprovedOn DateTime,ApprovedBy varchar(50)";
                        eTime_ExecuteNonQuery(strSQL, "Query Update for SQL Sever 20.52");

                        strSQL = "Update PRoll_EmployeeAdvance set Isapproved =1,ApprovedOn =LastModifiedOn,ApprovedBy=LastModifiedBy";
                        eTime_ExecuteNonQuery(strSQL, "Query Update for SQL Sever 20.52");
                    }
                    catch (Exception)
                    {
                    }


                    // Adds the two comp-off day limits to Categories in one ALTER.
                    strSQL = "alter table Categories Add PreCompOffAppliedWithIn_Days int ,PostCompOffAppliedWithIn_Days int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table EmployeeDocuments add DocumentCategoryId int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    // The Default row is inserted only when the CREATE succeeds. A rerun, where
                    // the table already exists, throws on the CREATE and skips the insert, so no
                    // second Default row appears. On a new table IDENTITY(1,1) gives that row the
                    // id 1.
                    try
                    {
                        strSQL = "create table dbo.DocumentCategory(DocumentCategoryId int  identity(1,1),DocumentCategoryName varchar(100),DocumentCategoryCode varchar(50))";
                        eTime_ExecuteNonQuery(strSQL, "Query Update for SQL Sever 20.52");

                        strSQL = "insert into DocumentCategory(DocumentCategoryName,DocumentCategoryCode) Values('Default','Default')";
                        eTime_ExecuteNonQuery(strSQL, "Query Update for SQL Sever 20.52");
                    }
                    catch (Exception)
                    {

                    }

                    // This create runs after the block above through the try-catch variant, so
                    // the table is already there and it fails quietly; it does not keep the
                    // Default row from being inserted.
                    strSQL = "create table dbo.DocumentCategory(DocumentCategoryId int  identity(1,1),DocumentCategoryName varchar(100),DocumentCategoryCode varchar(50))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    // Same compliance-free weekly-off columns as the Access branch, with
                    // varchar(50) for the day fields.
                    strSQL = "alter table Categories Add IsWeeklyOff1_ComplainceFree int, WeeklyOff1Day_ComplainceFree varchar(50),IsWeeklyOff2_ComplainceFree int, WeeklyOff2Day_ComplainceFree varchar(50),WeeklyOff2days_ComplainceFree varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table Holidays Add IsComplainceFree int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    strSQL = "alter table AttendanceLogs add WeeklyOff_ComplianceFree int,Holiday_ComplianceFree int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");


                    // The same kind of flag is added to MasterSettings. On this engine it is named
                    // IsShowComplianceFreeOption.
                    strSQL = "alter table MasterSettings add IsShowComplianceFreeOption int";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                    // Widens the third-shift punch record column to varchar(2000) so longer punch
                    // strings can be stored.
                    strSQL = "alter table MultiShiftAttendanceLogs alter column MultiShift3PunchRecords varchar(2000)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for SQL Sever 20.52");

                }
                else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    //---leave type ---
                    strSQL = "alter table LEAVETYPES ADD (PRELEAVEAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    // Only the pre-leave limit is added here. The post-leave and medical columns
                    // were covered in the earlier Oracle steps.
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle Sever 20.52");

                    //---MasterSetting---
                    strSQL = "alter table MASTERSETTINGS ADD (ISSYNCDEVICETIMEWITHSERVER NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.52");

                    strSQL = "alter table MASTERSETTINGS ADD (SYNCTIMEWITHSERVERLASTRUN DATE)";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.52");

                    //--Location
                    strSQL = "alter table LOCATIONS ADD (CLUTURETIMEZONENAME VARCHAR2(500), CLUTURENAME VARCHAR2(500))";
                    // Oracle sizes both culture columns at VARCHAR2(500). SQL Server uses 500 and
                    // 300, and Access uses Memo.
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.52");

                    strSQL = "alter table CATEGORIES ADD (PRECOMPOFFAPPLIEDWITHIN_DAYS NUMBER(10,0),POSTCOMPOFFAPPLIEDWITHIN_DAYS NUMBER(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.52");

                    strSQL = "create table DOCUMENTCATEGORY(DOCUMENTCATEGORYID NUMBER(10,0),DOCUMENTCATEGORYNAME VARCHAR2(100),DOCUMENTCATEGORYCODE VARCHAR2(50))";
                    // This Oracle table has no identity column and gets no Default row, unlike SQL
                    // Server. Whatever inserts categories must supply DOCUMENTCATEGORYID itself.
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.52");

                    strSQL = "alter table EMPLOYEEDOCUMENTS ADD (DOCUMENTCATEGORYID NUMBER(10,0))";
                    // Adds the category link to employee documents, matching the SQL Server
                    // DocumentCategoryId column.
                    eTime_ExecuteNonQueryWithTryCatch(strSQL, "Query Update for Oracle 20.52");

                }

                //Update db version to 20.52
                strSQL = "Update MasterSettings set Version='Smart Office Suite 20.52'";
                // Stamps every MasterSettings row with 20.52 through the plain execute call,
                // outside any try, as in the earlier steps.
                eTime_ExecuteNonQuery(strSQL, "");

                // The caller's object now holds the 20.52 label. Neither earlier guard matches it,
                // so running the steps again does nothing.
                objMasterDetail.Version = "Smart Office Suite 20.52";

            }
            // The return value is the same on every path, so callers check objMasterDetail.Version
            // to see how far the upgrade went.
            return "";
        }

    }
}
