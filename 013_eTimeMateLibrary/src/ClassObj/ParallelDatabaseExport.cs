/*
 * Configures export of attendance logs to a second database: connection details, the column each
 * log field maps to along with its format, which fields make a record unique, and device details.
 * All mapped fields and formats are strings naming columns or patterns, while the enable and
 * uniqueness switches are mostly int flags. The class holds values only and does no validation.
 */
namespace eTimeMate_Library.ClassObj {
    public class ParallelDatabaseExport {

        /// <summary>
        /// This is the int master switch for the whole export, and it is 0 on a new instance.
        /// </summary>
        public int IsParallelDatabaseExport { get; set; }

        #region Database Detail
        public string DatabaseType { get; set; }

        public string Authentication { get; set; }

        public string DatabaseServer { get; set; }

        public string DatabaseName { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// The password is a plain string, like every other setting here.
        /// </summary>
        public string DatabasePassword { get; set; }

        public string ServiceName { get; set; }

        public string PortNumber { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// This string sits with the connection details rather than with the field mappings.
        /// </summary>
        public string TableNameMappedField { get; set; }
        #endregion Database Detail


        #region Company Side Mapping Report Field
        public string EmployeeCodeMappedField { get; set; }

        /// <summary>
        /// EmployeeCodeLength is a string while DeviceIdPrefixLength is an int, so the two are read
        /// differently.
        /// </summary>
        public string EmployeeCodeLength { get; set; }

        public int IsEmployeeCodePrefix { get; set; }

        public string EmployeeCodePrefixText { get; set; }

        /// <summary>
        /// Each date or time mapped field pairs with its own format string, as LogDateFormat,
        /// LogTimeFormat, LogDateTimeFormat and DownloadDateFormat do.
        /// </summary>
        public string LogDateMappedField { get; set; }

        public string LogDateFormat { get; set; }

        public string PunchDirectionMappedField { get; set; }

        public string PunchDirectionInName { get; set; }

        public string PunchDirectionOutName { get; set; }

        public string WorkCodeMappedField { get; set; }

        public string VerifyModeMappedField { get; set; }

        public string DownloadDateMappedField { get; set; }

        public string DownloadDateFormat { get; set; }

        /// <summary>
        /// Each of the three reserved slots pairs a mapped field name with a separate value string.
        /// </summary>
        public string ReservedField1MappedField { get; set; }

        public string ReservedField1MappedFieldValue { get; set; }

        public string ReservedField2MappedField { get; set; }

        public string ReservedField2MappedFieldValue { get; set; }

        public string ReservedField3MappedField { get; set; }

        public string ReservedField3MappedFieldValue { get; set; }

        public string LogTimeMappedField { get; set; }

        public string LogTimeFormat { get; set; }

        public string LogDateTimeMappedField { get; set; }

        public string LogDateTimeFormat { get; set; }

        public string RFIDMappedField { get; set; }

        public string DeviceNameMappedField { get; set; }

        public string DeviceIdMappedField { get; set; }

        public int DeviceIdPrefixLength { get; set; }

        public string DeviceIdPrefixText { get; set; }

        /// <summary>
        /// This is a second employee-code group with its own prefix switch, length string and
        /// prefix text; its values are independent of the EmployeeCode properties above.
        /// </summary>
        public string EmpCodeFieldName { get; set; }

        public int IsEmpCodePrefixText { get; set; }

        public string EmpCodePrefixLength { get; set; }

        public string EmpCodePrefixText { get; set; }


        public string RFIDNoWithIssueNoMappedField { get; set; }

        public string RFIDIssueNoMappedField { get; set; }
        #endregion Company Side Mapping Report Field

        #region Unique Attendance Record
        /// <summary>
        /// These int flags choose which fields identify one attendance record, and each starts at
        /// 0.
        /// </summary>
        public int IsEmpDeviceCodeUnique { get; set; }

        public int IsEmpCodeUnique { get; set; }

        public int IsLogDateUnique { get; set; }

        public int IsLogTimeUnique { get; set; }

        public int IsLogDateTimeUnique { get; set; }

        public int IsRFIDUnique { get; set; }

        public int IsRFIDNoWithIssueNoUnique { get; set; }

        public int IsDeviceIdUnique { get; set; }
        #endregion Unique Attendance Record

        #region New Device Settings
        // New Device Settings
        public string SerialNumber { get; set; }

        public string DeviceFName { get; set; }

        public string MachineId { get; set; }

        public string VerifyMode { get; set; }

        public string EmployeeNameMappedField { get; set; }

        public string BranchNameMappedField { get; set; }

        public string TemperatureMappedFiled { get; set; }

        /// <summary>
        /// IsUseParameterWithAdd is the only bool switch in this class; every other switch is an
        /// int.
        /// </summary>
        public bool IsUseParameterWithAdd { get; set; }
        #endregion New Device Settings
    }
}
