/*
 * Builds, for one salary structure and month, a list of per-employee salary rows. Each earning,
 * deduction, additional earning, additional deduction and advance recovery goes into a numbered
 * slot on the model, alongside statutory amounts, pay days and totals. Employee ids are fetched
 * first and joined into an id list, which filters one large multi-table data set; master lists
 * fetched separately fix the order of the slots. Each result table is grouped by EmployeeId once,
 * and the per-employee loop then reads only that employee's rows. Running earning and deduction
 * sums give EarningTotal, DeductionTotal and NetAmount at the end.
 */
using eTimeMate_Library;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns one model per employee that appears both in the employee id table and in the
        /// main per-head result table; any other employee is left out. An empty list comes back
        /// when no ids are found or that table has no rows. SalaryMonthYear is passed to every data
        /// fetch. DORCheckMonthYear, FilterExpression and PageSize go only to the employee id
        /// query, so they shape the result only through the set of employees that query returns.
        /// </summary>
        public List<Models.EmployeeActualFixedSalaryRateDetails> GetEmployeeActualSalaryRateDetails(int SalaryStructureId, DateTime SalaryMonthYear, DateTime DORCheckMonthYear,string FilterExpression, int PageSize = 0)
        {
            // Starts empty and is replaced only when at least one employee id is found, so no
            // table of it is read on the empty path.
            DataSet DS = new DataSet();

            string ErrorMsg = "";
            // The dates are passed as yyyy-MM-dd text and the structure id as a string. Later
            // steps read only the EmployeeId column of this table, and its row order becomes the
            // order of the returned list.
            DataTable dtEmployees = GetEmployeeIdsBySalaryStructureId(SalaryStructureId.ToString(), DORCheckMonthYear.ToString("yyyy-MM-dd"), FilterExpression, SalaryMonthYear, PageSize);
            // Both helper managers are built with this instance's tenant context and session user,
            // so their lists come from the same tenant as the salary data read below.
            AdditionalDeductionManagement ADM = new AdditionalDeductionManagement(_tenantDbContext, objSessionSystemUser);
            // One row per additional deduction type for the month, not per employee. Its row order
            // fixes which numbered additional deduction slot each type fills for every employee,
            // whether or not that employee has an amount for it.
            DataTable dtAdditionalDeductionList = ADM.GetAdditionalDeductionsDataTable(SalaryMonthYear.ToString("yyyy-MM-dd"));

            AdditionalEarningManagement AEM = new AdditionalEarningManagement(_tenantDbContext, objSessionSystemUser);
            // Same rule for additional earnings: the row order of this list, not the employee's
            // own rows, decides the slot numbers, so every model built in one call lines up type
            // by type.
            DataTable dtAdditionalEarningList = AEM.GetAdditionalEarningsDataTable(SalaryMonthYear.ToString("yyyy-MM-dd"));

            Boolean IsIncludeEmployerPF = false, IsIncludeEmployerESI = false;
            SalaryHeadManagement SHM = new SalaryHeadManagement(_tenantDbContext, objSessionSystemUser);
            // Both settings are read once per call rather than once per employee. Near the end of
            // the loop they decide whether employer ESI, and employer PF together with
            // EPF_EPS_DiffContri, count toward each employee's DeductionAmount.
            IsIncludeEmployerPF = SHM.IsIncludeEmployerPF();
            IsIncludeEmployerESI = SHM.IsIncludeEmployerESI();

            // Collects one model per reported employee; it stays empty on every path that finds no
            // ids or no rows.
            List<Models.EmployeeActualFixedSalaryRateDetails> EmployeeActualSalaryRateDetailsList = new List<Models.EmployeeActualFixedSalaryRateDetails>();
            // The master data set is read by table position. Reordering the tables in the query
            // behind it would feed the wrong rows into the slot loops below, or make their column
            // lookups fail.
            DataSet MasterDS = GetFixMasterDataTable(SalaryStructureId, SalaryMonthYear.ToString("yyyy-MM-dd"));

            // Table 0 supplies both the earning heads (IsEarning=1) and the deduction heads
            // (IsEarning=0) whose order sets the fixed salary head slots.
            DataTable dtSalaryHeads = MasterDS.Tables[0];
            DataTable dtSalaryHeadEarnings = MasterDS.Tables[1];
            DataTable dtSalaryHeadDeductions = MasterDS.Tables[2];
            // Advances drive the pay recovery slots. Every row here gets a slot for every
            // employee, with a zero amount when the employee recovered nothing against it.
            DataTable dtAdvances = MasterDS.Tables[3];

            string EmpIds = "";
            // Builds a comma-separated id list for an IN filter. For employee rows 5, 9 and 12 the
            // builder holds 5,9,12 followed by a comma, and TrimEnd removes that last comma.
            StringBuilder sb = new StringBuilder();
            foreach (DataRow dr in dtEmployees.Rows)
            {
                sb.Append(dr["EmployeeId"].ToString()).Append(",");
            }
            EmpIds = sb.ToString().TrimEnd(',');

            // An empty or whitespace id list means no employees. In that case the large data set
            // is never fetched, no empty IN () clause is built, and the empty list is returned.
            if (!string.IsNullOrWhiteSpace(EmpIds))
            {
                // The month goes in as yyyy-MM-dd text already wrapped in single quotes, and the
                // employee filter as a ready-made condition on Employees.EmployeeId. The result is
                // read purely by table position from here on.
                DS = GetEmployeeActualFixedSalaryRateDetailsDataSet(SalaryStructureId, "'" + SalaryMonthYear.ToString("yyyy-MM-dd") + "'", "Employees.EmployeeId in (" + EmpIds + ")", true, true);
                // Table 4 holds the per-employee rows for fixed salary heads (SalaryHeadId,
                // SalaryHeadName, SalaryHeadAmount) plus the identity columns copied into the
                // model. If it is empty, no model is built for anyone.
                DataTable dtFinalAll = DS.Tables[4];
                if (dtFinalAll.Rows.Count > 0)
                {
                    // Positions 5 to 8 feed, in order, deduction heads, additional earnings,
                    // additional deductions and advance recoveries. Each of these tables needs an
                    // EmployeeId column for the grouping below.
                    DataTable dtFinal1 = DS.Tables[5];
                    DataTable dtFinal2 = DS.Tables[6];
                    DataTable dtFinal3 = DS.Tables[7];
                    DataTable dtFinal4 = DS.Tables[8];
                    // Table 10 holds the statutory and tax figures (PF, ESI, PT, LWF, gratuity,
                    // tax). Each of them is read later with a null treated as zero.
                    DataTable dtEmpPayrollDeduction = DS.Tables[10];
                    // Table 11 must hold at most one row per employee, because the dictionary
                    // built from it below is keyed directly by EmployeeId.
                    DataTable dtEmpPayDays = DS.Tables[11];
                    DataTable dtEmpPayRecovery = DS.Tables[13];
                    // Table 14 rows carry SalaryHeadId, SalaryHeadName and SubmittedProffAmount.
                    // They are read in the flexible benefit block, which appends extra earning
                    // slots.
                    DataTable dtEmpFlexibleBenefit = DS.Tables[14];
                // Each table is split by EmployeeId once here, so the loop below finds an
                // employee's rows with a dictionary lookup instead of filtering the whole table
                // per employee. Convert.ToInt32 throws on a null EmployeeId, so every row in these
                // tables needs one.
                Dictionary<int, DataRow[]> FinalGrpByEmpId = dtFinalAll.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                Dictionary<int, DataRow[]> Final1GrpByEmpId = dtFinal1.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                Dictionary<int, DataRow[]> Final2GrpByEmpId = dtFinal2.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                Dictionary<int, DataRow[]> Final3GrpByEmpId = dtFinal3.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                Dictionary<int, DataRow[]> Final4GrpByEmpId = dtFinal4.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                Dictionary<int, DataRow[]> PayrollDeductionGrpByEmpId = dtEmpPayrollDeduction.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                // Unlike the others, this table is not grouped. ToDictionary throws
                // ArgumentException if table 11 has two rows for one employee, so the pay days
                // query must return at most one row per employee.
                Dictionary<int, DataRow> PayDaysByEmpId = dtEmpPayDays.AsEnumerable().ToDictionary(r => Convert.ToInt32(r["EmployeeId"]));
                Dictionary<int, DataRow[]> PayRecoveryGrpByEmpId = dtEmpPayRecovery.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                Dictionary<int, DataRow[]> EmpFlexibleBenefitGrpByEmpId = dtEmpFlexibleBenefit.AsEnumerable().GroupBy(r => Convert.ToInt32(r["EmployeeId"])).ToDictionary(g => g.Key, g => g.ToArray());
                // Iterates the employee id table rather than table 4, so the output follows the
                // order of the employee query.
                foreach (DataRow dr in dtEmployees.Rows)
                {
                    // Running totals for this employee, reset on each pass so one employee's sums
                    // never carry into the next. Earnings collect fixed heads, flexible benefits
                    // and additional earnings; deductions collect deduction heads, additional
                    // deductions, advance recoveries and statutory amounts.
                    var EarningAmount = 0.0m;
                    var DeductionAmount = 0.0m;
                    var NetAmount = 0.0m;
                    // The id is parsed once and reused as the key for every grouped lookup below.
                    // It must be a valid integer, or Convert.ToInt32 throws.
                    int empid = Convert.ToInt32(dr["EmployeeId"]);
                    // A fresh model per employee, so any slot the code below does not reach keeps
                    // the model's default values rather than a previous employee's values.
                    Models.EmployeeActualFixedSalaryRateDetails EAFSRD = new Models.EmployeeActualFixedSalaryRateDetails();
                    // Replaced by the copied rows right away, or abandoned by the continue that
                    // follows.
                    DataTable dtFinal = new DataTable();
                    // Employees with no table 4 rows are skipped before any model field is set.
                    // They get no entry at all, not a zeroed one.
                    if (FinalGrpByEmpId.TryGetValue(empid, out DataRow[] matches))
                    {
                        // Copying the matches into a small table lets the slot loops run
                        // DataTable.Select filters against just this employee's rows.
                        dtFinal = matches.CopyToDataTable();
                    }
                    else
                    {
                        continue;
                    }

                    // Identity and date fields are taken from the first row only, so the query is
                    // expected to repeat the same values on every row for an employee.
                    // Convert.ToInt32 and Convert.ToDateTime throw on a null here, while
                    // Convert.ToString turns a null into an empty string.
                    EAFSRD.CompanyId = Convert.ToInt32(dtFinal.Rows[0]["CompanyId"]);
                    EAFSRD.EmployeeId = Convert.ToInt32(dtFinal.Rows[0]["EmployeeId"]);
                    EAFSRD.DepartmentId = Convert.ToInt32(dtFinal.Rows[0]["DepartmentId"]);
                    EAFSRD.EmployeeCode = Convert.ToString(dtFinal.Rows[0]["EmployeeCode"]);
                    EAFSRD.EmployeeName = Convert.ToString(dtFinal.Rows[0]["EmployeeName"]);
                    EAFSRD.CompanySName = Convert.ToString(dtFinal.Rows[0]["CompanySName"]);
                    EAFSRD.DepartmentSName = Convert.ToString(dtFinal.Rows[0]["DepartmentSName"]);
                    // Date drops any time part, so DOJ and SalaryMonthYear hold whole days only.
                    EAFSRD.DOJ = Convert.ToDateTime(dtFinal.Rows[0]["DOJ"]).Date;
                    EAFSRD.SalaryMonthYear = Convert.ToDateTime(dtFinal.Rows[0]["SalaryMonthYear"]).Date;
                    #region earnings
                    // Counts earning slot positions. It carries on into the flexible benefit
                    // block, so those heads take the slots after the fixed ones.
                    int salaryHeadEarningCount = 0;
                    // Earning heads come from the structure's master list, not from the employee's
                    // rows, so every employee gets the same slot numbering.
                    DataRow[] dtSHE = dtSalaryHeads.Select("IsEarning=1");
                    // The length check matters because CopyToDataTable throws
                    // InvalidOperationException on an empty sequence. ToTable(true, ...) keeps one
                    // row per distinct SalaryHeadId, and SalaryHeadId>0 then drops zero or
                    // negative ids, so a head listed twice takes only one slot.
                    if (dtSHE.Length > 0)
                        dtSHE = dtSHE.CopyToDataTable().DefaultView.ToTable(true, "SalaryHeadId").Select("SalaryHeadId>0");
                    // The counter advances for every master head even when the employee has no row
                    // for it, so a missing head leaves a gap. With earning heads 3, 7 and 11 and
                    // employee rows only for 3 and 11, slot 1 holds head 3, slot 2 keeps its
                    // default, slot 3 holds head 11, and EarningAmount is the sum of those two
                    // amounts.
                    foreach (DataRow drSalaryHeadEarnings in dtSHE)
                    {
                        salaryHeadEarningCount++;
                        // Only the first matching row is used; a second row for the same head is
                        // ignored and adds nothing. The EmployeeId condition matches every row of
                        // this per-employee table.
                        DataRow Employee = dtFinal.Select("SalaryHeadId=" + drSalaryHeadEarnings["SalaryHeadId"].ToString() + " and EmployeeId=" + dr["EmployeeId"].ToString()).FirstOrDefault();

                        // Each branch needs both the right position and a matching row. A head
                        // with no row falls through every branch and fills nothing, although its
                        // position was still counted.
                        if (salaryHeadEarningCount == 1 && Employee != null)
                        {
                            // Id and name are read from the employee's row rather than the master
                            // row, so the stored name is whatever the per-employee query returns
                            // for that head.
                            EAFSRD.SalaryHeadEarningId1 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName1 = Convert.ToString(Employee["SalaryHeadName"]);
                            // SalaryHeadAmount must not be null, since Convert.ToDecimal throws on
                            // DBNull. The amount is added to EarningAmount in the same branch that
                            // stores it, so the slot and the total always agree.
                            EAFSRD.SalaryHeadEarningId1Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId1Amount;
                        }
                        else if (salaryHeadEarningCount == 2 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId2 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName2 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId2Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId2Amount;
                        }
                        else if (salaryHeadEarningCount == 3 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId3 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName3 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId3Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId3Amount;
                        }
                        else if (salaryHeadEarningCount == 4 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId4 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName4 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId4Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId4Amount;
                        }
                        else if (salaryHeadEarningCount == 5 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId5 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName5 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId5Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId5Amount;
                        }
                        else if (salaryHeadEarningCount == 6 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId6 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName6 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId6Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId6Amount;
                        }
                        else if (salaryHeadEarningCount == 7 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId7 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName7 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId7Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId7Amount;
                        }
                        else if (salaryHeadEarningCount == 8 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId8 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName8 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId8Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId8Amount;
                        }
                        else if (salaryHeadEarningCount == 9 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId9 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName9 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId9Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId9Amount;
                        }
                        else if (salaryHeadEarningCount == 10 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId10 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName10 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId10Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId10Amount;
                        }
                        else if (salaryHeadEarningCount == 11 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId11 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName11 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId11Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId11Amount;
                        }
                        else if (salaryHeadEarningCount == 12 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId12 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName12 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId12Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId12Amount;
                        }
                        else if (salaryHeadEarningCount == 13 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId13 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName13 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId13Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId13Amount;
                        }
                        else if (salaryHeadEarningCount == 14 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId14 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName14 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId14Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId14Amount;
                        }
                        else if (salaryHeadEarningCount == 15 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId15 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName15 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId15Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId15Amount;
                        }
                        else if (salaryHeadEarningCount == 16 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId16 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName16 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId16Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId16Amount;
                        }
                        else if (salaryHeadEarningCount == 17 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId17 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName17 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId17Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId17Amount;
                        }
                        else if (salaryHeadEarningCount == 18 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId18 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName18 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId18Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId18Amount;
                        }
                        else if (salaryHeadEarningCount == 19 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId19 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName19 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId19Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId19Amount;
                        }
                        else if (salaryHeadEarningCount == 20 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId20 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName20 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId20Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId20Amount;
                        }
                        else if (salaryHeadEarningCount == 21 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId21 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName21 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId21Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId21Amount;
                        }
                        else if (salaryHeadEarningCount == 22 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId22 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName22 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId22Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId22Amount;
                        }
                        else if (salaryHeadEarningCount == 23 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId23 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName23 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId23Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId23Amount;
                        }
                        else if (salaryHeadEarningCount == 24 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId24 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName24 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId24Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId24Amount;
                        }
                        else if (salaryHeadEarningCount == 25 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId25 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName25 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId25Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId25Amount;
                        }
                        else if (salaryHeadEarningCount == 26 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId26 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName26 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId26Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId26Amount;
                        }
                        else if (salaryHeadEarningCount == 27 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId27 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName27 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId27Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId27Amount;
                        }
                        else if (salaryHeadEarningCount == 28 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId28 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName28 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId28Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId28Amount;
                        }
                        else if (salaryHeadEarningCount == 29 && Employee != null)
                        {
                            EAFSRD.SalaryHeadEarningId29 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName29 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId29Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId29Amount;
                        }
                        else if (salaryHeadEarningCount == 30 && Employee != null)
                        {
                            // Thirty is the last earning slot. A 31st or later head gets no
                            // branch, so its id, name and amount are dropped and it is not counted
                            // in EarningAmount either.
                            EAFSRD.SalaryHeadEarningId30 = Convert.ToInt32(Employee["SalaryHeadId"]);
                            EAFSRD.SalaryHeadEarningName30 = Convert.ToString(Employee["SalaryHeadName"]);
                            EAFSRD.SalaryHeadEarningId30Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId30Amount;
                        }

                    }
                    // Flexible benefit heads are appended after the fixed earning heads, because
                    // the counter is not reset here. With four fixed earning heads, the first new
                    // flexible benefit head lands in slot 5 and the next in slot 6.
                    if (EmpFlexibleBenefitGrpByEmpId.TryGetValue(empid, out DataRow[] matchesFlexibleBenefit))
                    {
                        // Holds the names already placed for this employee, so each flexible
                        // benefit head name takes one slot even when it appears on several rows.
                        var SHEnames = new List<string>();
                        foreach (DataRow dr1 in matchesFlexibleBenefit)
                        {
                            // Id and name come from the first row for this SalaryHeadId anywhere
                            // in table 14, across all employees, not necessarily from the current
                            // employee's row. SalHead is not null here, because dr1 itself matches
                            // the filter.
                            DataRow SalHead = dtEmpFlexibleBenefit.Select("SalaryHeadId=" + dr1["SalaryHeadId"].ToString()).FirstOrDefault();
                            DataRow[] tempTotal;
                            // Duplicates are judged by SalaryHeadName, not by id. A second head
                            // with an already placed name is skipped entirely, and its amounts are
                            // not added anywhere.
                            if (SHEnames.IndexOf(Convert.ToString(SalHead["SalaryHeadName"])) >= 0) continue;
                            SHEnames.Add(Convert.ToString(SalHead["SalaryHeadName"]));
                            // The slot is counted only after the duplicate check, so repeated rows
                            // for one head do not leave gaps in the numbering.
                            salaryHeadEarningCount++;
                            {
                                // Gathers all of this employee's rows for the head so their
                                // submitted amounts can be summed. The filter uses dr1's id, which
                                // equals SalHead's id.
                                tempTotal = dtEmpFlexibleBenefit.Select("SalaryHeadId=" + dr1["SalaryHeadId"].ToString() + " and EmployeeId=" + dr["EmployeeId"].ToString());
                                // Unlike the fixed heads, these branches need no matching-row
                                // check. The slot always gets the id and name, and the amount is
                                // zero when nothing matches.
                                if (salaryHeadEarningCount == 1)
                                {
                                    EAFSRD.SalaryHeadEarningId1 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName1 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        // A null SubmittedProffAmount counts as zero, so rows of
                                        // 1000, null and 500 give 1500 for the slot.
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        // The sum is assigned to the slot, not added to it. Each
                                        // slot number is reached only once per employee, so no
                                        // earlier value is lost.
                                        EAFSRD.SalaryHeadEarningId1Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId1Amount = 0;
                                    // The slot amount, zero or not, joins EarningAmount in the
                                    // same branch, so every stored flexible benefit amount is part
                                    // of the earning total.
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId1Amount;
                                }
                                else if (salaryHeadEarningCount == 2)
                                {
                                    EAFSRD.SalaryHeadEarningId2 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName2 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId2Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId2Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId2Amount;
                                }
                                else if (salaryHeadEarningCount == 3)
                                {
                                    EAFSRD.SalaryHeadEarningId3 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName3 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId3Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId3Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId3Amount;
                                }
                                else if (salaryHeadEarningCount == 4)
                                {
                                    EAFSRD.SalaryHeadEarningId4 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName4 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId4Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId4Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId4Amount;
                                }
                                else if (salaryHeadEarningCount == 5)
                                {
                                    EAFSRD.SalaryHeadEarningId5 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName5 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId5Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId5Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId5Amount;
                                }
                                else if (salaryHeadEarningCount == 6)
                                {
                                    EAFSRD.SalaryHeadEarningId6 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName6 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId6Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId6Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId6Amount;
                                }
                                else if (salaryHeadEarningCount == 7)
                                {
                                    EAFSRD.SalaryHeadEarningId7 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName7 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId7Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId7Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId7Amount;
                                }
                                else if (salaryHeadEarningCount == 8)
                                {
                                    EAFSRD.SalaryHeadEarningId8 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName8 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId8Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId8Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId8Amount;
                                }
                                else if (salaryHeadEarningCount == 9)
                                {
                                    EAFSRD.SalaryHeadEarningId9 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName9 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId9Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId9Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId9Amount;
                                }
                                else if (salaryHeadEarningCount == 10)
                                {
                                    EAFSRD.SalaryHeadEarningId10 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName10 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId10Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId10Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId10Amount;
                                }
                                else if (salaryHeadEarningCount == 11)
                                {
                                    EAFSRD.SalaryHeadEarningId11 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName11 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId11Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId11Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId11Amount;
                                }
                                else if (salaryHeadEarningCount == 12)
                                {
                                    EAFSRD.SalaryHeadEarningId12 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName12 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId12Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId12Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId12Amount;
                                }
                                else if (salaryHeadEarningCount == 13)
                                {
                                    EAFSRD.SalaryHeadEarningId13 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName13 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId13Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId13Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId13Amount;
                                }
                                else if (salaryHeadEarningCount == 14)
                                {
                                    EAFSRD.SalaryHeadEarningId14 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName14 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId14Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId14Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId14Amount;
                                }
                                else if (salaryHeadEarningCount == 15)
                                {
                                    EAFSRD.SalaryHeadEarningId15 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName15 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId15Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId15Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId15Amount;
                                }
                                else if (salaryHeadEarningCount == 16)
                                {
                                    EAFSRD.SalaryHeadEarningId16 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName16 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId16Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId16Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId16Amount;
                                }
                                else if (salaryHeadEarningCount == 17)
                                {
                                    EAFSRD.SalaryHeadEarningId17 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName17 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId17Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId17Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId17Amount;
                                }
                                else if (salaryHeadEarningCount == 18)
                                {
                                    EAFSRD.SalaryHeadEarningId18 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName18 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId18Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId18Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId18Amount;
                                }
                                else if (salaryHeadEarningCount == 19)
                                {
                                    EAFSRD.SalaryHeadEarningId19 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName19 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId19Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId19Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId19Amount;
                                }
                                else if (salaryHeadEarningCount == 20)
                                {
                                    EAFSRD.SalaryHeadEarningId20 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName20 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId20Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId20Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId20Amount;
                                }
                                else if (salaryHeadEarningCount == 21)
                                {
                                    EAFSRD.SalaryHeadEarningId21 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName21 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId21Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId21Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId21Amount;
                                }
                                else if (salaryHeadEarningCount == 22)
                                {
                                    EAFSRD.SalaryHeadEarningId22 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName22 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId22Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId22Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId22Amount;
                                }
                                else if (salaryHeadEarningCount == 23)
                                {
                                    EAFSRD.SalaryHeadEarningId23 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName23 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId23Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId23Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId23Amount;
                                }
                                else if (salaryHeadEarningCount == 24)
                                {
                                    EAFSRD.SalaryHeadEarningId24 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName24 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId24Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId24Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId24Amount;
                                }
                                else if (salaryHeadEarningCount == 25)
                                {
                                    EAFSRD.SalaryHeadEarningId25 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName25 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId25Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId25Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId25Amount;
                                }
                                else if (salaryHeadEarningCount == 26)
                                {
                                    EAFSRD.SalaryHeadEarningId26 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName26 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId26Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId26Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId26Amount;
                                }
                                else if (salaryHeadEarningCount == 27)
                                {
                                    EAFSRD.SalaryHeadEarningId27 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName27 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId27Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId27Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId27Amount;
                                }
                                else if (salaryHeadEarningCount == 28)
                                {
                                    EAFSRD.SalaryHeadEarningId28 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName28 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId28Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId28Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId28Amount;
                                }
                                else if (salaryHeadEarningCount == 29)
                                {
                                    EAFSRD.SalaryHeadEarningId29 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName29 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId29Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId29Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId29Amount;
                                }
                                else if (salaryHeadEarningCount == 30)
                                {
                                    EAFSRD.SalaryHeadEarningId30 = Convert.ToInt32(SalHead["SalaryHeadId"]);
                                    EAFSRD.SalaryHeadEarningName30 = Convert.ToString(SalHead["SalaryHeadName"]);
                                    if (tempTotal.Length > 0)
                                    {
                                        decimal sum = 0;
                                        foreach (DataRow row in tempTotal)
                                            sum += (row["SubmittedProffAmount"] == DBNull.Value) ? 0 : Convert.ToDecimal(row["SubmittedProffAmount"]);
                                        EAFSRD.SalaryHeadEarningId30Amount = sum;
                                    }
                                    else
                                        EAFSRD.SalaryHeadEarningId30Amount = 0;
                                    EarningAmount = EarningAmount + EAFSRD.SalaryHeadEarningId30Amount;
                                }
                            }
                        }
                    }
                    #endregion
                    #region deductions
                    // The same counter is reused and reset, now numbering deduction slots from 1.
                    salaryHeadEarningCount = 0;
                    // If the employee has no rows in table 5, every deduction slot keeps its
                    // default and no deduction head adds anything to DeductionAmount.
                    if (Final1GrpByEmpId.TryGetValue(empid, out DataRow[] matchesfinal1))
                    {
                        // Copied into a table so the deduction loop can filter this employee's
                        // rows by SalaryHeadId with Select.
                        DataTable dtFinal1temp = new DataTable();
                        dtFinal1temp = matchesfinal1.CopyToDataTable();
                        // Deduction heads are taken straight from the master rows with
                        // IsEarning=0. There is no distinct step and no SalaryHeadId>0 filter as
                        // on the earning side, so every such row takes a slot, duplicates
                        // included.
                        foreach (DataRow drSalaryHeadDeductions in dtSalaryHeads.Select("IsEarning=0"))
                        {
                            // As on the earning side, the counter advances whether or not a row is
                            // found, so slot N always means the Nth deduction head row in the
                            // master list.
                            DataRow Employee = dtFinal1temp.Select("SalaryHeadId=" + drSalaryHeadDeductions["SalaryHeadId"].ToString() + " and EmployeeId=" + dr["EmployeeId"].ToString()).FirstOrDefault();

                            salaryHeadEarningCount++;
                            if (salaryHeadEarningCount == 1 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId1 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName1 = Convert.ToString(Employee["SalaryHeadName"]);
                                // A null SalaryHeadAmount throws here. The stored amount is the
                                // same value that gets added to DeductionAmount on the next line.
                                EAFSRD.SalaryHeadDeductionId1Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId1Amount;

                            }
                            else if (salaryHeadEarningCount == 2 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId2 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName2 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId2Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId2Amount;

                            }
                            else if (salaryHeadEarningCount == 3 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId3 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName3 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId3Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId3Amount;

                            }
                            else if (salaryHeadEarningCount == 4 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId4 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName4 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId4Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId4Amount;

                            }
                            else if (salaryHeadEarningCount == 5 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId5 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName5 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId5Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId5Amount;

                            }
                            else if (salaryHeadEarningCount == 6 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId6 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName6 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId6Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId6Amount;

                            }
                            else if (salaryHeadEarningCount == 7 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId7 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName7 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId7Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId7Amount;

                            }
                            else if (salaryHeadEarningCount == 8 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId8 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName8 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId8Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId8Amount;

                            }
                            else if (salaryHeadEarningCount == 9 && Employee != null)
                            {
                                EAFSRD.SalaryHeadDeductionId9 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName9 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId9Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId9Amount;

                            }
                            else if (salaryHeadEarningCount == 10 && Employee != null)
                            {
                                // Ten is the last deduction head slot. An eleventh or later
                                // deduction head is neither stored nor counted in DeductionAmount.
                                EAFSRD.SalaryHeadDeductionId10 = Convert.ToInt32(Employee["SalaryHeadId"]);
                                EAFSRD.SalaryHeadDeductionName10 = Convert.ToString(Employee["SalaryHeadName"]);
                                EAFSRD.SalaryHeadDeductionId10Amount = Convert.ToDecimal(Employee["SalaryHeadAmount"]);
                                DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadDeductionId10Amount;

                            }
                        }
                    }
                    #endregion
                    #region AdditionalEarning
                    // Starts as an empty table with no columns, and is replaced only when table 6
                    // has rows for this employee.
                    DataTable dt1Earning = new DataTable();
                    if (Final2GrpByEmpId.TryGetValue(empid, out DataRow[] matchesEmpAdditionalEarning))
                    {
                        dt1Earning = matchesEmpAdditionalEarning.CopyToDataTable();
                    }
                    // Counter reset so that additional earnings number their own slots from 1.
                    salaryHeadEarningCount = 0;
                    // Every additional earning type of the month gets a slot, whether or not this
                    // employee has an amount for it, so all models line up by type. With types A
                    // and B and employee rows B=200 and B=300, slot 1 is A with 0 and slot 2 is B
                    // with 500.
                    foreach (DataRow dr2k in dtAdditionalEarningList.Rows)
                    {
                        string AEId;
                        string AEName;
                        decimal Amount = 0;

                        // The type's id and name come from the monthly list, so they are stored
                        // even for an employee with no additional earning rows.
                        AEId = dr2k["AdditionalEarningId"].ToString();
                        AEName = dr2k["AdditionalEarningName"].ToString();

                        // The row check guards the Select below. The empty placeholder table has
                        // no AdditionalEarningId column, and filtering on a missing column throws.
                        if (dt1Earning.Rows.Count > 0)
                        {
                            // AEId is placed into the filter as text, so it must be numeric. The
                            // Convert.ToInt32(AEId) calls in the slot branches rely on that too.
                            DataRow[] totalEMP = dt1Earning.Select(" AdditionalEarningId=" + AEId);
                            foreach (DataRow drTot in totalEMP)
                            {
                                // A null Amount on an additional earning row throws here, unlike
                                // the flexible benefit sums, which treat null as zero.
                                Amount = Amount + Convert.ToDecimal( drTot["Amount"]);
                            }
                        }

                        // Unlike the fixed heads, each branch here always stores the type's id and
                        // name, so the slot is filled even when Amount is 0.
                        salaryHeadEarningCount++;
                        if (salaryHeadEarningCount == 1)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId1 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName1 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId1Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId1Amount;
                        }
                        else if (salaryHeadEarningCount == 2)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId2 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName2 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId2Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId2Amount;
                        }
                        else if (salaryHeadEarningCount == 3)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId3 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName3 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId3Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId3Amount;
                        }
                        else if (salaryHeadEarningCount == 4)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId4 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName4 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId4Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId4Amount;
                        }
                        else if (salaryHeadEarningCount == 5)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId5 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName5 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId5Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId5Amount;
                        }
                        else if (salaryHeadEarningCount == 6)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId6 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName6 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId6Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId6Amount;
                        }
                        else if (salaryHeadEarningCount == 7)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId7 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName7 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId7Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId7Amount;
                        }
                        else if (salaryHeadEarningCount == 8)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId8 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName8 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId8Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId8Amount;
                        }
                        else if (salaryHeadEarningCount == 9)
                        {
                            EAFSRD.SalaryHeadAdditionalEarningId9 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName9 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId9Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId9Amount;

                        }
                        else if (salaryHeadEarningCount == 10)
                        {
                            // Ten additional earning types fit. An eleventh type gets no slot, and
                            // its amount is left out of EarningAmount.
                            EAFSRD.SalaryHeadAdditionalEarningId10 = Convert.ToInt32(AEId);
                            EAFSRD.SalaryHeadAdditionalEarningName10 = AEName;
                            EAFSRD.SalaryHeadAdditionalEarningId10Amount = Amount;
                            EarningAmount = EarningAmount + EAFSRD.SalaryHeadAdditionalEarningId10Amount;

                        }
                    }
                    #endregion
                    #region Additional Deduction
                    // Empty placeholder until table 7 has rows for this employee. The row check
                    // further down keeps Select away from the absent AdditionalDeductionId column.
                    DataTable dt1AD = new DataTable();
                    if (Final3GrpByEmpId.TryGetValue(empid, out DataRow[] matchesEmpAdditionalDeduction))
                    {
                        dt1AD = matchesEmpAdditionalDeduction.CopyToDataTable();
                    }

                    salaryHeadEarningCount = 0;
                    // Slots follow the order of the month's additional deduction list, one per
                    // type, so slot N refers to the same type for every employee.
                    for (int k = 0; k < dtAdditionalDeductionList.Rows.Count; k++)
                    {
                        // The id is read as text for the filter below. The name is read again from
                        // the same list row inside each branch.
                        string ADId = dtAdditionalDeductionList.Rows[k]["AdditionalDeductionId"].ToString();

                        decimal Amount = 0;
                        // Incremented before the amount is found, which gives the same numbering
                        // as the earning loops: list row k lands in slot k + 1.
                        salaryHeadEarningCount++;
                        if (dt1AD.Rows.Count > 0)
                        {
                            DataRow[] totalEMP = dt1AD.Select("AdditionalDeductionId=" + ADId);

                            // This length check only skips an empty loop. Amount stays 0 when the
                            // employee has no row of this type.
                            if (totalEMP.Length > 0)
                            {
                                for (int n = 0; n < totalEMP.Length; n++)
                                {
                                    DataRow drTot = totalEMP[n];
                                    // Amounts from all of the employee's rows of this type add up
                                    // into one slot. A null Amount throws.
                                    Amount = Amount + Convert.ToDecimal(drTot["Amount"]);
                                }

                            }
                        }
                        if (salaryHeadEarningCount == 1)
                        {
                            // Only the name and amount are set for additional deduction slots; no
                            // id is stored. The amount is counted in DeductionAmount even when it
                            // is 0.
                            EAFSRD.SalaryHeadAdditionalDeductionName1 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId1Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId1Amount;

                        }
                        else if (salaryHeadEarningCount == 2)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName2 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId2Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId2Amount;

                        }
                        else if (salaryHeadEarningCount == 3)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName3 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId3Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId3Amount;

                        }
                        else if (salaryHeadEarningCount == 4)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName4 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId4Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId4Amount;

                        }
                        else if (salaryHeadEarningCount == 5)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName5 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId5Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId5Amount;

                        }
                        else if (salaryHeadEarningCount == 6)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName6 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId6Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId6Amount;

                        }
                        else if (salaryHeadEarningCount == 7)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName7 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId7Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId7Amount;

                        }
                        else if (salaryHeadEarningCount == 8)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName8 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId8Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId8Amount;
                        }
                        else if (salaryHeadEarningCount == 9)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName9 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId9Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId9Amount;

                        }
                        else if (salaryHeadEarningCount == 10)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName10 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId10Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId10Amount;
                        }
                        else if (salaryHeadEarningCount == 11)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName11 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId11Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId11Amount;
                        }
                        else if (salaryHeadEarningCount == 12)
                        {
                            EAFSRD.SalaryHeadAdditionalDeductionName12 = Convert.ToString(dtAdditionalDeductionList.Rows[k]["AdditionalDeductionName"]);
                            EAFSRD.SalaryHeadAdditionalDeductionId12Amount = Amount;
                            // Twelve is the last additional deduction slot. Later types are
                            // dropped from both the model and DeductionAmount.
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdditionalDeductionId12Amount;

                        }

                    }
                    #endregion
                    // Counter reset once more, now for the advance recovery slots.
                    salaryHeadEarningCount = 0;
                    #region pay recovery
                    DataTable dt4PR = new DataTable();
                    // Table 8 supplies what the employee recovered against each advance. Without
                    // rows the placeholder stays empty, and every advance slot gets 0.
                    if (Final4GrpByEmpId.TryGetValue(empid, out DataRow[] matchesEmpfinal4PR))
                        dt4PR = matchesEmpfinal4PR.CopyToDataTable();
                    // One slot per advance in master table 3, in its row order, filled for every
                    // employee.
                    foreach (DataRow dr3 in dtAdvances.Rows)
                    {
                        decimal Amount = 0;
                        if (dt4PR.Rows.Count > 0)
                        {
                            // Filtered on AdvanceId, which must be numeric text. Every matching
                            // AmountRecovered is summed, and a null there throws.
                            DataRow[] totalEMP = dt4PR.Select("AdvanceId=" + dr3["AdvanceId"].ToString());

                            if (totalEMP.Length > 0)
                            {
                                foreach (DataRow drTot in totalEMP)
                                {
                                    Amount = Amount + Convert.ToDecimal(drTot["AmountRecovered"]);
                                }

                            }
                        }

                        // The counter moves after the sum, one step per advance, so the k-th
                        // advance in table order fills slot k.
                        salaryHeadEarningCount++;
                        if (salaryHeadEarningCount == 1)
                        {
                            // Recovered amounts count as deductions, so each one is added to
                            // DeductionAmount along with storing its id and name.
                            EAFSRD.SalaryHeadAdvanceId1 = Convert.ToInt32(dr3["AdvanceId"]);
                            EAFSRD.SalaryHeadAdvanceName1 = Convert.ToString(dr3["AdvanceName"]);
                            EAFSRD.SalaryHeadAdvanceId1Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdvanceId1Amount;
                        }
                        else if (salaryHeadEarningCount == 2)
                        {
                            EAFSRD.SalaryHeadAdvanceId2 = Convert.ToInt32(dr3["AdvanceId"]);
                            EAFSRD.SalaryHeadAdvanceName2 = Convert.ToString(dr3["AdvanceName"]);
                            EAFSRD.SalaryHeadAdvanceId2Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdvanceId2Amount;

                        }
                        else if (salaryHeadEarningCount == 3)
                        {
                            EAFSRD.SalaryHeadAdvanceId3 = Convert.ToInt32(dr3["AdvanceId"]);
                            EAFSRD.SalaryHeadAdvanceName3 = Convert.ToString(dr3["AdvanceName"]);
                            EAFSRD.SalaryHeadAdvanceId3Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdvanceId3Amount;

                        }
                        else if (salaryHeadEarningCount == 4)
                        {
                            EAFSRD.SalaryHeadAdvanceId4 = Convert.ToInt32(dr3["AdvanceId"]);
                            EAFSRD.SalaryHeadAdvanceName4 = Convert.ToString(dr3["AdvanceName"]);
                            EAFSRD.SalaryHeadAdvanceId4Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdvanceId4Amount;
                        }
                        else if (salaryHeadEarningCount == 5)
                        {
                            // Five advance slots exist. A sixth or later advance is not stored,
                            // and its recovery does not reduce the net.
                            EAFSRD.SalaryHeadAdvanceId5 = Convert.ToInt32(dr3["AdvanceId"]);
                            EAFSRD.SalaryHeadAdvanceName5 = Convert.ToString(dr3["AdvanceName"]);
                            EAFSRD.SalaryHeadAdvanceId5Amount = Amount;
                            DeductionAmount = DeductionAmount + EAFSRD.SalaryHeadAdvanceId5Amount;
                        }
                    }
                    #endregion

                    // Statutory and tax figures come from table 10. An employee with no rows there
                    // keeps the model's default values in these fields, and nothing is added to
                    // DeductionAmount from this block.
                    if (PayrollDeductionGrpByEmpId.TryGetValue(empid, out DataRow[] matchesPayrollDeduction))
                    {
                        // If several rows exist for one employee, each row overwrites the fields
                        // below. The model then shows the last row's figures, while
                        // DeductionAmount adds the deductible sum of every row.
                        foreach (DataRow dr11 in matchesPayrollDeduction)
                        {
                            decimal OneTimeTax = 0;
                            decimal TotalTaxDeducted = 0;
                            // Every column in this block treats a null as zero through the same
                            // DBNull check, so a missing figure reduces nothing.
                            TotalTaxDeducted = dr11["TotalTaxDeducted"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["TotalTaxDeducted"]);
                            OneTimeTax = dr11["OneTimeTax"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["OneTimeTax"]);

                            // Employee PF is always part of the deduction total below, and so is
                            // the voluntary PF read next.
                            EAFSRD.PF_EmployeePFAmount = dr11["PF_EmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["PF_EmployeePFAmount"]);
                            //Vpf Add
                            EAFSRD.PF_EmployeeVolPFAmount = dr11["PF_EmployeeVolPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["PF_EmployeeVolPFAmount"]);
                            EAFSRD.EmployeeESIAmount = dr11["EmployeeESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["EmployeeESIAmount"]);
                            EAFSRD.PF_EmployeerPFAmount = dr11["PF_EmployeerPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["PF_EmployeerPFAmount"]);
                            // EPF_EPS_DiffContri is always stored, but it is deducted only under
                            // the employer PF setting.
                            EAFSRD.EPF_EPS_DiffContri = dr11["EPF_EPS_DiffContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["EPF_EPS_DiffContri"]);
                            EAFSRD.EmployerESIAmount = dr11["EmployerESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["EmployerESIAmount"]);
                            EAFSRD.PTAmount = dr11["PTAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["PTAmount"]);
                            // A null LastPayrollProcessDate becomes a fixed fallback date rather
                            // than null, so the field always holds a value.
                            EAFSRD.LastPayrollProcessDate = dr11["LastPayrollProcessDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dr11["LastPayrollProcessDate"]);
                            // The two tax values read at the top of the loop are stored here, and
                            // both are deducted below.
                            EAFSRD.TotalTaxDeducted = TotalTaxDeducted;
                            EAFSRD.OneTimeTaxDeducted = OneTimeTax;
                            EAFSRD.PF_SuppEmployeePFAmount = dr11["SupplementaryEmployeePFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["SupplementaryEmployeePFAmount"]);
                            EAFSRD.PF_SuppEmployerPFAmount = dr11["SupplementaryEmployerPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["SupplementaryEmployerPFAmount"]);
                            // The employer supplementary PF field combines two columns: the
                            // supplementary employer PF amount plus the supplementary employer
                            // pension fund amount. For example, 300 and 200 store 500.
                            EAFSRD.PF_SuppEmployerPFAmount += dr11["SupplementaryEmployerPensionFundPFAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["SupplementaryEmployerPensionFundPFAmount"]);
                            EAFSRD.ESI_SuppEmployeeESIAmount = dr11["SupplementaryEmployeeESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["SupplementaryEmployeeESIAmount"]);
                            EAFSRD.ESI_SuppEmployerESIAmount = dr11["SupplementaryEmployerESIAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["SupplementaryEmployerESIAmount"]);
                            EAFSRD.LWFEmployeeContri = dr11["LWFEmployeeContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["LWFEmployeeContri"]);
                            EAFSRD.LWFEmployerContri = dr11["LWFEmployerContri"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["LWFEmployerContri"]);
                            // TotalPFDeducted and TotalESIDeducted sum the employee and employer
                            // shares. They are not themselves added to DeductionAmount.
                            EAFSRD.TotalPFDeducted = (EAFSRD.PF_EmployeePFAmount + EAFSRD.PF_EmployeerPFAmount);
                            EAFSRD.TotalESIDeducted = (EAFSRD.EmployeeESIAmount + EAFSRD.EmployerESIAmount);
                            // Gratuity counts as an employee deduction in the total that follows.
                            EAFSRD.GratuityDeducted = dr11["GratuityDeducted"] == DBNull.Value ? 0 : Convert.ToDecimal(dr11["GratuityDeducted"]);
                            // Only employee-side amounts are always deducted: PF, voluntary PF,
                            // ESI, tax, one-time tax, gratuity, PT, employee LWF, and the employee
                            // supplementary PF and ESI. Employer LWF and the employer
                            // supplementary amounts are stored but never deducted. For employee PF
                            // 1800, tax 500 and PT 200 with the rest zero, this adds 2500.
                            DeductionAmount = DeductionAmount + EAFSRD.PF_EmployeePFAmount + EAFSRD.PF_EmployeeVolPFAmount + EAFSRD.EmployeeESIAmount + EAFSRD.TotalTaxDeducted + EAFSRD.GratuityDeducted + EAFSRD.PTAmount + EAFSRD.LWFEmployeeContri + EAFSRD.OneTimeTaxDeducted + EAFSRD.PF_SuppEmployeePFAmount + EAFSRD.ESI_SuppEmployeeESIAmount;
                            // Employer ESI is deducted only when the setting read at the start of
                            // the method is on.
                            if (IsIncludeEmployerESI)
                                DeductionAmount += EAFSRD.EmployerESIAmount;
                            // With the employer PF setting on, employer PF and EPF_EPS_DiffContri
                            // are both deducted. Continuing the example, employer PF 1800 and a
                            // difference of 0 raise the added amount from 2500 to 4300.
                            if (IsIncludeEmployerPF)
                                DeductionAmount = DeductionAmount + EAFSRD.PF_EmployeerPFAmount + EAFSRD.EPF_EPS_DiffContri;
                        }
                    }

                    // Pay days come from the single row table 11 holds for the employee. Without a
                    // row, both day counts, the remarks and the override flag keep the model's
                    // defaults.
                    if (PayDaysByEmpId.TryGetValue(empid, out DataRow dr4Det))
                    {
                        // Both counts are zeroed first, so they read 0 if the row yields no
                        // values.
                        EAFSRD.TotalPayDays = 0;
                        EAFSRD.TotalPresentDays = 0;
                        if (dr4Det != null)
                        {
                            string remark;
                            // A null remark becomes an empty string. SalaryPayDays and
                            // PresentDays, by contrast, must be non-null, because
                            // Convert.ToDecimal throws on DBNull.
                            if (dr4Det["Remarks"] == DBNull.Value)
                            {
                                remark = "";
                            }
                            else
                            {
                                remark = Convert.ToString(dr4Det["Remarks"]);
                            }
                            EAFSRD.Remarks = remark;
                            EAFSRD.TotalPayDays = Convert.ToDecimal(dr4Det["SalaryPayDays"]);
                            EAFSRD.TotalPresentDays = Convert.ToDecimal(dr4Det["PresentDays"]);
                            // A null IsOverrideValue reads as false. The DBNull test runs first,
                            // so Convert.ToBoolean never sees a null.
                            EAFSRD.IsOverrideValue = dr4Det["IsOverrideValue"] != DBNull.Value && Convert.ToBoolean(dr4Det["IsOverrideValue"]);
                        }
                    }

                    // Totals are written only after every section has run, because each section
                    // adds to the running sums. With 32000 of earnings and 3500 of deductions,
                    // NetAmount is 28500; it goes negative when deductions exceed earnings.
                    EAFSRD.EarningTotal = EarningAmount;
                    EAFSRD.DeductionTotal = DeductionAmount;
                    EAFSRD.NetAmount = EarningAmount - DeductionAmount;
                    // Added once per employee, after all fields are set, in the order of the
                    // employee id table.
                    EmployeeActualSalaryRateDetailsList.Add(EAFSRD);
                }
            }
            }
            // Returned in every case, as an empty list rather than null when no employee
            // qualified.
            return EmployeeActualSalaryRateDetailsList;
        }
    }
}
