/*
 * Works out professional tax (PT) and labour welfare fund (LWF) figures for one employee and
 * salary month, and writes every result into instance fields of the partial class rather than
 * returning values. CalculatePT builds a PT gross from the actual earnings of PT-dependent heads
 * plus that month's PT-dependent additional payouts, and a theoretical gross from fixed rates. It
 * then picks a slab from the cached rates for the PT group. In the group's configured last month,
 * that amount is replaced through database queries. calculateLabourWelFareDetails reads the
 * state's contribution periods and formula ids from a cached row, where a formula result overrides
 * any fixed contribution.
 */
using eTimeMate_Library;
using System.Web.Mvc;
using log4net;
using MoreLinq.Experimental;
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {
        /// <summary>
        /// Needs the earning and structure tables, IsZeroPT, PTGroupId, Gender and
        /// SalaryMonthDateTime to be loaded for this employee before it is called.
        /// </summary>
        private void CalculatePT(string SalaryMonth, int EmployeeId)
        {
            // With no actual earning rows the method returns without touching any field, so PT
            // values set by an earlier call stay as they were.
            if (EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Count > 0)
            {
                // The running totals are fields that persist between calls, so they must be zeroed
                // before the sums below add to them.
                PTAmount = 0; PTGross = 0; TheoriticalPTGross = 0;
                if (IsZeroPT)
                {
                    PTAmount = 0;
                    PTGross = 0;
                }
                else if (!IsZeroPT && PTGroupId > 0)// When Getting Zero Need to Ignore PT
                {

                    #region Gross
                    // Each flagged structure head is looked up in the actual earnings by
                    // SalaryHeadId, and heads the employee did not earn add nothing.
                    DataRow[] dr_PTDependOnList = EmployeeSalaryStructureHeadsDataTable.Select("IsPTDependOn=1");
                    foreach (DataRow dr_PTDependOn in dr_PTDependOnList)
                    {
                        var result = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select(new StringBuilder("SalaryHeadId=").Append(dr_PTDependOn["SalaryHeadId"]).ToString()).FirstOrDefault();
                        if (result != null)
                        {
                            PTGross = PTGross + Convert.ToDecimal(result["ActualEarningAmount"]);
                        }
                    }

                    // Unlike the actual gross, null amounts count as zero here, and this total is
                    // only used to choose TheoriticalPTAmount.
                    DataRow[] dr_theoritical_PTDependOnList = EmployeeTheoriticalFixedEarningSalaryRateDetailsDataTable.Select("IsPTDependOn=1");
                    foreach (DataRow dr_PTDependOn in dr_theoritical_PTDependOnList)
                    {
                        TheoriticalPTGross += dr_PTDependOn["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr_PTDependOn["SalaryHeadAmount"]);
                    }

                    #region MonthlyPTDependsOnAdditionalPayout

                    string filterQuery_Asof = "IsPTDependOn='true' and SalaryMonthYear='" + SalaryMonth + "'";
                    DataRow[] selectedRows_Asof = PRoll_EmployeeActualAdditionalEarningSalaryAsOfDataTable.Select(filterQuery_Asof);
                    // Null amounts count as zero, and no matching rows gives a total of 0.
                    decimal totalAdditionalDependspPTAmount = selectedRows_Asof.Sum(r => r["Amount"] != DBNull.Value ? Convert.ToDecimal(r["Amount"]) : 0);

                    PTGross = PTGross + totalAdditionalDependspPTAmount;

                    #endregion

                    DataRow[] dr;
                    // Without cached rates for the group, the amounts and rate id fall back to
                    // zero in the else branch.
                    if (Master_PTGroupRateDictionary.TryGetValue(PTGroupId, out dr))
                    {
                        DateTime salaryDate = Convert.ToDateTime(SalaryMonth);
                        // Keeps rates for the employee's gender that are effective on or before
                        // the salary month, drops rows whose EffectiveFrom does not parse, and
                        // orders the newest first. If the newest rate set has no slab covering the
                        // gross, an older row that does can still be chosen.
                        var filteredList = dr.Where(r => {
                            DateTime effDate;
                            return Convert.ToString(r["Gender"]) == Gender && DateTime.TryParse(Convert.ToString(r["EffectiveFrom"]), out effDate) && effDate <= salaryDate;
                        })
                                     .OrderByDescending(r =>
                                     {
                                         DateTime parsedEffectiveFromDate;
                                         return DateTime.TryParse(Convert.ToString(r["EffectiveFrom"]), out parsedEffectiveFromDate)
                  ? parsedEffectiveFromDate : DateTime.MinValue;
                                     })
                                     .ToList();

                        // Both slab bounds are inclusive, and a gross that falls between two slabs
                        // matches none. With slabs 0–7500 and 7501–10000, a gross of 7500.50 gives
                        // no row and a PT of zero.
                        var result = filteredList.FirstOrDefault(r => PTGross >= Convert.ToDecimal(r["MiniumSlab"]) && PTGross <= Convert.ToDecimal(r["MaxiumSlab"]));
                        var result_Theoritical = filteredList.FirstOrDefault(r => TheoriticalPTGross >= Convert.ToDecimal(r["MiniumSlab"]) && TheoriticalPTGross <= Convert.ToDecimal(r["MaxiumSlab"]));

                        if (result != null)
                        {
                            // The rate id, last month and last-month amount come from the same
                            // row, and the last-month step below depends on them.
                            PTAmount = CommonFunction.GetDecimal(result, "PTRate");
                            PTGroupRateId = CommonFunction.GetInt16(result, "PTGroupRateId");
                            LastMonth = CommonFunction.GetInt16(result, "LastMonth");
                            LastMonthAmount = CommonFunction.GetDecimal(result, "LastMonthAmount");
                        }
                        else
                        {
                            PTAmount = 0;
                            PTGroupRateId = 0;
                            LastMonth = 0;
                            LastMonthAmount = 0;
                        }
                        // When no slab fits the theoretical gross, TheoriticalPTAmount keeps
                        // whatever value it already had.
                        if (result_Theoritical != null)
                            TheoriticalPTAmount = CommonFunction.GetDecimal(result_Theoritical, "PTRate");
                    }
                    else
                    {
                        PTAmount = 0;
                        TheoriticalPTAmount = 0;
                        PTGroupRateId = 0;
                        LastMonth = 0;
                    }
                    #endregion

                    #region LastMonth
                    // LastMonth is a month number, and the special rule applies only when the
                    // salary month is that month.
                    if (LastMonth > 0)
                    {
                        if (this.SalaryMonthDateTime.Month == LastMonth)
                        {
                            string salaryMonthSql = Convert.ToDateTime(SalaryMonth).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                            // Single quotes are doubled so the gender can sit inside a quoted SQL
                            // literal.
                            string genderSql = (Gender ?? "").Replace("'", "''");

                            // These queries repeat the slab choice against PRoll_PTGroupRate in
                            // the database, using #date# literals and the same gender, group and
                            // gross criteria, and take the newest effective row.
                            int LastMonthFormulaId = SmartOfficePayroll_ExecuteScalarInt(new StringBuilder("select top 1 LastMonthPTFormulaId from PRoll_PTGroupRate where PTGroupId=").Append(PTGroupId).Append(" and #").Append(salaryMonthSql).Append("#>=EffectiveFrom " +
                                                                 " and ").Append(PTGross).Append(" between MiniumSlab and MaxiumSlab and Gender='").Append(genderSql).Append("' order by EffectiveFrom desc").ToString());
                            int LastMonthPTGroupRateId = SmartOfficePayroll_ExecuteScalarInt(new StringBuilder("select top 1 PTGroupRateId from PRoll_PTGroupRate where PTGroupId=").Append(PTGroupId).Append(" and #").Append(salaryMonthSql).Append("#>=EffectiveFrom " +
                                                                 " and ").Append(PTGross).Append(" between MiniumSlab and MaxiumSlab and Gender='").Append(genderSql).Append("' order by EffectiveFrom desc").ToString());


                            // A formula id means the PT is computed over a month range. Without
                            // one, a fixed last-month amount is used.
                            if (LastMonthFormulaId > 0)
                            {
                                int FormulaFromMonth = SmartOfficePayroll_ExecuteScalarInt(new StringBuilder("select top 1 FormulaFromMonth from PRoll_PTGroupRate where PTGroupId=").Append(PTGroupId).Append(" and #").Append(salaryMonthSql).Append("#>=EffectiveFrom " +
                                                                    " and ").Append(PTGross).Append(" between MiniumSlab and MaxiumSlab and Gender='").Append(genderSql).Append("' order by EffectiveFrom desc").ToString());
                                int FormulaToMonth = SmartOfficePayroll_ExecuteScalarInt(new StringBuilder("select top 1 FormulaToMonth from PRoll_PTGroupRate where PTGroupId=").Append(PTGroupId).Append(" and #").Append(salaryMonthSql).Append("#>=EffectiveFrom " +
                                                                    " and ").Append(PTGross).Append(" between MiniumSlab and MaxiumSlab and Gender='").Append(genderSql).Append("' order by EffectiveFrom desc").ToString());

                                string FromDate = "";
                                string Todate = "";

                                // When the from-month is not below the to-month, the range starts
                                // in the prior year. For year Y with from 4 and to 3, the range
                                // runs from (Y-1)-4-01 to Y-3-01. Equal months also take this
                                // branch.
                                if (FormulaFromMonth < FormulaToMonth)
                                {
                                    // Months are not zero-padded, so month 4 yields Y-4-01.
                                    FromDate = Convert.ToDateTime(SalaryMonth).Year.ToString() + "-" + FormulaFromMonth.ToString() + "-01";
                                    Todate = Convert.ToDateTime(SalaryMonth).Year.ToString() + "-" + FormulaToMonth.ToString() + "-01";

                                }
                                else
                                {
                                    FromDate = (Convert.ToDateTime(SalaryMonth).Year - 1).ToString() + "-" + FormulaFromMonth.ToString() + "-01";
                                    Todate = Convert.ToDateTime(SalaryMonth).Year.ToString() + "-" + FormulaToMonth.ToString() + "-01";
                                }
                                // This path leaves PTGroupRateId as the id chosen from the cached
                                // rates.
                                PTAmount = CalculatePTFormulaValue(Convert.ToString(LastMonthFormulaId), SalaryMonth, EmployeeId, FromDate, Todate);
                            }
                            else
                            {
                                // This local shadows the LastMonth field inside this block, so the
                                // field keeps the month number.
                                decimal LastMonth = SmartOfficePayroll_ExecuteScalarInt(new StringBuilder("select top 1 LastMonthAmount from PRoll_PTGroupRate where PTGroupId=").Append(PTGroupId).Append(" and #").Append(salaryMonthSql).Append("#>=EffectiveFrom " +
                                                                  " and ").Append(PTGross).Append(" between MiniumSlab and MaxiumSlab and Gender='").Append(genderSql).Append("' order by EffectiveFrom desc").ToString());
                                PTAmount = LastMonth;
                                PTGroupRateId = LastMonthPTGroupRateId;
                            }
                        }
                    }
                    #endregion
                }
            }
        }


        /// <summary>
        /// Sets the fixed or formula-based employee and employer contributions and the LWF gross
        /// for the employee's state.
        /// </summary>
        private void calculateLabourWelFareDetails(string SalaryMonth, int EmployeeId)
        {
            // The early return leaves all LWF fields as an earlier call left them.
            if (IsZeroLWF == true)
                return;

            EmployeeContribution = 0; EmployerContribution = 0; EmployeeContriFormula = 0; EmployerContriFormula = 0;
            // The date 1900-01-01 marks a period as unset, and the month test below skips such
            // periods.
            ContributionPeroid1 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid2 = Convert.ToDateTime("1900-01-01");
            ContributionPeroid3 = Convert.ToDateTime("1900-01-01");

            DataRow dr;
            // If the state has no cached row, the periods stay at the marker and both formula ids
            // stay 0, so every contribution stays zero.
            if (Master_laborWelfareDictionary.TryGetValue(StateId, out dr))
            {
                ContributionPeroid1 = CommonFunction.GetDateTime(dr, "ContributionPeroid1");
                ContributionPeroid2 = CommonFunction.GetDateTime(dr, "ContributionPeroid2");
                ContributionPeroid3 = CommonFunction.GetDateTime(dr, "ContributionPeroid3");
                EmployeeContriFormula = CommonFunction.GetInt16(dr, "EmployeeContriFormula");
                EmployerContriFormula = CommonFunction.GetInt16(dr, "EmployerContriFormula");
            }


            // Only the month of each period is compared, not its year. With periods in months 6
            // and 12, a salary month of 12 applies the fixed amounts. When the state row was not
            // found, every period carries the marker, so dr is never read while null.
            if ((ContributionPeroid1.Month == SalaryMonthDateTime.Month && ContributionPeroid1.Year != 1900)
                        || (ContributionPeroid2.Month == SalaryMonthDateTime.Month && ContributionPeroid2.Year != 1900)
                        || (ContributionPeroid3.Month == SalaryMonthDateTime.Month && ContributionPeroid3.Year != 1900))
            {
                EmployeeContribution = CommonFunction.GetDecimal(dr, "EmployeeContribution");
                EmployerContribution = CommonFunction.GetDecimal(dr, "EmployerContribution");
            }

            #region Employee Gross

            // Without actual earnings, LWFGross is not recomputed and keeps its previous value.
            // This method does not read it.
            if (EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Rows.Count > 0)
            {
                LWFGross = 0;
                DataRow[] dr_LWFDependOnList = EmployeeSalaryStructureHeadsDataTable.Select("IsLWFDependOn=1");
                foreach (DataRow dr_LWFDependOn in dr_LWFDependOnList)
                {
                    var result = EmployeeActualEarningSalaryHeadsWithAllComponentDataTable.Select(new StringBuilder("SalaryHeadId=").Append(dr_LWFDependOn["SalaryHeadId"]).ToString()).FirstOrDefault();
                    if (result != null)
                    {
                        LWFGross = LWFGross + Convert.ToDecimal(result["ActualEarningAmount"]);
                    }
                }
            }
            // A formula result replaces the fixed contribution whenever a formula id is set, even
            // in months that are not contribution periods.
            if (EmployeeContriFormula > 0)
                EmployeeContribution = CalculateFormulaValue(EmployeeContriFormula.ToString(), SalaryMonth, EmployeeId);
            if (EmployerContriFormula > 0)
                EmployerContribution = CalculateFormulaValue(EmployerContriFormula.ToString(), SalaryMonth, EmployeeId);
            #endregion
        }
    }
}
