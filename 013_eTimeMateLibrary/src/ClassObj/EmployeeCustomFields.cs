namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A custom employee field (table EmployeeCustomFields): its name, type, fixed values for a
    /// select list and whether it is required.
    /// </summary>
    public class EmployeeCustomFields
    {
        public int EmployeeCustomFieldsId { get; set; }
        public string FieldName { get; set; }
        public string FieldType { get; set; }
        public string FixedSelectValues { get; set; }
        public int IsRequired { get; set; }
    }
}
