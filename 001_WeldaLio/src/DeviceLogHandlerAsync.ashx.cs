/*
 * Serves an HTTP endpoint that attendance terminals poll and post to, identified by the SN query
 * value. Each request is screened and the device is looked up. A GET gets back a block of
 * key=value options built from the device's stored stamps and time zone. A POST body is read,
 * converted from code page 936 to UTF-8 and routed by the markers in its text: user, fingerprint,
 * face and photo payloads go through AddUsersInfoAsync and its two photo helpers, and attendance
 * lines go through AddDeviceLogs_PushDataCollectorServiceAsync. Results are written to files and
 * stamps are saved to the database, so the next options reply echoes back the stamps the device
 * last sent.
 */
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Text;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Threading.Tasks;

public class DeviceLogHandlerAsync : HttpTaskAsyncHandler
{
    /// <summary>
    /// Set once per POST from the settings table and read only by the upload-photo branch. It is
    /// instance state, so its value belongs to whatever request last assigned it on this handler
    /// object.
    /// </summary>
    private bool IsSaveAttendancePhoto;
    /// <summary>
    /// A static logger shared by every instance. It is written to only through WriteLogFile, which
    /// filters by serial number.
    /// </summary>
    static readonly log4net.ILog log = log4net.LogManager.GetLogger("PushDataCollectorLogger");

