/*
 * Handles HTTP calls from attendance devices, each identified by the SN parameter. ProcessRequest
 * checks the request, looks up the device and records its ping. A POST body is decoded and routed
 * by the marker text it contains: to photo saving, to AddUsersInfo (which writes user and
 * biometric files or hands USERPIC/BIOPHOTO lines to AddUserPic and AddBioPhoto_AIDevice), or to
 * AddDeviceLogs_PushDataCollectorService (which turns attendance lines into a comma-separated
 * batch file). POSTs are then answered OK; other methods get an option list from
 * SendOptionsToDevice or SendOptionsToDeviceForFaceDevice. Most results are files in configured
 * folders, each path checked by IsPathInsideFolder, and WriteLogFile logs only for devices listed
 * in settings.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.Script.Serialization;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;
using System.IO;
using System.Text;
using log4net;

public class DeviceLogHandler : System.Web.UI.Page, System.Web.IHttpHandler
{
    #region LOG
    /// <summary>
    /// One static named logger shared by every request and instance; WriteLogFile writes to it only
    /// for selected devices.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");
    #endregion

    private bool IsSaveAttendancePhoto;

    public override void ProcessRequest(HttpContext ctx)
    {
        #region Curent HttpResponse and HttpRequest objects
        HttpResponse Response = ctx.Response;
        HttpRequest Request = ctx.Request;
        HttpApplicationState Application = ctx.Application;
        Response.ContentType = "text/plain";
        #endregion

        #region Request Vlidation
        // A rejected request gets status 400 and a plain message before any device lookup or
        // database write happens.
        bool Isbadrequest = eTimeMate_Library.CommonFunction.IsBadRequest(Request);
        if (Isbadrequest)
        {
            Response.Output.Write("Request Contains special Character, Cannot be processed");
            Response.StatusCode = 400;
            Response.Flush();
            return;
        }
        #endregion

        #region Device details process request
        // SN is required, because .ToString() is called on the raw parameter. Every later lookup,
        // log filter and file name depends on this serial.
        string DeviceSerialNumber = Request.Params["SN"].ToString();
        string strServerURL = Request.Url.ToString();

        WriteLogFile("Entered cdata.aspx" + "  ServerURL-" + strServerURL + " and Request Method-->" + Request.ServerVariables["request_method"], DeviceSerialNumber.ToString());

        DeviceDAL objDeviceDAL = new DeviceDAL();
        Biometric objDevice = objDeviceDAL.GetDeviceDetailsForHandler(DeviceSerialNumber);

        if (objDevice != null && objDevice.BiometricId > 0)
        {
            // When IsBListed is set, the request returns "OK" here for any method, with no ping
            // update, no storage and no options.
            if (Convert.ToBoolean(objDevice.IsBListed))
            {
                Response.Output.Write("OK");
                return;
            }
            SettingsDAL objSettingsDAL = new SettingsDAL();
            IsSaveAttendancePhoto = objSettingsDAL.GetIsSaveAttendancePhoto();

            // The in-memory device fields and the database row are both updated, so later steps in
            // this request see the same model, URL and ping time.
            objDevice.DeviceModel = "Smart3";
            objDevice.ServerURL = strServerURL;
            objDevice.LastPing = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            objDeviceDAL.UpdateDeviceLastPingWithServerURL(DeviceSerialNumber, "Smart3", strServerURL);
            #region Request Method is POST
            if (Request.ServerVariables["request_method"] == "POST")
            {
                string strPostedString = "";
                // The body can be read only once. binRead keeps the raw bytes because the photo
                // branch slices the image out of them rather than out of the decoded text, which
                // would alter binary data.
                int nTotalReadBytes = Request.TotalBytes;
                byte[] binRead = Request.BinaryRead(nTotalReadBytes);
                Encoding srcenc = Encoding.UTF8;
                // The body is converted from the numbered code page to UTF-8 bytes and then read
                // as a UTF-8 string, so this text is used for all marker matching and parsing.
                Encoding deecnc = Encoding.GetEncoding(936);
                byte[] Convertbyte = Encoding.Convert(deecnc, srcenc, binRead);

                strPostedString = Encoding.UTF8.GetString(Convertbyte);
                WriteLogFile(strPostedString, DeviceSerialNumber.ToString());

                if (strPostedString.Contains("CMD"))
                {
                    if (strPostedString.Contains("CMD=uploadphoto"))
                    {
                        if (IsSaveAttendancePhoto)
                        {
                            // Each "\n" becomes "\r\n" and the text is split on '\r'. Every piece
                            // after the first therefore starts with '\n', which Convert.ToInt32
                            // accepts as leading white space. The first piece must hold PIN= and
                            // the third must hold size=.
                            strPostedString = strPostedString.Replace("\n", "\r\n");
                            char[] delimiters = new char[] { '\r' };
                            string[] strParams = strPostedString.Split(delimiters);
                            int ImageSize = Convert.ToInt32(strParams[2].Replace("size=", ""));
                            string FileName = strParams[0].Replace("PIN=", "");
                            // Example: with a 1000-byte body and size=800, the offset is 200 and
                            // imageBytes is 800 long. The image is therefore taken as the last
                            // ImageSize bytes of the raw body.
                            int str = binRead.Length - ImageSize;
                            byte[] imageBytes = new byte[binRead.Length - str - 1 + 1];
                            Array.Copy(binRead, str, imageBytes, 0, imageBytes.Length);
                            string strAttendancePhotoFolder = Server.MapPath("~") + @"\EmployeeAttendancePhoto\";
                            string strFilePath = strAttendancePhotoFolder + FileName;
                            // The photo is written only when the resolved path stays inside the
                            // folder and no file of that name exists yet, so a resent photo never
                            // replaces the first one.
                            if (IsPathInsideFolder(strAttendancePhotoFolder, strFilePath) && !System.IO.File.Exists(strFilePath))
                            {
                                System.IO.File.WriteAllBytes(strFilePath, imageBytes);
                            }

                            SettingsDAL objSettingDAL = new SettingsDAL();
                            // A second copy goes under the configured payroll directory, but only
                            // when that setting is non-blank and the directory exists. The same
                            // existence rule applies there.
                            string strPayrollSeverPhysicalPath = objSettingDAL.GetSettingsScalerStr("MasterSettings", "PayrollWebPhysicalDirectory", "");
                            if (!string.IsNullOrWhiteSpace(strPayrollSeverPhysicalPath) && Directory.Exists(strPayrollSeverPhysicalPath))
                            {
                                string strServerAttendancePhotoFolder = strPayrollSeverPhysicalPath + @"\EmployeeAttendancePhoto\";
                                string strServerFilePath = strServerAttendancePhotoFolder + FileName;
                                if (IsPathInsideFolder(strServerAttendancePhotoFolder, strServerFilePath) && !System.IO.File.Exists(strServerFilePath))
                                {
                                    System.IO.File.WriteAllBytes(strServerFilePath, imageBytes);
                                }
                            }

                        }
                    }
                }
                // Any of these user or biometric markers sends the whole body to AddUsersInfo, and
                // then stores the OpStamp sent by the device.
                if (strPostedString.Contains("USER PIN") || strPostedString.Contains("FP PIN") || strPostedString.Contains("BIODATA Pin")
                    || strPostedString.Contains("FACE PIN") || strPostedString.Contains("BIOPHOTO PIN"))
                {
                    string strOPStamp = "0";
                    try
                    {
                        // The "0" default is replaced by the parameter value, which is null when
                        // the device sends no OpStamp.
                        strOPStamp = Request.Params["OpStamp"];
                    }
                    catch (Exception) { }
                    WriteLogFile("{" + DateTime.Now + "}cdata.aspx executing AddUsersInfo ", DeviceSerialNumber);
                    AddUsersInfo(strPostedString, Request);

                    WriteLogFile("{" + DateTime.Now + "}cdata.aspx executing UpdatePushDeviceOPStamp ", DeviceSerialNumber);
                    objDeviceDAL = new DeviceDAL();
                    objDeviceDAL.UpdatePushDeviceOPStamp(DeviceSerialNumber, strOPStamp);
                }

                // A non-empty Stamp parameter marks an attendance upload. After the lines are
                // stored, the Stamp is saved so the device's next option list can report it back.
                if (Request.Params["Stamp"] != null && Request.Params["Stamp"] != "")
                {
                    WriteLogFile("{" + DateTime.Now + "}cdata.aspx executing AddDeviceLogs ", DeviceSerialNumber);
                    AddDeviceLogs_PushDataCollectorService(strPostedString, Request, objDevice);

                    objDeviceDAL = new DeviceDAL();
                    objDeviceDAL.UpdatePushDeviceTransactionStamp(DeviceSerialNumber, Request.Params["Stamp"]);
                }
            }
            #endregion
        }

        #region Write OK to Response
        // Every POST that reaches this point ends with the plain "OK" reply. Only non-POST
        // requests continue on to the option list.
        if (Request.ServerVariables["request_method"] == "POST")
        {
            Response.Output.Write("OK");
            return;
        }
        #endregion

        #endregion

        #region Options to device
        WriteLogFile("{" + DateTime.Now + "}cdata.aspx executing GetDeviceDetailsbySerialNumber ", DeviceSerialNumber);
        string strPushVersion = "";

        #region Push version from device
        // pushver is optional. When it is absent the version stays empty, which later selects the
        // shorter option format.
        if (Request.Params["pushver"] != null)
        {
            strPushVersion = Request.Params["pushver"];
        }
        #endregion

        SendOptionsToDevice(DeviceSerialNumber, strPushVersion, Request, Response);
        #endregion
    }

    /// <summary>
    /// Settings are read again on every call. The message is logged only if the stored device list
    /// contains the serial as a substring. Example: a list "ABC123,XYZ" matches the serial "ABC" as
    /// well as "ABC123".
    /// </summary>
    private void WriteLogFile(string strMessage, string DeviceSerialNumber)
    {
        SettingsDAL ObjSettingsDAL = new SettingsDAL();
        string strPushLogsDevices = ObjSettingsDAL.GetPushLogsDevices();
        if (!string.IsNullOrWhiteSpace(strPushLogsDevices) && strPushLogsDevices.Contains(DeviceSerialNumber))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + DeviceSerialNumber + "---->" + strMessage);
        }
    }

    private static bool IsPathInsideFolder(string strFolder, string strFilePath)
    {
        // Both paths are fully resolved first. The folder gets exactly one trailing separator so
        // that, for example, "C:\a\b" becomes "C:\a\b\", and a path "C:\a\bc\x" does not match it.
        // A path "C:\a\b\..\c\x" resolves to "C:\a\c\x" and returns false. The comparison ignores
        // case.
        string strFullFolder = Path.GetFullPath(strFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        string strFullPath = Path.GetFullPath(strFilePath);
        return strFullPath.StartsWith(strFullFolder, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Writes the key=value option lines a device reads from a non-POST request. The stamps come
    /// from the device row, so a device is told the last transaction and operation stamps stored
    /// for it.
    /// </summary>
    public void SendOptionsToDevice(string SerialNumber, string PushVersion, HttpRequest objHttpRequest, System.Web.HttpResponse Response)
    {
        #region Get Push Device 
        DeviceDAL objDeviceDAL = new DeviceDAL();
        Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber_DeviceLogHandler(SerialNumber);
        DeviceManagementOperationDAL objDeviceManagementOperationDAL = new DeviceManagementOperationDAL();
        // The loaded device object is passed to GetDeviceInfo together with the serial, and then
        // the push version is saved, even when it is empty.
        objDeviceManagementOperationDAL.GetDeviceInfo(SerialNumber, objDevice);

        objDeviceDAL.UpdateDeviceFirmwareVersion(SerialNumber, PushVersion);
        #endregion

        WriteLogFile("IsFaceDevice- " + objDevice.IsFaceDevice, SerialNumber);

        // A face device gets a different option set built from a fresh lookup by the other method,
        // and nothing more is written here.
        if (objDevice.IsFaceDevice == 1)
        {
            WriteLogFile("SendOptionsToDeviceForFaceDevice ", SerialNumber);
            SendOptionsToDeviceForFaceDevice(SerialNumber, PushVersion, objHttpRequest, Response);
            return;
        }

        #region Get Device Timezone
        string strTimeZone = objDevice.Timezone;
        #endregion

        #region Data Transfer Fields
        string TransactionStamp = objDevice.TransactionStamp;
        string OpStamp = objDevice.OpStamp;
        #endregion
        string strText = "GET OPTION FROM: " + SerialNumber + '\n';

        // Without a push version the legacy set is sent: PhotoStamp repeats OpStamp, and the list
        // ends with a blank line and no trailing "ok".
        if (string.IsNullOrEmpty(PushVersion))
        {
            Response.Output.Write("Stamp=" + TransactionStamp + '\n');
            Response.Output.Write("OpStamp=" + OpStamp + '\n');
            Response.Output.Write("PhotoStamp=" + OpStamp + '\n');
            Response.Output.Write("ErrorDelay=" + 60 + '\n');
            Response.Output.Write("Delay=" + 30 + '\n');
            Response.Output.Write("TransTimes=18:20;18:25" + '\n');
            Response.Output.Write("TransInterval=" + 1 + '\n');
            Response.Output.Write("TransFlag=111111101101" + '\n');
            Response.Output.Write("Realtime=" + 1 + '\n');
            Response.Output.Write("TimeOut=" + 60 + '\n');
            Response.Output.Write("TimeZone=" + strTimeZone + '\n');
            Response.Output.Write("Encrypt=" + 0 + '\n' + '\n');
        }
        else if (!string.IsNullOrEmpty(PushVersion))
        {
            // Whichever branch below is taken, the same Stamp/ATTLOGStamp and OpStamp/OPERLOGStamp
            // pairs are written from the stored values.
            if (TransactionStamp == "0")
            {
                Response.Output.Write("Stamp=" + TransactionStamp + '\n');
                Response.Output.Write("ATTLOGStamp=" + TransactionStamp + '\n');
                Response.Output.Write("OpStamp=" + OpStamp + '\n');
                Response.Output.Write("OPERLOGStamp=" + OpStamp + '\n');
            }
            else if (OpStamp == "0")
            {
                Response.Output.Write("Stamp=" + TransactionStamp + '\n');
                Response.Output.Write("ATTLOGStamp=" + TransactionStamp + '\n');
                Response.Output.Write("OpStamp=" + OpStamp + '\n');
                Response.Output.Write("OPERLOGStamp=" + OpStamp + '\n');
            }
            else
            {
                Response.Output.Write("Stamp=" + TransactionStamp + '\n');
                Response.Output.Write("ATTLOGStamp=" + TransactionStamp + '\n');
                Response.Output.Write("OpStamp=" + OpStamp + '\n');
                Response.Output.Write("OPERLOGStamp=" + OpStamp + '\n');
            }

            // The versioned set sends ATTPHOTOStamp from OpStamp and different TransTimes, then
            // closes with a blank line followed by "ok".
            Response.Output.Write("ATTPHOTOStamp=" + OpStamp + '\n');
            Response.Output.Write("ErrorDelay=" + 60 + '\n');
            Response.Output.Write("Delay=" + 30 + '\n');
            Response.Output.Write("TransTimes=18:20;18:30" + '\n');
            Response.Output.Write("TransInterval=" + 1 + '\n');
            Response.Output.Write("TransFlag=111111101101" + '\n');
            Response.Output.Write("TimeOut=" + 60 + '\n');
            Response.Output.Write("TimeZone=" + strTimeZone + '\n');
            Response.Output.Write("Realtime=" + 1 + '\n');
            Response.Output.Write("Encrypt=" + 0 + '\n' + '\n');
            Response.Output.Write("ok");
        }
        Response.Output.Flush();
    }

    public void SendOptionsToDeviceForFaceDevice(string SerialNumber, string PushVersion, HttpRequest objHttpRequest, System.Web.HttpResponse Response)
    {
        #region Get Push Device 
        DeviceDAL objDeviceDAL = new DeviceDAL();
        Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(SerialNumber, "");
        #endregion

        #region Get Device Timezone
        string strTimeZone = objDevice.Timezone;
        #endregion

        #region Data Transfer Fields
        string TransactionStamp = objDevice.TransactionStamp;
        string OpStamp = objDevice.OpStamp;
        string strTransFlag = "";
        #endregion

        // The version must contain a dot with a numeric second part. For example, "2.4.1" gives 4
        // and selects the fuller option set, while "2.3" selects the shorter set in the else
        // branch.
        if (!string.IsNullOrWhiteSpace(PushVersion) && Convert.ToInt32(PushVersion.Split('.')[1]) >= 4)
        {
            string strText = "GET OPTION FROM: " + SerialNumber + '\n';
            // The values in TransFlag are separated by tab characters inside the literal. Both
            // branches send this same value.
            strTransFlag = "TransData AttLog	OpLog	AttPhoto	EnrollFP	EnrollUser	FPImag	ChgUser	ChgFP	FACE	UserPic	FVEIN	BioPhoto";
            string strPushOptions = "UserCount,TransactionCount,FingerFunOn,FPVersion,FPCount,FaceFunOn,FaceVersion,FaceCount,FvFunOn,FvVersion,FvCount,PvFunOn,PvVersion,PvCount,BioPhotoFun,BioDataFun,PhotoFunOn,~LockFunOn";
            Response.Output.Write(strText);
            Response.Output.Write("Stamp=" + TransactionStamp + '\n');
            Response.Output.Write("OpStamp=" + OpStamp + '\n');
            Response.Output.Write("PhotoStamp=0" + '\n');
            Response.Output.Write("ErrorDelay=" + 60 + '\n');
            Response.Output.Write("Delay=" + 30 + '\n');
            // ServerVer and PushProtVer both echo back the version the device sent.
            Response.Output.Write("ServerVer=" + PushVersion + '\n');
            Response.Output.Write("PushProtVer=" + PushVersion + '\n');
            Response.Output.Write("EncryptFlag=" + 1000000000 + '\n');
            Response.Output.Write("PushOptionsFlag=" + 1 + '\n');
            Response.Output.Write("SupportPing=" + 1 + '\n');
            Response.Output.Write("PushOptions=" + strPushOptions + '\n');
            Response.Output.Write("TransTimes=00:00;16:05" + '\n');
            Response.Output.Write("TransInterval=" + 1 + '\n');
            Response.Output.Write("TransFlag=" + strTransFlag + '\n');
            Response.Output.Write("TimeZone=" + strTimeZone + '\n');
            Response.Output.Write("Realtime=" + 1 + '\n');
            Response.Output.Write("Encrypt=" + 0 + '\n');
            Response.Output.Write("PushOptionsFlag=" + 1 + '\n');
        }
        else
        {
            // The fallback set drops the header line, the version echoes, EncryptFlag, SupportPing
            // and PushOptions, but keeps the same stamps, timings and TransFlag.
            strTransFlag = "TransData AttLog	OpLog	AttPhoto	EnrollFP	EnrollUser	FPImag	ChgUser	ChgFP	FACE	UserPic	FVEIN	BioPhoto";
            Response.Output.Write("Stamp=" + TransactionStamp + '\n');
            Response.Output.Write("OpStamp=" + OpStamp + '\n');
            Response.Output.Write("PhotoStamp=0" + '\n');
            Response.Output.Write("ErrorDelay=" + 60 + '\n');
            Response.Output.Write("Delay=" + 30 + '\n');
            Response.Output.Write("TransTimes=00:00;16:05" + '\n');
            Response.Output.Write("TransInterval=" + 1 + '\n');
            Response.Output.Write("TransFlag=" + strTransFlag + '\n');
            Response.Output.Write("TimeZone=" + strTimeZone + '\n');
            Response.Output.Write("Realtime=" + 1 + '\n');
            Response.Output.Write("Encrypt=" + 0 + '\n');
            Response.Output.Write("PushOptionsFlag=" + 1 + '\n');
        }
        Response.Output.Flush();
    }

    /// <summary>
    /// Each non-blank line is split on tabs, taking FileName from field 1, Size from field 2 and
    /// Content from field 3. Example: "USERPIC PIN=5\tFileName=5.jpg\tSize=3\tContent=abc" writes a
    /// text file named "5.jpg" containing "3$abc". One exception stops the remaining lines and is
    /// only logged.
    /// </summary>
    public void AddUserPic(string strdata, string SerialNo)
    {
        try
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();
            string[] strFTP_BioAttendParams = strdata.Split('\n');
            foreach (string stritem in strFTP_BioAttendParams)
            {
                if (!string.IsNullOrWhiteSpace(stritem))
                {
                    string[] strDataParams = stritem.Split('\t');
                    string FileName = System.Convert.ToString(strDataParams[1].Replace("FileName=", ""));
                    string Content = System.Convert.ToString(strDataParams[3].Replace("Content=", ""));
                    string Size = System.Convert.ToString(strDataParams[2].Replace("Size=", ""));
                    Content = Size + "$" + Content;

                    string strUserId = FileName;
                    #region File operations for adding new user pic encoded to database
                    // The directory created here is under the application base, while the write
                    // below goes to the folder returned by GetEmployeePhotoCloudPath.
                    if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "EmployeeProfilePic"))
                    {
                        System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "EmployeeProfilePic");
                    }
                    SettingsDAL objSettingDAL = new SettingsDAL();
                    string strProfilePicFolder = objSettingDAL.GetEmployeePhotoCloudPath() + @"EmployeeProfilePic\";
                    string strProfilePicPath = strProfilePicFolder + strUserId;
                    if (IsPathInsideFolder(strProfilePicFolder, strProfilePicPath))
                    {
                        // The content is stored as text in the form "size$content" and replaces
                        // any existing file with the same name.
                        System.IO.File.WriteAllText(strProfilePicPath, Content);
                    }
                    #endregion
                }
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Error Occured Add user pic-" + ex.Message, SerialNo);
        }
    }

    /// <summary>
    /// For each BIOPHOTO line, this saves the decoded photo under the employee code and adds a
    /// matching FP-style line to a batch. After the loop, the batch is written to one EmployeeBio
    /// file. Field positions differ from AddUserPic: Size comes from field 3 and Content from field
    /// 4.
    /// </summary>
    public void AddBioPhoto_AIDevice(string strdata, string SerialNo)
    {
        try
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();
            string[] strBioDataParams = strdata.Split('\n');
            string strBIODATA = "";
            string DeviceId = "0";
            foreach (string stritem in strBioDataParams)
            {
                if (!string.IsNullOrWhiteSpace(stritem))
                {
                    string[] strDataParams = stritem.Split('\t');
                    string FileName = System.Convert.ToString(strDataParams[1].Replace("FileName=", ""));
                    string Content = System.Convert.ToString(strDataParams[4].Replace("Content=", ""));
                    string Size = System.Convert.ToString(strDataParams[3].Replace("Size=", ""));
                    string strPhotoBase64 = Content;
                    Content = Size + "$" + Content;
                    // The device user PIN is the file name before its first dot, so "12.jpg" gives
                    // "12".
                    string strUserPin = FileName.Split('.')[0];

                    EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                    // When no employee code is mapped to the PIN, the PIN itself is used. Example:
                    // PIN "12" mapped to "E012" saves "E012.jpg"; an unmapped PIN saves "12.jpg".
                    string strEmployeeCode = objEmployeeDAL.GetEmployeeCodeByEmployeeCodeInDevice(strUserPin);
                    if (string.IsNullOrWhiteSpace(strEmployeeCode))
                    {
                        strEmployeeCode = strUserPin;
                    }
                    FileName = strEmployeeCode + ".jpg";

                    SettingsDAL objSettingDAL = new SettingsDAL();
                    DeviceDAL objUserDeviceDAL = new DeviceDAL();
                    bool isUserExists = objUserDeviceDAL.IsUserExists(strUserPin);
                    // RealTime is "0" for a PIN that IsUserExists already knows and "1" for a new
                    // one.
                    string strRealTime = isUserExists ? "0" : "1";
                    DeviceId = objUserDeviceDAL.GetDeviceIdBySerialNumber(SerialNo);

                    string strFPLine = "FP PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tRealTime=$$RealTime$$";
                    // Each placeholder in the template is filled: the PIN, the fixed FID value,
                    // the RealTime flag, and the "size$content" text as TMP.
                    strFPLine = strFPLine.Replace("$$FPPIN$$", strUserPin).Replace("$$FID$$", "15").Replace("$$RealTime$$", strRealTime).Replace("$$TMP$$", Content);
                    strBIODATA = strBIODATA + strFPLine + Environment.NewLine;

                    #region Save employee photo
                    string strPhotoFolder = AppDomain.CurrentDomain.BaseDirectory + @"\Employee Photos\";
                    string strPhotoPath = strPhotoFolder + FileName;
                    if (IsPathInsideFolder(strPhotoFolder, strPhotoPath))
                    {
                        // Unlike the attendance photo, an existing employee photo is deleted and
                        // replaced, in both the local folder and the payroll folder.
                        if (System.IO.File.Exists(strPhotoPath))
                        {
                            System.IO.File.Delete(strPhotoPath);
                        }
                        System.IO.File.WriteAllBytes(strPhotoPath, Convert.FromBase64String(strPhotoBase64));
                    }

                    string strPayrollSeverPhysicalPath = objSettingDAL.GetSettingsScalerStr("MasterSettings", "PayrollWebPhysicalDirectory", "");
                    if (!string.IsNullOrWhiteSpace(strPayrollSeverPhysicalPath) && Directory.Exists(strPayrollSeverPhysicalPath))
                    {
                        string strServerPhotoFolder = strPayrollSeverPhysicalPath + @"\Employee Photos\";
                        string strServerPhotoPath = strServerPhotoFolder + FileName;
                        if (IsPathInsideFolder(strServerPhotoFolder, strServerPhotoPath))
                        {
                            if (System.IO.File.Exists(strServerPhotoPath))
                            {
                                System.IO.File.Delete(strServerPhotoPath);
                            }
                            System.IO.File.WriteAllBytes(strServerPhotoPath, Convert.FromBase64String(strPhotoBase64));
                        }
                    }
                    #endregion
                }
            }
            // The name starts with a fixed "9999" prefix and the id of the last line's device
            // lookup, which stays "0" if no lines were processed. The time is taken to seven
            // fractional digits, so repeated calls get distinct names.
            string strFileName = "9999_" + DeviceId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
            System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + @"EmployeeBio\" + strFileName, strBIODATA.Trim());
        }
        catch (Exception ex)
        {
            WriteLogFile("Error Occured Add Bio Photo-" + ex.Message, SerialNo);
        }
    }

    #region Add Data to DB
    /// <summary>
    /// Bodies carrying user or biometric markers are handed to AddUsersInfo. A "~DeviceName" body
    /// is ignored. Anything else is parsed as tab-separated attendance lines into one
    /// comma-separated batch file.
    /// </summary>
    private void AddDeviceLogs_PushDataCollectorService(string strPostedString, HttpRequest objHttpRequest, Biometric objDevice)
    {
        string SerialNo = objHttpRequest.Params["SN"].ToString();

        if (strPostedString.Contains("USER PIN=") || strPostedString.Contains("FP PIN=") || (strPostedString.Contains("OPLOG="))
                || strPostedString.Contains("FACE PIN=") || strPostedString.Contains("BIODATA Pin=")
                    || strPostedString.Contains("USERPIC PIN=") || strPostedString.Contains("BIOPHOTO PIN=")
            )
        {
            AddUsersInfo(strPostedString, objHttpRequest);
            return;
        }
        else if (strPostedString.Contains("~DeviceName"))
        {
            return;
        }

        WriteLogFile("cdata.aspx Begin executing AddDeviceLogs_PushDataCollectorService ", SerialNo);
        DeviceDAL objDeviceDAL = new DeviceDAL();

        string strInOutDirection = objDevice.BiometricDirection;
        string[] strDeviceLogParams = strPostedString.Split('\n');
        string UserId = "";
        string AttDateEntry = "";
        string AttTime = "";
        string strVerifyMode = "0";
        string strDeviceIPAddress = "0";
        string InOutStatus = "";

        string WorkCode = "";
        string Reserved1 = "";
        string Reserved2 = "";
        string Reserved3 = "";
        string Reserved4 = "";

        StringBuilder strDeviceLogsAppendingBulk = new StringBuilder();
        StringBuilder strRoasterEmployeeIds = new StringBuilder();
        foreach (string stritem in strDeviceLogParams)
        {
            // Applied to the sample line below: UserId 999910001, verify mode "0" giving WorkCode
            // "in", status "0" kept, field 4 "8" has no dot so the line is old format with IP "8",
            // and Reserved2 and Reserved3 come from fields 5 and 6.
            if (stritem != "")
            {
                ///999910001	2013-07-07 10:45:52	0	0	8	0	0	0
                ////0=check-in
                ////1=check-out
                ////2=break-out
                ////3=break-in
                ////4=overtime-in
                ////5=overtime-out

                try
                {
                    UserId = stritem.Split('\t')[0].ToString().Trim();
                }
                catch (Exception)
                {
                    UserId = "";
                }

                try
                {
                    DateTime dateVal = Convert.ToDateTime(stritem.Split('\t')[1].ToString().Trim());
                    AttDateEntry = dateVal.ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch (Exception)
                {
                    AttDateEntry = "1900-01-01";
                }

                try
                {
                    strVerifyMode = stritem.Split('\t')[2].ToString().Trim();
                }
                catch (Exception)
                {
                    strVerifyMode = "";
                }

                Reserved1 = strVerifyMode;
                try
                {
                    InOutStatus = stritem.Split('\t')[3].ToString().Trim();
                }
                catch (Exception)
                {
                    InOutStatus = "0";
                }

                // Only the status codes 1, 3 and 4 are renumbered. Every other value, including
                // the fallback "0", is passed through unchanged.
                if (InOutStatus == "1")
                {
                    InOutStatus = "1001";
                }
                else if (InOutStatus == "3")
                {
                    InOutStatus = "1002";
                }
                else if (InOutStatus == "4")
                {
                    InOutStatus = "1003";
                }

                // A field 4 without a dot makes the line old format and is kept as the IP value. A
                // dotted field 4, or a line with no field 4 at all, is new format and its IP is
                // "0". This choice decides whether Reserved2 and Reserved3 come from fields 4–5 or
                // from fields 5–6.
                bool isOldFormat = true;
                try
                {
                    strDeviceIPAddress = stritem.Split('\t')[4].ToString().Trim();
                    if (strDeviceIPAddress.Contains("."))
                    {
                        isOldFormat = false;
                        strDeviceIPAddress = "0";
                    }
                }
                catch (Exception)
                {
                    strDeviceIPAddress = "0";
                    isOldFormat = false;
                }

                if (!isOldFormat)
                {
                    try
                    {
                        Reserved2 = stritem.Split('\t')[4].ToString().Trim();
                        Reserved3 = stritem.Split('\t')[5].ToString().Trim();
                    }
                    catch (Exception)
                    {
                        Reserved2 = "";
                        Reserved3 = "";
                    }
                }
                else
                {
                    try
                    {
                        Reserved2 = stritem.Split('\t')[5].ToString().Trim();
                        Reserved3 = stritem.Split('\t')[6].ToString().Trim();
                    }
                    catch (Exception)
                    {
                        Reserved2 = "";
                        Reserved3 = "";
                    }
                }

                // WorkCode is derived from field 2, the verify mode, and not from the status in
                // field 3. For codes not listed here, it keeps the value from the previous line,
                // which is empty before the first line.
                if (strVerifyMode.Equals("0"))
                {
                    WorkCode = "in";
                }
                else if (strVerifyMode.Equals("1"))
                {
                    WorkCode = "out";
                }
                else if (strVerifyMode.Equals("2")) //Break-Out or Overtime-Out
                {
                    WorkCode = "out";
                }
                else if (strVerifyMode.Equals("3")) //Break-In or Overtime-In
                {
                    WorkCode = "in";
                }
                else if (strVerifyMode.Equals("4"))
                {
                    WorkCode = "in";
                }
                else if (strVerifyMode.Equals("5"))
                {
                    WorkCode = "out";
                }
                else if (strVerifyMode.Equals("8"))
                {
                    WorkCode = "out";
                }
                else if (strVerifyMode.Equals("9"))
                {
                    WorkCode = "in";
                }

                // The device's configured direction overrides the per-line value: fixed "in" or
                // "out", empty for alternating devices, and WorkCode for system-direction or any
                // other setting.
                string deviceWorkCode = WorkCode;
                if (strInOutDirection == "In Device")
                {
                    deviceWorkCode = "in";
                }
                else if (strInOutDirection == "Out Device")
                {
                    deviceWorkCode = "out";
                }
                else if (strInOutDirection == "System Direction(In\\Out Device)")
                {
                    deviceWorkCode = WorkCode;
                }
                else if (strInOutDirection.Equals("Alternate In\\Out Device"))
                {
                    deviceWorkCode = "";
                }

                // Columns in order: device id, current minute, user, record time, WorkCode, device
                // direction, IP, verify mode, status, Reserved3, Reserved2, verify mode again,
                // then two zeros. Values are joined without quoting.
                strDeviceLogsAppendingBulk.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + UserId + "," + AttDateEntry + "," + WorkCode + "," + deviceWorkCode + "," + strDeviceIPAddress + "," + Reserved1 + "," + InOutStatus + "," + Reserved3 + "," + Reserved2 + "," + strVerifyMode + ",0,0");
            }
        }

        #region Generate file for adding device logs in DB via DataCollectorService
        string strStampValue = objHttpRequest.Params["Stamp"];
        if (string.IsNullOrWhiteSpace(strStampValue))
        {
            // A missing or blank Stamp becomes "9999" in the file name.
            strStampValue = "9999";
        }
        // AttDateEntry holds the value from the last parsed line, so the name carries the time of
        // the final record, followed by a seven-digit-fraction timestamp that keeps names
        // distinct.
        string strBioFileName = objDevice.BiometricId + "_" + strStampValue + "_" + Convert.ToDateTime(AttDateEntry).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
        if (!System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
        {
            System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");
        }
        SettingsDAL objSettingDAL = new SettingsDAL();
        string strDeviceLogsFolder = objSettingDAL.GetEmployeePhotoCloudPath() + @"DeviceLogs\";
        string strDeviceLogsPath = strDeviceLogsFolder + strBioFileName;
        if (IsPathInsideFolder(strDeviceLogsFolder, strDeviceLogsPath))
        {
            System.IO.File.WriteAllText(strDeviceLogsPath, strDeviceLogsAppendingBulk.ToString());
        }
        #endregion

        WriteLogFile("cdata.aspx End executing AddDeviceLogs_PushDataCollectorService ", SerialNo);
    }

    /// <summary>
    /// A body without USERPIC or BIOPHOTO markers is written whole to one EmployeeBio file.
    /// Otherwise each line containing one of those markers goes to AddUserPic or
    /// AddBioPhoto_AIDevice, and other lines are skipped.
    /// </summary>
    private void AddUsersInfo(string strPostedString, HttpRequest objHttpRequest)
    {
        string SerialNo = objHttpRequest.Params["SN"].ToString();
        WriteLogFile("{" + DateTime.Now + "}cdata.aspx Begin executing AddUsersInfo serial Number" + SerialNo, SerialNo);

        if (!strPostedString.Contains("USERPIC PIN") && !strPostedString.Contains("BIOPHOTO PIN"))
        {
            bool isAddWithRealTimeTag = true;
            // Splitting on '\n' gives at most 3 parts for a short body, which is then tagged as
            // real-time. Example: "USER PIN=1\tName=A\n" splits into 2 parts and gets the tag,
            // while a body of three or more lines does not.
            if (strPostedString.Split('\n').Length > 3)
            {
                isAddWithRealTimeTag = false;
            }

            string strOpStamp = "0";
            try
            {
                strOpStamp = objHttpRequest.Params["OpStamp"];
            }
            catch (Exception) { }
            // When the device sends no OpStamp, the value stored for the device is used in the
            // file name instead.
            if (string.IsNullOrWhiteSpace(strOpStamp))
            {
                DeviceDAL objDeviceDAL = new DeviceDAL();
                Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(SerialNo.ToString(), "");
                strOpStamp = objDevice.OpStamp;
            }
            // File name: OpStamp, then the push device id from GetDeviceDetails, then a timestamp
            // to seven fractional digits.
            string strFileName = strOpStamp + "_" + GetDeviceDetails(objHttpRequest).BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

            // The tag is appended once, to the end of the whole body, not to each line.
            if (isAddWithRealTimeTag)
                strPostedString = strPostedString + "\tRealTime=1";
            SettingsDAL objSettingDAL = new SettingsDAL();
            string strEmployeeBioFolder = objSettingDAL.GetEmployeePhotoCloudPath() + @"EmployeeBio\";
            string strEmployeeBioPath = strEmployeeBioFolder + strFileName;
            if (IsPathInsideFolder(strEmployeeBioFolder, strEmployeeBioPath))
            {
                System.IO.File.WriteAllText(strEmployeeBioPath, strPostedString);
            }
            // This branch returns here, so the closing log line at 721 runs only after the
            // per-line photo path.
            return;
        }
        else
        {
            string[] strFTP_BioAttendParams = strPostedString.Split('\n');
            foreach (string stritem in strFTP_BioAttendParams)
            {
                if (stritem.IndexOf("USERPIC PIN", 0) >= 0)
                {
                    AddUserPic(stritem, SerialNo);

                }
                else if (stritem.IndexOf("BIOPHOTO PIN", 0) >= 0)
                {
                    AddBioPhoto_AIDevice(stritem, SerialNo);
                }
            }
        }
        WriteLogFile("{" + DateTime.Now + "}cdata.aspx End executing AddUsersInfo serial Number" + SerialNo, SerialNo);
    }

    /// <summary>
    /// Runs only when the IsShowLiveUsers setting is 1. Each non-blank line is parsed by key into
    /// one row, and all rows are passed to InsertLiveUsersInfo.
    /// </summary>
    private void SetLiveUserInfo(string strPostedString, HttpRequest objHttpRequest)
    {
        string SerialNo = objHttpRequest.Params["SN"].ToString();
        SettingsDAL objSettingDAL = new SettingsDAL();
        int result = objSettingDAL.GetSettingsScalerInt("MasterSettings", "IsShowLiveUsers", "");

        if (result == 1)
        {
            WriteLogFile("{" + DateTime.Now + "}cdata.aspx Begin executing AddUserBasicBioDetails serial Number" + SerialNo, SerialNo);
            // These values are declared outside the loop, so a line that lacks a key keeps the
            // value from the previous line.
            string strEmployeeId = "";
            string strEmployeeName = "";
            string User_Pri = "0";
            string User_Passwd = "";
            string User_Card = "";

            DataTable objUserInfoDataTable = new DataTable();
            objUserInfoDataTable.Columns.Add("idd", typeof(string));
            objUserInfoDataTable.Columns.Add("name", typeof(string));
            objUserInfoDataTable.Columns.Add("passd", typeof(string));
            objUserInfoDataTable.Columns.Add("deptid", typeof(string));
            objUserInfoDataTable.Columns.Add("group_id", typeof(string));
            objUserInfoDataTable.Columns.Add("cardid", typeof(string));
            objUserInfoDataTable.Columns.Add("is_admin", typeof(string));
            objUserInfoDataTable.Columns.Add("fingersign", typeof(string));
            objUserInfoDataTable.Columns.Add("IsFace", typeof(string));

            DeviceDAL objDeviceDAL = new DeviceDAL();
            Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(SerialNo.ToString(), "");
            string[] strFPAppendingBulkParams = strPostedString.Split('\n');
            foreach (string stritem in strFPAppendingBulkParams)
            {
                if (!string.IsNullOrWhiteSpace(stritem))
                {
                    string[] strUserInfoParams = stritem.Split('\t');
                    foreach (string itemValue in strUserInfoParams)
                    {
                        if (itemValue.Contains("USER PIN="))
                        {
                            strEmployeeId = itemValue.Replace("USER PIN=", "").Trim();
                        }
                        if (itemValue.Contains("Name="))
                        {
                            strEmployeeName = itemValue.Replace("Name=", "");
                        }
                        if (itemValue.Contains("Passwd="))
                        {
                            // A literal "NULL" is removed from Passwd and Card, and a password of
                            // "0" is treated as no password.
                            User_Passwd = itemValue.Replace("Passwd=", "").Replace("NULL", "");
                            if (!string.IsNullOrWhiteSpace(User_Passwd) && User_Passwd.Trim() == "0")
                            {
                                User_Passwd = "";
                            }
                        }
                        if (itemValue.Contains("Pri="))
                        {
                            User_Pri = itemValue.Replace("Pri=", "");
                        }
                        if (itemValue.Contains("Card="))
                        {
                            User_Card = itemValue.Replace("Card=", "").Replace("NULL", "");
                        }
                    }
                    // Department and group are fixed at "0", and fingersign and IsFace are set to
                    // "N/A", because only USER lines are parsed here.
                    objUserInfoDataTable.Rows.Add(new object[] { strEmployeeId, strEmployeeName, User_Passwd, "0", "0", User_Card, User_Pri, "N/A", "N/A" });
                }
            }
            InsertLiveUsersInfo(objDevice, objUserInfoDataTable);
        }
    }

    /// <summary>
    /// Copies each source row, adds the device id and serial, and bulk-inserts the result into
    /// LiveUsersInDevice through the DAL.
    /// </summary>
    private void InsertLiveUsersInfo(Biometric objDevice, DataTable objDataTableSource)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL();
        string strEmployeeId = "";
        string strEmployeeName = "";
        string User_Passwd = "";
        string deptid = "";
        string group_id = "";
        string User_Card = "";
        string User_Pri = "64";
        string strUserBioInfo = "";
        string IsFace = "No";
        StringBuilder strFPAppendingBulk = new StringBuilder();

        DataTable objLiveUserInfoDataTable = new DataTable();
        objLiveUserInfoDataTable.Columns.Add("idd", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("name", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("passd", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("deptid", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("group_id", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("cardid", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("is_admin", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("fingersign", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("IsFace", typeof(string));
        objLiveUserInfoDataTable.Columns.Add("DeviceId", typeof(int));
        objLiveUserInfoDataTable.Columns.Add("SerialNumber", typeof(string));
        // Each column maps to a destination column of the same name, covering all eleven columns
        // of the table built above.
        Hashtable Fieldmapping = new Hashtable();
        Fieldmapping.Add("idd", "idd");
        Fieldmapping.Add("name", "name");
        Fieldmapping.Add("passd", "passd");
        Fieldmapping.Add("deptid", "deptid");
        Fieldmapping.Add("group_id", "group_id");
        Fieldmapping.Add("cardid", "cardid");
        Fieldmapping.Add("is_admin", "is_admin");
        Fieldmapping.Add("fingersign", "fingersign");
        Fieldmapping.Add("IsFace", "IsFace");
        Fieldmapping.Add("DeviceId", "DeviceId");
        Fieldmapping.Add("SerialNumber", "SerialNumber");
        foreach (DataRow dr in objDataTableSource.Rows)
        {
            strEmployeeId = dr["idd"].ToString();
            strEmployeeName = dr["name"].ToString();
            User_Passwd = dr["passd"].ToString();
            deptid = dr["deptid"].ToString();
            group_id = dr["group_id"].ToString();
            User_Card = dr["cardid"].ToString();
            User_Pri = dr["is_admin"].ToString();
            strUserBioInfo = dr["fingersign"].ToString();
            IsFace = dr["IsFace"].ToString();

            {
                string strIsAdministrator = "USER";

                // Only a privilege of exactly "0" is a USER. Any other value, including an empty
                // one, becomes MANAGER.
                if (User_Pri == "0")
                {
                    strIsAdministrator = "USER";
                }
                else
                {
                    strIsAdministrator = "MANAGER";
                }

                objLiveUserInfoDataTable.Rows.Add
                    (
                    new object[] { 
                        strEmployeeId,
                        strEmployeeName,
                        User_Passwd,
                        deptid,
                        group_id,
                        User_Card,
                        strIsAdministrator,
                        strUserBioInfo,
                        IsFace,
                        objDevice.BiometricId,
                        objDevice.BiometricSerialNumber
                    }
                    );
            }
        }

        DeviceDAL objData_Access_Layler = new DeviceDAL();
        objData_Access_Layler.AddLiveDeviceUsersBulkInsert(objLiveUserInfoDataTable, "LiveUsersInDevice", Fieldmapping, objDevice.BiometricId.ToString());
    }

    /// <summary>
    /// Looks up the push device by the SN parameter. AddUsersInfo uses the returned BiometricId in
    /// its file names.
    /// </summary>
    public Biometric GetDeviceDetails(System.Web.HttpRequest objHttpRequest)
    {
        DeviceDAL objData_Access_Layler = new DeviceDAL();
        Biometric objDevice = objData_Access_Layler.GetPushDeviceDetails(objHttpRequest.Params["SN"].ToString());
        return objDevice;
    }
    #endregion

    /// <summary>
    /// Returning true lets ASP.NET reuse one instance across requests. Per-request state therefore
    /// lives in locals, apart from IsSaveAttendancePhoto, which is set before it is read.
    /// </summary>
    public bool IsReusable
    {
        get
        {
            return true;
        }
    }
}
