namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The saved layout of the device-log export file: the field list, file name, prefix,
    /// extension and separator.
    /// </summary>
    public class ExcelDeviceLogs_Report
    {
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        public string Field10 { get; set; }
        public string Field11 { get; set; }
        public string Field12 { get; set; }

        public string FileNameFormat { get; set; }
        public bool IsPrefixText { get; set; }
        public string PrefixText { get; set; }
        public string FileExtension { get; set; }
        public string FieldSeparator { get; set; }
    }
}
