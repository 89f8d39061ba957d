/*
 * A plain record of one applicant: every member is an auto-property with a public get and set, so
 * nothing is checked or derived here and a new object holds zeros and nulls.
 */
using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A candidate who applied for a vacancy (table Candidates).
    /// </summary>
    public class Candidate
    {
        public int CandidateId { get; set; }
        public string CandidateName { get; set; }
        public string CandidateStatus { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }
        public string MobileNumber { get; set; }
        public string eMail { get; set; }
        public string Keywords { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// DateTime is a value type, so a candidate built without a date reads DateTime.MinValue,
        /// not null.
        /// </summary>
        public DateTime DateOfApplication { get; set; }
        public string MaritialStatus { get; set; }
        public int VacancyId { get; set; }
    }
}
