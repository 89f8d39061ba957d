/*
 * Holds an employee's rent figures for one financial year, month by month from April through
 * March, followed by a pair of yearly totals. Each month repeats the same five members: a declared
 * amount, an actual amount, a metro flag, and the landlord's name and PAN number. Amounts are
 * double rather than decimal, so sums can carry binary rounding error. The yearly totals are
 * separate properties that the class never adds up from the months.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeMonthlyRentPaid
    {
        public int EmployeeId { get; set; }
        public int FinancialYear { get; set; }
        /// <summary>
        /// April is the first month held here. Declared and actual amounts are kept apart, and
        /// either one stays at zero when unset.
        /// </summary>
        public double AprMonthRentPaidDeclaredAmount { get; set; }
        public double AprMonthRentPaidActualAmount { get; set; }
        /// <summary>
        /// The metro flag is stored per month, so different months can hold different values.
        /// </summary>
        public bool AprMonthIsMetro { get; set; }
        public string AprMonthRentPaidLanlordName { get; set; }
        /// <summary>
        /// The landlord name and PAN are plain strings for each month and stay null unless set.
        /// </summary>
        public string AprMonthRentPaidLanlordPANNumber { get; set; }

        public double MayMonthRentPaidDeclaredAmount { get; set; }
        public double MayMonthRentPaidActualAmount { get; set; }
        public bool MayMonthIsMetro { get; set; }
        public string MayMonthRentPaidLanlordName { get; set; }
        public string MayMonthRentPaidLanlordPANNumber { get; set; }

        public double JunMonthRentPaidDeclaredAmount { get; set; }
        public double JunMonthRentPaidActualAmount { get; set; }
        public bool JunMonthIsMetro { get; set; }
        public string JunMonthRentPaidLanlordName { get; set; }
        public string JunMonthRentPaidLanlordPANNumber { get; set; }

        public double JulMonthRentPaidDeclaredAmount { get; set; }
        public double JulMonthRentPaidActualAmount { get; set; }
        public bool JulMonthIsMetro { get; set; }
        public string JulMonthRentPaidLanlordName { get; set; }
        public string JulMonthRentPaidLanlordPANNumber { get; set; }

        public double AugMonthRentPaidDeclaredAmount { get; set; }
        public double AugMonthRentPaidActualAmount { get; set; }
        public bool AugMonthIsMetro { get; set; }
        public string AugMonthRentPaidLanlordName { get; set; }
        public string AugMonthRentPaidLanlordPANNumber { get; set; }

        public double SepMonthRentPaidDeclaredAmount { get; set; }
        public double SepMonthRentPaidActualAmount { get; set; }
        public bool SepMonthIsMetro { get; set; }
        public string SepMonthRentPaidLanlordName { get; set; }
        public string SepMonthRentPaidLanlordPANNumber { get; set; }

        public double OctMonthRentPaidDeclaredAmount { get; set; }
        public double OctMonthRentPaidActualAmount { get; set; }
        public bool OctMonthIsMetro { get; set; }
        public string OctMonthRentPaidLanlordName { get; set; }
        public string OctMonthRentPaidLanlordPANNumber { get; set; }

        public double NovMonthRentPaidDeclaredAmount { get; set; }
        public double NovMonthRentPaidActualAmount { get; set; }
        public bool NovMonthIsMetro { get; set; }
        public string NovMonthRentPaidLanlordName { get; set; }
        public string NovMonthRentPaidLanlordPANNumber { get; set; }

        public double DecMonthRentPaidDeclaredAmount { get; set; }
        public double DecMonthRentPaidActualAmount { get; set; }
        public bool DecMonthIsMetro { get; set; }
        public string DecMonthRentPaidLanlordName { get; set; }
        public string DecMonthRentPaidLanlordPANNumber { get; set; }

        /// <summary>
        /// January through March come after December, keeping the April-first order of the
        /// properties.
        /// </summary>
        public double JanMonthRentPaidDeclaredAmount { get; set; }
        public double JanMonthRentPaidActualAmount { get; set; }
        public bool JanMonthIsMetro { get; set; }
        public string JanMonthRentPaidLanlordName { get; set; }
        public string JanMonthRentPaidLanlordPANNumber { get; set; }

        public double FebMonthRentPaidDeclaredAmount { get; set; }
        public double FebMonthRentPaidActualAmount { get; set; }
        public bool FebMonthIsMetro { get; set; }
        public string FebMonthRentPaidLanlordName { get; set; }
        public string FebMonthRentPaidLanlordPANNumber { get; set; }

        public double MarMonthRentPaidDeclaredAmount { get; set; }
        public double MarMonthRentPaidActualAmount { get; set; }
        public bool MarMonthIsMetro { get; set; }
        public string MarMonthRentPaidLanlordName { get; set; }
        public string MarMonthRentPaidLanlordPANNumber { get; set; }

        /// <summary>
        /// Yearly totals are not computed from the twelve monthly amounts, so a caller that changes
        /// a month must update them itself or the two can disagree. For example, twelve months of
        /// 10000 declared should sit beside a YearlyRentPaidDeclaredAmount of 120000, but nothing
        /// here enforces that.
        /// </summary>
        public double YearlyRentPaidDeclaredAmount { get; set; }
        public double YearlyRentPaidActualAmount { get; set; }
    }
}
