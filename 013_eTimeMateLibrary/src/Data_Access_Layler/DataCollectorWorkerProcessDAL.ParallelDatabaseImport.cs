/*
 * Imports punch logs from a configured external database (SQL Server, MySQL, Access or Oracle)
 * into this application's device logs, can forward each punch to an HTTP endpoint, and marks
 * handled source rows with a sync flag. Process_ParallelImportDatabase reads the import settings
 * through SettingsDAL and builds a connection string from them. It then tries to add an
 * IsSyncThirdParty column, loads an optional biometric mapping table and the unflagged source
 * rows, and for each row resolves or creates a device and writes a log through DeviceDAL.
 * UpdateSourceSyncFlag then marks the source row; MySQL goes through MySql.Data and the other
 * types through OleDb. Messages pass through WriteLogFile, whose output is filtered by the tenant
 * list read from configuration.
 */
using DocumentFormat.OpenXml.Presentation;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Web.UI;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System.Configuration;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DataCollectorWorkerProcessDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// One named logger, shared by every instance and call of this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");

        private static readonly object _lockObj = new object();

        /// <summary>
        /// Parsed once, when the type is first used, from a comma-separated app setting. A missing
        /// setting gives an empty list. Entries are trimmed, blanks are dropped and the rest are
        /// lowercased, so " A, ,B " becomes ["a","b"].
        /// </summary>
        public static readonly List<string> AllowedTenants = (ConfigurationManager.AppSettings["LogsCloudAccount"] ?? "")
            .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim())
            .Where(x => x.Length > 0)
            .Select(x => x.ToLowerInvariant())
            .ToList();

        //Parallel DB Logs Import From Third Pary DB
        public void Process_ParallelImportDatabase(TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            // Any exception inside this block ends the whole run at the outer catch. Rows already
            // flagged stay flagged, and the last-run time is not written.
            try
            {
                WriteLogFile("Process_ParallelImportDatabase Satrted", "");
                // SettingsDAL supplies the import and service settings and also runs statements
                // against this application's own database.
                SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);

                ParallelDatabaseImport objParallelDatabaseImport = objSettingsDAL.GetParallelDatabaseImportDetails();
                DataCollectorService objDataCollectorService = objSettingsDAL.GetDataCollectorServiceDetails("");

                string strSQL = string.Empty;
                // DatabaseType is compared exactly and case-sensitively with four strings. Any
                // other value leaves the connection string empty.
                string dbConnectionString = string.Empty;
                //Connections string
                if (objParallelDatabaseImport.DatabaseType == "SQL Server")
                {
                    // Windows Authentication uses SSPI with the identity of the running process.
                    // Otherwise the user name and password are put into the string.
                    if (objParallelDatabaseImport.Authentication == "Windows Authentication")
                    {
                        dbConnectionString = @"Provider=SQLOLEDB;Data Source=" + objParallelDatabaseImport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseImport.DatabaseName + ";Integrated Security=SSPI;";
                    }
                    else
                    {
                        dbConnectionString = @"Provider=SQLOLEDB;Data Source=" + objParallelDatabaseImport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseImport.DatabaseName + ";User ID=" + objParallelDatabaseImport.UserName + ";Password=" + objParallelDatabaseImport.DatabasePassword + ";";
                    }
                }
                else if (objParallelDatabaseImport.DatabaseType == "MY SQL")
                {
                    dbConnectionString = "datasource=" + objParallelDatabaseImport.DatabaseServer + ";port=" + objParallelDatabaseImport.PortNumber + ";username=" + objParallelDatabaseImport.UserName + ";password=" + objParallelDatabaseImport.DatabasePassword + ";database=" + objParallelDatabaseImport.DatabaseName + ";Convert Zero Datetime=true;SslMode=Preferred;Max Pool Size=10000";
                    // A blank password rebuilds the string with no password key at all, rather
                    // than an empty one.
                    if (string.IsNullOrWhiteSpace(objParallelDatabaseImport.DatabasePassword))
                    {
                        dbConnectionString = "datasource=" + objParallelDatabaseImport.DatabaseServer + ";port=" + objParallelDatabaseImport.PortNumber + ";username=" + objParallelDatabaseImport.UserName + ";database=" + objParallelDatabaseImport.DatabaseName + ";Convert Zero Datetime=true;SslMode=Preferred;Max Pool Size=10000";
                    }
                }
                else if (objParallelDatabaseImport.DatabaseType == "MS Access")
                {
                    // Access needs only the file path; server, port and credentials are not used.
                    dbConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelDatabaseImport.FilePath;
                }
                else if (objParallelDatabaseImport.DatabaseType == "Oracle")
                {
                    // Oracle gets an inline connect descriptor built from host, port and service
                    // name.
                    dbConnectionString = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseImport.DatabaseServer + ")(PORT = " + objParallelDatabaseImport.PortNumber + ")))(CONNECT_DATA = (SERVICE_NAME = " + objParallelDatabaseImport.ServiceName + "))); User Id =" + objParallelDatabaseImport.UserName + "; Password = " + objParallelDatabaseImport.DatabasePassword + ";";
                }
                //Create Importparallel Column if not exists
                try
                {
                    // The ALTER is attempted on every run. Once the column exists it fails and the
                    // empty catch below swallows the error, so in effect it creates the column
                    // only if missing. Any other failure here, such as a bad connection, is also
                    // swallowed and shows up at the later queries.
                    if (!string.IsNullOrWhiteSpace(objParallelDatabaseImport.TableNameMappedField))
                    {
                        strSQL = "alter table " + objParallelDatabaseImport.TableNameMappedField + " Add IsSyncThirdParty int";
                        if (objParallelDatabaseImport.DatabaseType == "MY SQL")
                        {
                            strSQL = "alter table " + objParallelDatabaseImport.TableNameMappedField + " Add IsSyncThirdParty int";
                            using (MySqlConnection cnn = new MySqlConnection(dbConnectionString))
                            {
                                cnn.Open();
                                using (MySqlCommand cmd1 = new MySqlCommand(strSQL, cnn))
                                {
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                        else
                        {
                            strSQL = "alter table " + objParallelDatabaseImport.TableNameMappedField + " Add IsSyncThirdParty int";
                            using (OleDbConnection cnn = new OleDbConnection(dbConnectionString))
                            {
                                cnn.Open();
                                using (OleDbCommand cmd1 = new OleDbCommand(strSQL, cnn))
                                {
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Stays empty when no mapping table is configured, so the log below then reports 0
                // mapped rows.
                DataTable dtMappedBiometrics = new DataTable();
                //Fetch MappedBiometrics
                if (!string.IsNullOrWhiteSpace(objParallelDatabaseImport.MappedBiometricTableName))
                {
                    // The whole mapping table is read into memory once, so the per-row lookups
                    // below never query the source again.
                    strSQL = "SELECT * FROM " + objParallelDatabaseImport.MappedBiometricTableName;
                    if (objParallelDatabaseImport.DatabaseType == "MY SQL")
                    {
                        using (MySqlConnection cnn = new MySqlConnection(dbConnectionString))
                        {
                            cnn.Open();
                            using (MySqlCommand cmd1 = new MySqlCommand(strSQL, cnn))
                            {
                                using (MySqlDataAdapter da = new MySqlDataAdapter(cmd1))
                                {
                                    da.Fill(dtMappedBiometrics);
                                }
                            }
                        }
                    }
                    else
                    {
                        using (OleDbConnection cnn = new OleDbConnection(dbConnectionString))
                        {
                            cnn.Open();
                            using (OleDbCommand cmd1 = new OleDbCommand(strSQL, cnn))
                            {
                                using (OleDbDataAdapter da = new OleDbDataAdapter(cmd1))
                                {
                                    da.Fill(dtMappedBiometrics);
                                }
                            }
                        }
                    }
                }
                WriteLogFile("Mapped Biometrics " + dtMappedBiometrics.Rows.Count.ToString() + Environment.NewLine, "");
                DeviceDAL objDeviceDAL = new DeviceDAL(objTenantDbContext, objSystemUser);
                DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);
                // This application's device list is cached here and added to inside the loop. A
                // device created for one row is then found for later rows with the same serial.
                DataTable dtDevices = objDataGridDAL.getDataGridRecords("Device", "", "", "", "");

                // Only rows never flagged are read. A row whose flag update did not happen, for
                // example after a failed API call, is read again on the next run.
                string strWhere = " IsSyncThirdParty is null";
                strSQL = "SELECT * FROM " + objParallelDatabaseImport.TableNameMappedField + " WHERE " + strWhere;
                WriteLogFile("strSQL " + strSQL + Environment.NewLine, "");
                DataTable dtsource = new DataTable();
                if (objParallelDatabaseImport.DatabaseType == "MY SQL")
                {
                    using (MySqlConnection cnn = new MySqlConnection(dbConnectionString))
                    {
                        cnn.Open();
                        using (MySqlCommand cmd1 = new MySqlCommand(strSQL, cnn))
                        {
                            using (MySqlDataAdapter da = new MySqlDataAdapter(cmd1))
                            {
                                da.Fill(dtsource);
                            }
                        }
                    }
                }
                else
                {
                    using (OleDbConnection cnn = new OleDbConnection(dbConnectionString))
                    {
                        cnn.Open();
                        using (OleDbCommand cmd1 = new OleDbCommand(strSQL, cnn))
                        {
                            using (OleDbDataAdapter da = new OleDbDataAdapter(cmd1))
                            {
                                da.Fill(dtsource);
                            }
                        }
                    }
                }

                WriteLogFile("Logs Count " + dtsource.Rows.Count.ToString() + Environment.NewLine, "");

                foreach (DataRow dr in dtsource.Rows)
                {
                    // Punch time is normalised to second precision; the same string is used for
                    // the log and the API placeholders, which keeps them consistent. The sync-flag
                    // match uses the full-precision time.
                    string punchdate = Convert.ToDateTime(dr[objParallelDatabaseImport.LogDateTimeMappedField]).ToString("yyyy-MM-dd HH:mm:ss"); //"2018-03-06 16:03:33.000"
                    // For a source time of 16:03:33.1234567, punchdate is "… 16:03:33" and
                    // punchdatesync is "… 16:03:33.1234567".
                    string punchdatesync = Convert.ToDateTime(dr[objParallelDatabaseImport.LogDateTimeMappedField]).ToString("yyyy-MM-dd HH:mm:ss.fffffff");
                    // A null time value makes Convert.ToDateTime above throw, which ends the run
                    // through the outer catch.
                    string deviceserialnumber = dr[objParallelDatabaseImport.SerialNumberMappedField].ToString(); //"ETEST1"
                    string employeecode = dr[objParallelDatabaseImport.EmpCodeInDeviceMappedField].ToString();
                    string direction = dr[objParallelDatabaseImport.PunchDirectionMappedField].ToString();

                    // A blank serial skips device handling and the log insert. The row still goes
                    // through the FTP-export check, the API call and flagging below.
                    if (!string.IsNullOrWhiteSpace(deviceserialnumber))
                    {
                        // The comparison with the configured "in" value is exact and
                        // case-sensitive. Anything else, including empty, becomes "out": with
                        // PunchDirectionInName "0", "0" gives in and "1" gives out.
                        if (direction.Equals(objParallelDatabaseImport.PunchDirectionInName))
                        {
                            direction = "in";
                        }
                        else
                        {
                            direction = "out";
                        }
                        string strVal_DeviceId = deviceserialnumber;
                        // Both start as the raw serial. The id is replaced later by a real
                        // DeviceId, and the code may be replaced from the mapping row.
                        string strVal_BiometricCode = deviceserialnumber;

                        //Biometrics Mapped
                        if (!string.IsNullOrWhiteSpace(objParallelDatabaseImport.MappedBiometricTableName))
                        {

                            // Row lookup by biometric id: the id column is converted to text and
                            // compared with the serial as a quoted string literal in a DataTable
                            // filter expression.
                            // When no row matches, the raw serial stays as both device serial and
                            // biometric code.
                            DataRow drMappedBiometrics = dtMappedBiometrics.Select("Convert(" + objParallelDatabaseImport.MappedBiometricBiometricId + ", 'System.String')='" + EscapeSqlLiteral(deviceserialnumber) + "'").FirstOrDefault();
                            // When a mapping row is found, the serial is always replaced. The
                            // biometric code is replaced only when a code column is configured.
                            if (drMappedBiometrics != null)
                            {
                                deviceserialnumber = drMappedBiometrics[objParallelDatabaseImport.MappedBiometricSerialNumber].ToString();
                                if (!string.IsNullOrWhiteSpace(objParallelDatabaseImport.MappedBiometricBiometricCode))
                                {
                                    strVal_BiometricCode = drMappedBiometrics[objParallelDatabaseImport.MappedBiometricBiometricCode].ToString();
                                }
                            }
                        }
                        //Device Available or Not Check
                        DataRow dr1 = dtDevices.Select("SerialNumber='" + EscapeSqlLiteral(deviceserialnumber) + "'").FirstOrDefault();
                        // An unknown serial is inserted as a new device, using fixed values for
                        // every field except the serial and the two names.
                        if (dr1 == null)
                        {

                            strSQL = "INSERT INTO Devices(SerialNumber,DeviceSName,DeviceFName,ConnectionType,DeviceDirection,CompanyId,DepartmentId,DeviceGroupId,CategoryId,LastLogDownloadDate,DeviceType,Timezone,DeviceLocation) VALUES";
                            strSQL = strSQL + "('" + EscapeSqlLiteral(deviceserialnumber) + "','" + EscapeSqlLiteral(strVal_BiometricCode) + "','" + EscapeSqlLiteral(strVal_BiometricCode) + "','TCP/IP','Alternate In\\Out Device',1,1,1,1,'1900-01-01 00:00','Attendance','330','1')";
                            objSettingsDAL.eTime_ExecuteNonQuery(strSQL, "");
                            // The new device is read back by serial, because the INSERT does not
                            // return the id it generated.
                            eTimeMate_Library.ClassObj.Biometric objBiometricDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(deviceserialnumber, "");
                            // Added to the cached table so that later rows with this serial take
                            // the else branch instead of inserting again.
                            DataRow dr2 = dtDevices.NewRow();
                            dr2["DeviceId"] = objBiometricDevice.BiometricId;
                            dr2["SerialNumber"] = deviceserialnumber;
                            dr2["DeviceSName"] = strVal_BiometricCode;
                            dr2["DeviceFName"] = strVal_BiometricCode;
                            dtDevices.Rows.Add(dr2);
                            strVal_DeviceId = objBiometricDevice.BiometricId.ToString();
                        }
                        else
                        {
                            // A known device supplies its DeviceId from the cached table; a newly
                            // added one uses the id read back just after the insert.
                            strVal_DeviceId = dr1["DeviceId"].ToString();
                        }


                        // Hashtable.Add throws on a duplicate key, so each key is added once.
                        // DownloadDate is the current time to the minute, and LogDate is the punch
                        // time to the second.
                        Hashtable htAttLog = new Hashtable();
                        htAttLog.Add("DeviceId", strVal_DeviceId);
                        htAttLog.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                        htAttLog.Add("UserId", employeecode);
                        // Parsing punchdate and formatting it again yields the same
                        // second-precision string.
                        htAttLog.Add("LogDate", Convert.ToDateTime(punchdate).ToString("yyyy-MM-dd HH:mm:ss"));
                        htAttLog.Add("Direction", direction);
                        htAttLog.Add("AttDirection", direction);
                        htAttLog.Add("WorkCode", "");
                        htAttLog.Add("StatusCode", "");
                        htAttLog.Add("VerificationMode", "");
                        htAttLog.Add("IsApproved", "1");
                        htAttLog.Add("LOGRECORDLOCATION", " ");
                        htAttLog.Add("Lattitude", " ");
                        htAttLog.Add("Longitude", " ");
                        htAttLog.Add("NetworkLattitude", " ");
                        objDeviceDAL.AddDeviceLogs(htAttLog, 0);
                    }
                    // Checked for every row, including rows whose serial was blank.
                    bool bFTPExport = objDeviceDAL.IsFTPExport(Convert.ToDateTime(punchdate), employeecode);
                    // Forwarding happens only when a URL template is set and IsFTPExport returns
                    // false. Otherwise the row goes straight to the flag update at the end of the
                    // loop.
                    if (!string.IsNullOrWhiteSpace(objParallelDatabaseImport.APIURl) && bFTPExport == false)
                    {
                        string apiurl = objParallelDatabaseImport.APIURl;
                        // Each placeholder is replaced as plain text. A template
                        // "…emp=$$EmployeeCode$$&dir=$$PunchDirection$$" with code 1001 and an in
                        // punch gives "…emp=1001&dir=in"; time values keep their space.
                        apiurl = apiurl.Replace("$$UserId$$", employeecode);
                        apiurl = apiurl.Replace("$$EmployeeCode$$", employeecode);

                        apiurl = apiurl.Replace("$$LogDateTime$$", Convert.ToDateTime(punchdate).ToString("yyyy-MM-dd HH:mm:ss"));
                        apiurl = apiurl.Replace("$$LogDate$$", Convert.ToDateTime(punchdate).ToString("yyyy-MM-dd HH:mm:ss"));

                        apiurl = apiurl.Replace("$$PunchDirection$$", direction);
                        apiurl = apiurl.Replace("$$AttDirection$$", direction);
                        WriteLogFile(apiurl, "");
                        using (WebClient wc = new WebClient())
                        {
                            // This is a process-wide setting, set again on each call. It affects
                            // every connection made through ServicePointManager in the process,
                            // not only this client.
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            wc.Headers["Content-type"] = "application/json";
                            wc.Headers["MediaType"] = "application/json";
                            string returnstr = "";
                            try
                            {
                                returnstr = wc.DownloadString(apiurl);
                                // Success is judged by a case-sensitive "Success" anywhere in the
                                // response body. Only then is the source row flagged.
                                if (returnstr.Contains("Success"))
                                {
                                    UpdateSourceSyncFlag(objParallelDatabaseImport, dbConnectionString, punchdatesync, employeecode);
                                }

                            }
                            catch (Exception ex)
                            {
                                // A failed request is logged and the row stays unflagged, so it is
                                // read again on the next run.
                                WriteLogFile(ex.Message, "");
                            }
                            WriteLogFile(returnstr + Environment.NewLine, "");
                            // Skips the flag update below, so on the API path a row is flagged
                            // only after a successful response.
                            continue;
                        }
                    }
                    // Reached when no API call was made. The row is flagged whether or not a
                    // device log was written.
                    UpdateSourceSyncFlag(objParallelDatabaseImport, dbConnectionString, punchdatesync, employeecode);
                }
                //Update LastRunTime
                string strCurrentDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The time is wrapped in # delimiters, the date-literal form of Access SQL, and
                // the statement runs against this application's database.
                strSQL = "Update DataCollectorService Set ImportParallelLogLastRun=#" + strCurrentDateTime + "#";
                objSettingsDAL.eTime_ExecuteNonQuery(strSQL, "");
                // This changes only the in-memory settings object. The stored value was written by
                // the statement above.
                objDataCollectorService.ImportParallelLogLastRun = Convert.ToDateTime(strCurrentDateTime);
            }
            catch (Exception ex)
            {
                // Only the message is logged. The rows left in the loop are not processed until
                // the next run.
                WriteLogFile(ex.Message, "");
            }
        }

       

        /// <summary>
        /// A blank companyName always logs, and every call in this file passes "". Otherwise the
        /// name is lowercased and must appear in AllowedTenants. The event name defaults to "".
        /// </summary>
        private void WriteLogFile(string strMessage, string companyName, string eventName = "")
        {
            // Only log for allowed tenants
            if (string.IsNullOrWhiteSpace(companyName) ||
                AllowedTenants.Contains(companyName.ToLowerInvariant()))
            {
                log.Info($"DataCollectorWorkerProcess--->[{DateTime.Now}] {strMessage} | Company={companyName} | Event={eventName}");
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal, in DataTable filters
        /// and in the Devices INSERT: O'Neil becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// The punchdate received here is the full-precision punchdatesync string, turned back into
        /// a DateTime for the parameter. Rows are matched on time and employee code, never on a
        /// key.
        /// </summary>
        private static void UpdateSourceSyncFlag(ParallelDatabaseImport objParallelDatabaseImport, string dbConnectionString, string punchdate, string employeecode)
        {
            if (objParallelDatabaseImport.DatabaseType == "MY SQL")
            {
                // Rows are matched on log time and employee code rather than a key, so every
                // source row sharing both values is flagged by one update. The time is passed as
                // a DateTime that keeps the source's fractional seconds.
                string strSQL = "Update " + objParallelDatabaseImport.TableNameMappedField + " set IsSyncThirdParty =1 where " + objParallelDatabaseImport.LogDateTimeMappedField + "=@LogDateTime and  " + objParallelDatabaseImport.EmpCodeInDeviceMappedField + "=@EmployeeCode";
                using (MySqlConnection cnn = new MySqlConnection(dbConnectionString))
                {
                    cnn.Open();
                    using (MySqlCommand cmd1 = new MySqlCommand(strSQL, cnn))
                    {
                        cmd1.Parameters.AddWithValue("@LogDateTime", Convert.ToDateTime(punchdate));
                        cmd1.Parameters.AddWithValue("@EmployeeCode", employeecode);
                        cmd1.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                // OleDb binds "?" markers by position, so the two values must be added in the
                // order time then employee code. Their names are not used for binding.
                string strSQL = "Update " + objParallelDatabaseImport.TableNameMappedField + " set IsSyncThirdParty =1 where " + objParallelDatabaseImport.LogDateTimeMappedField + "=? and  " + objParallelDatabaseImport.EmpCodeInDeviceMappedField + "=?";
                using (OleDbConnection cnn = new OleDbConnection(dbConnectionString))
                {
                    cnn.Open();
                    using (OleDbCommand cmd1 = new OleDbCommand(strSQL, cnn))
                    {
                        cmd1.Parameters.AddWithValue("@LogDateTime", Convert.ToDateTime(punchdate));
                        cmd1.Parameters.AddWithValue("@EmployeeCode", employeecode);
                        cmd1.ExecuteNonQuery();
                    }
                }
            }
        }



    }
}
