/*
 * Holds one survey's settings as plain properties with no logic; the permission flags, the score
 * settings and the company, department, designation, employment-type and location ids are each
 * stored independently.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A survey (table HRMS_Survery): its period, scores, who may answer and view it, and the
    /// employees it applies to.
    /// </summary>
    public class HRMS_Survery
    {
        /// <summary>
        /// AnswerGivenBy is a free string kept beside the separate can-answer flags, and nothing
        /// here keeps them consistent.
        /// </summary>
        public string AnswerGivenBy { get; set; }
        public bool CanEmployeeGiveAnswer { get; set; }
        public bool CanEmployeeViewManagerSurveryDetails { get; set; }
        public bool CanEmployeeViewSurvey { get; set; }
        public bool CanManagerGiveanswer { get; set; }
        public bool CanManagerViewEmployeeSurveryDetails { get; set; }
        public bool CanManagerViewSurvery { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public int DesignationId { get; set; }
        public int EmploymentTypeId { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsConsiderEmployeeAnserForfinalScore { get; set; }
        public bool IsConsiderManagerAnserForfinalScore { get; set; }
        public bool IsScoreBasedSurvery { get; set; }
        public bool IsShowCommentBoxEachQuestion { get; set; }
        public string LastModifiedBy { get; set; }
        public DateTime LastModifiedDateOn { get; set; }
        public int LocationId { get; set; }
        public DateTime StartDate { get; set; }
        public int SurveryId { get; set; }
        public string SurveryName { get; set; }
        public string SurveryRemarks { get; set; }
        /// <summary>
        /// TotalPassingScore is not checked against TotalScore here.
        /// </summary>
        public int TotalPassingScore { get; set; }
        public int TotalScore { get; set; }
        /// <summary>
        /// This is a stored count; this class does not compute it from answers.
        /// </summary>
        public int TotalSurveryDoneByEmployeeCount { get; set; }
        /// <summary>
        /// surveryTriggerOn is a string, not a DateTime like StartDate and EndDate.
        /// </summary>
        public string surveryTriggerOn { get; set; }
    }
}
