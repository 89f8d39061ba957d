/*
 * Reads the single-row settings tables for parallel database export, parallel attendance export,
 * manager reminders, memo templates, web SMS schedules and the customized report layout, and
 * copies each into a settings object. Every reader follows the same path: it builds an empty
 * object, runs one query through the shared eTime_ReturnDataTable helper (or its async form),
 * copies the columns of the first row only when at least one row came back, then disposes the
 * table and returns the object. No reader holds state between calls. With an empty table, each one
 * returns the object's defaults.
 */
using System;
using System.Data;
using System.Linq;
using eTimeMate_Library.ClassObj;
using System.Threading.Tasks;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : eTimeMate.DatabaseGlobal
    {
        #region GetParallelDatabaseExportDetails
        /// <summary>
        /// Loads the parallel database export settings from the first row of
        /// ParallelDatabaseExportDetails. GetParallelDatabaseExportDetailsAsync repeats the same
        /// mapping, so a column added or renamed here has to be changed there too.
        /// </summary>
        public ParallelDatabaseExport GetParallelDatabaseExportDetails()
        {
            // The object is created before the query so that an empty table still returns a usable
            // instance with default values instead of null.
            ParallelDatabaseExport objParallelDatabaseExport = new ParallelDatabaseExport();
            // With select *, the columns come from the table itself. Every column named below must
            // exist in the result, because the DataRow indexer throws ArgumentException on an
            // unknown name.
            string sQuery = "select * from ParallelDatabaseExportDetails";
            DataTable dt = eTime_ReturnDataTable(sQuery);
            // Only row 0 is read. Any further rows are ignored, and zero rows skip the whole
            // mapping block.
            if (dt.Rows.Count > 0)
            {
                // This column has no DBNull check. A NULL makes Convert.ToInt16 throw
                // InvalidCastException, and a value outside -32768..32767 throws
                // OverflowException, so either case aborts the method.
                objParallelDatabaseExport.IsParallelDatabaseExport = Convert.ToInt16(dt.Rows[0]["IsParallelDatabaseExport"]);
                // Plain ToString() fields turn a database NULL into an empty string, because
                // DBNull.ToString() returns String.Empty. A NULL DatabaseType therefore becomes ""
                // rather than null.
                objParallelDatabaseExport.DatabaseType = dt.Rows[0]["DatabaseType"].ToString();
                objParallelDatabaseExport.Authentication = dt.Rows[0]["Authentication"].ToString();
                objParallelDatabaseExport.DatabaseServer = dt.Rows[0]["DatabaseServer"].ToString();
                objParallelDatabaseExport.DatabaseName = dt.Rows[0]["DatabaseName"].ToString();
                objParallelDatabaseExport.UserName = dt.Rows[0]["UserName"].ToString();
                objParallelDatabaseExport.DatabasePassword = dt.Rows[0]["DatabasePassword"].ToString();
                objParallelDatabaseExport.ServiceName = dt.Rows[0]["ServiceName"].ToString();
                objParallelDatabaseExport.PortNumber = dt.Rows[0]["PortNumber"].ToString();
                objParallelDatabaseExport.FilePath = dt.Rows[0]["FilePath"].ToString();
                objParallelDatabaseExport.TableNameMappedField = dt.Rows[0]["TableNameMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeMappedField = dt.Rows[0]["EmployeeCodeMappedField"].ToString();
                // The length is kept as text. A NULL or blank value is replaced with "0" after the
                // row block, so callers that parse it never receive an empty string.
                objParallelDatabaseExport.EmployeeCodeLength = dt.Rows[0]["EmployeeCodeLength"].ToString();
                // Nullable flag pattern: NULL becomes 0, otherwise the value is converted to
                // Int16. For example, a stored 1 gives 1 and a NULL gives 0.
                objParallelDatabaseExport.IsEmployeeCodePrefix = dt.Rows[0]["IsEmployeeCodePrefix"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmployeeCodePrefix"]) : 0;
                objParallelDatabaseExport.EmployeeCodePrefixText = dt.Rows[0]["EmployeeCodePrefixText"].ToString();
                objParallelDatabaseExport.LogDateMappedField = dt.Rows[0]["LogDateMappedField"].ToString();
                objParallelDatabaseExport.LogDateFormat = dt.Rows[0]["LogDateFormat"].ToString();
                objParallelDatabaseExport.PunchDirectionMappedField = dt.Rows[0]["PunchDirectionMappedField"].ToString();
                objParallelDatabaseExport.PunchDirectionInName = dt.Rows[0]["PunchDirectionInName"].ToString();
                objParallelDatabaseExport.PunchDirectionOutName = dt.Rows[0]["PunchDirectionOutName"].ToString();
                objParallelDatabaseExport.WorkCodeMappedField = dt.Rows[0]["WorkCodeMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateMappedField = dt.Rows[0]["DownloadDateMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateFormat = dt.Rows[0]["DownloadDateFormat"].ToString();
                objParallelDatabaseExport.ReservedField1MappedField = dt.Rows[0]["ReservedField1MappedField"].ToString();
                objParallelDatabaseExport.ReservedField1MappedFieldValue = dt.Rows[0]["ReservedField1MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField2MappedField = dt.Rows[0]["ReservedField2MappedField"].ToString();
                objParallelDatabaseExport.ReservedField2MappedFieldValue = dt.Rows[0]["ReservedField2MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField3MappedField = dt.Rows[0]["ReservedField3MappedField"].ToString();
                objParallelDatabaseExport.ReservedField3MappedFieldValue = dt.Rows[0]["ReservedField3MappedFieldValue"].ToString();
                objParallelDatabaseExport.LogTimeMappedField = dt.Rows[0]["LogTimeMappedField"].ToString();
                objParallelDatabaseExport.LogTimeFormat = dt.Rows[0]["LogTimeFormat"].ToString();
                objParallelDatabaseExport.RFIDMappedField = dt.Rows[0]["RFIDMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeMappedField = dt.Rows[0]["LogDateTimeMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeFormat = dt.Rows[0]["LogDateTimeFormat"].ToString();
                objParallelDatabaseExport.DeviceNameMappedField = dt.Rows[0]["DeviceNameMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdMappedField = dt.Rows[0]["DeviceIdMappedField"].ToString();
                // Unlike EmployeeCodeLength, this prefix length is numeric. NULL maps to 0 here,
                // and there is no later normalization step.
                objParallelDatabaseExport.DeviceIdPrefixLength = dt.Rows[0]["DeviceIdPrefixLength"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["DeviceIdPrefixLength"]) : 0;
                objParallelDatabaseExport.DeviceIdPrefixText = dt.Rows[0]["DeviceIdPrefixText"].ToString();
                objParallelDatabaseExport.EmpCodeFieldName = dt.Rows[0]["EmpCodeFieldName"].ToString();
                // Stored as text like EmployeeCodeLength. A blank or NULL value is turned into "0"
                // after the row block.
                objParallelDatabaseExport.EmpCodePrefixLength = dt.Rows[0]["EmpCodePrefixLength"].ToString();
                objParallelDatabaseExport.IsEmpCodePrefixText = dt.Rows[0]["IsEmpCodePrefixText"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpCodePrefixText"]) : 0;
                objParallelDatabaseExport.EmpCodePrefixText = dt.Rows[0]["EmpCodePrefixText"].ToString();
                objParallelDatabaseExport.RFIDNoWithIssueNoMappedField = dt.Rows[0]["RFIDNoWithIssueNoMappedField"].ToString();
                objParallelDatabaseExport.RFIDIssueNoMappedField = dt.Rows[0]["RFIDIssueNoMappedField"].ToString();
                objParallelDatabaseExport.IsEmpDeviceCodeUnique = dt.Rows[0]["IsEmpDeviceCodeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpDeviceCodeUnique"]) : 0;
                objParallelDatabaseExport.IsEmpCodeUnique = dt.Rows[0]["IsEmpCodeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpCodeUnique"]) : 0;
                objParallelDatabaseExport.IsLogDateUnique = dt.Rows[0]["IsLogDateUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogDateUnique"]) : 0;
                objParallelDatabaseExport.IsLogTimeUnique = dt.Rows[0]["IsLogTimeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogTimeUnique"]) : 0;
                objParallelDatabaseExport.IsLogDateTimeUnique = dt.Rows[0]["IsLogDateTimeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogDateTimeUnique"]) : 0;
                objParallelDatabaseExport.IsRFIDUnique = dt.Rows[0]["IsRFIDUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsRFIDUnique"]) : 0;
                objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique = dt.Rows[0]["IsRFIDNoWithIssueNoUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsRFIDNoWithIssueNoUnique"]) : 0;
                // The explicit DBNull test gives the same "" that ToString() would give, so
                // MachineId is never null once a row was read.
                objParallelDatabaseExport.MachineId = dt.Rows[0]["MachineId"] == DBNull.Value ? "" : dt.Rows[0]["MachineId"].ToString();
                // These reads sit in a try block whose catch discards the exception. If a column
                // is absent, the indexer throws, the properties assigned before it keep their
                // values, and the remaining ones stay at their defaults. For example, with
                // VerifyModeMappedField missing, SerialNumber, DeviceFName and VerifyMode are set
                // but EmployeeNameMappedField onward are not. The method still returns normally.
                try
                {
                    objParallelDatabaseExport.SerialNumber = dt.Rows[0]["SerialNumber"] == DBNull.Value ? "" : dt.Rows[0]["SerialNumber"].ToString();
                    objParallelDatabaseExport.DeviceFName = dt.Rows[0]["DeviceFName"] == DBNull.Value ? "" : dt.Rows[0]["DeviceFName"].ToString();
                    objParallelDatabaseExport.VerifyMode = dt.Rows[0]["VerifyMode"] == DBNull.Value ? "" : dt.Rows[0]["VerifyMode"].ToString();
                    objParallelDatabaseExport.VerifyModeMappedField = dt.Rows[0]["VerifyModeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["VerifyModeMappedField"].ToString();
                    objParallelDatabaseExport.EmployeeNameMappedField = dt.Rows[0]["EmployeeNameMappedField"] == DBNull.Value ? "" : dt.Rows[0]["EmployeeNameMappedField"].ToString();
                    objParallelDatabaseExport.TemperatureMappedFiled = dt.Rows[0]["TemperatureMappedFiled"] == DBNull.Value ? "" : dt.Rows[0]["TemperatureMappedFiled"].ToString();
                    objParallelDatabaseExport.BranchNameMappedField = dt.Rows[0]["BranchNameMappedField"] == DBNull.Value ? "" : dt.Rows[0]["BranchNameMappedField"].ToString();
                }
                catch (Exception e) { }
            }
            // This runs whether or not a row was found, so it covers both the empty-table case and
            // a NULL or whitespace column. Either way the property ends up as "0".
            if (string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmployeeCodeLength))
            {
                objParallelDatabaseExport.EmployeeCodeLength = "0";
            }
            // Same normalization for the second text-typed length. "  " or "" becomes "0", while a
            // value such as "3" is left as is.
            if (string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmpCodePrefixLength))
            {
                objParallelDatabaseExport.EmpCodePrefixLength = "0";
            }
            // The table is only needed for the copy. All values were converted to strings or Int16
            // first, so the returned object holds no reference into the disposed table.
            dt.Dispose();
            return objParallelDatabaseExport;
        }

        /// <summary>
        /// Asynchronous twin of GetParallelDatabaseExportDetails with the same column mapping and
        /// defaults. The only difference is that the table is loaded through
        /// eTime_ReturnDataTableAsync, which receives an empty string as its second argument.
        /// </summary>
        public async Task<ParallelDatabaseExport> GetParallelDatabaseExportDetailsAsync()
        {
            ParallelDatabaseExport objParallelDatabaseExport = new ParallelDatabaseExport();
            string sQuery = "select * from ParallelDatabaseExportDetails";
            // The thread is released while the query runs. The mapping below runs after the await
            // completes and only touches the local table.
            DataTable dt = await eTime_ReturnDataTableAsync(sQuery, "");
            if (dt.Rows.Count > 0)
            {
                // As in the synchronous version, a NULL here throws from Convert.ToInt16 instead
                // of defaulting to 0.
                objParallelDatabaseExport.IsParallelDatabaseExport = Convert.ToInt16(dt.Rows[0]["IsParallelDatabaseExport"]);
                objParallelDatabaseExport.DatabaseType = dt.Rows[0]["DatabaseType"].ToString();
                objParallelDatabaseExport.Authentication = dt.Rows[0]["Authentication"].ToString();
                objParallelDatabaseExport.DatabaseServer = dt.Rows[0]["DatabaseServer"].ToString();
                objParallelDatabaseExport.DatabaseName = dt.Rows[0]["DatabaseName"].ToString();
                objParallelDatabaseExport.UserName = dt.Rows[0]["UserName"].ToString();
                objParallelDatabaseExport.DatabasePassword = dt.Rows[0]["DatabasePassword"].ToString();
                objParallelDatabaseExport.ServiceName = dt.Rows[0]["ServiceName"].ToString();
                objParallelDatabaseExport.PortNumber = dt.Rows[0]["PortNumber"].ToString();
                objParallelDatabaseExport.FilePath = dt.Rows[0]["FilePath"].ToString();
                objParallelDatabaseExport.TableNameMappedField = dt.Rows[0]["TableNameMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeMappedField = dt.Rows[0]["EmployeeCodeMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeLength = dt.Rows[0]["EmployeeCodeLength"].ToString();
                // NULL-safe flags fall back to 0. Columns read with plain ToString() fall back to
                // "".
                objParallelDatabaseExport.IsEmployeeCodePrefix = dt.Rows[0]["IsEmployeeCodePrefix"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmployeeCodePrefix"]) : 0;
                objParallelDatabaseExport.EmployeeCodePrefixText = dt.Rows[0]["EmployeeCodePrefixText"].ToString();
                objParallelDatabaseExport.LogDateMappedField = dt.Rows[0]["LogDateMappedField"].ToString();
                objParallelDatabaseExport.LogDateFormat = dt.Rows[0]["LogDateFormat"].ToString();
                objParallelDatabaseExport.PunchDirectionMappedField = dt.Rows[0]["PunchDirectionMappedField"].ToString();
                objParallelDatabaseExport.PunchDirectionInName = dt.Rows[0]["PunchDirectionInName"].ToString();
                objParallelDatabaseExport.PunchDirectionOutName = dt.Rows[0]["PunchDirectionOutName"].ToString();
                objParallelDatabaseExport.WorkCodeMappedField = dt.Rows[0]["WorkCodeMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateMappedField = dt.Rows[0]["DownloadDateMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateFormat = dt.Rows[0]["DownloadDateFormat"].ToString();
                objParallelDatabaseExport.ReservedField1MappedField = dt.Rows[0]["ReservedField1MappedField"].ToString();
                objParallelDatabaseExport.ReservedField1MappedFieldValue = dt.Rows[0]["ReservedField1MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField2MappedField = dt.Rows[0]["ReservedField2MappedField"].ToString();
                objParallelDatabaseExport.ReservedField2MappedFieldValue = dt.Rows[0]["ReservedField2MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField3MappedField = dt.Rows[0]["ReservedField3MappedField"].ToString();
                objParallelDatabaseExport.ReservedField3MappedFieldValue = dt.Rows[0]["ReservedField3MappedFieldValue"].ToString();
                objParallelDatabaseExport.LogTimeMappedField = dt.Rows[0]["LogTimeMappedField"].ToString();
                objParallelDatabaseExport.LogTimeFormat = dt.Rows[0]["LogTimeFormat"].ToString();
                objParallelDatabaseExport.RFIDMappedField = dt.Rows[0]["RFIDMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeMappedField = dt.Rows[0]["LogDateTimeMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeFormat = dt.Rows[0]["LogDateTimeFormat"].ToString();
                objParallelDatabaseExport.DeviceNameMappedField = dt.Rows[0]["DeviceNameMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdMappedField = dt.Rows[0]["DeviceIdMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdPrefixLength = dt.Rows[0]["DeviceIdPrefixLength"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["DeviceIdPrefixLength"]) : 0;
                objParallelDatabaseExport.DeviceIdPrefixText = dt.Rows[0]["DeviceIdPrefixText"].ToString();
                objParallelDatabaseExport.EmpCodeFieldName = dt.Rows[0]["EmpCodeFieldName"].ToString();
                objParallelDatabaseExport.EmpCodePrefixLength = dt.Rows[0]["EmpCodePrefixLength"].ToString();
                objParallelDatabaseExport.IsEmpCodePrefixText = dt.Rows[0]["IsEmpCodePrefixText"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpCodePrefixText"]) : 0;
                objParallelDatabaseExport.EmpCodePrefixText = dt.Rows[0]["EmpCodePrefixText"].ToString();
                objParallelDatabaseExport.RFIDNoWithIssueNoMappedField = dt.Rows[0]["RFIDNoWithIssueNoMappedField"].ToString();
                objParallelDatabaseExport.RFIDIssueNoMappedField = dt.Rows[0]["RFIDIssueNoMappedField"].ToString();
                objParallelDatabaseExport.IsEmpDeviceCodeUnique = dt.Rows[0]["IsEmpDeviceCodeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpDeviceCodeUnique"]) : 0;
                objParallelDatabaseExport.IsEmpCodeUnique = dt.Rows[0]["IsEmpCodeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmpCodeUnique"]) : 0;
                objParallelDatabaseExport.IsLogDateUnique = dt.Rows[0]["IsLogDateUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogDateUnique"]) : 0;
                objParallelDatabaseExport.IsLogTimeUnique = dt.Rows[0]["IsLogTimeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogTimeUnique"]) : 0;
                objParallelDatabaseExport.IsLogDateTimeUnique = dt.Rows[0]["IsLogDateTimeUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsLogDateTimeUnique"]) : 0;
                objParallelDatabaseExport.IsRFIDUnique = dt.Rows[0]["IsRFIDUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsRFIDUnique"]) : 0;
                objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique = dt.Rows[0]["IsRFIDNoWithIssueNoUnique"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsRFIDNoWithIssueNoUnique"]) : 0;
                objParallelDatabaseExport.MachineId = dt.Rows[0]["MachineId"] == DBNull.Value ? "" : dt.Rows[0]["MachineId"].ToString();
                // The same discarding try block as the synchronous version. A missing column
                // leaves the properties after it unset, but the method still completes.
                try
                {
                    objParallelDatabaseExport.SerialNumber = dt.Rows[0]["SerialNumber"] == DBNull.Value ? "" : dt.Rows[0]["SerialNumber"].ToString();
                    objParallelDatabaseExport.DeviceFName = dt.Rows[0]["DeviceFName"] == DBNull.Value ? "" : dt.Rows[0]["DeviceFName"].ToString();
                    objParallelDatabaseExport.VerifyMode = dt.Rows[0]["VerifyMode"] == DBNull.Value ? "" : dt.Rows[0]["VerifyMode"].ToString();
                    objParallelDatabaseExport.VerifyModeMappedField = dt.Rows[0]["VerifyModeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["VerifyModeMappedField"].ToString();
                    objParallelDatabaseExport.EmployeeNameMappedField = dt.Rows[0]["EmployeeNameMappedField"] == DBNull.Value ? "" : dt.Rows[0]["EmployeeNameMappedField"].ToString();
                    objParallelDatabaseExport.TemperatureMappedFiled = dt.Rows[0]["TemperatureMappedFiled"] == DBNull.Value ? "" : dt.Rows[0]["TemperatureMappedFiled"].ToString();
                    objParallelDatabaseExport.BranchNameMappedField = dt.Rows[0]["BranchNameMappedField"] == DBNull.Value ? "" : dt.Rows[0]["BranchNameMappedField"].ToString();
                }
                catch (Exception e) { }
            }
            // Normalizes blank lengths to "0" after the row block, covering the no-row case as
            // well as NULL or whitespace columns.
            if (string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmployeeCodeLength))
            {
                objParallelDatabaseExport.EmployeeCodeLength = "0";
            }
            if (string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmpCodePrefixLength))
            {
                objParallelDatabaseExport.EmpCodePrefixLength = "0";
            }
            // All values are already copied out, so disposing the table does not affect the
            // returned object.
            dt.Dispose();
            return objParallelDatabaseExport;
        }
        #endregion

        #region GetParallelAttExportDetails
        /// <summary>
        /// Loads the parallel attendance export settings from the first row of
        /// ParallelAttExportDetails. CloudAccountName is passed unchanged to eTime_ReturnDataTable
        /// and defaults to an empty string.
        /// </summary>
        public ParallelAttExport GetParallelAttExportDetails(string CloudAccountName = "")
        {
            ParallelAttExport objParallelAttExport = new ParallelAttExport();
            string sQuery = "select * from ParallelAttExportDetails";
            // The only argument this method adds to the query call is the account name. The SQL
            // text does not change with it.
            DataTable dt = eTime_ReturnDataTable(sQuery, CloudAccountName);
            if (dt.Rows.Count > 0)
            {
                // No DBNull check on this flag. A NULL throws InvalidCastException from
                // Convert.ToInt16 and aborts the method.
                objParallelAttExport.IsParallelAttExport = Convert.ToInt16(dt.Rows[0]["IsParallelAttExport"]);
                objParallelAttExport.DatabaseType = dt.Rows[0]["DatabaseType"].ToString();
                objParallelAttExport.Authentication = dt.Rows[0]["Authentication"].ToString();
                objParallelAttExport.DatabaseServer = dt.Rows[0]["DatabaseServer"].ToString();
                objParallelAttExport.DatabaseName = dt.Rows[0]["DatabaseName"].ToString();
                objParallelAttExport.UserName = dt.Rows[0]["UserName"].ToString();
                objParallelAttExport.DatabasePassword = dt.Rows[0]["DatabasePassword"].ToString();
                objParallelAttExport.ServiceName = dt.Rows[0]["ServiceName"].ToString();
                objParallelAttExport.PortNumber = dt.Rows[0]["PortNumber"].ToString();
                objParallelAttExport.FilePath = dt.Rows[0]["FilePath"].ToString();
                objParallelAttExport.TableNameMappedField = dt.Rows[0]["TableNameMappedField"].ToString();
                objParallelAttExport.EmployeeCodeMappedField = dt.Rows[0]["EmployeeCodeMappedField"].ToString();
                objParallelAttExport.EmployeeCodeLength = dt.Rows[0]["EmployeeCodeLength"].ToString();
                objParallelAttExport.IsEmployeeCodePrefix = dt.Rows[0]["IsEmployeeCodePrefix"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsEmployeeCodePrefix"]) : 0;
                objParallelAttExport.EmployeeCodePrefixText = dt.Rows[0]["EmployeeCodePrefixText"].ToString();
                // Reserved field names and values use plain ToString(), so a NULL becomes "".
                objParallelAttExport.ReservedField1MappedField = dt.Rows[0]["ReservedField1MappedField"].ToString();
                objParallelAttExport.ReservedField1MappedFieldValue = dt.Rows[0]["ReservedField1MappedFieldValue"].ToString();
                objParallelAttExport.ReservedField2MappedField = dt.Rows[0]["ReservedField2MappedField"].ToString();
                objParallelAttExport.ReservedField2MappedFieldValue = dt.Rows[0]["ReservedField2MappedFieldValue"].ToString();
                objParallelAttExport.ReservedField3MappedField = dt.Rows[0]["ReservedField3MappedField"].ToString();
                objParallelAttExport.ReservedField3MappedFieldValue = dt.Rows[0]["ReservedField3MappedFieldValue"].ToString();
                // From here on, each mapped field name has an explicit NULL-to-"" check. The
                // result matches ToString() on DBNull, so every mapped field is a non-null string.
                objParallelAttExport.AttendanceDateMappedField = dt.Rows[0]["AttendanceDateMappedField"] == DBNull.Value ? "" : dt.Rows[0]["AttendanceDateMappedField"].ToString();
                objParallelAttExport.ShiftCodeMappedField = dt.Rows[0]["ShiftCodeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["ShiftCodeMappedField"].ToString();
                objParallelAttExport.ShiftBeginTimeMappedField = dt.Rows[0]["ShiftBeginTimeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["ShiftBeginTimeMappedField"].ToString();
                objParallelAttExport.ShiftEndTimeMappedField = dt.Rows[0]["ShiftEndTimeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["ShiftEndTimeMappedField"].ToString();
                objParallelAttExport.InTimeMappedField = dt.Rows[0]["InTimeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["InTimeMappedField"].ToString();
                objParallelAttExport.OutTimeMappedField = dt.Rows[0]["OutTimeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["OutTimeMappedField"].ToString();
                objParallelAttExport.LateByMappedField = dt.Rows[0]["LateByMappedField"] == DBNull.Value ? "" : dt.Rows[0]["LateByMappedField"].ToString();
                objParallelAttExport.EarlyByMappedField = dt.Rows[0]["EarlyByMappedField"] == DBNull.Value ? "" : dt.Rows[0]["EarlyByMappedField"].ToString();
                objParallelAttExport.WorkDurationMappedField = dt.Rows[0]["WorkDurationMappedField"] == DBNull.Value ? "" : dt.Rows[0]["WorkDurationMappedField"].ToString();
                objParallelAttExport.TotalDurationMappedField = dt.Rows[0]["TotalDurationMappedField"] == DBNull.Value ? "" : dt.Rows[0]["TotalDurationMappedField"].ToString();
                objParallelAttExport.OverTimeMappedField = dt.Rows[0]["OverTimeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["OverTimeMappedField"].ToString();
                objParallelAttExport.StatusCodeMappedField = dt.Rows[0]["StatusCodeMappedField"] == DBNull.Value ? "" : dt.Rows[0]["StatusCodeMappedField"].ToString();
                objParallelAttExport.StatusMappedField = dt.Rows[0]["StatusMappedField"] == DBNull.Value ? "" : dt.Rows[0]["StatusMappedField"].ToString();
                objParallelAttExport.EmpNameMappedField = dt.Rows[0]["EmpNameMappedField"] == DBNull.Value ? "" : dt.Rows[0]["EmpNameMappedField"].ToString();
                objParallelAttExport.DepartmentMappedField = dt.Rows[0]["DepartmentMappedField"] == DBNull.Value ? "" : dt.Rows[0]["DepartmentMappedField"].ToString();
                objParallelAttExport.EmpLocationMappedField = dt.Rows[0]["EmpLocationMappedField"] == DBNull.Value ? "" : dt.Rows[0]["EmpLocationMappedField"].ToString();
                objParallelAttExport.PunchRecordsMappedField = dt.Rows[0]["PunchRecordsMappedField"] == DBNull.Value ? "" : dt.Rows[0]["PunchRecordsMappedField"].ToString();
                objParallelAttExport.EmployeeCodeInDeviceMappedField = dt.Rows[0]["EmployeeCodeInDeviceMappedField"] == DBNull.Value ? "" : dt.Rows[0]["EmployeeCodeInDeviceMappedField"].ToString();
                objParallelAttExport.EmployeeLocationMappedField = dt.Rows[0]["EmployeeLocationMappedField"] == DBNull.Value ? "" : dt.Rows[0]["EmployeeLocationMappedField"].ToString();
                // Flag pattern: NULL gives 0, otherwise Int16. For example, a stored 1 gives 1.
                objParallelAttExport.IsInTimeDataTime = dt.Rows[0]["IsInTimeDataTime"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsInTimeDataTime"]) : 0;
                objParallelAttExport.IsOutTimeDataTime = dt.Rows[0]["IsOutTimeDataTime"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOutTimeDataTime"]) : 0;
                // When no format is stored, the out time format defaults to the .NET custom
                // pattern "HH:mm:ss" (24-hour clock, two-digit parts), so 1:05:09 PM is written as
                // "13:05:09". A stored format is used exactly as given.
                objParallelAttExport.OutTimeDateFormat = dt.Rows[0]["OutTimeDateFormat"] == DBNull.Value ? "HH:mm:ss" : dt.Rows[0]["OutTimeDateFormat"].ToString();
                // The in time format gets the same "HH:mm:ss" default, so both times format alike
                // unless one column holds its own pattern.
                objParallelAttExport.InTimeDateFormat = dt.Rows[0]["InTimeDateFormat"] == DBNull.Value ? "HH:mm:ss" : dt.Rows[0]["InTimeDateFormat"].ToString();
                dt.Dispose();
            }
            // When the table is empty, this returns the object as constructed, with no properties
            // assigned.
            return objParallelAttExport;
        }
        #endregion

        #region GetManagerReminderDetails
        /// <summary>
        /// Reads the manager reminder e-mail subject, body and signature from the first row of
        /// ManagerReminderSettings. AccountName is passed unchanged to the query helper.
        /// </summary>
        public ManagerReminderDetails GetManagerReminderDetails(string AccountName = "")
        {
            ManagerReminderDetails objManagerReminderDetails = new ManagerReminderDetails();
            string sQuery = "select * from ManagerReminderSettings";
            DataTable dt = eTime_ReturnDataTable(sQuery, AccountName);
            if (dt.Rows.Count > 0)
            {
                // A NULL here becomes a single space, not "". A test with string.IsNullOrEmpty
                // therefore treats it as present, while string.IsNullOrWhiteSpace treats it as
                // blank.
                objManagerReminderDetails.ManagerReminderSubject = dt.Rows[0]["ManagerReminderSubject"] == DBNull.Value ? " " : dt.Rows[0]["ManagerReminderSubject"].ToString();
                objManagerReminderDetails.ManagerReminderBody = dt.Rows[0]["ManagerReminderBody"] == DBNull.Value ? " " : dt.Rows[0]["ManagerReminderBody"].ToString();
                objManagerReminderDetails.ManagerReminderSignature = dt.Rows[0]["ManagerReminderSignature"] == DBNull.Value ? " " : dt.Rows[0]["ManagerReminderSignature"].ToString();
            }
            // Disposed on both paths, whether or not a row was found.
            dt.Dispose();
            return objManagerReminderDetails;
        }
        #endregion

        #region GetMemoSettingsDetails

        /// <summary>
        /// Reads the memo subject, body and signature templates, plus the CC settings, from the
        /// first row of MasterSettings.
        /// </summary>
        public MemoDetails GetMemoSettingsDetails()
        {
            MemoDetails objMemoDetails = new MemoDetails();
            // Unlike the other readers, this query names its columns, so only these 17 columns are
            // fetched from MasterSettings and each one is read below.
            string sQuery = "select MemoSignature,MemoAbsentSubject,MemoAbsentText,MemoLateEarlySubject,MemoLateEarlyText,MemoMissedPunchSubject,MemoMissedPunchText,MemoHalfDayForLateEarlySubject,CCMailId,IsIncludeManagerInCC,MemoLateSubject,MemoLateText,MemoEarlySubject,MemoEarlyText,MemoAllEmpSignature,MemoAllEmpSubject,MemoAllEmpText from MasterSettings";
            DataTable dt = eTime_ReturnDataTable(sQuery);
            if (dt.Rows.Count > 0)
            {
                // Template text uses plain ToString(), so a NULL subject or body becomes "".
                objMemoDetails.MemoSignature = dt.Rows[0]["MemoSignature"].ToString();
                objMemoDetails.MemoAbsentSubject = dt.Rows[0]["MemoAbsentSubject"].ToString();
                objMemoDetails.MemoAbsentText = dt.Rows[0]["MemoAbsentText"].ToString();
                objMemoDetails.MemoLateEarlySubject = dt.Rows[0]["MemoLateEarlySubject"].ToString();
                objMemoDetails.MemoLateEarlyText = dt.Rows[0]["MemoLateEarlyText"].ToString();
                objMemoDetails.MemoMissedPunchSubject = dt.Rows[0]["MemoMissedPunchSubject"].ToString();
                objMemoDetails.MemoMissedPunchText = dt.Rows[0]["MemoMissedPunchText"].ToString();
                objMemoDetails.MemoHalfDayForLateEarlySubject = dt.Rows[0]["MemoHalfDayForLateEarlySubject"].ToString();
                // The conditional replaces DBNull with "" before Convert.ToString runs, so
                // CCMailId is "" when NULL and the stored text otherwise.
                objMemoDetails.CCMailId = Convert.ToString(dt.Rows[0]["CCMailId"] == DBNull.Value ? "" : dt.Rows[0]["CCMailId"]);
                // The && short-circuits on NULL, so Convert.ToBoolean only runs on a real value. A
                // NULL gives false, and a stored 1 or true gives true.
                objMemoDetails.IsIncludeManagerInCC = dt.Rows[0]["IsIncludeManagerInCC"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsIncludeManagerInCC"]);
                objMemoDetails.MemoLateSubject = dt.Rows[0]["MemoLateSubject"].ToString();
                objMemoDetails.MemoLateText = dt.Rows[0]["MemoLateText"].ToString();
                objMemoDetails.MemoEarlySubject = dt.Rows[0]["MemoEarlySubject"].ToString();
                objMemoDetails.MemoEarlyText = dt.Rows[0]["MemoEarlyText"].ToString();
                // The all-employee memo has its own signature, separate from MemoSignature at the
                // top of this block.
                objMemoDetails.MemoAllEmpSignature = dt.Rows[0]["MemoAllEmpSignature"].ToString();
                objMemoDetails.MemoAllEmpSubject = dt.Rows[0]["MemoAllEmpSubject"].ToString();
                objMemoDetails.MemoAllEmpText = dt.Rows[0]["MemoAllEmpText"].ToString();
            }
            dt.Dispose();
            return objMemoDetails;
        }

        #endregion

        #region GetWebSMSSettings
        /// <summary>
        /// Reads the web SMS schedule flags, times, statuses and last-run values from the first row
        /// of WebSMSSettings.
        /// </summary>
        public WebSMSSettings GetWebSMSSettings()
        {
            WebSMSSettings objGetWebSMSSettings = new WebSMSSettings();
            string sQuery = "select * from WebSMSSettings";
            DataTable dt = eTime_ReturnDataTable(sQuery);
            if (dt.Rows.Count > 0)
            {
                // These three flags have no DBNull check. A NULL makes Convert.ToBoolean throw
                // InvalidCastException, so each column must hold a value whenever a row exists.
                objGetWebSMSSettings.IsAllInOut = Convert.ToBoolean(dt.Rows[0]["IsAllInOut"]);
                objGetWebSMSSettings.IsPresent = Convert.ToBoolean(dt.Rows[0]["IsPresent"]);
                objGetWebSMSSettings.IsAbsent = Convert.ToBoolean(dt.Rows[0]["IsAbsent"]);
                objGetWebSMSSettings.AllInOutStatus = dt.Rows[0]["AllInOutStatus"].ToString();
                // Status, schedule and last-run values are kept as text. If a column is a date
                // type, ToString() formats it with the current culture, so the resulting string
                // can differ between machines.
                objGetWebSMSSettings.AllInOutLastRun = dt.Rows[0]["AllInOutLastRun"].ToString();
                objGetWebSMSSettings.PresentScheduleTime = dt.Rows[0]["PresentScheduleTime"].ToString();
                objGetWebSMSSettings.PresentCurrentStatus = dt.Rows[0]["PresentCurrentStatus"].ToString();
                objGetWebSMSSettings.PresentLastRun = dt.Rows[0]["PresentLastRun"].ToString();
                // Absent scheduling mirrors the present scheduling fields above: schedule time,
                // current status and last run, each as text.
                objGetWebSMSSettings.AbsentScheduleTime = dt.Rows[0]["AbsentScheduleTime"].ToString();
                objGetWebSMSSettings.AbsentCurrentStatus = dt.Rows[0]["AbsentCurrentStatus"].ToString();
                objGetWebSMSSettings.AbsenttLastRun = dt.Rows[0]["AbsenttLastRun"].ToString();
            }
            // Disposed on both paths. The returned object holds only copied booleans and strings.
            dt.Dispose();
            return objGetWebSMSSettings;
        }
        #endregion

        #region GetCustomizeReportSettingsDetails
        /// <summary>
        /// Reads the customized report layout from the first row of CustomizeReport. There are two
        /// group columns and thirty-one field columns, each copied to the property of the same
        /// name.
        /// </summary>
        public CustomizeReport GetCustomizeReportSettingsDetails()
        {
            CustomizeReport objCustomizeReport = new CustomizeReport();
            // With select *, every one of the 33 names read below must exist in the table, or the
            // DataRow indexer throws ArgumentException and no object is returned.
            string sQuery = "select * from CustomizeReport";
            DataTable dt = eTime_ReturnDataTable(sQuery);
            if (dt.Rows.Count > 0)
            {
                // Columns are copied by name, not by position. A NULL group or field becomes ""
                // through DBNull.ToString(), so all 33 properties are non-null strings after a row
                // is read.
                objCustomizeReport.Group1 = dt.Rows[0]["Group1"].ToString();
                objCustomizeReport.Group2 = dt.Rows[0]["Group2"].ToString();
                objCustomizeReport.Field1 = dt.Rows[0]["Field1"].ToString();
                objCustomizeReport.Field2 = dt.Rows[0]["Field2"].ToString();
                objCustomizeReport.Field3 = dt.Rows[0]["Field3"].ToString();
                objCustomizeReport.Field4 = dt.Rows[0]["Field4"].ToString();
                objCustomizeReport.Field5 = dt.Rows[0]["Field5"].ToString();
                objCustomizeReport.Field6 = dt.Rows[0]["Field6"].ToString();
                objCustomizeReport.Field7 = dt.Rows[0]["Field7"].ToString();
                objCustomizeReport.Field8 = dt.Rows[0]["Field8"].ToString();
                objCustomizeReport.Field9 = dt.Rows[0]["Field9"].ToString();
                objCustomizeReport.Field10 = dt.Rows[0]["Field10"].ToString();
                objCustomizeReport.Field11 = dt.Rows[0]["Field11"].ToString();
                objCustomizeReport.Field12 = dt.Rows[0]["Field12"].ToString();
                objCustomizeReport.Field13 = dt.Rows[0]["Field13"].ToString();
                objCustomizeReport.Field14 = dt.Rows[0]["Field14"].ToString();
                objCustomizeReport.Field15 = dt.Rows[0]["Field15"].ToString();
                objCustomizeReport.Field16 = dt.Rows[0]["Field16"].ToString();
                objCustomizeReport.Field17 = dt.Rows[0]["Field17"].ToString();
                objCustomizeReport.Field18 = dt.Rows[0]["Field18"].ToString();
                objCustomizeReport.Field19 = dt.Rows[0]["Field19"].ToString();
                objCustomizeReport.Field20 = dt.Rows[0]["Field20"].ToString();
                objCustomizeReport.Field21 = dt.Rows[0]["Field21"].ToString();
                objCustomizeReport.Field22 = dt.Rows[0]["Field22"].ToString();
                objCustomizeReport.Field23 = dt.Rows[0]["Field23"].ToString();
                objCustomizeReport.Field24 = dt.Rows[0]["Field24"].ToString();
                objCustomizeReport.Field25 = dt.Rows[0]["Field25"].ToString();
                objCustomizeReport.Field26 = dt.Rows[0]["Field26"].ToString();
                objCustomizeReport.Field27 = dt.Rows[0]["Field27"].ToString();
                objCustomizeReport.Field28 = dt.Rows[0]["Field28"].ToString();
                objCustomizeReport.Field29 = dt.Rows[0]["Field29"].ToString();
                objCustomizeReport.Field30 = dt.Rows[0]["Field30"].ToString();
                objCustomizeReport.Field31 = dt.Rows[0]["Field31"].ToString();
            }
            // Runs whether or not a row was found. With an empty table, the returned object keeps
            // its constructed defaults.
            dt.Dispose();
            return objCustomizeReport;
        }
        #endregion
    }
}
