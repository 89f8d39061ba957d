using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using eTimeMate_Library.ClassObj;
using SmartOfficeStoreProcedureLibrary.Models;
using EmployeeMonthlyRentPaid = SmartOfficeStoreProcedureLibrary.Models.EmployeeMonthlyRentPaid;
using EmployeeTDSExemption = SmartOfficeStoreProcedureLibrary.Models.EmployeeTDSExemption;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// An employee's own tax declarations for a financial year (written from the self-service
    /// callers: 021 EmployeeTDSExemption, EmployeeFBPDeclaration and EmployeeITProjection
    /// controllers): the TDS exemption lines (PRoll_EmployeeTDSExemption against the masters of
    /// PRoll_TDSExemption), the rent paid month by month (Proll_EmployeeMonthlyRentPaid, one row a
    /// month dated on its first day) and for the year (Proll_EmployeeYearlyRentPaid), the yearly
    /// declaration lock (Proll_ITDeclarationIsRelesedLock, IsRelesedLock 1 = locked, as
    /// ITDeclarationIsLockManagement sets it) and the IT projection (RepotManagement's projection).
    /// </summary>
    public class EmployeeTDSExemptionManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private static readonly string[] Months = { "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec", "Jan", "Feb", "Mar" };

        public EmployeeTDSExemptionManagement(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        public DataTable Query(string sql, params object[] nameValues)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = ConnctToDBSQLClientWeb("", true))
            using (SqlCommand cmd = Command(sql, conn, nameValues))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                da.Fill(dt);
            return dt;
        }

        private void Execute(string sql, params object[] nameValues)
        {
            using (SqlConnection conn = ConnctToDBSQLClientWeb("", true))
            using (SqlCommand cmd = Command(sql, conn, nameValues))
                cmd.ExecuteNonQuery();
        }

        private static SqlCommand Command(string sql, SqlConnection conn, object[] nameValues)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            return cmd;
        }

        private static decimal Dec(object value) { return value == DBNull.Value ? 0 : Convert.ToDecimal(value); }

        public bool IsITDeclarationLocked(int EmployeeId, int FinancialYear)
        {
            DataTable dt = Query("select IsRelesedLock from Proll_ITDeclarationIsRelesedLock where EmployeeId=@EmployeeId and FinancialYear=@FinancialYear",
                "@EmployeeId", EmployeeId, "@FinancialYear", FinancialYear);
            return dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value && Convert.ToInt32(dt.Rows[0][0]) == 1;
        }

        /// <summary>Every exemption of the master with the employee's declaration for the year (0 where none).</summary>
        public List<EmployeeTDSExemption> GetEmployeeTDSExemptionDetails(int EmployeeId, int FinancialYear)
        {
            DataTable dt = Query("select t.TDSExemptionId, t.ExemptionName, t.ExemptionCategory, t.Description, t.MaxExemptionLimit, " +
                "e.EmployeeTDSExemptionId, e.DeclaredAmount, e.ActualAmount, e.IsProofSubmitted, e.LanlordName, e.LanlordAddress, e.LanlordPANNumber " +
                "from PRoll_TDSExemption t left join PRoll_EmployeeTDSExemption e on e.TDSExemptionId=t.TDSExemptionId and e.EmployeeId=@EmployeeId and e.FinancialYear=@FinancialYear " +
                "order by t.ExemptionCategory, t.TDSExemptionId", "@EmployeeId", EmployeeId, "@FinancialYear", FinancialYear);
            List<EmployeeTDSExemption> list = new List<EmployeeTDSExemption>();
            foreach (DataRow dr in dt.Rows)
            {
                list.Add(new EmployeeTDSExemption
                {
                    EmployeeTDSExemptionId = dr["EmployeeTDSExemptionId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EmployeeTDSExemptionId"]),
                    EmployeeId = EmployeeId,
                    FinancialYear = FinancialYear,
                    TDSExemptionId = Convert.ToInt32(dr["TDSExemptionId"]),
                    ExemptionName = Convert.ToString(dr["ExemptionName"]),
                    ExemptionCategory = Convert.ToString(dr["ExemptionCategory"]),
                    Description = Convert.ToString(dr["Description"]),
                    MaxExemptionLimit = Dec(dr["MaxExemptionLimit"]),
                    DeclaredAmount = Dec(dr["DeclaredAmount"]),
                    ActualAmount = Dec(dr["ActualAmount"]),
                    IsProofSubmitted = dr["IsProofSubmitted"] != DBNull.Value && Convert.ToBoolean(dr["IsProofSubmitted"]),
                    LanlordName = Convert.ToString(dr["LanlordName"]),
                    LanlordAddress = Convert.ToString(dr["LanlordAddress"]),
                    LanlordPANNumber = Convert.ToString(dr["LanlordPANNumber"])
                });
            }
            return list;
        }

        public void AddEmployeeTDSExemption(EmployeeTDSExemption obj)
        {
            Execute("insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted,LanlordName,LanlordAddress,LanlordPANNumber) " +
                "values(@EmployeeId,@FinancialYear,@TDSExemptionId,@DeclaredAmount,@ActualAmount,@IsProofSubmitted,@LanlordName,@LanlordAddress,@LanlordPANNumber)",
                "@EmployeeId", obj.EmployeeId, "@FinancialYear", obj.FinancialYear, "@TDSExemptionId", obj.TDSExemptionId, "@DeclaredAmount", obj.DeclaredAmount,
                "@ActualAmount", obj.ActualAmount, "@IsProofSubmitted", obj.IsProofSubmitted, "@LanlordName", obj.LanlordName, "@LanlordAddress", obj.LanlordAddress,
                "@LanlordPANNumber", obj.LanlordPANNumber);
        }

        public void UpdateEmployeeTDSExemption(EmployeeTDSExemption obj)
        {
            Execute("update PRoll_EmployeeTDSExemption set DeclaredAmount=@DeclaredAmount, ActualAmount=@ActualAmount, IsProofSubmitted=@IsProofSubmitted, " +
                "LanlordName=@LanlordName, LanlordAddress=@LanlordAddress, LanlordPANNumber=@LanlordPANNumber where EmployeeTDSExemptionId=@EmployeeTDSExemptionId",
                "@DeclaredAmount", obj.DeclaredAmount, "@ActualAmount", obj.ActualAmount, "@IsProofSubmitted", obj.IsProofSubmitted, "@LanlordName", obj.LanlordName,
                "@LanlordAddress", obj.LanlordAddress, "@LanlordPANNumber", obj.LanlordPANNumber, "@EmployeeTDSExemptionId", obj.EmployeeTDSExemptionId);
        }

        public void DeleteEmployeeTDSExemption(int EmployeeTDSExemptionId)
        {
            Execute("delete from PRoll_EmployeeTDSExemption where EmployeeTDSExemptionId=@Id", "@Id", EmployeeTDSExemptionId);
        }

        /// <summary>The twelve months April to March of the financial year and the year's totals.</summary>
        public EmployeeMonthlyRentPaid GetEmployeeMonthlyRentPaid(int EmployeeId, int FinancialYear)
        {
            EmployeeMonthlyRentPaid obj = new EmployeeMonthlyRentPaid { EmployeeId = EmployeeId, FinancialYear = FinancialYear };
            DateTime begin = new DateTime(FinancialYear, 4, 1);
            DataTable dt = Query("select RentPaidMonth, RentPaidAmount, DeclaredAmount, IsMetro from Proll_EmployeeMonthlyRentPaid " +
                "where EmployeeId=@EmployeeId and RentPaidMonth>=@FromDate and RentPaidMonth<@ToDate",
                "@EmployeeId", EmployeeId, "@FromDate", begin, "@ToDate", begin.AddYears(1));
            foreach (DataRow dr in dt.Rows)
            {
                string mon = Months[(Convert.ToDateTime(dr["RentPaidMonth"]).Month + 8) % 12];
                typeof(EmployeeMonthlyRentPaid).GetProperty(mon + "MonthRentPaidDeclaredAmount").SetValue(obj, Convert.ToDouble(Dec(dr["DeclaredAmount"])));
                typeof(EmployeeMonthlyRentPaid).GetProperty(mon + "MonthRentPaidActualAmount").SetValue(obj, Convert.ToDouble(Dec(dr["RentPaidAmount"])));
                typeof(EmployeeMonthlyRentPaid).GetProperty(mon + "MonthIsMetro").SetValue(obj, dr["IsMetro"] != DBNull.Value && Convert.ToBoolean(dr["IsMetro"]));
            }
            DataTable dtYear = Query("select RentPaidAmount, DeclaredAmount from Proll_EmployeeYearlyRentPaid where EmployeeId=@EmployeeId and FinancialYear=@FinancialYear",
                "@EmployeeId", EmployeeId, "@FinancialYear", FinancialYear);
            if (dtYear.Rows.Count > 0)
            {
                obj.YearlyRentPaidActualAmount = Convert.ToDouble(Dec(dtYear.Rows[0]["RentPaidAmount"]));
                obj.YearlyRentPaidDeclaredAmount = Convert.ToDouble(Dec(dtYear.Rows[0]["DeclaredAmount"]));
            }
            return obj;
        }

        /// <summary>Adds or replaces the rent of one month, given as "Apr-2024".</summary>
        public void AddEmployeeMonthlyRentPaid(string EmployeeId, string RentPaidMonth, double RentPaidAmount, double DeclaredAmount, bool IsMetro)
        {
            DateTime month = DateTime.ParseExact("01-" + RentPaidMonth, "dd-MMM-yyyy", CultureInfo.InvariantCulture);
            Execute("delete from Proll_EmployeeMonthlyRentPaid where EmployeeId=@EmployeeId and RentPaidMonth=@RentPaidMonth",
                "@EmployeeId", Convert.ToInt32(EmployeeId), "@RentPaidMonth", month);
            Execute("insert into Proll_EmployeeMonthlyRentPaid(EmployeeId,RentPaidMonth,RentPaidAmount,DeclaredAmount,IsMetro) values(@EmployeeId,@RentPaidMonth,@RentPaidAmount,@DeclaredAmount,@IsMetro)",
                "@EmployeeId", Convert.ToInt32(EmployeeId), "@RentPaidMonth", month, "@RentPaidAmount", RentPaidAmount, "@DeclaredAmount", DeclaredAmount, "@IsMetro", IsMetro);
        }

        public void AddEmployeeYearlyRentPaid(string EmployeeId, string FinancialYear, double RentPaidAmount, double DeclaredAmount)
        {
            Execute("delete from Proll_EmployeeYearlyRentPaid where EmployeeId=@EmployeeId and FinancialYear=@FinancialYear",
                "@EmployeeId", Convert.ToInt32(EmployeeId), "@FinancialYear", Convert.ToInt32(FinancialYear));
            Execute("insert into Proll_EmployeeYearlyRentPaid(EmployeeId,FinancialYear,RentPaidAmount,DeclaredAmount) values(@EmployeeId,@FinancialYear,@RentPaidAmount,@DeclaredAmount)",
                "@EmployeeId", Convert.ToInt32(EmployeeId), "@FinancialYear", Convert.ToInt32(FinancialYear), "@RentPaidAmount", RentPaidAmount, "@DeclaredAmount", DeclaredAmount);
        }

        /// <summary>The employee's projected tax computation over the months (RepotManagement's projection data set).</summary>
        public DataSet GetEmployeeITProjection(int EmployeeId, DateTime FromDate, DateTime ToDate, int FinancialYear, bool IsProjection)
        {
            return new RepotManagement(_tenantDbContext, objSessionSystemUser).EmployeeITcomputationReportProjection(EmployeeId, FromDate, ToDate, FinancialYear);
        }
    }
}
