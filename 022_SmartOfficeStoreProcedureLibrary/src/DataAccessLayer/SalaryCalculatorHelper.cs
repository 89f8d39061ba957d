using System;
using System.Collections.Generic;
using System.Data;
using NCalc;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    /// <summary>
    /// Text substitution and evaluation for the pay-day and salary-calendar formulas of the
    /// payroll process.
    /// </summary>
    internal static class SalaryCalculatorHelper
    {
        /// <summary>
        /// Replaces every placeholder key found in the formula with its value's text. A key whose
        /// value was never filled in (null) is written as 0.
        /// </summary>
        public static string ReplacePlaceholders(string Formula, Dictionary<string, object> PlaceHolders)
        {
            if (string.IsNullOrEmpty(Formula))
                return Formula;
            foreach (KeyValuePair<string, object> PlaceHolder in PlaceHolders)
            {
                if (Formula.Contains(PlaceHolder.Key))
                    Formula = Formula.Replace(PlaceHolder.Key, PlaceHolder.Value == null ? "0" : PlaceHolder.Value.ToString());
            }
            return Formula;
        }

        /// <summary>
        /// Replaces Component{Salary Head Name} tokens with the employee's theoretical fixed
        /// amount of that head for the month. A head the employee has no amount for counts as 0.
        /// </summary>
        public static string ReplaceComponents(string Formula, int EmployeeId, Dictionary<int, DataRow[]> EmployeeTheoriticalFixedEarningSalaryRateDetails, Dictionary<int, DataRow> SalaryHeads)
        {
            if (string.IsNullOrEmpty(Formula) || !Formula.Contains("Component{"))
                return Formula;

            if (EmployeeTheoriticalFixedEarningSalaryRateDetails.TryGetValue(EmployeeId, out DataRow[] Rows))
            {
                foreach (DataRow Row in Rows)
                {
                    if (SalaryHeads.TryGetValue(Convert.ToInt32(Row["SalaryHeadId"]), out DataRow SalaryHead))
                    {
                        string ColumnName = "Component{" + SalaryHead["SalaryHeadName"].ToString() + "}";
                        decimal SalaryHeadAmt = Row["SalaryHeadAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(Row["SalaryHeadAmount"]);
                        Formula = Formula.Replace(ColumnName, SalaryHeadAmt.ToString());
                    }
                }
            }

            if (Formula.Contains("Component{"))
            {
                foreach (DataRow SalaryHead in SalaryHeads.Values)
                    Formula = Formula.Replace("Component{" + SalaryHead["SalaryHeadName"].ToString() + "}", "0");
            }
            return Formula;
        }

        /// <summary>
        /// Evaluates the substituted formula with NCalc. A syntax error or an unknown identifier
        /// throws, as the formula cannot give a day count.
        /// </summary>
        public static decimal EvaluateExpression(string Formula)
        {
            Expression expression = new Expression(Formula);
            object objresult = expression.Evaluate();
            return Convert.ToDecimal(objresult);
        }
    }
}
