/*
 * Defines the recruitment records as plain property bags: interview types, requisitions, the
 * managers linked to a requisition, and an applicant's interview rounds against a requisition. The
 * records refer to one another only through integer ids such as RequisitionID, ApplicantId and
 * InterviewTypeId. Name properties sit beside those ids for display, and nothing here makes an id
 * and its name agree. No class holds logic, and every value starts at its language default.
 */
using System;
using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{

    public class ATS_InterviewType
    {
        public int InterviewTypeId { get; set; }

        public string InterviewName { get; set; }

        public string Remarks { get; set; }
        public int IsActive { get; set; }

        public DateTime LastUpdatedOn { get; set; }


    }

    public class ATS_Requisition
    {

        public int RequisitionID { get; set; }

        public string RequisitionType { get; set; }

        public string RequisitionName { get; set; }

        /// <summary>
        /// InterviewTypeIds and InterviewTypeIdList are independent properties. Nothing in this
        /// class keeps the single string and the list in step, and the list is null until it is
        /// assigned.
        /// </summary>
        public string InterviewTypeIds { get; set; }

        public List<string> InterviewTypeIdList { get; set; }
        /// <summary>
        /// Neither the experience range nor the budget range is checked here, so a minimum above
        /// its maximum is accepted as is.
        /// </summary>
        public int ExperienceMinYear { get; set; }
        public int ExperienceMaxYear { get; set; }
        public int NoOfVacancies { get; set; }
        public int CompanyId { get; set; }
        public int LocationId { get; set; }
        public int DepartmentId { get; set; }
        public int DesignationId { get; set; }
        public int GradeId { get; set; }

        public int TeamId { get; set; }
        public string GradeName { get; set; }

        public string LocationName { get; set; } //ui purpose

        public string TeamName { get; set; } //ui purpose
        public string DesignationsName { get; set; } //ui purpose

        public string CompanyFName { get; set; } //ui purpose

        public string DepartmentFName { get; set; } //ui purpose

        public decimal BudgetFrom { get; set; }

        public decimal BudgetTo { get; set; }

        public decimal CurrentSalary { get; set; }

        public string Remarks { get; set; }

        public DateTime LastUpdatedOn { get; set; }
    }

    public class ATS_RequisitionManager
    {
        public int RequisitionManagerId { get; set; }

        public int RequisitionID { get; set; }
        public int HiringManagerId { get; set; }

        public string RequisitionName { get; set; } //ui purpose

        public string HiringManagerName { get; set; } //ui purpose
        public string ApprovingManagerName { get; set; } //ui purpose

        public int ApprovingManagerId { get; set; }


        public DateTime LastUpdatedOn { get; set; }
    }


    public class ATS_ApplicantRequisition
    {

        public int ApplicantRequisitionID { get; set; }
        public int ApplicantId { get; set; }


        public string ApplicantFirstName { get; set; }//ui purpose

        public int RequisitionID { get; set; }

        public string RequisitionName { get; set; } //ui purpose


        public int SurveryId { get; set; }


        public string SurveryName { get; set; } //ui purpose


        public int InterviewTypeId { get; set; }


        public string InterviewName { get; set; } //ui purpose

        public DateTime InterviewScheduleOn { get; set; }

        public int InterviewTakenByEmployeeId { get; set; }

        public string EmployeeName { get; set; } //ui purpose

        public DateTime LastUpdatedOn { get; set; }


        /// <summary>
        /// IsEligibleForNextRound is an int rather than a bool, so any value can be stored, not
        /// only 0 or 1.
        /// </summary>
        public int IsEligibleForNextRound { get; set; }

        public string InterviewScheduleVenueDetails { get; set; }
    }




}
