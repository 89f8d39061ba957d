/*
 * Holds one job applicant's details as plain settable properties: personal and contact data, the
 * most recent employment, salary figures and highest education. No member computes or checks
 * another, so ApplicantAge is not derived from ApplicantDOB and the from/to date pairs are not
 * kept in order. Unset DateTime properties read as DateTime.MinValue, numbers as zero and strings
 * as null, so readers should treat those defaults as missing data.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    public class ATS_Applicant
    {
        public int ApplicantId { get; set; }
        public string ApplicantFirstName { get; set; }
        public string ApplicantLastName { get; set; }
        public string ApplicantGender { get; set; }
        public DateTime ApplicantDOB { get; set; }
        public int ApplicantAge { get; set; }
        public string ApplicantMaritialStatus { get; set; }
        public string ApplicantPANNo { get; set; }
        public string ApplicantAadharCardNo { get; set; }
        public string ApplicantEmailId { get; set; }
        public string ApplicantMobile { get; set; }
        public string ApplicantAddressLine1 { get; set; }
        public string ApplicantAddressLine2 { get; set; }
        public string ApplicantState { get; set; }
        public string ApplicantCity { get; set; }
        public string ApplicantPinCode { get; set; }
        public string ApplicantLastCompanyName { get; set; }
        public string ApplicantLastDesignation { get; set; }
        public string ApplicantLastJobType { get; set; }
        public DateTime ApplicantLastFromDate { get; set; }
        public DateTime ApplicantLastToDate { get; set; }
        /// <summary>
        /// Experience and both CTC figures are decimals, so fractional values are kept exactly
        /// rather than approximated by binary floating point.
        /// </summary>
        public decimal ApplicantTotalExperience { get; set; }
        public decimal ApplicantCurrentCTC { get; set; }
        public decimal ApplicantExpectedCTC { get; set; }
        public int ApplicantNoticePeriod { get; set; }
        public string ApplicantHighestQualafication { get; set; }
        public string ApplicantLearningMode { get; set; }
        public string ApplicantInstitute { get; set; }
        public string ApplicantPercentage { get; set; }
        public DateTime ApplicantEducationFromDate { get; set; }
        public DateTime ApplicantEducationToDate { get; set; }
    }
}
