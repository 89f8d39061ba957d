/*
 * Describes one scheduled recovery of an advance for one month, joined with the advance name and
 * employee details. It also carries three amounts that a calculation fills in.
 */
using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class EmployeeAdvancePaymentDetails
    {
        //Related to Employee_AdvancePaymentDetails
        public int EmployeeAdvancePaymentDetailId { get; set; }
        public int EmployeeId { get; set; }
        public int AdvanceId { get; set; }
        public int EmployeeAdvanceId { get; set; }
        public DateTime RecoverMontYear { get; set; }
        public decimal AmountToRecover { get; set; }
        public bool IsRecovered { get; set; }
        public DateTime LastModifiedDate { get; set; }
        public string LastModifiedBy { get; set; }
        public string Remarks { get; set; }
        public bool IsRecoveredOtherSource { get; set; }
        /// <summary>
        /// The three Adjust flags and IsRecoveredOtherSource are separate bools, and nothing stops
        /// more than one being true, so code reading them must decide the order in which to check
        /// them.
        /// </summary>
        public bool IsAdjustInNewMonth { get; set; }
        public bool IsAdjustInAllFutureMonth { get; set; }
        public bool IsAdjustInExistingMonth { get; set; }
        /// <summary>
        /// Reads DateTime.MinValue when unset.
        /// </summary>
        public DateTime ExistingAdjustedMonth { get; set; }
        public string FormattedRecoverMontYear { get; set; }



        //Related to Employee_Advances
        public string AdvanceName { get; set; }


        //Realted to Employees

        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeePhotoVersion { get; set; }

        //For calculation
        public decimal ReducingPrincipalAmount { get; set; }
        public decimal InterestAmount { get; set; }
        public decimal BalancePrincipalAmount { get; set; }

    }
}