    /// <summary>
    /// Drives the whole request. Screening comes first, then device lookup and ping update, then
    /// the POST data routing. The reply comes last: a POST always ends with "OK" and a GET with the
    /// options block. The blacklisted and bad-request paths return earlier with their own replies.
    /// </summary>
    public override async Task ProcessRequestAsync(HttpContext ctx)
    {

        //===========================================

        var Response = ctx.Response;
            // Both the device options and the "OK" acknowledgements are plain text, so the content
            // type is fixed before any branch writes.
            Response.ContentType = "text/plain";
        var Request = ctx.Request;
        var Application = ctx.Application;
        //===========================================
        bool badRequest = CommonFunction.IsBadRequest(Request);
        if (badRequest)
        {
            Response.Output.Write("Request Contains special Character, Cannot be processed");
            Response.StatusCode = 400;
            Response.Flush();
        }
        else
        {
            //===========================================
            string SerialNumber = Request.Params["SN"].ToString(), StrUrl = Request.Url.ToString();
            String PushVersion = "";
            WriteLogFile("Entered cdata.aspx  ServerURL-" + StrUrl + " and Request Method-->" + Request.ServerVariables["request_method"], SerialNumber);
            DeviceDAL objDeviceDAL = new DeviceDAL();
            // A device counts as registered only when a record comes back with a positive
            // BiometricId. An unknown serial skips the ping update and all data handling, but
            // still reaches the reply logic at the end.
            Biometric objDevice = await objDeviceDAL.GetDeviceDetailsForHandlerAsync(SerialNumber);
            if (objDevice != null && objDevice.BiometricId > 0)
            {
                // A blacklisted device gets "OK" and an immediate return. Its ping time is not
                // updated and nothing it posted is stored.
                if (Convert.ToBoolean(objDevice.IsBListed))
                {
                    Response.Output.Write("OK");
                    return;
                }

                SettingsDAL objSettings = new SettingsDAL();
                IsSaveAttendancePhoto = objSettings.GetIsSaveAttendancePhoto();

                // The model is always recorded as "Smart3", whatever the device reports. The
                // in-memory object is updated alongside the database so later code in this request
                // sees the same values.
                objDevice.DeviceModel = "Smart3";
                objDevice.ServerURL = StrUrl;
                objDevice.LastPing = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                await objDeviceDAL.UpdateDeviceLastPingWithServerURLAsync(SerialNumber, "Smart3", StrUrl);
                // Only POSTs carry data. A GET falls past this block and is answered with options.
                if (Request.ServerVariables["request_method"] == "POST")
                {
                    string stamp = "";

                    int bytecnt = Request.TotalBytes;
                    // The raw bytes are kept in data8 because the upload-photo branch slices image
                    // bytes from the end of this array. Cutting the decoded string would not give
                    // the same bytes.
                    byte[] data8 = Request.BinaryRead(bytecnt);
                    var us8 = Encoding.UTF8;
                    // The body is converted from code page 936 into UTF-8 bytes and then decoded.
                    // stamp is the text every later marker check and parser works on.
                    Encoding gb = Encoding.GetEncoding(936);
                    var bytes8 = Encoding.Convert(gb, us8, data8);
                    stamp = Encoding.UTF8.GetString(bytes8);
                    WriteLogFile(stamp, SerialNumber);

                    // A photo upload is handled only when the setting allows it. The text part is
                    // expected to have PIN=name on its first line and size=N on its third.
                    if (stamp.Contains("CMD=uploadphoto") && IsSaveAttendancePhoto == true)
                    {
                        stamp = stamp.Replace("\n", "\r\n");
                        // Newlines become "\r\n" and the text is split on '\r', so every element
                        // after the first starts with '\n'. Convert.ToInt32 tolerates that leading
                        // whitespace, so "\nsize=200" parses as 200.
                        string[] cmdsplit= stamp.Split('\r');
                        int size = Convert.ToInt32(cmdsplit[2].Replace("size=", ""));
                        string PhotoName = cmdsplit[0].Replace("PIN=","");

                        // The image is taken as the last size bytes of the body. With a 1000-byte
                        // body and size=200, FromIndexValue is 800 and the new array is 1000 - 800
                        // - 1 + 1 = 200 bytes long, holding bytes 800 to 999.
                        int FromIndexValue = data8.Length - size ;
                        byte[] Attendancephoto = new byte[data8.Length - FromIndexValue - 1+1];
                        Array.Copy(data8, FromIndexValue, Attendancephoto, 0, Attendancephoto.Length);
                        string strAttendancephotopath = AppDomain.CurrentDomain.BaseDirectory + @"\EmployeeAttendancePhoto\" + PhotoName;
                        // An existing file with the same name is left untouched, so a repeated
                        // upload of the same photo does not overwrite the first copy.
                        if (!File.Exists(strAttendancephotopath))
                        {
                            File.WriteAllBytes(strAttendancephotopath, Attendancephoto);
                        }
                        // private cloud attendance photo storage
                        SettingsDAL objCloudSettings = new SettingsDAL();

                        // A second copy goes under the PayrollWebPhysicalDirectory setting, but
                        // only when that setting is non-blank and names a directory that exists.
                        // It also follows the same no-overwrite rule.
                        string strMasterSettingsPhysicalPath = await objCloudSettings.GetSettingsScalerStrAsync("MasterSettings", "PayrollWebPhysicalDirectory", "");
                        if (!string.IsNullOrWhiteSpace(strMasterSettingsPhysicalPath))
                        {
                            if (Directory.Exists(strMasterSettingsPhysicalPath))
                            {
                                string strAttendancephotopathprivatecloud = strMasterSettingsPhysicalPath + @"\EmployeeAttendancePhoto\" + PhotoName;
                                if (!File.Exists(strAttendancephotopathprivatecloud))
                                {
                                    await FileAsync.WriteAllBytesAsync(strAttendancephotopathprivatecloud, Attendancephoto);
                                }
                            }
                        }
                    }
                    //Purpose:for user info insert
                    if (stamp.Contains("USER PIN") || stamp.Contains("FP PIN") || stamp.Contains("BIODATA Pin") ||
                        stamp.Contains("FACE PIN") || stamp.Contains("BIOPHOTO PIN"))
                    {
                        string stroptstamp = "0";

                        // Params returns null for a missing key, so stroptstamp can end up null.
                        // In that case the "0" default is replaced rather than kept.
                        try
                        {
                            stroptstamp = Request.Params["OpStamp"];
                        }
                        catch (Exception)
                        {

                        }
                        WriteLogFile("{" + DateTime.Now + "}" + "cdata.aspx executing AddUsersInfo ", SerialNumber);


                        // The user payload is stored first. The device's operation stamp is saved
                        // afterwards, so the next options reply sends back the stamp of data that
                        // has already been written.
                        await AddUsersInfoAsync(stamp, Request, objDevice);
                        WriteLogFile("{" + DateTime.Now + "}" + "cdata.aspx executing UpdatePushDeviceOPStamp ", SerialNumber);
                        await objDeviceDAL.UpdatePushDeviceOPStampAsync(SerialNumber, stroptstamp);

                    }

                    // Attendance handling runs only when the query carries a non-empty Stamp.
                    // After the lines are stored, that stamp is saved as the device's transaction
                    // stamp for the next options reply.
                    if (Request.Params["Stamp"] != null)
                    {
                        if (Request.Params["Stamp"] != "")
                        {
                            WriteLogFile("{" + DateTime.Now + "}" + "cdata.aspx executing AddDeviceLogs ", SerialNumber);
                            await AddDeviceLogs_PushDataCollectorServiceAsync(stamp, Request, objDevice);
                            await objDeviceDAL.UpdatePushDeviceTransactionStampAsync(SerialNumber, Request.Params["Stamp"]);
                        }
                    }
                }
            }

            // This reply runs for every request that got past screening and was not blacklisted,
            // including those from unknown serial numbers.
            if (Request.ServerVariables["request_method"] == "POST")
            {
                Response.Output.Write("OK");
            }
            else
            {
                WriteLogFile("{" + DateTime.Now + "}" + "cdata.aspx executing GetDeviceDetailsbySerialNumber ", SerialNumber);

                PushVersion = "";
                // pushver selects which option set SendOptionsToDevice builds. When it is absent,
                // PushVersion stays empty and the older set is used.
                if (Request.Params["pushver"] != null)
                {
                    PushVersion = Request.Params["pushver"];
                }

                await SendOptionsToDevice(SerialNumber, PushVersion, Request, Response, objDevice);
            }
        }
    }
    /// <summary>
    /// Reads the list of logged devices from settings on every call. It writes only when the serial
    /// number occurs as a substring of that list, so a blank setting turns logging off for all
    /// devices.
    /// </summary>
    private void WriteLogFile(string strMessage, string DeviceSerialNumber)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL();
        string DevicesPushlogs = objSettingsDAL.GetPushLogsDevices();
        if (!string.IsNullOrWhiteSpace(DevicesPushlogs))
        {
            if (DevicesPushlogs.Contains(DeviceSerialNumber))
            {
                log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + DeviceSerialNumber + "---->" + strMessage);
            }
        }
    }
    /// <summary>
    /// Purpose:To Add options to the Device information and Send options to Device
    /// </summary>
    public async Task SendOptionsToDevice(String SerialNumber, String PushVersion, HttpRequest objHttpRequest, HttpResponse Response, Biometric objDevice)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL();
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        // The device object is handed to GetDeviceInfo before IsFaceDevice and the stamps are read
        // from it below. The firmware version is then stored as the pushver value, which may be
        // empty.
        objDeviceManagementOperationDAL.GetDeviceInfo(SerialNumber, objDevice);
        await objDeviceDAL.UpdateDeviceFirmwareVersionAsync(SerialNumber, PushVersion);
        WriteLogFile($"IsFaceDevice- {objDevice.IsFaceDevice}", SerialNumber);

        // Face devices get their own option format and return from there. Everything below is for
        // the other devices.
        if (objDevice.IsFaceDevice == 1)
        {
            WriteLogFile("SendOptionsToDeviceForFaceDevice ", SerialNumber);
            await SendOptionsToDeviceForFaceDevice(SerialNumber, PushVersion, objHttpRequest, Response, objDevice);
            return;
        }

        string TransactionStamp = objDevice.TransactionStamp;
        string opstamp = objDevice.OpStamp;
        string TimeZone = objDevice.Timezone;
        StringBuilder sbdevicesettingsoptions = new StringBuilder();

        // With no push version, the older key names are sent with PhotoStamp. With a version,
        // separate ATTLOG, OPERLOG and ATTPHOTO stamp keys are added and the block ends with "ok".
        // Both sets end with a blank line.
        if (string.IsNullOrEmpty(PushVersion))
        {
            sbdevicesettingsoptions.AppendLine($"Stamp=" + TransactionStamp);
            sbdevicesettingsoptions.AppendLine($"OpStamp=" + opstamp);
            sbdevicesettingsoptions.AppendLine($"PhotoStamp=" + opstamp);
            sbdevicesettingsoptions.AppendLine($"ErrorDelay=60");
            sbdevicesettingsoptions.AppendLine($"Delay=30");
            sbdevicesettingsoptions.AppendLine($"TransTimes=18:20;18:25");
            sbdevicesettingsoptions.AppendLine($"TransInterval=1");
            sbdevicesettingsoptions.AppendLine($"TransFlag=111111101101");
            sbdevicesettingsoptions.AppendLine($"Realtime=1");
            sbdevicesettingsoptions.AppendLine($"TimeOut=60");
            sbdevicesettingsoptions.AppendLine($"TimeZone=" + TimeZone);
            sbdevicesettingsoptions.AppendLine($"Encrypt=0");
            sbdevicesettingsoptions.AppendLine();
        }
        else
        {
            sbdevicesettingsoptions.AppendLine($"Stamp=" + TransactionStamp);
            sbdevicesettingsoptions.AppendLine($"ATTLOGStamp=" + TransactionStamp);
            sbdevicesettingsoptions.AppendLine($"OpStamp=" + opstamp);
            sbdevicesettingsoptions.AppendLine($"OPERLOGStamp=" + opstamp);
            sbdevicesettingsoptions.AppendLine($"ATTPHOTOStamp=" + opstamp);
            sbdevicesettingsoptions.AppendLine($"ErrorDelay=60");
            sbdevicesettingsoptions.AppendLine($"Delay=30");
            sbdevicesettingsoptions.AppendLine($"TransTimes=18:20;18:30");
            sbdevicesettingsoptions.AppendLine($"TransInterval=1");
            sbdevicesettingsoptions.AppendLine($"TransFlag=111111101101");
            sbdevicesettingsoptions.AppendLine($"TimeOut=60");
            sbdevicesettingsoptions.AppendLine($"TimeZone=" + TimeZone);
            sbdevicesettingsoptions.AppendLine($"Realtime=1");
            sbdevicesettingsoptions.AppendLine($"Encrypt=0");
            sbdevicesettingsoptions.AppendLine();
            sbdevicesettingsoptions.Append("ok");
        }
        await Response.Output.WriteAsync(sbdevicesettingsoptions.ToString());
        await Response.Output.FlushAsync();
    }

    public async Task SendOptionsToDeviceForFaceDevice(String SerialNumber, String PushVersion, HttpRequest objHttpRequest, HttpResponse Response, Biometric objDevice)
    {
        string TransactionStamp = objDevice.TransactionStamp;
        string opstamp = objDevice.OpStamp;
        string TimeZone = objDevice.Timezone;
        // Tab-separated names of the data types the device is told to upload. It is sent unchanged
        // in every branch below.
        string TransFlag = "TransData AttLog\tOpLog\tAttPhoto\tEnrollFP\tEnrollUser\tFPImag\tChgUser\tChgFP\tFACE\tUserPic\tFVEIN\tBioPhoto";
        StringBuilder sbdevicesettingsoptions = new StringBuilder();
        // Only the second dot-separated part of the version is compared. "2.4.1" gives 4 and gets
        // the extended set with ServerVer, PushOptions and SupportPing. "2.2.14" gives 2 and gets
        // the shorter set. A version without a dot makes the [1] index throw.
        if (!String.IsNullOrWhiteSpace(PushVersion))
        {
            int pgmuibuildNumber = Convert.ToInt32(PushVersion.Split('.')[1]);
            if (pgmuibuildNumber >= 4)
            {
                string PushOptions = "UserCount,TransactionCount,FingerFunOn,FPVersion,FPCount,FaceFunOn,FaceVersion,FaceCount,FvFunOn,FvVersion,FvCount,PvFunOn,PvVersion,PvCount,BioPhotoFun,BioDataFun,PhotoFunOn,~LockFunOn";

                sbdevicesettingsoptions.AppendLine("GET OPTION FROM: " + SerialNumber);
                sbdevicesettingsoptions.AppendLine($"Stamp=" + TransactionStamp);
                sbdevicesettingsoptions.AppendLine($"OpStamp=" + opstamp);
                sbdevicesettingsoptions.AppendLine($"PhotoStamp=0");
                sbdevicesettingsoptions.AppendLine($"ErrorDelay=60");
                sbdevicesettingsoptions.AppendLine($"Delay=30");
                sbdevicesettingsoptions.AppendLine($"ServerVer=" + PushVersion);
                sbdevicesettingsoptions.AppendLine($"PushProtVer=" + PushVersion);
                sbdevicesettingsoptions.AppendLine($"EncryptFlag=1000000000");
                sbdevicesettingsoptions.AppendLine($"PushOptionsFlag=1");
                sbdevicesettingsoptions.AppendLine($"SupportPing=1");
                sbdevicesettingsoptions.AppendLine($"PushOptions=" + PushOptions);
                sbdevicesettingsoptions.AppendLine($"TransTimes=00:00;16:05");
                sbdevicesettingsoptions.AppendLine($"TransInterval=1");
                sbdevicesettingsoptions.AppendLine($"TransFlag=" + TransFlag);
                sbdevicesettingsoptions.AppendLine($"TimeZone=" + TimeZone);
                sbdevicesettingsoptions.AppendLine($"Realtime=1");
                sbdevicesettingsoptions.AppendLine($"Encrypt=0");
                // PushOptionsFlag=1 is written twice in this branch. The shorter sets write it
                // once.
                sbdevicesettingsoptions.AppendLine($"PushOptionsFlag=1");
            }
            else
            {
                sbdevicesettingsoptions.AppendLine($"Stamp=" + TransactionStamp);
                sbdevicesettingsoptions.AppendLine($"OpStamp=" + opstamp);
                sbdevicesettingsoptions.AppendLine($"PhotoStamp=0");
                sbdevicesettingsoptions.AppendLine($"ErrorDelay=60");
                sbdevicesettingsoptions.AppendLine($"Delay=30");
                sbdevicesettingsoptions.AppendLine($"TransTimes=00:00;16:05");
                sbdevicesettingsoptions.AppendLine($"TransInterval=1");
                sbdevicesettingsoptions.AppendLine($"TransFlag=" + TransFlag);
                sbdevicesettingsoptions.AppendLine($"TimeZone=" + TimeZone);
                sbdevicesettingsoptions.AppendLine($"Realtime=1");
                sbdevicesettingsoptions.AppendLine($"Encrypt=0");
                sbdevicesettingsoptions.AppendLine($"PushOptionsFlag=1");
            }
        }
        else
        {
            sbdevicesettingsoptions.AppendLine($"Stamp=" + TransactionStamp);
            sbdevicesettingsoptions.AppendLine($"OpStamp=" + opstamp);
            sbdevicesettingsoptions.AppendLine($"PhotoStamp=0");
            sbdevicesettingsoptions.AppendLine($"ErrorDelay=60");
            sbdevicesettingsoptions.AppendLine($"Delay=30");
            sbdevicesettingsoptions.AppendLine($"TransTimes=00:00;16:05");
            sbdevicesettingsoptions.AppendLine($"TransInterval=1");
            sbdevicesettingsoptions.AppendLine($"TransFlag=" + TransFlag);
            sbdevicesettingsoptions.AppendLine($"TimeZone=" + TimeZone);
            sbdevicesettingsoptions.AppendLine($"Realtime=1");
            sbdevicesettingsoptions.AppendLine($"Encrypt=0");
            sbdevicesettingsoptions.AppendLine($"PushOptionsFlag=1");
        }
        await Response.Output.WriteAsync(sbdevicesettingsoptions.ToString());
        await Response.Output.FlushAsync();
    }

    /// <summary>
    /// Purpose:To save user pictures sent by the device
    /// </summary>
    public async Task AddUserPicAsync(String strdata, string SerialNo)
    {
        try
        {

            string[] arraydata = strdata.Split('\n');
            foreach (var item in arraydata)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    string[] data = item.Split('\t');
                    string filename = Convert.ToString(data[1].Replace("FileName=", ""));
                    string Content = Convert.ToString(data[3].Replace("Content=", ""));
                    string filesize = Convert.ToString(data[2].Replace("Size=", ""));
                    Content = filesize + "$" + Content;
                    string PicFileName = filename;
                    // The EmployeeProfilePic folder is created under the application base
                    // directory, if needed, before each write.
                    if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "EmployeeProfilePic"))
                    {
                        System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "EmployeeProfilePic");
                    }
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    await FileAsync.WriteAllTextAsync(objSettingsDAL.GetEmployeePhotoCloudPath() + "EmployeeProfilePic\\" + PicFileName, Content, null);
                }
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Error Occured Add user pic-" + ex.Message, SerialNo);
        }
    }
    /// <summary>
    /// Each line gives file name (field 1), size (field 3) and Base64 content (field 4). The image
    /// is decoded and saved as a photo, and a fingerprint-style template line is built from it. All
    /// template lines end up in one file under EmployeeBio. One try covers the whole loop, so a bad
    /// line stops the rest and the summary file is not written.
    /// </summary>
    public async Task AddBioPhoto_AIDeviceAsync(String strdata, string SerialNo, int BiometricId)
    {
        try
        {
            string[] arraydata = strdata.Split('\n');
            string FpTemplateData = "";
            foreach (var item in arraydata)
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    string[] data = item.Split('\t');
                    string PhotoName = Convert.ToString(data[1].Replace("FileName=", ""));
                    string Content = Convert.ToString(data[4].Replace("Content=", ""));
                    string filesize = Convert.ToString(data[3].Replace("Size=", ""));
                    string imagecontent = Content;
                    Content = filesize + "$" + Content;
                    // The device code is the file name before its first dot. For "101.jpg" the
                    // code is "101". If the lookup maps it to "E101", the photo is saved as
                    // "E101.jpg"; otherwise it is saved as "101.jpg".
                    string EmployeeCodeInDevice = PhotoName.Split('.')[0];
                    EmployeeDAL objEmployee = new EmployeeDAL();
                    string EmployeeCode = await objEmployee.GetEmployeeCodeByEmployeeCodeInDeviceAsync(EmployeeCodeInDevice);
                    if (string.IsNullOrWhiteSpace(EmployeeCode))
                    {
                        EmployeeCode = EmployeeCodeInDevice;
                    }
                    PhotoName = EmployeeCode + ".jpg";
                    SettingsDAL objSettings = new SettingsDAL();
                    DeviceDAL objDeviceDAL = new DeviceDAL();
                    bool IsUserExist = await objDeviceDAL.IsUserExistsAsync(EmployeeCodeInDevice);
                    // RealTime is "0" when the user already exists and "1" when not. The value
                    // goes into the template line.
                    var FPStatus = IsUserExist ? "0" : "1";
                    string FpTemplate = "FP PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$" + "\tRealTime=$$RealTime$$";
                    // FID is always 15 and Size always 1280 here. TMP carries the "size$base64"
                    // text, not a fingerprint template.
                    FpTemplate = FpTemplate.Replace("$$FPPIN$$", EmployeeCodeInDevice).Replace("$$FID$$", "15").Replace("$$RealTime$$", FPStatus).Replace("$$TMP$$", Content);
                    FpTemplateData = FpTemplateData + FpTemplate + Environment.NewLine;
                    // Saving it in local to refer when required.
                    string PhotoFIlePath = AppDomain.CurrentDomain.BaseDirectory + @"\Employee Photos\" + PhotoName;
                    // Unlike attendance photos, an existing employee photo is deleted and
                    // replaced, both here and in the storage copy below.
                    if (File.Exists(PhotoFIlePath))
                    {
                        File.Delete(PhotoFIlePath);
                    }
                    await FileAsync.WriteAllBytesAsync(PhotoFIlePath, Convert.FromBase64String(imagecontent));

                    // private cloud storage
                    string strMasterSettingsPhysicalPath = objSettings.GetSettingsScalerStr("MasterSettings", "PayrollWebPhysicalDirectory");
                    if (!string.IsNullOrWhiteSpace(strMasterSettingsPhysicalPath))
                    {
                        if (Directory.Exists(strMasterSettingsPhysicalPath))
                        {
                            string strEmployeephotopathprivatecloud = strMasterSettingsPhysicalPath + @"\Employee Photos\" + PhotoName;
                            if (File.Exists(strEmployeephotopathprivatecloud))
                            {
                                File.Delete(strEmployeephotopathprivatecloud);
                            }
                            await FileAsync.WriteAllBytesAsync(strEmployeephotopathprivatecloud, Convert.FromBase64String(imagecontent));

                        }
                    }
                }
            }
            // saving data into .dat file
            string SavingBioFileName = "9999_" + BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
            await FileAsync.WriteAllTextAsync(AppDomain.CurrentDomain.BaseDirectory + @"EmployeeBio\" + SavingBioFileName, FpTemplateData.Trim(), null);
        }
        catch (Exception ex)
        {
            WriteLogFile("Error Occured Add Bio Photo-" + ex.Message, SerialNo);
        }
    }
    /// <summary>
    /// Purpose:To save attendance information sent by the device
    /// </summary>
    async Task AddDeviceLogs_PushDataCollectorServiceAsync(string strPostedString, HttpRequest objHttpRequest, Biometric objDevice)
    {
        string strDeviceSerialNumber = objHttpRequest.Params["SN"].ToString();
        // This marker list adds OPLOG and USERPIC to the one the caller checks, so such posts are
        // stored as user data and not as attendance.
        if (strPostedString.Contains("USER PIN=") || strPostedString.Contains("FP PIN=") || strPostedString.Contains("OPLOG=")
            || strPostedString.Contains("FACE PIN=") || strPostedString.Contains("BIODATA Pin=") || strPostedString.Contains("USERPIC PIN=")
            || strPostedString.Contains("BIOPHOTO PIN="))
        {
            await AddUsersInfoAsync(strPostedString, objHttpRequest, objDevice);
        }
        else if (strPostedString.Contains("~DeviceName"))
        {
        }
        else
        {
            WriteLogFile("cdata.aspx Begin executing AddDeviceLogs_PushDataCollectorService ", strDeviceSerialNumber);
            DeviceDAL objDeviceDAL = new DeviceDAL();
            // The device's direction setting can override the direction worked out from each line.
            string InOutSettings = objDevice.BiometricDirection;
            string[] ArrstrPostedString_Stamp = strPostedString.Split('\n');
            // These variables live outside the loop. A field that a line does not set, or sets to
            // an unlisted code, keeps the previous line's value.
            string strempcode = "";
            string logdatetime = "";
            string PostedstrInoutmode = "";
            string temperatureexceptionFlag = "0";
            string Devicecapturetempflag = "0";
            string strInoutmode = "";
            string inoutmode = "0";
            string CheckInTempCheck = "";
            string MaskFlag = "";
            StringBuilder sbbuilder = new StringBuilder();
            StringBuilder sbbuilder_LocationLog = new StringBuilder();
            bool Isdone = true;
            foreach (String strPostedString_Stamp in ArrstrPostedString_Stamp)
            {
                if (strPostedString_Stamp != "")
                {
                    try
                    {
                        // Field 0 is the employee code. A line without tabs still yields its whole
                        // text here, as Split returns at least one element.
                        strempcode = strPostedString_Stamp.Split('\t')[0].ToString().Trim();
                    }
                    catch (Exception)
                    {
                        strempcode = "";
                    }
                    try
                    {
                        DateTime logdate = Convert.ToDateTime(strPostedString_Stamp.Split('\t')[1].ToString().Trim());
                        logdatetime = logdate.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    catch (Exception)
                    {
                        // An unparseable time becomes "1900-01-01". The file name at the end is
                        // built from the last line's value, so it also depends on this fallback.
                        logdatetime = "1900-01-01";
                    }

                    try
                    {
                        PostedstrInoutmode = strPostedString_Stamp.Split('\t')[2].ToString().Trim();
                    }
                    catch (Exception)
                    {
                        PostedstrInoutmode = "";
                    }
                    Devicecapturetempflag = PostedstrInoutmode;

                    try
                    {
                        inoutmode = strPostedString_Stamp.Split('\t')[3].ToString().Trim();
                    }
                    catch (Exception)
                    {
                        inoutmode = "0";
                    }
                    // Field 3 codes 1, 3 and 4 become 1001, 1002 and 1003. Any other value,
                    // including the "0" default, passes through unchanged.
                    if (inoutmode == "1")
                    {
                        inoutmode = "1001";
                    }
                    else if (inoutmode == "3")
                    {
                        inoutmode = "1002";
                    }
                    else if (inoutmode == "4")
                    {
                        inoutmode = "1003";
                    }
                    Isdone = true;
                    // Field 4 decides the layout of the rest of the line. When it is missing or
                    // holds a dot, mask and temperature are read from fields 4 and 5 and the flag
                    // is "0". Otherwise field 4 is the flag and fields 5 and 6 hold mask and
                    // temperature.
                    try
                    {
                        temperatureexceptionFlag = strPostedString_Stamp.Split('\t')[4].ToString().Trim();
                        if (temperatureexceptionFlag.Contains("."))
                        {
                            Isdone = false;
                            temperatureexceptionFlag = "0";
                        }

                    }
                    catch (Exception)
                    {
                        temperatureexceptionFlag = "0";
                        Isdone = false;
                    }
                    if (Isdone == false)
                    {
                        try
                        {
                            MaskFlag = strPostedString_Stamp.Split('\t')[4].ToString().Trim();
                            CheckInTempCheck = strPostedString_Stamp.Split('\t')[5].ToString().Trim();
                        }
                        catch (Exception)
                        {
                            MaskFlag = "";
                            CheckInTempCheck = "";
                        }
                    }
                    else
                    {
                        try
                        {
                            MaskFlag = strPostedString_Stamp.Split('\t')[5].ToString().Trim();
                            CheckInTempCheck = strPostedString_Stamp.Split('\t')[6].ToString().Trim();
                        }
                        catch (Exception)
                        {
                            MaskFlag = "";
                            CheckInTempCheck = "";
                        }
                    }
                    // Field 2 codes 0, 3, 4 and 9 mean "in", and 1, 2, 5 and 8 mean "out". The raw
                    // code is still written out separately.
                    if (PostedstrInoutmode.Equals("0"))
                    {
                        strInoutmode = "in";
                    }
                    else if (PostedstrInoutmode.Equals("1"))
                    {
                        strInoutmode = "out";
                    }
                    else if (PostedstrInoutmode.Equals("2"))
                    {
                        strInoutmode = "out";
                    }
                    else if (PostedstrInoutmode.Equals("3"))
                    {
                        strInoutmode = "in";
                    }
                    else if (PostedstrInoutmode.Equals("4"))
                    {
                        strInoutmode = "in";
                    }
                    else if (PostedstrInoutmode.Equals("5"))
                    {
                        strInoutmode = "out";
                    }
                    else if (PostedstrInoutmode.Equals("8"))
                    {
                        strInoutmode = "out";
                    }
                    else if (PostedstrInoutmode.Equals("9"))
                    {
                        strInoutmode = "in";
                    }
                    string Mode = strInoutmode;
                    // "In Device" and "Out Device" force the direction, and the system-direction
                    // setting keeps the posted one. The alternate setting leaves Mode empty. Any
                    // other setting keeps the posted direction.
                    if (InOutSettings == "In Device")
                    {
                        Mode = "in";
                    }
                    else if (InOutSettings == "Out Device")
                    {
                        Mode = "out";
                    }
                    else if (InOutSettings == "System Direction(In\\Out Device)")
                    {
                        Mode = strInoutmode;
                    }
                    else if (InOutSettings.Equals("Alternate In\\Out Device"))
                    {
                        Mode = "";
                    }

                    // Each row has 14 comma-separated fields. They run: device id, current time to
                    // the minute, employee code, log time, posted direction, final direction,
                    // temperature flag, raw field 2, mapped field 3, temperature, mask, raw field
                    // 2 again, and two zeros.
                    sbbuilder.AppendLine($"{objDevice.BiometricId},{DateTime.Now.ToString("yyyy-MM-dd HH:mm")},{strempcode},{logdatetime},{strInoutmode},{Mode},{temperatureexceptionFlag},{Devicecapturetempflag}," +
                        $"{inoutmode},{CheckInTempCheck},{MaskFlag},{PostedstrInoutmode},0,0");
                }
            }
            // The name joins device id, the Stamp query value ("9999" if blank), the last log time
            // and the current time with seven fractional-second digits. The file therefore sorts
            // by device and stamp.
            string physicalFileName = objHttpRequest.Params["Stamp"];
            if (string.IsNullOrWhiteSpace(physicalFileName))
            {
                physicalFileName = "9999";
            }
            physicalFileName = objDevice.BiometricId + "_" + physicalFileName + "_" + Convert.ToDateTime(logdatetime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
            // The DeviceLogs folder is created under the application base directory, while the
            // file goes under the GetEmployeePhotoCloudPath prefix.
            if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
            {
                System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");
            }

            // private cloud storage
            SettingsDAL objSettingsDAL = new SettingsDAL();
            await FileAsync.WriteAllTextAsync(objSettingsDAL.GetEmployeePhotoCloudPath() + "DeviceLogs\\" + physicalFileName, sbbuilder.ToString(), null);

            WriteLogFile("cdata.aspx End executing AddDeviceLogs_PushDataCollectorService ", strDeviceSerialNumber);
        }
    }

    /// <summary>
    /// Purpose:To save user information sent by the device
    /// </summary>
    async Task AddUsersInfoAsync(String strPostedString, HttpRequest objHttpRequest, Biometric objDevice)
    {
        string strDeviceSerialNumber = objHttpRequest.Params["SN"].ToString();
        WriteLogFile("{" + DateTime.Now + "}cdata.aspx Begin executing AddUsersInfo serial Number" + strDeviceSerialNumber, strDeviceSerialNumber);
        if (strPostedString.Contains("USERPIC PIN") || strPostedString.Contains("BIOPHOTO PIN"))
        {
            string[] arraydata = strPostedString.Split('\n');
            foreach (string item in arraydata)
            {
                if (item.IndexOf("USERPIC PIN", 0) >= 0)
                {
                    await AddUserPicAsync(item, strDeviceSerialNumber);
                }
                else if (item.IndexOf("BIOPHOTO PIN", 0) >= 0)
                {
                    await AddBioPhoto_AIDeviceAsync(item, strDeviceSerialNumber, objDevice.BiometricId);
                }
            }
            WriteLogFile("{" + DateTime.Now + "}cdata.aspx End executing AddUsersInfo serial Number" + strDeviceSerialNumber, strDeviceSerialNumber);
        }
        else
        {
            bool IsRealTime = true;
            // A post splitting into at most three parts counts as real-time and gets
            // "\tRealTime=1" appended to the end. For example, "USER PIN=1\t...\n" splits into two
            // parts. Larger batches are saved unmarked.
            if (strPostedString.Split('\n').Length > 3)
            {
                IsRealTime = false;
            }
            string stroptstamp = "0";
            try
            {
                stroptstamp = objHttpRequest.Params["OpStamp"];
            }
            catch (Exception)
            {
            }
            // When the query has no OpStamp, the device's stored stamp names the file instead. The
            // name has the form stamp_deviceid_timestamp.
            if (string.IsNullOrWhiteSpace(stroptstamp))
            {
                stroptstamp = objDevice.OpStamp;
            }
            string SavingBioFileName = stroptstamp + "_" + objDevice.BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
            if (IsRealTime)
            {
                strPostedString += "\tRealTime=1";
            }
            SettingsDAL objSettingsDAL = new SettingsDAL();
            await FileAsync.WriteAllTextAsync(objSettingsDAL.GetEmployeePhotoCloudPath() + "EmployeeBio\\" + SavingBioFileName, strPostedString, null);
        }
    }
    /// <summary>
    /// Reports that ASP.NET may reuse one instance across requests. IsSaveAttendancePhoto is
    /// instance state, so it is shared by whichever requests use that instance.
    /// </summary>
    public bool IsReusable
    {
        get { return true; }
    }
}
