/*
 * Evaluates stored payroll formulas, moves the unclaimed part of each IsFBP salary head into
 * taxable income, and computes yearly HRA and 80GG rent relief for one employee. Each method
 * builds SQL text, runs it through the SmartOfficePayroll_ helpers, and reads or changes fields
 * shared across the partial class. These include TotalannualIncomeas, TotalTaxableIncome,
 * EligibleHRAExemption and the in-memory earnings tables. CalculateFBPAtEnd appends rows to
 * objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP, and any CalculateFormulaValue call made
 * afterwards sees them as Earned{...} values. The HRA and 80GG steps delete their earlier rows for
 * the financial year before writing, so a rerun replaces results instead of adding to them.
 */
namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;

	public partial class RecalculatePayrollManagement : DatabaseGlobal {
		/// <summary>
		/// Turns the formula text stored for FormulaId into a number. Earned{Head} tokens are
		/// replaced with this month's earning amounts, {Token} placeholders with attendance and
		/// salary figures, and the resulting arithmetic string is evaluated with NCalc.
		/// </summary>
		private decimal CalculateFormulaValue(string FormulaId, string SalaryMonth, string EmployeeId)
		{
			// FormulaId is placed into the SQL as raw text, so it must already be a numeric id
			// string.
			string Sql = "Select Expression from PRoll_Formula where FormulaId=" + FormulaId;
			string Expression = SmartOfficePayroll_ExecuteScalarString(Sql, "");
			// A missing or blank expression yields zero at once, and no attendance or salary-head
			// queries are run.
			if (string.IsNullOrWhiteSpace(Expression))
				return decimal.Zero;

			decimal PayDays = decimal.Zero;
			decimal PresentDays = decimal.Zero;
			decimal SalaryCalendarDays = decimal.Zero;
			decimal AbsentDays = decimal.Zero;
			// The salary month is placed between # delimiters. Every matching attendance row is
			// summed, so two rows for the same month with PresentDays 10 and 12 give 22.
			Sql = "Select * from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear = #" + SalaryMonth + "#";

			DataTable objPRoll_EmployeeActualPresentDaysDataTable = new DataTable();
			SmartOfficePayroll_FillDataTable(Sql, "", objPRoll_EmployeeActualPresentDaysDataTable, "");
			foreach (DataRow dr in objPRoll_EmployeeActualPresentDaysDataTable.Rows) {
				// A DBNull column counts as zero instead of failing the conversion.
				PayDays += dr["SalaryPayDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["SalaryPayDays"]);
				PresentDays += dr["PresentDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["PresentDays"]);
				SalaryCalendarDays += dr["SalaryCalendarDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["SalaryCalendarDays"]);
				AbsentDays += dr["AbsentDays"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(dr["AbsentDays"]);
			}

			// Each earning row replaces its head's token with the amount. For example, a row for
			// head "Basic" with ActualEarningAmount 20000 turns "Earned{Basic} * 0.12" into "20000
			// * 0.12". A blank amount is written as 0.
			foreach (DataRow dr in objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows) {
				decimal SalaryHeadAmount = 0;
				if (dr != null) {
					if (!string.IsNullOrWhiteSpace(dr["ActualEarningAmount"].ToString()))
						SalaryHeadAmount = Convert.ToDecimal(dr["ActualEarningAmount"]);
				}
				string SalaryHeadId = Convert.ToString(dr["SalaryHeadId"]);
				string SalaryHead = SmartOfficePayroll_ExecuteScalarString("Select SalaryHeadName from proll_SalaryHeads where SalaryHeadId=" + SalaryHeadId, "");
				SalaryHead = "Earned{" + SalaryHead + "}";
				Expression = Expression.Replace(SalaryHead, SalaryHeadAmount.ToString());
			}
			// Tokens for heads with no earning row this month are still present here. Each known
			// head's token is set to "0" so that NCalc receives plain numbers, and the full head
			// list is loaded only when such a token remains.
			if (Expression.Contains("Earned{")) {
				string SQLSalaryHead = "Select SalaryHeadName from proll_SalaryHeads";
				DataTable dtSalaryHead = new DataTable();
				SmartOfficePayroll_FillDataTable(SQLSalaryHead, "", dtSalaryHead, "");
				foreach (DataRow dr in dtSalaryHead.Rows) {
					string SalaryHeadName = dr["SalaryHeadName"].ToString();
					SalaryHeadName = "Earned{" + SalaryHeadName + "}";
					Expression = Expression.Replace(SalaryHeadName, "0");
				}
			}
			// Each placeholder is matched with both braces, so a shorter token such as
			// {TotalLateCount} cannot replace part of {TotalLateCountAfterGraceTime}.
			Expression = Expression.Replace("{Days in Month}", DaysInMonth.ToString());
			Expression = Expression.Replace("{Salary Calendar Days}", SalaryCalendayDays.ToString());
			Expression = Expression.Replace("{Gross Salary}", GrossSalary.ToString());
			Expression = Expression.Replace("{CTC}", CTC.ToString());
			Expression = Expression.Replace("{TotalPayDays}", this.PayDays.ToString());
			// The present-day, calendar-day and absent-day placeholders take the sums just read
			// from PRoll_EmployeeActualPresentDays. The other placeholders take class fields set
			// elsewhere in the recalculation.
			Expression = Expression.Replace("{TotalPresentDays}", PresentDays.ToString());
			Expression = Expression.Replace("{TotalSalaryCalendarDays}", SalaryCalendarDays.ToString());
			Expression = Expression.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
			Expression = Expression.Replace("{TotalHolidayGroupHolidayCount}", this.TotalHolidayGroupHolidayCount.ToString());
			Expression = Expression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
			Expression = Expression.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
			Expression = Expression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
			Expression = Expression.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", this.ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
			Expression = Expression.Replace("{TotalAbsentDays}", AbsentDays.ToString());
			Expression = Expression.Replace("{PayDays}", this.PayDays.ToString());
			Expression = Expression.Replace("{PresentDays}", PresentDays.ToString());
			Expression = Expression.Replace("{SalaryCalendarDays}", SalaryCalendarDays.ToString());
			Expression = Expression.Replace("{AbsentDays}", AbsentDays.ToString());

			Expression = Expression.Replace("{LWFEarnedGross}", LWFGross.ToString());
			Expression = Expression.Replace("{TotalPresentDays}", TotalPresentCount.ToString());
			Expression = Expression.Replace("{TotalPenaltyDays}", TotalPenaltyCount.ToString());
			Expression = Expression.Replace("{TotalPaidLeaveTaken}", TotalLeaveCount.ToString());
			Expression = Expression.Replace("{TotalLOPLeaveTaken}", this.TotalLOPLeaveCount.ToString());
			Expression = Expression.Replace("{TotalWeekOffCount}", TotalWeekOffCount.ToString());
			Expression = Expression.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
			Expression = Expression.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
			Expression = Expression.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
			Expression = Expression.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
			Expression = Expression.Replace("{TotalLateCount}", this.TotalLateCountAfterGraceTime.ToString());
			Expression = Expression.Replace("{TotalMissedPunchCount}", this.TotalMissedPunchCount.ToString());
			Expression = Expression.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
			Expression = Expression.Replace("{TotalWeekOffPresentCount}", TotalWeekOffPresentCount.ToString());
			Expression = Expression.Replace("{TotalWeekOffWithoutPresentCount}", TotalWeekOffWithoutPresentCount.ToString());
			Expression = Expression.Replace("{TotalPresentWithoutWOPCount}", TotalPresentWithoutWOPCount.ToString());
			Expression = Expression.Replace("{TotalPaidHolidaysWithPresentCount}", TotalPaidHolidaysWithPresentCount.ToString());
			Expression = Expression.Replace("{TotalPaidHolidaysWithoutPresentCount}", TotalPaidHolidaysWithoutPresentCount.ToString());

			writelog("LWF Formula Expression-" + this.Expression);
			// NCalc parses the substituted text as an arithmetic expression, and its result object
			// is converted to decimal. For example, "20000 * 0.12" evaluates to 2400.
			var expression = new NCalc.Expression(Expression);
			var expressionValue = expression.Evaluate();
			return Convert.ToDecimal(expressionValue);
		}

		
		/// <summary>
		/// At the end of a year, or in the DOR month, works out how much of each IsFBP head's
		/// earned amount was not covered by approved proofs or declared yearly amounts. That part
		/// is added to TotalannualIncomeas, and for some heads it is also paid as a taxable
		/// earning.
		/// </summary>
		private void CalculateFBPAtEnd(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
		{
			// Runs only when the salary month is listed in FBPCheckMonth, or when it falls in the
			// same month and year as DOR. In every other month the method does nothing.
			if (FBPCheckMonth.Contains(SalaryMonthVarchar) || (DOR.Month == SalaryMonthDateTime.Month && DOR.Year == SalaryMonthDateTime.Year)) {
				string sql = "select *  from PRoll_SalaryHeads where IsFBP=1";
				SmartOfficePayroll_FillDataTable(sql, "", objtmpPRoll_SalaryHeads, "");
				foreach (DataRow SalaryHead in objtmpPRoll_SalaryHeads.Rows) {
					bool IsProfSubmissionRequired = false;
					bool IsPayRemainingAmountTaxableAtEnd = false;
					bool IsAcceptDeclaration = false;
					int SalaryHeadId = 0;
					string SalaryHeadName = "";
					SalaryHeadId = Convert.ToInt16(SalaryHead["SalaryHeadId"]);
					SalaryHeadName= Convert.ToString(SalaryHead["SalaryHeadName"]);
					// A DBNull flag counts as false.
					IsPayRemainingAmountTaxableAtEnd = SalaryHead["IsPayRemainingAmountTaxableAtEnd"] != DBNull.Value && Convert.ToBoolean(SalaryHead["IsPayRemainingAmountTaxableAtEnd"]);
					IsProfSubmissionRequired = SalaryHead["IsProfSubmissionRequired"] != DBNull.Value && Convert.ToBoolean(SalaryHead["IsProfSubmissionRequired"]);
					IsAcceptDeclaration = SmartOfficePayroll_ExecuteScalarBool("select IsAcceptDeclaration from proll_Salaryheads where SalaryHeadId=" + SalaryHeadId, "");
					// Under the new regime all three flags are cleared. The branch below then
					// never runs, so the head adds nothing to income or to the tables.
					if (IsNewTaxRegime) {
						IsAcceptDeclaration = IsProfSubmissionRequired = IsPayRemainingAmountTaxableAtEnd = false;
					}
					decimal NonTaxableUpperLimit = 0;
					DataRow objRow = objSalaryStructureHeadsDataTable.Select("SalaryHeadId=" + SalaryHeadId).FirstOrDefault();
					if (objRow != null)
						NonTaxableUpperLimit = Convert.ToDecimal(objRow["NonTaxableUpperLimit"]);
					int TDSExemptionReferenceId = 0;
					// Takes the exemption reference from the most recent structure row by
					// ValidFrom. Heads whose reference is 15 are skipped completely.
					TDSExemptionReferenceId = SmartOfficePayroll_ExecuteScalarInt("select top 1 TDSExemptionReferenceId from PRoll_SalaryStructureHeads where SalaryHeadId="+SalaryHeadId+" and SalaryStructureId="+this.SalaryStructureId+" order by ValidFrom desc", "");
					if (TDSExemptionReferenceId == 15)
						continue;
					if (IsAcceptDeclaration || IsProfSubmissionRequired) {
						// Starts from the approved proof amounts with invoice dates between the
						// financial-year start and the end of the salary month.
						decimal ActualAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(SubmittedProffAmount)  from PRoll_FBPEmployeeProfSubmissionDetails where InvoiceDate between #" + FinalcialYearBeginMonth + "#  and #" + SalaryMonthEndDay + "# and IsApproved=1 and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId, "");
						decimal YearlyActualAmount = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyActualAmount  from PRoll_EmployeeFBPMonthly where   EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + FinancialYear, "");
						decimal YearlyTotalAmount = SmartOfficePayroll_ExecuteScalarDecimal("select YearlyTotalAmount  from PRoll_EmployeeFBPMonthly where   EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId + " and FinancialYear=" + FinancialYear, "");
						// A positive yearly actual amount from PRoll_EmployeeFBPMonthly replaces
						// the proof total first. Failing that, a positive yearly total amount
						// replaces it. If neither is positive, the proof sum stands.
						if (YearlyActualAmount > decimal.Zero)
							ActualAmount = YearlyActualAmount;
						else if (YearlyTotalAmount > decimal.Zero)
							ActualAmount = YearlyTotalAmount;

							// Earned FBP covers every month from the financial-year start through
							// the salary month, plus arrears earned over the same span.
							decimal TotalFBPEarnedAmount = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(FBPAmount) from PRoll_EmployeeEarnedFBPMonthWise where SalaryMonthYear between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "#  and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId, "");
							decimal ArrearFBP = SmartOfficePayroll_ExecuteScalarDecimal("select SUM(ArrearAmount) from PRoll_EmployeeArrearAmount where ArrearEarnedMonth between #" + FinalcialYearBeginMonth + "# and #" + SalaryMonthDateTime.ToString("yyyy-MM-dd") + "#  and EmployeeId=" + EmployeeId + " and SalaryHeadId=" + SalaryHeadId, "");
							TotalFBPEarnedAmount = TotalFBPEarnedAmount + ArrearFBP;
							// For example, earned 12000 plus arrears 1000 minus an actual amount
							// of 9000 leaves 4000 taxable. Whenever the actual amount exceeds the
							// earned amount, the result is floored at zero.
							decimal RemainingTaxableFBPAmount = TotalFBPEarnedAmount - ActualAmount;
							if (RemainingTaxableFBPAmount < decimal.Zero)
								 RemainingTaxableFBPAmount = decimal.Zero;
							// The in-memory earnings table may have no schema yet, so its columns
							// are added before any row is appended.
							if (this.objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Count==0) {
								this.objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("EmployeeId", typeof(int));
								objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryMonthYear", typeof(System.DateTime));
								objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("SalaryHeadId", typeof(int));
								objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("ActualEarningAmount", typeof(decimal));
							objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsPayInSalaryPayslip", typeof(bool));
							objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsShowInNetEarningOnly", typeof(bool));
							objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Columns.Add("IsFBP", typeof(bool));
						}						
							// These heads pay the remaining amount as an earning. It is inserted
							// into PRoll_EmployeeActualEarningSalaryHeads and mirrored into the
							// in-memory table, where later Earned{...} substitutions will find it.
							if (IsPayRemainingAmountTaxableAtEnd) {
								if (RemainingTaxableFBPAmount > decimal.Zero) {
									// RoundLength is written as a literal word inside ROUND(...)
									// and is swapped for the numeric field value just before
									// execution. The statement must not run before that
									// replacement.
									sql = "insert into PRoll_EmployeeActualEarningSalaryHeads(EmployeeId,SalaryMonthYear,SalaryHeadId,SalaryHeadAmount,IsSalaryStop) select " + EmployeeId + ",'" + SalaryMonth + "'," + SalaryHeadId + ",ROUND(" + RemainingTaxableFBPAmount + ",RoundLength)," + IsSalaryOnStop;
									objtmpPRoll_EmployeeActualEarningSalaryHeadsWithoutFBP.Rows.Add(EmployeeId, SalaryMonth, SalaryHeadId,Math.Round(RemainingTaxableFBPAmount,RoundLength),true,false);
									sql = sql.Replace("RoundLength", this.RoundLength.ToString());
									SmartOfficePayroll_ExecuteNonQuery(sql, "");
								}
								// The Proll_TaxableFBP marker row is inserted even when the
								// remaining amount is zero.
								sql = "insert into Proll_TaxableFBP(SalaryHeadId,EmployeeId,SalaryMonthYear) select " + SalaryHeadId + "," + EmployeeId + ",'" + SalaryMonth + "'";
								SmartOfficePayroll_ExecuteNonQuery(sql, "");
								TotalannualIncomeas = TotalannualIncomeas + RemainingTaxableFBPAmount;
								writelog("RemainingTaxableFBPAmount for Salary Head - "+ SalaryHeadName+ " and RemainingTaxableFBPAmount - " +RemainingTaxableFBPAmount);
							} else if (IsAcceptDeclaration && !IsPayRemainingAmountTaxableAtEnd) {
								TotalannualIncomeas = TotalannualIncomeas + RemainingTaxableFBPAmount;
								writelog("RemainingTaxableFBPAmount for Salary Head - " + SalaryHeadName + " and RemainingTaxableFBPAmount - " + RemainingTaxableFBPAmount);
							}

					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the monthly and yearly HRA exemption rows for the financial year. For each
		/// month it takes the smallest of three figures and keeps a running total in
		/// EligibleHRAExemption.
		/// </summary>
		private void CalculateHRA(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
		{
			DateTime FinancialBeginDate = Convert.ToDateTime(this.FinalcialYearBeginMonth);
			DateTime dtFinancialYearEnd = Convert.ToDateTime(this.FinalcialYearEndMonth);
			DateTime StartDate = Convert.ToDateTime(this.FinalcialYearBeginMonth);
			DateTime dtFinancialEnd = Convert.ToDateTime(this.FinalcialYearEndMonth);

			// Old monthly rows for the whole financial year and the yearly computation row are
			// removed first, so a rerun replaces them.
			string Sql = " delete from Proll_MonthlyHRACalculation where EmployeeId=" + EmployeeId + " and PayrollMonth between #" + FinancialBeginDate.ToString("yyyy-MM-dd") + "# and #" + dtFinancialYearEnd.ToString("yyyy-MM-dd") + "#";
			SmartOfficePayroll_ExecuteNonQuery(Sql, "");
			Sql = "delete from  PRoll_EmployeeHRATaxComputation where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
			SmartOfficePayroll_ExecuteNonQuery(Sql, "");
			Sql = " delete from Proll_MonthlyHRACalculation where EmployeeId=" + EmployeeId + " and PayrollMonth=#" + StartDate.ToString("yyyy-MM-dd") + "#";
			SmartOfficePayroll_ExecuteNonQuery(Sql, "");
			// Under the new regime the method stops after the deletes, so the employee is left
			// with no HRA rows.
			if (IsNewTaxRegime)
				return;
			decimal TotalEligibleHRAExemption = 0;
			bool IsMetroForHRA = false;
			IsMetroForHRA = SmartOfficePayroll_ExecuteScalarBool("select IsMetro from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + StartDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
			decimal RentPaidAnnual = 0;
			decimal BasicLess40Annual = 0;
			decimal BasicAnnual = 0;
			decimal RentPaidLess10BasicAnnual = 0;

			// This flag is never cleared inside the loop, so arrears are added for every month up
			// to the salary month.
			bool FirstExemptedMonth = true;
			// Steps one month at a time from the financial-year start to its end, inclusive.
			for (; StartDate <= dtFinancialEnd; StartDate = StartDate.AddMonths(1)) {
				IsMetroForHRA = SmartOfficePayroll_ExecuteScalarBool("select IsMetro from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + StartDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
				decimal TotalBasic = 0;
				decimal ActualBasic = 0;
				decimal TheoriticalBasic = 0;
				decimal ArrearBasic = 0;
				// Months up to the salary month use processed earnings and arrears filtered to
				// that month. Later months use the projection table, which is not filtered by
				// month, so each future month adds the same projected amount.
				if (StartDate <= SalaryMonthDateTime) {
					DataRow[] objRows = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId=3 and SalaryMonthYear='" + StartDate.ToString("yyyy-MM-dd") + "'");
					foreach (DataRow objRow in objRows)
						TheoriticalBasic = TheoriticalBasic + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
					if (FirstExemptedMonth)
					{
						DataRow[] objArrearRows = objtmpPRoll_EmployeeArrearEarningSalaryAsOf.Select("TDSExemptionReferenceId=3 and ArrearEarnedMonth='" + StartDate.ToString("yyyy-MM-dd") + "'");
						foreach (DataRow objRow in objArrearRows)
							ArrearBasic = ArrearBasic + Convert.ToDecimal(objRow["ArrearAmount"]);
					}
				} else
				{
					DataRow[] objRows = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable.Select("TDSExemptionReferenceId=3");
					foreach (DataRow objRow in objRows)
						ActualBasic = ActualBasic + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
				}
				// TotalBasic is the amount for TDSExemptionReferenceId 3 in this month. It is the
				// first of the three candidates for the exemption.
				TotalBasic = TheoriticalBasic + ActualBasic + ArrearBasic;
				BasicAnnual = BasicAnnual + TotalBasic;
				decimal RentPaid = 0;
				decimal TheoriticalActualHRAReceived = 0;
				decimal ActualActualHRAReceived = 0;
				decimal ArrearActualHRAReceived = 0;
				decimal TotalActualHRAReceived = 0;
				decimal RentPaidLess10Basic = 0;
				RentPaid = SmartOfficePayroll_ExecuteScalarDecimal("select RentPaidAmount from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + StartDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
				RentPaidAnnual = RentPaidAnnual + RentPaid;
				if (StartDate <= SalaryMonthDateTime) {
					DataRow[] objRows = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear='" + StartDate.ToString("yyyy-MM-dd") + "'");
					foreach (DataRow objRow in objRows)
						TheoriticalActualHRAReceived = TheoriticalActualHRAReceived + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
					if (FirstExemptedMonth) {
						DataRow[] objArrearRows = objtmpPRoll_EmployeeArrearEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and ArrearEarnedMonth='" + StartDate.ToString("yyyy-MM-dd") + "'");
						foreach (DataRow objRow in objArrearRows)
							ArrearActualHRAReceived = ArrearActualHRAReceived + Convert.ToDecimal(objRow["ArrearAmount"]);
					}
				} else {
					DataRow[] objRows = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable.Select("TDSExemptionReferenceId in(2,12)");
					foreach (DataRow objRow in objRows)
						ActualActualHRAReceived = ActualActualHRAReceived + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
				}
				TotalActualHRAReceived = TheoriticalActualHRAReceived + ActualActualHRAReceived + ArrearActualHRAReceived;
				// Rent paid minus 10% of the reference 2/12 amount, floored at zero. For example,
				// rent 15000 and 20000 received give 15000 - 2000 = 13000.
				RentPaidLess10Basic = RentPaid - TotalActualHRAReceived * Convert.ToDecimal(0.10);
				if (RentPaidLess10Basic < decimal.Zero)
					RentPaidLess10Basic = decimal.Zero;
				RentPaidLess10BasicAnnual = RentPaidLess10BasicAnnual + RentPaidLess10Basic;

				decimal BasicLess40 = 0;
				decimal TotalBasicLess40 = 0;
				decimal TotalBasicLess40Arrear = 0;
				decimal TotalBasicLess40Actual = 0;
				decimal TotalBasicLess40Theoritical = 0;
				RentPaid = SmartOfficePayroll_ExecuteScalarDecimal("select RentPaidAmount from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + StartDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId, "");
				if (StartDate <= SalaryMonthDateTime) {
					DataRow[] objRows = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and SalaryMonthYear='" + StartDate.ToString("yyyy-MM-dd") + "'");
					foreach (DataRow objRow in objRows)
						TotalBasicLess40Actual = TotalBasicLess40Actual + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
					if (FirstExemptedMonth) {
						DataRow[] objArrearRows = objtmpPRoll_EmployeeArrearEarningSalaryAsOf.Select("TDSExemptionReferenceId in(2,12) and ArrearEarnedMonth='" + StartDate.ToString("yyyy-MM-dd") + "'");
						foreach (DataRow objRow in objArrearRows)
							TotalBasicLess40Arrear = TotalBasicLess40Arrear + Convert.ToDecimal(objRow["ArrearAmount"]);
					}
				} else {
					DataRow[] objRows = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable.Select("TDSExemptionReferenceId in(2,12)");
					foreach (DataRow objRow in objRows)
						TotalBasicLess40Theoritical = TotalBasicLess40Theoritical + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
				}

				TotalBasicLess40 = TotalBasicLess40Actual + TotalBasicLess40Theoritical + TotalBasicLess40Arrear;
				// The reference 2/12 amount is taken at 40%, or at 50% when the rent record is
				// flagged metro. For example, 20000 gives 8000, or 10000 for metro.
				if (!IsMetroForHRA)
					BasicLess40 = TotalBasicLess40 * Convert.ToDecimal(0.40);
				else
					BasicLess40 = TotalBasicLess40 * Convert.ToDecimal(0.50);
				BasicLess40Annual = BasicLess40Annual + BasicLess40;

																	//MIN
				decimal MinOfHRAAndRent = 0;
				decimal Minimum = 0;
				// The exemption is the smallest of TotalBasic, the rent figure and the percentage
				// figure. For example, 10000, 13000 and 8000 give 8000.
				if (TotalBasic > RentPaidLess10Basic)
					MinOfHRAAndRent = RentPaidLess10Basic;
				else
					MinOfHRAAndRent = TotalBasic;

				if (MinOfHRAAndRent > BasicLess40)
					Minimum = BasicLess40;
				else
					Minimum = MinOfHRAAndRent;
				decimal Exemption = 0;
				Exemption = Minimum;
				if (Exemption < 0)
					Exemption = decimal.Zero;
				// Convert.ToInt64 rounds each month's exemption to a whole number, with halves
				// going to the even neighbour, before it is added to the running total.
				TotalEligibleHRAExemption = TotalEligibleHRAExemption + Convert.ToInt64(Exemption);
				EligibleHRAExemption = TotalEligibleHRAExemption;
				// The values follow the column list in order, so ActualHRAReceived receives
				// TotalBasic and BasicAmount receives the reference 2/12 total. Any change to
				// either list must keep the two aligned.
				Sql = "insert into Proll_MonthlyHRACalculation(PayrollMonth, EmployeeId, ActualHRAReceived, RentPaidAmount, BasicAmount, RentPaidLess10Basic, Basic40Per,EligibleHRAExemption) select '"
				+ StartDate.ToString("yyyy-MM-dd") + "'," + EmployeeId + "," + TotalBasic + "," + RentPaid + "," + TotalBasicLess40 + "," + RentPaidLess10Basic + "," + BasicLess40 + "," + Exemption;
				SmartOfficePayroll_ExecuteNonQuery(Sql, "");
				// For a resigned employee the loop stops after writing the row for the DOR month,
				// so later months are neither stored nor counted.
				if (DOR.Year == StartDate.Year && DOR.Month == StartDate.Month && Status == "Resigned") {
					break;
				}
			}
			// Writes the yearly sums together with the exemption total reached in the last
			// processed month.
			Sql = "insert into PRoll_EmployeeHRATaxComputation(EmployeeId,ReantPaid,ActualHRAReceived,Basic40Per,RentPaidLess10Basic,FinancialYear,HRAExemption)select " + EmployeeId + "," + RentPaidAnnual + "," + BasicAnnual + "," + BasicLess40Annual + "," + RentPaidLess10BasicAnnual + "," + FinancialYear + " ," + EligibleHRAExemption;
			SmartOfficePayroll_ExecuteNonQuery(Sql, "");


		}

		/// <summary>
		/// Applies the 80GG rent deduction to TotalTaxableIncome and records it. This happens only
		/// for old-regime employees who paid rent but have no earnings with TDSExemptionReferenceId
		/// 3 in the year.
		/// </summary>
		private void Calculate80GG(string SalaryMonth, string EmployeeId, DataTable objSalaryStructureHeadsDataTable)
		{
			// The exemption is found by its exact name for this financial year. If no row matches,
			// the id read here is used in the delete and insert below.
			string Sql = "Select TDSExemptionId from PRoll_TDSExemption where ExemptionName='80GG - Deduction for Rent Paid' and EffectiveFinancialYear=" + FinancialYear;
			int TDSExemptionId = SmartOfficePayroll_ExecuteScalarInt(Sql, "");

			// The earlier 80GG record is deleted before the regime check, so under the new regime
			// the employee is left without one.
			Sql = "delete from PRoll_EmployeeTDSExemption where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear + " and TDSExemptionId=" + TDSExemptionId;
			SmartOfficePayroll_ExecuteNonQuery(Sql, "");
			if (!IsNewTaxRegime) {


				DateTime StartDate = Convert.ToDateTime(FinalcialYearBeginMonth);
				DateTime dtEndDate = Convert.ToDateTime(FinalcialYearEndMonth);
				decimal TotalRentPaid = 0;
				// Each month with rent adds 5000 to the cap. For example, 12 months of rent give a
				// cap of 60000.
				int MonthlyLimit80GG = 5000;
				decimal RentalRestrictionLimit = 0;
				decimal TotalTaxableEarningAmount = 0;
				decimal TotalTaxableActualEarningAmount = 0;
				decimal TotalTaxableArrearEarningAmount = 0;
				decimal TotalTaxableTheoriticalEarningAmount = 0;
				for (; StartDate <= dtEndDate; StartDate = StartDate.AddMonths(1)) {
					Sql = "select 1 from PRoll_EmployeeActualEarningSalaryHeads where SalaryMonthYear=#" + StartDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId;
					bool IsActualSalaryExists = SmartOfficePayroll_ExecuteScalarBool(Sql, "");
					Sql = "select 1 from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryMonthYear=#" + StartDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId;
					bool TheoriticalSalaryExists = SmartOfficePayroll_ExecuteScalarBool(Sql, "");
					Sql = "select RentPaidAmount from Proll_EmployeeMonthlyRentPaid where RentPaidMonth=#" + StartDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + EmployeeId;
					decimal RentPaid = SmartOfficePayroll_ExecuteScalarDecimal(Sql, "");
					TotalRentPaid = TotalRentPaid + RentPaid;

					if (RentPaid > decimal.Zero) {
						RentalRestrictionLimit = RentalRestrictionLimit + MonthlyLimit80GG;
					}
					// Months up to the salary month read processed earnings for that month. Later
					// months read the projection table, which is not filtered by month.
					if (StartDate <= SalaryMonthDateTime) {
						DataRow[] objRows = objtmpPRoll_EmployeeActualEarningSalaryAsOf.Select("TDSExemptionReferenceId=3 and SalaryMonthYear='" + StartDate.ToString("yyyy-MM-dd") + "'");
						foreach (DataRow objRow in objRows)
							TotalTaxableActualEarningAmount = TotalTaxableActualEarningAmount + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
					} else
					{
						DataRow[] objRows = objPRoll_EmployeeTheoriticalFixedEarningSalaryRateDetailsProjectionStatuoryDataTable.Select("TDSExemptionReferenceId=3");
						foreach (DataRow objRow in objRows)
							TotalTaxableTheoriticalEarningAmount = TotalTaxableTheoriticalEarningAmount + Convert.ToDecimal(objRow["SalaryHeadAmount"]);
					}
				}

				TotalTaxableEarningAmount = TotalTaxableArrearEarningAmount + TotalTaxableActualEarningAmount + TotalTaxableTheoriticalEarningAmount;
				// The deduction applies only when every month's reference 3 amount sums to zero
				// and some rent was paid.
				if (TotalTaxableEarningAmount == decimal.Zero && TotalRentPaid > decimal.Zero) {
					writelog("<-----Started 80GG Calculation------>");
					writelog("TotalTaxableIncome-" + TotalTaxableIncome);
					writelog("Total Rent Paid-" + TotalRentPaid);
					// Rent minus 10% of TotalTaxableIncome, floored at zero. For example, rent
					// 120000 and income 600000 give 60000.
					decimal ActualRentPaidMinus10percentTaxableIncome = TotalRentPaid - TotalTaxableIncome * Convert.ToDecimal(0.10);
					if (ActualRentPaidMinus10percentTaxableIncome < decimal.Zero)
						ActualRentPaidMinus10percentTaxableIncome = decimal.Zero;
					writelog("1. Actual Rent paid minus 10 % Taxable income-" + ActualRentPaidMinus10percentTaxableIncome);
					writelog("2. Total Rental Limit-" + RentalRestrictionLimit);
					// Despite the variable's name, the factor here is 25% of TotalTaxableIncome.
					decimal fiftypercentTotalIncome = TotalTaxableIncome * Convert.ToDecimal(0.25);
					writelog("3. 25% Total Income-" + fiftypercentTotalIncome);
					// The smallest of the three figures is used. For example, 60000, 60000 and
					// 150000 give 60000, and income drops from 600000 to 540000.
					decimal ActualDeduction = (new[] { ActualRentPaidMinus10percentTaxableIncome, RentalRestrictionLimit, fiftypercentTotalIncome }).Min();
					if (ActualDeduction < decimal.Zero)
						ActualDeduction = decimal.Zero;
					writelog("Final 80GG Exempted Amount-" + ActualDeduction);
					// TotalTaxableIncome is a shared field, so any tax step that reads it after
					// this call sees the reduced value.
					TotalTaxableIncome = TotalTaxableIncome - ActualDeduction;
					// The same amount is stored as declared, actual and deductible, and proof is
					// marked as submitted.
					Sql = " insert into PRoll_EmployeeTDSExemption(EmployeeId,FinancialYear,TDSExemptionId,DeclaredAmount,ActualAmount,IsProofSubmitted,LanlordName,LanlordAddress,LanlordPANNumber,DeductibleAmount) select " + EmployeeId +
						"," + FinancialYear + "," + TDSExemptionId + "," + ActualDeduction + "," + ActualDeduction + ",'true','','',''," + ActualDeduction;
					SmartOfficePayroll_ExecuteNonQuery(Sql, "");

				}
			}
		}
	}
}
