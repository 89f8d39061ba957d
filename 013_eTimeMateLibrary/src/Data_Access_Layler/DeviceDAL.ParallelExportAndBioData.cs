/*
 * Exports one device punch to an external database set up per export, and stores employee
 * biometric records such as fingerprints, faces, photos, card numbers and passwords in the
 * application's own tables. The export path formats dates for the target type and builds a
 * connection string. It gathers column and value pairs in a Hashtable keyed by configured column
 * names and passes them to generateInsertCommand. The insert runs only if a SELECT built from the
 * enabled uniqueness flags finds no row. The biometric methods use the eTime_ helpers in two ways:
 * check-then-insert-or-update, or delete-then-insert, so a repeated push for the same key replaces
 * the earlier row instead of adding one. Caller values written directly into query text go through
 * EscapeSqlLiteral or SqlIntegerLiteral, and DatabaseGlobal.DatabaseType picks Oracle syntax for
 * the application's own database.
 */
using eTimeMate;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Configuration;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Collections.Concurrent;
using System.Globalization;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL :  global::eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, so O'Neil
        /// becomes O''Neil. A null stays null, and string concatenation then renders it as nothing,
        /// which gives ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Renders a value as a plain integer for SQL text, so the result has no quotes and no
        /// culture-specific separators. "42" gives 42 and a null object gives 0. Non-numeric text
        /// throws FormatException and out-of-range text throws OverflowException, both before any
        /// query runs. A double is rounded, so 3.6 gives 4.
        /// </summary>
        private static string SqlIntegerLiteral(object value)
        {
            return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #region InsertParallelDatabaseLogs
        /// <summary>
        /// Writes one device punch into the TableNameMappedField table of an external export
        /// database, unless a row matching the enabled uniqueness flags already exists. LogDate is
        /// parsed with Convert.ToDateTime, so text the current culture cannot read throws
        /// FormatException before any connection opens. Mapped-field settings that are blank are
        /// left out of the insert. Exceptions from the lookup, the connection or the commands are
        /// not caught here and reach the caller.
        /// </summary>
        public void InsertParallelDatabaseLogs(Biometric objBiometric,ParallelDatabaseExport objParallelDatabaseExport, String EmployeeCodeInDevice, String LogDate, String PunchDirection, String WorkCode, string Temperature = "")
        {
            string LogDateTimeValue = null;
            string LogDateValue = null;
            // LogTimeValue stays unquoted and is quoted only where it is used. A blank
            // LogTimeFormat falls back to HH:mm:ss, so 9:05:07 in the evening yields 21:05:07.
            // Trim on a null format would throw, so every format setting must be non-null.
            string LogTimeValue = Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogTimeFormat.Trim()==""? "HH:mm:ss": objParallelDatabaseExport.LogTimeFormat);

            // Non-Oracle targets get a quoted text literal with " 00:00" appended. Oracle gets a
            // To_Date call whose mask is fixed to YYYY-MM-DD, so for Oracle a custom LogDateFormat
            // must still produce that layout.
            if (objParallelDatabaseExport.DatabaseType != "Oracle")
            {
                LogDateValue = "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + " 00:00" + "'";
            }
            else
            {
                LogDateValue = "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateFormat.Trim() == "" ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + "','YYYY-MM-DD')";
            }
            // The full timestamp follows the same split: quoted text for non-Oracle, and a To_Date
            // call with the fixed mask YYYY-MM-DD HH24:MI:SS for Oracle, which a custom
            // LogDateTimeFormat must match.
            if (objParallelDatabaseExport.DatabaseType != "Oracle")
            {
                LogDateTimeValue = "'" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "'";
            }
            else
            {
                LogDateTimeValue = "To_Date('" + Convert.ToDateTime(LogDate).ToString(objParallelDatabaseExport.LogDateTimeFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            }

            // The download date is the local time of this call, not the punch time, and follows
            // the same quoted-or-To_Date rule.
            string DownloadDateValue = null;
            if (objParallelDatabaseExport.DatabaseType != "Oracle")
            {
                DownloadDateValue = "'" + System.DateTime.Now.ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "'";
            }
            else
            {
                DownloadDateValue = "To_Date('" + System.DateTime.Now.ToString(objParallelDatabaseExport.DownloadDateFormat.Trim() == "" ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.DownloadDateFormat) + "','YYYY-MM-DD HH24:MI:SS')";
            }


            // These RFID values are fixed in this method. The RFID column receives a single space,
            // and the issue-number and combined columns receive empty text. AccessCardNumberIssued
            // is used only to build the combined uniqueness term.
            string RFIDValue = " ";
            string RFIDIssueNoValue = "";
            string AccessCardNumberIssued = "1"; //Default card Number
            string RFIDNoWithIssueNoValue = "";
            // DatabaseServer holds the export target's connection string. A DatabaseType that
            // matches none of the four branches leaves it empty, and the OleDb Open further down
            // then throws.
            string DatabaseServer = string.Empty;

            if ((objParallelDatabaseExport.DatabaseType == "SQL Server"))
            {
                // Windows Authentication connects as the process account through SSPI. Any other
                // Authentication value sends UserName and DatabasePassword.
                if ((objParallelDatabaseExport.Authentication == "Windows Authentication"))
                {
                    DatabaseServer = @"Provider=SQLOLEDB;Data Source=" + @objParallelDatabaseExport.DatabaseServer + @";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + @";Integrated Security=SSPI;";
                }
                else
                {
                    DatabaseServer = @"Provider=SQLOLEDB;Data Source=" + @objParallelDatabaseExport.DatabaseServer + @";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + @";User ID=" + @objParallelDatabaseExport.UserName + @";Password=" + @objParallelDatabaseExport.DatabasePassword + @";";
                }
            }
            else if ((objParallelDatabaseExport.DatabaseType == "MY SQL"))
            {
                // When the password is blank or whitespace, the MySQL string is rebuilt with no
                // password entry at all rather than an empty one.
                DatabaseServer = @"datasource=" + @objParallelDatabaseExport.DatabaseServer + @";port=" + @objParallelDatabaseExport.PortNumber + @";username=" + @objParallelDatabaseExport.UserName + @";password=" + objParallelDatabaseExport.DatabasePassword + ";database=" + objParallelDatabaseExport.DatabaseName + ";Convert Zero Datetime=true;SslMode=None;Max Pool Size=10000";
                if (string.IsNullOrWhiteSpace(objParallelDatabaseExport.DatabasePassword))
                {
                    DatabaseServer = @"datasource=" + @objParallelDatabaseExport.DatabaseServer + @";port=" + @objParallelDatabaseExport.PortNumber + @";username=" + @objParallelDatabaseExport.UserName + @";database=" + objParallelDatabaseExport.DatabaseName + ";Convert Zero Datetime=true;SslMode=None;Max Pool Size=10000";
                }
            }
            else if ((objParallelDatabaseExport.DatabaseType == "MS Access"))
            {
                // Access needs only the file path; server, port and credentials are not used for
                // this type.
                DatabaseServer = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + @objParallelDatabaseExport.FilePath;
            }
            else if ((objParallelDatabaseExport.DatabaseType == "Oracle"))
            {
                // Oracle uses an inline connect descriptor built from host, port and service name.
                DatabaseServer = @"Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + @objParallelDatabaseExport.DatabaseServer + ")(PORT = " + @objParallelDatabaseExport.PortNumber + @")))(CONNECT_DATA = (SERVICE_NAME = " + @objParallelDatabaseExport.ServiceName + "))); User Id =" + @objParallelDatabaseExport.UserName + @"; Password = " + @objParallelDatabaseExport.DatabasePassword + ";";

            }

            // EmpCodeFieldNameValue stays a single space when EmpCodeFieldName is blank; the
            // EmpCode column is then left out of the insert.
            String EmpCodeFieldNameValue = " ";
            if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmpCodeFieldName)))
            {
                // The lookup uses the device code before the padding below changes it, and it
                // matches only employees with RecordStatus=1.
                String lstr = "Select EmployeeCode from Employees where RecordStatus=1 and EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                EmpCodeFieldNameValue = eTime_ExecuteScalarStr(lstr);
            }

            // PadLeft fills on the left up to EmpCodePrefixLength with the single character in
            // EmpCodePrefixText, so 42 with length 6 and '0' gives 000042. A value already at or
            // above the length is unchanged. Prefix text that is not exactly one character makes
            // Convert.ToChar throw.
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
            {
                EmpCodeFieldNameValue = EmpCodeFieldNameValue.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmpCodePrefixLength), Convert.ToChar(objParallelDatabaseExport.EmpCodePrefixText));
            }
            // The device code is padded after the lookup and before both the insert values and the
            // uniqueness query, so the external table sees the padded code. For example, code 7
            // with length 4 and prefix '0' gives 0007.
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmployeeCodePrefix))
            {
                EmployeeCodeInDevice = EmployeeCodeInDevice.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmployeeCodeLength), Convert.ToChar(objParallelDatabaseExport.EmployeeCodePrefixText));
            }

            // The device id is padded only when a prefix character is set, by the same PadLeft
            // rule: id 3 with length 3 and '0' gives 003.
            String DeviceIdValue = objBiometric.BiometricId.ToString();

            if (objParallelDatabaseExport.DeviceIdPrefixText != "")
            {
                DeviceIdValue = DeviceIdValue.PadLeft(Convert.ToInt16(objParallelDatabaseExport.DeviceIdPrefixLength),Convert.ToChar( objParallelDatabaseExport.DeviceIdPrefixText));
            }

            // Keys are the trimmed external column names and values are what gets inserted.
            // Hashtable.Add throws ArgumentException if two settings name the same column, so the
            // mapped columns must be distinct.
            Hashtable objHashtable = new Hashtable();
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmployeeCodeMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.EmployeeCodeMappedField.Trim(), EmployeeCodeInDevice);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.EmpCodeFieldName)))
                {
                    objHashtable.Add(objParallelDatabaseExport.EmpCodeFieldName.Trim(), EmpCodeFieldNameValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.LogDateMappedField)))
                {
                    // Non-Oracle values lose their single quotes here, while the Oracle To_Date
                    // text is kept whole. The replacement after the insert is built expects that
                    // expression to arrive wrapped in quotes.
                    objHashtable.Add(objParallelDatabaseExport.LogDateMappedField.Trim(), objParallelDatabaseExport.DatabaseType != "Oracle" ? LogDateValue.Replace("'","") : LogDateValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.LogDateTimeMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.LogDateTimeMappedField.Trim(), objParallelDatabaseExport.DatabaseType != "Oracle" ? LogDateTimeValue.Replace("'",""): LogDateTimeValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.LogTimeMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.LogTimeMappedField.Trim(), LogTimeValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.RFIDMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.RFIDMappedField.Trim(), RFIDValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.RFIDNoWithIssueNoMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim(), RFIDNoWithIssueNoValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.RFIDIssueNoMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.RFIDIssueNoMappedField.Trim(), RFIDIssueNoValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.DeviceNameMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.DeviceNameMappedField.Trim(), objBiometric.BiometricSName);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.DeviceIdMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.DeviceIdMappedField.Trim(), DeviceIdValue);
                }
            // The device's own direction overrides the punch: an "In Device" always exports
            // PunchDirectionInName and an "Out Device" always exports PunchDirectionOutName.
            // Otherwise only a PunchDirection of exactly "in" maps to the In name. "out", "IN",
            // empty or any other text maps to the Out name.
            if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.PunchDirectionMappedField)))
            {
                String PunchDirectionValue = PunchDirection;
                if(objBiometric.BiometricDirection== "In Device")
                {
                    PunchDirectionValue = "in";
                }
                else if(objBiometric.BiometricDirection == "Out Device")
                {
                    PunchDirectionValue = "out";
                }

                if (PunchDirectionValue == "in")
                {
                    objHashtable.Add(objParallelDatabaseExport.PunchDirectionMappedField.Trim(), objParallelDatabaseExport.PunchDirectionInName);
                }
                else
                {
                    objHashtable.Add(objParallelDatabaseExport.PunchDirectionMappedField.Trim(), objParallelDatabaseExport.PunchDirectionOutName);
                }
            }
                // The work code is exported exactly as the caller passed it, with no padding or
                // formatting.
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.WorkCodeMappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.WorkCodeMappedField.Trim(), WorkCode);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.DownloadDateMappedField)))
                {
                objHashtable.Add(objParallelDatabaseExport.DownloadDateMappedField.Trim(), objParallelDatabaseExport.DatabaseType != "Oracle" ? DownloadDateValue.Replace("'", ""):DownloadDateValue);
                }
                // The reserved fields carry fixed values from the export settings, identical on
                // every punch.
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.ReservedField1MappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.ReservedField1MappedField.Trim(), objParallelDatabaseExport.ReservedField1MappedFieldValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.ReservedField2MappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.ReservedField2MappedField.Trim(), objParallelDatabaseExport.ReservedField2MappedFieldValue);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.ReservedField3MappedField)))
                {
                    objHashtable.Add(objParallelDatabaseExport.ReservedField3MappedField.Trim(), objParallelDatabaseExport.ReservedField3MappedFieldValue);
                }
                // The SerialNumber, DeviceFName and MachineId settings hold column names here. The
                // values are the device's serial number, full name and machine id.
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.SerialNumber)))
                {
                    objHashtable.Add(objParallelDatabaseExport.SerialNumber.Trim(), objBiometric.BiometricSerialNumber);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.DeviceFName)))
                {
                    objHashtable.Add(objParallelDatabaseExport.DeviceFName.Trim(), objBiometric.BiometricFName);
                }
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.MachineId)))
                {
                    objHashtable.Add(objParallelDatabaseExport.MachineId.Trim(), objBiometric.MachineId);
                }
                // Temperature defaults to empty text, so a caller that omits it exports an empty
                // temperature whenever the column is mapped.
                if ((!string.IsNullOrWhiteSpace(objParallelDatabaseExport.TemperatureMappedFiled)))
                {
                    objHashtable.Add(objParallelDatabaseExport.TemperatureMappedFiled.Trim(), Temperature);
                }


            var oledbCommand_Insert = generateInsertCommand(objParallelDatabaseExport.TableNameMappedField, objHashtable);
            // Strips the quotes around each Oracle expression so it runs as a function call:
            // 'To_Date('v','YYYY-MM-DD')' becomes To_Date('v','YYYY-MM-DD'). Matching on DD')' and
            // SS')' covers both masks, since one ends in DD and the other in SS.
            if (oledbCommand_Insert.Contains("'To_Date("))
            {
                oledbCommand_Insert = oledbCommand_Insert.Replace("'To_Date('", "To_Date('").Replace("DD')'", "DD')").Replace("SS')'", "SS')");
            }


            // Each enabled uniqueness flag adds one "column=value AND " term. The trailing AND is
            // trimmed below. With no flag set the WHERE gets 1=0, so the query matches no row and
            // every punch is inserted.
            var select = "SELECT 1 FROM " + objParallelDatabaseExport.TableNameMappedField + " WHERE ";
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpDeviceCodeUnique))
            {
                // This term uses the padded device code, the same value the insert writes.
                select += objParallelDatabaseExport.EmployeeCodeMappedField + "='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' AND ";
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodeUnique))
            {
                select = select + objParallelDatabaseExport.EmpCodeFieldName + "='" + EscapeSqlLiteral(EmpCodeFieldNameValue) + "' AND ";
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateUnique))
            {
                // LogDateValue and LogDateTimeValue already carry their own quotes or To_Date
                // wrapper, so none are added here. LogTimeValue is bare and is quoted in its own
                // term.
                select = select + objParallelDatabaseExport.LogDateMappedField + "=" + LogDateValue + " AND ";
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogTimeUnique))
            {
                select = select + objParallelDatabaseExport.LogTimeMappedField + "='" + LogTimeValue + "' AND ";
            }

            if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateTimeUnique))
            {
                select = select + objParallelDatabaseExport.LogDateTimeMappedField + "=" + LogDateTimeValue + " AND ";
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsRFIDUnique))
            {
                // RFIDValue is fixed to a single space, so this term matches rows whose RFID is a
                // single space.
                select = select + objParallelDatabaseExport.RFIDMappedField + "='" + RFIDValue + "' AND ";
            }
            if (Convert.ToBoolean(objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique))
            {
                // The compared text is AccessCardNumberIssued followed by RFIDValue, that is "1"
                // then a space.
                String RFIDNoWithIssueNoValueTemp = AccessCardNumberIssued + RFIDValue;
                select = select + objParallelDatabaseExport.RFIDNoWithIssueNoMappedField + "='" + RFIDNoWithIssueNoValueTemp + "' AND ";
            }
            if (select.EndsWith("WHERE "))
            {
                select = select + "1=0";
            }
            if (select.EndsWith("AND "))
            {
                // The last "AND " is the one just appended, so LastIndexOf finds it even if a
                // value contains AND. The space left before it does no harm in the query.
                select = select.Remove(select.LastIndexOf("AND"));
            }
            writelogs(select);

            // MySQL goes through MySqlConnection; every other type goes through OleDb with the
            // provider named in the connection string.
            if (objParallelDatabaseExport.DatabaseType == "MY SQL")
            {
                using (MySqlConnection OleDbConnectionnew = new MySqlConnection(DatabaseServer))
                {
                    try
                    {
                        // The session mode applies only to this connection, so it must run after
                        // Open and before the check and the insert, which share this connection.
                        OleDbConnectionnew.Open();
                        // Backslash is kept as a plain character, so doubled quotes alone delimit the literals.
                        using (MySqlCommand cmdMode = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, IF(@@SESSION.sql_mode = '', '', ','), 'NO_BACKSLASH_ESCAPES')", OleDbConnectionnew))
                        {
                            cmdMode.ExecuteNonQuery();
                        }
                        Object objectExists = 0;
                        using (MySqlCommand OleDbCommandnew = new MySqlCommand(select, OleDbConnectionnew))
                        {
                            // A CommandTimeout of 0 lets the existence check wait without limit.
                            OleDbCommandnew.CommandTimeout = 0;
                            objectExists = OleDbCommandnew.ExecuteScalar();
                        }
                        // ExecuteScalar gives null when SELECT 1 finds no row and 1 when it finds
                        // one, so the insert runs only on null. The 1=0 case always returns null
                        // and always inserts.
                        if (objectExists == null || (Convert.ToInt16(objectExists) == 0))
                        {
                            writelogs(oledbCommand_Insert);
                            using (MySqlCommand OleDbCommandnew = new MySqlCommand(oledbCommand_Insert, OleDbConnectionnew))
                            {
                                OleDbCommandnew.ExecuteNonQuery();
                            }
                        }
                    }
                    finally
                    {
                        // The using block also disposes the connection. The finally closes it
                        // first, and only if it is open, so a failed Open does not cause a second
                        // exception here.
                        if ((OleDbConnectionnew != null) && (OleDbConnectionnew.State == System.Data.ConnectionState.Open))
                        {
                            OleDbConnectionnew.Close();
                        }
                    }
                }
            }
            else
            {
                // SQL Server, Access and Oracle take the same check-then-insert path, without the
                // session-mode step.
                using (OleDbConnection OleDbConnectionnew = new OleDbConnection(DatabaseServer))
                {
                    try
                    {
                        OleDbConnectionnew.Open();
                        Object objectExists = 0;
                        using (OleDbCommand OleDbCommandnew = new OleDbCommand(select, OleDbConnectionnew))
                        {
                            OleDbCommandnew.CommandTimeout = 0; 
                            objectExists = OleDbCommandnew.ExecuteScalar();
                        }
                        // Same rule as the MySQL branch: a null result, meaning no matching row,
                        // is the only case that inserts.
                        if (objectExists == null || (Convert.ToInt16(objectExists) == 0))
                        {
                            writelogs(oledbCommand_Insert);
                            using (OleDbCommand OleDbCommandnew = new OleDbCommand(oledbCommand_Insert, OleDbConnectionnew))
                            {
                                OleDbCommandnew.ExecuteNonQuery();
                            }
                        }
                    }
                    finally
                    {
                        if ((OleDbConnectionnew != null) && (OleDbConnectionnew.State == System.Data.ConnectionState.Open))
                        {
                            OleDbConnectionnew.Close();
                        }
                    }
                }
            }

        }
        #endregion
        /// <summary>
        /// Upserts one fingerprint template in EmployeesBio, keyed on device code, BioVersion and
        /// BioId. BioId goes through SqlIntegerLiteral, so a non-numeric BioId throws
        /// FormatException before anything is queried. A new row reuses the device code as
        /// EmployeeName and gets Privilege 0, DeviceId 0 and empty password and card. An existing
        /// row is updated with the same BioVersion and BioId it was matched on, so only Bio
        /// actually changes.
        /// </summary>
        public void AddEmployeeFingerPrintFromSensor(String EmployeeCodeInDevice, String BioVersion, String BioId, String Bio)
        {
            String lstr = "";
            lstr = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' and BioVersion='" + EscapeSqlLiteral(BioVersion) + "' and BioId=" + SqlIntegerLiteral(BioId);
            // Convert.ToInt16 on the count throws OverflowException if more than 32767 rows match.
            if (Convert.ToInt16(eTime_ExecuteScalar(lstr)) == 0)
            {
                lstr = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) Values('" + EscapeSqlLiteral(EmployeeCodeInDevice) + "','" + EscapeSqlLiteral(EmployeeCodeInDevice) + "',0,'" + EscapeSqlLiteral(BioVersion) + "','" + EscapeSqlLiteral(BioId) + "','" + EscapeSqlLiteral(Bio) + "','','',0)";
                eTime_ExecuteNonQuery(lstr);
            }
            else
            {
                lstr = "Update EmployeesBio set BioVersion='" + EscapeSqlLiteral(BioVersion) + "',BioId=" + SqlIntegerLiteral(BioId) + ",Bio='" + EscapeSqlLiteral(Bio) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "' and BioVersion='" + EscapeSqlLiteral(BioVersion) + "' and BioId=" + SqlIntegerLiteral(BioId);
                eTime_ExecuteNonQuery(lstr);
            }
        }
        /// <summary>
        /// Keyed on the device code alone. When any EmployeesBio row exists, every row for that
        /// code gets the password, card, issue count and QR code, whatever its device or
        /// BioVersion. QRCode defaults to empty text, so a call without it clears a stored QR code.
        /// </summary>
        public void AddEmployeeBioPasswordandCardDetails(String EmployeeCodeInDevice, String BioPassword, String RFIDCard, String RFIDIssuedNoOfTimes,String QRCode="")
        {
            String lstr = "";
            lstr = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            if (Convert.ToInt16(eTime_ExecuteScalar(lstr)) == 0)
            {
                // A new row is tied to the first device that is neither non-usable nor ME. Oracle
                // has no TOP, so ROWNUM<=1 limits the rows there. DatabaseGlobal.DatabaseType is
                // the application's own database type, not the export target's.
                String ll_str = "SELECT TOP 1 DeviceId FROM Devices WHERE IsNonUsableDevice=0 and IsMEDevice=0";
                if (DatabaseGlobal.DatabaseType == "Oracle")
                {
                    ll_str = "SELECT DeviceId FROM Devices WHERE IsNonUsableDevice=0 and IsMEDevice=0 and ROWNUM<=1";
                }
                int DeviceId = eTime_ExecuteScalarInt(ll_str);


                // Privilege, BioVersion, BioId and Bio get the same fixed texts as in
                // AddEmployeeCardDetails, and EmployeeName stays empty.
                lstr = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId,RFIDIssuedNoOfTimes,QRCode) Values('" + EscapeSqlLiteral(EmployeeCodeInDevice) + "','','0','9','-1','','" + EscapeSqlLiteral(BioPassword) + "','" + EscapeSqlLiteral(RFIDCard) + "','" + DeviceId.ToString()+ "','"+ EscapeSqlLiteral(RFIDIssuedNoOfTimes) + "','"+ EscapeSqlLiteral(QRCode) + "')";
                eTime_ExecuteNonQuery(lstr);
            }
            else
            {
                lstr = "Update EmployeesBio set BioPassword='" + EscapeSqlLiteral(BioPassword) + "',CardNumber='" + EscapeSqlLiteral(RFIDCard) + "',RFIDIssuedNoOfTimes='"+ EscapeSqlLiteral(RFIDIssuedNoOfTimes) + "', QRCode='"+ EscapeSqlLiteral(QRCode) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                eTime_ExecuteNonQuery(lstr);
            }
        }

        /// <summary>
        /// Uses the same existence check on the device code alone. An insert writes DeviceId 0 and
        /// no password. An update changes only CardNumber, on every row for that code.
        /// </summary>
        public void AddEmployeeCardDetails(String EmployeeCodeInDevice, String RFIDCard)
        {
            String lstr = "";
            lstr = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
            if (Convert.ToInt16(eTime_ExecuteScalar(lstr)) == 0)
            {
                lstr = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) Values('" + EscapeSqlLiteral(EmployeeCodeInDevice) + "','','0','9','-1','','','" + EscapeSqlLiteral(RFIDCard) + "','0')";
                eTime_ExecuteNonQuery(lstr);
            }
            else
            {
                lstr = "Update EmployeesBio set CardNumber='" + EscapeSqlLiteral(RFIDCard) + "' where EmployeeCodeInDevice='" + EscapeSqlLiteral(EmployeeCodeInDevice) + "'";
                eTime_ExecuteNonQuery(lstr);
            }
        }

        /// <summary>
        /// Stores a user record pushed from a device. If no employee with RecordStatus=1 has that
        /// device code, one is first created in Employees; then the employee's EmployeesBio row for
        /// this device is replaced with the Hashtable's contents. The Hashtable must hold
        /// EmployeeCodeInDevice, DeviceId and EmployeeName, and every key must be an EmployeesBio
        /// column, because the whole table becomes the insert. Any exception ends the method and is
        /// not rethrown, so callers get no failure signal.
        /// </summary>
        public void AddPushEmployeeBioBasicInformation(Hashtable objHashtable)
        {
            try
            {
                String lstr = "Select count(*) from Employees where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"]?.ToString()) + "' and RecordStatus=1";
                Int16 ln_count = Convert.ToInt16(eTime_ExecuteScalar(lstr));
                // Convert.ToInt16 limits DeviceId to -32768..32767. A larger id throws
                // OverflowException, which the catch below absorbs, and nothing is written.
                Int16 DeviceId = Convert.ToInt16(objHashtable["DeviceId"]);

                int CompanyId = GetCompanyIdByDeviceId(DeviceId);
                int LocationId = GetLocationIdByDeviceId(DeviceId);

                // A code that belongs only to employees whose RecordStatus is not 1 also counts as
                // missing and gets a new record. An active employee's Employees row is left
                // untouched.
                if (ln_count == 0)
                {
                    // A blank name falls back to the device code, so a created employee never has
                    // an empty name. A missing EmployeeName key makes ToString throw, and the
                    // catch below absorbs it.
                    String lstr_EmployeeName = objHashtable["EmployeeName"].ToString().Trim();
                    if (lstr_EmployeeName == "")
                    {
                        lstr_EmployeeName = objHashtable["EmployeeCodeInDevice"].ToString();
                    }

                    // Grade, team, designation and employment type take the ids returned by the
                    // GetNone lookups.
                    int LeaveGroupId = GetNoneGradeId();
                    int TeamId = GetNoneTeamId();
                    int DesignationId = GetNoneDesignationId();
                    int EmployementTypeId = GetNoneEmploymentTypeId();
                    String MobileNumber = "";
                    int CardNumber = 0;

                    // The device code doubles as EmployeeCode. LocationId comes from the device,
                    // and department, company and category are written as 1. The #...# literals
                    // use Access date syntax.
                    String lstr_Insert = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,Location) Values(''," + 1.ToString() + "," + 1.ToString() + "," + 1.ToString() + ",'Working','',#1900-01-01#,'','" + LeaveGroupId.ToString() + "','" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "',#3000-01-01#,#1900-01-01#,'Male','','','','" + EscapeSqlLiteral(lstr_EmployeeName) + "','','" + DesignationId.ToString() + "',#1900-01-01#,'" + TeamId.ToString() + "','" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "','" + EmployementTypeId.ToString() + "','',0,0,-1,'','','Single Shift in a Day','1','" + MobileNumber + "','" + CardNumber.ToString() + "'," + LocationId.ToString() + ")";
                    eTime_ExecuteNonQuery(lstr_Insert);

                    // The new row is read back by EmployeeCode, which was set to the device code.
                    // Rows[0] throws if nothing is found; the catch absorbs it and EmployeesBio is
                    // not touched.
                    lstr = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeCode='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"]?.ToString()) + "'";
                    System.Data.DataTable myDataTable = eTime_ReturnDataTable(lstr);
                    System.Data.DataRow myDataRow = myDataTable.Rows[0];
                    Int64 EmployeeId = Convert.ToInt64(myDataRow["EmployeeId"]);
                    AddEmployeeLeaveSummary(myDataRow["CategoryId"].ToString(), myDataRow["EmployeeId"].ToString(), myDataRow["Gender"].ToString(), "1900-01-01", "1900-01-01");
                    myDataTable.Dispose();
                }

                string sql;
                sql = "";
                // Deleting first makes a repeated push for the same employee and device replace
                // the earlier row rather than add a second one.
                sql = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and DeviceId=" + SqlIntegerLiteral(objHashtable["DeviceId"]);
                eTime_ExecuteNonQuery(sql);

                String oledbCommand_Insert = generateInsertCommand("EmployeesBio", objHashtable);
                eTime_ExecuteNonQuery(oledbCommand_Insert);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Replace-only variant: it does not check or create an employee and has no catch, so
        /// failures reach the caller. The Hashtable's keys must still all be EmployeesBio columns.
        /// </summary>
        public void AddSlaveDevicePushEmployeeBioBasicInformation(Hashtable objHashtable)
        {

            String lstr = "";
            lstr = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and DeviceId=" + SqlIntegerLiteral(objHashtable["DeviceId"]);
            eTime_ExecuteNonQuery(lstr);


            String oledbCommand_Insert = generateInsertCommand("EmployeesBio", objHashtable);
            eTime_ExecuteNonQuery(oledbCommand_Insert);
        }

        private void AddEmployeeLeaveSummary(String CategoryId, String EmployeeId, String Gender, String DOJ, String DOC)
        {

        }

        /// <summary>
        /// Replaces one fingerprint. It deletes rows with the same code, BioVersion, FID and device
        /// whose BioType is FP or null, then inserts the Hashtable into UsersFP. Rows of other
        /// BioTypes, such as Face, with the same FID survive. FID and DeviceId must be integers for
        /// SqlIntegerLiteral.
        /// </summary>
        public void AddPushEmployeeBioFingerPrintInformation(Hashtable objHashtable)
        {
            string sql;
            sql = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and (BioType='FP' or BioType is null ) and BioVersion='" + EscapeSqlLiteral(objHashtable["BioVersion"].ToString()) + "' and FID=" + SqlIntegerLiteral(objHashtable["FID"]) + " and DeviceId=" + SqlIntegerLiteral(objHashtable["DeviceId"]);
            eTime_ExecuteNonQuery(sql);

            String oledbCommand_Insert = generateInsertCommand("UsersFP", objHashtable);
            eTime_ExecuteNonQuery(oledbCommand_Insert);
        }

        /// <summary>
        /// Stores a fingerprint template in UsersFP. When the application's database is Oracle, the
        /// single FingerPrint text is replaced in the Hashtable by FingerPrint1 through
        /// FingerPrint21. Each piece is 3801 characters, taken in order from index 0 to 79820, and
        /// characters past 79820 are not stored. The delete matches only code, FID and device, so
        /// it removes rows of any BioType and BioVersion, unlike
        /// AddPushEmployeeBioFingerPrintInformation. Other database types receive the Hashtable as
        /// given.
        /// </summary>
        public void AddHysoonPushEmployeeBioFingerPrintInformation(Hashtable objHashtable)
        {
            string sql;
            if (DatabaseGlobal.DatabaseType == "Oracle")
            {
                // The FingerPrint key must exist, because ToString on a missing value throws
                // before the try. Removing the key keeps that column name out of the insert.
                String FingerPrint = objHashtable["FingerPrint"].ToString();
                objHashtable.Remove("FingerPrint");

                String FingerPrint1 = "";
                String FingerPrint2 = "";
                String FingerPrint3 = "";
                String FingerPrint4 = "";
                String FingerPrint5 = "";
                String FingerPrint6 = "";
                String FingerPrint7 = "";
                String FingerPrint8 = "";
                String FingerPrint9 = "";
                String FingerPrint10 = "";
                String FingerPrint11 = "";
                String FingerPrint12 = "";
                String FingerPrint13 = "";
                String FingerPrint14 = "";
                String FingerPrint15 = "";
                String FingerPrint16 = "";
                String FingerPrint17 = "";
                String FingerPrint18 = "";
                String FingerPrint19 = "";
                String FingerPrint20 = "";
                String FingerPrint21 = "";

                // Reading past the end of the template throws IndexOutOfRangeException, which the
                // catch absorbs and which ends the copying. For example, a 5000-character template
                // fills FingerPrint1 with indexes 0 to 3800 and FingerPrint2 with 3801 to 4999,
                // and leaves FingerPrint3 to FingerPrint21 empty.
                try
                {

                    for (Int32 IncrementingValue = 0; IncrementingValue <= 3800; IncrementingValue++)
                    {
                        FingerPrint1 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 3801; IncrementingValue <= 7601; IncrementingValue++)
                    {
                        FingerPrint2 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 7602; IncrementingValue <= 11402; IncrementingValue++)
                    {
                        FingerPrint3 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 11403; IncrementingValue <= 15203; IncrementingValue++)
                    {
                        FingerPrint4 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 15204; IncrementingValue <= 19004; IncrementingValue++)
                    {
                        FingerPrint5 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 19005; IncrementingValue <= 22805; IncrementingValue++)
                    {
                        FingerPrint6 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 22806; IncrementingValue <= 26606; IncrementingValue++)
                    {
                        FingerPrint7 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 26607; IncrementingValue <= 30407; IncrementingValue++)
                    {
                        FingerPrint8 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 30408; IncrementingValue <= 34208; IncrementingValue++)
                    {
                        FingerPrint9 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 34209; IncrementingValue <= 38009; IncrementingValue++)
                    {
                        FingerPrint10 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 38010; IncrementingValue <= 41810; IncrementingValue++)
                    {
                        FingerPrint11 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 41811; IncrementingValue <= 45611; IncrementingValue++)
                    {
                        FingerPrint12 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 45612; IncrementingValue <= 49412; IncrementingValue++)
                    {
                        FingerPrint13 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 49413; IncrementingValue <= 53213; IncrementingValue++)
                    {
                        FingerPrint14 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 53214; IncrementingValue <= 57014; IncrementingValue++)
                    {
                        FingerPrint15 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 57015; IncrementingValue <= 60815; IncrementingValue++)
                    {
                        FingerPrint16 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 60816; IncrementingValue <= 64616; IncrementingValue++)
                    {
                        FingerPrint17 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 64617; IncrementingValue <= 68417; IncrementingValue++)
                    {
                        FingerPrint18 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 68418; IncrementingValue <= 72218; IncrementingValue++)
                    {
                        FingerPrint19 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 72219; IncrementingValue <= 76019; IncrementingValue++)
                    {
                        FingerPrint20 += FingerPrint[IncrementingValue].ToString();
                    }
                    for (Int32 IncrementingValue = 76020; IncrementingValue <= 79820; IncrementingValue++)
                    {
                        FingerPrint21 += FingerPrint[IncrementingValue].ToString();

                    }
                }
                catch (Exception)
                {


                }
                // All 21 keys are added even when empty. Hashtable.Add throws ArgumentException if
                // the caller already supplied any of them.
                objHashtable.Add("FingerPrint1", FingerPrint1);
                objHashtable.Add("FingerPrint2", FingerPrint2);
                objHashtable.Add("FingerPrint3", FingerPrint3);
                objHashtable.Add("FingerPrint4", FingerPrint4);
                objHashtable.Add("FingerPrint5", FingerPrint5);
                objHashtable.Add("FingerPrint6", FingerPrint6);
                objHashtable.Add("FingerPrint7", FingerPrint7);
                objHashtable.Add("FingerPrint8", FingerPrint8);
                objHashtable.Add("FingerPrint9", FingerPrint9);
                objHashtable.Add("FingerPrint10", FingerPrint10);
                objHashtable.Add("FingerPrint11", FingerPrint11);
                objHashtable.Add("FingerPrint12", FingerPrint12);
                objHashtable.Add("FingerPrint13", FingerPrint13);
                objHashtable.Add("FingerPrint14", FingerPrint14);
                objHashtable.Add("FingerPrint15", FingerPrint15);
                objHashtable.Add("FingerPrint16", FingerPrint16);
                objHashtable.Add("FingerPrint17", FingerPrint17);
                objHashtable.Add("FingerPrint18", FingerPrint18);
                objHashtable.Add("FingerPrint19", FingerPrint19);
                objHashtable.Add("FingerPrint20", FingerPrint20);
                objHashtable.Add("FingerPrint21", FingerPrint21);

            }
            // This delete runs for every database type, after any Oracle splitting.
            sql = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and FID=" + SqlIntegerLiteral(objHashtable["FID"]) + " and DeviceId=" + SqlIntegerLiteral(objHashtable["DeviceId"]);
            eTime_ExecuteNonQuery(sql);

            String oledbCommand_Insert = generateInsertCommand("UsersFP", objHashtable);
            eTime_ExecuteNonQuery(oledbCommand_Insert);
        }

        /// <summary>
        /// Replaces a face template the same way. Only rows with BioType 'Face' and matching code,
        /// BioVersion, FID and device are deleted, so fingerprints with the same FID stay.
        /// </summary>
        public void AddPushEmployeeBioFaceInformation(Hashtable objHashtable)
        {
            string sql;
            sql = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and BioType='Face' and BioVersion='" + EscapeSqlLiteral(objHashtable["BioVersion"].ToString()) + "' and FID=" + SqlIntegerLiteral(objHashtable["FID"]) + " and DeviceId=" + SqlIntegerLiteral(objHashtable["DeviceId"]);
            eTime_ExecuteNonQuery(sql);

            String oledbCommand_Insert = generateInsertCommand("UsersFP", objHashtable);
            eTime_ExecuteNonQuery(oledbCommand_Insert);
        }


        /// <summary>
        /// Replaces the employee's photo for one device in UserPic: it deletes by code and device,
        /// then inserts the Hashtable.
        /// </summary>
        public void AddUserPhoto(Hashtable objHashtable)
        {
            string sql;
            sql = "Delete from UserPic where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and DeviceId=" + SqlIntegerLiteral(objHashtable["DeviceId"]);
            eTime_ExecuteNonQuery(sql);

            String oledbCommand_Insert = generateInsertCommand("UserPic", objHashtable);
            eTime_ExecuteNonQuery(oledbCommand_Insert);
        }
        /// <summary>
        /// Replaces a face record in UsersFP matched on code and FaceId, with FaceId compared as
        /// text. A missing IsSingleDataFP setting counts as false. A value other than true or false
        /// makes Convert.ToBoolean throw FormatException. When the setting is true, the delete
        /// ignores DeviceId, so that code and FaceId are removed from every device before the
        /// single insert.
        /// </summary>
        public void AddPushEmployeeBioPhotoInformation(Hashtable objHashtable)
        {
            bool lb_IsSingleDataFP = ConfigurationManager.AppSettings["IsSingleDataFP"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsSingleDataFP"]);
            // Default delete is limited to the pushing device, so copies on other devices survive
            // unless IsSingleDataFP is true.
            string sql="Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and FaceId='" + EscapeSqlLiteral(objHashtable["FaceId"].ToString()) + "' and DeviceId=" + SqlIntegerLiteral(objHashtable["DeviceId"]);
            if(lb_IsSingleDataFP)
            {
                sql = "Delete from UsersFP where EmployeeCodeInDevice='" + EscapeSqlLiteral(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and FaceId='" + EscapeSqlLiteral(objHashtable["FaceId"].ToString()) + "'";

            }
            eTime_ExecuteNonQuery(sql);

            String oledbCommand_Insert = generateInsertCommand("UsersFP", objHashtable);
            eTime_ExecuteNonQuery(oledbCommand_Insert);
        }
    }
}
