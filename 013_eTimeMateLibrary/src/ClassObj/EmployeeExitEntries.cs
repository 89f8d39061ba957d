/*
 * Holds one employee's answer to one exit question, with identity fields, the update time and last
 * working day as strings, and the gender and photo version strings.
 */
namespace eTimeMate_Library.ClassObj {
    public class EmployeeExitEntries {
        public int EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeCode { get; set; }
        public string ExitQuestion { get; set; }
        public string ExitQuestionAnswer { get; set; }
        public string UpdatedOn { get; set; }
        public string LastWorkingDay { get; set; }
        public string Gender { get; set; }
        public string EmployeePhotoVersion { get; set; }
    }
}
