/*
 * Reads salary heads and their per-structure settings through the connection inherited from
 * DatabaseGlobal. The methods that query open that connection, run one SQL statement against
 * PRoll_SalaryHeads or PRoll_SalaryStructureHeads, and close it in a finally block, so the
 * connection is closed even when the query throws. Rows come back as DataTables, as SalaryHead
 * objects built by ToSalaryHead, as single ids, or as booleans. Lookups by name load the whole
 * head table and match in memory without regard to case. Standard heads are found by their
 * SalaryHeadType. Settings at structure level only count rows whose ValidFrom/ValidTo range covers
 * the given month.
 */
using System;
using System.Data;
using System.Linq;
using SmartOfficeStoreProcedureLibrary.Models;
using eTimeMate_Library.ClassObj;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Reads the salary head master (PRoll_SalaryHeads) and the per-structure settings of a head.
    /// The standard heads (Basic, statutory deductions, arrear, leave encashment ...) are found by
    /// their SalaryHeadType, which the upgrade steps set on the fixed rows.
    /// </summary>
    public class SalaryHeadManagement : DatabaseGlobal
    {
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;
        private AuditLogManagement objAuditLogManagement;

        /// <summary>
        /// The base class receives the tenant context, and the OpenConnection, CloseConnection and
        /// SmartOfficePayroll_* helpers used below come from that base.
        /// </summary>
        public SalaryHeadManagement(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objAuditLogManagement = new AuditLogManagement(tenant, objSystemUser);
        }

        /// <summary>
        /// Every salary head with all its columns.
        /// </summary>
        public DataTable GetAllSalaryHeads(string AccountName = "")
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                // Ordering by SalaryHeadId fixes which row FindSalaryHeadByName returns first when
                // two names differ only in case.
                string SQL = "SELECT * FROM PRoll_SalaryHeads order by SalaryHeadId";
                SmartOfficePayroll_FillDataset(SQL, "", ds, AccountName);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// The heads whose amounts are allotted to employees: all heads but the calculated
        /// statutory ones (ids 4 to 11: PF, PT, ESI, Vol PF, TDS, employer PF and ESI, gratuity).
        /// </summary>
        public DataTable GetSalaryHeadsForUpdate()
        {
            DataSet ds = new DataSet();
            try
            {
                OpenConnection();
                // The excluded ids are fixed numbers. A head is left out by its id, whatever its
                // SalaryHeadType holds.
                string SQL = "SELECT * FROM PRoll_SalaryHeads where SalaryHeadId not in(4,5,6,7,8,9,10,11) order by SalaryHeadId";
                SmartOfficePayroll_FillDataset(SQL, "", ds, "");
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return ds.Tables[0];
        }

        /// <summary>
        /// The head with this id; SalaryHeadId stays 0 when there is none.
        /// </summary>
        public SalaryHead GetSalaryHeadDetails(int SalaryHeadId, string AccountName = "")
        {
            DataSet ds = new DataSet();
            // This default is returned unchanged when the query finds no row, so callers test
            // SalaryHeadId == 0 rather than null.
            SalaryHead objSalaryHead = new SalaryHead { SalaryHeadId = 0 };
            try
            {
                OpenConnection();
                string SQL = "SELECT * FROM PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString();
                SmartOfficePayroll_FillDataset(SQL, "", ds, AccountName);
                if (ds.Tables[0].Rows.Count > 0)
                    objSalaryHead = ToSalaryHead(ds.Tables[0].Rows[0]);
            }
            finally
            {
                ds.Dispose();
                CloseConnection();
            }
            return objSalaryHead;
        }

        /// <summary>
        /// The head with this name (compared without regard to case, as the database does);
        /// SalaryHeadId stays 0 when there is none.
        /// </summary>
        public SalaryHead GetSalaryHeadDetailsByName(string SalaryHeadName, string AccountName = "")
        {
            DataRow drSalaryHead = FindSalaryHeadByName(SalaryHeadName, AccountName);
            // Each call runs a full table read through GetAllSalaryHeads. A missing name gives a
            // fresh SalaryHead with id 0 rather than null.
            return drSalaryHead == null ? new SalaryHead { SalaryHeadId = 0 } : ToSalaryHead(drSalaryHead);
        }

        public int GetSalaryHeadIdBySalaryHeadName(string SalaryHeadName)
        {
            // AccountName is always passed as "" here, unlike the other name lookup, which lets
            // the caller choose it.
            DataRow drSalaryHead = FindSalaryHeadByName(SalaryHeadName, "");
            return drSalaryHead == null ? 0 : Convert.ToInt32(drSalaryHead["SalaryHeadId"]);
        }

        public string GetSalaryHeadNameBySalaryHeadId(int SalaryHeadId, string AccountName = "")
        {
            try
            {
                OpenConnection();
                string SQL = "select SalaryHeadName from PRoll_SalaryHeads where SalaryHeadId=" + SalaryHeadId.ToString();
                return SmartOfficePayroll_ExecuteScalarString(SQL, AccountName);
            }
            finally
            {
                CloseConnection();
            }
        }

        public int GetArrearSalaryHeadId()
        {
            return GetSalaryHeadIdBySalaryHeadType("Arrear");
        }

        public int GetLeaveEncashmentSalaryHeadId()
        {
            return GetSalaryHeadIdBySalaryHeadType("Leave Encashment");
        }

        /// <summary>
        /// The ids of the standard heads, in the order of their types; 0 for a type no head has.
        /// </summary>
        public (int Basic, int EmployeePF, int PT, int ESI, int VolPF, int TDS, int EmployerPF, int EmployerESI, int LeaveEncashment, int Arrear, int EmployeeLWF) GetStandardSalaryHeadIds()
        {
            DataTable dtSalaryHeads = new DataTable();
            try
            {
                OpenConnection();
                // One query loads every typed head. The lambda below then resolves all eleven
                // types from this table in memory, after the connection has already been closed.
                string SQL = "select SalaryHeadId,SalaryHeadType from PRoll_SalaryHeads where SalaryHeadType is not null";
                SmartOfficePayroll_FillDataTable(SQL, "", dtSalaryHeads, "");
            }
            finally
            {
                CloseConnection();
            }

            Func<string, int> IdOf = SalaryHeadType =>
            {
                // The type comparison ignores case, so "basic" still matches "Basic". If two rows
                // share a type, the first row returned wins, and the query has no ORDER BY.
                DataRow dr = dtSalaryHeads.AsEnumerable().FirstOrDefault(r => string.Equals(Convert.ToString(r["SalaryHeadType"]), SalaryHeadType, StringComparison.OrdinalIgnoreCase));
                return dr == null ? 0 : Convert.ToInt32(dr["SalaryHeadId"]);
            };

            // The tuple field EmployerESI is looked up under the type name "EmployerESIC". A type
            // with no matching row leaves its slot at 0; for example, with no "EmployeeLWF" row,
            // EmployeeLWF is 0.
            return (IdOf("Basic"), IdOf("EmployeePF"), IdOf("PT"), IdOf("ESI"), IdOf("Vol PF"), IdOf("TDS"),
                    IdOf("EmployerPF"), IdOf("EmployerESIC"), IdOf("Leave Encashment"), IdOf("Arrear"), IdOf("EmployeeLWF"));
        }

        /// <summary>
        /// True when the employer PF head (9) is counted in total deductions and paid in the
        /// salary payslip.
        /// </summary>
        public bool IsIncludeEmployerPF()
        {
            try
            {
                OpenConnection();
                // The row only qualifies when IsShowInTotalDeduction is 1. When it does, the value
                // returned is the head's IsPayInSalaryPayslip flag, so both conditions must hold
                // for true.
                return SmartOfficePayroll_ExecuteScalarBool("Select IsPayInSalaryPayslip from PRoll_SalaryHeads where SalaryHeadId=9 and IsShowInTotalDeduction=1", "");
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// True when the employer ESI head (10) is counted in total deductions and paid in the
        /// salary payslip.
        /// </summary>
        public bool IsIncludeEmployerESI()
        {
            try
            {
                OpenConnection();
                // Same test as IsIncludeEmployerPF, applied to head 10.
                return SmartOfficePayroll_ExecuteScalarBool("Select IsPayInSalaryPayslip from PRoll_SalaryHeads where SalaryHeadId=10 and IsShowInTotalDeduction=1", "");
            }
            finally
            {
                CloseConnection();
            }
        }

        public bool IsIncludeInCTCOnly(string SalaryHeadId)
        {
            return GetSalaryHeadFlag("IsIncludeInCTCOnly", SalaryHeadId);
        }

        public bool IsIncludeInCTCEarningB(string SalaryHeadId)
        {
            return GetSalaryHeadFlag("IsIncludeInCTCEarningB", SalaryHeadId);
        }

        public bool IsSalaryHeadFBP(string SalaryHeadId)
        {
            return GetSalaryHeadFlag("IsFBP", SalaryHeadId);
        }

        /// <summary>
        /// True when the head is PF-dependent in the employee's salary structure for the month.
        /// </summary>
        public bool IsPFApplicable_ForArrearCalculation(string EmployeeId, string SalaryMonth, string SalaryHeadId)
        {
            // The structure is taken from the employee's current Employees.SalaryStructureId, not
            // from a structure stored with the month.
            return IsStructureHeadDependOn("IsPFDependOn", EmployeeId, SalaryMonth, SalaryHeadId);
        }

        /// <summary>
        /// True when the head is ESI-dependent in the employee's salary structure for the month.
        /// </summary>
        public bool IsESIApplicable_ForArrearCalculation(string EmployeeId, string SalaryMonth, string SalaryHeadId)
        {
            return IsStructureHeadDependOn("IsESICDependOn", EmployeeId, SalaryMonth, SalaryHeadId);
        }

        /// <summary>
        /// The monthly non-taxable limit of the head in the structure, from the structure row
        /// valid in that month; 0 when there is none.
        /// </summary>
        public decimal GetNonTaxableUpperLimitBySalaryHead(int SalaryStructureId, string SalaryMonth, int SalaryHeadId)
        {
            // SalaryMonth is parsed with the current culture and rewritten as yyyy-MM-dd, the form
            // placed between the # marks below.
            string Month = Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd");
            try
            {
                OpenConnection();
                // A NULL ValidFrom or ValidTo counts as an open end. Among the rows valid for the
                // month, the one with the latest ValidFrom is taken.
                string SQL = "select top 1 NonTaxableUpperLimit from PRoll_SalaryStructureHeads where SalaryStructureId=" + SalaryStructureId.ToString() +
                             " and SalaryHeadId=" + SalaryHeadId.ToString() +
                             " and (ValidFrom is null or ValidFrom<=#" + Month + "#) and (ValidTo is null or ValidTo>=#" + Month + "#) order by ValidFrom desc";
                return SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
            }
            finally
            {
                CloseConnection();
            }
        }

        private int GetSalaryHeadIdBySalaryHeadType(string SalaryHeadType)
        {
            try
            {
                OpenConnection();
                // The type is matched by the database's own string comparison.
                // GetStandardSalaryHeadIds, by contrast, compares types in memory without regard
                // to case.
                return SmartOfficePayroll_ExecuteScalarInt("select SalaryHeadId from PRoll_SalaryHeads where SalaryHeadType='" + SalaryHeadType + "'", "");
            }
            finally
            {
                CloseConnection();
            }
        }

        private bool GetSalaryHeadFlag(string ColumnName, string SalaryHeadId)
        {
            // The id arrives as a string and is parsed before the connection opens. A non-numeric
            // id throws FormatException without touching the database.
            int iSalaryHeadId = Convert.ToInt32(SalaryHeadId);
            try
            {
                OpenConnection();
                // ColumnName is concatenated into the SQL text as written. Within this class it is
                // only one of the three fixed flag names passed by the public wrappers.
                return SmartOfficePayroll_ExecuteScalarBool("select " + ColumnName + " from PRoll_SalaryHeads where SalaryHeadId=" + iSalaryHeadId.ToString(), "");
            }
            finally
            {
                CloseConnection();
            }
        }

        private bool IsStructureHeadDependOn(string ColumnName, string EmployeeId, string SalaryMonth, string SalaryHeadId)
        {
            // Both ids and the month are parsed before the connection opens, so malformed input
            // fails early.
            int iEmployeeId = Convert.ToInt32(EmployeeId);
            int iSalaryHeadId = Convert.ToInt32(SalaryHeadId);
            string Month = Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd");
            try
            {
                OpenConnection();
                // The count covers every structure row of the employee's structure that has this
                // head with the flag set to 1 and is valid for the month. The result is true as
                // soon as at least one such row exists, even if several overlap.
                string SQL = "select count(*) from PRoll_SalaryStructureHeads inner join Employees on PRoll_SalaryStructureHeads.SalaryStructureId=Employees.SalaryStructureId" +
                             " where Employees.EmployeeId=" + iEmployeeId.ToString() + " and PRoll_SalaryStructureHeads.SalaryHeadId=" + iSalaryHeadId.ToString() +
                             " and PRoll_SalaryStructureHeads." + ColumnName + "=1" +
                             " and (ValidFrom is null or ValidFrom<=#" + Month + "#) and (ValidTo is null or ValidTo>=#" + Month + "#)";
                return SmartOfficePayroll_ExecuteScalarInt(SQL, "") > 0;
            }
            finally
            {
                CloseConnection();
            }
        }

        private DataRow FindSalaryHeadByName(string SalaryHeadName, string AccountName)
        {
            DataTable dtSalaryHeads = GetAllSalaryHeads(AccountName);
            // The match ignores case. Because the table is ordered by SalaryHeadId, the lowest id
            // wins among names such as "HRA" and "hra".
            return dtSalaryHeads.AsEnumerable().FirstOrDefault(r => string.Equals(Convert.ToString(r["SalaryHeadName"]), SalaryHeadName, StringComparison.OrdinalIgnoreCase));
        }

        private static SalaryHead ToSalaryHead(DataRow dr)
        {
            // Only the id, the name and five flags are copied. Any other column of the row is not
            // carried into the SalaryHead.
            return new SalaryHead
            {
                SalaryHeadId = Convert.ToInt32(dr["SalaryHeadId"]),
                SalaryHeadName = Convert.ToString(dr["SalaryHeadName"]),
                IsEarning = Flag(dr, "IsEarning"),
                IsFBP = Flag(dr, "IsFBP"),
                IsAllowNegativeValue = Flag(dr, "IsAllowNegativeValue"),
                IsShowInTotalDeduction = Flag(dr, "IsShowInTotalDeduction"),
                IsPayRemainingAmountTaxableAtEnd = Flag(dr, "IsPayRemainingAmountTaxableAtEnd")
            };
        }

        private static bool Flag(DataRow dr, string ColumnName)
        {
            // A DBNull flag reads as false instead of making Convert.ToBoolean throw.
            return dr[ColumnName] != DBNull.Value && Convert.ToBoolean(dr[ColumnName]);
        }
    }
}
