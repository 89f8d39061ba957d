/*
 * Flattens a pending request of any kind into one row, together with the state of each approver
 * level. A single type therefore serves the leave, advance, manual attendance, overtime and travel
 * expense listings. Fields belonging to other kinds keep their defaults: null strings, zero
 * numbers and DateTime.MinValue dates. The approval state is held twice, as bools and as strings.
 */
namespace eTimeMate_Library.ClassObj
{
    using System;

    public class MultiLevelApproverEntries
    {
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }

        // Leave,OpportunityWorkFromHome,OpportunityWorkFromHome
        public string LeaveTypeName { get; set; }
        public string LeaveTypeCode { get; set; }
        public DateTime LogDateTime { get; set; }
        public DateTime AttendanceDate { get; set; }
        public string Direction { get; set; }

        // Advance
        public string AdvanceName { get; set; }
        public string AdvanceCode { get; set; }
        public DateTime IssueDate { get; set; }
        public DateTime RecoverFrom { get; set; }
        public int NoOfInstallement { get; set; }
        /// <summary>
        /// PrincipalAmount is decimal, while the travel Amount is a string, so the two cannot be
        /// used interchangeably.
        /// </summary>
        public decimal PrincipalAmount { get; set; }

        // ManualAttendance
        public string FromDate { get; set; }
        public string ToDate { get; set; }


        // OverTime
        public string Gender { get; set; }

        //TravelExpense
        public string InvoiceNumber { get; set; }
        public string Amount { get; set; }
        public string ModeOfPayment { get; set; }

        //Advance
        public string AdvanceType { get; set; }
        public string TripName { get; set; }

        //TravelExpense
        public string InvoiceDate { get; set; }

        //Employee Photo
        public string EmployeePhotoVersion { get; set; }

        //TravelExpense
        public string ExpenseSubCategory { get; set; }

        // OverTime
        public string BeginTime { get; set; }
        public string EndTime { get; set; }

        /// <summary>
        /// Each approver level's state appears both as a bool here and as an _Str string below.
        /// These are separate properties, so a caller that shows both must set both.
        /// </summary>
        public bool IsPrimaryManagerApproved { get; set; }
        public bool IsSecondaryApproved { get; set; }
        public bool IsCompanyHeadApproved { get; set; }
        public bool IsDepartmentHeadApproved { get; set; }

        /// <summary>
        /// Each of the four approver levels has name, remarks and approval fields. Last-modified
        /// strings exist only for the primary manager, secondary manager and department head
        /// levels.
        /// </summary>
        public string PrimaryManager { get; set; }
        public string SecondaryManager { get; set; }
        public string CompanyHead { get; set; }
        public string DepartmentHead { get; set; }

        public string PrimaryManagerRemarks { get; set; }
        public string SecondaryManagerRemarks { get; set; }
        public string CompanyHeadRemarks { get; set; }
        public string DepartmentHeadRemarks { get; set; }

        public string PrimaryManagerLastModified { get; set; }
        public string SecondaryManagerLastModified { get; set; }
        public string DepartmentHeadLastModified { get; set; }

        public string IsPrimaryManagerApproved_Str { get; set; }
        public string IsSecondaryApproved_Str { get; set; }
        public string IsCompanyHeadApproved_Str { get; set; }
        public string IsDepartmentHeadApproved_Str { get; set; }
    }


}
