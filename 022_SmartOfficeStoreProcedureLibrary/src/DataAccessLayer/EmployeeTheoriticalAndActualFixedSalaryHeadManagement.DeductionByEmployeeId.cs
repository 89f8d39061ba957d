/*
 * Looks up one employee's theoretical amount for a salary head and month, reading the fixed
 * deduction rates table first and the fixed earning rate details table second.
 */
using System;
using System.Linq;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
	public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
	{

		public decimal GetEmployeeTheoriticalDeductionByEmployeeId(int EmployeeId, DateTime SalaryMonthYear, int SalaryHeadId)
		{
			decimal result = 0;
			//First Search On Employee Deduction..
			string sqlCommandText = "";
			// Matches the exact month date, written as yyyy-MM-dd between # marks; top 1 keeps a
			// single row.
			sqlCommandText = "select top 1 SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedDeductionRates where EmployeeId="+ EmployeeId.ToString()+ " and SalaryHeadId="+ SalaryHeadId.ToString() + " and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
			result = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommandText, "");
			// Any zero result, including a stored zero deduction, sends the lookup on to the
			// earning table.
			if (result == 0)
			{
				sqlCommandText = "select top 1 SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId.ToString() + " and SalaryHeadId=" + SalaryHeadId.ToString() +" and SalaryMonthYear=#" + SalaryMonthYear.ToString("yyyy-MM-dd") + "#";
				result = SmartOfficePayroll_ExecuteScalarDecimal(sqlCommandText, "");
			}
			 
			return result;
		}
	}
}
