/*
 * Plain data holder with settable properties and no validation, tying a state to contribution
 * amounts, integer formula codes and three contribution dates.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class LaborWelfareDetails
    {
        public int LaborWelfareId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public int StateId { get; set; }
        public string StateName { get; set; }
        public string LaborWelfareName { get; set; }
        public string Description { get; set; }
        public DateTime ContributionPeroid1 { get; set; }
        public DateTime ContributionPeroid2 { get; set; }
        public DateTime ContributionPeroid3 { get; set; }
        public decimal EmployeeContribution { get; set; }
        public decimal EmployerContribution { get; set; }
        /// <summary>
        /// Held as an int code rather than a decimal amount; the class itself gives these values no
        /// meaning.
        /// </summary>
        public int EmployeeContriFormula { get; set; }
        public int EmployerContriFormula { get; set; }
    }
}
