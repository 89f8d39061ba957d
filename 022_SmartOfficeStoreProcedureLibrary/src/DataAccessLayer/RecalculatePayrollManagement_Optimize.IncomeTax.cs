/*
 * Works out an employee's yearly income tax and the share of it to deduct in the current salary
 * month, plus the capped deductible amount for the employer NPS contribution. Both methods read
 * and write fields of the partial class, such as TotalTaxableIncome, TDS, FinancialYear and the
 * loaded master tables, and send their results to payroll tables through the SmartOfficePayroll_*
 * helpers. CalculateIncomeTax takes TotalTaxableIncome and TDS as they stand when it is called. It
 * applies slabs, rebate, surcharge with marginal relief and cess to get the yearly liability,
 * subtracts what earlier months already deducted, and spreads the rest over the months left.
 */
using eTimeMate_Library;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using log4net;
using MoreLinq;
using NCalc;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
	public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
	{
		/// <summary>
		/// Caps the declared employer NPS contribution at a percentage of the projected yearly
		/// Basic plus DA, stores the capped value both in memory and in the database, and returns
		/// it. If no row is passed, it looks one up by category, and it returns 0 when none exists.
		/// Example: 300000 earned so far, a theoretical 50000 for this month and RemainingMonth 6
		/// project to 600000; at a 10% private rate the limit is 60000, so a declared 75000 is cut
		/// to 60000.
		/// </summary>
		public decimal GetNPSEmployerContrDeductibleAmount(DataRow NPSCCD2_EmployerContri, int EmployeeId, String SalaryMonth, String ExemptionCategory)
		{
			long decNPSCCD2_EmployerContri = 0;
			if (NPSCCD2_EmployerContri == null)
				NPSCCD2_EmployerContri = EmployeeTDSExemptionDataTable.Select("ExcelExemptionCategory = '80CCD(2)_EmployerNPSContribution'").FirstOrDefault();

			decimal lTotal80CCD2DeductibleAmount = 0;

			if (NPSCCD2_EmployerContri != null)
			{
				// Convert.ToInt64 rounds the declared amount to a whole number before it is used
				// as the starting deductible.
				decNPSCCD2_EmployerContri = Convert.ToInt64(NPSCCD2_EmployerContri["ActualAmount"]);
				lTotal80CCD2DeductibleAmount = decNPSCCD2_EmployerContri;

				String queryTextBasicDAEarnedAmountTiilNow = $"Select sum(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads where SalaryHeadId in (Select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId in (select TDSRefId from PRoll_TDSRef where TDSRef in ('Tax - Basic', 'Tax - DA')) and ValidTo>= '{FinalcialYearBeginMonth}' and SalaryStructureId = {SalaryStructureId}) and SalaryMonthYear between '{FinalcialYearBeginMonth}' and '{FinalcialYearEndMonth}' and EmployeeId = {EmployeeId} and SalaryMonthYear<='{SalaryMonth}'";
				// Sums the Basic and DA actually paid from the start of the financial year up to
				// and including this salary month.
				decimal TotalBasicDAEarnedAmountTiilNow = SmartOfficePayroll_ExecuteScalarDecimal(queryTextBasicDAEarnedAmountTiilNow);

				String queryTextBasicDATheoriticalAmount = $"Select sum(SalaryHeadAmount) from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where SalaryHeadId in (Select SalaryHeadId from PRoll_SalaryStructureHeads where TDSExemptionReferenceId in (select TDSRefId from PRoll_TDSRef where TDSRef in ('Tax - Basic', 'Tax - DA')) and ValidTo>= '{FinalcialYearBeginMonth}' and SalaryStructureId = {SalaryStructureId}) and SalaryMonthYear between '{FinalcialYearBeginMonth}' and '{FinalcialYearEndMonth}' and EmployeeId = {EmployeeId} and SalaryMonthYear='{SalaryMonth}'";
				// Reads this month's theoretical fixed Basic plus DA, which stands in for each
				// remaining month in the projection below.
				decimal TotalBasicDATheoriticalAmount = SmartOfficePayroll_ExecuteScalarDecimal(queryTextBasicDATheoriticalAmount);

				decimal TotalBasicDAAmountFinancialYear = TotalBasicDATheoriticalAmount * RemainingMonth;
				decimal TotalBasicDAAmountFinancialYearAmount = TotalBasicDAEarnedAmountTiilNow + TotalBasicDAAmountFinancialYear;

				queryTextBasicDAEarnedAmountTiilNow = "Select MasterCompanyType from PRoll_MasterCompany";
				String MasterCompanyType = SmartOfficePayroll_ExecuteScalarString(queryTextBasicDAEarnedAmountTiilNow);

				queryTextBasicDAEarnedAmountTiilNow = "Select NPSPrivatePercentage from proll_NPS80CCDLimit where EffectiveFinancialYear=" + FinancialYear;
				decimal NPSPrivatePercentage = SmartOfficePayroll_ExecuteScalarDecimal(queryTextBasicDAEarnedAmountTiilNow);
				NPSPrivatePercentage = NPSPrivatePercentage / 100;
				// The private-sector percentage is the default limit. A Government company type
				// replaces it with the government percentage below.
				decimal TotalEligible80CCd2Amount = (TotalBasicDAAmountFinancialYearAmount * NPSPrivatePercentage);

				if (MasterCompanyType == "Government")
				{
					queryTextBasicDAEarnedAmountTiilNow = "Select NPSGovermentPercentage from proll_NPS80CCDLimit where EffectiveFinancialYear=" + FinancialYear;
					decimal NPSGovermentPercentage = SmartOfficePayroll_ExecuteScalarDecimal(queryTextBasicDAEarnedAmountTiilNow);
					NPSGovermentPercentage = NPSGovermentPercentage / 100;
					TotalEligible80CCd2Amount = (TotalBasicDAAmountFinancialYearAmount * NPSGovermentPercentage);
				}

				// The deduction is the smaller of the declared amount and the percentage limit. A
				// declaration under the limit passes through unchanged.
				if (lTotal80CCD2DeductibleAmount > TotalEligible80CCd2Amount)
					lTotal80CCD2DeductibleAmount = TotalEligible80CCd2Amount;

				writelog($"NPSCCD2Contri Declared Amount {decNPSCCD2_EmployerContri} and TotalBasicDAEarnedAmountTiilNow {TotalBasicDAEarnedAmountTiilNow} and TotalBasicDATheoriticalAmount {TotalBasicDATheoriticalAmount} and RemainingMonth {RemainingMonth} and TotalBasicDAAmountFinancialYearAmount {TotalBasicDAAmountFinancialYearAmount} and TotalEligible80CCd2Amount {TotalEligible80CCd2Amount} and Total80CCD2DeductibleAmount {lTotal80CCD2DeductibleAmount}");

				DataRow NPSCCDRow = EmployeeTDSExemptionDataTable.Select("TDSExemptionId<>1 and ExemptionCategory='" + ExemptionCategory + "'").FirstOrDefault();
				// The in-memory exemption row is updated as well, so later steps in the same run
				// read the capped value rather than the declared one.
				NPSCCDRow["DeductibleAmount"] = lTotal80CCD2DeductibleAmount;

				queryTextBasicDAEarnedAmountTiilNow = "update Proll_EmployeeTDSExemption set DeductibleAmount=" + lTotal80CCD2DeductibleAmount + " where TDSExemptionId=" + NPSCCD2_EmployerContri["TDSExemptionId"].ToString() + " and EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
				SmartOfficePayroll_ExecuteNonQuery(queryTextBasicDAEarnedAmountTiilNow);
			}

			return lTotal80CCD2DeductibleAmount;
		}

		/// <summary>
		/// Computes the yearly tax liability from TotalTaxableIncome and derives this month's raw
		/// tax, surcharge, cess and total. It rewrites the slab and surcharge breakdown rows and
		/// updates this month's deduction row. The slab sum adds to the TDS field, which this
		/// method does not reset first.
		/// </summary>
		private void CalculateIncomeTax(String SalaryMonth, int EmployeeId)
		{
			String QueryText = "";
			// The local copy has the same value as the field and is used in the SQL text below.
			int FinancialYear = this.FinancialYear;
			writelog($"TotalannualwithAfterAllchapterITExemptionExceptHRA-{TotalTaxableIncome}");

			DataTable ITSlabDt = new DataTable();
			if (!IsNewTaxRegime)
			{
				// Slabs are chosen by the employee's gender and by an age range containing
				// dbl_EmployeeAge. If no slab matches, CopyToDataTable throws, because it rejects
				// an empty sequence.
				var collectionPayloadOldTaxStructure = Master_ITSlabOldRegimeDictionary[Gender]
					.Where(r => dbl_EmployeeAge >= r.Field<int>("MinAge") && dbl_EmployeeAge <= r.Field<int>("MaxAge"))
					.OrderBy(x => x.Field<decimal>("Amount_Minium"));

				ITSlabDt = collectionPayloadOldTaxStructure.CopyToDataTable();
			}
			else
			{
				var collectionPayloadNewTaxStructure = Master_ITSlabNewRegimeDictionary[Gender]
					.Where(r => dbl_EmployeeAge >= r.Field<int>("MinAge") && dbl_EmployeeAge <= r.Field<int>("MaxAge"))
					.OrderBy(x => x.Field<decimal>("Amount_Minium"));

				ITSlabDt = collectionPayloadNewTaxStructure.CopyToDataTable();
			}

			#region Add One Time Taxable Deduction To TotalTaxableIncome 

			//Add One Time Taxable Deduction in Total Taxable Income
			foreach (DataRow SalaryStructureRow in EmployeeSalaryStructureHeadsDataTable.Rows)
			{
				// IsOnetimeTax and IsFullyExempted are class fields, so after this loop they hold
				// the last structure row's values.
				int SalaryHeadId = Convert.ToInt16(SalaryStructureRow["SalaryHeadId"]);
				IsOnetimeTax = SalaryStructureRow["IsOnetimeTax"] != DBNull.Value && Convert.ToBoolean(SalaryStructureRow["IsOnetimeTax"]);
				IsFullyExempted = SalaryStructureRow["IsFullyExempted"] != DBNull.Value && Convert.ToBoolean(SalaryStructureRow["IsFullyExempted"]);

				// A one-time taxable head that is not fully exempt adds its whole financial-year
				// actual amount to the taxable income.
				if (IsOnetimeTax && IsFullyExempted == false)
				{

					QueryText = $@"select SUM(SalaryHeadAmount) from PRoll_EmployeeActualEarningSalaryHeads 
						 where SalaryHeadId={SalaryHeadId} and EmployeeId={EmployeeId} and SalaryMonthYear between #{FinancialYearBeginMonthCheck}# and #{FinancialYearEndMonthCheck}# ";
					decimal OneTimeTaxableTotalAmount = SmartOfficePayroll_ExecuteScalarDecimal(QueryText);
					TotalTaxableIncome = TotalTaxableIncome + OneTimeTaxableTotalAmount;

				}
			}
			#endregion

			// Rounds the taxable income to the nearest ten. Convert.ToInt64 rounds a decimal with
			// ties going to even, so 523456.7 becomes 52345.67, then 52346, then 523460.
			TotalTaxableIncome = (Convert.ToInt64((TotalTaxableIncome) / 10)) * 10;
			// The slabs are re-sorted by ascending percentage, and the loop below runs in that
			// order. OneTimeTaxableDeductionPer therefore ends as the highest rate the income
			// reaches.
			DataView ITSlabDataVeiw = new DataView(ITSlabDt, "", "DeductionPercentage", DataViewRowState.CurrentRows);
			DataTable ITSlabSortdDataTable = ITSlabDataVeiw.ToTable();
			if (TotalTaxableIncome > 0)
			{
				#region Slabwise calculation of TDS

				decimal ITSlabMinAmount = 0;
				decimal ITSlabMaxAmount = 0;
				decimal ITSlabPercentage = 0;
				int ITSlabId = 0;
				decimal ITSlabAmountOnTaxCalculated = 0;
				decimal ITSlabTotalTDSCalculated = 0;
				decimal ITSlabAmountDifference = 0;
				decimal OneTimeTaxableDeductionPer = 0;

				// A null or blank PAN marks the PAN as unavailable. A non-blank PAN leaves
				// IsPanAvailable as it was before this call.
				if (PANNo == null)
				{
					IsPanAvailable = false;
				}
				else if (PANNo.Trim() == "")
				{
					IsPanAvailable = false;
				}

				// When PAN checking is switched off, the PAN counts as available, so the
				// 10%-to-20% uplift below never applies.
				if (CheckPANForITCalculation == false)
					IsPanAvailable = true;

				// Existing slab rows for the year are deleted first, so that rerunning the month
				// does not duplicate the breakdown inserted in the loop.
				QueryText = "Delete from Proll_EmployeeTDSCalculation where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear;
				SmartOfficePayroll_ExecuteNonQuery(QueryText);

				// Surcharge breakdown rows are deleted only when the master dictionary has an
				// entry for this employee.
				if (Master_EmployeeTDSCalculationSurchargeDictionary.TryGetValue(EmployeeId, out DataRow[] TDSCalculationSurchargeRows))
					SmartOfficePayroll_ExecuteNonQuery("Delete from Proll_EmployeeTDSCalculationSurcharge where EmployeeId=" + EmployeeId + " and FinancialYear=" + FinancialYear);

				foreach (DataRow ITSlabRow in ITSlabSortdDataTable.Rows)
				{
					ITSlabId = Convert.ToInt16(ITSlabRow["ITSlabId"]);
					ITSlabMinAmount = Convert.ToDecimal(ITSlabRow["Amount_Minium"]);
					ITSlabMaxAmount = Convert.ToDecimal(ITSlabRow["Amount_Maxium"]);
					ITSlabPercentage = Convert.ToDecimal(ITSlabRow["DeductionPercentage"]);

					ITSlabAmountOnTaxCalculated = 0;
					ITSlabTotalTDSCalculated = 0;
					String ITSlabRemarks = ITSlabRow["SlabRemarks"] == DBNull.Value ? "" : Convert.ToString(ITSlabRow["SlabRemarks"]);
					// Only slabs whose minimum lies below the income are taxed and recorded. A
					// slab the income fully covers is taxed on its whole width, and the slab where
					// the income ends is taxed on the part up to the income. Example with 800000
					// and slabs 0–250000 at 0%, 250001–500000 at 5%, 500001–1000000 at 20%: 0,
					// plus 250000 at 5% giving 12500, plus 300000 at 20% giving 60000, for 72500.
					if (TotalTaxableIncome > ITSlabMinAmount)
					{
						if (TotalTaxableIncome >= ITSlabMaxAmount)
						{
							// Without an available PAN, a 10% slab is taxed at 20%. The changed
							// rate is also the one written to the breakdown row.
							if (ITSlabPercentage == 10)
							{
								if (!IsPanAvailable)
									ITSlabPercentage = 20;
							}

							OneTimeTaxableDeductionPer = ITSlabPercentage;

							// Non-zero minimums are inclusive starting points, such as 250001, so
							// one is added back to get the full slab width, for example 250000.
							if (ITSlabMinAmount == 0)
								ITSlabAmountOnTaxCalculated = ITSlabMaxAmount - ITSlabMinAmount;
							else
								ITSlabAmountOnTaxCalculated = ITSlabMaxAmount - ITSlabMinAmount + 1;

							ITSlabTotalTDSCalculated = (ITSlabAmountOnTaxCalculated * ITSlabPercentage) / 100;

							writelog($"Slab Amount_Minium {ITSlabMinAmount} and Amount_Maxium {ITSlabMaxAmount} and DeductionPercentage {ITSlabPercentage} and AmountOnTaxCalculated {ITSlabAmountOnTaxCalculated} and TotalTDSCalculated {ITSlabTotalTDSCalculated}");

							TDS = TDS + ITSlabTotalTDSCalculated;

						}
						else if (TotalTaxableIncome > ITSlabMinAmount && TotalTaxableIncome < ITSlabMaxAmount)
						{
							if (ITSlabPercentage == 10)
							{
								if (!IsPanAvailable)
									ITSlabPercentage = 20;
							}

							OneTimeTaxableDeductionPer = ITSlabPercentage;

							decimal Amount = 0;

							if (ITSlabMinAmount == 0)
								Amount = TotalTaxableIncome - ITSlabMinAmount;
							else
								Amount = TotalTaxableIncome - ITSlabMinAmount + 1;

							ITSlabAmountOnTaxCalculated = Amount;
							ITSlabTotalTDSCalculated = (ITSlabAmountOnTaxCalculated * ITSlabPercentage) / 100;

							writelog($"Slab Amount_Minium {ITSlabMinAmount} and Amount_Maxium {ITSlabMaxAmount} and DeductionPercentage {ITSlabPercentage} and AmountOnTaxCalculated {ITSlabAmountOnTaxCalculated} and TotalTDSCalculated {ITSlabTotalTDSCalculated}");

							TDS = TDS + ITSlabTotalTDSCalculated;

						}
						QueryText = $"Insert into Proll_EmployeeTDSCalculation(EmployeeId, FinancialYear, Amount_Minium,Amount_Maxium,DeductionPercentage,AmountOnTaxCalculated,TotalTDSCalculated,SlabRemarks) values({EmployeeId},{FinancialYear},{ITSlabMinAmount},{ITSlabMaxAmount},{ITSlabPercentage},{ITSlabAmountOnTaxCalculated},{ITSlabTotalTDSCalculated},'{ITSlabRemarks.Replace("'", "''")}')";
						SmartOfficePayroll_ExecuteNonQuery(QueryText);
					}
				}

				// The slab total is rounded to whole units. CalculatedRawTax keeps this pre-rebate
				// figure for the new-regime relief check below.
				TDS = Convert.ToInt64(TDS);
				CalculatedRawTax = TDS;
				writelog($"TotalTaxableIncome-{TotalTaxableIncome} and TDS-{TDS} and OneTimeTaxableDeductionPer-{OneTimeTaxableDeductionPer} and OneTimeTaxableAmountCurrentMonth-{OneTimeTaxableAmountCurrentMonth}");
				#endregion

				#region Rebate Calculation
				DataRow RebateRow;

				// Rebate limits and the cess percentage come from the first row of the regime's
				// rebate table.
				if (IsNewTaxRegime)
					RebateRow = objPRoll_TaxRebateNewRegime.Rows[0];
				else
					RebateRow = objPRoll_TaxRebate.Rows[0];

				RebateAmount = Convert.ToDecimal(RebateRow["RebateAmount"]);
				RebateMinTaxableAmount = Convert.ToDecimal(RebateRow["RebateMinTaxableAmount"]);
				RebateMaxTaxableAmount = Convert.ToDecimal(RebateRow["RebateMaxTaxableAmount"]);
				EducationCessPercentage = Convert.ToDecimal(RebateRow["EducationCessPercentage"]);

				//Calculate the one time taxable deduction and its cess
				long OneTimeTaxableAmountCurrentMonth_fTaxonHalfYearlyCTC = Convert.ToInt64(OneTimeTaxableAmountCurrentMonth * OneTimeTaxableDeductionPer / 100);
				decimal OneTimeTaxableCessAmountCurrentMonth_fTaxonHalfYearlyCTC = Convert.ToInt64(Convert.ToDecimal(OneTimeTaxableAmountCurrentMonth_fTaxonHalfYearlyCTC) * EducationCessPercentage / 100);

				//Logic to add one time taxable amount in the TotalTaxable for half yearly CTC
				{
					decimal ReBateTaxAmount = TotalTaxableIncome;

					// At or below the rebate ceiling, no separate one-time tax is charged.
					if (ReBateTaxAmount <= RebateMaxTaxableAmount)
					{
						OneTimeTaxableCessAmountCurrentMonth_fTaxonHalfYearlyCTC = 0;
						OneTimeTaxableAmountCurrentMonth_fTaxonHalfYearlyCTC = 0;
					}
				}

				decimal AmountWithoutIncomeTax = TotalTaxableIncome - RebateMaxTaxableAmount;

				// The rebate can never exceed the tax. Example: rebate 12500 and tax 11500 gives a
				// rebate of 11500, and within the income band the tax drops to 0.
				if (TDS <= RebateAmount)
					RebateAmount = TDS;

				//If income is less than 500000/700000 then donot give 4% cess and exemption amount is adusted from income tax
				if (TotalTaxableIncome >= RebateMinTaxableAmount && TotalTaxableIncome <= RebateMaxTaxableAmount && IsPanAvailable == true)
					TDS = TDS - RebateAmount;
				else if (IsNewTaxRegime && AmountWithoutIncomeTax > 0 && CalculatedRawTax > AmountWithoutIncomeTax)//IsNewTaxRegime when true
				{
					RebateAmount = CalculatedRawTax - AmountWithoutIncomeTax;
					TDS = CalculatedRawTax - RebateAmount;
				}
				else
					RebateAmount = 0;

				writelog($"TDSAfterRebate-{TDS}");
				#endregion

				//Calculate RawTax, Cess
				TaxToBePaidRawTax = TDS - PreviousEmploymentRawTax;

				decimal TotalRawTaxAmount = 0;
				TotalSurchargeDeductedAsOf = 0;
				decimal TotalSurhargeAmount = 0;

				TotalRawTaxAmount = TDS;
				decimal TotalTaxableIncomeLocal = TotalTaxableIncome;

				IsSurChargeApplicable = false;

				//Calculate the surcharge
				if (TDS > 0)
				{
					// The latest-effective surcharge band containing the income is used. The new
					// regime's table replaces the old one's result when that regime applies.
					DataRow SurchargeRow = SurchargeRateDataTable.Select($"{TotalTaxableIncomeLocal} >= MinAmount AND {TotalTaxableIncomeLocal} <= MaxAmount", "EffectiveFrom DESC").FirstOrDefault();

					if (IsNewTaxRegime)
						SurchargeRow = SurchargeRateNewRegimeDataTable.Select($"{TotalTaxableIncomeLocal} >= MinAmount AND {TotalTaxableIncomeLocal} <= MaxAmount", "EffectiveFrom DESC").FirstOrDefault();

					if (SurchargeRow != null)
					{
						decimal dclSurchargeRate = Convert.ToDecimal(SurchargeRow["SurchargeRate"]);
						decimal dclSurchargeMinAmount = Convert.ToDecimal(SurchargeRow["MinAmount"]);
						String SurchargeSlabRemarks = SurchargeRow["SlabRemarks"] == DBNull.Value ? "" : Convert.ToString(SurchargeRow["SlabRemarks"]);
						decimal TaxPayabletillPreviousSlabAmount = SurchargeRow["MinAmountTaxPayable"] == DBNull.Value ? 0 : Convert.ToDecimal(SurchargeRow["MinAmountTaxPayable"]);

						if (dclSurchargeRate > 0)
						{
							IsSurChargeApplicable = true;

							// Marginal relief limits the extra tax over the band's minimum to no
							// more than the extra income. Example: income 5010000, band minimum
							// 5000000, raw tax 1300000 at 10% gives a surcharge of 130000. With a
							// tax of 1312500 payable at the minimum, relief is 117500 − 10000 =
							// 107500, so the surcharge becomes 22500.
							TotalSurhargeAmount = TotalRawTaxAmount * dclSurchargeRate / 100;

							//LOGIC = Marginal Relief Implementation
							decimal TotalTaxPayableCurrentExcludingCess = TotalRawTaxAmount + TotalSurhargeAmount;
							decimal IncomeDifference = TotalTaxableIncomeLocal - dclSurchargeMinAmount;
							decimal TaxDifference = TotalTaxPayableCurrentExcludingCess - TaxPayabletillPreviousSlabAmount;
							decimal MarginalRelief = TaxDifference - IncomeDifference;

							writelog($"TotalTaxPayableCurrentExcludingCess - {TotalTaxPayableCurrentExcludingCess} and Previous Slab Max Amount TaxPayable - {TaxPayabletillPreviousSlabAmount} and TaxDifference - {TaxDifference} and TotalTaxableIncome - {TotalTaxableIncomeLocal} and MinSlab - {dclSurchargeMinAmount} and IncomeDifference - {IncomeDifference} and MarginalRelif - {MarginalRelief}");

							if (MarginalRelief > 0)
							{
								if (TotalSurhargeAmount > MarginalRelief)
								{
									TotalSurhargeAmount = TotalSurhargeAmount - MarginalRelief;
								}
							}

							writelog($"TotalSurhargeAmount -{TotalSurhargeAmount} ");
							TaxToBePaidSurcharge = TotalSurhargeAmount;

							QueryText = $"Insert into Proll_EmployeeTDSCalculationSurcharge(EmployeeId, FinancialYear, Amount_Minium,Amount_Maxium,SurchargeRate,TotalRawTaxAmount,TotalSurhargeAmount,SlabRemarks) values({EmployeeId},{FinancialYear},{SurchargeRow["MinAmount"].ToString()},{SurchargeRow["MaxAmount"].ToString()},{SurchargeRow["SurchargeRate"].ToString()},{TotalRawTaxAmount},{TotalSurhargeAmount},'{SurchargeSlabRemarks.Replace("'", "''")}')";
							SmartOfficePayroll_ExecuteNonQuery(QueryText);
						}
					}

					// Cess is charged on tax plus surcharge and rounded. TDS then holds the full
					// yearly liability.
					decimal TotalTaxToCalculateEducationCess = TDS + TotalSurhargeAmount;
					EducationCessAmount = Convert.ToInt64(TotalTaxToCalculateEducationCess * EducationCessPercentage / 100);

					TDS = TDS + EducationCessAmount + TotalSurhargeAmount;
				}

				writelog($"TDSAfterEducationCess-{TDS}");

				// With an override, the override amounts stand in for this month's RawTax,
				// EducationCess and SurCharge in the already-deducted total below. Otherwise those
				// fields keep their earlier values.
				if (IsOverrideTDS == true)
				{
					RawTax = OverrideCurentMonthRawTax;
					EducationCess = OverrideCurentMonthEducationCess;
					SurCharge = OverrideCurrentMonthSurcharge;
				}

				#region Get TDS Calculations for whole Year Taking Past Months
				{
					// Totals all deductions in this financial year before the current salary
					// month. ISNULL turns "no earlier months" into zeros.
					QueryText = $@"SELECT ISNULL(SUM(TotalTaxDeducted),0) AS TotalTaxDeductedAsof, 
						  ISNULL(SUM(CurentMonthRawTax),0) AS TotalRawTaxDeductedAsof, 
						  ISNULL(SUM(CurentMonthEducationCess),0) AS TotalEducationCessDeductedAsof, 
						  ISNULL(SUM(CurrentMonthSurcharge),0) AS TotalSurchargeDeductedAsOf 
						  FROM PRoll_ActualEmployeePF_ESI_PT_Deductions 
						  WHERE SalaryMonthYear >= #{FinancialYearBeginMonthCheck}# 
						  AND SalaryMonthYear < #{SalaryMonth}# 
						  AND EmployeeId = {EmployeeId}";

					DataTable TDSDt = SmartOfficePayroll_ReturnDataTable(QueryText);

					if (TDSDt.Rows.Count > 0)
					{
						DataRow TDSDR = TDSDt.Rows[0];

						TotalTaxDeductedAsof = CommonFunction.GetDecimal(TDSDR, "TotalTaxDeductedAsof", 0);
						TotalRawTaxDeductedAsof = CommonFunction.GetDecimal(TDSDR, "TotalRawTaxDeductedAsof", 0);
						TotalEducationCessDeductedAsof = CommonFunction.GetDecimal(TDSDR, "TotalEducationCessDeductedAsof", 0);
						TotalSurchargeDeductedAsOf = CommonFunction.GetDecimal(TDSDR, "TotalSurchargeDeductedAsOf", 0);
					}

					// Negative past totals for tax, raw tax and cess are treated as zero.
					if (TotalTaxDeductedAsof < 0) TotalTaxDeductedAsof = 0;
					if (TotalRawTaxDeductedAsof < 0) TotalRawTaxDeductedAsof = 0;
					if (TotalEducationCessDeductedAsof < 0) TotalEducationCessDeductedAsof = 0;
				}
				#endregion

				// The deducted total is kept before this month's figures and previous-employment
				// tax are added to it.
				TotalTaxDeductedAsofITComputation = TotalTaxDeductedAsof;
				TotalTaxDeductedAsof = TotalTaxDeductedAsof + RawTax + EducationCess + SurCharge + (PreviousEmploymentRawTax + PreviousEmploymentEducationCess);
				writelog($"TotalTaxDeductedAsof-{TotalTaxDeductedAsof}");
				// Each remaining amount is the yearly figure minus what has already been deducted,
				// including previous employment, floored at zero.
				TaxToBeDeducted = TDS - TotalTaxDeductedAsof;
				RawTaxToBeDeducted = TotalRawTaxAmount - (TotalRawTaxDeductedAsof + PreviousEmploymentRawTax);
				EducationCessTaxToBeDeducted = EducationCessAmount - (TotalEducationCessDeductedAsof + PreviousEmploymentEducationCess);
				SurChargeToBeDeducted = TotalSurhargeAmount - (TotalSurchargeDeductedAsOf + PreviousEmploymentSurCharge);

				if (TaxToBeDeducted < 0) TaxToBeDeducted = 0;
				if (RawTaxToBeDeducted < 0) RawTaxToBeDeducted = 0;
				if (EducationCessTaxToBeDeducted < 0) EducationCessTaxToBeDeducted = 0;
				if (SurChargeToBeDeducted < 0) SurChargeToBeDeducted = 0;

				// When no raw tax remains, no cess or surcharge is deducted either.
				if (RawTaxToBeDeducted == 0)
				{
					EducationCessTaxToBeDeducted = 0;
					SurChargeToBeDeducted = 0;
				}

				// The one-time tax is removed from the amount to spread, because it is added back
				// in full to this month below.
				if (OneTimeTaxableAmountCurrentMonth_fTaxonHalfYearlyCTC > 0)
					RawTaxToBeDeducted = RawTaxToBeDeducted - OneTimeTaxableAmountCurrentMonth_fTaxonHalfYearlyCTC;

				decimal OneTimeCessTaxAmountCurrentMonth = SmartOfficePayroll_ExecuteScalarDecimal($"select sum(PTAmount) from PRoll_ActualEmployeePF_ESI_PT_Deductions where SalaryMonthYear>= #{FinancialYearBeginMonthCheck}# and SalaryMonthYear<=#{SalaryMonth}# and EmployeeId={EmployeeId}");

				int MonthsRemaining_Calculated = 0;

				// After resignation and final-settlement hold, the months count up to the
				// relieving date. Otherwise they count up to the end of March of the next calendar
				// year.
				if (ResignationSubmittedOn <= SalaryMonthDateTime && FinalSettlementSalaryHoldFrom <= SalaryMonthDateTime)
					MonthsRemaining_Calculated = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonthDateTime, DOR);
				else if (DOR.Year == SalaryMonthDateTime.Year && DOR.Month == SalaryMonthDateTime.Month && Status == "Resigned")
					RemainingMonth = 0;
				else
					MonthsRemaining_Calculated = CommonFunction.DateDiff_int(DateInterval.Month, SalaryMonth, (FinancialYear + 1) + "-03-30");

				// A zero count becomes 1, so that the divisions below always take the full
				// remainder this month.
				if (MonthsRemaining_Calculated == 0)
					MonthsRemaining_Calculated = 1;

				writelog($"TaxToBeDeducted-{TaxToBeDeducted} and MonthsRemaining-{MonthsRemaining_Calculated} and CurrentMonthRawTax-{RawTaxToBeDeducted / MonthsRemaining_Calculated} and OneTimeTaxAmountCurrentMonth-{OneTimeTaxableAmountCurrentMonth_fTaxonHalfYearlyCTC}");
				decimal CurrentMonthRawTaxFirstHalf = 0;
				decimal CurrentMonthRawTaxWithoutCess = 0;

				if (IsCalculateTax)
				{
					// The remaining raw tax and surcharge are spread evenly over the remaining
					// months, and cess is charged on this month's share. Example: 60000 over 6
					// months is 10000 raw tax, and 4% cess adds 400, for 10400.
					CurrentMonthRawTax = RawTaxToBeDeducted / MonthsRemaining_Calculated;

					CurrentMonthRawTax = CurrentMonthRawTax + OneTimeTaxableAmountCurrentMonth_fTaxonHalfYearlyCTC;
					CurrentMonthRawTaxFirstHalf = CurrentMonthRawTax;

					CurrentMonthSurcharge = (SurChargeToBeDeducted / MonthsRemaining_Calculated);
					CurrentMonthEducationCess = Convert.ToInt64((CurrentMonthRawTax + CurrentMonthSurcharge) * EducationCessPercentage / 100);

					// The cess before any set-off is kept so that the set-off below can record how
					// much came off the cess.
					CurrentMonthRawTaxWithoutCess = CurrentMonthEducationCess;

					CurrentMonthTax = Convert.ToInt64(CurrentMonthRawTax) + Convert.ToInt64(CurrentMonthEducationCess) + Convert.ToInt64(CurrentMonthSurcharge);
				}

				// Surcharge deducted in earlier months no longer applies, so it is recovered from
				// this month's tax. Example: a tax of 10400 less 2080 leaves 8320, which splits
				// into 8000 raw tax and 320 cess. That records 2000 set off against raw tax and 80
				// against cess.
				if (IsSurChargeApplicable == false && TotalSurchargeDeductedAsOf > 0)
				{
					writelog($"Surcharge has been set off against the RawTax. Set Off Surcharge Amount - {TotalSurchargeDeductedAsOf} against the RawTax - {RawTaxToBeDeducted}");

					//Surcharge has been adjusted as precaution and suppose the income tax goes down for the achieved investment slabs. Then nullify the surcharge amount from the deducted or current month TDS amount
					if (CurrentMonthTax > TotalSurchargeDeductedAsOf)
					{
						CurrentMonthTax = CurrentMonthTax - TotalSurchargeDeductedAsOf;
						SetOffSurchargeAmountAgainstTotalTax = TotalSurchargeDeductedAsOf;
						TotalSurchargeDeductedAsOf = 0;

						CurrentMonthRawTax = Convert.ToInt64(CurrentMonthTax / 1.04m);
						CurrentMonthEducationCess = CurrentMonthTax - CurrentMonthRawTax;

						SetOffSurchargeAmountAgainstRawTax = CurrentMonthRawTaxFirstHalf - CurrentMonthRawTax;
						SetOffSurchargeAmountAgainstEducationCess = CurrentMonthRawTaxWithoutCess - CurrentMonthEducationCess;
					}
					else
					{
						// If this month's tax is smaller than the surcharge, all of it is
						// absorbed, this month's amounts become zero, and the rest of the
						// surcharge is carried forward.
						TotalSurchargeDeductedAsOf = TotalSurchargeDeductedAsOf - CurrentMonthTax;
						SetOffSurchargeAmountAgainstTotalTax = CurrentMonthTax;
						CurrentMonthTax = CurrentMonthRawTax = CurrentMonthEducationCess = CurrentMonthSurcharge = 0;
					}
				}
			}

			// Override amounts replace this month's figures last, even when the taxable income is
			// zero or less.
			if (IsOverrideTDS == true)
			{
				CurrentMonthRawTax = OverrideCurentMonthRawTax;
				CurrentMonthEducationCess = OverrideCurentMonthEducationCess;
				CurrentMonthSurcharge = OverrideCurrentMonthSurcharge;
				CurrentMonthTax = Convert.ToInt64(CurrentMonthRawTax) + Convert.ToInt64(CurrentMonthEducationCess) + Convert.ToInt64(CurrentMonthSurcharge);

				writelog($"TDS is overridden with OverrideCurentMonthRawTax->{OverrideCurentMonthRawTax} and OverrideCurentMonthEducationCess->{OverrideCurentMonthEducationCess} and OverrideTotalTaxDeducted->{OverrideTotalTaxDeducted}");
			}

			writelog($"CurrentMonthTax-{CurrentMonthTax}");
			// The description text built during the run is updated if a computation row exists for
			// the employee, and inserted if not. Single quotes are removed before the text is
			// embedded in the SQL.
			if (Master_EmployeeITComputationDict.TryGetValue(EmployeeId, out DataRow dr))
			{
				QueryText = $"UPDATE PRoll_EmployeeITComputation SET " +
					$"Description = '{ITCalculationStringBuilder.ToString().Replace("'", "")}' " +
					$"WHERE EmployeeId = {EmployeeId} AND PayrollMonth = #{SalaryMonth}#";
				SmartOfficePayroll_ExecuteNonQuery(QueryText);
			}
			else
			{
				QueryText = "insert into PRoll_EmployeeITComputation(EmployeeId,PayrollMonth,Description) select " + EmployeeId + ",'" + SalaryMonth + "'," + "'" + ITCalculationStringBuilder.ToString().Replace("'", "") + "'";
				SmartOfficePayroll_ExecuteNonQuery(QueryText);
			}

			// This month's deduction row gets the final figures only when tax calculation is
			// enabled.
			if (IsCalculateTax)
			{
				StringBuilder ReverseQuerybuilder = new StringBuilder();
				ReverseQuerybuilder.Append("update PRoll_ActualEmployeePF_ESI_PT_Deductions set ")
					.Append("TotalTaxDeducted=").Append(CurrentMonthTax).Append(",")
					.Append("TaxableAmount=").Append(Convert.ToInt64(TotalTaxableIncome)).Append(",")
					.Append("RebateAmount=").Append(Convert.ToInt64(RebateAmount)).Append(",")
					.Append("EducationCessAmount=").Append(Convert.ToInt64(EducationCessAmount)).Append(",")
					.Append("OneTimeTaxableAmount=").Append(Convert.ToInt64(OneTimeTaxableAmountCurrentMonth)).Append(",")
					.Append("OneTimeTax=").Append(Convert.ToInt64(OneTimeTax)).Append(",")
					.Append("CurentMonthRawTax=").Append(Convert.ToInt64(CurrentMonthRawTax)).Append(",")
					.Append("CurentMonthEducationCess=").Append(Convert.ToInt64(CurrentMonthEducationCess)).Append(",")
					.Append("CurrentMonthSurcharge=").Append(Convert.ToInt64(CurrentMonthSurcharge)).Append(",")
					.Append("IsOverrideTDS=").Append(Convert.ToInt64(IsOverrideTDS))
					.Append(" where EmployeeId=").Append(EmployeeId).Append(" and SalaryMonthYear=#").Append(SalaryMonth).Append("#");
				QueryText = ReverseQuerybuilder.ToString();
				SmartOfficePayroll_ExecuteNonQuery(QueryText);
			}

			// When more has been deducted than the yearly liability, the excess is recorded as
			// refundable, with a negative liability counted as zero.
			if (TotalTaxDeductedAsof > TDS)
			{
				if (TDS < 0) TDS = 0;
				TotalTaxRefundableAmount = TotalTaxDeductedAsof - TDS;
			}

		}
	}
}
