using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using log4net;

public class HdataCollector : Page, IHttpHandler
{
    private const string REQ_CODE_RECV_CMD = "receive_cmd";
    private const string REQ_CODE_SEND_CMD_RESULT = "send_cmd_result";
    private const string REQ_CODE_REALTIME_GLOG = "realtime_glog";
    private const string REQ_CODE_REALTIME_ENROLL = "realtime_enroll_data";
    private const string REQ_CODE_REALTIME_SLOG = "realtime_slog";
    private const string GET_LOGIMAGE_DATA = "GET_LOGIMAGE_DATA";
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");
    private bool IsHitDatabaseRealTime = true;

    public override void ProcessRequest(HttpContext ctx) {
        ProcessDeviceRequest(ctx);
    }

    public void ProcessDeviceRequest(HttpContext ctx) {
        HttpResponse response = ctx.Response;
        HttpApplicationState Application = ctx.Application;

        string devId, transId = "", sRequestCode;
        byte[] request, bytRequest;
        byte[] abytCmdParam = new byte[0];
        sRequestCode = ctx.Request.Headers["request_code"];
        devId = ctx.Request.Headers["dev_id"];

        bool finalCheck = CommonFunction.IsContainsSpecialCharacter(devId);
        if (finalCheck)
        {
            response.Output.Write("Request Contains special Character, Cannot be processed");
            response.StatusCode = 400;
            response.Flush();
            return;
        }

        WriteLogFile("sRequestCode - " + sRequestCode + " and sDevId - " + devId, ctx);
        if (!CommonFunction.IsValidEngDigitString(sRequestCode, 32))
        {
            ctx.Response.Close();
            return;
        }
        try
        {
            if (ctx.Request.Headers["trans_id"] != null)
            {
                transId = ctx.Request.Headers["trans_id"];
                WriteLogFile("sTransId - " + transId + " and sDevId - " + devId, ctx);
            }
            if (ctx.Request.Headers["cmd_id"] != null)
            {
                transId = ctx.Request.Headers["cmd_id"];
                WriteLogFile("cmd_id - " + transId + " and sDevId - " + devId, ctx);
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured in  sTransId- " + ex.Message, ctx);
            transId = "";
        }
        try
        {

            DeviceDAL objDeviceDAL = new DeviceDAL();
            Biometric objdevicedetails = objDeviceDAL.GetDeviceDetailsForHandler(devId);
            if ((objdevicedetails != null) && (objdevicedetails.BiometricId > 0))
            {
                String url = ctx.Request.Url.ToString();
                objDeviceDAL.UpdateDeviceLastPingWithServerURL(devId, "Smart2", url);
                if (!CommonFunction.IsValidEngDigitString(devId, 18))
                {
                    ctx.Response.Close();
                    return;
                }
                SettingsDAL objSettingsDAL = new SettingsDAL();
                int nLenContent = GetRequestStreamBytes(out request, ctx);
                if (nLenContent < 0)
                {
                    WriteLogFile("lenContent is less than 0  ", ctx);
                    ctx.Response.Close();
                    return;
                }
                int nBlkNo = System.Convert.ToInt32(ctx.Request.Headers["blk_no"]);
                int nBlkLen = System.Convert.ToInt32(ctx.Request.Headers["blk_len"]);

                if (nBlkNo > 0)
                {
                    int nErr = AddBlockData(devId, nBlkNo, request, ctx);
                    if (nErr != 0)
                    {
                        WriteLogFile("Error in  AddBlockData ERROR_ADD_BLOCK_DATA  ErrorCode- " + nErr, ctx);
                        SendResponseToClient("ERROR_ADD_BLOCK_DATA", transId, "", abytCmdParam, ctx);
                        return;
                    }
                    SendResponseToClient("OK", transId, "", abytCmdParam, ctx);
                    return;
                }
                else if (nBlkNo < 0)
                {
                    WriteLogFile("Error in  nBlkNo < 0 ERROR_INVLAID_BLOCK_NO  ", ctx);
                    SendResponseToClient("ERROR_INVLAID_BLOCK_NO", transId, "", abytCmdParam, ctx);
                    return;
                }

                GetBlockDataAndRemove(devId, out bytRequest);

                CommonFunction.ConcateByteArray(ref bytRequest, request);
                if (sRequestCode == REQ_CODE_RECV_CMD)
                {
                    RemoveOldBlockStream(ctx);
                    OnReceiveCmd(devId, transId, bytRequest, ctx);
                }
                else if (sRequestCode == REQ_CODE_SEND_CMD_RESULT)
                {
                    if (Convert.ToBoolean(objdevicedetails.IsBListed))
                    {
                        ctx.Response.Close();
                        return;
                    }
                    OnSendCmdResult(devId, transId, bytRequest, ctx);

                }
                else if (sRequestCode == REQ_CODE_REALTIME_GLOG)
                {
                    if (Convert.ToBoolean(objdevicedetails.IsBListed))
                    {
                        ctx.Response.Close();
                        return;
                    }
                    OnRealtimeGLog(devId, bytRequest, ctx, objdevicedetails);

                }
                else if (sRequestCode == REQ_CODE_REALTIME_ENROLL)
                {
                    if (Convert.ToBoolean(objdevicedetails.IsBListed))
                    {
                        ctx.Response.Close();
                        return;
                    }
                    OnRealtimeEnrollData(devId, bytRequest, ctx);
                }
                else if (sRequestCode == REQ_CODE_REALTIME_SLOG)
                {

                    OnRealtimeSLog(devId, bytRequest, ctx);
                }

                else if (sRequestCode == GET_LOGIMAGE_DATA)
                {

                    OnGLogImage(devId, bytRequest, ctx);

                }
                else {
                    SendResponseToClient("ERROR_INVLAID_REQUEST_CODE", transId, "", abytCmdParam,ctx);
                    return;
                }
            }
            else
            {
                SendResponseToClient("ERROR_NO_CMD", "", "", null,ctx);
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured in  Hdatacollector- " + ex.Message, ctx);
        }
    }



    private void WriteLogFile(string strMessage, HttpContext ctx)
    {
        string devId = ctx.Request.Headers["dev_id"];
        SettingsDAL settingsDAL = new SettingsDAL();
        string devList = settingsDAL.GetPushLogsDevices();//use settings 
        if (!string.IsNullOrWhiteSpace(devList) && devList.Contains(devId)) //To make it configurable with specific devices
        {
            log.Info("{" + System.DateTime.Now + "} for DeviceSerialNumber " + devId + "---->" + strMessage);
        }
    }

    protected void OnRealtimeGLog(string asDevId, byte[] abytRequest, HttpContext ctx, eTimeMate_Library.ClassObj.Biometric objDevice)
    {
        try
        {
            string sRequest = "";
            byte[] bytRequest = abytRequest;
            byte[] abytParam = new byte[0];
            string totalInfo = "";
            string DirectionByDevice = "";

            GetStringAnd1stBinaryFromBSCommBuffer(bytRequest, out sRequest, out abytParam);
            if (sRequest.Length == 0)
            {
                WriteLogFile("Zero request length - ", ctx);
                ctx.Response.Close();
                return;
            }

            string sFKBinDataLib, sUserId, sVerifyMode, sIOMode, sIOTime, workCode = "0";
            var jobjRequest = JObject.Parse(sRequest);
            sFKBinDataLib = jobjRequest["fk_bin_data_lib"].ToString();
            if (sFKBinDataLib.Length == 0)
            {
                var response1 = ctx.Response;
                response1.AddHeader("response_code", "ERROR_INVALID_LIB_NAME");
                response1.ContentType = "application/octet-stream";
                response1.AddHeader("Content-Length", Convert.ToString(0));
                response1.Close();
            }
            sUserId = jobjRequest["user_id"].ToString();
            sVerifyMode = jobjRequest["verify_mode"].ToString();
            sIOTime = jobjRequest["io_time"].ToString();
            sIOMode = jobjRequest["io_mode"].ToString();
            if (jobjRequest["work_code"] != null && !String.IsNullOrWhiteSpace(jobjRequest["work_code"].ToString()))
            {
                workCode = jobjRequest["work_code"].ToString();
            }
            string sGpsLocation = jobjRequest["gps_location"] == null ? "" : jobjRequest["gps_location"].ToString();
            if (CommonFunction.IsValidNumeric(sVerifyMode))
            {
                string sResult = FKDataHS101.GLog.GetVerifyModeString(Convert.ToInt64(sVerifyMode));
            }

            string Latitude = "";
            string Longitude = "";
            if (!string.IsNullOrWhiteSpace(sGpsLocation))
            {
                string[] GpsLocations = sGpsLocation.Split(',');
                double GpsLatitude = CommonFunction.ConvertDegreeAngleToDouble(GpsLocations[1]);
                Latitude = GpsLatitude.ToString();
                double GpsLongitude = CommonFunction.ConvertDegreeAngleToDouble(GpsLocations[2]);
                Longitude = GpsLongitude.ToString();
            }

            WriteLogFile("sFKBinDataLib - " + sFKBinDataLib + " and sUserId-" + sUserId + " and sVerifyMode-" + sVerifyMode + " and sIOMode=" + sIOMode + " and sIOTime=" + sIOTime + " and workcode=" + workCode, ctx);
            if (sVerifyMode == "1" || sVerifyMode == "268435456")
            {
                sVerifyMode = "1001";
            }
            else if (sVerifyMode == "2" || sVerifyMode == "536870912")
            {
                sVerifyMode = "1002";
            }
            else if (sVerifyMode == "3" || sVerifyMode == "805306368")
            {
                sVerifyMode = "1003";
            }

            SettingsDAL objSettingsDAL = new SettingsDAL();
            bool isSaveAntiPassLog = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSaveAntiPassLog", "");

            bool isValidLogImage = true;

            if (!isSaveAntiPassLog)
            {
                if (sIOMode.Equals("285212672") || sIOMode.Equals("553648128")) // anti pass back modes
                {
                    isValidLogImage = false;
                }
            }
            WriteLogFile("jobjRequest - " + jobjRequest.ToString(), ctx);
            if (jobjRequest["log_image"] != null && !String.IsNullOrWhiteSpace(jobjRequest["log_image"].ToString()))
            {

                if (isValidLogImage)
                {
                    try
                    {
                        string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeAttendancePhoto\\";
                        string directoryPath1 = AppDomain.CurrentDomain.BaseDirectory + "\\BlackListedEmployeeAttendancePhoto\\";
                        string pathString = "";

                        if (!string.IsNullOrWhiteSpace(sUserId))
                        {
                            pathString = CombineInFolder(directoryPath, sIOTime + "-" + sUserId + ".jpg");


                            if (!Directory.Exists(directoryPath))
                            {
                                Directory.CreateDirectory(directoryPath);
                            }

                            if (File.Exists(pathString))
                            {
                                File.Delete(pathString);
                            }

                        }
                        else
                        {
                            pathString = CombineInFolder(directoryPath1, sIOTime + "-" + asDevId + ".jpg");

                            if (!Directory.Exists(directoryPath1))
                            {
                                Directory.CreateDirectory(directoryPath1);
                            }

                            if (File.Exists(pathString))
                            {
                                File.Delete(pathString);
                            }
                        }

                        FileStream fs = new FileStream(pathString, FileMode.Create, FileAccess.Write);

                        fs.Write(abytParam, 0, abytParam.Length);

                        fs.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }



            if (!string.IsNullOrWhiteSpace(sUserId))
            {
                if (isValidLogImage && objDevice.BiometricId > 0)
                {
                    int TempDeviceId = objDevice.BiometricId;

                    string BiometricID = TempDeviceId.ToString();

                    StringBuilder attendance = new StringBuilder();
                    string formattedLogTime = eTimeMate_Library.CommonFunction.ConvertFKTimeToNormalTimeString(sIOTime);
                    string inoutDirection = CommonFunction.GetInOutDirection(sIOMode);

                    DirectionByDevice = inoutDirection;


                    //Direction/In Out

                    //In Device/0, Out Device/0, System Direction(In\Out Device)/0, Alternate In\Out Device/0
                    //In Device/1, Out Device/1, System Direction(In\Out Device)/1, Alternate In/Out Device/1   

                    if (objDevice.BiometricDirection == "In Device") //In Device
                    {
                        //No need to check the Log type, According to Device Register please insert the command
                        DirectionByDevice = "in";

                    }
                    else if (objDevice.BiometricDirection == "Out Device") //Out Device
                    {
                        DirectionByDevice = "out";

                    }
                    else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)") //System Direction(In\Out Device)
                    {
                        DirectionByDevice = inoutDirection;


                    }
                    else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device")) //Alternate In\Out Device
                    {
                        DirectionByDevice = " ";
                    }

                    if (DirectionByDevice == "")
                    {
                        DirectionByDevice = " ";
                    }



                    attendance.AppendLine(
                        BiometricID + "," +
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," +
                        sUserId + "," +
                        formattedLogTime + "," +
                        inoutDirection + "," +
                        DirectionByDevice + "," +
                        workCode + ",0," +
                        sVerifyMode + "," +
                        Latitude + "," +
                        Longitude + "," +
                        sIOMode + ",0,0");

                    string deviceOPId = "9999";

                    string currentFileName = BiometricID + "_" + deviceOPId + "_" + Convert.ToDateTime(formattedLogTime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

                    if (!Directory.Exists("" + AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
                    {
                        Directory.CreateDirectory("" + AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");

                    }

                    File.WriteAllText("" + AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs\\" + currentFileName, attendance.ToString());
                }
            }

            var response = ctx.Response;
            response.AddHeader("response_code", "OK");
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Length", Convert.ToString(0));
            response.Flush();
        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured - " + ex.Message, ctx);
            ctx.Response.Close();
            return;
        }
    }

    protected void OnGLogImage(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        string sRequest = "";
        byte[] bytRequest = abytRequest;
        byte[] abytParam = new byte[0];

        try
        {
            GetStringAnd1stBinaryFromBSCommBuffer(bytRequest, out sRequest, out abytParam);
            if (sRequest.Length == 0)
            {
                WriteLogFile("Zero request length - ", ctx);
                ctx.Response.Close();
                return;
            }


            string sUserId, sLogTime;
            var jobjRequest = JObject.Parse(sRequest);
            sUserId = jobjRequest["user_id"].ToString();
            sLogTime = jobjRequest["log_time"].ToString();
            if (sLogTime.Length == 0)
            {
                var response1 = ctx.Response;
                response1.AddHeader("response_code", "ERROR_INVALID_LIB_NAME");
                response1.ContentType = "application/octet-stream";
                response1.AddHeader("Content-Length", Convert.ToString(0));
                response1.Close();
            }
            if (jobjRequest["log_image"] != null && !String.IsNullOrWhiteSpace(jobjRequest["log_image"].ToString()))
            {
                try
                {
                    string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "\\EmployeeAttendancePhoto\\";
                    string directoryPath1 = AppDomain.CurrentDomain.BaseDirectory + "\\BlackListedEmployeeAttendancePhoto\\";
                    string pathString = "";

                    if (!string.IsNullOrWhiteSpace(sUserId))
                    {
                        pathString = CombineInFolder(directoryPath, sLogTime + "-" + sUserId + ".jpg");


                        if (!Directory.Exists(directoryPath))
                        {
                            Directory.CreateDirectory(directoryPath);
                        }

                        if (File.Exists(pathString))
                        {
                            File.Delete(pathString);
                        }

                    }
                    else
                    {
                        pathString = CombineInFolder(directoryPath1, sLogTime + "-" + sUserId + ".jpg");

                        if (!Directory.Exists(directoryPath1))
                        {
                            Directory.CreateDirectory(directoryPath1);
                        }

                        if (File.Exists(pathString))
                        {
                            File.Delete(pathString);
                        }
                    }

                    FileStream fs = new FileStream(pathString, FileMode.Create, FileAccess.Write);

                    fs.Write(abytParam, 0, abytParam.Length);

                    fs.Close();
                }
                catch (Exception)
                {
                }
            }
            var response = ctx.Response;
            response.AddHeader("response_code", "OK");
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Length", Convert.ToString(0));
            response.Flush();
        }
        catch (Exception)
        {
            ctx.Response.Close();
            return;
        }

    }

    protected void OnRealtimeSLog(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        string sRequest = "";
        byte[] bytRequest = abytRequest;
        byte[] abytParam = new byte[0];

        try
        {
            GetStringAnd1stBinaryFromBSCommBuffer(bytRequest, out sRequest, out abytParam);
            if (sRequest.Length == 0)
            {
                ctx.Response.Close();
                return;
            }

            string sUserId, sToUserID, sKind, sIoTime, sFKBinDataLib;
            var jobjRequest = JObject.Parse(sRequest);
            sFKBinDataLib = jobjRequest["fk_bin_data_lib"].ToString();
            if (sFKBinDataLib.Length == 0)
            {
                var response1 = ctx.Response;
                response1.AddHeader("response_code", "ERROR_INVALID_LIB_NAME");
                response1.ContentType = "application/octet-stream";
                response1.AddHeader("Content-Length", Convert.ToString(0));
                response1.Close();
            }

            sUserId = jobjRequest["user_id"].ToString();
            sToUserID = jobjRequest["to_user_id"].ToString();
            sKind = jobjRequest["Kind"].ToString();
            sIoTime = jobjRequest["time"].ToString();

            sKind = CommonFunction.GetSLOGDescription(sKind);
            string sSlogTime = eTimeMate_Library.CommonFunction.ConvertFKTimeToNormalTimeString(sIoTime);
            WriteLogFile("user_id = " + sUserId + "to_user_id = " + sToUserID + " skind = " + sKind + " time = " + sSlogTime, ctx);

            DeviceDAL objDeviceDAL = new DeviceDAL();
            objDeviceDAL.AddDeviceOperationLogs(35, sSlogTime, asDevId, sKind, sUserId, sToUserID);
            var sRespCode = "OK";
            var sCmdId = "";
            var sCmdCode = "";
            var abytCmdParam = new byte[0];
            SendResponseToClient(sRespCode, sCmdId, sCmdCode, abytCmdParam, ctx);


        }
        catch (Exception ex)
        {
            WriteLogFile(ex.Message, ctx);
            ctx.Response.Close();
        }
    }

    protected void OnRealtimeEnrollData(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        try
        {
            AddEmployeeBioData(asDevId, abytRequest, ctx);
            var response = ctx.Response;
            response.AddHeader("response_code", "OK");
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Length", Convert.ToString(0));
            response.Flush();
        }
        catch (Exception)
        {
            ctx.Response.Close();
            return;
        }
    }


    private void AddEmployeeBioData(string asDevId, byte[] abytRequest, HttpContext ctx)
    {
        string sRequest;
        byte[] bytRequest = abytRequest;
        sRequest = GetStringFromBSCommBuffer(bytRequest);
        WriteLogFile("Enroll data request length - " + sRequest.Length, ctx);
        if (sRequest.Length == 0)
        {
            ctx.Response.Close();
            return;
        }
        var jobjRequest = JObject.Parse(sRequest);
        string sUserId = jobjRequest["user_id"].ToString().Trim();

        string sValidDateStart = jobjRequest["Valide_Date_start"] == null ? "" : jobjRequest["Valide_Date_start"].ToString().Trim();
        string sValidDateEnd = jobjRequest["Valide_Date_end"] == null ? "" : jobjRequest["Valide_Date_end"].ToString().Trim();
        if (string.IsNullOrEmpty(sValidDateStart) || sValidDateStart == "19000000")
        {
            sValidDateStart = "20100101";
            sValidDateEnd = "20300101";

        }
        var dtTemplates = SeprateBioInfo(abytRequest, asDevId, sUserId, ctx);
        string sPassword = "";
        string sCardNo = "";

        // 1st Check whether there are password or cardnumber exists in the biometric data

        if (dtTemplates.Rows.Count > 0)
        {
            var objPassword = dtTemplates.Select("FID='10'").FirstOrDefault();
            var objCard = dtTemplates.Select("FID='11'").FirstOrDefault();
            if (objPassword != null)
            {
                sPassword = objPassword["ParsedValue"].ToString();
            }

            if (objCard != null)
            {
                sCardNo = objCard["ParsedValue"].ToString();
            }

        }

        string sFacenRollData = ((dynamic)jobjRequest).user_name.ToString().Trim();

        string sPrivilege = ((dynamic)jobjRequest).user_privilege.ToString().Trim();
        if (sPrivilege == "USER")
        {
            sPrivilege = "0";
        }
        else
        {
            sPrivilege = "1";
        }
        DeviceDAL objDeviceDAL = new DeviceDAL();

        bool hasUserId = objDeviceDAL.IsUserExists(sUserId);
        string sRealTime = "0";
        if (hasUserId)
        {
            sRealTime = "0";

        }
        else
        {
            sRealTime = "1";
        }
        Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId);

        if (dtTemplates.Rows.Count == 0)
        {
            return;
        }

        string CreatedFileName = "9999";


        string employeeInformation = "USER PIN=$$UserPin$$\tName=$$UserName$$\tPasswd=$$Passwd$$\tCard=$$Card$$\tGrp=$$Grp$$\tTZ=$$TZ$$\tPri=$$Pri$$\tValidFromDate=$$ValidFromDate$$\tValidToDate=$$ValidToDate$$\tRealTime=$$RealTime$$";

        string data1 = "";
        int totalnumberoffingerprints = 0;
        bool isFaceData = false;
        foreach (System.Data.DataRow dr in dtTemplates.Rows)
        {
            string fingerInformation = "FP PIN=$$FPPIN$$\tFID=$$FID$$\tSize=1280\tValid=1\tTMP=$$TMP$$\tRealTime=$$RealTime$$";
            short FID = Convert.ToInt16(dr["FID"]);
            if (FID >= 0 && FID <= 9)
            {
                totalnumberoffingerprints = totalnumberoffingerprints + 1; //To determine whether the fingers is present or not
            }

            if (FID == 12)
            {
                isFaceData = true;
            }

            if (FID != 10 && FID != 11)
            {
                string templates = dr["Templates"].ToString();

                fingerInformation = fingerInformation.Replace("$$FPPIN$$", sUserId).Replace("$$FID$$", FID.ToString()).Replace("$$TMP$$", templates).Replace("$$RealTime$$", sRealTime);
                data1 = data1 + fingerInformation + Environment.NewLine;

            }

        }

        employeeInformation = employeeInformation.Replace("$$UserPin$$", sUserId)
               .Replace("$$UserName$$", sFacenRollData)
               .Replace("$$Passwd$$", sPassword)
                .Replace("$$Card$$", sCardNo)
                .Replace("$$Grp$$", "1")
                .Replace("$$TZ$$", "0001000100000000")
                .Replace("$$Pri$$", sPrivilege)
                .Replace("$$ValidFromDate$$", sValidDateStart)
                .Replace("$$ValidToDate$$", sValidDateEnd)
                .Replace("$$RealTime$$", sRealTime);

        data1 = data1 + employeeInformation + Environment.NewLine;

        //Realtime or not = if Realtime=1 means used in realtime, so the berfore operation will also generate if this flag set for 1
        //Realtime = 0 means not used at this time, only before operation will take care about this 
        string Created_FileName = CreatedFileName + "_" + objDevice.BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
        File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + Created_FileName, data1.Trim());
        objDeviceDAL.AddUsersInLiveUsersInDevice(sUserId, sFacenRollData, sPassword, sCardNo, sPrivilege, totalnumberoffingerprints.ToString(), objDevice.BiometricId.ToString(), asDevId, isFaceData.ToString());


    }
    /// <summary>
    /// Separates the enrolled templates, password, card and photo of a user sent by the device
    /// </summary>
    /// <param name="bytCmdResult"></param>
    /// <param name="asDevId"></param>
    /// <param name="mUserId"></param>
    /// <param name="ctx"></param>
    /// <returns></returns>
    private DataTable SeprateBioInfo(byte[] bytCmdResult, string asDevId, string mUserId, HttpContext ctx)
    {
        DataTable dt = new DataTable();

        dt.Columns.Add("FID", typeof(string));
        dt.Columns.Add("Templates", typeof(string));
        dt.Columns.Add("ParsedValue", typeof(string));
        int FingerPrintStart = 0;
        int FingerPrintEnd = 9;
        int PasswordBackupNumber = 10;
        int CardNumberBackupNumber = 11;
        int FaceBackupNumber = 12;
        int VisibleBioStart = 13;
        int VisibleBioEnd = 14;
        int UserPhotoBackupNumber = 15;

        string sSLBuf = "";
        string sPwdBuf = "";
        byte[] abytCurFpTemp;
        byte[] abytCurSLTemp;
        byte[] abytCurPwdTemp;
        byte[] abytCurFaceTemp;
        string sCmdResult;
        byte[] abytCmdParam = new byte[0];
        GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out sCmdResult, out abytCmdParam);
        var jobjResult = JObject.Parse(sCmdResult);
        int findindex = 0;
        int maxBacknumber = 16;
        int[] bakcupnumbers = new int[maxBacknumber];
        try
        {
            if (jobjResult["user_photo"] != null)
            {
                string StubPhoto = jobjResult["user_photo"].ToString();
                if (StubPhoto.Length != 0)
                {
                    findindex = GetBinIndex(StubPhoto) - 1;
                    bakcupnumbers[findindex] = UserPhotoBackupNumber;
                }

            }
        }
        catch (Exception)
        {

        }
        string enrollDatasInfo = jobjResult["enroll_data_array"].ToString();

        if (enrollDatasInfo.Equals("null") || enrollDatasInfo == "null" || enrollDatasInfo.Length == 0)
        {
            return dt;
        }
        var jArray = JArray.Parse(jobjResult["enroll_data_array"].ToString());

        foreach (var each in jArray.Children<JObject>())
        {
            int nbacknumber = Convert.ToInt32(each["backup_number"].ToString());
            string stribinnumber = each["enroll_data"].ToString();
            findindex = GetBinIndex(stribinnumber) - 1;
            bakcupnumbers[findindex] = nbacknumber;

        }




        for (int nindex = 0; nindex < maxBacknumber; nindex++)
        {


            if (bakcupnumbers[nindex] != -1)
            {
                if (bakcupnumbers[nindex] == UserPhotoBackupNumber)
                {
                    abytCurFpTemp = new byte[0];
                    int nLenOfFPTmpTemp = GetBinarySize(abytCmdParam, out abytCmdParam);

                    GetBinaryData(abytCmdParam, nLenOfFPTmpTemp, out abytCurFpTemp, out abytCmdParam);
                    byte[] abytCurFpTemp1 = new byte[nLenOfFPTmpTemp];

                    Array.Copy(abytCurFpTemp, abytCurFpTemp1, nLenOfFPTmpTemp);

                    string sFpTemp = null;
                    sFpTemp = ConvertBytesToString(abytCurFpTemp);
                    dt.Rows.Add(UserPhotoBackupNumber.ToString(), sFpTemp, "");
                    //To Create the photo

                    try
                    {


                        string directoryPath = AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto\\";
                        string pathString = CombineInFolder(directoryPath, asDevId + "_" + mUserId + ".jpg");


                        if (!Directory.Exists(directoryPath))
                        {
                            Directory.CreateDirectory(directoryPath);
                        }

                        if (File.Exists(pathString))
                        {
                            File.Delete(pathString);
                        }

                        FileStream fs = new FileStream(pathString, FileMode.Create, FileAccess.Write);

                        fs.Write(abytCurFpTemp, 0, abytCurFpTemp.Length);

                        fs.Close();

                        EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                        string sEmployeeCodeInDevice = objEmployeeDAL.GetEmployeeCodeByEmployeeCodeInDevice(mUserId);
                        if (string.IsNullOrWhiteSpace(sEmployeeCodeInDevice))
                        {
                            sEmployeeCodeInDevice = mUserId;
                        }

                        string employeePhotoDirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "\\Employee Photos\\";
                        string employeePhotoFilePath = CombineInFolder(employeePhotoDirectoryPath, sEmployeeCodeInDevice + ".jpg");


                        if (!Directory.Exists(employeePhotoDirectoryPath))
                        {
                            Directory.CreateDirectory(employeePhotoDirectoryPath);
                        }

                        if (File.Exists(employeePhotoFilePath))
                        {
                            File.Delete(employeePhotoFilePath);
                        }

                        FileStream fsEmployeePhoto = new FileStream(employeePhotoFilePath, FileMode.Create, FileAccess.Write);

                        fsEmployeePhoto.Write(abytCurFpTemp, 0, abytCurFpTemp.Length);

                        fsEmployeePhoto.Close();
                    }
                    catch
                    {
                    }
                }



                if (bakcupnumbers[nindex] == PasswordBackupNumber && (bakcupnumbers[nindex] > 0))
                {
                    abytCurPwdTemp = new byte[0];
                    sPwdBuf = GetStringFromBSCommBuffer(abytCmdParam);
                    int nLenOfPwdTmp = GetBinarySize(abytCmdParam, out abytCmdParam);
                    GetBinaryData(abytCmdParam, nLenOfPwdTmp, out abytCurPwdTemp, out abytCmdParam);
                    string strabytCurPwdTemp = ConvertBytesToString(abytCurPwdTemp);
                    dt.Rows.Add(PasswordBackupNumber.ToString(), strabytCurPwdTemp, sPwdBuf);

                }

                if (bakcupnumbers[nindex] == CardNumberBackupNumber && (bakcupnumbers[nindex] > 0))
                {
                    abytCurSLTemp = new byte[0];
                    sSLBuf = GetStringFromBSCommBuffer(abytCmdParam);
                    int nLenOfSLTmp = GetBinarySize(abytCmdParam, out abytCmdParam);
                    GetBinaryData(abytCmdParam, nLenOfSLTmp, out abytCurSLTemp, out abytCmdParam);

                    string strabytCurSLTemp = ConvertBytesToString(abytCurSLTemp);
                    dt.Rows.Add(CardNumberBackupNumber.ToString(), strabytCurSLTemp, sSLBuf);


                }

                if (bakcupnumbers[nindex] == FaceBackupNumber && (bakcupnumbers[nindex] > 0))
                {
                    abytCurFaceTemp = new byte[0];
                    int nLenOfFaceTmp = GetBinarySize(abytCmdParam, out abytCmdParam);
                    GetBinaryData(abytCmdParam, nLenOfFaceTmp, out abytCurFaceTemp, out abytCmdParam);
                    string strabytCurFaceTemp = ConvertBytesToString(abytCurFaceTemp);
                    dt.Rows.Add(FaceBackupNumber.ToString(), strabytCurFaceTemp, "");
                }

                if ((bakcupnumbers[nindex] >= VisibleBioStart) && (bakcupnumbers[nindex] <= VisibleBioEnd && (bakcupnumbers[nindex] > 0)))
                {
                    abytCurSLTemp = new byte[0];
                    int nLenOfSLTmp = GetBinarySize(abytCmdParam, out abytCmdParam);
                    GetBinaryData(abytCmdParam, nLenOfSLTmp, out abytCurSLTemp, out abytCmdParam);

                    string strabytCurSLTemp = ConvertBytesToString(abytCurSLTemp);
                    dt.Rows.Add(bakcupnumbers[nindex].ToString(), strabytCurSLTemp, "");
                }


                if ((bakcupnumbers[nindex] >= FingerPrintStart) && (bakcupnumbers[nindex] <= FingerPrintEnd))
                {
                    abytCurFpTemp = new byte[0];
                    int nLenOfFpTmp = GetBinarySize(abytCmdParam, out abytCmdParam);


                    if (nLenOfFpTmp > 0)
                    {
                        GetBinaryData(abytCmdParam, nLenOfFpTmp, out abytCurFpTemp, out abytCmdParam);

                        string strabytCurFpTemp = ConvertBytesToString(abytCurFpTemp);
                        dt.Rows.Add(bakcupnumbers[nindex].ToString(), strabytCurFpTemp, "");
                    }

                }

            }
        }

        return dt;

    }
    public int GetBinIndex(string aStrBin)
    {
        int nLen = aStrBin.Length;
        if (nLen < 5)
        {
            return -1;
        }
        if (aStrBin.Substring(0, 3) != "BIN")
        {
            return -1;
        }
        return System.Convert.ToInt32(aStrBin.Substring(4, nLen - 4));
    }
    public int GetBinarySize(byte[] binary, out byte[] outbinary)
    {
        outbinary = new byte[0];
        if (binary.Length < 4)
        {
            return 0; // may be binary empty
        }
        int nSize;
        try
        {
            // read 4 bytes and get length of binary
            nSize = BitConverter.ToInt32(binary, 0);
            if (nSize > binary.Length - 4)
            {
                return 0; // length is not matching
            }
            if (nSize == 0)// no data at index 1 (length of binary is 0), it means that the binary starts with index 2
            {
                return 0;
            }
            outbinary = new byte[binary.Length - 4];// remove the first 4 bytes length int which we read
            Array.Copy(binary, 4, outbinary, 0, binary.Length - 4);// create new byte array from position 4 to end
        }
        catch
        {
            return 0;
        }
        return nSize;
    }
    public int GetBinaryData(byte[] abytCmdParamBin, int length, out byte[] abytParam, out byte[] outbinary)
    {
        outbinary = new byte[0];
        abytParam = new byte[0];

        if (abytCmdParamBin.Length == 0)
        {
            return 0;
        }

        int nLen;
        try
        {
            nLen = abytCmdParamBin.Length - length;
            if (nLen < 0)
            {
                return 0;
            }
            outbinary = new byte[nLen];
            abytParam = new byte[length];
            Array.Copy(abytCmdParamBin, length, outbinary, 0, nLen);
            Array.Copy(abytCmdParamBin, 0, abytParam, 0, length);
        }
        catch
        {
            return 0;
        }
        return nLen;
    }

    public void GetStringAndBinaryFromBSCommBuffer(byte[] abytBSCommBuffer, out string asString, out byte[] abytBinary)
    {
        asString = "";
        abytBinary = new byte[0];

        if (abytBSCommBuffer.Length < 4)
        {
            return;
        }
        try
        {
            // read 4 bytes and get length of string
            int nLen;
            nLen = BitConverter.ToInt32(abytBSCommBuffer, 0);
            if (nLen > abytBSCommBuffer.Length - 4)// length is not matching
            {
                return;
            }
            if (nLen > 0)
            {
                asString = Encoding.UTF8.GetString(abytBSCommBuffer, 4, nLen);
            } //get string
            int nBinLen = abytBSCommBuffer.Length - nLen - 4;
            if (nBinLen < 1)
            {
                return;
            }
            abytBinary = new byte[nBinLen];
            System.Buffer.BlockCopy(abytBSCommBuffer, nLen + 4, abytBinary, 0, nBinLen);
        }
        catch
        {
            // not critical
            return;
        }
    }

    private string ConvertBytesToString(byte[] mbytCurEnrollData)
    {
        string Result = "";

        StringBuilder sb = new StringBuilder();
        foreach (byte item in mbytCurEnrollData)
        {
            sb.AppendLine(item + "$");
        }
        Result = sb.ToString().Replace("\r\n", "");
        return Result;
    }

    private static string CombineInFolder(string directoryPath, string fileName)
    {
        if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
        {
            throw new ArgumentException("Invalid file name.", "fileName");
        }
        return directoryPath + fileName;
    }

    private byte[] ConvertStringToBytes(string val)
    {
        byte[] abytCurEnrollData = new byte[val.Split('$').Length - 1];
        int index = 0;
        foreach (string item in val.Split('$'))
        {
            if (!string.IsNullOrWhiteSpace(item))
            {
                abytCurEnrollData[index] = (byte)Convert.ToInt16(item);
                index = index + 1;
            }
        }
        return abytCurEnrollData;
    }




    protected int GetRequestStreamBytes(out byte[] abytReceived, HttpContext ctx)
    {
        abytReceived = new
            byte[0];
        int lenReq = Convert.ToInt32(ctx.Request.Headers["Content-Length"]);
        if (lenReq < 1)
            return 0;
        System.IO.Stream req = ctx.Request.InputStream;
        byte[] bytReq = new byte[lenReq];
        int lenRead = req.Read(bytReq, 0, lenReq);
        if (lenRead != lenReq)
            return -1;
        abytReceived = bytReq;
        return lenReq;
    }
    protected void SendResponseToClient(string asResponseCode, string asTransId, string asCmdCode, byte[] abytCmdParam, HttpContext ctx)
    {
        var response = ctx.Response;
        response.AddHeader("response_code", asResponseCode);
        response.AddHeader("cmd_id", asTransId);
        response.AddHeader("cmd_code", asCmdCode);
        response.ContentType = "application/octet-stream";
        if (abytCmdParam != null)
        {
            response.AddHeader("Content-Length", Convert.ToString(abytCmdParam.Length));
        }
        else
        {
            response.AddHeader("Content-Length", ("0"));
        }
        ctx.Response.Flush();
        if ((abytCmdParam != null) && (abytCmdParam.Length > 0))
        {
            System.IO.Stream outstm = response.OutputStream;
            outstm.Write(abytCmdParam, 0, abytCmdParam.Length);
            outstm.Close();
        }
    }
    protected int AddBlockData(string asDevId, int anBlkNo, byte[] abytBlkData, HttpContext ctx)
    {
        if (asDevId.Length == 0)
            return -1;
        if (anBlkNo < 1)
            return -1;
        if (abytBlkData.Length == 0)
            return -1;

        try
        {
            Context.Application.Lock();
            string sKey = "key_dev_" + asDevId;
            if (anBlkNo == 1) // first block of data
            {
                FKWebTransBlockData objData = (FKWebTransBlockData)Context.Application.Get(sKey);
                if (objData == null)
                {
                    objData = new FKWebTransBlockData();
                    Context.Application.Add(sKey, objData);
                }
                else
                {
                    Context.Application.Remove(sKey);
                    objData = new FKWebTransBlockData();
                    Context.Application.Add(sKey, objData);
                }
                objData.LastBlockNo = 1;
                objData.TmLastModified = DateTime.Now;
                objData.MemStream = new System.IO.MemoryStream();
                objData.MemStream.Write(abytBlkData, 0, abytBlkData.Length);
            }
            else // this is not first block of transaction
            {
                FKWebTransBlockData objData = (FKWebTransBlockData)Context.Application.Get(sKey);
                if (objData == null) // no previous block found
                {
                    Context.Application.UnLock();
                    return -2;
                }

                if (objData.LastBlockNo != (anBlkNo - 1)) // block sequence error exit
                {
                    Context.Application.UnLock();
                    return -3;
                }
                objData.LastBlockNo = anBlkNo;
                objData.TmLastModified = DateTime.Now;
                objData.MemStream.Seek(0, System.IO.SeekOrigin.End);
                objData.MemStream.Write(abytBlkData, 0, abytBlkData.Length);
            }
            Context.Application.UnLock();
            return 0;
        }
        catch
        {
            Context.Application.UnLock();
            return -11;
        }
    }

    protected int GetBlockDataAndRemove(string asDevId, out byte[] abytBlkData)
    {
        abytBlkData = new byte[0];
        if (asDevId.Length == 0)
            return -1;

        try
        {
            Context.Application.Lock();

            string sKey = "key_dev_" + asDevId;
            FKWebTransBlockData objData = (FKWebTransBlockData)Context.Application.Get(sKey);
            if (objData == null)
            {
                Context.Application.UnLock();

                return 0; // request not sent in two blocks
            }
            objData.MemStream.Seek(0, System.IO.SeekOrigin.Begin);
            abytBlkData = new byte[objData.MemStream.Length];
            objData.MemStream.Read(abytBlkData, 0, abytBlkData.Length);
            Context.Application.Remove(sKey);
            Context.Application.UnLock();

            return 0;
        }
        catch
        {
            Context.Application.UnLock();
            return -11;
        }
    }

    protected void RemoveOldBlockStream(HttpContext ctx)
    {
        DateTime tmCur = DateTime.Now;
        try
        {

            Context.Application.Lock();

            System.Collections.Generic.List<string> arrKey = new System.Collections.Generic.List<string>();
            for (int nCnt = Context.Application.Count; nCnt > 0; nCnt--)
            {
                string sKey = Context.Application.GetKey(nCnt - 1);
                if (String.Compare(sKey, 0, "key_dev_", 0, 8, true) != 0)
                    continue;
                FKWebTransBlockData objData = (FKWebTransBlockData)Context.Application.Get(nCnt - 1);
                TimeSpan sp = tmCur - objData.TmLastModified;
                if (sp.TotalMinutes > 30) // if the stream is more than 30 minutes old then delete
                {
                    arrKey.Add(sKey);
                }
            }
            foreach (string sKey in arrKey)
            {
                Context.Application.Remove(sKey);
            }

            Context.Application.UnLock();

        }
        catch (Exception ex)
        {
            WriteLogFile("Error RemoveOldBlockStream-" + ex.Message, ctx);
            Context.Application.UnLock();
        }
    }

    public void GetStringAnd1stBinaryFromBSCommBuffer(byte[] abytBSComm, out string
         asString, out byte[] abytBinary)
    {
        asString = "";
        abytBinary = new byte[0];
        if (abytBSComm.Length < 4)
        {
            return;
        }
        try
        {
            int strLen;
            strLen = BitConverter.ToInt32(abytBSComm, 0);
            if (strLen > (abytBSComm.Length - 4))// length is not matching
            {
                return;
            }
            if (strLen == 0) //empty string
            {
                asString = "";
            }
            else if (abytBSComm[4 + strLen - 1] == 0) //last byte should be zero
            {
                asString = Encoding.UTF8.GetString(abytBSComm,
                    4, strLen - 1); //get string
            }
            else
            {
                asString = Encoding.UTF8.GetString(abytBSComm, 4, strLen); //get string
            }
            int nIndexBin = 4 + strLen;
            int binLen;
            binLen = BitConverter.ToInt32(abytBSComm, nIndexBin);
            if (binLen < 1)
            {
                return;
            }
            if (binLen > (abytBSComm.Length - nIndexBin - 4))
            {
                return;// length is not matching
            }
            abytBinary = new byte[binLen];
            System.Buffer.BlockCopy(abytBSComm, nIndexBin + 4, abytBinary, 0, binLen);
        }
        catch
        {
            // not critical
            return;
        }
    }
    public string GetStringFromBSCommBuffer(byte[] abytBSComm)
    {

        if (abytBSComm.Length < 4)
        {
            return "";
        }
        try
        {
            string asString;
            int stringLen = BitConverter.ToInt32(abytBSComm, 0);

            if (stringLen > (abytBSComm.Length - 4))// length is not matching
            {
                return "";
            }

            if (stringLen == 0) //empty string
            {
                return "";
            }

            if (abytBSComm[4 + stringLen - 1] == 0) //last byte should be zero
            {
                asString = Encoding.UTF8.GetString(abytBSComm, 4, stringLen - 1); //get string
            }
            else
            {
                asString = Encoding.UTF8.GetString(abytBSComm, 4, stringLen); //get string
            }

            return asString;
        }
        catch
        {
            // not critical
            return "";

        }

    }


    public bool SaveCmdResultSLogData(string asTransId, string asDevId,
                                    byte[] abytCmdResult, HttpContext ctx)
    {
        string sCmdResult;
        byte[] abytCmdParam;


        GetStringAnd1stBinaryFromBSCommBuffer(abytCmdResult, out sCmdResult, out
                                              abytCmdParam);
        if (sCmdResult.Length == 0)
            return false;

        try
        {
            var jobjResult = JObject.Parse(sCmdResult);
            int logCount = Convert.ToInt32(jobjResult["log_count"].ToString());
            int sizeOneLog = Convert.ToInt32(jobjResult["one_log_size"].ToString());

            if (abytCmdParam.Length < (logCount * sizeOneLog)) // formatted file but not sufficient log data
            {
                return false;
            }
            if (sizeOneLog != 40)
            {
                return false;
            }


            string sUserID;
            string stoUserID;
            string sIoTime;
            string sKind;
            string stobackupnumber;
            byte[] abytSingleLog = new byte[sizeOneLog];


            for (int nIndex = 0; nIndex < logCount; nIndex++)
            {
                System.Buffer.BlockCopy(abytCmdParam, nIndex * sizeOneLog, abytSingleLog, 0, sizeOneLog);
                FKDataHS102.SLog objLog = new FKDataHS102.SLog(abytSingleLog);

                sUserID = objLog.GetUserID();
                stoUserID = objLog.GettoUserID();
                sIoTime = objLog.GetIoTimeString();
                sKind = objLog.GetKindModeString();
                stobackupnumber = objLog.GettoBackupNumberModeString();

                DeviceDAL objDeviceDAL = new DeviceDAL();
                objDeviceDAL.AddDeviceOperationLogs(0, sIoTime, asDevId, sKind, sUserID, stoUserID);
                if (sUserID == "")
                    sUserID = "0";
                if (stoUserID == "")
                    stoUserID = "0";
            }
        }
        catch (Exception)
        {
            return false;

        }
        return true;
    }


    public bool SaveCmdResultLogData(string asTransId, string asDevId,
                                    byte[] abytCmdResult, HttpContext ctx)
    {
        WriteLogFile("SaveCmdResultLogData asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length, ctx);
        string sFKDataLib = "FKDataHS101";
        DeviceDAL objDeviceDAL = new DeviceDAL();
        Biometric objDevice = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId);
        SettingsDAL objSettingsDAL = new SettingsDAL();
        objSettingsDAL.GetParallelDatabaseExportDetails();
        bool isSaveAntiPassLog = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSaveAntiPassLog", "");

        string sCmdResult;
        byte[] abytCmdParam;


        GetStringAnd1stBinaryFromBSCommBuffer(abytCmdResult, out sCmdResult, out
                                              abytCmdParam);
        if (sCmdResult.Length == 0)
        {
            WriteLogFile("SaveCmdResultLogData asDevId-" + asDevId + " 0 length data-"
                , ctx);
            return false;
        }

        try
        {
            var jobjResult = JObject.Parse(sCmdResult);
            int cntLog = Convert.ToInt32(jobjResult["log_count"].ToString());
            int sizeOneLog = Convert.ToInt32(jobjResult["one_log_size"].ToString());

            if (abytCmdParam.Length < (cntLog * sizeOneLog))
            {
                WriteLogFile("bytLogList Length" + abytCmdParam.Length +
                    " and cntLog-" + cntLog + " and sizeOneLog-" + sizeOneLog, ctx);
                return false; // formatted file but not sufficient log data
            }
            string DeviceInfowithJson = objDevice.DeviceInfo;
            try
            {
                var jobjResultamend = JObject.Parse(DeviceInfowithJson);
                sFKDataLib = jobjResultamend["fk_bin_data_lib"].ToString();
                WriteLogFile("Device - " + asDevId + " sFKDataLib-" + sFKDataLib, ctx);

            }
            catch (Exception ex)
            {
                WriteLogFile("Device - " + asDevId + " Error occured during get fk_bin_data_lib-" + ex.Message, ctx);
            }
            StringBuilder attendance = new StringBuilder();
            string MaxDate = "";

            if (sFKDataLib.ToUpper() == "FKDATAHS101")
            {
                if (sizeOneLog != 12)
                {
                    return false;
                }
                byte[] abytsingleLog = new byte[sizeOneLog];

                for (int nIndex = 0; nIndex < cntLog; nIndex++)
                {
                    System.Buffer.BlockCopy(abytCmdParam, nIndex * sizeOneLog, abytsingleLog, 0, sizeOneLog);
                    FKDataHS101.GLog objLog = new FKDataHS101.GLog(abytsingleLog);
                    string sUserId = System.Convert.ToString(objLog.UserId);
                    string sIOMode = FKDataHS101.GLog.GetInOutModeString(objLog.IoMode);
                    string sVerifyMode = FKDataHS101.GLog.GetVerifyModeString(objLog.VerifyMode);
                    MaxDate = objLog.GetIoTimeString();


                    if (!sUserId.Trim().Equals("0") && !string.IsNullOrWhiteSpace(sUserId))
                    {
                        string inoutDirection = "";
                        string DirectionByDevice = "";

                        inoutDirection = CommonFunction.GetInOutDirection(sIOMode);
                        DirectionByDevice = inoutDirection;


                        //Direction/In Out
                        //In Device/0, Out Device/0, System Direction(In\Out Device)/0, Alternate In\Out Device/0
                        //In Device/1, Out Device/1, System Direction(In\Out Device)/1, Alternate In/Out Device/1   


                        if (objDevice.BiometricDirection == "In Device")//In Device
                        {
                            //No need to check the Log type, According to Device Register please insert the command
                            DirectionByDevice = "in";
                        }
                        else if (objDevice.BiometricDirection == "Out Device")//Out Device
                        {
                            DirectionByDevice = "out";
                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")//System Direction(In\Out Device)
                        {
                            DirectionByDevice = inoutDirection;
                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))//Alternate In\Out Device
                        {
                            DirectionByDevice = " ";
                        }

                        if (DirectionByDevice == "")
                        {
                            DirectionByDevice = " ";
                        }


                        attendance.AppendLine(
                            objDevice.BiometricId + "," +
                            DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," +
                            sUserId + "," +
                            MaxDate + "," +
                            inoutDirection + "," +
                            DirectionByDevice + ",0,0," +
                            sVerifyMode + "," +
                            0 + "," +
                            0 + "," +
                            sIOMode + ",0,0");
                    }


                }
            }
            else if (sFKDataLib.ToUpper() == "FKDATAHS102")
            {

                if (sizeOneLog != 32)
                {
                    return false;
                }
                byte[] abytsingleLog = new byte[sizeOneLog];

                for (int nIndex = 0; nIndex < cntLog; nIndex++)
                {
                    System.Buffer.BlockCopy(abytCmdParam, nIndex * sizeOneLog, abytsingleLog, 0, sizeOneLog);
                    FKDataHS102.GLog objLog = new FKDataHS102.GLog(abytsingleLog);
                    string sUserId = objLog.GetUserID();
                    string sIOMode = FKDataHS102.GLog.GetInOutModeInt(objLog.IoMode);
                    string sVerifyMode = FKDataHS102.GLog.GetVerifyModeString(objLog.VerifyMode);
                    MaxDate = objLog.GetIoTimeString();
                    string sWorkCode = objLog.WorkCode.ToString();

                    if (!sUserId.Trim().Equals("0") && !string.IsNullOrWhiteSpace(sUserId))
                    {
                        string inoutDirection = "";
                        string DirectionByDevice = "";

                        inoutDirection = CommonFunction.GetInOutDirection(sIOMode);
                        DirectionByDevice = inoutDirection;


                        //Direction/In Out
                        //In Device/0, Out Device/0, System Direction(In\Out Device)/0, Alternate In\Out Device/0
                        //In Device/1, Out Device/1, System Direction(In\Out Device)/1, Alternate In/Out Device/1   

                        if (objDevice.BiometricDirection == "In Device")//In Device
                        {
                            //No need to check the Log type, According to Device Register please insert the command
                            DirectionByDevice = "in";

                        }
                        else if (objDevice.BiometricDirection == "Out Device")//Out Device
                        {
                            DirectionByDevice = "out";

                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")//System Direction(In\Out Device)
                        {
                            DirectionByDevice = inoutDirection;

                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))//Alternate In\Out Device
                        {
                            DirectionByDevice = " ";

                        }

                        if (DirectionByDevice == "")
                        {
                            DirectionByDevice = " ";
                        }

                        bool isValidLog = true;

                        if (!isSaveAntiPassLog)
                        {
                            if (objLog.IoMode.Equals("285212672") || objLog.IoMode.Equals("553648128")) // anti pass back modes
                            {
                                isValidLog = false;
                            }
                        }

                        if (isValidLog)
                        {

                            attendance.AppendLine(
                           objDevice.BiometricId + "," +
                           DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," +
                           sUserId + "," +
                           MaxDate + "," +
                           inoutDirection + "," +
                           DirectionByDevice + "," +
                           sWorkCode + ",0," +
                           sVerifyMode + "," +
                           0 + "," +
                           0 + "," +
                           sIOMode + ",0,0");
                        }

                    }





                }
            }
            else if (sFKDataLib.ToUpper() == "FKDATAHS100")
            {

                if (sizeOneLog != 12)
                {
                    return false;
                }
                byte[] abytsingleLog = new byte[sizeOneLog];
                for (int nIndex = 0; nIndex < cntLog; nIndex++)
                {
                    System.Buffer.BlockCopy(abytCmdParam, nIndex * sizeOneLog, abytsingleLog, 0, sizeOneLog);
                    FKDataHS100.GLog objLog = new FKDataHS100.GLog(abytsingleLog);
                    string sUserId = System.Convert.ToString(objLog.UserId);
                    string sIOMode = FKDataHS100.GLog.GetInOutModeString(objLog.IoMode);
                    string sVerifyMode = FKDataHS100.GLog.GetVerifyModeString(objLog.VerifyMode);
                    MaxDate = objLog.GetIoTimeString();

                    string inoutDirection = "";
                    string DirectionByDevice = "";
                    if (!sUserId.Trim().Equals("0") && !string.IsNullOrWhiteSpace(sUserId))
                    {
                        inoutDirection = CommonFunction.GetInOutDirection(sIOMode);
                        DirectionByDevice = inoutDirection;

                        //Direction/In Out
                        //In Device/0, Out Device/0, System Direction(In\Out Device)/0, Alternate In\Out Device/0
                        //In Device/1, Out Device/1, System Direction(In\Out Device)/1, Alternate In/Out Device/1   

                        if (objDevice.BiometricDirection == "In Device")//In Device
                        {
                            //No need to check the Log type, According to Device Register please insert the command
                            DirectionByDevice = "in";


                        }
                        else if (objDevice.BiometricDirection == "Out Device")//Out Device
                        {
                            DirectionByDevice = "out";


                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")//System Direction(In\Out Device)
                        {
                            DirectionByDevice = inoutDirection;

                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))//Alternate In\Out Device
                        {
                            DirectionByDevice = " ";

                        }

                        if (DirectionByDevice == "")
                        {
                            DirectionByDevice = " ";
                        }

                        attendance.AppendLine(
                               objDevice.BiometricId + "," +
                               DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," +
                               sUserId + "," +
                               MaxDate + "," +
                               inoutDirection + "," +
                               DirectionByDevice + ",0,0," +
                               sVerifyMode + "," +
                               0 + "," +
                               0 + "," +
                               sIOMode + ",0,0");
                    }
                }
            }

            else if (sFKDataLib.ToUpper() == "FKDATAHS200")
            {
                if (sizeOneLog != 12)
                {
                    return false;
                }
                byte[] abytsingleLog = new byte[sizeOneLog];
                for (int nIndex = 0; nIndex < cntLog; nIndex++)
                {
                    System.Buffer.BlockCopy(abytCmdParam, nIndex * sizeOneLog, abytsingleLog, 0, sizeOneLog);
                    FKDataHS200.GLog objLog = new FKDataHS200.GLog(abytsingleLog);
                    string sUserId = System.Convert.ToString(objLog.UserId);
                    string sIOMode = FKDataHS200.GLog.GetInOutModeString(objLog.IoMode);
                    string sVerifyMode = FKDataHS200.GLog.GetVerifyModeString(objLog.VerifyMode);
                    MaxDate = objLog.GetIoTimeString();


                    string inoutDirection = "";
                    string DirectionByDevice = "";
                    if (!sUserId.Trim().Equals("0") && !string.IsNullOrWhiteSpace(sUserId))
                    {
                        inoutDirection = CommonFunction.GetInOutDirection(sIOMode);
                        DirectionByDevice = inoutDirection;


                        //Direction/In Out
                        //In Device/0, Out Device/0, System Direction(In\Out Device)/0, Alternate In\Out Device/0
                        //In Device/1, Out Device/1, System Direction(In\Out Device)/1, Alternate In/Out Device/1   


                        if (objDevice.BiometricDirection == "In Device")//In Device
                        {
                            //No need to check the Log type, According to Device Register please insert the command
                            DirectionByDevice = "in";

                        }
                        else if (objDevice.BiometricDirection == "Out Device")//Out Device
                        {
                            DirectionByDevice = "out";

                        }
                        else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")//System Direction(In\Out Device)
                        {
                            DirectionByDevice = inoutDirection;

                        }
                        else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))//Alternate In\Out Device
                        {
                            DirectionByDevice = " ";

                        }


                        if (DirectionByDevice == "")
                        {
                            DirectionByDevice = " ";
                        }

                        attendance.AppendLine(
                           objDevice.BiometricId + "," +
                           DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," +
                           sUserId + "," +
                           MaxDate + "," +
                           inoutDirection + "," +
                           DirectionByDevice + ",0,0," +
                           sVerifyMode + "," +
                           0 + "," +
                           0 + "," +
                           sIOMode + ",0,0");
                    }
                }
            }
            else
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(MaxDate))
            {
                string deviceOPId = "9999";

                string currentFileName = objDevice.BiometricId + "_" + deviceOPId + "_" + Convert.ToDateTime(MaxDate).ToString("yyyy-MM-dd HH-mm-ss") + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfffffff");

                if (!Directory.Exists("" + AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
                {
                    Directory.CreateDirectory("" + AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");

                }

                File.WriteAllText("" + AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs\\" + currentFileName, attendance.ToString());
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured in GetLogData - " + ex.Message, ctx);
            return false;
        }
        return true;
    }

    private void AddDeviceCommandToGetUserInfo(string EmployeeCodeInDevice, string SerialNumber)
    {
        byte[] CmdParam = new byte[0];
        JObject jobjTimeInfo = new JObject();
        jobjTimeInfo.Add("user_id", EmployeeCodeInDevice);
        string vali = jobjTimeInfo.ToString(Formatting.None);
        CreateBSCommBufferFromString(vali, out CmdParam);
        DeviceDAL objDeviceDAL = new DeviceDAL();
        string val = ConvertBytesToString(CmdParam);
        string CommandDescription = "GET_USER_INFO " + EmployeeCodeInDevice;
        string CommandCode = "GET_USER_INFO";

        objDeviceDAL.AddDeviceCommandHysoon(CommandDescription, EmployeeCodeInDevice, CommandCode, SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01 00:00:00", val, "");
    }

    public bool CreateBSCommBufferFromString(string asCmdParamText, out byte[] abytBuffer)
    {
        abytBuffer = new byte[0];

        try
        {
            if (asCmdParamText.Length == 0)
                return true;
            byte[] bytUtf8Str;
            byte[] binLen;
            bytUtf8Str = System.Text.Encoding.UTF8.GetBytes(asCmdParamText);
            binLen = BitConverter.GetBytes(Convert.ToUInt32(bytUtf8Str.Length + 1));
            abytBuffer = new byte[4 + bytUtf8Str.Length + 1];
            binLen.CopyTo(abytBuffer, 0);
            bytUtf8Str.CopyTo(abytBuffer, 4);
            abytBuffer[4 + bytUtf8Str.Length] = 0;
            return true;
        }
        catch
        {
            abytBuffer = new byte[0];
            return false;
        }
    }
    public bool SaveUserIdList(string asTransId, string asDevId, byte[] abytCmdResult, string CommandCode, HttpContext ctx)
    {
        string sCmdResult;
        byte[] abytCmdParam;

        GetStringAnd1stBinaryFromBSCommBuffer(abytCmdResult, out sCmdResult, out abytCmdParam);
        if (sCmdResult.Length == 0)
            return false;
        int nuserIdSize;

        try
        {
            var jobjResult = JObject.Parse(sCmdResult);
            int userIdCount = Convert.ToInt32(jobjResult["user_id_count"].ToString());
            nuserIdSize = Convert.ToInt32(jobjResult["one_user_id_size"].ToString());

            if (abytCmdParam.Length < (userIdCount * nuserIdSize))
            {
                return false;
            }
            string sFKDataLib = "FKDataHS101";
            DeviceDAL objDALDevice = new DeviceDAL();
            Biometric objDevice = objDALDevice.GetDeviceDetailsbySerialNumber(asDevId);
            string DeviceInfowithJson = objDALDevice.GetDeviceInfobySerialNumber(asDevId);
            try
            {
                var jobjResultamend = JObject.Parse(DeviceInfowithJson);
                sFKDataLib = jobjResultamend["fk_bin_data_lib"].ToString();
            }
            catch (Exception)
            {

            }
            DataTable PinList = new DataTable();
            PinList.Columns.Add("idd", typeof(string));
            PinList.Columns.Add("name", typeof(string));
            PinList.Columns.Add("passd", typeof(string));
            PinList.Columns.Add("deptid", typeof(string));
            PinList.Columns.Add("group_id", typeof(string));
            PinList.Columns.Add("cardid", typeof(string));
            PinList.Columns.Add("is_admin", typeof(string));
            PinList.Columns.Add("fingersign", typeof(string));
            PinList.Columns.Add("IsFace", typeof(string));

            if (sFKDataLib.ToUpper() == "FKDATAHS101")
            {
                if (nuserIdSize != 8)
                {
                    return false;
                }

                byte[] abytUserIdInfo1 = new byte[nuserIdSize];
                for (int nIndex = 0; nIndex < userIdCount; nIndex++)
                {

                    System.Buffer.BlockCopy(abytCmdParam, nIndex * nuserIdSize, abytUserIdInfo1, 0, nuserIdSize);
                    FKDataHS101.UserIdInfo objLog = new FKDataHS101.UserIdInfo(abytUserIdInfo1);
                    string sUserId = System.Convert.ToString(objLog.UserId);
                    string Name = sUserId;
                    string password = objLog.PasswordFlag.ToString();
                    string depid = "0";
                    string group_id = "0";
                    string cardid = objLog.CardFlag.ToString();
                    string is_admin = objLog.Privilege.ToString();
                    string fingersign = objLog.FpCount.ToString();
                    string IsFace = objLog.FaceFlag.ToString();

                    PinList.Rows.Add(sUserId, Name, password, depid, group_id, cardid, is_admin, fingersign, IsFace);

                    if (CommandCode != "ViewUsersInDevice")
                    {
                        AddDeviceCommandToGetUserInfo(sUserId, asDevId);
                    }
                }
            }
            else if (sFKDataLib.ToUpper() == "FKDATAHS102")
            {
                if (nuserIdSize != 20)
                {
                    return false;
                }
                byte[] abytUserIdInfo2 = new byte[nuserIdSize];
                for (int nIndex = 0; nIndex < userIdCount; nIndex++)
                {
                    System.Buffer.BlockCopy(abytCmdParam, nIndex * nuserIdSize, abytUserIdInfo2, 0, nuserIdSize);
                    FKDataHS102.UserIdInfo objLog = new FKDataHS102.UserIdInfo(abytUserIdInfo2);
                    string sUserId = objLog.GetUserID();
                    string Name = sUserId;
                    string password = objLog.PasswordFlag.ToString();
                    string depid = "0";
                    string group_id = "0";
                    string cardid = objLog.CardFlag.ToString();
                    string is_admin = objLog.Privilege.ToString();
                    string fingersign = objLog.FpCount.ToString();
                    string IsFace = objLog.FaceFlag.ToString();

                    PinList.Rows.Add(sUserId, Name, password, depid, group_id, cardid, is_admin, fingersign, IsFace);

                    if (CommandCode != "ViewUsersInDevice")
                    {
                        AddDeviceCommandToGetUserInfo(sUserId, asDevId);
                    }
                }
            }
            else if (sFKDataLib.ToUpper() == "FKDATAHS100")
            {
                if (nuserIdSize != 8)
                {
                    return false;
                }
                byte[] abytUserIdInfo2 = new byte[nuserIdSize];
                for (int nIndex = 0; nIndex < userIdCount; nIndex++)
                {
                    System.Buffer.BlockCopy(abytCmdParam, nIndex * nuserIdSize, abytUserIdInfo2, 0, nuserIdSize);
                    FKDataHS100.UserIdInfo objLog = new FKDataHS100.UserIdInfo(abytUserIdInfo2);

                    string sUserId = System.Convert.ToString(objLog.UserId);
                    string Name = sUserId;
                    string password = "";
                    string depid = "0";
                    string group_id = "0";
                    string cardid = "";
                    string is_admin = objLog.Privilege.ToString();
                    string fingersign = objLog.BackupNumber.ToString();
                    string IsFace = "No";

                    PinList.Rows.Add(sUserId, Name, password, depid, group_id, cardid, is_admin, fingersign, IsFace);

                    if (CommandCode != "ViewUsersInDevice")
                    {
                        AddDeviceCommandToGetUserInfo(sUserId, asDevId);
                    }
                }
            }

            else if (sFKDataLib.ToUpper() == "FKDATAHS200")
            {
                if (nuserIdSize != 8)
                {
                    return false;
                }
                byte[] abytUserIdInfo2 = new byte[nuserIdSize];
                for (int nIndex = 0; nIndex < userIdCount; nIndex++)
                {
                    System.Buffer.BlockCopy(abytCmdParam, nIndex * nuserIdSize, abytUserIdInfo2, 0, nuserIdSize);
                    FKDataHS200.UserIdInfo objLog = new FKDataHS200.UserIdInfo(abytUserIdInfo2);

                    string sUserId = System.Convert.ToString(objLog.UserId);
                    string Name = sUserId;
                    string password = "";
                    string depid = "0";
                    string group_id = "0";
                    string cardid = "";
                    string is_admin = objLog.Privilege.ToString();
                    string fingersign = objLog.BackupNumber.ToString();
                    string IsFace = "No";

                    PinList.Rows.Add(sUserId, Name, password, depid, group_id, cardid, is_admin, fingersign, IsFace);

                    if (CommandCode != "ViewUsersInDevice")
                    {
                        AddDeviceCommandToGetUserInfo(sUserId, asDevId);
                    }
                }
            }
            else
            {
                return false;
            }

            InsertLiveUsersInfo(objDevice, PinList, asTransId, ctx);

        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured Get UserIdList - " + ex.Message, ctx);
            return false;
        }
        return true;
    }
    protected void OnReceiveCmd(string asDevId, string asTransId,
                                    byte[] abytReuest, HttpContext ctx)
    {
        string sDevId = asDevId;
        string sTransId = asTransId;
        byte[] bytRequest = abytReuest;

        try
        {
            string s;
            s = GetStringFromBSCommBuffer(bytRequest);
            if (s.Length == 0)
            {
                ctx.Response.Close();
                return;
            }
            string sWhat, sTime, sInfo;
            var jobjRequest = JObject.Parse(s);
            sWhat = ((dynamic)jobjRequest).fk_name.ToString();
            sTime = ((dynamic)jobjRequest).fk_time.ToString();
            sInfo = jobjRequest["fk_info"].ToString(Formatting.None);
            var jobjInfo = JObject.Parse(sInfo);
            string sAllLogCount = jobjInfo["all_log_count"] == null ? "" : ((dynamic)jobjInfo).all_log_count.ToString();
            string sFaceCount = jobjInfo["face_count"] == null ? "" : ((dynamic)jobjInfo).face_count.ToString();
            string sFpCount = jobjInfo["fp_count"] == null ? "" : ((dynamic)jobjInfo).fp_count.ToString();
            if (jobjInfo["idcard_count"] != null) ((dynamic)jobjInfo).idcard_count.ToString();
            if (jobjInfo["manager_count"] != null) ((dynamic)jobjInfo).manager_count.ToString();
            if (jobjInfo["password_count"] != null) ((dynamic)jobjInfo).password_count.ToString();
            string sUserCount = jobjInfo["user_count"] == null ? "" : ((dynamic)jobjInfo).user_count.ToString();

            DeviceDAL objDeviceDAL = new DeviceDAL();
            if (!string.IsNullOrWhiteSpace(sUserCount))
            {
                objDeviceDAL.UpdateDeviceLastPingAndDeviceInfoAndOtheres(asDevId, sInfo, sUserCount, sFpCount, sAllLogCount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "Smart2", sFaceCount, "");
            }
            else
            {
                objDeviceDAL.UpdateDeviceInfoAndLastPing(asDevId, sInfo);
            }

            byte[] bytCmdParam = new byte[0];
            string sResponseCode, sCmdCode;
            ReceiveCmd(sDevId, sWhat, sTime, sInfo, out sResponseCode, out sTransId, out sCmdCode, out bytCmdParam, ctx);


        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured in OnReceiveCmd - " + ex.Message, ctx);
            ctx.Response.Close();
        }
    }

    protected void OnSendCmdResult(string asDevId, string asTransId,
                                    byte[] abytRequest, HttpContext ctx)
    {
        byte[] bytCmdResult = abytRequest;
        byte[] abytCmdParam = new byte[0];
        string sResponseCode;
        string sTransId = asTransId;
        try
        {
            string sReturnCode = ctx.Request.Headers["cmd_return_code"].ToString();
            SetCmdResult(sTransId, asDevId, sReturnCode, bytCmdResult, out sResponseCode,
                ctx);
            SendResponseToClient(sResponseCode, asTransId, "", abytCmdParam, ctx);
        }
        catch (Exception)
        {
            ctx.Response.Close();
            return;
        }
    }

    public void SetCmdResult(string asTransId, string asDevId, string
             asReturnCode, byte[] abytCmdResult, out string asResponseCode,
                HttpContext ctx)
    {
        try
        {
            DeviceDAL objDeviceDAL = new DeviceDAL();
            string strHDeviceCommand = objDeviceDAL.GetHysoonDeviceCommandByDeviceCommandId(asTransId);

            WriteLogFile("OnSendCmdResult asDevId-" + asDevId + " and asTransId-" + asTransId + " and abytCmdResult length - " + abytCmdResult.Length + " and CommandCode-" + strHDeviceCommand, ctx);


            if (strHDeviceCommand == "GET_LOG_DATA")
            {
                bool bRes;
                bRes = SaveCmdResultLogData(asTransId, asDevId, abytCmdResult, ctx);
                if (!bRes)
                {
                    asResponseCode = "ERROR_DB_SAVE_SLOG";
                    return;
                }
            }


            if (strHDeviceCommand == "GET_DEVICE_SETTING")
            {

                string sCmdResult;
                byte[] abytCmdParam;


                GetStringAnd1stBinaryFromBSCommBuffer(abytCmdResult, out sCmdResult, out
                                                      abytCmdParam);
            }

            if (strHDeviceCommand == "GET_SLOG_DATA")
            {
                bool bRes;
                bRes = SaveCmdResultSLogData(asTransId, asDevId, abytCmdResult, ctx);
                if (!bRes) // db failure
                {
                    asResponseCode = "ERROR_DB_SAVE_LOG";
                    return;
                }

            }

            if (strHDeviceCommand == "GET_USER_ID_LIST" || strHDeviceCommand == "ViewUsersInDevice")
            {
                if (!SaveUserIdList(asTransId, asDevId, abytCmdResult, strHDeviceCommand, ctx)) // db failure
                {
                    asResponseCode = "ERROR_DB_SAVE_USER_ID_LIST";
                    return;
                }
            }

            if (strHDeviceCommand == "GET_USER_INFO")
            {
                AddEmployeeBioData(asDevId, abytCmdResult, ctx);

                asResponseCode = "OK";
            }

            if (strHDeviceCommand == "SET_USER_INFO")
            {

                string CommandTitle = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(asTransId);

                if (CommandTitle.Contains("Upload ProfilePhoto User"))
                {

                }
                else
                {
                    string EmployeeCodeInDevice = CommandTitle.Replace("Upload User ", "").Replace("UnBlock User ", "").Replace("Block User ", "");

                    AddDeviceCommandToGetUserInfo(EmployeeCodeInDevice.Trim(), asDevId);
                }
            }

            else if (strHDeviceCommand.Equals("DELETE_USER"))
            {
                string CommandTitle = objDeviceDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(asTransId);
                string EmployeeCodeInDevice = CommandTitle.Replace("Delete User ", "");
                objDeviceDAL.DeleteUsersInLiveUsersInDevice(EmployeeCodeInDevice, asDevId);
            }



            string status = "Success";
            if (asReturnCode.ToLower() == "ok")
            {
                status = "Success";
            }
            else
            {
                status = "Failure";
            }


            objDeviceDAL.UpdateHysoonDeviceCommandStatus(asTransId, asReturnCode, status);

            asResponseCode = "OK";
        }
        catch (Exception ex)
        {
            WriteLogFile("Error occured for Executing SetCmdResult asDevId-" + asDevId + " and asTransId-" + asTransId + " and Error - " + ex.Message + Environment.NewLine + ex.StackTrace, ctx);
            asResponseCode = "ERROR_DB_ACCESS";
        }
    }

    public void ReceiveCmd(string asDevId, string asDevName,
                            string asDevTime, string asDevInfo,
                            out string asResponseCode, out string asTransId,
                            out string asCmdCode, out byte[] abytCmdParamBin,
                            HttpContext ctx)
    {
        try
        {
            asResponseCode = "ERROR";
            asTransId = "";
            asCmdCode = "";
            abytCmdParamBin = new byte[0];
            DeviceDAL objDeviceDAL = new DeviceDAL();
            DataTable commandDataTable = objDeviceDAL.GetHysoonDeviceCommandDataTable(asDevId);
            if (commandDataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in commandDataTable.Rows)
                {
                    string sDeviceCommandId = dr["DeviceCommandId"].ToString();
                    string sCommandType = dr["HDeviceCommand"].ToString();
                    string CmdParmStr = dr["CmdParmStr"] == DBNull.Value ? "" : dr["CmdParmStr"].ToString();
                    string CmdParmStr1 = dr["CmdParmStr1"] == DBNull.Value ? "" : dr["CmdParmStr1"].ToString();
                    string CmdParmStr2 = dr["CmdParmStr2"] == DBNull.Value ? "" : dr["CmdParmStr2"].ToString();
                    string CmdParmStr3 = dr["CmdParmStr3"] == DBNull.Value ? "" : dr["CmdParmStr3"].ToString();
                    string CmdParmStr4 = dr["CmdParmStr4"] == DBNull.Value ? "" : dr["CmdParmStr4"].ToString();
                    string CmdParmStr5 = dr["CmdParmStr5"] == DBNull.Value ? "" : dr["CmdParmStr5"].ToString();
                    string CmdParmStr6 = dr["CmdParmStr6"] == DBNull.Value ? "" : dr["CmdParmStr6"].ToString();
                    string CmdParmStr7 = dr["CmdParmStr7"] == DBNull.Value ? "" : dr["CmdParmStr7"].ToString();
                    string CmdParmStr8 = dr["CmdParmStr8"] == DBNull.Value ? "" : dr["CmdParmStr8"].ToString();
                    string CmdParmStr9 = dr["CmdParmStr9"] == DBNull.Value ? "" : dr["CmdParmStr9"].ToString();
                    string CmdParmStr10 = dr["CmdParmStr10"] == DBNull.Value ? "" : dr["CmdParmStr10"].ToString();
                    string CmdParmStr11 = dr["CmdParmStr11"] == DBNull.Value ? "" : dr["CmdParmStr11"].ToString();
                    string CmdParmStr12 = dr["CmdParmStr12"] == DBNull.Value ? "" : dr["CmdParmStr12"].ToString();
                    string CmdParmStr13 = dr["CmdParmStr13"] == DBNull.Value ? "" : dr["CmdParmStr13"].ToString();
                    string CmdParmStr14 = dr["CmdParmStr14"] == DBNull.Value ? "" : dr["CmdParmStr14"].ToString();
                    string CmdParmStr15 = dr["CmdParmStr15"] == DBNull.Value ? "" : dr["CmdParmStr15"].ToString();
                    string CmdParmStr16 = dr["CmdParmStr16"] == DBNull.Value ? "" : dr["CmdParmStr16"].ToString();
                    string CmdParmStr17 = dr["CmdParmStr17"] == DBNull.Value ? "" : dr["CmdParmStr17"].ToString();
                    string CmdParmStr18 = dr["CmdParmStr18"] == DBNull.Value ? "" : dr["CmdParmStr18"].ToString();
                    string CmdParmStr19 = dr["CmdParmStr19"] == DBNull.Value ? "" : dr["CmdParmStr19"].ToString();
                    string CmdParmStr20 = dr["CmdParmStr20"] == DBNull.Value ? "" : dr["CmdParmStr20"].ToString();
                    string CmdParmStr21 = dr["CmdParmStr21"] == DBNull.Value ? "" : dr["CmdParmStr21"].ToString();

                    CmdParmStr = CmdParmStr + CmdParmStr1 + CmdParmStr2 + CmdParmStr3 + CmdParmStr4 + CmdParmStr5 + CmdParmStr6 + CmdParmStr7 + CmdParmStr8 + CmdParmStr9 + CmdParmStr10 + CmdParmStr11 + CmdParmStr12 + CmdParmStr13 + CmdParmStr14 + CmdParmStr15 + CmdParmStr16 + CmdParmStr17 + CmdParmStr18 + CmdParmStr19 + CmdParmStr20 + CmdParmStr21;
                    CmdParmStr = CmdParmStr.Trim();
                    WriteLogFile("Got the command DeviceCommandId - " + sDeviceCommandId + " and HDeviceCommand=" + sCommandType + " and CmdParmStr length=" + CmdParmStr.Length, ctx);
                    if (sCommandType == "RESET_FK")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "RESET_FK";
                        asResponseCode = "OK";
                    }
                    else if (sCommandType == "GET_USER_ID_LIST" || sCommandType == "ViewUsersInDevice")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "GET_USER_ID_LIST";
                        asResponseCode = "OK";
                    }
                    else if (sCommandType == "GET_LOG_DATA")
                    {
                        bool IsGetUserInfoOrGetLog = objDeviceDAL.IsAlreadyRunningGetLogDataOrGetUserInfoCommand(asDevId);
                        if (IsGetUserInfoOrGetLog)
                        {
                            asResponseCode = "ERROR_NO_CMD";
                            asTransId = "";
                            asCmdCode = "";
                            return;
                        }
                        asTransId = sDeviceCommandId;
                        asCmdCode = "GET_LOG_DATA";
                        asResponseCode = "OK";
                    }
                    else if (sCommandType == "SET_TIME")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "SET_TIME";
                        string sTimeZone = objDeviceDAL.GetTimeZoneBySerialNumber(asDevId);

                        if ((String.IsNullOrWhiteSpace(sTimeZone)))
                        {
                            sTimeZone = "330";
                        }
                        DateTime dtIndiaTime = DateTime.Now;
                        dtIndiaTime = CommonFunction.GetCurrentTimeByTimeZoneValue(Convert.ToInt16(sTimeZone));
                        var jobjTimeInfo = "{\"time\":\"" + CommonFunction.GetFKTimeString14(dtIndiaTime) + "\"}";
                        CreateBSCommBufferFromString(jobjTimeInfo, out abytCmdParamBin);
                        asResponseCode = "OK";
                    }
                    else if (sCommandType == "SET_COMMAND")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "SET_COMMAND";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);
                    }

                    else if (sCommandType == "SET_USER_INFO" || sCommandType == "Set Bio")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "SET_USER_INFO";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);
                    }
                    else if (sCommandType == "DELETE_USER")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "DELETE_USER";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);
                    }

                    else if (sCommandType == "SET_DEVICE_SETTING")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "SET_DEVICE_SETTING";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);
                    }

