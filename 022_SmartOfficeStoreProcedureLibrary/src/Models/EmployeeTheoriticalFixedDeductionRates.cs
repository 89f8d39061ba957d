/*
 * Holds two shapes for an employee's fixed salary figures. EmployeeTheoriticalFixedDeductionRates
 * spreads up to ten salary heads across fixed numbered properties for one salary month, so a head
 * is read by matching SalaryHeadIdN, SalaryHeadIdNAmount and SalaryHeadNameN with the same N, and
 * an eleventh head needs new properties. EmployeeFixedEarningDeductionViewModel instead carries
 * one salary head per instance together with earning, deduction, CTC, gross and PFVol figures.
 * Neither class computes anything.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeTheoriticalFixedDeductionRates
    {
        public int EmployeeFixedDeductionRateId { get; set; }
        public int EmployeeId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }
        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }
        public DateTime DOJ { get; set; }
        public DateTime SalaryMonthYear { get; set; }
        /// <summary>
        /// An unused slot reads as 0 for its id and amount and null for its name.
        /// </summary>
        public int SalaryHeadId1 { get; set; }
        public int SalaryHeadId2 { get; set; }
        public int SalaryHeadId3 { get; set; }
        public int SalaryHeadId4 { get; set; }
        public int SalaryHeadId5 { get; set; }
        public int SalaryHeadId6 { get; set; }
        public int SalaryHeadId7 { get; set; }
        public int SalaryHeadId8 { get; set; }
        public int SalaryHeadId9 { get; set; }
        public int SalaryHeadId10 { get; set; }
        /// <summary>
        /// The ids, amounts and names are declared in three separate blocks, so editing slot N
        /// means touching all three.
        /// </summary>
        public decimal SalaryHeadId1Amount { get; set; }
        public decimal SalaryHeadId2Amount { get; set; }
        public decimal SalaryHeadId3Amount { get; set; }
        public decimal SalaryHeadId4Amount { get; set; }
        public decimal SalaryHeadId5Amount { get; set; }
        public decimal SalaryHeadId6Amount { get; set; }
        public decimal SalaryHeadId7Amount { get; set; }
        public decimal SalaryHeadId8Amount { get; set; }
        public decimal SalaryHeadId9Amount { get; set; }
        public decimal SalaryHeadId10Amount { get; set; }
        public string SalaryHeadName1 { get; set; }
        public string SalaryHeadName2 { get; set; }
        public string SalaryHeadName3 { get; set; }
        public string SalaryHeadName4 { get; set; }
        public string SalaryHeadName5 { get; set; }
        public string SalaryHeadName6 { get; set; }
        public string SalaryHeadName7 { get; set; }
        public string SalaryHeadName8 { get; set; }
        public string SalaryHeadName9 { get; set; }
        public string SalaryHeadName10 { get; set; }
    }

    public class EmployeeFixedEarningDeductionViewModel
    {
        /// <summary>
        /// Carries both an earning rate id and a deduction rate id; nothing here says which is set
        /// or whether both may be.
        /// </summary>
        public int EmployeeFixedEarningSalaryRateDetailsId { get; set; }
        public int EmployeeFixedDeductionRateId { get; set; }
        public int EmployeeId { get; set; }
        public DateTime SalaryMonthYear { get; set; }
        public int SalaryHeadId { get; set; }
        public decimal SalaryStructureHeadAmount { get; set; }
        /// <summary>
        /// Nothing here derives these totals, CTC or GrossSalary from SalaryStructureHeadAmount;
        /// each is set independently.
        /// </summary>
        public decimal EarningActualTotal { get; set; }
        public decimal EarningDerivableTotal { get; set; }
        public decimal DeductionTotal { get; set; }
        public decimal CTC { get; set; }
        public decimal GrossSalary { get; set; }
        /// <summary>
        /// PFVolPercentage and PFVolAmount are independent; IsPFVol does not gate or compute
        /// either.
        /// </summary>
        public decimal PFVolPercentage { get; set; }
        public decimal PFVolAmount { get; set; }
        public bool IsPFVol { get; set; }
        public string Remarks { get; set; }
    }
}
