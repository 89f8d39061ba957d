namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A document uploaded for an employee (table EmployeeUploadDocument) with its document name
    /// and category.
    /// </summary>
    public class EmployeeUploadDocument
    {
        public int EmployeeUploadDocumentId { get; set; }
        public int EmployeeId { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public string CategoryName { get; set; }
        public int UploadDocumentId { get; set; }
        public string UploadDocumentFile { get; set; }
        public string UploadDocumentName { get; set; }
    }
}
