/*
 * Reads attendance punches and master data from uploaded files, writes them into the tenant
 * database, and returns a summary string to the caller. Device log files (tab-separated,
 * optionally decoded first by DecryptEncryptedFile), face-recognition spreadsheets and manual
 * punch CSVs are parsed row by row into a Hashtable, which is handed to AddDeviceLogs or
 * AddDeviceLogsManualEantry. Both writers choose a per-month DeviceLogs_<month>_<year> table from
 * LogDate. They skip punches already stored for the same UserId and LogDate, create the month
 * table on first use, and stamp the device's LastLogDownloadDate. Device, key result area and
 * objective CSVs are parsed the same way and passed to their own DAL calls.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI;

namespace eTimeMate_Library.Data_Access_Layler
{
    // Device Management for Biometrics and Remote Punch Devices
    public partial class DeviceDAL : DatabaseGlobal
    {
        #region Housekeeping

        /// <summary>
        /// This function imports the attendance logs of a device data file.
        /// </summary>
        /// <param name="Path">Path of the file(absoute path).</param>
        /// <param name="DeviceId">Device Id for the id of attendance machine.</param>
        /// <param name="DeviceModel">Device Name or model.</param>
        /// <param name="IsCreateEmployee">This flag to create the employee if not created already in tenant database</param>
        /// <param name="IsEncryptedFile">This flag to identify the attended file is encrypted.</param>
        /// <returns></returns>
        private string ImportEmployeeDeviceLogs(string Path, string DeviceId, string DeviceModel, bool IsCreateEmployee,
            bool IsEncryptedFile)
        {
            // Collects one message per failed line; these messages are appended after the success
            // count in the returned summary.
            var objErrorbuilder = new StringBuilder();
            var objSettingsDal = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // The parallel export settings decide below whether each stored punch is also copied
            // out through InsertParallelDatabaseLogs. The device table is loaded once here for
            // those calls.
            ParallelDatabaseExport objParallelDatabaseExport = objSettingsDal.GetParallelDatabaseExportDetails();

            DataTable objDtDevices = objSettingsDal.GetDevicesDatatable();
            var objEmpDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
            var dalDevice = new DeviceDAL(_tenantDbContext, objSessionSystemUser);

            // The device row supplies BiometricDirection. DeviceId must parse as an int, or
            // Convert.ToInt32 throws before any line is read.
            Biometric objBio = dalDevice.GetDeviceDetails(Convert.ToInt32(DeviceId), "");

            var attDirection = "";
            var attDveDirection = "";
            // A fixed-direction device sets AttDirection for every punch ("in" or "out") and the
            // export direction code ("0" or "1"). Any other device direction leaves both empty
            // here.
            if (objBio.BiometricDirection == "In Device")
            {
                attDirection = "in";
                attDveDirection = "0";
            }
            else if (objBio.BiometricDirection == "Out Device")
            {
                attDirection = "out";
                attDveDirection = "1";
            }

            //Decrypt Encrypted data File
            Path = DecryptEncryptedFile(Path, IsEncryptedFile);
            // When IsEncryptedFile is set, Path now points at the decoded copy, so the text read
            // here is the decoded file. Splitting on '\n' leaves a trailing '\r' on CRLF files,
            // which is why every field below is stripped of "\r".
            string[] arry = File.ReadAllText(Path).Split('\n');
            objParallelDatabaseExport = objSettingsDal.GetParallelDatabaseExportDetails();

            // p counts lines stored without an exception. It is also the number quoted in error
            // messages, so a failure after two good lines is reported as "Line Number -2".
            long p = 0;
            foreach (string a in arry)
            {
                // Skips the header (any line containing "EmployeeCodeInDevice,") and blank lines.
                // Other lines are tab-separated, with the code in field 0, the time in field 1,
                // the direction code in field 3 and the work code in field 5.
                if (!a.Contains("EmployeeCodeInDevice,") && a.Trim() != "")
                {
                    string[] strRecord = a.Split('\t');
                    string strSQL = string.Empty;
                    var objHashtable = new Hashtable();
                    string Direction = "";
                    // These field reads sit outside the try below, so a line with fewer than six
                    // tab-separated fields throws out of the whole import instead of being added
                    // to the error list.
                    var tmpdirection = strRecord[3].Replace("\r", "").Trim();
                    var EmployeeCode = strRecord[0].Replace("\r", "").Trim();
                    var TimeString = strRecord[1].Replace("\r", "").Trim();
                    // Device direction codes 0 to 5 map even values to "in" and odd values to
                    // "out"; for example "3" gives "out". Any other code leaves Direction empty.
                    switch (tmpdirection)
                    {
                        case "0":
                            {
                                Direction = "in";
                                break;
                            }
                        case "1":
                            {
                                Direction = "out";
                                break;
                            }
                        case "2":
                            {
                                Direction = "in";
                                break;
                            }
                        case "3":
                            {
                                Direction = "out";
                                break;
                            }
                        case "4":
                            {
                                Direction = "in";
                                break;
                            }
                        case "5":
                            {
                                Direction = "out";
                                break;
                            }
                    }

                    objHashtable.Add("DeviceId", DeviceId);
                    // DownloadDate is the import time to the minute. LogDate is passed exactly as
                    // read and is normalised later by AddDeviceLogs.
                    objHashtable.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    objHashtable.Add("UserId", EmployeeCode);
                    objHashtable.Add("LogDate", TimeString);
                    objHashtable.Add("Direction", Direction);
                    objHashtable.Add("AttDirection", attDirection);
                    // WorkCode and StatusCode both take field 5.
                    objHashtable.Add("WorkCode", strRecord[5].Replace("\r", "").Trim());
                    objHashtable.Add("StatusCode", strRecord[5].Replace("\r", "").Trim());
                    objHashtable.Add("IsApproved", "1");
                    objHashtable.Add("AlternateAttDirection", " ");
                    // A fresh DeviceDAL is built for each line. AddDeviceLogs may create the
                    // employee when IsCreateEmployee is set.
                    dalDevice = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                    try
                    {
                        // If this throws, the line goes to the error list and p is not advanced.
                        dalDevice.AddDeviceLogs(objHashtable, IsCreateEmployee);
                        objLoggingManagement.InserLog("ImportDeviceLogs LogDate-" + strRecord[1].Replace("\r", "").Trim(),
                            "0", strRecord[0].Replace("\r", "").Trim());
                        // Parallel export recomputes the direction code for each punch. Fixed
                        // devices send "0" or "1", and the two mixed-direction device types pass
                        // the raw field-3 code through. Any other device type sends an empty code.
                        if (Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                        {
                            if (objBio.BiometricDirection == "In Device")
                            {
                                attDveDirection = "0";
                            }
                            else if (objBio.BiometricDirection == "Out Device")
                            {
                                attDveDirection = "1";
                            }
                            else if (objBio.BiometricDirection == "System Direction(In\\Out Device)")
                            {
                                attDveDirection = tmpdirection;
                            }
                            else if (objBio.BiometricDirection == "Alternate In\\Out Device")
                            {
                                attDveDirection = tmpdirection;
                            }


                            if (Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                            {
                                // The employee lookup returns a '$'-joined string, and parts 0 and
                                // 1 go to the export. A result without '$' makes index 1 throw.
                                // The catch then records the line as failed, although
                                // AddDeviceLogs has already stored the punch.
                                string empData =
                                    objEmpDAL.GetEmployeeCodeWithEmployeeNameDolorByEmployeeCodeInDevice(EmployeeCode, "");
                                objSettingsDal.InsertParallelDatabaseLogs(objParallelDatabaseExport,
                                    objDtDevices,
                                    EmployeeCode,
                                    empData.Split('$')[0],
                                    TimeString, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), attDveDirection, "0",
                                    DeviceId, "",
                                    empData.Split('$')[1]);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message is the exception text followed directly by "Line Number -"
                        // and p.
                        objErrorbuilder.AppendLine(ex.Message + "Line Number -" + p);
                        continue;
                    }

                    p++;
                }
            }

            string skippederrors = objErrorbuilder.ToString().Trim();
            // The summary counts stored lines only; error messages follow on new lines when any
            // occurred.
            string mssg = "Total " + p + " Log Records Imported Successfully.";
            if (!string.IsNullOrWhiteSpace(skippederrors))
            {
                mssg = mssg + Environment.NewLine + skippederrors;
            }

            return mssg;
        }

        /// <summary>
        /// Decodes a buffer in place, two bytes at a time. The first byte minus 120 gives the high
        /// nibble and the second minus 122 gives the low nibble, each floored at zero. For 123 and
        /// 127, the nibbles 3 and 5 give (3 &lt;&lt; 4) + 5 = 53. Decoded bytes fill the front half
        /// of the array. The return value is the count of non-zero decoded bytes, or -1 for an
        /// odd-length buffer. A first byte of 136 or more pushes the value past 255, and
        /// Convert.ToByte then throws OverflowException.
        /// </summary>
        private int Decrypt(byte[] pSrc)
        {
            int i;
            int j;
            byte d1;
            byte d2;
            byte e1;
            byte e2;
            int pstmp;

            int buflen = pSrc.Length;
            // Pairs need an even length; the 256-byte buffers passed by DecryptEncryptedFile
            // always pass this check.
            if ((buflen % 2) > 0)
            {
                return -1;
            }

            j = 0;
            pstmp = 0;
            for (i = 0; i < buflen; i += 2)
            {
                d1 = pSrc[i];
                d2 = pSrc[i + 1];
                // Zero bytes, such as the unread tail of a fresh buffer, decode to zero and are
                // not counted in pstmp.
                e1 = Convert.ToByte((d1 - 120) > 0 ? d1 - 120 : 0);
                e2 = Convert.ToByte((d2 - 122) > 0 ? d2 - 122 : 0);
                pSrc[j] = Convert.ToByte((e1 << 4) + e2);
                if (pSrc[j] != 0)
                {
                    pstmp++;
                }

                j++;
            }

            // For a non-empty buffer, pstmp is at most half its length, so this index stays in
            // range; an empty array would throw here. The 13 lands just past the returned length.
            pSrc[pstmp] = (byte)13;
            return (pstmp);
        }

        /// <summary>
        /// Returns the path the importer should read. That is SourcePath unchanged when
        /// IsEncryptedFile is false. Otherwise it is a fixed Decrypted.dat under the application
        /// base directory, or under EmployeePhotoCloudPath for cloud apps, and that file is
        /// overwritten on every call.
        /// </summary>
        private string DecryptEncryptedFile(string SourcePath, bool IsEncryptedFile)
        {
            //Decrypt Encrypted data File

            int size = 256;
            if (IsEncryptedFile)
            {
                String destPath = AppDomain.CurrentDomain.BaseDirectory + "DecryptedAttFile//Decrypted.dat";
                if (IsCloudApp)
                {
                    destPath = EmployeePhotoCloudPath + "DecryptedAttFile//Decrypted.dat";
                }

                byte[] buffer = new byte[size];
                // The source is read in 256-byte blocks, and each block decodes to at most 128
                // bytes.
                FileStream fsSource = new FileStream(SourcePath, FileMode.Open);
                FileStream fsDest = new FileStream(destPath, FileMode.Create);
                fsSource.Seek(0, SeekOrigin.Begin);
                fsDest.Seek(0, SeekOrigin.Begin);
                Encoding GBKEncoding = Encoding.GetEncoding("utf-8");
                // The loop ends when Read returns 0. A block whose Decrypt result is below 1
                // (nothing counted, or -1) is not written, and the buffer is then reused without
                // being cleared.
                while (fsSource.Read(buffer, 0, size) > 0)
                {
                    int len = Decrypt(buffer);
                    if (len >= 30 || len >= 1)
                    {
                        // Only the first len decoded bytes are written, so the 13 placed at index
                        // len is left out. A new zeroed buffer makes the tail of a short final
                        // read decode to zero.
                        fsDest.Write(buffer, 0, len);
                        buffer = new byte[256];
                    }
                }

                // Both streams are closed before the path is returned, so the caller can open the
                // decoded file.
                fsDest.Flush();
                fsDest.Close();
                fsSource.Flush();
                fsSource.Close();
                return destPath;
            }
            else
            {
                return SourcePath;
            }
        }

        /// <summary>
        /// This function give the details and imports the device logs.
        /// </summary>
        /// <param name="Path">Path of the file.</param>
        /// <param name="DeviceId">Id of the device.</param>
        /// <param name="DeviceModel">Device Name or model.</param>
        /// <returns>Message</returns>
        private string ImportDeviceLogs_USeries(string Path, string DeviceId, string DeviceModel,
            bool IsCreateEmployee)
        {
            // Reads face-recognition exports from an .xlsx sheet. Every punch is stored with
            // Direction "in"; AttDirection is fixed only for In or Out devices and stays empty for
            // other device types.
            var dalDevice = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            Biometric objBio = dalDevice.GetDeviceDetails(Convert.ToInt32(DeviceId), "");
            var objSettingsDal = new SettingsDAL(_tenantDbContext, objSessionSystemUser);

            var attDirection = "";
            ParallelDatabaseExport objParallelDatabaseExport = objSettingsDal.GetParallelDatabaseExportDetails();
            if (objBio.BiometricDirection == "In Device")
            {
                attDirection = "in";
            }
            else if (objBio.BiometricDirection == "Out Device")
            {
                attDirection = "out";
            }

            var objDataGridDal = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Column names must match the sheet headers exactly; a missing "Personnel number" or
            // "Recognition time" column throws out of the loop.
            DataTable dtDeviceLogs = CommonFunction.ReadXLSXFile_DataTable(Path);

            var i = 0;
            foreach (DataRow dr in dtDeviceLogs.Rows)
            {
                // Rows with a blank code, or with the codes "STRANGERBABY" or "NOMASK", are
                // skipped without being counted.
                var employeeCode = dr["Personnel number"].ToString();
                if (!string.IsNullOrWhiteSpace(employeeCode))
                {
                    if (!employeeCode.Equals("STRANGERBABY"))
                    {
                        if (!employeeCode.Equals("NOMASK"))
                        {
                            // This parse runs outside the try, so an unreadable recognition time
                            // aborts the whole import. The value is re-formatted to yyyy-MM-dd
                            // HH:mm:ss.
                            var TimeString = Convert.ToDateTime(dr["Recognition time"]).ToString("yyyy-MM-dd HH:mm:ss");
                            var Direction = "in";
                            var strSQL = string.Empty;
                            var objHashtable = new Hashtable();
                            try
                            {
                                // The key set matches the tab-separated import except that
                                // AlternateAttDirection is not added, and WorkCode and StatusCode
                                // are fixed at "0".
                                objHashtable.Add("DeviceId", DeviceId);
                                objHashtable.Add("DownloadDate",
                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                objHashtable.Add("UserId", employeeCode);
                                objHashtable.Add("LogDate", TimeString);
                                objHashtable.Add("Direction", Direction);
                                objHashtable.Add("AttDirection", attDirection);
                                objHashtable.Add("WorkCode", "0");
                                objHashtable.Add("StatusCode", "0");
                                objHashtable.Add("IsApproved", "1");
                                DeviceDAL deviceDal =
                                    new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                                // i counts only rows stored without an exception; failed rows are
                                // dropped with no message.
                                deviceDal.AddDeviceLogs(objHashtable, IsCreateEmployee);
                                i++;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

            return "Total " + i + " Logs Imported Successfully.";
        }

        private void writeLog(string message)
        {
        }

        private void writeErrorLog(string message)
        {
        }
        #endregion

        #region Export External\\ Imports
        /// <summary>
        /// This function will prepare the file to import the device details
        /// </summary>
        /// <param name="Path">Path of the file.</param>
        /// <returns>Message of the details.</returns>
        public string ImportDevice(string Path)
        {
            // The whole file is split on '\n'. Lines keep any trailing '\r', which the per-field
            // Trim removes.
            string[] arry = File.ReadAllText(Path).Split('\n');
            int i = 0;
            var objErrorbuilder = new StringBuilder();
            var objSettingsDal = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            DeviceDAL dalDevice = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
            bool IsDeviceCodeSame = objSettingsDal.GetSettingsScalerBool("MasterSettings", "IsDeviceCodeSame");

            string strHeader = "DeviceName,ShortName,SerialNumber,Direction,IPAddress,CompanyCode,LocationCode,EmailId";
            String strheaderVerify = arry[0];
            // The check passes when the first line, lowercased and trimmed, is any substring of
            // the expected header. A header with only its leading columns, or an empty first line,
            // is therefore accepted.
            if (!strHeader.ToLower().Trim().Contains(strheaderVerify.ToLower().Trim()))
            {
                return "Header is Not Correct. The correct order is - " + strHeader;
            }

            foreach (string a in arry)
            {
                // i counts every element of the split, header and blank lines included. A header,
                // three devices and a trailing newline therefore report "Total 5".
                i++;
                // Header lines are recognised in two casings only. Data lines are comma-separated
                // with eight fields: name, short name, serial, direction, IP, company code,
                // location code and email.
                if (!a.Contains("DeviceName,") && !a.Contains("DEVICENAME,") && a.Trim() != "")
                {
                    // There is no try here: a line with fewer than eight fields, or a lookup that
                    // throws, ends the import with that exception.
                    string[] strRecord = a.Split(',');
                    string strSQL = string.Empty;
                    CompanyDAL objCompanyDal = new CompanyDAL(_tenantDbContext, objSessionSystemUser);
                    var objEmpDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                    int intcompanyId = objCompanyDal.getcompanyIdByCompanySName(strRecord[5].ToString().Trim());
                    var strLocationId = objEmpDAL.GetLocationIdByLocationCode(strRecord[6].ToString().Trim());
                    // The existing device id is looked up from the serial number in field 2, with
                    // single quotes removed. That id is used both as the DeviceId value and in the
                    // edit condition passed to AddorEditDevice.
                    var strDeviceId = dalDevice.GetDeviceIdByDeviceSName(strRecord[2].Replace("'", "").ToString().Trim());
                    var list = new Hashtable();
                    list.Add("DeviceId", strDeviceId);
                    list.Add("DeviceFName", strRecord[0].ToString().Trim());
                    list.Add("DeviceSName", strRecord[1].Replace("'", "").ToString().Trim());
                    list.Add("SerialNumber", strRecord[2].Replace("'", "").ToString().Trim());
                    list.Add("DeviceDirection", strRecord[3].ToString().Trim());
                    list.Add("IpAddress", strRecord[4].ToString().Trim());
                    list.Add("ConnectionType", "Tcp\\IP");
                    // Every imported device gets fixed placeholder dates for last download and
                    // last ping, and a Tcp\IP connection type.
                    list.Add("LastLogDownloadDate", "1900-01-01 00:00");
                    list.Add("LastPing", "1900-01-01 00:00");
                    list.Add("CompanyId", intcompanyId);
                    list.Add("DeviceLocation", strLocationId);
                    list.Add("email", strRecord[7].ToString().Trim());
                    dalDevice.AddorEditDevice(list, "", "DeviceId=" + strDeviceId);
                    objLoggingManagement.InserLog("ImportDevice-" + strRecord[2].Replace("'", "").ToString().Trim(), "0",
                        "0");
                }
            }

            // The count reflects the lines read, not the devices actually added or changed.
            return "Total " + i + " Devices Imported Successfully.";
        }

        /// <summary>
        /// This function will import the manual punch entries
        /// </summary>
        /// <param name="Path">Path of the file.</param>
        /// <returns>Message of the details.</returns>
        public string ImportEmployeeManualEntry(string Path)
        {
            string[] arry = File.ReadAllText(Path).Split('\n');
            // Column 1 must pass the yyyy-MM-dd date check and column 2 the HH.MM.SS time check
            // before any row is stored. The messages from the first failing check are returned,
            // with line breaks turned into HTML breaks.
            string strOutPut = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(arry, new int[] { 1 });
            strOutPut = strOutPut.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(strOutPut))
            {
                return strOutPut;
            }

            strOutPut = CommonFunction.IsValidTimeFormatHH_DOT_MM_DOT_SS(arry, new int[] { 2 });
            strOutPut = strOutPut.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(strOutPut))
            {
                return strOutPut;
            }

            var objErrorbuilder = new StringBuilder();
            DeviceDAL dalDevice = new DeviceDAL(_tenantDbContext, objSessionSystemUser);

            // Every manual punch is stored against the device id that GetMEDeviceId returns.
            int MeDeviceId = dalDevice.GetMEDeviceId();

            // outputlinecount counts stored rows. linecount is the row number used in error
            // messages; it starts at 1 and rises after each row handled inside the try.
            int outputlinecount = 0;
            int linecount = 1;
            foreach (string a in arry)
            {
                // Skips header lines containing "EmployeeCode," and blank lines. The columns are
                // employee code, date, time with dots, direction and remarks.
                if (!a.Contains("EmployeeCode,") && a.Trim() != "")
                {
                    try
                    {
                        string[] strRecord = a.Split(',');
                        string strSQL = string.Empty;
                        var objEmpDAL =
                            new EmployeeDAL(_tenantDbContext, objSessionSystemUser);
                        // The employee code is translated to the code used on devices, which
                        // becomes the UserId stored in the logs. An empty result records an error
                        // without a row number and skips the row.
                        string empcodeInDevice =
                            objEmpDAL.GetEmployeeCodeInDeviceByEmployeeCode(strRecord[0].Trim());
                        if (empcodeInDevice == "")
                        {
                            linecount++;
                            objErrorbuilder.AppendLine("Employee " + Convert.ToString(strRecord[0]) + " is not exists");
                            continue;
                        }



                        Hashtable objHashtable = new Hashtable();

                        // Date and time are joined and reparsed; for example, the time "09.30.00"
                        // becomes "09:30:00" before parsing. The result is re-formatted to
                        // yyyy-MM-dd HH:mm:ss.
                        string LogDate = Convert.ToDateTime(strRecord[1] + " " +
                                                            strRecord[2].ToString().Replace(".", ":")).ToString(
                            "yyyy-MM-dd HH:mm:ss");
                        objHashtable.Add("DeviceId", MeDeviceId);
                        objHashtable.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                        objHashtable.Add("UserId", empcodeInDevice.Trim());
                        objHashtable.Add("LogDate", LogDate);
                        // The lowercased column 3 fills both Direction and AttDirection. Column 4
                        // becomes Remarks, so the row must have five fields or it lands in the
                        // catch.
                        objHashtable.Add("Direction", strRecord[3].ToString().ToLower());
                        objHashtable.Add("AttDirection", strRecord[3].ToString().ToLower());
                        objHashtable.Add("WorkCode", "0");
                        objHashtable.Add("StatusCode", "0");
                        objHashtable.Add("IsApproved", "1");
                        objHashtable.Add("alternateattdirection", "");
                        objHashtable.Add("Remarks", strRecord[4].ToString());
                        objLoggingManagement.InserLog("ImportEmployeeManualEntry LogDate-" + LogDate, "0",
                            empcodeInDevice);

                        // A non-empty result (a locked attendance period) is recorded as an error
                        // for this row. A duplicate punch returns empty and is counted as stored.
                        string strResult = dalDevice.AddDeviceLogsManualEantry(objHashtable);
                        if (!string.IsNullOrWhiteSpace(strResult))
                        {
                            objErrorbuilder.AppendLine("Row Number-" + linecount + "-->" + strResult);
                        }
                        else
                        {
                            outputlinecount++;
                        }
                        linecount++;
                    }
                    catch (Exception ex)
                    {
                        // Parse and database errors land here, tagged with the current linecount.
                        objErrorbuilder.AppendLine("Row Number-" + linecount + "-->" + ex.Message);
                    }
                }
            }

            string skippederrors = objErrorbuilder.ToString().Trim();
            // Errors, when present, follow the count after a blank line.
            if (skippederrors.Trim() != "")
            {
                return "Total " + outputlinecount + " Manual Entries Imported Successfully and below error occured for the remaining Entries" +
                       Environment.NewLine + Environment.NewLine + skippederrors;
            }
            else
            {
                return "Total " + outputlinecount + " Manual Entries Imported Successfully.";
            }
        }

        /// <summary>
        /// Import Key Result Area details
        /// </summary>
        /// <param name="Path">Path of the file.</param>
        /// <returns>Message of the details.</returns>
        public string ImportKeyResultAreaEntry(string Path)
        {
            string[] arry = File.ReadAllText(Path).Split('\n');

            var objErrorbuilder = new StringBuilder();

            int outputlinecount = 0;
            int linecount = 1;
            CandidateDAL objCandidateDL;
            foreach (string a in arry)
            {
                // The first element is always skipped as the header, whatever it holds; later
                // lines containing "EmployeeCode," are skipped as well.
                if (linecount == 1)
                {
                    linecount++;
                }
                else if (!a.Contains("EmployeeCode,") && a.Trim() != "")
                {
                    try
                    {
                        string[] strRecord = a.Split(',');
                        string strSQL = string.Empty;

                        objCandidateDL = new CandidateDAL(_tenantDbContext, objSessionSystemUser);
                        // outputlinecount rises before the row is parsed or stored, so it includes
                        // rows that then throw and are also listed as errors.
                        outputlinecount++;
                        Onboarding_keyresult objOnboarding_keyresult = new Onboarding_keyresult();
                        objOnboarding_keyresult.KeyResultName = strRecord[0].ToString();
                        objOnboarding_keyresult.KeyResult = strRecord[1].ToString();
                        // Column 2 is a unit name resolved to UnitId. Column 3 must fit in Int16
                        // (-32768 to 32767), so "40000" throws OverflowException and lands in the
                        // catch.
                        objOnboarding_keyresult.UnitId = objCandidateDL.GetUnitId(strRecord[2].ToString());
                        objOnboarding_keyresult.TargetToAchieved = Convert.ToInt16(strRecord[3]);
                        objCandidateDL.Add_Onboarding_keyresult(objOnboarding_keyresult);
                        linecount++;
                    }
                    catch (Exception ex)
                    {
                        // The error text carries the row number held in linecount.
                        objErrorbuilder.AppendLine("Row Number-" + linecount + "-->" + ex.Message);
                    }
                }
            }

            // The summary has the same shape as the manual entry import: a count, then any errors
            // after a blank line.
            string skippederrors = objErrorbuilder.ToString().Trim();
            if (skippederrors.Trim() != "")
            {
                return "Total " + outputlinecount +
                       " Key Result Area Imported Successfully and below error occured for the remaining Entries" +
                       Environment.NewLine + Environment.NewLine + skippederrors;
            }
            else
            {
                return "Total " + outputlinecount + " Key Result Area Imported Successfully.";
            }
        }

        /// <summary>
        /// Import Objective details
        /// </summary>
        /// <param name="Path">Path of the file.</param>
        /// <returns>Message of the details.</returns>
        public string ImportObjectiveEntry(string Path)
        {
            string[] arry = File.ReadAllText(Path).Split('\n');

            var objErrorbuilder = new StringBuilder();

            int outputlinecount = 0;
            int linecount = 1;
            foreach (string a in arry)
            {
                // Header handling matches the key result import: the first element is skipped
                // unconditionally.
                if (linecount == 1)
                {
                    linecount++;
                }
                else if (!a.Contains("EmployeeCode,") && a.Trim() != "")
                {
                    try
                    {
                        string[] strRecord = a.Split(',');
                        string strSQL = string.Empty;

                        CandidateDAL dalDevice = new CandidateDAL(_tenantDbContext, objSessionSystemUser);

                        // The row is counted before the insert, as in the key result import.
                        outputlinecount++;
                        Onboarding_objective objOnboarding_objective = new Onboarding_objective();
                        // Column 0 is the objective name and column 1 its description; a line
                        // without a comma throws on index 1 and is reported.
                        objOnboarding_objective.ObjectiveName = strRecord[0].ToString();
                        objOnboarding_objective.ObjectiveDescription = strRecord[1].ToString();
                        dalDevice.AddOnboarding_Onboarding_objective(objOnboarding_objective);
                        linecount++;
                    }
                    catch (Exception ex)
                    {
                        objErrorbuilder.AppendLine("Row Number-" + linecount + "-->" + ex.Message);
                    }
                }
            }

            string skippederrors = objErrorbuilder.ToString().Trim();
            if (skippederrors.Trim() != "")
            {
                return "Total " + outputlinecount +
                       " Objective Entries Imported Successfully and below error occured for the remaining Entries" +
                       Environment.NewLine + Environment.NewLine + skippederrors;
            }
            else
            {
                return "Total " + outputlinecount + " Objective Entries Imported Successfully.";
            }
        }
        #endregion

        #region AddDeviceLogs
        /// <summary>
        /// Add / Update Device\Manual Punch
        /// </summary>
        /// <param name="objHashtable"></param>
        /// <param name="AccountName"></param>
        public void AddDeviceLogs(Hashtable objHashtable, bool IsCreateEmployee = true, string AccountName = "")
        {
            try
            {
                // Times may arrive with dots as separators. Both dates are rewritten with colons
                // before any parsing or SQL; for example, "09.30" becomes "09:30".
                objHashtable["LogDate"] = objHashtable["LogDate"].ToString().Replace(".", ":");
                objHashtable["DownloadDate"] = objHashtable["DownloadDate"].ToString().Replace(".", ":");
                string strSQL = string.Empty;
                string strLogTableName = "";
                // Counts active employees (RecordStatus=1) whose device code equals the punch
                // UserId. Single quotes in the code are doubled for the SQL literal.
                string strEmpcount = "Select count(*) from Employees where EmployeeCodeInDevice='" +
                                     objHashtable["UserId"]?.ToString()?.Replace("'", "''") + "' and RecordStatus=1";

                // The non-short-circuit & runs the count even when IsCreateEmployee is false. An
                // employee is created only when no active one exists and creation is allowed.
                if (Convert.ToInt16(eTime_ExecuteScalar(strEmpcount, AccountName)) == 0 & IsCreateEmployee == true)
                {
                    string sqlstr = string.Empty;
                    string sqlstrnum = "0";
                    // Fills sqlstr and sqlstrnum for the StringCode and NumericCode columns;
                    // sqlstrnum keeps "0" if the call leaves it unchanged.
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["UserId"].ToString(),
                        ref sqlstr, ref sqlstrnum);
                    // The "None" master ids fill the new employee's location, grade, team,
                    // designation and employment type.
                    int locationId = GetNoneLocationId();
                    int gradeId = GetNoneGradeId();
                    int teamId = GetNoneTeamId();
                    int designationId = GetNoneDesignationId();
                    int employementTypeId = GetNoneEmploymentTypeId();


                    // Values are positional, so each one must stay aligned with its column in the
                    // list. The device code fills EmployeeCodeInDevice, EmployeeName and
                    // EmployeeCode. Department, company and category are 1, status is Working and
                    // RecordStatus is 1. The dates are fixed placeholders written as #...#
                    // literals.
                    string strEmployeeInsert =
                        "Insert into Employees(" +
                        "Nomenee2" + "," +
                        "DepartmentId" + "," +
                        "CompanyId" + "," +
                        "CategoryId" + "," +
                        "Status" + "," +
                        "MotherName" +
                        "," + "DOC" +
                        "," + "Nomenee1" +
                        "," + "Grade" +
                        "," + "EmployeeCodeInDevice" +
                        "," + "DOR" +
                        "," + "DOJ" +
                        "," + "Gender" +
                        "," + "ResidentialAddress" +
                        "," + "BloodGroup" +
                        "," + "FatherName" +
                        "," + "EmployeeName" +
                        "," + "Email" +
                        "," + "Designation" +
                        "," + "DOB" +
                        "," + "Team" +
                        "," + "EmployeeCode" +
                        "," + "EmployementType" +
                        "," + "PermanentAddress" +
                        "," + "ShiftRotationMasterId" +
                        "," + "ReportTo" +
                        "," + "IsRecieveNotification" +
                        "," + "LoginName" +
                        "," + "LoginPassword" +
                        "," + "ShiftType" +
                        "," + "RecordStatus" +
                        "," + "StringCode" +
                        "," + "NumericCode" +
                        "," + "Location" +
                        ")" +
                        " Values" +
                        "" + "('" + "'," + 1.ToString() +
                        "," + 1.ToString() + "," + "1" + ",'Working'" + "," + "''" + ",#1900-01-01#" + "," + "''" +
                        "," + "'" + gradeId.ToString() + "'" + "," + "'" +
                        objHashtable["UserId"].ToString().Replace("'", "''") + "'" + ",#3000-01-01#" +
                        ",#1900-01-01#" + "," + "'Male'" + "," + "''" + "," + "''" + "," + "''" + "," + "'" +
                        objHashtable["UserId"].ToString().Replace("'", "''") +
                        "'" + "," + "''" + "," + "'" + designationId.ToString() + "'" + ",#1900-01-01#" +
                        "," + "'" + teamId.ToString() + "'" + "," + "'" +
                        objHashtable["UserId"].ToString().Replace("'", "''") + "'" + "," + "'" +
                        employementTypeId.ToString() + "'" + "," + "''" + "" + ",0" +
                        "," + 0 + "" + "," + -1 + "" + "," + "''" + "," + "''" + ",'Single Shift in a Day'"
                        + "," + "'" + "1" + "'" + "," + "'" + sqlstr?.Replace("'", "''") + "'" + "," + "'" +
                        sqlstrnum?.Replace("'", "''") + "'" + "," + locationId + ")";
                    eTime_ExecuteNonQuery(strEmployeeInsert, AccountName);
                    // Reads the new row back by EmployeeCode. Rows[0] throws if no row has that
                    // code, and that exception reaches the outer catch.
                    strEmpcount = "Select CategoryId,EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" +
                                  objHashtable["UserId"]?.ToString()?.Replace("'", "''") + "'";
                    writelogs("strEmployee-" + strEmpcount);
                    DataTable dtEmployee = eTime_ReturnDataTable(strEmpcount, AccountName);
                    DataRow objDr = dtEmployee.Rows[0];
                    try
                    {
                        // Failures while setting up the leave summary are swallowed, so the punch
                        // is still stored.
                        AddEmployeeLeaveSummary(objDr["CategoryId"].ToString(),
                            objDr["EmployeeId"].ToString(),
                            objDr["Gender"].ToString(), objDr["DOJ"].ToString(),
                            objDr["DOC"].ToString());
                    }
                    catch (Exception)
                    {
                    }

                    // The audit copy records the new EmployeeId. It stores empty Grade,
                    // Designation and Team values and the literal Permanent for employment type,
                    // sets LastUpdatedOn to the current time, and has no Location column.
                    strEmployeeInsert =
                        "Insert into EmployeesAudit(" +
                        "EmployeeId" + ","+
                        "Nomenee2" + "," +
                        "DepartmentId" + "," +
                        "CompanyId" + "," +
                        "CategoryId" + "," +
                        "Status" + "," +
                        "MotherName" +
                        "," + "DOC" +
                        "," + "Nomenee1" +
                        "," + "Grade" +
                        "," + "EmployeeCodeInDevice" +
                        "," + "DOR" +
                        "," + "DOJ" +
                        "," + "Gender" +
                        "," + "ResidentialAddress" +
                        "," + "BloodGroup" +
                        "," + "FatherName" +
                        "," + "EmployeeName" +
                        "," + "Email" +
                        "," + "Designation" +
                        "," + "DOB" +
                        "," + "Team" +
                        "," + "EmployeeCode" +
                        "," + "EmployementType" +
                        "," + "PermanentAddress" +
                        "," + "ShiftRotationMasterId" +
                        "," + "ReportTo" +
                        "," + "IsRecieveNotification" +
                        "," + "LoginName" +
                        "," + "LoginPassword" +
                        "," + "ShiftType" +
                        "," + "RecordStatus" +
                        "," + "StringCode" +
                        "," + "NumericCode" +
                        "," + "LastUpdatedOn" +
                        "," + "EffectiveFrom" +
                        ")" +
                        " Values(" +
                        "" + objDr["EmployeeId"].ToString() + "," + "''" +","+ 1.ToString() + "," + 1.ToString() +
                        "," + 1.ToString() + "," + "'" + "Working" + "'" + "," + "''" + ",#1900-01-01#" + "," + "''" + ",''" +
                        "," + "'" +
                        objHashtable["UserId"]?.ToString()?.Replace("'", "''") + "'" +
                        ",#3000-01-01#" + ",#1900-01-01#" + "," + "'Male'" + "," + "''" + "," + "''" + "," + "''" +
                        "," + "'" + objHashtable["UserId"].ToString().Replace("'", "''") + "'" + "," + "''" +
                        "," + "'" + string.Empty + "'" + ",#1900-01-01#" + "," + "''" +
                        "," + "'" + objHashtable["UserId"].ToString().Replace("'", "''") + "'" + "," + "'" +
                        "Permanent" + "'" + "," + "''" + "" + ",0" +
                        "," + 0 + "" + "," + -1 + "" + "," + "''" + "," + "''" + ",'Single Shift in a Day'"
                        + "," + "'" + "1" + "'" + "," + "'" + sqlstr?.Replace("'", "''") + "'" + "," + "'" +
                        sqlstrnum?.Replace("'", "''") + "'" + ",#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                        "#" + ",#1900-01-01#)";
                    writelogs("strInsertEmployee-" + strEmployeeInsert);
                    eTime_ExecuteNonQuery(strEmployeeInsert, AccountName);

                    objLoggingManagement.InserLog(
                        "AddDeviceLogsManualEantry LogDate-" + objHashtable["LogDate"].ToString(), "0",
                        objHashtable["UserId"].ToString());

                    dtEmployee.Dispose();
                }

                try
                {
                    // Logs are partitioned by month: the table name is DeviceLogs_<month>_<year>,
                    // taken from LogDate, with the month unpadded. A March log uses
                    // DeviceLogs_3_<year>, with a dbo. prefix on SQL Server.
                    if (DatabaseType == "SQL Server")
                    {
                        strLogTableName = "dbo.DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" +
                                   Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        strLogTableName = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" +
                                   Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }

                    // A punch already stored for the same UserId and the exact same LogDate is
                    // skipped silently. For a month whose table does not exist yet, this count is
                    // the query that fails and sends control to the catch.
                    strSQL = "Select count(*) from " + strLogTableName + " where UserId='" +
                             objHashtable["UserId"].ToString().Replace("'", "''") + "' and LogDate=#" +
                             objHashtable["LogDate"].ToString() + "#";
                    writelogs("strDuplicateSQL-" + strSQL);
                    string query = FilterCommand(strSQL);
                    if (Convert.ToInt16(eTime_ExecuteScalar(query, "")) == 0)
                    {
                        var objAttendanceLogDaL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        // Runs before the insert; if it throws, nothing is written for this punch.
                        objAttendanceLogDaL.UpdateAttendanceEntryByEmployeeCodeInDevice(
                            objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);
                        string strInsertSQL = generateInsertCommand(strLogTableName, objHashtable);
                        writelogs("strSQL-" + strInsertSQL);
                        eTime_ExecuteNonQuery(strInsertSQL, "");
                        // LastLogDownloadDate becomes this punch's LogDate, regardless of the
                        // order in which punches arrive.
                        string strLogTable =
                            "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() +
                            "# where DeviceId=" + objHashtable["DeviceId"];
                        writelogs("string-" + strLogTable);
                        eTime_ExecuteNonQuery(strLogTable, "");
                        objLoggingManagement.InserLog(
                            "AddDeviceLogsManualEantry LogDate-" + objHashtable["LogDate"].ToString(), "0",
                            objHashtable["UserId"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    // A missing monthly table is recognised from the provider's error text. SQL
                    // Server tables are created with the tenant key and MS Access tables with the
                    // database name. The punch is then written without a second duplicate check,
                    // because the new table is empty. Unlike the normal path, these branches write
                    // no log entries.
                    if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") &&
                        DatabaseType == "SQL Server")
                    {
                        CreateDeviceLogsTableSQLAndMSAccess(strLogTableName, GetTenantKey());
                        var objAttendanceLogDaL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        objAttendanceLogDaL.UpdateAttendanceEntryByEmployeeCodeInDevice(
                            objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);
                        string strInsertSQL = generateInsertCommand(strLogTableName, objHashtable);
                        eTime_ExecuteNonQuery(strInsertSQL, "");
                        string strLogTable =
                            "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() +
                            "# where DeviceId=" + objHashtable["DeviceId"];
                        eTime_ExecuteNonQuery(strLogTable, "");
                    }
                    else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") &&
                             DatabaseType == "MS Access")
                    {
                        CreateDeviceLogsTableSQLAndMSAccess(strLogTableName, _tenantDbContext.DatabaseName);
                        var objAttendanceLogDaL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        objAttendanceLogDaL.UpdateAttendanceEntryByEmployeeCodeInDevice(
                            objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);
                        string strInsertSQL = generateInsertCommand(strLogTableName, objHashtable);
                        eTime_ExecuteNonQuery(strInsertSQL, "");
                        string strLogTable =
                            "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() +
                            "# where DeviceId=" + objHashtable["DeviceId"];
                        eTime_ExecuteNonQuery(strLogTable, "");
                    }
                    else
                    {
                        // Any other failure is rethrown as a new Exception carrying only the
                        // message, so the original type and stack trace are not kept.
                        throw new Exception(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // A message mentioning IsProrated adds that column to LeaveTypes, and the method
                // then returns without storing the punch. Other errors are rethrown with the
                // message only.
                if (ex.Message.Contains("IsProrated"))
                {
                    var strSQL = "ALTER TABLE LeaveTypes ADD IsProrated Number";
                    eTime_ExecuteNonQuery(strSQL);
                }
                else
                {
                    throw new Exception(ex.Message);
                }
            }
        }

        #endregion

        #region GetDeviceDetailsForHandler
        /// <summary>
        /// This function will retrive the device details.
        /// </summary>
        /// <param name="SerialNumber">Serial Number of the device.</param>
        /// <returns>Object of Bio-Metric Class.</returns>
        public Biometric GetDeviceDetailsForHandler(string SerialNumber)
        {
            var objBio = new Biometric();
            // Looks up a device by serial number. With no matching row, the returned Biometric
            // keeps its defaults and BiometricSerialNumber is not set.
            string sqlbio = "select DeviceDirection,DeviceId,MasterDeviceId,IsBListed from Devices where SerialNumber='" +
                            SerialNumber?.Replace("'", "''") + "'";
            DataTable dtBio = eTime_ReturnDataTable(sqlbio);
            if (dtBio.Rows.Count > 0)
            {
                DataRow objDr = dtBio.Rows[0];
                objBio.BiometricDirection = objDr["DeviceDirection"].ToString();
                // DeviceId, MasterDeviceId and IsBListed are converted to Int16, so values above
                // 32767 throw OverflowException; NULL values become 0.
                objBio.BiometricId = Convert.ToInt16(objDr["DeviceId"]);

                if (objDr["MasterDeviceId"] != DBNull.Value)
                {
                    objBio.MasterDeviceId = Convert.ToInt16(objDr["MasterDeviceId"]);
                }
                else
                {
                    objBio.MasterDeviceId = 0;
                }

                if (objDr["IsBListed"] != DBNull.Value)
                {
                    objBio.IsBListed = Convert.ToInt16(objDr["IsBListed"]);
                }
                else
                {
                    objBio.IsBListed = 0;
                }

                objBio.BiometricSerialNumber = SerialNumber;
            }

            dtBio.Dispose();
            return objBio;
        }

        /// <summary>
        /// This function will retrive the device details.
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public async Task<Biometric> GetDeviceDetailsForHandlerAsync(string SerialNumber)
        {
            var objBio = new Biometric();
            // Uses the same query and mapping as GetDeviceDetailsForHandler but awaits the data;
            // the two copies must be changed together to stay consistent.
            string sqlbio = "select DeviceDirection,DeviceId,MasterDeviceId,IsBListed from Devices where SerialNumber='" +
                            SerialNumber?.Replace("'", "''") + "'";
            DataTable dtBio = await eTime_ReturnDataTableAsync(sqlbio, "");
            if (dtBio.Rows.Count > 0)
            {
                DataRow objDr = dtBio.Rows[0];
                objBio.BiometricDirection = objDr["DeviceDirection"].ToString();
                objBio.BiometricId = Convert.ToInt16(objDr["DeviceId"]);

                if (objDr["MasterDeviceId"] != DBNull.Value)
                {
                    objBio.MasterDeviceId = Convert.ToInt16(objDr["MasterDeviceId"]);
                }
                else
                {
                    objBio.MasterDeviceId = 0;
                }

                if (objDr["IsBListed"] != DBNull.Value)
                {
                    objBio.IsBListed = Convert.ToInt16(objDr["IsBListed"]);
                }
                else
                {
                    objBio.IsBListed = 0;
                }

                objBio.BiometricSerialNumber = SerialNumber;
            }

            dtBio.Dispose();
            return objBio;
        }

        /// <summary>
        /// Add Manual Entry
        /// </summary>
        /// <param name="objHashtable"></param>
        /// <returns></returns>
        public string AddDeviceLogsManualEantry(Hashtable objHashtable)
        {
            try
            {
                // Stores one manual punch and never creates employees. It returns an empty string
                // when the punch is stored or already present, and a message when attendance is
                // locked.
                var strSQL = string.Empty;
                var strLogTableName = string.Empty;
                String strEmpcount = "Select count(*) from Employees where EmployeeCodeInDevice='" +
                                     objHashtable["UserId"]?.ToString()?.Replace("'", "''") + "' and RecordStatus=1";

                try
                {
                    // Uses the same month-table naming as AddDeviceLogs; LogDate is used as given,
                    // without the dot-to-colon rewrite.
                    if (DatabaseType == "SQL Server")
                    {
                        strLogTableName = "dbo.DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" +
                                   Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        strLogTableName = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month + "_" +
                                   Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }


                    var strCheckDuplicateSQL = "Select count(*) from " + strLogTableName + " where UserId='" +
                                               objHashtable["UserId"].ToString().Replace("'", "''") + "' and LogDate=#" +
                                               objHashtable["LogDate"].ToString() + "#";
                    string query = FilterCommand(strCheckDuplicateSQL);
                    {
                        // The lock check runs only for a new punch, and IsAttendanceLocked
                        // receives LogDate as both ends of the range.
                        if (Convert.ToInt16(eTime_ExecuteScalar(query, "")) == 0)
                        {
                            var objAttMonthDAL = new AttMonthDAL(_tenantDbContext, objSessionSystemUser);
                            if (objAttMonthDAL.IsAttendanceLocked(objHashtable["LogDate"].ToString(),
                                    objHashtable["LogDate"].ToString(), 0, ""))
                            {
                                // Returning here writes nothing, and ImportEmployeeManualEntry
                                // reports this message against the row.
                                return "Attendance has been locked for the given date range.";
                            }
                            var objAttendanceLogDaL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                            objAttendanceLogDaL.UpdateAttendanceEntryByEmployeeCodeInDevice(
                                objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);

                            strSQL = generateInsertCommand(strLogTableName, objHashtable);
                            eTime_ExecuteNonQuery(strSQL);
                            String strLogTable =
                                "Update Devices set LastLogDownloadDate=#" +
                                objHashtable["LogDate"].ToString() +
                                "# where DeviceId=" +
                                objHashtable["DeviceId"];
                            eTime_ExecuteNonQuery(strLogTable);
                            objLoggingManagement.InserLog(
                                "AddDeviceLogsManualEantry LogDate-" + objHashtable["LogDate"].ToString(),
                                "0",
                                objHashtable["UserId"].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On the first punch of a month, the table is created and the punch inserted
                    // directly, without the lock check or the attendance update done above.
                    if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") &&
                        DatabaseType == "SQL Server")
                    {
                        CreateDeviceLogsTableSQLAndMSAccess(strLogTableName, GetTenantKey());
                        strSQL = generateInsertCommand(strLogTableName, objHashtable);
                        eTime_ExecuteNonQuery(strSQL);
                        string strLogTable =
                            "Update Devices set LastLogDownloadDate=#" +
                            objHashtable["LogDate"].ToString() +
                            "# where DeviceId=" + objHashtable["DeviceId"];
                        eTime_ExecuteNonQuery(strLogTable);
                    }
                    else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") &&
                             DatabaseType == "MS Access")
                    {
                        CreateDeviceLogsTableSQLAndMSAccess(strLogTableName, _tenantDbContext.DatabaseName);
                        strSQL = generateInsertCommand(strLogTableName, objHashtable);
                        eTime_ExecuteNonQuery(strSQL);
                        string strLogTable =
                            "Update Devices set LastLogDownloadDate=#" +
                            objHashtable["LogDate"].ToString() +
                            "# where DeviceId=" + objHashtable["DeviceId"];
                        eTime_ExecuteNonQuery(strLogTable);
                    }
                    else
                    {
                        throw new Exception(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors reach the caller as a new Exception with the original message;
                // ImportEmployeeManualEntry records them per row.
                throw new Exception(ex.Message);
            }

            return "";
        }

        #endregion
    }
}
