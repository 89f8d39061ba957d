/*
 * Carries one month's allotment of salary heads; the head ids and their amounts are packed into
 * two strings beside a decimal gross.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class AllotSalaryStructureHead
    {
        public DateTime SalaryMonth { get; set; }
        public string SalaryHeadIds { get; set; }
        public string SalaryHeadAmounts { get; set; }
        public decimal Gross { get; set; }
    }
}
