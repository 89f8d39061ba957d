namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A department with a full name (FName), a short name (SName) and a mail address.
    /// </summary>
    public class Department
    {
        public string DepartmentFName { get; set; }
        public string DepartmentSName { get; set; }
        public string Description { get; set; }
        public string DepartmenteMail { get; set; }
    }
}
