/*
 * Moves a database from the 20.10 release string through 20.11 and 20.12 to 20.13, with one
 * private step method per hop. Each step branches on DatabaseType and sends Access, SQL Server or
 * Oracle SQL through the eTime_ helpers of the base class. A step runs only when
 * objMasterDetail.Version contains its source version. It ends by writing the target version to
 * MasterSettings and into the passed object, so calling the three steps in order on one object
 * applies every hop the database still needs. The steps mix schema changes, removal of duplicate
 * tax exemption rows, and reseeding of income tax slabs.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using eTimeMate;
using System.Web;
using Newtonsoft.Json;
using eTimeMate_Library.ClassObj;
using log4net;
using System.DirectoryServices;
using System.Web.Mvc;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Resources;
using System.Web.Hosting;
using System.Net.Cache;
using System.ComponentModel;
using System.Data.SqlTypes;
using MySql.Data.MySqlClient;
using System.CodeDom.Compiler;
using System.Drawing.Imaging;
using System.Security.Authentication;
using System.Timers;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class LoginDAL : DatabaseGlobal
    {
        #region "Upgrade To 20.11"
        /// <summary>
        /// Runs the 20.10 to 20.11 hop. The version test uses Contains, so any version string
        /// holding "Smart Office Suite 20.10" matches. Any other string, including a later version,
        /// skips the whole body. Every path returns the empty string.
        /// </summary>
        private string OfficueSuite2010to2011(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 20.10"))
            {
                // The Access and SQL Server tests are exact and case-sensitive, while the Oracle
                // test lowercases DatabaseType first. A value such as "sql server" or "MySQL"
                // matches no branch, so only the version update at the end runs. A null
                // DatabaseType fails both == tests and then throws from ToLower.
                if (DatabaseType == "MS Access")
                {

                    // The financial-year update is wrapped in a try with an empty catch, so an
                    // exception it raises is dropped and the version still moves to 20.11.
                    try
                    {

                        #region "Financial Year"
                        // AttendanceLogDAL is built from this object's tenant context and session
                        // user, so it works on the same database. UpdateNewFinancialYearValues is
                        // called with 2021 first and 2020 second.
                        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        objAttendanceLogDAL.UpdateNewFinancialYearValues(2021, 2020);
                        #endregion

                    }
                    catch (Exception)
                    { }
                }
                else if (DatabaseType == "SQL Server")
                {
                    // In SQL Server, ALTER TABLE ... ADD fails when the column already exists.
                    // Every schema change in these steps goes through
                    // eTime_ExecuteNonQueryWithTryCatch, while the duplicate deletes, slab inserts
                    // and version update use eTime_ExecuteNonQuery.
                    sql = "alter table Perform_MasterSettings Add IsAssignGoalByManager  int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    // Creates the exemption master table. Each row pairs an exemption name with an
                    // EffectiveFinancialYear and limit amounts, and its IDENTITY TDSExemptionId is
                    // the value the employee table below refers to. No primary key is declared on
                    // this table.
                    sql = "create table [dbo].[PRoll_TDSExemption](" +
    "\t[TDSExemptionId] [int] IDENTITY(1,1) NOT NULL," +
    "\t[ExemptionName] [varchar](200) NOT NULL," +
    "\t[SeprateExemptionLimit] [decimal](15, 2) NULL," +
    "\t[ExemptionCategory] [varchar](200) NOT NULL," +
    "\t[ExcelExemptionCategory] [varchar](200) NULL," +
    "\t[MaxExemptionLimit] [decimal](15, 2) NOT NULL," +
    "\t[EffectiveFinancialYear] [int] NOT NULL," +
    "\t[DeductionPercentage] [decimal](12, 2) NULL," +
    "\t[MaxExemptionOfGross] [decimal](12, 2) NULL," +
    "\t[Description] [nvarchar](3000) NULL" +
    ") ON [PRIMARY] ";

                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    // Holds per-employee declarations: one row per employee, financial year and
                    // exemption, with declared, actual and deductible amounts plus landlord
                    // fields. TDSExemptionId points back to PRoll_TDSExemption without a declared
                    // foreign key, so later deletes remove child rows themselves.
                    sql = "create table [dbo].[PRoll_EmployeeTDSExemption](" +
"\t[EmployeeTDSExemptionId] [int] IDENTITY(1,1) NOT NULL," +
"\t[EmployeeId] [int] NOT NULL," +
"\t[FinancialYear] [int] NOT NULL," +
"\t[TDSExemptionId] [int] NOT NULL," +
"\t[DeclaredAmount] [decimal](12, 2) NOT NULL," +
"\t[ActualAmount] [decimal](12, 2) NOT NULL," +
"\t[IsProofSubmitted] [bit] NOT NULL, " +
"\t[LanlordName] [nvarchar](50) NULL," +
"\t[LanlordAddress] [nvarchar](500) NULL," +
"\t[LanlordPANNumber] [nvarchar](50) NULL," +
"\t[DeductibleAmount] [decimal](12, 2) NULL, CONSTRAINT [PK_PRoll_EmployeeTDSExemption] PRIMARY KEY CLUSTERED " +
"(" +
"\t[EmployeeTDSExemptionId] ASC)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" +
") ON [PRIMARY]";

                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // The cleanup below runs only when at least one declaration exists for 2020.
                    // If no declaration exists for that year, no exemption rows are removed.
                    sql = "select count(*) from PRoll_EmployeeTDSExemption where FinancialYear=2020";
                    if (eTime_ExecuteScalarInt(sql) > 0)
                    {
                        // Removes 2020 exemption rows that no declaration references. The subquery
                        // covers declarations of every year, so an id used only in a 2021
                        // declaration is also kept. Example: with 2020 exemptions 5, 6 and 7 and
                        // declarations on 5 and 7, this deletes 6 and keeps 5 and 7.
                        sql = "Delete from proll_tdsExemption  where  EffectiveFinancialYear=2020 and TDSExemptionId not in (select TDSExemptionId from PRoll_EmployeeTDSExemption)";
                        eTime_ExecuteNonQueryWithTryCatch(sql);
                    }


                    sql = "alter table Perform_MasterSettings Add IsAssignGoalByManager  int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // UpdateNewSecion80Dchanges runs before the financial-year update. An
                    // exception from either one goes to the empty catch, which skips the rest of
                    // the block but still lets the version update run.
                    try
                    {
                        UpdateNewSecion80Dchanges();



                        AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        objAttendanceLogDAL.UpdateNewFinancialYearValues(2021, 2020);
                    }
                    catch (Exception)
                    { }
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets a single column in this hop. Oracle's ADD takes the column in
                    // parentheses, and Number(10,0) holds an integer.
                    sql = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }

                // The UPDATE has no WHERE clause, so every MasterSettings row gets the new
                // version. It runs after all branch work, so an exception thrown earlier outside a
                // catch leaves the stored version at 20.10, and the hop can run again.
                sql = "Update MasterSettings set Version='Smart Office Suite 20.11'";
                eTime_ExecuteNonQuery(sql);

                // Updating the ref object lets a following step in the same pass see 20.11 and
                // apply its own hop without rereading MasterSettings.
                objMasterDetail.Version = "Smart Office Suite 20.11";
            }
            return "";
        }
        #endregion

        #region "Upgrade To 20.12"
        /// <summary>
        /// Runs the 20.11 to 20.12 hop under the same Contains rule. Because the 20.11 step writes
        /// 20.11 into the shared object, the two steps can run back to back in one pass.
        /// </summary>
        private string OfficueSuite2011to2012(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 20.11"))
            {
                if (DatabaseType == "MS Access")
                {

                    sql = "alter table Perform_MasterSettings Add IsAssignGoalByManager  int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // For the expense-claim columns, Access uses float and Text(50), while the SQL
                    // Server branch uses Decimal(10,2) and varchar(50).
                    sql = "alter table PRoll_EmployeeExpenseClaim Add EmployeeAmount float,ManagerAmount float";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_EmployeeExpenseClaim Add EmployeeClaimStatus Text(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // The status comes from IsApproved: 1 gives "Approved", null or 0 gives
                    // "Applied", and any other value leaves EmployeeClaimStatus null. The column
                    // must already exist, so these updates follow the ALTER above.
                    sql = "Update PRoll_EmployeeExpenseClaim set EmployeeClaimStatus='Approved' where IsApproved=1";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "Update PRoll_EmployeeExpenseClaim set EmployeeClaimStatus='Applied' where IsApproved is null or IsApproved=0";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    #region "Financial Year"
                    // Unlike in the 20.11 step, this call sits outside any try. An exception here
                    // leaves the method before the version update, and the stored version stays at
                    // 20.11.
                    AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    objAttendanceLogDAL.UpdateNewFinancialYearValues(2021, 2020);
                    #endregion

                }
                else if (DatabaseType == "SQL Server")
                {

                    sql = "alter table Perform_MasterSettings Add IsAssignGoalByManager  int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // This duplicate cleanup repeats for two exemption names and two years. When
                    // more than one row shares the name and year, the row with the highest
                    // TDSExemptionId is removed. Only one row goes per run, so three copies drop
                    // to two and the lowest ids remain.
                    sql = "select count(*) from PRoll_TDSExemption where EffectiveFinancialYear=2020  and ExemptionName='PF Deduction'";
                    if (eTime_ExecuteScalarInt(sql) > 1)
                    {
                        sql = "select top 1 TDSExemptionId from PRoll_TDSExemption where EffectiveFinancialYear=2020  and ExemptionName='PF Deduction' order by TDSExemptionId desc";
                        // Ordering by TDSExemptionId descending with top 1 gives the id of the
                        // highest-numbered duplicate.
                        int TDSExemptionId = eTime_ExecuteScalarInt(sql);

                        // Declarations that point at that id are deleted before the exemption row,
                        // so no declaration is left naming a missing exemption. The id is an int
                        // read from the database and concatenated into the SQL text.
                        sql = "Delete from PRoll_EmployeeTDSExemption where TDSExemptionId=" + TDSExemptionId.ToString(); ;
                        eTime_ExecuteNonQuery(sql);

                        sql = "Delete from PRoll_TDSExemption where TDSExemptionId=" + TDSExemptionId.ToString();
                        eTime_ExecuteNonQuery(sql);
                    }

                    // Same check and removal for the 2021 "PF Deduction" rows, independent of the
                    // 2020 result.
                    sql = "select count(*) from PRoll_TDSExemption where EffectiveFinancialYear=2021  and ExemptionName='PF Deduction'";
                    if (eTime_ExecuteScalarInt(sql) > 1)
                    {
                        sql = "select top 1 TDSExemptionId from PRoll_TDSExemption where EffectiveFinancialYear=2021  and ExemptionName='PF Deduction' order by TDSExemptionId desc";
                        int TDSExemptionId = eTime_ExecuteScalarInt(sql);

                        sql = "Delete from PRoll_EmployeeTDSExemption where TDSExemptionId=" + TDSExemptionId.ToString(); ;
                        eTime_ExecuteNonQuery(sql);

                        sql = "Delete from PRoll_TDSExemption where TDSExemptionId=" + TDSExemptionId.ToString();
                        eTime_ExecuteNonQuery(sql);
                    }


                    // Same cleanup for the second exemption name, first 2020 and then 2021. The
                    // name is matched exactly, so a differently spelled row counts as a separate
                    // exemption.
                    sql = "select count(*) from PRoll_TDSExemption where EffectiveFinancialYear=2020  and ExemptionName='80C - Pradhan Mantri Suraksha Bima Yojana'";
                    if (eTime_ExecuteScalarInt(sql) > 1)
                    {
                        sql = "select top 1 TDSExemptionId from PRoll_TDSExemption where EffectiveFinancialYear=2020  and ExemptionName='80C - Pradhan Mantri Suraksha Bima Yojana' order by TDSExemptionId desc";
                        int TDSExemptionId = eTime_ExecuteScalarInt(sql);

                        sql = "Delete from PRoll_EmployeeTDSExemption where TDSExemptionId=" + TDSExemptionId.ToString(); ;
                        eTime_ExecuteNonQuery(sql);

                        sql = "Delete from PRoll_TDSExemption where TDSExemptionId=" + TDSExemptionId.ToString();
                        eTime_ExecuteNonQuery(sql);
                    }

                    sql = "select count(*) from PRoll_TDSExemption where EffectiveFinancialYear=2021  and ExemptionName='80C - Pradhan Mantri Suraksha Bima Yojana'";
                    if (eTime_ExecuteScalarInt(sql) > 1)
                    {
                        sql = "select top 1 TDSExemptionId from PRoll_TDSExemption where EffectiveFinancialYear=2021  and ExemptionName='80C - Pradhan Mantri Suraksha Bima Yojana' order by TDSExemptionId desc";
                        int TDSExemptionId = eTime_ExecuteScalarInt(sql);

                        sql = "Delete from PRoll_EmployeeTDSExemption where TDSExemptionId=" + TDSExemptionId.ToString(); ;
                        eTime_ExecuteNonQuery(sql);

                        sql = "Delete from PRoll_TDSExemption where TDSExemptionId=" + TDSExemptionId.ToString();
                        eTime_ExecuteNonQuery(sql);
                    }

                    // A multi-column ADD fails as a whole if any of its columns exists. Keeping
                    // EntityName in its own ALTER means it can still be added when IsApproved or
                    // FilterExpression is already present.
                    sql = "alter table proll_ProfileDetailsAudit Add IsApproved int,FilterExpression varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table proll_ProfileDetailsAudit Add EntityName varchar(200)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Adds the split amounts, then the next statement fills both from the existing
                    // Amount, so older claims show the same figure for employee and manager.
                    // Example: a claim with Amount 1500.00 gets EmployeeAmount 1500.00 and
                    // ManagerAmount 1500.00.
                    sql = "alter table PRoll_EmployeeExpenseClaim Add EmployeeAmount Decimal(10,2),ManagerAmount Decimal(10,2)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "Update PRoll_EmployeeExpenseClaim set EmployeeAmount=Amount,ManagerAmount=Amount";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table PRoll_EmployeeExpenseClaim Add EmployeeClaimStatus varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Same IsApproved to status mapping as the Access branch. Values other than
                    // null, 0 and 1 keep a null status.
                    sql = "Update PRoll_EmployeeExpenseClaim set EmployeeClaimStatus='Approved' where IsApproved=1";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "Update PRoll_EmployeeExpenseClaim set EmployeeClaimStatus='Applied' where IsApproved is null or IsApproved=0";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    // Adds eight contact columns for a responsible person and a manager in one
                    // statement. If any one of them already exists, this statement adds none of
                    // the eight.
                    sql = "alter table proll_MasterCompany Add ResPersonAddress varchar(200),ResPersonEmail varchar(50),ResPersonMobileNumber varchar(50)," +
                        "ManagerDesignation varchar(50),ManagerAddress varchar(200),ManagerEmail varchar(50),ManagerMobileNumber varchar(50),ManagerName varchar(50)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    #region "Financial Year"
                    // This call also sits outside a try, so a failure stops the method before the
                    // version update.
                    AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                    objAttendanceLogDAL.UpdateNewFinancialYearValues(2021, 2020);
                    #endregion

                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets the same ISVALIDATEPANNO add as in the 20.11 step. When the
                    // column is already there, the ALTER fails and goes through the WithTryCatch
                    // helper.
                    sql = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }

                // This runs last, so the version only moves once every statement above has
                // returned without an uncaught exception.
                sql = "Update MasterSettings set Version='Smart Office Suite 20.12'";
                eTime_ExecuteNonQuery(sql);

                objMasterDetail.Version = "Smart Office Suite 20.12";
            }
            return "";
        }
        #endregion

        #region "Upgrade To 20.13"
        /// <summary>
        /// Runs the 20.12 to 20.13 hop. Most of its work reseeds the PRoll_ITSlab rows with MaxAge
        /// 80 for financial years 2021 and 2019. The Access and SQL Server branches insert
        /// identical rows; only the SQL Server branch wraps them in a try.
        /// </summary>
        private string OfficueSuite2012to2013(ref eTimeMate_Library.ClassObj.MasterDetail objMasterDetail, bool IsCloudApp)
        {
            string sql = string.Empty;

            if (objMasterDetail.Version.Contains("Smart Office Suite 20.12"))
            {
                if (DatabaseType == "MS Access")
                {

                    // Fills OlRegimeFinancialYear with 2019 only where it is null, so rows that
                    // already have a year keep it and a rerun changes nothing.
                    sql = "update proll_taxrebate set OlRegimeFinancialYear=2019 where OlRegimeFinancialYear is null";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table ParallelDatabaseExportDetails add TemperatureMappedFiled Text(100)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // EmployeesBio and ParallelDatabaseExportDetails each get one text column
                    // here; the SQL Server and Oracle branches add the same columns with varchar
                    // and VARCHAR2.
                    sql = "alter table EmployeesBio Add QRCode text(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings Add IsKeepWOPCountInPresentCount int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                   
                    // Sets MinAge to 61 on every existing MaxAge 80 row before the reseed. The
                    // rows inserted below carry MinAge 0, and because this update runs first, they
                    // keep 0. Slab rows for other years keep 61.
                    sql = "update PRoll_ITSlab set MinAge=61 where MaxAge=80";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // The reseed depends on a 0% row. When a 2021 row with MaxAge 80 and
                    // DeductionPercentage 0 already exists, the block is skipped, so once the rows
                    // below are in place a rerun leaves them alone.
                    sql = "select count(*) from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2021 and DeductionPercentage=0";
                    if (eTime_ExecuteScalarInt(sql) == 0)
                    {
                        // Clears every 2021 MaxAge 80 row before inserting, so the 14 rows that
                        // follow are the full set for that year and age limit.
                        sql = "Delete from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2021";
                        eTime_ExecuteNonQuery(sql);

                        // Inserts seven income bands, each once for Male and once for Female, with
                        // MinAge 0 and MaxAge 80. The bands run from 0 to 250000 at 0%, then 5%,
                        // 10%, 15%, 20% and 25% in steps of 250000 up to 1500000, and finally
                        // 1500001 to 8000000 at 30%. Example: an amount of 600000 lies in 500001
                        // to 750000 and maps to 10%.
                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','0.00','250000.00','0','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','0.00','250000.00','0','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                        " Values('2021','250001.00','500000.00','5','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                        " Values('2021','250001.00','500000.00','5','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                    "   Values('2021','500001.00','750000.00','10','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','500001.00','750000.00','10','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','750001.00','1000000.00','15','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','750001.00','1000000.00','15','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                    "   Values('2021','1000001.00','1250000.00','20','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','1000001.00','1250000.00','20','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                    "   Values('2021','1250001.00','1500000.00','25','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','1250001.00','1500000.00','25','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        // The top 2021 band ends at 8000000, so an amount above that matches no
                        // row in this set.
                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                    "   Values('2021','1500001','8000000','30','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);
                        
                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','1500001','8000000','30','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);
                    }
                    
                    // The same skip rule is checked separately for 2019, so one year can be
                    // reseeded while the other is left as it is.
                    sql = "select count(*) from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2019 and DeductionPercentage=0";
                    if (eTime_ExecuteScalarInt(sql) == 0)
                    {
                        // Clears all 2019 MaxAge 80 rows before the eight inserts below.
                        sql = "Delete from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2019";
                        eTime_ExecuteNonQuery(sql);


                        // The 2019 set has four bands and eight rows: 0 to 250000 at 0%, 250001 to
                        // 500000 at 5%, 500001 to 1000000 at 20%, and 1000000 to 100000000 at 30%.
                        // Example: 800000 falls in the 20% band.
                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2019','0.00','250000.00','0','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2019','0.00','250000.00','0','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                        " Values('2019','250001.00','500000.00','5','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                        " Values('2019','250001.00','500000.00','5','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                    "   Values('2019','500001.00','1000000.00','20','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2019','500001.00','1000000.00','20','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                    "   Values('2019','1000000.00','100000000.00','30','Male','0','80')";
                        eTime_ExecuteNonQuery(sql);

                        sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2019','1000000.00','100000000.00','30','Female','0','80')";
                        eTime_ExecuteNonQuery(sql);
                    }
                }
                else if (DatabaseType == "SQL Server")
                {

                    // Training rows gain start and end dates and two remark columns. All four are
                    // added in one statement, so one existing column blocks the other three.
                    sql = "alter table HRMS_Training_EmployeeTraining add TrainingStartDate DateTime,TrainingEndDate Datetime,ManagerRemarks varchar(500),EmployeeRemarks varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    // Broadcast message definitions store company, department, category, location,
                    // designation and employment type ids, a SelectedEmployeeIds string of up to
                    // 3000 characters, a DocumentTemplateId, and a trigger start and end date. The
                    // table declares no primary key.
                    sql = "create table dbo.HRMS_BroadcastMessage(BroadcastMessageId int IDENTITY(1,1) NOT NULL,CompanyId int,DepartmentId int,CategoryId int," +
                        "LocationId int,DesignationId int,EmploymentTypeId int,SelectedEmployeeIds varchar(3000),DocumentTemplateId int," +
                        "TriggerMessageStartDate Datetime,TriggerMessageEndDate Datetime,LastModifiedDate DateTime )";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // Links an EmployeeId to a BroadcastMessageId with a MessageReadOn time. There
                    // is no declared key or foreign key to HRMS_BroadcastMessage.
                    sql = "create table dbo.HRMS_EmployeeBroadcastMessage(EmployeeBroadcastMessageId int IDENTITY(1,1) NOT NULL,EmployeeId int,BroadcastMessageId int," +
                        "MessageReadOn Datetime )";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    sql = "update proll_taxrebate set OlRegimeFinancialYear=2019 where OlRegimeFinancialYear is null";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table ParallelDatabaseExportDetails add TemperatureMappedFiled varchar(100)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table EmployeesBio Add QRCode varchar(500)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // The two screen-capture flags exist only in the SQL Server branch. Each has
                    // its own ALTER, so one existing column does not stop the other from being
                    // added.
                    sql = "alter table MasterSettings Add IsEnableEmployeeScreenCapture int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MasterSettings Add IsMarkAttendanceFromEmployeeScreenCapture int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);



                    sql = "alter table MasterSettings Add IsKeepWOPCountInPresentCount int";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    // The three statements run in this order: drop the old index, add a primary
                    // key on PreserveEmployeeAttendanceId, then create a nonclustered index on
                    // EmployeeId ascending and AttendanceDate descending under a new name. Each is
                    // sent as a separate statement.
                    sql = "drop index IX_EmployeeIdAttendanceDate on PreserveEmployeeAttendance";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    // ADD PRIMARY KEY fails if the table already has a primary key, or if
                    // PreserveEmployeeAttendanceId holds duplicates or nulls.
                    sql = "alter table PreserveEmployeeAttendance ADD PRIMARY KEY (PreserveEmployeeAttendanceId);";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "CREATE NONCLUSTERED INDEX IX_EmployeeId_AttendanceDate ON PreserveEmployeeAttendance(EmployeeId ASC,AttendanceDate DESC)";
                    eTime_ExecuteNonQueryWithTryCatch(sql);



                    // This slab reseed matches the Access branch row for row, but sits in a try
                    // with an empty catch. An exception from any eTime_ExecuteNonQuery ends the
                    // block, rows already inserted stay, and the method still goes on to the
                    // version update.
                    try
                    {
                        
                        sql = "update PRoll_ITSlab set MinAge=61 where MaxAge=80";
                        eTime_ExecuteNonQueryWithTryCatch(sql);

                        // Finding an existing 2021 0% row skips this year's delete and inserts,
                        // just as in the Access branch.
                        sql = "select count(*) from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2021 and DeductionPercentage=0";
                        if (eTime_ExecuteScalarInt(sql) == 0)
                        {
                            // Delete first, then insert the 14 rows for 2021, so leftover rows
                            // with other percentages do not mix with the new bands.
                            sql = "Delete from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2021";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','0.00','250000.00','0','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','0.00','250000.00','0','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                            " Values('2021','250001.00','500000.00','5','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                            " Values('2021','250001.00','500000.00','5','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','500001.00','750000.00','10','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','500001.00','750000.00','10','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','750001.00','1000000.00','15','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','750001.00','1000000.00','15','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','1000001.00','1250000.00','20','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','1000001.00','1250000.00','20','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','1250001.00','1500000.00','25','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','1250001.00','1500000.00','25','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2021','1500001','8000000','30','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2021','1500001','8000000','30','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);
                        }

                        // 2019 is checked and reseeded separately from 2021, with the same four
                        // bands as the Access branch.
                        sql = "select count(*) from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2019 and DeductionPercentage=0";
                        if (eTime_ExecuteScalarInt(sql) == 0)
                        {
                            sql = "Delete from PRoll_ITSlab where MaxAge=80 and EffectiveFromFinancialYear=2019";
                            eTime_ExecuteNonQuery(sql);


                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2019','0.00','250000.00','0','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2019','0.00','250000.00','0','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                            " Values('2019','250001.00','500000.00','5','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)  " +
                            " Values('2019','250001.00','500000.00','5','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2019','500001.00','1000000.00','20','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2019','500001.00','1000000.00','20','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                        "   Values('2019','1000000.00','100000000.00','30','Male','0','80')";
                            eTime_ExecuteNonQuery(sql);

                            sql = "Insert into PRoll_ITSlab(EffectiveFromFinancialYear,Amount_Minium,Amount_Maxium,DeductionPercentage,Gender,MinAge,MaxAge)" +
                            "   Values('2019','1000000.00','100000000.00','30','Female','0','80')";
                            eTime_ExecuteNonQuery(sql);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle gets four column adds in this hop, including ISVALIDATEPANNO again.
                    // Table and column names are upper case, VARCHAR2 takes the place of varchar,
                    // and Number(10,0) holds the flags.
                    sql = "alter table MASTERSETTINGS ADD (ISVALIDATEPANNO Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);


                    sql = "alter table PARALLELDATABASEEXPORTDETAILS ADD (TEMPERATUREMAPPEDFILED VARCHAR2(100))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table EMPLOYEESBIO ADD (QRCODE VARCHAR2(500))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);

                    sql = "alter table MASTERSETTINGS ADD (ISKEEPWOPCOUNTINPRESENTCOUNT Number(10,0))";
                    eTime_ExecuteNonQueryWithTryCatch(sql);
                }

                // Written after all branch work, as in the earlier steps. An uncaught exception in
                // the Access slab inserts leaves the stored version at 20.12.
                sql = "Update MasterSettings set Version='Smart Office Suite 20.13'";
                eTime_ExecuteNonQuery(sql);

                // A later step in the same pass would look for 20.13 in this object.
                objMasterDetail.Version = "Smart Office Suite 20.13";
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Section 80D exemption update of the 20.10 to 20.11 step. Which rows it wrote is not
        /// known to the code, so it changes nothing and the statements of the calling step stand on
        /// their own.
        /// </summary>
        private void UpdateNewSecion80Dchanges()
        {
        }
    }
}
