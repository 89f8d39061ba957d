/*
 * Checks a dash-separated license key against an activation code built from the current machine
 * and database. When the key matches, it saves the feature flags and partner settings carried
 * inside the key. ValidateLicenseKey and ValidatePayrollLicenseKey turn the key's fifth segment
 * into zero-prefixed hexadecimal and compare it with the result of GetNewLogicActivationcode or
 * GetNewLogicActivationcodeForPayroll. Those methods build a fingerprint string that depends on
 * the static DatabaseGlobal.DatabaseType, sum its bytes and insert type codes from the base class.
 * They can also set the shared static DatabaseGlobal.IsWebApplication, which changes later results
 * in the same process. GetClientBiometricInfoDetails separately counts active devices by model and
 * series.
 */
#region namespace
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Management;
using System.Web;
#endregion

namespace eTimeMate_Library.Data_Access_Layler
{
    public class LicenseDAL : DatabaseGlobal
    {
        /// <summary>
        /// The tenant context and session user are kept only to build each SettingsDAL that reads
        /// or writes settings here.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        private readonly SystemUser objSessionSystemUser;

        public LicenseDAL(TenantDbContext tenant, SystemUser objSystemUser) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
        }

        /// <summary>
        /// Returns (true, "") on a match and (false, message) otherwise. The key needs at least
        /// five dash segments, and the fifth must parse as a long, or the Split index or Convert
        /// throws.
        /// </summary>
        public Tuple<bool, string> ValidateLicenseKey(string LicenseKey)
        {
            string strMessage = LicenseKey;
            bool IsValidate = false;
            // Convert.ToString with base 16 gives lowercase hex, so a fifth segment of "4095"
            // gives "fff" and key "000fff". Because the code it is compared with starts "00011",
            // the hex must itself start with "11".
            string key = "000" + Convert.ToString(Convert.ToInt64(LicenseKey.Split('-')[4]), 16);

            string Activationcode = GetNewLogicActivationcode();
            if (key.Equals(Activationcode))
            {
                IsValidate = true;
            }

            // The settings block runs only for a valid key with more than six segments. The
            // seventh segment is a comma list, and indices up to 8 are read, so it needs nine
            // entries. Entries 3 and 4 are not used.
            if (IsValidate && strMessage.Split('-').Length > 6)
            {
                SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                string[] ENDKeys = Convert.ToString(strMessage.Split('-')[6]).Split(',');
                // Convert.ToInt16 throws on a blank or non-numeric entry, and nothing has been
                // saved at that point.
                int IsUseSmartAttendanceWithESS = Convert.ToInt16(ENDKeys[0].ToString().Trim());
                int IsUseSmartAttendance = Convert.ToInt16(ENDKeys[1].ToString().Trim());
                int IsUseSmartPushServer = Convert.ToInt16(ENDKeys[2].ToString().Trim());
                // Only an exact "1" (after trimming) marks an enterprise license; any other text
                // stores 0.
                int IsEnterpriseLicense = ENDKeys[5].ToString().Trim() == "1" ? 1 : 0;
                objSettingsDAL.UpdateSettingsScaler("SmartProductType", "IsUseSmartAttendanceWithESS", IsUseSmartAttendanceWithESS.ToString(), "");
                objSettingsDAL.UpdateSettingsScaler("SmartProductType", "IsUseSmartAttendance", IsUseSmartAttendance.ToString(), "");
                objSettingsDAL.UpdateSettingsScaler("SmartProductType", "IsUseSmartPushServer", IsUseSmartPushServer.ToString(), "");
                objSettingsDAL.UpdateSettingsScaler("SmartProductType", "IsEnterpriseLicense", IsEnterpriseLicense.ToString(), "");

                // If the list has fewer than nine entries, these reads throw after the four
                // product-type flags above are already saved.
                string IsApplyLicenseParnerValidation = ENDKeys[6].ToString().Trim();
                string GeneratedByPartner = ENDKeys[7].ToString().Trim();
                string isLicenseAdmin = ENDKeys[8].ToString().Trim();

                // The previous partner settings are read before being overwritten further down, so
                // the check compares against the stored values, not the new ones.
                string OldGeneratedByPartner = objSettingsDAL.GetSettingsScalerStr("SmartProductType", "GeneratedByPartner", "");
                string OldIsApplyLicenseParnerValidation = objSettingsDAL.GetSettingsScalerStr("SmartProductType", "IsApplyLicenseParnerValidation", "");

                writeLogFile("IsLicenseAdmin-" + isLicenseAdmin + " and OldIsApplyLicenseParnerValidation-" + OldIsApplyLicenseParnerValidation + " and OldGeneratedByPartner - " + OldGeneratedByPartner + " and NewGeneratedByPartner- " + GeneratedByPartner);

                // Rejects only when all of these hold: the key is not from a license admin, the
                // stored validation flag is "1", both partner names are non-blank, and they differ
                // after trimming and lowercasing. So "Alpha " and "alpha" pass. The product-type
                // flags saved above stay saved even when this rejects.
                if (isLicenseAdmin != "1" && OldIsApplyLicenseParnerValidation == "1" && !string.IsNullOrWhiteSpace(OldGeneratedByPartner) && !string.IsNullOrWhiteSpace(GeneratedByPartner)
                    && OldGeneratedByPartner.ToLower().Trim() != GeneratedByPartner.ToLower().Trim())
                {
                    return Tuple.Create(false, "Invalid partner. Older partner is " + OldGeneratedByPartner + " and New Partner is " + GeneratedByPartner + ". Please contact to older partner or Send the mail to Sales@payrollvendor.example");
                }
                // Reached only after the partner check passes, so a rejected key leaves the old
                // partner and validation flag in place.
                objSettingsDAL.UpdateSettingsScaler("SmartProductType", "GeneratedByPartner", GeneratedByPartner.ToString(), "");
                objSettingsDAL.UpdateSettingsScaler("SmartProductType", "IsApplyLicenseParnerValidation", IsApplyLicenseParnerValidation.ToString(), "");
            }

            if (!IsValidate)
            {
                return Tuple.Create(IsValidate, "License Key is not valid.");
            }
            else
            {
                return Tuple.Create(IsValidate, "");
            }
        }

