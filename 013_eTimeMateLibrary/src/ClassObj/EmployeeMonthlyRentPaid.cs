/*
 * Keeps one employee's rent for one financial year as twelve monthly groups, each with a declared
 * amount, an actual amount and a metro flag, plus yearly declared and actual totals. The month
 * groups are declared starting at April and ending at March, so their order follows the financial
 * year rather than the calendar year.
 */
using System.ComponentModel.DataAnnotations;

namespace eTimeMate_Library.ClassObj
{
    public class EmployeeMonthlyRentPaid
    {
        public int EmployeeId { get; set; }
        public int FinancialYear { get; set; }

        /// <summary>
        /// All amounts here are double, while the other classes use decimal. C# needs an explicit
        /// cast in both directions, for example (double)someDecimal, and double sums may carry
        /// small binary rounding errors.
        /// </summary>
        public double AprMonthRentPaidDeclaredAmount { get; set; }
        public double AprMonthRentPaidActualAmount { get; set; }
        /// <summary>
        /// Each month has its own metro flag, so one year can mix metro and non-metro months.
        /// </summary>
        public bool AprMonthIsMetro { get; set; }

        public double MayMonthRentPaidDeclaredAmount { get; set; }
        public double MayMonthRentPaidActualAmount { get; set; }
        public bool MayMonthIsMetro { get; set; }

        public double JunMonthRentPaidDeclaredAmount { get; set; }
        public double JunMonthRentPaidActualAmount { get; set; }
        public bool JunMonthIsMetro { get; set; }

        public double JulMonthRentPaidDeclaredAmount { get; set; }
        public double JulMonthRentPaidActualAmount { get; set; }
        public bool JulMonthIsMetro { get; set; }

        public double AugMonthRentPaidDeclaredAmount { get; set; }
        public double AugMonthRentPaidActualAmount { get; set; }
        public bool AugMonthIsMetro { get; set; }

        public double SepMonthRentPaidDeclaredAmount { get; set; }
        public double SepMonthRentPaidActualAmount { get; set; }
        public bool SepMonthIsMetro { get; set; }

        public double OctMonthRentPaidDeclaredAmount { get; set; }
        public double OctMonthRentPaidActualAmount { get; set; }
        public bool OctMonthIsMetro { get; set; }

        public double NovMonthRentPaidDeclaredAmount { get; set; }
        public double NovMonthRentPaidActualAmount { get; set; }
        public bool NovMonthIsMetro { get; set; }

        public double DecMonthRentPaidDeclaredAmount { get; set; }
        public double DecMonthRentPaidActualAmount { get; set; }
        public bool DecMonthIsMetro { get; set; }

        public double JanMonthRentPaidDeclaredAmount { get; set; }
        public double JanMonthRentPaidActualAmount { get; set; }
        public bool JanMonthIsMetro { get; set; }

        public double FebMonthRentPaidDeclaredAmount { get; set; }
        public double FebMonthRentPaidActualAmount { get; set; }
        public bool FebMonthIsMetro { get; set; }

        public double MarMonthRentPaidDeclaredAmount { get; set; }
        public double MarMonthRentPaidActualAmount { get; set; }
        public bool MarMonthIsMetro { get; set; }

        /// <summary>
        /// The yearly totals are separate stored values. Nothing in this class sums the twelve
        /// monthly amounts, so these totals do not change when a month changes.
        /// </summary>
        public double YearlyRentPaidDeclaredAmount { get; set; }
        public double YearlyRentPaidActualAmount { get; set; }

    }
}
