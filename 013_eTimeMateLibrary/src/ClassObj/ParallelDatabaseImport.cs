namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Settings for importing punches from a second database or an API (one row of
    /// ParallelDatabaseImportDetails): connection details, the source table and the source column
    /// mapped to each punch field and to the device table.
    /// </summary>
    public class ParallelDatabaseImport
    {
        public string DatabaseType { get; set; }
        public string Authentication { get; set; }
        public string DatabaseServer { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string DatabasePassword { get; set; }
        public string ServiceName { get; set; }
        public string PortNumber { get; set; }
        public string FilePath { get; set; }
        public string TableNameMappedField { get; set; }
        public string EmpCodeInDeviceMappedField { get; set; }
        public string PunchDirectionMappedField { get; set; }
        public string PunchDirectionInName { get; set; }
        public string PunchDirectionOutName { get; set; }
        public string LogDateTimeMappedField { get; set; }
        public string SerialNumberMappedField { get; set; }
        public string MappedBiometricTableName { get; set; }
        public string MappedBiometricBiometricId { get; set; }
        public string MappedBiometricBiometricCode { get; set; }
        public string MappedBiometricSerialNumber { get; set; }
        public string APIURl { get; set; }
    }
}
