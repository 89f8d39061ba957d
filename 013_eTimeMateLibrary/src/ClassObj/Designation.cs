namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A designation master record. The notice-period fields are ints whose units this class does
    /// not define.
    /// </summary>
    public class Designation
    {
        public int DesignationId { get; set; }

        public string DesignationCode { get; set; }

        public string DesignationsName { get; set; }

        public int NormalNoticePeriodRequired { get; set; }

        public int ProbationNoticePeriodRequired { get; set; }

        /// <summary>
        /// Keeps count of Employees assigned with the Policy.
        /// </summary>
        public int TotalAssignedEmployeeCount { get; set; }

    }
}
