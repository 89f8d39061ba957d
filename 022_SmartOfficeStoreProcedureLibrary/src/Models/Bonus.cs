/*
 * Defines one bonus run. It holds the formula it uses, the from and to dates of the calculation,
 * the month it is paid in, and the rules on minimum working days, the cap, PT and tax.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Bonus
    {        
        public int BonusId { get; set; }
        public int FormulaId { get; set; }
        public string BonusName { get; set; }
        public DateTime CalculateFromDate { get; set; }
        public DateTime CalculateToDate { get; set; }
        public DateTime PayMonthYear { get; set; }
        public bool IsConsiderMinWorkEmployee { get; set; }
        public bool IsPTApplicableOnBonus { get; set; }
        public bool IsTaxable { get; set; }
        /// <summary>
        /// MinWorkingDay and MaxBonus are floats, unlike the decimal amounts used for money
        /// elsewhere in these models.
        /// </summary>
        public float MinWorkingDay { get; set; }
        public float MaxBonus { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The salary heads that feed the bonus are held as one string of ids.
        /// </summary>
        public string SalaryHeadIds { get; set; }
    }
}
