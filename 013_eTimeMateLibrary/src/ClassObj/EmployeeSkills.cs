namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A skill of an employee with its rating (table proll_EmployeeSkills).
    /// </summary>
    public class EmployeeSkills
    {
        public int EmployeeSkillsId { get; set; }
        public int EmployeeId { get; set; }
        public string SkillName { get; set; }
        public int Rating { get; set; }
    }
}
