/*
 * Holds one dated set of PF, ESI and gratuity rates for a company as plain get/set properties with
 * no behaviour; the rates carry no check of range or sum.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row of PRoll_PF_ESICRates: the PF, ESI and gratuity rates in force from EffectiveFrom.
    /// </summary>
    public class PF_ESICRate
    {
        public int PF_ESICRateId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public int CompanyId { get; set; }

        /// <summary>
        /// The percentages, cut-offs and minimum charges are float, and C# has no implicit
        /// conversion between float and decimal, so using them with decimal salary amounts needs an
        /// explicit cast, which can carry float rounding into the result.
        /// </summary>
        public float PF_EmployeePercentage { get; set; }
        public float PF_EmployeeCutOff { get; set; }
        public bool IsApplySpecialCutOff { get; set; }
        public float SpecialCutOff { get; set; }
        public float PF_Employeer_PensionfundPercentage { get; set; }
        public float PF_Employeer_RemainingPercentage { get; set; }
        public float AccNo2Percentage { get; set; }
        public float AccNo21Percentage { get; set; }
        public float AccNo22Percentage { get; set; }
        public float AccNo2MinCharges { get; set; }
        public float AccNo21MinCharges { get; set; }
        public float AccNo22MinCharges { get; set; }
        public bool IsRestrictEmployeerShare { get; set; }
        public bool IsRestrictEmployeeShare { get; set; }

        public float ESIC_EmployeePercentage { get; set; }
        public float ESIC_EmployeerPercentage { get; set; }
        public float ESIC_CutOff { get; set; }

        public float GratuityPercentage { get; set; }
        /// <summary>
        /// GratuityMinServiceCompleted and GratuityDisbursementFormulaId are ints, so an unset one
        /// reads as 0.
        /// </summary>
        public int GratuityMinServiceCompleted { get; set; }
        public int GratuityDisbursementFormulaId { get; set; }
    }
}