                    else if (sCommandType == "GET_USER_INFO")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "GET_USER_INFO";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);
                    }
                    else if (sCommandType == "SET_USER_PASSTIME")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "SET_USER_PASSTIME";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);
                    }
                    else if (sCommandType == "GET_USER_PASSTIME")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "GET_USER_PASSTIME";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);
                    }

                    else if (sCommandType == "SET_DOOR_STATUS")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "SET_DOOR_STATUS";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);

                    }

                    else if (sCommandType == "SET_TIMEZONE")
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = "SET_TIMEZONE";
                        asResponseCode = "OK";
                        abytCmdParamBin = ConvertStringToBytes(CmdParmStr);

                    }

                    else
                    {
                        asTransId = sDeviceCommandId;
                        asCmdCode = sCommandType;
                        asResponseCode = "OK";
                    }

                    objDeviceDAL.UpdateHysoonDeviceCommandStatus(sDeviceCommandId, "", "Running");// just after giving the command in hdatacollector, we should perform this action
                    SendResponseToClient(asResponseCode, asTransId, asCmdCode, abytCmdParamBin, ctx);
                    break;
                }
            }
            else
            {
                asResponseCode = "ERROR_NO_CMD";
                asTransId = "";
                asCmdCode = "";
                SendResponseToClient(asResponseCode, asTransId, asCmdCode, abytCmdParamBin, ctx);
            }
        }
        catch (Exception ex)
        {
            string exc = ex.Message;
            asResponseCode = "ERROR";
            asTransId = "";
            asCmdCode = "";
            abytCmdParamBin = new byte[0];
        }
    }

    private void InsertLiveUsersInfo(Biometric objDevice, DataTable objDataTableSource, string DeviceCommandId, HttpContext ctx)
    {
        DeviceDAL objDeviceDAL = new DeviceDAL();

        string commandType = objDeviceDAL.GetHDeviceCommand(DeviceCommandId);
        if (commandType == "ViewUsersInDevice")
        {
            objDeviceDAL.DeleteLiveUsersBySerialNumber(objDevice.BiometricSerialNumber);

            string mFingersign = "";
            string Name = "";
            string password = "";

            string depid = "";
            string group_id = "";
            string cardid = "64";
            string is_admin = "";
            string sUserId = "";
            string IsFace = "No";
            StringBuilder attendance = new StringBuilder();

            DataTable PinList = new DataTable();
            PinList.Columns.Add("idd", typeof(string));
            PinList.Columns.Add("name", typeof(string));
            PinList.Columns.Add("passd", typeof(string));
            PinList.Columns.Add("deptid", typeof(string));
            PinList.Columns.Add("group_id", typeof(string));
            PinList.Columns.Add("cardid", typeof(string));
            PinList.Columns.Add("is_admin", typeof(string));
            PinList.Columns.Add("fingersign", typeof(string));
            PinList.Columns.Add("IsFace", typeof(string));
            PinList.Columns.Add("DeviceId", typeof(int));
            PinList.Columns.Add("SerialNumber", typeof(string));
            Hashtable columnMapping = new Hashtable();
            columnMapping.Add("idd", "idd");
            columnMapping.Add("name", "name");
            columnMapping.Add("passd", "passd");
            columnMapping.Add("deptid", "deptid");
            columnMapping.Add("group_id", "group_id");
            columnMapping.Add("cardid", "cardid");
            columnMapping.Add("is_admin", "is_admin");
            columnMapping.Add("fingersign", "fingersign");
            columnMapping.Add("IsFace", "IsFace");
            columnMapping.Add("DeviceId", "DeviceId");
            columnMapping.Add("SerialNumber", "SerialNumber");

            foreach (DataRow dr in objDataTableSource.Rows)
            {
                sUserId = dr["idd"].ToString();
                Name = dr["name"].ToString();
                password = dr["passd"].ToString();
                depid = dr["deptid"].ToString();
                group_id = dr["group_id"].ToString();
                cardid = dr["cardid"].ToString();
                is_admin = dr["is_admin"].ToString();
                mFingersign = dr["fingersign"].ToString();
                IsFace = dr["IsFace"].ToString();

                if (is_admin == "0")
                {
                    is_admin = "USER";
                }
                else
                {
                    is_admin = "MANAGER";
                }

                PinList.Rows.Add(sUserId, Name, password, depid, group_id, cardid, is_admin, mFingersign, IsFace, objDevice.BiometricId, objDevice.BiometricSerialNumber);
            }
            DeviceDAL device = new DeviceDAL();
            device.AddLiveDeviceUsersBulkInsert(PinList, "LiveUsersInDevice", columnMapping, objDevice.BiometricId.ToString());
        }
    }
}
