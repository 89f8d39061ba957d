/*
 * Holds one employee's CTC, gross salary and the date they take effect from, plus five theoretical
 * amounts. All members are plain auto-properties, so nothing here derives one value from another
 * or checks them.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeGrossCTC
    {
        public int EmployeeCTCId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public decimal CTC { get; set; }
        public decimal GrossSalary { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public decimal DerivableTotal { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string LastModifiedBy { get; set; }

        /// <summary>
        /// These five theoretical amounts are separate stored values; none is computed from CTC or
        /// GrossSalary here.
        /// </summary>
        public decimal PfEmperTheoriticalamount { get; set; }
        public decimal PfEmpeeTheoriticalamount { get; set; }
        public decimal ESIEmperTheoriticalAmount { get; set; }
        public decimal ESIEmpeeTheoriticalAmount { get; set; }
        public decimal PTTheoriticalAmount { get; set; }
    }
}
