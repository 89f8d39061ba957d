/*
 * Serves a device push protocol over WCF REST. A device authenticates by serial number, posts
 * attendance, operation, user and fingerprint batches, polls for pending commands and reports
 * their outcome. The four batch handlers share dumpData01, which looks up the device by serial
 * number, stores the records through the data-access classes or a text file, and only then moves
 * that device's stamp forward. Handlers that receive a serial number record a last ping for it.
 * Replies are written straight to the HTTP response as indented JSON by SendResponse, which needs
 * an HttpContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.Data;
using Newtonsoft.Json;
using eTimeMate_Library.Data_Access_Layler;
using System.Collections;
using eTimeMate_Library.ClassObj;

/// <summary>
/// Allowed compatibility lets HttpContext.Current be set when the host enables ASP.NET
/// compatibility, and SendResponse depends on that. MaxItemsInObjectGraph is int.MaxValue, so large
/// record batches are not limited by the serializer's object count.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
[ServiceBehavior(MaxItemsInObjectGraph=2147483647)]
public class Service1 : IService1
{
    /// <summary>
    /// Static logger shared by all requests and named after Service1 through reflection. Loop
    /// variables called log in the methods below shadow it, so logging goes through WriteLog and
    /// WriteErrorLog.
    /// </summary>
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    
      /// <summary>
      /// Replies with status 0 and nothing else. A failure is only logged, and no error reply is
      /// written here.
      /// </summary>
      public void DeviceService()
        {
            try
            {
                this.WriteLog("DeviceService Calling Started");
                DeviceResponse response = new DeviceResponse();
                response.status = 0;
                this.SendResponse(response);
                this.WriteLog("DeviceService Calling Ended");
            }
            catch (Exception ex)
            {
                this.WriteLog("Error-" + ex.Message);
            }
        }
        /// <summary>
        /// Gives the same status-0 reply as DeviceService under a separate GET route.
        /// </summary>
        public void ValidateServer()
        {
            try
            {
                this.WriteLog("ValidateServer Calling Started");
                DeviceResponse response = new DeviceResponse();
                response.status = 0;
                this.SendResponse(response);
                this.WriteLog("DeviceService Calling Ended");
            }
            catch (Exception ex)
            {
                this.WriteLog("Error-" + ex.Message);
            }
        }
   /// <summary>
   /// Looks up the device by serialNumber, records a ping, and replies with the stored attendance,
   /// user and operation stamps, the last log download date, the last ping and the device name, all
   /// wrapped in AuthenticateDeviceResponse. A null body gets status 1. An exception is logged and
   /// sent back as the reply.
   /// </summary>
   public void AuthenticateDevice(AuthenticateDeviceInfo jsonObj)
        {
            this.WriteLog("AuthenticateDevice Calling Started - " + jsonObj.ToString());
            AuthenticateDeviceResponse response = new AuthenticateDeviceResponse();
            try
            {
                        if (jsonObj != null)
                        {
                            string str2 = jsonObj.serialNumber;
                            DeviceDAL rdal2 = new DeviceDAL(null, null);
                            Biometric objBiometric = rdal2.GetPushDeviceDetails(str2);
                            // The ping is updated after the details were read, so the lastPing
                            // sent back is the one from before this call.
                            rdal2.UpdateDeviceLastPing(str2, "Smart3");

                            bool IsPushDeviceExists = rdal2.IsPushDeviceExists(str2);
                            // Replaces a missing LastPing with a fixed placeholder date before it
                            // is converted to ticks below.
                            if (objBiometric.LastPing == null)
                            {
                                objBiometric.LastPing = "1900-01-01";
                            }

                            // Stamps go out as 64-bit integers: a null stamp becomes 0 through
                            // Convert.ToInt64, and non-numeric text throws into the catch below.
                            // Both dates are sent as DateTime.Ticks, which count 100-nanosecond
                            // units from the start of year 1. timeZone is the server's local zone,
                            // not the device's.
                            DeviceInfoDS info2 = new DeviceInfoDS
                            {
                                id = objBiometric.BiometricId,
                                attendanceStamp = Convert.ToInt64(objBiometric.TransactionStamp),
                                userStamp = Convert.ToInt64(objBiometric.OpStamp),
                                operationStamp = Convert.ToInt64(objBiometric.operationStamp),
                                lastLogDownloadDate = Convert.ToDateTime(objBiometric.LastLogDownloadDate).Ticks,
                                lastPing = Convert.ToDateTime(objBiometric.LastPing).Ticks,
                                name = objBiometric.BiometricSName,
                                timeZone = TimeZone.CurrentTimeZone
                            };

                            if (info2 != null)
                            {
                                response = new AuthenticateDeviceResponse(info2);
                            }
                            else
                            {
                                response = new AuthenticateDeviceResponse(null);
                                response.status = 1;
                            }
                        }
                        else
                        {
                            response.status = 1;
                        }

                this.SendResponse(response);
            }
            catch (Exception exception)
            {
                // The exception object itself is serialized as the reply body, and SendResponse
                // still sets HTTP 200.
                this.WriteLog("Error - " + exception.Message);
                this.SendResponse(exception);
            }
        }

    /// <summary>
    /// Writes the object as indented JSON with status 200 and a UTF-8 charset. Without an
    /// HttpContext nothing is written at all. Because every reply, exceptions included, carries
    /// 200, a caller tells success from failure only by the body.
    /// </summary>
    private void SendResponse(object oResponse)
        {
            if ((HttpContext.Current != null))
            {
                HttpContext.Current.Response.StatusCode = 200;
                HttpContext.Current.Response.Charset = "utf-8";
                HttpContext.Current.Response.ContentType = "application/json";
                HttpContext.Current.Response.Write(JsonConvert.SerializeObject(oResponse, Formatting.Indented));
            }
        }
    /// <summary>
    /// Logs the batch size and each entry's logDate and userPin, then hands the whole batch to
    /// dumpData01. The reply is status 0 when dumpData01 returns true and 1 when it returns false
    /// (null body or no matching device). An exception is sent back as the reply.
    /// </summary>
    public void AttendanceLog(AttendanceStampInfo json)
    {
        int count = json.attendanceLog.Count;
        this.WriteLog("Toal  attendanceLog Count- " + count);
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        foreach (AttendanceLog log in json.attendanceLog)
        {
            builder.AppendLine("logDate- " + log.logDate + " and userPin-" + log.userPin);
        }
        this.WriteLog(builder.ToString());
        DeviceResponse response = new DeviceResponse();
        try
        {
            int iStatus = 1;

            // true means the device was found and both its records and its attendance stamp were
            // stored.
            if (this.dumpData01(json, "attendanceLog"))
            {
                iStatus = 0;
            }
            response.status = iStatus;
            this.SendResponse(response);
        }
        catch (Exception exception)
        {
            this.SendResponse(exception);
        }
    }

    /// <summary>
    /// dumpData01 stores no records for operation logs. It only checks the device and advances the
    /// operation stamp, so status 0 confirms that stamp update.
    /// </summary>
    public void OperationLog(OperationStampInfo json)
    {
        this.WriteLog("OperationLog Calling Started - " + json.ToString());
        DeviceResponse response = new DeviceResponse();
        try
        {
                    int status = 1;

                    if (this.dumpData01(json, "operationLog"))
                    {
                        status = 0;
                    }
                    response.status = status;
                    this.SendResponse(response);
        }
        catch (Exception exception)
        {
            this.SendResponse(exception);
        }
    }
    /// <summary>
    /// Same flow as AttendanceLog under "userInfo": dumpData01 saves each user's photo and basic
    /// details and then the user stamp.
    /// </summary>
    public void UserInfo(UserInfoStampInfo json)
        {
            this.WriteLog("UserInfo Calling Started - " + json.ToString());
            DeviceResponse response = new DeviceResponse();
            try
            {
                        int status = 1;

                        if (this.dumpData01(json, "userInfo"))
                        {
                            status = 0;
                        }

                        response.status = status;
                        this.SendResponse(response);
            }
            catch (Exception exception)
            {
                this.SendResponse(exception);
            }
        }

    /// <summary>
    /// Sends fingerprint templates through dumpData01 under "userBio". They advance the same stamp
    /// as userInfo.
    /// </summary>
    public void UserBioInfo(UserBioStampInfo json)
        {
            this.WriteLog("UserBioStampInfo Calling Started - " + json.ToString());
            DeviceResponse response = new DeviceResponse();
            try
            {
                        int status = 1;

                        if (this.dumpData01(json, "userBio"))
                        {
                            status = 0;
                        }
                        response.status = status;
                        this.SendResponse(response);
            }
            catch (Exception exception)
            {
                this.SendResponse(exception);
            }
        }
    /// <summary>
    /// Reads the device's pending commands as a DataTable, records a ping, and turns each row into
    /// a DeviceCommandInfo01 of id, type and JSON payload string by matching text in Title or
    /// DeviceCommand. A null body gets a reply with no command list set.
    /// </summary>
    public void GetDeviceCommand(GetDeviceInfo json)
    {
        this.WriteLog("GetDeviceCommand Calling Started - " + json.ToString());
        SetDeviceCommandInfo response = new SetDeviceCommandInfo();
        try
        {
                    if (json != null)
                    {
                        // The serial number is trimmed here before the lookup and the ping update.
                        string serialNumber = json.serialNumber.Trim();
                        DeviceDAL rdal2 = new DeviceDAL(null, null);
                        DataTable deviceCommand = rdal2.GetDeviceCommandDataTable(serialNumber);

                    rdal2.UpdateDeviceLastPing(serialNumber, "Smart3");

                    List<DeviceCommandInfo01> list = new List<DeviceCommandInfo01>();
                        string obj = "";

                        // Branch order matters. Title checks run before DeviceCommand checks, so a
                        // row whose title contains "Get All LogRecords" or "Get All Users" becomes
                        // a reset command even if its command text would match a later branch. A
                        // row that matches nothing keeps its Title as the type.
                        foreach (DataRow row in deviceCommand.Rows)
                        {
                            string strTitle = row["Title"].ToString();
                            string strDeviceCommand = row["DeviceCommand"].ToString();
                            if (strTitle.Contains("Get All LogRecords"))
                            {
                                strTitle = "ResetAttendanceStamp";
                            }
                            else if (strTitle.Contains("Get All Users"))
                            {
                                strTitle = "ResetUserStamp";
                            }
                            else if (strDeviceCommand.Contains("DATA QUERY ATTLOG"))
                            {
                                // Strips the field labels so the values are left separated by tab
                                // characters, then splits on tab. "DATA QUERY ATTLOG
                                // PIN=7<tab>StartTime=A<tab>EndTime=B" becomes "7<tab>A<tab>B",
                                // three fields. Without a PIN part the text becomes "A<tab>B" once
                                // the bare prefix is removed. The PIN prefix must be removed
                                // first, or "PIN=" would be left behind.
                                strTitle = strDeviceCommand.Replace("DATA QUERY ATTLOG PIN=", "").Replace("StartTime=", "").Replace("EndTime=", "").Replace("DATA QUERY ATTLOG ", "");
                                string[] strArrayAttLogQuery = strTitle.Split('	');

                                string startTime = "";
                                string endTime = "";
                                // Three fields means pin, start, end. Any other count is read as
                                // start and end, and fewer than two fields throws
                                // IndexOutOfRangeException, which the outer catch sends back.
                                if (strArrayAttLogQuery.Length == 3)
                                {
                                    string iPin = strArrayAttLogQuery[0];
                                    startTime = strArrayAttLogQuery[1];
                                    endTime = strArrayAttLogQuery[2];
                                }
                                else
                                {
                                    startTime = strArrayAttLogQuery[0];
                                    endTime = strArrayAttLogQuery[1];
                                }

                                strTitle = "GetAttendanceLog";

                            // Both times are parsed with the server's culture, converted from
                            // local time to UTC, and expressed as milliseconds since the Unix
                            // epoch (year 0x7b2). A start time that converts to 90 seconds after
                            // the epoch gives fromDate 90000.
                            DateTime date = Convert.ToDateTime(startTime);
                            TimeSpan span = (TimeSpan)(date.ToUniversalTime() - new DateTime(0x7b2, 1, 1));
                            double newTime = span.TotalMilliseconds;

                            DateTime EndDate = Convert.ToDateTime(endTime);
                            TimeSpan EndSpan = (TimeSpan)(EndDate.ToUniversalTime() - new DateTime(0x7b2, 1, 1));
                            double newEndTime = EndSpan.TotalMilliseconds;

                            // The payload is built by concatenation, and double.ToString follows
                            // the server's current culture for the number text.
                            obj = "{\"fromDate\":" + newTime.ToString() + ",\"toDate\":" + newEndTime.ToString() + "}";
                            }
                            else if (strDeviceCommand.Contains("DATA UPDATE USERINFO"))
                            {
                                // Removing the labels leaves pin, name, privilege and card
                                // separated by tabs. A missing trailing field raises
                                // IndexOutOfRangeException inside the try. The empty catch keeps
                                // the fields already read and leaves the rest empty, so "DATA
                                // UPDATE USERINFO PIN=12<tab>Name=N" gives pin "12", name "N" and
                                // an empty card.
                                strTitle = strDeviceCommand.Replace("DATA UPDATE USERINFO PIN=", "").Replace("Name=", "").Replace("Pri=", "").Replace("Card=", "");

                                string[] strArrayUserInfo = strTitle.Split('	');

                                string userPin = "";
                                string name = "";
                                string strPri = "";
                                string str4 = "";
                                string[] strArrayUserInfoSplit = strTitle.Split('	');
                                try
                                {
                                    userPin = strArrayUserInfoSplit[0];
                                    name = strArrayUserInfoSplit[1];
                                    strPri = strArrayUserInfoSplit[2];
                                    str4 = strArrayUserInfoSplit[3];
                                }
                                catch (Exception)
                                {
                                }
                                strTitle = "SetUserInfo";
                                // userPin is inserted unquoted, as a JSON number, while name and
                                // cardNumber are quoted strings. Values are substituted as text.
                                obj = "{\"userPin\":<userPin>,\"name\":\"<name>\",\"cardNumber\":\"<cardNumber>\",\"password\":\"\"}".Replace("<userPin>", userPin).Replace("<name>", name).Replace("<cardNumber>", str4);
                            }
                            else if (strDeviceCommand.Contains("Data DELETE USERINFO"))
                            {
                                string strUserPin = strDeviceCommand.Replace("Data DELETE USERINFO PIN=", "");

                                strTitle = "DeleteUserInfo";
                                obj = "{\"userPin\":<userPin>}".Replace("<userPin>", strUserPin);
                            }
                            else if (strDeviceCommand.Contains("DATA UPDATE FINGERTMP"))
                            {
                                // The fields are pin, finger index and template, separated by tabs
                                // and filled with the same empty-catch pattern as the user branch.
                                // fingerIndex fills both fingerIndex and bioIndex, and userPin is
                                // quoted here, unlike in SetUserInfo.
                                strTitle = strDeviceCommand.Replace("DATA UPDATE FINGERTMP PIN=", "").Replace("FID=", "").Replace("TMP=", "");
                                string[] strArrayBioinfo = strTitle.Split('	');
                                string userPin = "";
                                string fingerIndex = "";
                                string template = "";
                                string[] strBioInfoSplit = strTitle.Split('	');
                                try
                                {
                                    userPin = strBioInfoSplit[0];
                                    fingerIndex = strBioInfoSplit[1];
                                    template = strBioInfoSplit[2];
                                }
                                catch (Exception)
                                {
                                }
                                strTitle = "SetUserBio";
                                obj = "{\"userPin\":\"<userPin>\",\"bioType\":\"finger\",\"bioVersion\":\"1.0\",\"fingerIndex\":<fingerIndex>,\"bioIndex\":<fingerIndex>,\"template\":\"<Template>\"}".Replace("<userPin>", userPin).Replace("<fingerIndex>", fingerIndex).Replace("<Template>", template);
                            }

                            // Each row yields exactly one entry, keyed by its DeviceCommandId as
                            // text.
                            list.Add(new DeviceCommandInfo01(row["DeviceCommandId"].ToString(), strTitle, obj));
                        }
                        foreach (DeviceCommandInfo01 info in list)
                        {
                            this.WriteLog("id - " + info.id + " and command - " + info.command + " and type - " + info.type);
                        }
                        response.DeviceCommandInfo = list;
                    }
                    this.SendResponse(response);
        }
        catch (Exception exception)
        {
            this.SendResponse(exception);
        }
    }

    /// <summary>
    /// Records a ping, then marks each reported command "Success" when isProcessed prints as "1"
    /// and "Failure" for any other value, passing the raw isProcessed along too. Status 0 follows
    /// once all are stored, and a null body gives 1. A failure partway leaves the earlier updates
    /// in place and sends the exception.
    /// </summary>
    public void UpdateDeviceCommand(UpdateDeviceCommandInfo json)
    {
        this.WriteLog("UpdateDeviceCommand Calling Started - " + json.ToString());
        DeviceResponse response = new DeviceResponse();
        try
        {
            int status = 1;

            if (json != null)
            {
                // The serial number is taken from the nested deviceInfo and trimmed before use.
                string strSerialNumber = json.deviceInfo.serialNumber.Trim();
                this.WriteLog(" strSerialNumber " + strSerialNumber);
                DeviceDAL rdal2 = new DeviceDAL(null, null);
                rdal2.UpdateDeviceLastPing(strSerialNumber, "Smart3");

                List<DeviceCommandInfo> deviceCommandInfo = json.DeviceCommandInfo;
                foreach (DeviceCommandInfo info in deviceCommandInfo)
                {
                    this.WriteLog(" id- " + info.id.ToString() + " isProcessed-" + info.isProcessed.ToString() + " strSerialNumber - " + strSerialNumber.ToString());
                    // The comparison is on text, so 0, 2 or any value other than 1 counts as
                    // Failure.
                    string str = info.isProcessed.ToString() == "1" ? "Success" : "Failure";
                    rdal2.UpdateDeviceCommandStatus(info.id.ToString(), str, strSerialNumber, info.isProcessed.ToString());
                }
                status = 0;
            }
            response.status = status;
            this.SendResponse(response);
        }
        catch (Exception exception)
        {
            this.SendResponse(exception);
        }
    }
    /// <summary>
    /// Draws a width-by-height JPEG. Pixels where |x − y| &lt; 2, the main diagonal and one pixel
    /// on either side, are blue, and all others are yellow. For example (5,4) and (5,6) are blue
    /// while (5,3) is yellow. A non-positive size makes the Bitmap constructor throw, and SetPixel
    /// runs once per pixel, so the work grows with width × height.
    /// </summary>
    public Stream GetImage(int width, int height)
    {
        Bitmap image = new Bitmap(width, height);
        for (int x = 0; x < image.Width; x++)
        {
            for (int y = 0; y < image.Height; y++)
            {
                image.SetPixel(x, y, Math.Abs((int)(x - y)) < 2 ? Color.Blue : Color.Yellow);
            }
        }
        MemoryStream stream = new MemoryStream();
        image.Save(stream, ImageFormat.Jpeg);
        // Rewinds the stream so WCF reads the JPEG from its first byte. Saving left the position
        // at the end, so without this the reply body would be empty.
        stream.Position = 0L;
        // The content type is set explicitly because the returned Stream is sent as raw bytes, not
        // serialized as JSON.
        WebOperationContext.Current.OutgoingResponse.ContentType = "image/jpeg";
        return stream;
    }
    /// <summary>
    /// Shared storage path for the four batch handlers, chosen by strProcessType: "attendanceLog",
    /// "operationLog", "userInfo" or "userBio". It returns false for a null body or when the device
    /// id found is not above 0, and true once the records and the stamp are stored. An exception
    /// inside the try is logged with its stack trace and rethrown to the caller's catch. The
    /// settings reads come before the try, so a failure there reaches the caller without an
    /// error-log entry.
    /// </summary>
    private bool dumpData01(StampInfo json, string strProcessType)
    {
        bool flag = false;
        bool flag2 = false;
        string str = "";
        SettingsDAL rdal = new SettingsDAL(null, null);

            // flag2 together with a non-blank str sends attendance lines to a text file under str
            // instead of the database (see below).
            flag2 = rdal.IsUsePushDataCollectorService();
            str = rdal.GetSettingsScaler("mastersettings", "AppPhysicalPath", "");
            WriteLog("AppPhysicalPath - " + str);

            string strSerialNumber = "";
            try
            {
                if (json != null)
                {
                    strSerialNumber = json.deviceInfo.serialNumber;
                    DeviceDAL rdal2 = new DeviceDAL(null, null);

                    rdal2.UpdateDeviceLastPing(strSerialNumber, "Smart3");
                    Biometric objBiometric = rdal2.GetDeviceDetailsbySerialNumber(strSerialNumber, "");
                    string strDirection = objBiometric.BiometricDirection;
                    int iDeviceId = objBiometric.BiometricId;
                    string strFormattedDate = "";

                    DeviceInfoDS deviceInfo = new DeviceInfoDS
                    {
                        serialNumber = strSerialNumber
                    };

                    // Only a positive device id goes on. Otherwise nothing is stored and false is
                    // returned.
                    if (iDeviceId > 0)
                    {
                        // The batch's stamp is trimmed and later stored as text after the records.
                        // An empty stamp skips the numeric check and is still written. Non-numeric
                        // text makes Convert.ToInt64 throw, which is logged and rethrown.
                        string stamp = json.deviceInfo.stamp.Trim();
                        if (!(stamp.Equals("") || (Convert.ToInt64(stamp) <= 0L)))
                        {
                            if (strProcessType.Equals("attendanceLog"))
                            {
                                deviceInfo.attendanceStamp = Convert.ToInt64(stamp);
                            }
                            else if (strProcessType.Equals("operationLog"))
                            {
                                deviceInfo.operationStamp = Convert.ToInt64(stamp);
                            }
                            else if (strProcessType.Equals("userInfo"))
                            {
                                deviceInfo.userStamp = Convert.ToInt64(stamp);
                            }
                            else if (strProcessType.Equals("userBio"))
                            {
                                deviceInfo.userStamp = Convert.ToInt64(stamp);
                            }
                        }
                        DateTimeUtils.getUTCCurrentTime();
                        if (strProcessType.Equals("attendanceLog"))
                        {
                            List<AttendanceLog> attendanceLogList = ((AttendanceStampInfo)json).attendanceLog;

                            if (attendanceLogList != null)
                            {

                                StringBuilder objSQLStringBuilder = new StringBuilder();


                                foreach (AttendanceLog log in attendanceLogList)
                                {
                                    string strPunch = "";

                                    // logDate is milliseconds since the Unix epoch and
                                    // timeZoneOffset is in milliseconds (see UnixTimeToDateTime).
                                    // The result is the device's local time, to the second.
                                    strFormattedDate = this.UnixTimeToDateTime(log.logDate, Convert.ToInt64(log.timeZoneOffset)).ToString("yyyy-MM-dd HH:mm:ss");

                                    // An optional base64 JPEG, with or without the data-URL
                                    // prefix, is saved as yyyyMMddHHmmss-userPin.jpg in the
                                    // application's EmployeeAttendancePhoto folder. An existing
                                    // file of that name is kept. A name that resolves outside the
                                    // folder, such as a userPin containing "..\", is skipped. Text
                                    // that is not valid base64 throws and aborts the whole batch.
                                    if (!string.IsNullOrWhiteSpace(log.photo))
                                    {
                                        string base64 = log.photo.Replace("data:image/jpeg;base64,", "");
                                        string strfilenameformat = Convert.ToDateTime(strFormattedDate).ToString("yyyyMMddHHmmss");
                                        string filename = strfilenameformat + '-' + log.userPin + ".jpg";

                                        if (!Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeAttendancePhoto"))
                                        {
                                            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeAttendancePhoto");
                                        };


                                        var FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeAttendancePhoto\\" + filename;

                                        if (IsInsideFolder(AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeAttendancePhoto", FilePath) && !System.IO.File.Exists(FilePath))
                                        {
                                            File.WriteAllBytes(FilePath, System.Convert.FromBase64String(base64));
                                        }
                                    }

                                    // Maps the device punch code to a direction: 0, 3, 4 and 9
                                    // give "in", 1, 2, 5 and 8 give "out", and any other code
                                    // leaves it empty.
                                    string strPunchStatus = log.punchStatus;
                                    if (strPunchStatus.Equals("0"))
                                    {
                                        strPunch = "in";
                                    }
                                    else if (strPunchStatus.Equals("1"))
                                    {
                                        strPunch = "out";
                                    }
                                    else if (strPunchStatus.Equals("2"))
                                    {
                                        strPunch = "out";
                                    }
                                    else if (strPunchStatus.Equals("3"))
                                    {
                                        strPunch = "in";
                                    }
                                    else if (strPunchStatus.Equals("4"))
                                    {
                                        strPunch = "in";
                                    }
                                    else if (strPunchStatus.Equals("5"))
                                    {
                                        strPunch = "out";
                                    }
                                    else if (strPunchStatus.Equals("8"))
                                    {
                                        strPunch = "out";
                                    }
                                    else if (strPunchStatus.Equals("9"))
                                    {
                                        strPunch = "in";
                                    }

                                    // The device's configured direction can override the punch.
                                    // "In Device" and "Out Device" force in or out, the system
                                    // setting keeps the punch, the alternate setting blanks it,
                                    // and an unrecognised setting keeps the punch. An empty result
                                    // then becomes a single space, so that column of the line
                                    // below is not empty.
                                    string strAlternateDirection = strPunch;
                                    if (strDirection == "In Device")
                                    {
                                        strAlternateDirection = "in";
                                    }
                                    else if (strDirection == "Out Device")
                                    {
                                        strAlternateDirection = "out";
                                    }
                                    else if (strDirection == "System Direction(In\\Out Device)")
                                    {
                                        strAlternateDirection = strPunch;
                                    }
                                    else if (strDirection.Equals("Alternate In\\Out Device"))
                                    {
                                        strAlternateDirection = "";
                                    }
                                    if (strAlternateDirection == "")
                                    {
                                        strAlternateDirection = " ";
                                    }

                                    // Builds one comma-separated line per log with these fields:
                                    // device id, server receipt time to the minute, user pin, log
                                    // time, punch direction, resolved direction, work code, task
                                    // code, verify type, latitude, longitude. Values are joined
                                    // without quoting. Punch code 1 on an "In Device" gives
                                    // "...,out,in,...".
                                    objSQLStringBuilder.AppendLine(iDeviceId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + log.userPin + "," + strFormattedDate + "," + strPunch + "," + strAlternateDirection + "," + log.workCode + "," + log.taskCode + "," + log.verifyType + "," + log.lat + "," + log.lon);
                                }
                                WriteLog("objSQLStringBuilder - " + objSQLStringBuilder);

                                WriteLog("IsUsePushDataCollectorService - " + flag2);

                                // With the push setting on and a path configured, the lines go to
                                // a text file. Otherwise they are passed as one block to
                                // AddPushDeviceLogs with the current time, the device id and the
                                // stamp.
                                if (!string.IsNullOrWhiteSpace(str) && flag2 != false)
                                {
                                    WriteLog("entered to push file - ");
                                    // The file name is deviceId_stamp_lastLogTime_receiptTime.txt.
                                    // lastLogTime comes from the last log in the loop, and the
                                    // receipt time carries seven fractional-second digits. The
                                    // folder is str + "DeviceLogs" joined directly, so str must
                                    // end in a path separator for the folder to sit inside it.
                                    string strFileName = iDeviceId + "_" + stamp + "_"  + Convert.ToDateTime(strFormattedDate).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".txt";
                                    WriteLog("FileName - " + strFileName);
                                    if (!Directory.Exists(str + "DeviceLogs"))
                                    {
                                        Directory.CreateDirectory(str + "DeviceLogs");
                                    }
                                    string FullDirectoryPath = str + "DeviceLogs\\" + strFileName;
                                    WriteLog("FullDirectoryPath - " + FullDirectoryPath);
                                    System.IO.File.WriteAllText(FullDirectoryPath, objSQLStringBuilder.ToString());
                                }
                                else
                                {
                                    rdal2.AddPushDeviceLogs(objSQLStringBuilder, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), iDeviceId.ToString(), stamp);

                                }
                            }
                        }
                        else if (strProcessType.Equals("userInfo"))
                        {
                            // Each user's photo, if present, is saved as serial_userPin.jpg in
                            // DeviceEnrollphoto with the same folder and existing-file checks as
                            // attendance photos. The log line masks the password but includes the
                            // photo text. Basic details are stored per user with fixed Privilege
                            // "0", BioVersion "9", BioId "0" and an empty Bio, tied to this device
                            // id.
                            List<UserInfo> uInfoList = ((UserInfoStampInfo)json).userInfo;

                            foreach (UserInfo user in uInfoList)
                            {
                                if (!string.IsNullOrWhiteSpace(user.photo))
                                {
                                    string base64 = user.photo.Replace("data:image/jpeg;base64,", "");
                                    string filename = strSerialNumber + '_' + user.userPin + ".jpg";

                                    if (!Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto"))
                                    {
                                        Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto");
                                    };
                                    var FilePath = AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto\\" + filename;

                                    if (IsInsideFolder(AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto", FilePath) && !System.IO.File.Exists(FilePath))
                                    {
                                        File.WriteAllBytes(FilePath, System.Convert.FromBase64String(base64));
                                    }
                                }
                                WriteLog("UserInfo - " + user.userPin + "," + user.name + ",****," + user.photo);

                                Hashtable htableEmpbio = new Hashtable();

                                htableEmpbio.Add("EmployeeCodeInDevice", user.userPin);
                                htableEmpbio.Add("EmployeeName", user.name);
                                htableEmpbio.Add("Privilege", "0");
                                htableEmpbio.Add("BioVersion", "9");
                                htableEmpbio.Add("BioId", "0");
                                htableEmpbio.Add("Bio", "");
                                htableEmpbio.Add("BioPassword", user.password);
                                htableEmpbio.Add("CardNumber", user.cardNumber);
                                htableEmpbio.Add("DeviceId", iDeviceId);
                                rdal2.AddPushEmployeeBioBasicInformation(htableEmpbio);
                            }

                        }
                        else if (strProcessType.Equals("userBio"))
                        {
                            // Stores one fingerprint row per entry, carrying the pin, bio version,
                            // finger index and template for this device.
                            List<UserBio> UserBioList = ((UserBioStampInfo)json).userBio;

                            foreach (UserBio userBio in UserBioList)
                            {
                                Hashtable htableEmpbio = new Hashtable();

                                htableEmpbio.Add("EmployeeCodeInDevice", userBio.userPin);
                                htableEmpbio.Add("BioVersion", userBio.bioVersion);
                                htableEmpbio.Add("FID", userBio.fingerIndex);
                                htableEmpbio.Add("FingerPrint", userBio.template);
                                htableEmpbio.Add("DeviceId", iDeviceId);
                                rdal2.AddPushEmployeeBioFingerPrintInformation(htableEmpbio);
                            }
                        }
                        // The stamp advances only after every record above was stored, so an
                        // exception earlier leaves it unchanged. Attendance and operation logs
                        // each update their own stamp, while userInfo and userBio share one.
                        flag = true;
                        if (strProcessType.Equals("attendanceLog"))
                        {
                            rdal2.UpdatePushDeviceTransactionStamp(strSerialNumber, stamp);
                        }
                        else if (strProcessType.Equals("operationLog"))
                        {
                        rdal2.UpdatePushDeviceOPerationStampAndroidDevice(strSerialNumber, stamp);
                        }
                        else if ((strProcessType.Equals("userInfo") || strProcessType.Equals("userBio")))
                        {
                            rdal2.UpdatePushDeviceOPStamp(strSerialNumber, stamp);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // Logged with its stack trace, then rethrown so the calling handler sends the
                // exception back as its reply.
                WriteErrorLog("Some Error occured - " + e.Message + Environment.NewLine + e.StackTrace);
                throw e;
            }
        return flag;
    }
    /// <summary>
    /// Checks that a path, once normalised, lies under the folder. Exactly one trailing separator
    /// is forced onto the root, so a folder "Photos" does not accept "Photos2\a.jpg". The
    /// comparison ignores case. "Photos\x.jpg" passes, while "Photos\..\x.jpg" normalises to
    /// outside the folder and fails.
    /// </summary>
    private static bool IsInsideFolder(string folder, string filePath)
    {
        string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Converts milliseconds since the Unix epoch, plus an offset in milliseconds, to a DateTime of
    /// unspecified kind. Integer division cuts the offset to whole minutes: 19800000 ms gives 330
    /// minutes and 59999 ms gives 0. unixTime "90000" with offset 3600000 gives the epoch plus 1
    /// hour 1 minute 30 seconds, and a negative offset moves the time back.
    /// </summary>
    private DateTime UnixTimeToDateTime(string unixTime, long timezoneoffset)
    {
        timezoneoffset = timezoneoffset / 60000L;
        DateTime time = new DateTime(0x7b2, 1, 1, 0, 0, 0).AddMilliseconds(System.Convert.ToDouble(unixTime));
        time = time.AddMinutes((double)timezoneoffset);
        return time;
    }
    /// <summary>
    /// Prefixes each message with the server's local time in braces and logs it at Info level.
    /// </summary>
    private void WriteLog(string strMessage)
    {
        log.Info("{" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "}" + strMessage);
    }
    /// <summary>
    /// Also logs at Info level. Only the "{Error-" prefix sets these lines apart from WriteLog
    /// output.
    /// </summary>
    private void WriteErrorLog(string strMessage)
    {
        log.Info("{Error-" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "}" + strMessage);
    }
}
