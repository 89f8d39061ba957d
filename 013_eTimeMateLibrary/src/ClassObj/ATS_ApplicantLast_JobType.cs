/*
 * Pairs a job type id and name with an IsActive flag stored as an int.
 */
namespace eTimeMate_Library.ClassObj
{
    public class ATS_ApplicantLast_JobType
    {
        public int ApplicantLastJobTypeId { get; set; }
        public string JobTypeName { get; set; }
        public int IsActive { get; set; }
    }
}