        /// <summary>
        /// Same check as ValidateLicenseKey but with a "00" prefix and the payroll code, and it
        /// changes no settings. Because the payroll code starts "001100", the hex of the fifth
        /// segment must start with "1100". A malformed key throws.
        /// </summary>
        public bool ValidatePayrollLicenseKey(string LicenseKey)
        {
            bool IsValidate = false;

            string key = "00" + Convert.ToString(Convert.ToInt64(LicenseKey.Split('-')[4]), 16);
            string Activationcode = GetNewLogicActivationcodeForPayroll();
            if (key.Equals(Activationcode))
            {
                IsValidate = true;
            }
            return IsValidate;
        }

        /// <summary>
        /// Differs from GetNewLogicActivationcode in two ways for SQL Server: it always appends the
        /// network address unless IsCheckDBLicenseOnly is set, and it never sets IsWebApplication.
        /// Its prefix is "001100".
        /// </summary>
        public string GetNewLogicActivationcodeForPayroll()
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsCheckDBLicenseOnly = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsCheckDBLicenseOnly", "");

            // If DatabaseType matches none of the branches, s stays empty, the sum is 0 and the
            // code is "0000" with no type codes inserted.
            string s = "";
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                string serverName = eTime_ExecuteScalar("select @@ServerName", "").ToString();
                string dbname = eTime_ExecuteScalar("select DB_NAME()", "").ToString();
                // Names longer than 45 characters are cut to their first 20; names of 21 to 45
                // characters are kept whole.
                if (serverName.Length > 45)
                {
                    serverName = serverName.Remove(20);
                }
                s = serverName + GetSystemMacAddress() + ":" + dbname;
                try
                {
                    // The bool is converted to 1 or 0 and back, so this is a plain flag test. Any
                    // exception is swallowed and keeps the form with the network address.
                    if (Convert.ToBoolean(Convert.ToInt16(IsCheckDBLicenseOnly)))
                    {
                        s = serverName + ":" + dbname;
                    }
                }
                catch (Exception exa)
                { }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                // Without an OleDb connection, s stays empty. If either query fails, a fixed
                // fallback string is used instead.
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        s = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL", "").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual", "").ToString();
                    }
                    catch (Exception exc)
                    {
                        s = "demo:smart";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                s = Environment.MachineName + "-" + GetOSSerialNumberAndSystemMacAddress();
                if (IsCheckDBLicenseOnly)
                {
                    // Writes the shared static flag. This turns on the doubling below for this
                    // call and every later call in the process.
                    DatabaseGlobal.IsWebApplication = true;
                    s = Environment.MachineName;
                }
            }

            // Sums the UTF-8 byte values, so the order of characters does not matter: "A:B" gives
            // 65+58+66 = 189, and so does "B:A".
            long asciiValue = 0;
            byte[] ASCIIcode = System.Text.Encoding.UTF8.GetBytes(s.ToCharArray());

            foreach (var i in ASCIIcode)
            {
                asciiValue = asciiValue + i;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                // With the flag set, 189 becomes 378.
                asciiValue *= 2;
            }

            // Short sums are padded to four digits (378 becomes "0378"); sums of 10000 or more
            // keep all their digits.
            string activationcode = asciiValue.ToString().PadLeft(4, '0');

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                // The second Insert index counts into the string already lengthened by the first
                // insert, so its effect depends on the length of the first code. MS Access uses
                // index 6 instead of 5.
                activationcode = activationcode.Insert(2, SQLDataAbseTypecode1);
                activationcode = activationcode.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                activationcode = activationcode.Insert(2, OracleDataAbseTypecode1);
                activationcode = activationcode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                activationcode = activationcode.Insert(2, MSAccessDataAbseTypecode1);
                activationcode = activationcode.Insert(6, MSAccessDataAbseTypecode2);
            }

            // End codes are appended only for SQL Server and Oracle while IsWebApplication is set;
            // MS Access never gets one.
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                activationcode += SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                activationcode += OracleDatabaseEndCode;
            }

            return "001100" + activationcode;
        }

        /// <summary>
        /// Appends a timestamped line to LicenseUpdateLog.txt in the application base directory.
        /// Write failures propagate to the caller; inside GetSystemMacAddress they are caught and
        /// turn its result into "123456".
        /// </summary>
        private void writeLogFile(string strMessage)
        {
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "LicenseUpdateLog.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "-" + strMessage + Environment.NewLine);
        }

        /// <summary>
        /// For SQL Server, the network address goes into the fingerprint only when IsWebApplication
        /// is already true. IsCheckDBLicenseOnly drops it and forces the flag on. The result
        /// carries the "00011" prefix.
        /// </summary>
        public string GetNewLogicActivationcode()
        {
            string s = "";
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            bool IsCheckDBLicenseOnly = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsCheckDBLicenseOnly", "");
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                string serverName = eTime_ExecuteScalar("select @@ServerName", "").ToString();
                if (serverName.Length > 45)
                {
                    serverName = serverName.Remove(20);
                }
                string dbname = eTime_ExecuteScalar("select DB_NAME()", "").ToString();
                // Reads the current static value, which an earlier call in the same process may
                // have set.
                if (IsWebApplication)
                {
                    s = serverName + GetOSSerialNumberAndSystemMacAddress() + ":" + dbname;
                }
                else
                {
                    s = serverName + ":" + dbname;
                }

                try
                {
                    if (IsCheckDBLicenseOnly)
                    {
                        // Setting the flag here makes the doubling and the SQL Server end code
                        // apply to this result.
                        DatabaseGlobal.IsWebApplication = true;
                        s = serverName + ":" + dbname;
                    }
                }
                catch (Exception exa)
                { }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        s = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL", "").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual", "").ToString();
                    }
                    catch (Exception exc)
                    {
                        s = "demo:smart";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                s = Environment.MachineName + "-" + GetOSSerialNumberAndSystemMacAddress();
                if (IsCheckDBLicenseOnly)
                {
                    DatabaseGlobal.IsWebApplication = true;
                    s = Environment.MachineName;
                }
            }

            long asciiValue = 0;
            // Gives the same bytes as the payroll version, which passes a char array instead.
            byte[] ASCIIcode = System.Text.Encoding.UTF8.GetBytes(s);

            foreach (var i in ASCIIcode)
            {
                asciiValue = asciiValue + i;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                asciiValue *= 2;
            }

            string activationcode = asciiValue.ToString().PadLeft(4, '0');

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                activationcode = activationcode.Insert(2, SQLDataAbseTypecode1);
                activationcode = activationcode.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                activationcode = activationcode.Insert(2, OracleDataAbseTypecode1);
                activationcode = activationcode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                activationcode = activationcode.Insert(2, MSAccessDataAbseTypecode1);
                activationcode = activationcode.Insert(6, MSAccessDataAbseTypecode2);
            }

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                activationcode += SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                activationcode += OracleDatabaseEndCode;
            }

            return "00011" + activationcode;
        }

        /// <summary>
        /// Returns the network address from GetSystemMacAddress. The operating-system serial query
        /// below runs only if that call throws.
        /// </summary>
        public string GetOSSerialNumberAndSystemMacAddress()
        {
            try
            {
                try
                {
                    return GetSystemMacAddress();
                }
                catch (Exception ex)
                {
                }

                String serial = "";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select SerialNumber from  Win32_operatingSystem ");
                ManagementObjectCollection queryCollection = searcher.Get();
                ManagementObjectCollection.ManagementObjectEnumerator mCollectionEnum = queryCollection.GetEnumerator();
                // Returns the first non-empty SerialNumber. If every value read is empty it
                // returns the last one, and with no rows it returns "".
                while (mCollectionEnum.MoveNext())
                {
                    serial = (string)((ManagementObject)mCollectionEnum.Current)["SerialNumber"];
                    if (serial != "")
                    {
                        return serial;
                    }
                }
                searcher.Dispose();
                queryCollection.Dispose();
                mCollectionEnum.Dispose();
                return serial;
            }
            catch (Exception ex)
            {
                // Any failure yields "123456", so every machine where the lookup fails contributes
                // the same fingerprint part.
                return "123456";
            }
        }


        /// <summary>
        /// Uses the adapter named "Ethernet", then one named "Local Area Connection", and otherwise
        /// the first adapter listed. PhysicalAddress.ToString gives hex digits with no separators.
        /// The result is "" when there are no adapters. Renaming or reordering adapters changes the
        /// fingerprint and so the activation code.
        /// </summary>
        public string GetSystemMacAddress()
        {

            string macAddresses = "";
            try
            {
                System.Net.NetworkInformation.NetworkInterface[] network = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

                if (network.Length != 0)
                {
                    var objInterFace = network.Where(interFace => interFace.Name == "Ethernet").FirstOrDefault();

                    if (objInterFace != null)
                    {
                        macAddresses = objInterFace.GetPhysicalAddress().ToString();
                        writeLogFile("GetSystemMacAddress From Ethernet - " + macAddresses);

                    }
                    else
                    {
                        var objLocalAreaConnection = network.Where(interFace => interFace.Name == "Local Area Connection").FirstOrDefault();

                        if (objLocalAreaConnection != null)
                        {
                            macAddresses = objLocalAreaConnection.GetPhysicalAddress().ToString();
                            writeLogFile("GetSystemMacAddress From Local Area Connection - " + macAddresses);
                        }
                        else
                        {
                            macAddresses = network[0].GetPhysicalAddress().ToString();
                            writeLogFile("GetSystemMacAddress From GetPhysicalAddress - " + macAddresses);
                        }

                    }
                }
                return macAddresses;
            }
            catch (Exception ex)
            {
                // Covers failures in the adapter query and in writeLogFile alike.
                return "123456";
            }
        }



        /// <summary>
        /// Counts every device row returned by the query, classifying each row at most once by
        /// DeviceModel and deviceseries.
        /// </summary>
        public ClientBiometricInfo GetClientBiometricInfoDetails()
        {
            int BMXDeviceCount = 0;
            int SSLDevCount = 0;
            int GKTechDevCount = 0;
            string strBMXDeviceSerialNumber = "";
            string strSSLSerialNumber = "";
            string strGKTechSerialNumber = "";
            string strAllSerialNumber = "";
            int TotalDeviceCount = 0;

            ClientBiometricInfo objClientBiometricInfo = new ClientBiometricInfo();

            // Only devices with IsNonUsableDevice=0 and IsMEDevice=0 are counted.
            string strCmd = "Select * From Devices where IsNonUsableDevice=0 and IsMEDevice=0";
            DataTable dtDevices = new DataTable();
            eTime_FillDataTable(strCmd, "", dtDevices, "");


            foreach (DataRow drRow in dtDevices.Rows)
            {
                string DeviceSno = drRow["SerialNumber"].ToString();
                string DeviceModel = drRow["DeviceModel"].ToString();
                string ServerURL = drRow["ServerURL"].ToString();
                string deviceseries = drRow["deviceseries"] == DBNull.Value ? "" : drRow["deviceseries"].ToString();

                TotalDeviceCount++;
                // Any non-blank model other than "Smart3" counts as BMX. "Smart3" with series
                // exactly "x 2008" counts as SSL, and with any other non-blank series as GKTech. A
                // blank model, or "Smart3" with no series, is counted only in the total and the
                // full serial list.
                if (DeviceModel != "Smart3" && !string.IsNullOrWhiteSpace(DeviceModel))
                {
                    BMXDeviceCount++;
                    // Each list keeps a trailing comma, for example "A1,B2,".
                    strBMXDeviceSerialNumber = strBMXDeviceSerialNumber + DeviceSno + ",";


                }
                else if (DeviceModel == "Smart3" && !string.IsNullOrWhiteSpace(deviceseries) && deviceseries == "x 2008")
                {
                    SSLDevCount++;
                    strSSLSerialNumber = strSSLSerialNumber + DeviceSno + ",";
                }
                else if (DeviceModel == "Smart3" && !string.IsNullOrWhiteSpace(deviceseries) && deviceseries != "x 2008")
                {
                    GKTechDevCount++;
                    strGKTechSerialNumber = strGKTechSerialNumber + DeviceSno + ",";
                }

                // Later rows overwrite earlier ones, so the last non-blank ServerURL in row order
                // is kept.
                if (!string.IsNullOrWhiteSpace(ServerURL))
                {
                    objClientBiometricInfo.ServerURL = ServerURL;
                }
                strAllSerialNumber = strAllSerialNumber + DeviceSno + ",";
            }
            objClientBiometricInfo.BMXDeviceCount = BMXDeviceCount;
            objClientBiometricInfo.SSLDevCount = SSLDevCount;
            objClientBiometricInfo.GKTechDevCount = GKTechDevCount;
            objClientBiometricInfo.BMXDeviceSerialNumber = strBMXDeviceSerialNumber;
            objClientBiometricInfo.SSLSerialNumber = strSSLSerialNumber;
            objClientBiometricInfo.GKTechSerialNumber = strGKTechSerialNumber;
            objClientBiometricInfo.AllSerialNumber = strAllSerialNumber;
            objClientBiometricInfo.TotalDeviceCount = TotalDeviceCount;
            return objClientBiometricInfo;
        }
    }
}
