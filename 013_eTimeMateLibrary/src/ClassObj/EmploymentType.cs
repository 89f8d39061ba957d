namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An employment type master record (table EmploymentType).
    /// </summary>
    public class EmploymentType
    {
        public int EmploymentTypeId { get; set; }
        public string EmploymentTypeCode { get; set; }
        public string EmploymentTypeName { get; set; }
    }
}
