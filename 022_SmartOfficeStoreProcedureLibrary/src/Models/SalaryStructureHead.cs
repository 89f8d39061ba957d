/*
 * Holds one salary structure head as a plain object with settable properties and no logic, so
 * every rule about these values lies with the code that fills and reads it.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One salary head of a salary structure (PRoll_SalaryStructureHeads): how it is calculated,
    /// what it counts towards and the months it is valid for. The lists also carry the head's,
    /// structure's and formula's names and flags from the joined tables.
    /// </summary>
    public class SalaryStructureHead
    {
        public int SalaryStructureHeadsId { get; set; }
        public int SalaryHeadId { get; set; }
        public int SalaryStructureId { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are value types and read as DateTime.MinValue when never set,
        /// which an unfilled object cannot tell apart from a real date.
        /// </summary>
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        /// <summary>
        /// The string forms are separate properties: setting ValidFrom does not change ValidFromStr
        /// or the other way round, so whoever fills them must keep the two in step.
        /// </summary>
        public string ValidFromStr { get; set; }
        public string ValidToStr { get; set; }
        public string CalcBasis { get; set; }
        public string CalcType { get; set; }
        public int FormulaId { get; set; }
        /// <summary>
        /// Amounts here are decimal while PFPercentage, ESICPercentage and GratuityPercentage are
        /// double. C# has no implicit conversion between the two, so multiplying LumpSum by a
        /// percentage needs an explicit cast.
        /// </summary>
        public decimal LumpSum { get; set; }
        public double PFPercentage { get; set; }
        public double ESICPercentage { get; set; }
        public string Remarks { get; set; }
        public int TDSExemptionReferenceId { get; set; }

        public bool IsVolPFDependOn { get; set; }
        public bool IsPFDependOn { get; set; }
        public bool IsESICDependOn { get; set; }
        public bool IsPTDependOn { get; set; }
        public bool IsLWFDependOn { get; set; }
        public bool IsGratuityDependOn { get; set; }
        public double GratuityPercentage { get; set; }
        public bool IsFullyExempted { get; set; }
        public decimal NonTaxableUpperLimit { get; set; }
        public bool NonTaxableUpperLimitYearly { get; set; }
        public bool IsArrearsApplicable { get; set; }
        public bool IsOnetimeTax { get; set; }
        public bool IsConsiderFutureTaxProjection { get; set; }
        public bool IsCarryForwardValueNextMonth { get; set; }
        public bool IsCalOnPayrollProcess { get; set; }
        public bool IsOpenComponent { get; set; }
        public int CalcWhilePayrollProcessOrder { get; set; }
        public bool IsCalculateBasicDaily { get; set; }
        public bool IsCalculateDAOnSlab { get; set; }
        public bool IsCalculateShiftAllowance { get; set; }
        public bool IsCalculateOTCalculation { get; set; }
        public bool IsconsiderForOTCalc { get; set; }
        public bool IsBonus { get; set; }
        public bool IsExGratia { get; set; }

        /// <summary>
        /// Left unset, the properties from here down stay null for strings, false for flags and 0
        /// for SalaryHeadAmount.
        /// </summary>
        public string SalaryStructureName { get; set; }
        public string SalaryHeadName { get; set; }
        public string SalaryHeadPrintName { get; set; }
        public string FormulaName { get; set; }
        public string Expression { get; set; }
        public bool IsEarning { get; set; }
        public bool IsStatuory { get; set; }
        public bool IsCalcField { get; set; }
        public bool IsVariable { get; set; }
        public bool IsFBP { get; set; }
        public decimal SalaryHeadAmount { get; set; }
    }
}
