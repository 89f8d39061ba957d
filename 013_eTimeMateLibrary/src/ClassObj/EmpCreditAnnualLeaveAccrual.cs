/*
 * Groups annual leave accrual rows under one leave type for a chosen year. EmpAnnualLeaveAccrual
 * carries each employee's organisation details and leave figures.
 */
using System;
using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    public class EmpCreditAnnualLeaveAccrual
    {
        public string LeaveTypeId { get; set; }

        /// <summary>
        /// The row list is null until it is assigned, so callers must create it before adding rows.
        /// </summary>
        public List<EmpAnnualLeaveAccrual> objListEmpAnnualLeaveAccrual { get; set; }


        // ui property only
        public string Year { get; set; }

    }

    public class EmpAnnualLeaveAccrual
    {
        public int EmployeeId { get; set; }

        public int CategoryId { get; set; }

        public string EmployeeCode { get; set; }

        public string EmployeeName { get; set; }

        public string CompanySName { get; set; }
        public string DepartmentSName { get; set; }

        public string CategorySName { get; set; }

        public string Designation { get; set; }

        public string Location { get; set; }
        public string Status { get; set; }

        public string EmployementType { get; set; }

        public DateTime DOC { get; set; }




        /// <summary>
        /// The balances are floats, so 0.5 is exact but a value like 0.1 is stored approximately.
        /// Nothing here links the figures, for example the balance to credited minus taken.
        /// </summary>
        public float RemainingBalance { get; set; }


        public float TotalCredited { get; set; }

        public float TotalTaken { get; set; }

        public float SelectedYearRemainingBalance { get; set; }

        public float CarryForward { get; set; }
        public float LeaveLapse { get; set; }

        public float OpeningBalance { get; set; }

        public bool IsCheckForthisYear { get; set; }


    }
}
