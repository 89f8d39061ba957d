namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// One important date of an employee (birthday, partner's birthday, anniversary) as a yyyy-MM-
    /// dd string.
    /// </summary>
    public class EmployeeImportantDate
    {
        public string Date { get; set; }
        public string ImportantDate { get; set; }
    }
}
