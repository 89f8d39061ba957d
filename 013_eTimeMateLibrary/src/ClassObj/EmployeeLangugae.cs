namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A language an employee knows (table proll_EmployeeLangugae); Read, Write and Speak are 0 or
    /// 1.
    /// </summary>
    public class EmployeeLangugae
    {
        public int EmployeeLangugaeId { get; set; }
        public int EmployeeId { get; set; }
        public string LanguageName { get; set; }
        public string SelectFluency { get; set; }
        public int Read { get; set; }
        public int Write { get; set; }
        public int Speak { get; set; }
    }
}
