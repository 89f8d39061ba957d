/*
 * Copies one attendance punch into a separately configured "parallel" database, and adds
 * employee-sync columns to the main DataCollectorService table. InsertParallelDatabaseLogs reads
 * its mapping from a ParallelDatabaseExport object. It formats the punch's date and time values
 * and looks up the device, card number and branch from the shared device table and the main
 * database. It then builds an INSERT whose column list and value list are filled in the same order
 * from the mapped fields that are non-blank. Before inserting, it runs a "Select 1" probe on the
 * columns flagged as unique and inserts only when no row comes back. The probe and insert go
 * through SqlClient, MySql or OleDb, chosen by the export's DatabaseType, while the lookups use
 * the main database through the inherited eTime_ helpers.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        /// <summary>
        /// Doubles every single quote so the value can sit between the quotes of a SQL string
        /// literal; for example O'Neil becomes O''Neil. Null goes back as null, which string
        /// concatenation then turns into an empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Writes a single punch to the export database described by objParallelDatabaseExport.
        /// objDevicesDatatable must have the DeviceId, SerialNumber, MachineId, DeviceFName,
        /// DeviceSName, DeviceType and DeviceDirection columns. The incoming DownloadDate value is
        /// replaced by the current time. The export object is changed in place: its three
        /// ReservedField*MappedFieldValue strings have $$LogDate$$ substituted, so a later call
        /// with the same object finds no token left in them. Temperature defaults to empty and is
        /// written only when a temperature column is mapped.
        /// </summary>
        public void InsertParallelDatabaseLogs(ParallelDatabaseExport objParallelDatabaseExport, DataTable objDevicesDatatable,
           string EmployeeCodeInDevice, string EmpCode, string LogDate, string DownloadDate, string punchDirection, string WorkCode, string DeviceId,
           string VerifyMode, string EmployeeName, string Temperature = "")
        {

            // Cloud deployments skip the parallel export entirely, and nothing is looked up,
            // logged or written.
            if (DatabaseGlobal.IsCloudApp)
            {
                return;
            }
            // Stays false for the whole method, so the Oracle connection string further down is
            // built with the MSDAORA provider.
            bool IsMySqlOracle = false;

            string Select = string.Empty;
            string InsertQuery = string.Empty;
            string BranchName = "";
            string LogDateQueryPart;
            string LogDateTimeQueryPart;
            string DownloadDateQueryPart;
            // A single space is the RFID value written when no RFID column is mapped, because the
            // card lookup below runs only when RFIDMappedField is set.
            string RFID = " ";
            // These device fields stay empty when DeviceId has no row in objDevicesDatatable, and
            // the insert then writes empty literals for them.
            string SerialNumber = "";
            string MachineId = "";
            string DeviceName = "";
            string DeviceFName = "";
            string DeviceDirection = "";


            // For non-Oracle targets the log date becomes a quoted literal with " 00:00" appended,
            // so the time of day is dropped. With the blank-format default the result has the
            // shape 'yyyy-MM-dd 00:00'.
            if (objParallelDatabaseExport.DatabaseType != "Oracle")
            {
                LogDateQueryPart = "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ?
                    "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + " 00:00" + "'";
            }
            else
            {
                // Oracle wraps the text in To_Date with a fixed 'YYYY-MM-DD' mask, so a custom
                // LogDateFormat for an Oracle target has to produce text in that same shape.
                LogDateQueryPart = "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ?
                   "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + "','YYYY-MM-DD')";
            }


            // The time part is left unquoted here. Quotes are added where it is used, in the
            // insert values and in the uniqueness probe.
            string LogTimeQueryPart = Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogTimeFormat.Trim() == "" ?
                "HH:mm:ss" : objParallelDatabaseExport.LogTimeFormat);


            if (objParallelDatabaseExport.DatabaseType != "Oracle")
            {
                // Full timestamp literal. A blank LogDateTimeFormat falls back to yyyy-MM-dd
                // HH:mm:ss, which also matches the Oracle mask below.
                LogDateTimeQueryPart = "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ?
                  "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "'";
            }
            else
            {
                LogDateTimeQueryPart = "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ?
                       "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            }

            if (objParallelDatabaseExport.DatabaseType != "Oracle")
            {
                // The download timestamp is taken from the local clock at the moment of the
                // insert, not from the DownloadDate argument.
                DownloadDateQueryPart = "'" + Convert.ToDateTime(System.DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ?
                  "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "'";
            }
            else
            {
                DownloadDateQueryPart = "To_Date('" + Convert.ToDateTime(System.DateTime.Now).ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ?
                       "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            }

            // From here on DownloadDate holds a ready-made SQL fragment, either quoted or wrapped
            // in To_Date, and the caller's value is no longer used.
            DownloadDate = DownloadDateQueryPart;

            // Fills the $$LogDate$$ placeholder inside the configured reserved-field values with
            // the punch's date. Because the property itself is reassigned, the substitution
            // persists on the shared export object.
            objParallelDatabaseExport.ReservedField1MappedFieldValue = objParallelDatabaseExport.ReservedField1MappedFieldValue.Replace("$$LogDate$$", Convert.ToDateTime(LogDate).ToString("yyy-MM-dd"));
            objParallelDatabaseExport.ReservedField2MappedFieldValue = objParallelDatabaseExport.ReservedField2MappedFieldValue.Replace("$$LogDate$$", Convert.ToDateTime(LogDate).ToString("yyy-MM-dd"));
            objParallelDatabaseExport.ReservedField3MappedFieldValue = objParallelDatabaseExport.ReservedField3MappedFieldValue.Replace("$$LogDate$$", Convert.ToDateTime(LogDate).ToString("yyy-MM-dd"));


            // DataTable.Select puts DeviceId into the filter unquoted, so the expression compares
            // against the DeviceId column as written. The first matching row supplies the device
            // fields, and DeviceSName is what ends up in DeviceName.
            if (objDevicesDatatable.Select("DeviceId=" + DeviceId).Length > 0)
            {
                SerialNumber = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["SerialNumber"].ToString();
                MachineId = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["MachineId"].ToString();
                DeviceFName = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceFName"].ToString();
                DeviceName = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceSName"].ToString();
                string DeviceType = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceType"].ToString();
                DeviceDirection = objDevicesDatatable.Select("DeviceId=" + DeviceId)[0]["DeviceDirection"].ToString();
            }

            // Reduces the device's configured direction to a code. A fixed "In Device" gives "0"
            // and a fixed "Out Device" gives "1". The two mixed-direction settings keep the
            // direction reported with the punch. Any other setting, or a device that was not
            // found, leaves the code empty, and the direction renaming below is then skipped.
            string punchDirection_Source = "";
            if (DeviceDirection == "In Device")
            {
                punchDirection_Source = "0";
            }
            else if (DeviceDirection == "Out Device")
            {
                punchDirection_Source = "1";
            }
            else if (DeviceDirection == "System Direction(In\\Out Device)")
            {
                punchDirection_Source = punchDirection;
            }
            else if (DeviceDirection == "Alternate In\\Out Device")
            {
                punchDirection_Source = punchDirection;
            }
            // The card number is read from the main eTimeMate database, not the export database.
            // The row-limiting syntax therefore follows DatabaseGlobal.DatabaseType: TOP 1 in
            // general and ROWNUM = 1 for Oracle.
            if (!string.IsNullOrWhiteSpace(objParallelDatabaseExport.RFIDMappedField))
            {
                string RFIDQuery = "SELECT top 1 CardNumber FROM EmployeesBio  where  EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' and CardNumber is not null and CardNumber<>''";

                if (DatabaseGlobal.DatabaseType == "Oracle")
                {
                    RFIDQuery = "SELECT CardNumber FROM EmployeesBio  where  EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' and CardNumber is not null and ROWNUM = 1";
                }

                RFID = eTime_ExecuteScalarStr(RFIDQuery);
            }
            // Branch name is resolved in two steps, from the employee's active Employees row to
            // its CompanyId, and then to that company's short name in Companies.
            if (!string.IsNullOrWhiteSpace(objParallelDatabaseExport.BranchNameMappedField))
            {
                string Company = "Select CompanyId from Employees where RecordStatus=1 and EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                int CompanyId = eTime_ExecuteScalarInt(Company);
                Company = "Select CompanySName from Companies where RecordStatus=1 and CompanyId='" + CompanyId.ToString() + "'";
                BranchName = eTime_ExecuteScalarStr(Company);

            }
            // The connection string is chosen by the export's DatabaseType. It must match one of
            // "SQL Server", "MS Access", "Oracle" or "MY SQL" exactly. Any other value leaves it
            // empty, and that case falls through to the OleDb branch at the end.
            string cnString = string.Empty;
            if (objParallelDatabaseExport.DatabaseType == "SQL Server")
            {
                if (objParallelDatabaseExport.Authentication == "Windows Authentication")
                {
                    // Windows Authentication connects as the account running the process, so
                    // UserName and DatabasePassword are ignored.
                    cnString = "Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";Integrated Security=SSPI;";
                }
                else
                {
                    cnString = "Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";User ID=" + objParallelDatabaseExport.UserName + ";Password=" + objParallelDatabaseExport.DatabasePassword + ";";
                }
            }
            else if (objParallelDatabaseExport.DatabaseType == "MS Access")
            {
                // MS Access is opened as a file through the Jet OLE DB provider, using FilePath
                // instead of server and database name.
                cnString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelDatabaseExport.FilePath;
            }
            else if (objParallelDatabaseExport.DatabaseType == "Oracle")
            {
                if (IsMySqlOracle)
                {
                    cnString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = " +
                        "(ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))" +
                        "(CONNECT_DATA = (SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
                }
                else
                {
                    // Oracle is addressed by an inline TNS descriptor built from server, port and
                    // service name, so no tnsnames entry is needed.
                    cnString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = " +
                       "(ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA =" +
                       " (SERVER = DEDICATED)(SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
                }
            }
            else if (objParallelDatabaseExport.DatabaseType == "MY SQL")
            {
                // For a "localhost" server (any letter case) this short form without a port is
                // used. Any other host is replaced below by a form that also carries PortNumber.
                cnString = "Server=" + objParallelDatabaseExport.DatabaseServer + "; database=" + objParallelDatabaseExport.DatabaseName + "; UID=" + objParallelDatabaseExport.UserName +
                    "; password=" + objParallelDatabaseExport.DatabasePassword + ";SslMode=none;";

                if (objParallelDatabaseExport.DatabaseServer.ToLower() != "localhost")
                {
                    cnString = "datasource=" + objParallelDatabaseExport.DatabaseServer + ";port=" + objParallelDatabaseExport.PortNumber + ";username=" + objParallelDatabaseExport.UserName
                        + ";password=" + objParallelDatabaseExport.DatabasePassword + ";database=" + objParallelDatabaseExport.DatabaseName + ";SslMode=none;";
                }
            }
            // Left-pads the employee code to the configured length with a one-character pad. For
            // example "42" with length 6 and pad "0" becomes "000042". Convert.ToChar needs
            // EmpCodePrefixText to be exactly one character, and a code already at or above the
            // length is unchanged.
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
            {
                EmpCode = EmpCode.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmpCodePrefixLength), Convert.ToChar(objParallelDatabaseExport.EmpCodePrefixText));
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmployeeCodePrefix))
            {
                // Same padding rule for the device-side employee code. The padded value is what
                // gets inserted and what the uniqueness probe compares.
                EmployeeCodeInDevice = EmployeeCodeInDevice.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmployeeCodeLength), Convert.ToChar(objParallelDatabaseExport.EmployeeCodePrefixText));
            }

            if (objParallelDatabaseExport.DeviceIdPrefixText != "")
            {
                // Device id padding runs whenever DeviceIdPrefixText is non-empty, with no
                // separate on/off flag.
                DeviceId = DeviceId.PadLeft(Convert.ToInt16(objParallelDatabaseExport.DeviceIdPrefixLength), Convert.ToChar(objParallelDatabaseExport.DeviceIdPrefixText));
            }
            // Replaces the punch direction with the configured display name. "0", "3", "4" and
            // "in" count as In, and "1", "2", "3", "5" and "out" count as Out. The Out check runs
            // second, so a "3" ends up with the Out name when both names are configured. Codes in
            // neither list keep the original punchDirection.
            if (objParallelDatabaseExport.PunchDirectionInName != "")
            {
                if (punchDirection_Source == "0" || punchDirection_Source == "3" || punchDirection_Source == "4" || punchDirection_Source == "in")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionInName;
                }
            }

            if (objParallelDatabaseExport.PunchDirectionOutName != "")
            {
                if (punchDirection_Source == "1" || punchDirection_Source == "2" || punchDirection_Source == "3" || punchDirection_Source == "5" || punchDirection_Source == "out")
                {
                    punchDirection = objParallelDatabaseExport.PunchDirectionOutName;
                }
            }

            // Column list of the INSERT. Each mapped field that is non-blank adds its column here,
            // and the value block after "Values(" must test the same fields in the same order so
            // that columns and values line up.
            StringBuilder sb = new StringBuilder();
            sb.Append("Insert into " + objParallelDatabaseExport.TableNameMappedField.Trim() + "(");
            if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.EmployeeCodeMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.EmpCodeFieldName.Trim() + ",");
            }
            if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.LogDateMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.LogDateTimeMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.LogTimeMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.RFIDMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.DeviceNameMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.DeviceIdMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.PunchDirectionMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.WorkCodeMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.VerifyModeMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.VerifyModeMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.EmployeeNameMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.EmployeeNameMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.BranchNameMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.BranchNameMappedField.Trim() + ",");
            }

            if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.DownloadDateMappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.ReservedField1MappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.ReservedField2MappedField.Trim() + ",");
            }
            if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.ReservedField3MappedField.Trim() + ",");
            }
            // Here SerialNumber, DeviceFName and MachineId on the export object hold column names.
            // The values written for them come from the device row read earlier.
            if (objParallelDatabaseExport.SerialNumber != null && objParallelDatabaseExport.SerialNumber.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.SerialNumber.Trim() + ",");
            }
            if (objParallelDatabaseExport.DeviceFName != null && objParallelDatabaseExport.DeviceFName.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.DeviceFName.Trim() + ",");
            }
            if (objParallelDatabaseExport.MachineId != null && objParallelDatabaseExport.MachineId.Trim() != "")
            {
                sb.Append(objParallelDatabaseExport.MachineId.Trim() + ",");
            }
            if (!string.IsNullOrWhiteSpace(objParallelDatabaseExport.TemperatureMappedFiled))
            {
                sb.Append(objParallelDatabaseExport.TemperatureMappedFiled.Trim() + ",");
            }
            // Drops the trailing comma after the last column. If no column is mapped at all,
            // LastIndexOf returns -1 and Remove throws ArgumentOutOfRangeException.
            sb = new StringBuilder(sb.ToString().Remove(sb.ToString().LastIndexOf(",")));
            sb.Append(") Values(");
            // Snapshot of "Insert into T(cols) Values(" for the parameterised form. From here on,
            // sb collects literal values and spInsertQueryParam collects matching @placeholders in
            // parallel.
            string spInsertQueryParam = sb.ToString();
            // Collects a parameter for every mapped value. It is executed only on the SQL Server
            // path when IsUseParameterWithAdd is set, and is otherwise never attached to a
            // connection.
            SqlCommand objSqlCommand = new SqlCommand();
            if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(EmployeeCodeInDevice) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@EmployeeCodeInDevice,";
                    objSqlCommand.Parameters.AddWithValue("@EmployeeCodeInDevice", EmployeeCodeInDevice);
                }
            }
            if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(EmpCode) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@EmpCode,";
                    objSqlCommand.Parameters.AddWithValue("@EmpCode", EmpCode);
                }
            }
            if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
            {

                // The date fragments are appended as built, without escaping or extra quotes,
                // since they already carry their own quotes or To_Date wrapper.
                sb.Append(LogDateQueryPart + ",");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@parallelLogDate,";
                    // Trim('\'') strips only the outer quotes of the literal, so '<date> 00:00'
                    // goes in as the bare text. An Oracle To_Date fragment has no outer quotes and
                    // would stay unchanged.
                    objSqlCommand.Parameters.AddWithValue("@parallelLogDate", LogDateQueryPart.Trim('\''));
                }
            }
            if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
            {
                sb.Append(LogDateTimeQueryPart + ",");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@parallelLogDateTime,";
                    objSqlCommand.Parameters.AddWithValue("@parallelLogDateTime", LogDateTimeQueryPart.Trim('\''));
                }
            }
            if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
            {
                // LogTimeQueryPart was left unquoted above, so it is quoted and escaped here.
                sb.Append("'" + EscapeSqlLiteral(LogTimeQueryPart) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@parallelLogTime,";
                    objSqlCommand.Parameters.AddWithValue("@parallelLogTime", LogTimeQueryPart);
                }
            }
            if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(RFID) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@RFID,";
                    objSqlCommand.Parameters.AddWithValue("@RFID", RFID);
                }
            }
            if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
            {
                // Both RFID issue-number columns are always written as empty strings, whatever the
                // employee's card data.
                sb.Append("'',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@RFIDNoWithIssueNo,";
                    objSqlCommand.Parameters.AddWithValue("@RFIDNoWithIssueNo", "");
                }
            }
            if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
            {
                sb.Append("'',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@RFIDIssueNo,";
                    objSqlCommand.Parameters.AddWithValue("@RFIDIssueNo", "");
                }
            }
            if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(DeviceName) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@DeviceName,";
                    objSqlCommand.Parameters.AddWithValue("@DeviceName", DeviceName);
                }
            }
            if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(DeviceId) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@DeviceId,";
                    objSqlCommand.Parameters.AddWithValue("@DeviceId", DeviceId);
                }
            }
            if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(punchDirection) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@punchDirection,";
                    objSqlCommand.Parameters.AddWithValue("@punchDirection", punchDirection);
                }
            }
            if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(WorkCode) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@WorkCode,";
                    objSqlCommand.Parameters.AddWithValue("@WorkCode", WorkCode);
                }
            }
            if (objParallelDatabaseExport.VerifyModeMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(VerifyMode) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@VerifyMode,";
                    objSqlCommand.Parameters.AddWithValue("@VerifyMode", VerifyMode);
                }
            }
            if (objParallelDatabaseExport.EmployeeNameMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(EmployeeName) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@EmployeeName,";
                    objSqlCommand.Parameters.AddWithValue("@EmployeeName", EmployeeName);
                }
            }


            if (objParallelDatabaseExport.BranchNameMappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(BranchName) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@BranchName,";
                    objSqlCommand.Parameters.AddWithValue("@BranchName", BranchName);
                }
            }
            if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
            {
                // DownloadDate now holds the current-time fragment set earlier, so it is appended
                // like the other date parts.
                sb.Append(DownloadDate + ",");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@DownloadDate,";
                    objSqlCommand.Parameters.AddWithValue("@DownloadDate", DownloadDate.Trim('\''));
                }
            }
            if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
            {
                // The reserved-field values already had $$LogDate$$ substituted on the export
                // object.
                sb.Append("'" + EscapeSqlLiteral(objParallelDatabaseExport.ReservedField1MappedFieldValue) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@ReservedField1MappedFieldValue,";
                    objSqlCommand.Parameters.AddWithValue("@ReservedField1MappedFieldValue", objParallelDatabaseExport.ReservedField1MappedFieldValue);
                }
            }
            if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(objParallelDatabaseExport.ReservedField2MappedFieldValue) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@ReservedField2MappedFieldValue,";
                    objSqlCommand.Parameters.AddWithValue("@ReservedField2MappedFieldValue", objParallelDatabaseExport.ReservedField2MappedFieldValue);
                }
            }
            if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(objParallelDatabaseExport.ReservedField3MappedFieldValue) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@ReservedField3MappedFieldValue,";
                    objSqlCommand.Parameters.AddWithValue("@ReservedField3MappedFieldValue", objParallelDatabaseExport.ReservedField3MappedFieldValue);
                }
            }
            if (objParallelDatabaseExport.SerialNumber != null && objParallelDatabaseExport.SerialNumber.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(SerialNumber) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@SerialNumber,";
                    objSqlCommand.Parameters.AddWithValue("@SerialNumber", SerialNumber);
                }
            }
            if (objParallelDatabaseExport.DeviceFName != null && objParallelDatabaseExport.DeviceFName.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(DeviceFName) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@DeviceFName,";
                    objSqlCommand.Parameters.AddWithValue("@DeviceFName", DeviceFName);
                }
            }
            if (objParallelDatabaseExport.MachineId != null && objParallelDatabaseExport.MachineId.Trim() != "")
            {
                sb.Append("'" + EscapeSqlLiteral(MachineId) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@MachineId,";
                    objSqlCommand.Parameters.AddWithValue("@MachineId", MachineId);
                }
            }
            if (!string.IsNullOrWhiteSpace(objParallelDatabaseExport.TemperatureMappedFiled))
            {
                // Temperature comes straight from the optional argument, so a caller that omits it
                // writes an empty string.
                sb.Append("'" + EscapeSqlLiteral(Temperature) + "',");
                if (objParallelDatabaseExport.IsUseParameterWithAdd)
                {
                    spInsertQueryParam = spInsertQueryParam + "@Temperature,";
                    objSqlCommand.Parameters.AddWithValue("@Temperature", Temperature);
                }
            }
            // Turns the trailing comma after the last value into the closing parenthesis, which
            // completes the literal INSERT statement.
            InsertQuery = sb.ToString();
            InsertQuery = InsertQuery.Remove(InsertQuery.LastIndexOf(","));
            InsertQuery = InsertQuery + ")";

            // Duplicate probe on the export table. SQL Server reads with a nolock table hint, and
            // other targets use a plain select.
            StringBuilder sdReCheck = new StringBuilder();
            if (objParallelDatabaseExport.DatabaseType == "SQL Server")
            {
                sdReCheck = new StringBuilder("Select 1 from " + objParallelDatabaseExport.TableNameMappedField + "  with(nolock) where ");
            }
            else
            {
                sdReCheck = new StringBuilder("Select 1 from " + objParallelDatabaseExport.TableNameMappedField + " where ");
            }

            // Each enabled uniqueness flag adds an equality on its mapped column with the same
            // formatted value the insert would write, ending in " and ". For example, with the
            // employee-code and log-datetime flags set, the probe reads "... where Code='000042'
            // and LogDT='<datetime>' and ". Convert.ToBoolean needs each flag to be parseable as a
            // boolean.
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpDeviceCodeUnique))
            {
                sdReCheck.Append(objParallelDatabaseExport.EmployeeCodeMappedField + "='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' and ");
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodeUnique))
            {
                sdReCheck.Append(objParallelDatabaseExport.EmpCodeFieldName + "='" + EscapeSqlLiteral(EmpCode) + "' and ");
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateUnique))
            {
                sdReCheck.Append(objParallelDatabaseExport.LogDateMappedField + "=" + LogDateQueryPart + " and ");
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogTimeUnique))
            {
                sdReCheck.Append(objParallelDatabaseExport.LogTimeMappedField + "='" + EscapeSqlLiteral(LogTimeQueryPart) + "' and ");
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateTimeUnique))
            {
                sdReCheck.Append(objParallelDatabaseExport.LogDateTimeMappedField + "=" + LogDateTimeQueryPart + " and ");
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsRFIDUnique))
            {
                sdReCheck.Append(objParallelDatabaseExport.RFIDMappedField + "='" + EscapeSqlLiteral(RFID) + "' and ");
            }
            Select = sdReCheck.ToString();
            // If no uniqueness flag is set, the probe has nothing after "where". It gets 1=0, so
            // it matches no row and every punch is inserted.
            if (Select.EndsWith("where "))
            {
                Select = Select + "1=0";
            }
            // Cuts off the final "and " so the last condition closes the WHERE clause. Removal
            // starts at the last "and", which is the dangling one appended last.
            if (Select.EndsWith("and "))
            {
                Select = Select.Remove(Select.LastIndexOf("and"));
            }
            log.Info(Select);

            // The probe and the insert share one open connection. The insert runs only when
            // ExecuteScalar gives back nothing, DBNull or zero, which for "Select 1" means no
            // matching row.
            if (objParallelDatabaseExport.DatabaseType == "SQL Server")
            {
                using (SqlConnection conn = new SqlConnection(cnString))
                {
                    conn.Open();


                    using (SqlCommand cmd1 = new SqlCommand(Select, conn))
                    {
                        Object O1 = cmd1.ExecuteScalar();
                        // Set after ExecuteScalar has already run, so the 300-second timeout does
                        // not reach the probe itself.
                        cmd1.CommandTimeout = 300;
                        if (O1 == null || O1 == DBNull.Value || Convert.ToInt16(O1) == 0)
                        {
                            log.Info(InsertQuery);
                            if (objParallelDatabaseExport.IsUseParameterWithAdd)
                            {
                                objSqlCommand.CommandTimeout = 300;
                                // The parameterised text is closed the same way as the literal
                                // one, with the last comma replaced by ")". The parameters added
                                // earlier line up with its @placeholders in order.
                                objSqlCommand.CommandText = spInsertQueryParam.Remove(spInsertQueryParam.LastIndexOf(",")) + ")";
                                objSqlCommand.Connection = conn;
                                objSqlCommand.ExecuteNonQuery();
                                objSqlCommand.Dispose();
                            }
                            else
                            {
                                // Without parameters the fully inlined InsertQuery is sent, with
                                // values escaped by EscapeSqlLiteral.
                                using (SqlCommand cmd2 = new SqlCommand(InsertQuery, conn))
                                {
                                    cmd2.CommandTimeout = 300;
                                    cmd2.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            else if (objParallelDatabaseExport.DatabaseType == "MY SQL")
            {
                // MySQL path. It runs the same probe-then-insert on one connection after switching
                // the session's sql_mode.
                using (MySqlConnection conn = new MySqlConnection(cnString))
                {
                    conn.Open();
                    // Backslash is kept as a plain character, so doubled quotes alone delimit the literals.
                    using (MySqlCommand cmdMode = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, IF(@@SESSION.sql_mode = '', '', ','), 'NO_BACKSLASH_ESCAPES')", conn))
                    {
                        cmdMode.ExecuteNonQuery();
                    }

                    using (MySqlCommand cmd1 = new MySqlCommand(Select, conn))
                    {
                        // A CommandTimeout of 0 lets the probe, and the insert below, run without
                        // a time limit.
                        cmd1.CommandTimeout = 0;
                        Object O1 = cmd1.ExecuteScalar();
                        if (O1 == null || O1 == DBNull.Value || Convert.ToInt16(O1) == 0)
                        {
                            log.Info(InsertQuery);
                            using (MySqlCommand cmd2 = new MySqlCommand(InsertQuery, conn))
                            {
                                cmd2.CommandTimeout = 0;
                                cmd2.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            else
            {
                // Covers MS Access and Oracle through OLE DB, and any unrecognised DatabaseType,
                // which arrives here with an empty connection string. These commands keep the
                // provider's default timeout.
                using (OleDbConnection conn = new OleDbConnection(cnString))
                {

                    conn.Open();
                    using (OleDbCommand cmd1 = new OleDbCommand(Select, conn))
                    {
                        Object O1 = cmd1.ExecuteScalar();
                        if (O1 == null || O1 == DBNull.Value || Convert.ToInt16(O1) == 0)
                        {
                            log.Info(InsertQuery);
                            using (OleDbCommand cmd2 = new OleDbCommand(InsertQuery, conn))
                            {
                                cmd2.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }





            // Written after the branch finishes, whether a row was inserted or skipped as a
            // duplicate. It shows the final device code and punch direction after padding and
            // renaming.
            log.Info("{" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "} End Inserting Record in parallel for " +
                "EmployeeCodeInDevice=" + EmployeeCodeInDevice + ", LogDate=" + LogDate + " " +
                ",punchDirection=" + punchDirection + " in Database-" + objParallelDatabaseExport.DatabaseName + " and EmployeeName-" + EmployeeName);

        }
        /// <summary>
        /// Adds the IsEmployeeSync, EmployeeSyncScheduleAt and EmployeeSyncLastRun columns to the
        /// main database's DataCollectorService table. Each dialect gets its own column types:
        /// varchar for SQL Server, Text for Access, and NUMBER, VARCHAR2 and DATE for Oracle. Other
        /// database types run nothing. The ALTER is issued through the try-catch helper, so calling
        /// it when the columns already exist goes through that helper's handling.
        /// </summary>
        public void CreateMissedEmployeeSyncColumn()
        {
            if (DatabaseType == "SQL Server")
            {
                string query = "ALTER TABLE DataCollectorService  ADD IsEmployeeSync int,EmployeeSyncScheduleAt varchar(50),EmployeeSyncLastRun DateTime";
                eTime_ExecuteNonQueryWithTryCatch(query);
            }
            else if (DatabaseType == "MS Access")
            {
                string query = "ALTER TABLE DataCollectorService  ADD IsEmployeeSync int,EmployeeSyncScheduleAt Text(50),EmployeeSyncLastRun DateTime";
                eTime_ExecuteNonQueryWithTryCatch(query);
            }
            else if (DatabaseType == "Oracle")
            {
                string query = "ALTER TABLE DATACOLLECTORSERVICE  ADD (ISEMPLOYEESYNC NUMBER(10,0),EMPLOYEESYNCSCHEDULEAT VARCHAR2(50),EMPLOYEESYNCLASTRUN DATE)";
                eTime_ExecuteNonQueryWithTryCatch(query);
            }
          
        }




    }
}
