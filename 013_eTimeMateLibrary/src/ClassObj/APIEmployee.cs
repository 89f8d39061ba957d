/*
 * Carries one employee's record for API exchange as a flat, logic-free object. The key and every
 * employee field are strings and travel together.
 */
namespace eTimeMate_Library.ClassObj
{
    public class APIEmployee
    {
        /// <summary>
        /// The key sits in the same object as the employee data, so any code that receives an
        /// APIEmployee also receives this key.
        /// </summary>
        public string APIKey { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string Region { get; set; }
        public string Ebranch { get; set; }
        public string Eunit { get; set; }
        public string Designation { get; set; }
        public string EmployementType { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// DOJ and DOB are plain strings with no format enforced here, so any parsing and checking
        /// of these dates happens in the code that reads them.
        /// </summary>
        public string DOJ { get; set; }
        public string DOB { get; set; }
        public string Gender { get; set; }
        public string BloodGroup { get; set; }
        public string AccomodationType { get; set; }
        public string StayingWith { get; set; }
        public string EmergencyContact1Name { get; set; }
        public string EmergencyContact1Number { get; set; }
        public string EmergencyContact1Relation { get; set; }
        public string EmergencyContact2Name { get; set; }
        public string EmergencyContact2Number { get; set; }
        public string EmergencyContact2Relation { get; set; }

    }
}
