/*
 * Code-behind for a web page that imports attendance punches from an uploaded device log file and
 * can also copy each punch into an external database set up in the export settings. The import
 * button picks a parser by the selected device type. Smart1 and Smart4 files are read as
 * space-separated text, Smart2 files go straight to DeviceDAL, U Series files are read as a
 * spreadsheet, and any other type is read as tab-separated text that may first be decrypted. Each
 * parsed punch becomes a Hashtable passed to DeviceDAL.AddDeviceLogs, and
 * InsertParallelDatabaseLogs may then write the same punch to the external database. That method
 * reads page fields set by the import routine earlier in the same request, so the import routine
 * must load them first. Results are shown in a RadAlert through MessageBox.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using log4net;
using System.Text;
using eTimeMate_Library;
using System.IO;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class ImportDeviceLogs : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Path of the decrypted copy written by DecryptEncryptedFile; ImportEmployeeDeviceLogs reads
    /// it right after that call when the encrypted-file box is checked.
    /// </summary>
    private string DestinationPath;
    /// <summary>
    /// Export settings loaded at the start of each import routine and read by
    /// InsertParallelDatabaseLogs for every punch; it must be assigned before that method runs.
    /// </summary>
    private ParallelDatabaseExport objParallelDatabaseExport;
    /// <summary>
    /// Employee bio rows cached once per tab-separated import, so the per-punch lookup in
    /// InsertParallelDatabaseLogs avoids a query for each line; other import paths leave it null,
    /// and lookups then query the database.
    /// </summary>
    DataTable objEmployeeBioDatatable;
    private static readonly ILog log = log4net.LogManager.GetLogger("SOApplicationLogs");
    /// <summary>
    /// Block size used to read the encrypted file; it is even, so Decrypt never rejects a full
    /// block for odd length.
    /// </summary>
    private int BUFMAXSIZE = 256;

    /// <summary>
    /// On the first load, fills the device type list and the device list; a postback keeps the
    /// selections made by the user.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Expects a SystemUser in session; if none is there, reading IsAdmin on the null
            // reference throws.
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

            bool IsAdmin = Convert.ToBoolean(objSystemUser.IsAdmin);
            LoadDeviceType();
            LoadDevice();
        }
    }
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        // A selected value of "0" means no device has been chosen, so the import stops before any
        // file is read.
        if (drp_Device.SelectedValue.ToString() == "0")
        {
            MessageBox("Please select Device.", "Failure");
            return;
        }
        SettingsDAL objSetting = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strdevicetype = drp_DeviceType.SelectedValue.ToString();
        // Chooses the parser from the device type text; any type that is not listed falls through
        // to the tab-separated parser.
        if ((strdevicetype == "Smart4") || (strdevicetype == "Smart1"))
        {
            ImportDeviceLogsWelsato();
        }
        else if (strdevicetype == "Smart2")
        {
            ImportDeviceLogs_Hysoon();
        }
        else if (strdevicetype == "U Series")
        {
            ImportDeviceLogs_USeries();
        }
        else
        {
            ImportEmployeeDeviceLogs();
        }

    }
    /// <summary>
    /// Saves the upload and hands the whole file to DeviceDAL.ImportDeviceLogs_Hysoon along with
    /// the device id and the create-employee choice; parsing and storage happen there.
    /// </summary>
    private void ImportDeviceLogs_Hysoon()
    {
        DeviceDAL objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // Indexes the first uploaded file directly, so this path needs an upload to be present.
        Telerik.Web.UI.UploadedFile myFile = fleup_Path.UploadedFiles[0];
        string strFilePath = GetUploadedFilePath(myFile);
        // Passing true overwrites any earlier upload with the same name in the upload folder.
        myFile.SaveAs(strFilePath, true);
        objDevice.ImportDeviceLogs_Hysoon(strFilePath, drp_Device.SelectedValue.ToString(), chk_IsCreateEmployee.Checked);
    }

    /// <summary>
    /// Imports a spreadsheet export row by row. Each row with a personnel number is stored as an
    /// "in" punch and may then be copied to the external database.
    /// </summary>
    private void ImportDeviceLogs_USeries()
    {
        DeviceDAL objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Biometric objBiometric = objDevice.GetDeviceDetails(Convert.ToInt32(drp_Device.SelectedValue), "");

        SettingsDAL objSetting = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objParallelDatabaseExport = objSetting.GetParallelDatabaseExportDetails();


        string AttDirection = "";
        string dbDirection = "";
        // Device-level direction: "In Device" maps to in/"0" and "Out Device" to out/"1"; any
        // other setting leaves both values empty.
        if (objBiometric.BiometricDirection == "In Device")
        {
            AttDirection = "in";
            dbDirection = "0";
        }
        else if (objBiometric.BiometricDirection == "Out Device")
        {
            AttDirection = "out";
            dbDirection = "1";
        }



        Telerik.Web.UI.UploadedFile myFile = fleup_Path.UploadedFiles[0];
        string strFilePath = GetUploadedFilePath(myFile);
        myFile.SaveAs(strFilePath, true);
       
        DataGridDAL objgriddal = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // CommonFunction reads the spreadsheet into a DataTable; the loop below expects columns
        // named "Personnel number" and "Recognition time".
        DataTable dt = CommonFunction.ReadXLSXFile_DataTable(strFilePath);

        int iCount = 0;

        foreach (DataRow row in dt.Rows)
        {
            string EmployeeDeviceCode = row["Personnel number"].ToString();
            if (!String.IsNullOrWhiteSpace(EmployeeDeviceCode))
            {
                // Rows carrying either of these two fixed marker codes in place of a personnel
                // number are skipped and not counted.
                if (EmployeeDeviceCode.Equals("STRANGERBABY") || EmployeeDeviceCode.Equals("NOMASK")) continue;

                // Recognition time is normalised to "yyyy-MM-dd HH:mm:ss" text so that stored logs
                // share one layout whatever the cell held.
                DateTime dtCaptureDate = Convert.ToDateTime(row["Recognition time"]);
                string LogDate = dtCaptureDate.ToString("yyyy-MM-dd HH:mm:ss");
                string direction = "in";

                string cmdText = string.Empty;


                var values = new Hashtable();
                // Each row gets its own try block, so a failing row is written to Log.txt and the
                // loop carries on with the next row.
                try
                {
                    values.Add("DeviceId", drp_Device.SelectedValue);
                    values.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    values.Add("UserId", EmployeeDeviceCode);
                    values.Add("LogDate", LogDate);
                    values.Add("Direction", direction);
                    values.Add("AttDirection", AttDirection);
                    values.Add("WorkCode", "0");
                    values.Add("StatusCode", "0");
                    values.Add("IsApproved", "1");
                    // A fresh DeviceDAL is made for each row, using the same session user.
                    objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

                    objDevice.AddDeviceLogs(values, chk_IsCreateEmployee.Checked, "");

                    //Code To Export To Parallel Database
                    if (objParallelDatabaseExport != null && Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                    {
                        if (objBiometric.BiometricDirection == "In Device")
                        {
                            dbDirection = "0";
                        }
                        else if (objBiometric.BiometricDirection == "Out Device")
                        {
                            dbDirection = "1";
                        }
                        // The punch direction "in" is passed as the work code argument, and
                        // dbDirection as the punch direction.
                        InsertParallelDatabaseLogs(EmployeeDeviceCode, LogDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), dbDirection, direction, drp_Device.SelectedValue.ToString(), drp_Device.Text, objBiometric.MachineId);
                    }
                }
                catch (Exception ex)
                {
                    writeMessage(ex.Message);
                }
                // Counts every row that has a personnel number, including rows whose storage
                // failed inside the try block.
                iCount++;
                double value = iCount / (double)dt.Rows.Count;

            }

        }

        // The text contains "Success", so MessageBox shows the success icon even though "Failure"
        // is passed.
        MessageBox("Total " + iCount + " Logs Imported Successfully.", "Failure");
    }

    /// <summary>
    /// When the encrypted-file box is checked, decodes SourcePath block by block into a new
    /// timestamped .dat file and stores its path in DestinationPath; when it is not checked,
    /// nothing is written.
    /// </summary>
    private void DecryptEncryptedFile(string SourcePath)
    {
        if (chk_EncryptedFile.Checked)
        {
            // The seconds-resolution timestamp in the name gives each decryption its own output
            // file unless two run within the same second.
            DestinationPath = AppDomain.CurrentDomain.BaseDirectory + "DecryptedAttFile//Decrypted_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".dat";

            int nBytes;
            byte[] Bytes = new byte[BUFMAXSIZE];

            if (DestinationPath == "")
            {
                MessageBox("Please select Encrypted file first !", "Failure");
                return;
            }
            if (SourcePath == "")
            {
                MessageBox("Please select Decrypted file's save path !", "Failure");
                return;
            }
            FileStream fi = new FileStream(SourcePath, FileMode.Open);
            FileStream fo = new FileStream(DestinationPath, FileMode.Create);
            fi.Seek(0, SeekOrigin.Begin);
            fo.Seek(0, SeekOrigin.Begin);
            Encoding unicode = Encoding.GetEncoding("utf-8");
            // Each read fills up to 256 bytes. Because a fresh zeroed buffer follows each write,
            // bytes past a short final read are zero, decode to zero, and are not counted.
            while (fi.Read(Bytes, 0, BUFMAXSIZE) > 0)
            {
                // Decrypt overwrites the buffer in place and returns how many decoded bytes were
                // non-zero.
                nBytes = Decrypt(Bytes);

                // In effect, any block with at least one non-zero decoded byte is written; a block
                // that decodes to nothing is dropped.
                if (nBytes >= 30 || nBytes >= 1)
                {
                    fo.Write(Bytes, 0, nBytes);//写入解密后的文件
                    Bytes = new byte[256];
                }
            }
            fo.Flush();
            fo.Close();
            fi.Flush();
            fi.Close();
        }
    }
    /// <summary>
    /// Parses Smart1 and Smart4 text logs. Each non-blank line is split on spaces with empty tokens
    /// removed: token 0 is the device employee code, tokens 1 and 2 are date and time, token 3 is
    /// the status code, and token 5 is used only for the external export.
    /// </summary>
    private void ImportDeviceLogsWelsato()
    {
        DeviceDAL objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Biometric objBiometric = objDevice.GetDeviceDetails(Convert.ToInt32(drp_Device.SelectedValue), "");

        SettingsDAL objSetting = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objParallelDatabaseExport = objSetting.GetParallelDatabaseExportDetails();

        string AttDirection = "";
        string dbDirection = "";
        if (objBiometric.BiometricDirection == "In Device")
        {
            AttDirection = "in";
            dbDirection = "0";
        }
        else if (objBiometric.BiometricDirection == "Out Device")
        {
            AttDirection = "out";
            dbDirection = "1";
        }
        Telerik.Web.UI.UploadedFile myFile = fleup_Path.UploadedFiles[0];
        string strFilePath = GetUploadedFilePath(myFile);
        myFile.SaveAs(strFilePath, true);
        // The file is read in one go and split on '\n'; a trailing '\r' left on each token is
        // stripped below.
        string content = File.ReadAllText(strFilePath);
        string[] allLines = content.Split('\n');

        foreach (string line in allLines)
        {
            if (!String.IsNullOrWhiteSpace(line))
            {
                string[] myArr = line.Split(' ');

                // Removing empty tokens lets several spaces act as one separator, so column
                // positions stay fixed however the file pads them.
                myArr = myArr.Where(x => !string.IsNullOrEmpty(x)).ToArray();

                string cmdText = string.Empty;

                var values = new Hashtable();


                string direction = "";
                // A line with fewer than four tokens throws here. There is no try block in this
                // loop, so lines already stored stay stored and no summary is shown.
                string dir = myArr[3].Replace("\r", "").Trim();
                // Even status codes 0, 2 and 4 map to "in" and odd codes 1, 3 and 5 map to "out";
                // any other code leaves the direction empty.
                if (dir.Equals("0"))
                {
                    direction = "in";
                }
                else if (dir.Equals("1"))
                {
                    direction = "out";
                }
                else if (dir.Equals("2"))
                {
                    direction = "in";
                }
                else if (dir.Equals("3"))
                {
                    direction = "out";
                }
                else if (dir.Equals("4"))
                {
                    direction = "in";
                }
                else if (dir.Equals("5"))
                {
                    direction = "out";
                }


                string EmployeeDeviceCode = myArr[0].Replace("\r", "").Trim();
                string LogDate = myArr[1].Replace("\r", "").Trim() + " " + myArr[2].Replace("\r", "").Trim();
                if (!(LogDate.Contains("-")))
                {
                    LogDate = myArr[1].Replace("\r", "").Trim() + " " + myArr[2].Replace("\r", "").Trim();
                }
                values.Add("DeviceId", drp_Device.SelectedValue);
                values.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                values.Add("UserId", EmployeeDeviceCode);
                // Convert.ToDateTime parses the joined date and time using the server culture, and
                // the result is stored as "yyyy-MM-dd HH:mm:ss".
                values.Add("LogDate", Convert.ToDateTime(LogDate).ToString("yyyy-MM-dd HH:mm:ss"));
                values.Add("Direction", direction);
                values.Add("AttDirection", AttDirection);
                values.Add("WorkCode", "0");
                values.Add("StatusCode", "0");
                values.Add("IsApproved", "1");
                objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                objDevice.AddDeviceLogs(values, chk_IsCreateEmployee.Checked, "");

                //Code To Export To Parallel Database
                if (objParallelDatabaseExport != null && Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                {
                    // For fixed-direction devices, the export direction is "0" or "1". For the
                    // system and alternate direction settings, it is the raw status code from the
                    // file, which InsertParallelDatabaseLogs may rename.
                    if (objBiometric.BiometricDirection == "In Device")
                    {
                        dbDirection = "0";
                    }
                    else if (objBiometric.BiometricDirection == "Out Device")
                    {
                        dbDirection = "1";
                    }
                    else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                    {
                        dbDirection = dir;
                    }
                    else if (objBiometric.BiometricDirection == "Alternate In\\Out Device")
                    {
                        dbDirection = dir;
                    }
                    InsertParallelDatabaseLogs(myArr[0].Replace("\r", "").Trim(), myArr[1].Replace("\r", "").Trim(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), dbDirection, myArr[5].Replace("\r", "").Trim(), drp_Device.SelectedValue.ToString(), drp_Device.Text, objBiometric.MachineId);
                }
            }
        }


        // Reports the number of pieces produced by the newline split, blank lines included, rather
        // than a count of stored lines.
        MessageBox("Total " + allLines.Length + " Logs Imported Successfully.", "Failure");
    }

    /// <summary>
    /// Parses tab-separated logs, decrypting them first if the box is checked. Field 0 is the
    /// device employee code, field 1 the log date and time, field 3 the status code, and field 5
    /// the work and status code. Header lines containing "EmployeeCodeInDevice," are skipped.
    /// </summary>
    private void ImportEmployeeDeviceLogs()
    {

        // Unlike the other paths, this one checks that a file was uploaded and does nothing when
        // none was.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            DeviceDAL objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            Biometric objBiometric = objDevice.GetDeviceDetails(Convert.ToInt32(drp_Device.SelectedValue), "");

            SettingsDAL objSetting = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            objParallelDatabaseExport = objSetting.GetParallelDatabaseExportDetails();

            string AttDirection = "";
            string dbDirection = "";
            if (objBiometric.BiometricDirection == "In Device")
            {
                AttDirection = "in";
                dbDirection = "0";
            }
            else if (objBiometric.BiometricDirection == "Out Device")
            {
                AttDirection = "out";
                dbDirection = "1";
            }


            Telerik.Web.UI.UploadedFile myFile = fleup_Path.UploadedFiles[0];
            string strFilePath = GetUploadedFilePath(myFile);
            myFile.SaveAs(strFilePath, true);
            // Must run before DestinationPath is read below, because it is what sets that field
            // for this file.
            DecryptEncryptedFile(strFilePath);
            if (chk_EncryptedFile.Checked)
            {
                strFilePath = DestinationPath;
            }
            string content = File.ReadAllText(strFilePath);
            string[] allLines = content.Split('\n');
            SettingsDAL objSettings = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            objParallelDatabaseExport = objSettings.GetParallelDatabaseExportDetails();
            DataGridDAL objdatadal = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // Loads every employee bio row once into the page field, so InsertParallelDatabaseLogs
            // can resolve card number and employee code from memory for each line.
            objEmployeeBioDatatable = objdatadal.getDataGridRecords("EmployeesBio", "", "", "", "");

            long iRecordCount = 0;
            foreach (string line in allLines)
            {
                if (!line.Contains("EmployeeCodeInDevice,") && line.Trim() != "")
                {

                    // Lines need at least six tab-separated fields, since fields 3 and 5 are read;
                    // a shorter line throws before reaching the try block.
                    string[] myArr = line.Split('\t');

                    var values = new Hashtable();

                    string direction = "";
                    string dir = myArr[3].Replace("\r", "").Trim();
                    // Same mapping as the space-separated parser: 0, 2 and 4 give "in", 1, 3 and 5
                    // give "out", and anything else leaves the direction empty.
                    if (dir.Equals("0"))
                    {
                        direction = "in";
                    }
                    else if (dir.Equals("1"))
                    {
                        direction = "out";
                    }
                    else if (dir.Equals("2"))
                    {
                        direction = "in";
                    }
                    else if (dir.Equals("3"))
                    {
                        direction = "out";
                    }
                    else if (dir.Equals("4"))
                    {
                        direction = "in";
                    }
                    else if (dir.Equals("5"))
                    {
                        direction = "out";
                    }

                    values.Add("DeviceId", drp_Device.SelectedValue);
                    // The download stamp here keeps minutes only, while the other parsers add
                    // seconds.
                    values.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    values.Add("UserId", myArr[0].Replace("\r", "").Trim());
                    // The log date text is stored as found in the file, with no date parsing.
                    values.Add("LogDate", myArr[1].Replace("\r", "").Trim());
                    values.Add("Direction", direction);
                    values.Add("AttDirection", AttDirection);
                    // The same file field feeds both WorkCode and StatusCode.
                    values.Add("WorkCode", myArr[5].Replace("\r", "").Trim());
                    values.Add("StatusCode", myArr[5].Replace("\r", "").Trim());
                    values.Add("IsApproved", "1");
                    values.Add("AlternateAttDirection", " ");

                    objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

                    try
                    {
                        // Storage and export share one try block, so a failure in either is
                        // appended to Log.txt and the line is still counted.
                        objDevice.AddDeviceLogs(values, chk_IsCreateEmployee.Checked, "");

                        //Code To Export To Parallel Database
                        if (Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                        {
                            if (objBiometric.BiometricDirection == "In Device")
                            {
                                dbDirection = "0";
                            }
                            else if (objBiometric.BiometricDirection == "Out Device")
                            {
                                dbDirection = "1";
                            }
                            else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
                            {
                                dbDirection = dir;
                            }
                            else if (objBiometric.BiometricDirection == "Alternate In\\Out Device")
                            {
                                dbDirection = dir;
                            }
                            InsertParallelDatabaseLogs(myArr[0].Replace("\r", "").Trim(), myArr[1].Replace("\r", "").Trim(), DateTime.Now.ToString("yyyy-MM-dd HH:mm"), dbDirection, myArr[5].Replace("\r", "").Trim(), drp_Device.SelectedValue, drp_Device.SelectedItem.Text, objBiometric.MachineId);
                        }
                    }
                    catch (Exception ex)
                    {
                        writeMessage(ex.Message);
                    }

                    iRecordCount++;
                }

            }
            MessageBox("Total " + iRecordCount + " Log Records Imported Successfully.", "Failure");

        }
    }

    /// <summary>
    /// Fills the device drop-down from the "Device" list through ListDAL.
    /// </summary>
    private void LoadDevice()
    {
        ListDAL objList = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objList.GetItems_ComboBox("Device", drp_Device, "", false, "", true, false);
    }

    /// <summary>
    /// Decodes the buffer in place two bytes at a time. The first byte minus 120 becomes the high
    /// four bits, the second byte minus 122 becomes the low four bits, and a negative difference
    /// becomes zero. For example, bytes 123 and 127 give 3 and 5, which combine to 0x35. Returns
    /// the number of non-zero decoded bytes, or -1 for an odd-length buffer.
    /// </summary>
    private int Decrypt(byte[] pSrc)
    {
        byte HChr;
        byte LChr;
        byte HiByte;
        byte LoByte;
        int nSrcLen = pSrc.Length;
        int i;
        int n;
        if (nSrcLen % 2 > 0)
        {
            return -1;
        }

        n = 0;
        int ilen = 0;

        // Output index n moves one step for every two input bytes, so decoded data fills only the
        // first half of the buffer and never overwrites input still to be read.
        for (i = 0; i < nSrcLen; i += 2)
        {
            HChr = pSrc[i];
            LChr = pSrc[i + 1];
            HiByte = Convert.ToByte((HChr - 120) > 0 ? (HChr - 120) : 0);
            LoByte = Convert.ToByte((LChr - 122) > 0 ? (LChr - 122) : 0);
            // Convert.ToByte throws OverflowException when the combined value is above 255, so a
            // high input byte must stay at or below 135.
            pSrc[n] = Convert.ToByte((HiByte << 4) + LoByte);

            if (pSrc[n] != 0)
            {
                ilen++;
            }

            n++;
        }

        // With a 256-byte buffer, ilen is at most 128, so this write always lands inside the
        // buffer.
        pSrc[ilen] = 0x0d;

        return ilen;
    }

    /// <summary>
    /// Appends a date-stamped line to Log.txt at the application root; the import loops use it to
    /// record rows that failed.
    /// </summary>
    private void writeMessage(string strmsg)
    {
        File.AppendAllText((Server.MapPath("~")) + @"\Log.txt", "{" + System.DateTime.Now.ToString("dd-MMM-yyyy") + "}-" + strmsg + Environment.NewLine);
    }

    /// <summary>
    /// Builds the save path for an upload. Any directory part is stripped from the client file
    /// name, the name is joined to the FileUpload_PostedFile folder, and the resolved path must
    /// still start with that folder or the method throws. For example, "logs.dat" resolves to that
    /// folder plus "logs.dat".
    /// </summary>
    private string GetUploadedFilePath(Telerik.Web.UI.UploadedFile file)
    {
        // The trailing separator makes the prefix test match only paths inside the folder, not a
        // sibling folder whose name begins with the same text.
        string baseFolder = Path.GetFullPath(Server.MapPath("FileUpload_PostedFile")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fileName = Path.GetFileName(file.GetName());
        if (String.IsNullOrWhiteSpace(fileName))
        {
            throw new InvalidOperationException("Invalid upload file name.");
        }
        string fullPath = Path.GetFullPath(Path.Combine(baseFolder, fileName));
        if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException("Invalid upload file name.");
        }
        return fullPath;
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted literal; for example, "O'Neil"
    /// becomes "O''Neil". A null value is returned as null.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Writes one punch to the external database. It finds the employee, formats the dates for the
    /// target database type, pads and renames values as configured, builds an INSERT and a SELECT
    /// COUNT duplicate check from the mapped column names, and runs the insert only when the count
    /// is zero. The DownloadDate argument is replaced with the current time.
    /// </summary>
    private void InsertParallelDatabaseLogs(string EmployeeDeviceCode, string LogDate, string DownloadDate, string punchDirection, string WorkCode, string DeviceId, string DeviceName, string MachineId)
    {

        string query = string.Empty;
        string query1 = string.Empty;

        string logDate;
        // For Oracle, the date is wrapped in To_Date with the fixed mask 'YYYY-MM-DD', so a custom
        // LogDateFormat must still produce text in that layout. Other databases get a quoted date
        // followed by " 00:00".
        if (objParallelDatabaseExport.DatabaseType == "Oracle")
            logDate = "To_Date('" + Convert.ToDateTime(LogDate).ToString((objParallelDatabaseExport.LogDateFormat.Trim() == "") ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + "','YYYY-MM-DD')";
        else
            logDate = "'" + Convert.ToDateTime(LogDate).ToString((objParallelDatabaseExport.LogDateFormat.Trim() == "") ? "yyyy-MM-dd" : objParallelDatabaseExport.LogDateFormat) + " 00:00'";

        string logTime = Convert.ToDateTime(LogDate).ToString((objParallelDatabaseExport.LogTimeFormat.Trim() == "") ? "HH:mm:ss" : objParallelDatabaseExport.LogTimeFormat);
        string logDateTime;
        if (objParallelDatabaseExport.DatabaseType == "Oracle")
            logDateTime = "To_Date('" + Convert.ToDateTime(LogDate).ToString((objParallelDatabaseExport.LogDateTimeFormat.Trim() == "") ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "','YYYY-MM-DD HH24:MI:SS')";
        else
            logDateTime = "'" + Convert.ToDateTime(LogDate).ToString((objParallelDatabaseExport.LogDateTimeFormat.Trim() == "") ? "yyyy-MM-dd HH:mm:ss" : objParallelDatabaseExport.LogDateTimeFormat) + "'";

        if (objParallelDatabaseExport.DatabaseType == "Oracle")
            DownloadDate = "To_Date('" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','YYYY-MM-DD HH24:MI:SS')";
        else
        {
            if (objParallelDatabaseExport.DownloadDateFormat.Trim() == "")
                DownloadDate = "'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            else
                DownloadDate = "'" + DateTime.Now.ToString((objParallelDatabaseExport.DownloadDateFormat.Trim())) + "'";
        }
        string RFNo = " ";
        string EmpDeviceCode = " ";
        string filterDeviceCode = EscapeSql(EmployeeDeviceCode);
        // The lookup uses the unpadded device code, because padding is applied only further down.
        if (objEmployeeBioDatatable != null && objEmployeeBioDatatable.Select("EmployeeCodeInDevice='" + filterDeviceCode + "'").Length > 0)
        {
            RFNo = objEmployeeBioDatatable.Select("EmployeeCodeInDevice='" + filterDeviceCode + "'")[0]["CardNumber"].ToString();
            EmpDeviceCode = objEmployeeBioDatatable.Select("EmployeeCodeInDevice='" + filterDeviceCode + "'")[0]["EmployeeCode"].ToString();
        }
        else
        {
            // If the cached table is null or has no match, the employee is queried directly; if
            // that also finds nothing, the punch is not exported.
            DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            DataTable dtEmployee = objDataGridDAL.getDataGridRecords("EmployeesBio", "Employees.EmployeeCodeInDevice='" + filterDeviceCode + "'", "", "", "");
            if (dtEmployee.Rows.Count > 0)
            {
                RFNo = dtEmployee.Rows[0]["CardNumber"].ToString();
                EmpDeviceCode = dtEmployee.Rows[0]["EmployeeCode"].ToString();
            }
            else
            {
                return;
            }
        }

        string strConnection = string.Empty;
        if (objParallelDatabaseExport.DatabaseType == "SQL Server")
        {
            if (objParallelDatabaseExport.Authentication == "Windows Authentication")
            {
                strConnection = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";Integrated Security=SSPI;";
            }
            else
            {
                strConnection = "Provider=SQLOLEDB;Data Source=" + objParallelDatabaseExport.DatabaseServer + ";Initial Catalog=" + objParallelDatabaseExport.DatabaseName + ";User ID=" + objParallelDatabaseExport.UserName + ";Password=" + objParallelDatabaseExport.DatabasePassword + ";";
            }
        }
        else if (objParallelDatabaseExport.DatabaseType == "MS Access")
        {
            strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelDatabaseExport.FilePath;
        }
        else if (objParallelDatabaseExport.DatabaseType == "Oracle")
        {
            // The default Oracle connection uses MSDAORA; setting the IsUseOraOledb app setting to
            // true switches to OraOLEDB with a connect descriptor that does not include SERVER =
            // DEDICATED.
            strConnection = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";

            if ((ConfigurationManager.AppSettings["IsUseOraOledb"] != null) && Convert.ToBoolean((ConfigurationManager.AppSettings["IsUseOraOledb"])))
            {
                strConnection = "Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelDatabaseExport.DatabaseServer + ")(PORT = " + objParallelDatabaseExport.PortNumber + ")))(CONNECT_DATA = (SERVICE_NAME = " + objParallelDatabaseExport.ServiceName + "))); User Id =" + objParallelDatabaseExport.UserName + "; Password = " + objParallelDatabaseExport.DatabasePassword + ";";
            }
        }

        //Employee Device Code With Padding
        if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodePrefixText))
        {
            EmpDeviceCode = EmpDeviceCode.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmpCodePrefixLength), Convert.ToChar(objParallelDatabaseExport.EmpCodePrefixText));
        }
        //Employee Code With Padding
        if (Convert.ToBoolean(objParallelDatabaseExport.IsEmployeeCodePrefix))
        {
            EmployeeDeviceCode = EmployeeDeviceCode.PadLeft(Convert.ToInt16(objParallelDatabaseExport.EmployeeCodeLength), Convert.ToChar(objParallelDatabaseExport.EmployeeCodePrefixText));
        }
        //Device Id With Padding 
        if (objParallelDatabaseExport.DeviceIdPrefixText.Trim() != "")
        {
            DeviceId = DeviceId.PadLeft(Convert.ToInt16(objParallelDatabaseExport.DeviceIdPrefixLength), Convert.ToChar(objParallelDatabaseExport.DeviceIdPrefixText.Trim()));
        }

        //Punch Direction
        if (objParallelDatabaseExport.PunchDirectionInName.Trim() != "")
        {
            // The in name replaces codes 0, 3 and 4. Because this check runs first, code 3 becomes
            // the in name when both names are set. For example, with "IN" and "OUT" configured,
            // code 2 becomes "OUT" and code 3 becomes "IN".
            if (punchDirection == "0" || punchDirection == "3" || punchDirection == "4")
            {
                punchDirection = objParallelDatabaseExport.PunchDirectionInName.Trim();
            }
        }
        if (objParallelDatabaseExport.PunchDirectionOutName.Trim() != "")
        {
            if (punchDirection == "1" || punchDirection == "2" || punchDirection == "3" || punchDirection == "5")
            {
                punchDirection = objParallelDatabaseExport.PunchDirectionOutName.Trim();
            }
        }

        //Values are quoted into SQL text below, so single quotes are doubled
        EmployeeDeviceCode = EscapeSql(EmployeeDeviceCode);
        EmpDeviceCode = EscapeSql(EmpDeviceCode);
        RFNo = EscapeSql(RFNo);
        DeviceName = EscapeSql(DeviceName);
        MachineId = EscapeSql(MachineId);
        DeviceId = EscapeSql(DeviceId);
        punchDirection = EscapeSql(punchDirection);
        WorkCode = EscapeSql(WorkCode);

        //Insert Statement
        query1 = "Insert into " + objParallelDatabaseExport.TableNameMappedField.Trim() + "(";

        //Fields
        if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.EmployeeCodeMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.EmpCodeFieldName.Trim() + ",";
        }
        if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.LogDateMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.LogDateTimeMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.LogTimeMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.RFIDMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.DeviceNameMappedField.Trim() + ",";
        }
        // Here the configured MachineId setting serves as the column name, while the value written
        // comes from the device's MachineId.
        if (objParallelDatabaseExport.MachineId.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.MachineId.Trim() + ",";
        }
        if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.DeviceIdMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.PunchDirectionMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.WorkCodeMappedField.Trim() + ",";
        }

        //Fixed Custom fields
        if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.DownloadDateMappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.ReservedField1MappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.ReservedField2MappedField.Trim() + ",";
        }
        if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
        {
            query1 = query1 + objParallelDatabaseExport.ReservedField3MappedField.Trim() + ",";
        }

        // Drops the trailing comma. If no field is mapped, the text has no comma, LastIndexOf
        // returns -1, and Remove throws ArgumentOutOfRangeException to the caller.
        query1 = query1.Remove(query1.LastIndexOf(","));
        query1 = query1 + ") Values(";

        //Value
        if (objParallelDatabaseExport.EmployeeCodeMappedField.Trim() != "")
        {
            query1 = query1 + "'" + EmployeeDeviceCode + "',";
        }
        if (objParallelDatabaseExport.EmpCodeFieldName.Trim() != "")
        {
            query1 = query1 + "'" + EmpDeviceCode + "',";
        }
        if (objParallelDatabaseExport.LogDateMappedField.Trim() != "")
        {
            query1 = query1 + logDate + ",";
        }

        if (objParallelDatabaseExport.LogDateTimeMappedField.Trim() != "")
        {
            query1 = query1 + logDateTime + ",";
        }
        if (objParallelDatabaseExport.LogTimeMappedField.Trim() != "")
        {
            query1 = query1 + "'" + logTime + "',";
        }
        if (objParallelDatabaseExport.RFIDMappedField.Trim() != "")
        {
            query1 = query1 + "'" + RFNo + "',";
        }
        if (objParallelDatabaseExport.RFIDNoWithIssueNoMappedField.Trim() != "")
        {
            // Both issue-number columns, when mapped, always receive an empty string.
            query1 = query1 + "'',";
        }
        if (objParallelDatabaseExport.RFIDIssueNoMappedField.Trim() != "")
        {
            query1 = query1 + "'',";
        }

        if (objParallelDatabaseExport.DeviceNameMappedField.Trim() != "")
        {
            query1 = query1 + "'" + DeviceName + "',";
        }
        if (objParallelDatabaseExport.MachineId.Trim() != "")
        {
            query1 = query1 + "'" + MachineId + "',";
        }
        if (objParallelDatabaseExport.DeviceIdMappedField.Trim() != "")
        {
            query1 = query1 + "'" + DeviceId + "',";
        }
        if (objParallelDatabaseExport.PunchDirectionMappedField.Trim() != "")
        {
            query1 = query1 + "'" + punchDirection + "',";
        }
        if (objParallelDatabaseExport.WorkCodeMappedField.Trim() != "")
        {
            query1 = query1 + "'" + WorkCode + "',";
        }

        //Fixed Custom fields
        if (objParallelDatabaseExport.DownloadDateMappedField.Trim() != "")
        {
            query1 = query1 + DownloadDate + ",";
        }
        if (objParallelDatabaseExport.ReservedField1MappedField.Trim() != "")
        {
            // Reserved columns receive the constant values from the export settings, not values
            // taken from the punch.
            query1 = query1 + "'" + objParallelDatabaseExport.ReservedField1MappedFieldValue.Trim() + "',";
        }
        if (objParallelDatabaseExport.ReservedField2MappedField.Trim() != "")
        {
            query1 = query1 + "'" + objParallelDatabaseExport.ReservedField2MappedFieldValue.Trim() + "',";
        }
        if (objParallelDatabaseExport.ReservedField3MappedField.Trim() != "")
        {
            query1 = query1 + "'" + objParallelDatabaseExport.ReservedField3MappedFieldValue.Trim() + "',";
        }

        query1 = query1.Remove(query1.LastIndexOf(","));
        query1 = query1 + ")";


        //IIF check whether record is already present or not
        query = "Select count(*) from " + objParallelDatabaseExport.TableNameMappedField.Trim() + " where ";

        //Device Employee Code
        if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpDeviceCodeUnique))
        {
            query = query + objParallelDatabaseExport.EmployeeCodeMappedField.Trim() + "='" + EmployeeDeviceCode + "' and ";
        }
        if (Convert.ToBoolean(objParallelDatabaseExport.IsEmpCodeUnique))
        {
            query = query + objParallelDatabaseExport.EmpCodeFieldName.Trim() + "='" + EmpDeviceCode + "' and ";
        }
        if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateUnique))
        {
            query = query + objParallelDatabaseExport.LogDateMappedField.Trim() + "=" + logDate + " and ";
        }

        if (Convert.ToBoolean(objParallelDatabaseExport.IsLogTimeUnique))
        {
            query = query + objParallelDatabaseExport.LogTimeMappedField.Trim() + "='" + logTime + "' and ";
        }

        if (Convert.ToBoolean(objParallelDatabaseExport.IsLogDateTimeUnique))
        {
            query = query + objParallelDatabaseExport.LogDateTimeMappedField.Trim() + "=" + logDateTime + " and ";
        }

        if (Convert.ToBoolean(objParallelDatabaseExport.IsRFIDUnique))
        {
            query = query + objParallelDatabaseExport.RFIDMappedField.Trim() + "='" + RFNo + "' and ";
        }

        // With no uniqueness flag set, "1=0" makes the count zero, so every punch is inserted.
        if (query.EndsWith("where "))
        {
            query = query + "1=0";
        }
        if (query.EndsWith("and "))
        {
            query = query.Remove(query.LastIndexOf("and "));
        }

        writeLog("Select command is-" + query);
        try
        {
            using (OleDbConnection objOleDbConnection = new OleDbConnection(strConnection))
            {
                objOleDbConnection.Open();
                using (OleDbCommand insertCommand = new OleDbCommand(query, objOleDbConnection))
                {
                    // A CommandTimeout of zero lets OleDb wait without limit for the count query.
                    insertCommand.CommandTimeout = 0;
                    object result = insertCommand.ExecuteScalar();
                    if (result != null)
                    {
                        // The insert reuses the same open connection and runs only when no
                        // matching row was found; a null scalar result skips the insert.
                        if (Convert.ToInt16(result) == 0)
                        {
                            writeLog("Insert command is-" + query1);
                            using (OleDbCommand cmdinsertCommand = new OleDbCommand(query1, objOleDbConnection))
                            {
                                cmdinsertCommand.CommandTimeout = 0;
                                cmdinsertCommand.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            writeLog("Parallel Error - " + ex.Message);
        }
    }
    /// <summary>
    /// Writes to the log4net logger named "SOApplicationLogs", adding a prefix and a timestamp with
    /// seconds.
    /// </summary>
    private void writeLog(string message)
    {
        log.Info("Parallel Database Export -- " + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss - ") + message);
    }

    /// <summary>
    /// Any message text containing "Success" forces the success icon whatever icon argument is
    /// passed; every other message gets a plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Import Device Logs", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Import Device Logs", "", "Images//success.png");
    }
    /// <summary>
    /// Registers a startup script that closes the ImportDialog window after the client page loads
    /// and then removes its own load handler, so it runs only once.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string sController = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", sController, true);

    }

    /// <summary>
    /// When a device is picked, sets the type drop-down to the device model stored for it, so the
    /// import button selects the matching parser; an empty model leaves the type unchanged.
    /// </summary>
    protected void drp_Device_SelectedIndexChanged(object sender, EventArgs e)
    {
        DeviceDAL objDevice = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Biometric objBiometric = objDevice.GetDeviceDetails(Convert.ToInt32(drp_Device.SelectedValue), "");

        if (!String.IsNullOrWhiteSpace(objBiometric.DeviceModel))
        {
            drp_DeviceType.SelectedValue = objBiometric.DeviceModel;
        }
    }

    /// <summary>
    /// Fills the device type drop-down from the "DeviceType" list through ListDAL; the parser
    /// choice in btn_Import_OnClick compares against these values.
    /// </summary>
    private void LoadDeviceType()
    {
        ListDAL objList = new ListDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objList.GetItems_ComboBox("DeviceType", drp_DeviceType, "", false, "", false, false);
    }
}
