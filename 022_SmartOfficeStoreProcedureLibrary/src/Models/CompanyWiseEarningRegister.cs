/*
 * Gives one row of a company-wise earning register: a salary head's earned, theoretical and arrear
 * totals for a company, with IsEarning telling earnings from deductions.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class CompanyWiseEarningRegister
    {
        public int CompanyId { get; set; }
        public int SalaryHeadId { get; set; }
        public string SalaryHeadName { get; set; }
        public string PrintDeductionName { get; set; }
        public decimal EarnedAmount { get; set; }
        public decimal TheoriticalAmount { get; set; }
        public decimal ArrearAmount { get; set; }
        public bool IsEarning { get; set; }
    }
}
