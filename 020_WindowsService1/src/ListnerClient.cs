using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Linq;
using System.Threading;
using System.Data;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace WindowsService1
{
    public class ListnerClient
    {
        public bool IsCaptureLogs;
        public ParallelDatabaseExport objParallelDatabaseExport;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public ListnerClient(bool _IsCaptureLogs, ParallelDatabaseExport _objParallelDatabaseExport)
        {
            System.Data.DataTable objDataTable;
            HttpListener listener;
            SettingsDAL objSettingsDAL = new SettingsDAL();
            string HTTPSServerIpAddress = objSettingsDAL.GetSettingsScalerStr("MasterSettings2", "WebServerIP", "");
            string HTTPSServerPort = objSettingsDAL.GetSettingsScalerStr("MasterSettings2", "WebServerPort", "");
            if (!String.IsNullOrWhiteSpace(HTTPSServerIpAddress))
            {
                IsCaptureLogs = _IsCaptureLogs;
                objParallelDatabaseExport = _objParallelDatabaseExport;
                DataGridDAL objDataGridDAL = new DataGridDAL();
                objDataTable = objDataGridDAL.getDataGridRecords("Device", "", "", "", "");
                if (objDataTable.Rows.Count > 0)
                {
                    // Create a Http server and start listening for incoming connections
                    listener = new HttpListener();
                    string dlurl = "http://" + HTTPSServerIpAddress + ":" + HTTPSServerPort + "/";
                    listener.Prefixes.Add(dlurl);
                    listener.Start();
                    WriteLogFile("Listening on port " + HTTPSServerPort + " and IP " + HTTPSServerIpAddress + "...", null);

                    // Handle requests

                    Thread listenerThread = new Thread(() =>
                    {
                        while (listener.IsListening)
                        {
                            HttpListenerContext ctx = listener.GetContext();
                            HttpListenerResponse response = ctx.Response;
                            HttpListenerRequest request = ctx.Request;
                            string url = ctx.Request.Url.ToString();
                            string sDevId;
                            string sTransID = String.Empty;
                            byte[] abytRequest = new byte[0];
                            string sRequestCode = ctx.Request.Headers["request_code"];
                            try
                            {
                                try
                                {
                                    if (ctx.Request.Headers["trans_id"] != null)
                                    {
                                        sTransID = ctx.Request.Headers["trans_id"];
                                    }
                                }
                                catch { }
                                try
                                {
                                    if (ctx.Request.Headers["cmd_id"] != null)
                                    {
                                        sTransID = ctx.Request.Headers["cmd_id"];
                                    }
                                }
                                catch
                                { }
                                sDevId = ctx.Request.Headers["dev_id"];
                                DataRow dr = objDataTable.Select("SerialNumber='" + (sDevId ?? "").Replace("'", "''") + "'").FirstOrDefault();
                                if (dr != null)
                                {
                                    byte[] abytReceived;
                                    if (GetRequestStreamBytes(out abytReceived, ctx) < 0)
                                    {
                                        WriteLogFile("lenContent is less than 0  ", ctx);
                                        ctx.Response.Close();
                                        continue;
                                    }
                                    int iBlockNo = Convert.ToInt32(ctx.Request.Headers["blk_no"]);
                                    int iBlockLen = Convert.ToInt32(ctx.Request.Headers["blk_len"]);
                                    if (sRequestCode == "realtime_glog")
                                    {
                                        GetDeviceLogs(sDevId, abytReceived, ctx);
                                    }
                                    else if (sRequestCode == "receive_cmd")
                                    {
                                        SendResponseToClientReceiveCommand("ERROR_NO_CMD", sTransID, "", "", ctx);
                                    }
                                    else
                                        if (sRequestCode == "realtime_enroll_data")
                                    {
                                        OnRealtimeEnrollData(sDevId, abytReceived, ctx);
                                    }
                                    else if (sRequestCode == "GET_LOGIMAGE_DATA" || sRequestCode == "realtime_door_status")
                                    {
                                        SendResponseToClient(ctx);
                                    }
                                    else
                                    {
                                        SendResponseToClientReceiveCommand("ERROR_INVLAID_REQUEST_CODE", sTransID, "", "", ctx);
                                    }
                                }
                                else
                                {
                                    ctx.Response.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                WriteLogFile("Error-->" + ex.Message, ctx);
                                try
                                {
                                    ctx.Response.Close();
                                }
                                catch
                                { }
                            }
                        }
                    });

                    // The listener lives as long as the service: stopping the service ends the process.
                    listenerThread.IsBackground = true;
                    listenerThread.Start();
                }
            }
        }

        #region General Functions

        protected void SendResponseToClientReceiveCommand(string asResponseCode, string asTransId, string asCmdCode, string JsonStr, HttpListenerContext ctx)
        {
            WriteLogFile("SendResponseToClient asResponseCode - " + asResponseCode + " and asTransId=" + asTransId + " and asCmdCode=" + asCmdCode.Replace("ERROR_NO_CMD", "NO_CMD") + " and Length of JsonStr=" + JsonStr.Length.ToString(), ctx);
            ctx.Response.AddHeader("response_code", asResponseCode);
            ctx.Response.AddHeader("cmd_code", asCmdCode);
            ctx.Response.AddHeader("trans_id", asTransId);
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.Close();
        }

        protected static void SendResponseToClient(HttpListenerContext ctx)
        {
            ctx.Response.AddHeader("response_code", "OK");
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
            ctx.Response.Close();
        }

        #endregion General Functions
        #region Download Logs

        public void GetDeviceLogs(string asDevId, byte[] abytRequest, HttpListenerContext ctx)
        {
            string sRequest = "";

            byte[] abytRequest1 = abytRequest;
            byte[] abytBlockRequest = new byte[0];

            if (ctx.Request.Url.ToString().ToLower().Contains("aidata.aspx"))
            {
                sRequest = System.Text.Encoding.UTF8.GetString(abytRequest1);
            }
            else
            {
                GetStringAnd1stBinaryFromBSCommBuffer(abytRequest1, out sRequest, out abytBlockRequest);
                if (sRequest.Length == 0)
                {
                    WriteLogFile("Zero request length - ", ctx);
                    ctx.Response.Close();
                    return;
                }
            }
            JObject o = JObject.Parse(sRequest);

            string EnrollNumber = "";
            string LogDate = "";
            string Inoutmode = "";
            if (ctx.Request.Url.ToString().ToLower().Contains("aidata.aspx"))
            {
                EnrollNumber = o["userId"].ToString();
                LogDate = o["time"].ToString();
                if (o["verifyMode"] != null)
                {
                    o["verifyMode"].ToString();
                }
                Inoutmode = (o["inOut"] == null) ? "IN" : o["inOut"].ToString();
                if (o["ioMode"] != null)
                {
                    o["ioMode"].ToString();
                }
            }
            else
            {
                EnrollNumber = o["user_id"].ToString();
                LogDate = o["io_time"].ToString();
                if (o["verify_mode"] != null)
                {
                    o["verify_mode"].ToString();
                }
                if (o["io_mode"] != null)
                {
                    Inoutmode = o["io_mode"].ToString();
                }
            }
            string strLogDate = CommonFunction.ConvertFKTimeToNormalTimeString(LogDate);
            DownloadDataToDatabase(Inoutmode, asDevId, EnrollNumber, strLogDate, "", ctx);
            SendResponseToClient(ctx);
        }

        public void AddUsersBio(string EmployeeCodeInDevice, string EmployeeName, string Password, string CardNumber, string BioVersion, int Privilege, int bioId, string Bio, string DeviceId, string ValidFromDate, string ValidToDate)
        {
            if (ValidFromDate == "1900-0-0")
            {
                ValidFromDate = "2010-01-01";
            }
            if (ValidToDate == "1900-0-0")
            {
                var today = DateTime.Now;
                today = today.AddYears(10);
                ValidToDate = today.ToString("yyyy-MM-dd");
            }
            DeviceDAL objDevicesDAL = new DeviceDAL();
            Hashtable htaddEmployees;
            htaddEmployees = new Hashtable();
            htaddEmployees.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
            htaddEmployees.Add("EmployeeName", EmployeeName);
            htaddEmployees.Add("BioPassword", Password);
            htaddEmployees.Add("CardNumber", CardNumber);
            htaddEmployees.Add("BioVersion", BioVersion);
            htaddEmployees.Add("BioId", bioId);
            htaddEmployees.Add("Bio", Bio);
            htaddEmployees.Add("Privilege", Privilege);
            htaddEmployees.Add("DeviceId", DeviceId);
            htaddEmployees.Add("ValidFromDate", ValidFromDate);
            htaddEmployees.Add("ValidToDate", ValidToDate);
            objDevicesDAL.AddEmployeeBio(htaddEmployees);
        }

        public void DownloadDataToDatabase(string InOutMode, string DeviceSerialNumber, string EnrollNumber, string strLogDate, string Workcode, HttpListenerContext ctx)
        {
            DeviceDAL objDevicesDAL = new DeviceDAL();
            Biometric objBiometric = default(Biometric);
            objBiometric = objDevicesDAL.GetDeviceDetailsbySerialNumber(DeviceSerialNumber, "");
            string Direction = "";
            if (InOutMode.Equals("0"))
            {
                Direction = "in";
            }
            else if (InOutMode.Equals("1"))
            {
                Direction = "out";
            }
            else if (InOutMode.Equals("2"))
            {
                Direction = "out";
            }
            else if (InOutMode.Equals("3"))
            {
                Direction = "in";
            }
            else if (InOutMode.Equals("4"))
            {
                Direction = "in";
            }
            else if (InOutMode.Equals("5"))
            {
                Direction = "out";
            }
            WriteLogFile("Fetch New Log Direction - " + Direction, ctx);
            string AttDirection = Direction;
            if (objBiometric.BiometricDirection == "In Device")
            {
                AttDirection = "in";
            }
            else if (objBiometric.BiometricDirection == "Out Device")
            {
                AttDirection = "out";
            }
            else if (objBiometric.BiometricDirection == "System Direction(In\\Out Device)")
            {
                AttDirection = Direction;
            }
            else if (objBiometric.BiometricDirection == "Alternate In\\Out Device")
            {
                AttDirection = "";
            }
            WriteLogFile("Fetch New Log AttDirection - " + AttDirection, ctx);
            BiometricLogs objBiometricLogs = new BiometricLogs();
            Hashtable htadd = new Hashtable();
            htadd.Add("DeviceId", objBiometric.BiometricId);
            htadd.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            htadd.Add("UserId", EnrollNumber);
            htadd.Add("LogDate", strLogDate);
            htadd.Add("Direction", Direction);
            htadd.Add("AttDirection", AttDirection);
            htadd.Add("WorkCode", Workcode);
            htadd.Add("StatusCode", Workcode);
            htadd.Add("LOGRECORDLOCATION", " ");
            htadd.Add("Lattitude", " ");
            htadd.Add("Longitude", " ");
            htadd.Add("NetworkLattitude", " ");
            WriteLogFile("Hash table Created for New Log", ctx);
            objDevicesDAL.UpdateDeviceLastPingByDeviceId(objBiometric.BiometricId.ToString());
            try
            {
                objDevicesDAL.AddDeviceLogs(htadd, true, "");
                WriteLogFile("Begin to Check DownloadLog on Cloud", ctx);
            }
            catch (Exception ex)
            {
                WriteLogFile(("Error-->" + ex.Message), ctx);
            }
            try
            {
                if (Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport))
                {
                    objDevicesDAL.InsertParallelDatabaseLogs(objBiometric, objParallelDatabaseExport, EnrollNumber, strLogDate, Direction, Workcode.ToString(), "");
                }
            }
            catch (Exception ex)
            {
                WriteLogFile(("Error-->" + ex.Message), ctx);
            }
        }

        public void GetStringAnd1stBinaryFromBSCommBuffer(byte[] abytBSComm, out string asString, out byte[] abytBinary)
        {
            asString = "";
            abytBinary = new byte[0];
            if (abytBSComm.Length < 4)
            {
                return;
            }
            try
            {
                int iStrLen = System.BitConverter.ToInt32(abytBSComm, 0);
                if (iStrLen > (abytBSComm.Length - 4))
                {
                    return;
                }
                if (iStrLen == 0)
                {
                    asString = "";
                }
                else if (abytBSComm[4 + iStrLen - 1] == 0)
                {
                    asString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, iStrLen - 1);
                }
                else
                {
                    asString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, iStrLen);
                }
                int iLenBin = 4 + iStrLen;
                int iBinLen = System.BitConverter.ToInt32(abytBSComm, iLenBin);
                if (iBinLen < 1)
                {
                    return;
                }
                if (iBinLen > (abytBSComm.Length - iLenBin - 4))
                {
                    return;
                }
                abytBinary = new byte[iBinLen];
                System.Buffer.BlockCopy(abytBSComm, iLenBin + 4, abytBinary, 0, iBinLen);
            }
            catch
            { }
        }

        protected int GetRequestStreamBytes(out byte[] abytReceived, HttpListenerContext ctx)
        {
            abytReceived = new byte[0];
            int lenContent = Convert.ToInt32(ctx.Request.Headers["Content-Length"]);

            if (lenContent < 1)
            {
                return 0;
            }

            Stream stmReceived = ctx.Request.InputStream;

            byte[] abytRequest = new byte[lenContent];

            int iTotalRead = 0;
            while (iTotalRead < lenContent)
            {
                int iRead = stmReceived.Read(abytRequest, iTotalRead, lenContent - iTotalRead);
                if (iRead <= 0)
                {
                    return -1;
                }
                iTotalRead += iRead;
            }
            abytReceived = abytRequest;
            return lenContent;
        }

        protected void OnRealtimeEnrollData(string asDevId, byte[] abytRequest, HttpListenerContext ctx)
        {
            try
            {
                AddEmployeeBioData(asDevId, abytRequest, ctx);
                ctx.Response.AddHeader("response_code", "OK");
                ctx.Response.ContentType = "application/octet-stream";
                ctx.Response.AddHeader("Content-Length", Convert.ToString(0));
                ctx.Response.Close();
            }
            catch (Exception)
            {
                ctx.Response.Close();
            }
        }

        public string GetStringFromBSCommBuffer(byte[] abytBSComm)
        {
            if (abytBSComm.Length < 4)
            {
                //Invalid buffer
                return "";
            }
            try
            {
                String sString;

                int iStrLen = System.BitConverter.ToInt32(abytBSComm, 0);

                if (iStrLen > (abytBSComm.Length - 4))
                {
                    //Invalid Buffer than string length
                    return "";
                }

                if (iStrLen == 0)
                {
                    //Empty string
                    return "";
                }
                else if (abytBSComm[4 + iStrLen - 1] == 0)
                {
                    sString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, iStrLen - 1);
                }
                else
                {
                    sString = System.Text.Encoding.UTF8.GetString(abytBSComm, 4, iStrLen);
                }


                return sString;

            }
            catch
            {
                return "";
            }
        }

        private void AddStaffBioData_IndigoFace(string asDevId, byte[] abytRequest, HttpListenerContext ctx)
        {
            string sReq;
            byte[] abytRequest1 = abytRequest;
            byte[] abytEnrollData1 = new byte[0];
            sReq = System.Text.Encoding.UTF8.GetString(abytRequest1);
            WriteLogFile("sRequest length - " + sReq.Length.ToString(), ctx);
            if (sReq.Length == 0)
            {
                ctx.Response.Close();
                return;
            }
            JObject o = JObject.Parse(sReq);
            string mEnrollNumber = o["userId"].ToString().Trim();
            string mName = o["name"].ToString().Trim();
            string mPrivilege = o["privilege"].ToString().Trim();
            string FPTemplate = (o["fps"] == null) ? "" : o["fps"].ToString();
            string FaceTemplate = (o["face"] == null) ? "" : o["face"].ToString();
            string ImageTemplate = (o["photo"] == null) ? "" : o["photo"].ToString();
            if (mPrivilege.Equals("USER") || mPrivilege.Equals("0"))
            {
                mPrivilege = "0";
            }
            else
            {
                mPrivilege = "1";
            }
            string mStartTime = (o["vaildStart"] == null) ? "1900-01-01" : o["vaildStart"].ToString().Trim();
            string mExpiredTime = (o["vaildEnd"] == null) ? "1900-01-01" : o["vaildEnd"].ToString().Trim();
            string mPassword = (o["pwd"] == null) ? "" : o["pwd"].ToString().Trim();
            string mCardNumber = (o["card"] == null) ? "" : o["card"].ToString().Trim();

            if (!string.IsNullOrEmpty(mStartTime))
            {
                if (mStartTime.Contains("1900"))
                {
                    mStartTime = "1900-01-01";
                }
                if (mStartTime.Contains("00000000"))
                {
                    mStartTime = "1900-01-01";
                }
                if (mExpiredTime.Contains("1900"))
                {
                    mExpiredTime = "1900-01-01";
                }
                if (mExpiredTime.Contains("00000000"))
                {
                    mExpiredTime = "1900-01-01";
                }
                if (!(mStartTime.Contains("-")))
                {
                    mStartTime = mStartTime.Substring(0, 4) + "-" + mStartTime.Substring(4, 2) + "-" + mStartTime.Substring(6, 2);
                    if (!mExpiredTime.Contains("-"))
                    {
                        mExpiredTime = mExpiredTime.Substring(0, 4) + "-" + mExpiredTime.Substring(4, 2) + "-" + mExpiredTime.Substring(6, 2);
                    }
                }
                try
                {
                    DateTime dateTime = Convert.ToDateTime(mStartTime);
                    mStartTime = dateTime.ToString("yyyy-MM-dd");
                    dateTime = Convert.ToDateTime(mExpiredTime);
                    mExpiredTime = dateTime.ToString("yyyy-MM-dd");
                }
                catch
                {
                    mStartTime = "1900-01-01";
                    mExpiredTime = "1900-01-01";
                }
            }
            DeviceDAL objDeviceDAL = new DeviceDAL();
            Biometric objBiometric = objDeviceDAL.GetDeviceDetailsbySerialNumber(asDevId, "");
            if (objBiometric == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(FPTemplate))
            {
                string[] FPTemplatesList = JsonConvert.DeserializeObject<string[]>(FPTemplate);
                int bioid = 0;
                foreach (string EachFPTemplate in FPTemplatesList)
                {
                    AddUsersBio(mEnrollNumber, mName, mPassword, mCardNumber, " ", Convert.ToInt16(mPrivilege),
                bioid, EachFPTemplate, objBiometric.BiometricId.ToString(), mStartTime, mExpiredTime);
                    bioid++;
                }
            }

            {
                if (!string.IsNullOrWhiteSpace(FaceTemplate))
                {
                    AddUsersBio(mEnrollNumber, mName, mPassword, mCardNumber, " ", Convert.ToInt16(mPrivilege), 12,
                FaceTemplate, objBiometric.BiometricId.ToString(), mStartTime, mExpiredTime);
                }
                if (!string.IsNullOrWhiteSpace(ImageTemplate))
                {
                    AddUsersBio(mEnrollNumber, mName, mPassword, mCardNumber, " ", Convert.ToInt16(mPrivilege), 15,
                ImageTemplate, objBiometric.BiometricId.ToString(), mStartTime, mExpiredTime);
                }
            }
        }

        private void AddEmployeeBioData(string asDevId, byte[] abytRequest, HttpListenerContext ctx)
        {
            byte[] abytEnrollData1 = new byte[0];
            if (ctx.Request.Url.ToString().ToLower().Contains("aidata.aspx"))
            {
                AddStaffBioData_IndigoFace(asDevId, abytRequest, ctx);
                return;
            }
            JObject o = JObject.Parse(GetStringFromBSCommBuffer(abytRequest));
            string mEnrollNumber = o["user_id"].ToString().Trim();
            System.Data.DataTable dtTemplates = SeprateBioInfo(abytRequest, asDevId, mEnrollNumber, ctx);
            DataRow drPassword = dtTemplates.Select("FID='10'").FirstOrDefault();
            DataRow drCard = dtTemplates.Select("FID='11'").FirstOrDefault();
            string mPrivilege = o["user_privilege"].ToString().Trim() == "USER" ? "0" : "1";
            Biometric objBiometric = new DeviceDAL().GetDeviceDetailsbySerialNumber(asDevId, "");
            foreach (DataRow dr in dtTemplates.Select("FID<>'10' and FID<>'11'"))
            {
                AddUsersBio(mEnrollNumber, o["user_name"].ToString().Trim(), drPassword == null ? "" : drPassword["ParsedValue"].ToString(), drCard == null ? "" : drCard["ParsedValue"].ToString(), " ", Convert.ToInt16(mPrivilege),
                Convert.ToInt32(dr["FID"]), dr["Templates"].ToString(), objBiometric.BiometricId.ToString(), "1900-0-0", "1900-0-0");
            }
        }

        private System.Data.DataTable SeprateBioInfo(byte[] bytCmdResult, string asDevId, string mUserId, HttpListenerContext ctx)
        {
            System.Data.DataTable dtSeperateBioInfo = new System.Data.DataTable();

            dtSeperateBioInfo.Columns.Add("FID", typeof(string));
            dtSeperateBioInfo.Columns.Add("Templates", typeof(string));
            dtSeperateBioInfo.Columns.Add("ParsedValue", typeof(string));
            int BIODATA_FLAG_FP_START = 0;
            int BIODATA_FLAG_FP_END = 9;
            int BIOPHOTO_FLAG_PEMUDA = 10;
            int BIOPHOTO_FLAG_URL = 11;
            int BIODATA_FLAG_FACE = 12;
            int BIODATA_FLAG_START = 13;
            int BIODATA_FLAG_END = 14;
            int BIOPHOTO_FLAG_FACE = 15;
            string bioData_country = "";
            string bioData_ntwk = "";
            byte[] enrollData = new byte[0];
            string sEnroll_Data;
            GetStringAndBinaryFromBSCommBuffer(bytCmdResult, out sEnroll_Data, out enrollData);
            JObject o = JObject.Parse(sEnroll_Data);
            int binCount = 0;
            int maxBINCount = 16;
            int[] binNoArr = new int[maxBINCount];
            try
            {
                if (o["user_photo"] != null)
                {
                    string mBin = o["user_photo"].ToString();
                    if (mBin.Length != 0)
                    {
                        binCount = (GetBinIndex(mBin) - 1);
                        binNoArr[binCount] = BIOPHOTO_FLAG_FACE;
                    }
                }
            }
            catch (Exception ex)
            {

            }
            String mEnrolldata = o["enroll_data_array"].ToString();
            if (mEnrolldata.Equals("null") || mEnrolldata == "null" || mEnrolldata.Length == 0)
            {
                return dtSeperateBioInfo;
            }
            foreach (JObject row in JArray.Parse(o["enroll_data_array"].ToString()).Children<JObject>())
            {
                int mBackupNumber = Convert.ToInt32(row["backup_number"].ToString());
                String mBin = row["enroll_data"].ToString();
                binCount = (GetBinIndex(mBin) - 1);
                binNoArr[binCount] = mBackupNumber;
            }

            for (int country_code = 0; country_code < maxBINCount; country_code++)
            {
                if (binNoArr[country_code] != -1)
                {
                    if (binNoArr[country_code] == BIOPHOTO_FLAG_FACE)
                    {
                        byte[] curEnrollData = new byte[0];
                        int curEnrollDataLen = GetBinarySize(enrollData, out enrollData);
                        GetBinaryData(enrollData, curEnrollDataLen, out curEnrollData, out enrollData);
                        byte[] subArray = new byte[curEnrollDataLen];
                        Array.Copy(curEnrollData, subArray, curEnrollDataLen);
                        string strEnroll = ConvertBytesToString(curEnrollData);
                        dtSeperateBioInfo.Rows.Add(new object[] { BIOPHOTO_FLAG_FACE.ToString(), strEnroll, "" });
                        //Save image
                        try
                        {
                            string isLocation = AppDomain.CurrentDomain.BaseDirectory + "\\DeviceEnrollphoto\\";
                            string sDevPhotoPath = isLocation + asDevId + "_" + mUserId + ".jpg";
                            if (!System.IO.Directory.Exists(isLocation))
                            {
                                System.IO.Directory.CreateDirectory(isLocation);
                            }

                            if (System.IO.File.Exists(sDevPhotoPath))
                            {
                                System.IO.File.Delete(sDevPhotoPath);
                            }
                            System.IO.FileStream fs5 = new System.IO.FileStream(sDevPhotoPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                            fs5.Write(curEnrollData, 0, curEnrollData.Length);
                            fs5.Close();

                            string sEmployeeimages = new EmployeeDAL().GetEmployeeCodeByEmployeeCodeInDevice(mUserId);
                            if (string.IsNullOrWhiteSpace(sEmployeeimages))
                            {
                                sEmployeeimages = mUserId;
                            }
                            string isLocationEmp = AppDomain.CurrentDomain.BaseDirectory + "\\Employee Photos\\";
                            string sEmpPhotoPath = isLocationEmp + sEmployeeimages + ".jpg";
                            if (!System.IO.Directory.Exists(isLocationEmp))
                            {
                                System.IO.Directory.CreateDirectory(isLocationEmp);
                            }
                            if (System.IO.File.Exists(sEmpPhotoPath))
                            {
                                System.IO.File.Delete(sEmpPhotoPath);
                            }
                            System.IO.FileStream fs = new System.IO.FileStream(sEmpPhotoPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                            fs.Write(curEnrollData, 0, curEnrollData.Length);
                            fs.Close();
                        }
                        catch (Exception ex)
                        {
                        }

                    }
                    if (binNoArr[country_code] == BIOPHOTO_FLAG_PEMUDA && binNoArr[country_code] > 0)
                    {
                        byte[] curEnrollData = new byte[0];
                        bioData_ntwk = GetStringFromBSCommBuffer(enrollData);
                        int curEnrollDataLen = GetBinarySize(enrollData, out enrollData);
                        GetBinaryData(enrollData, curEnrollDataLen, out curEnrollData, out enrollData);
                        string strEnroll = ConvertBytesToString(curEnrollData);
                        dtSeperateBioInfo.Rows.Add(new object[] { BIOPHOTO_FLAG_PEMUDA.ToString(), strEnroll, bioData_ntwk });
                    }
                    if (binNoArr[country_code] == BIOPHOTO_FLAG_URL && binNoArr[country_code] > 0)
                    {
                        byte[] curEnrollData = new byte[0];
                        bioData_country = GetStringFromBSCommBuffer(enrollData);
                        int curEnrollDataLen = GetBinarySize(enrollData, out enrollData);
                        GetBinaryData(enrollData, curEnrollDataLen, out curEnrollData, out enrollData);
                        string strEnroll = ConvertBytesToString(curEnrollData);
                        dtSeperateBioInfo.Rows.Add(new object[] { BIOPHOTO_FLAG_URL.ToString(), strEnroll, bioData_country });
                    }
                    if (binNoArr[country_code] == BIODATA_FLAG_FACE && binNoArr[country_code] > 0)
                    {
                        byte[] curEnrollData = new byte[0];
                        int curEnrollDataLen = GetBinarySize(enrollData, out enrollData);
                        GetBinaryData(enrollData, curEnrollDataLen, out curEnrollData, out enrollData);
                        string strEnroll = ConvertBytesToString(curEnrollData);
                        dtSeperateBioInfo.Rows.Add(new object[] { BIODATA_FLAG_FACE.ToString(), strEnroll, "" });
                    }
                    if (binNoArr[country_code] >= BIODATA_FLAG_START && binNoArr[country_code] <= BIODATA_FLAG_END && binNoArr[country_code] > 0)
                    {
                        byte[] curEnrollData = new byte[0];
                        int curEnrollDataLen = GetBinarySize(enrollData, out enrollData);
                        GetBinaryData(enrollData, curEnrollDataLen, out curEnrollData, out enrollData);
                        string strEnroll = ConvertBytesToString(curEnrollData);
                        dtSeperateBioInfo.Rows.Add(new object[] { binNoArr[country_code].ToString(), strEnroll, "" });
                    }
                    if (binNoArr[country_code] >= BIODATA_FLAG_FP_START && binNoArr[country_code] <= BIODATA_FLAG_FP_END)
                    {
                        byte[] curEnrollData = new byte[0];
                        int curEnrollDataLen = GetBinarySize(enrollData, out enrollData);
                        if (curEnrollDataLen > 0)
                        {
                            GetBinaryData(enrollData, curEnrollDataLen, out curEnrollData, out enrollData);
                            string strEnroll = ConvertBytesToString(curEnrollData);
                            dtSeperateBioInfo.Rows.Add(new object[] { binNoArr[country_code].ToString(), strEnroll, "" });
                        }
                    }
                }
            }
            return dtSeperateBioInfo;
        }

        private String ConvertBytesToString(byte[] mbytCurEnrollData)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in mbytCurEnrollData)
            {
                sb.AppendLine(b + "$");
            }
            return sb.ToString().Replace("\r\n", "");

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
                int mInLen;
                mInLen = BitConverter.ToInt32(abytBSCommBuffer, 0);
                if (mInLen > (abytBSCommBuffer.Length - 4))
                {
                    return;
                }
                if (mInLen > 0)
                {
                    asString = System.Text.Encoding.UTF8.GetString(abytBSCommBuffer, 4, mInLen);
                }
                int binLen;
                binLen = abytBSCommBuffer.Length - mInLen - 4;
                if (binLen < 1)
                {
                    return;
                }

                abytBinary = new byte[binLen];
                System.Buffer.BlockCopy(abytBSCommBuffer, mInLen + 4, abytBinary, 0, binLen);
            }
            catch
            {
                return;
            }
        }

        public int GetBinIndex(string aStrBin)
        {
            int iLength = aStrBin.Length;
            if (iLength < 5)
            {
                return -1; //invalid bin file name
            }
            if (aStrBin.Substring(0, 3) != "BIN")
            {
                return -1;//invalid bin file name
            }
            return Convert.ToInt32(aStrBin.Substring(4, iLength - 4));
        }

        public int GetBinarySize(byte[] binary, out byte[] outbinary)
        {
            outbinary = new byte[0];
            if (binary.Length < 4)
            {
                return 0;
            }
            int binaryLen;
            try
            {
                binaryLen = BitConverter.ToInt32(binary, 0);
                if (binaryLen > (binary.Length - 4))
                {
                    return 0; //Invalid data length
                }
                if (binaryLen == 0)
                {
                    //Empty Data
                    return 0;
                }

                outbinary = new byte[binary.Length - 4];
                Array.Copy(binary, 4, outbinary, 0, binary.Length - 4);
            }
            catch
            {
                return 0;
            }
            return binaryLen;
        }

        public int GetBinaryData(byte[] abytCmdParamBin, int length, out byte[] abytParam, out byte[] outbinary)
        {
            outbinary = new byte[0];
            abytParam = new byte[0];
            if (abytCmdParamBin.Length == 0)
            {
                return 0;
            }
            int remainLen;
            try
            {
                remainLen = abytCmdParamBin.Length - length;
                if (remainLen < 0)
                {
                    return 0; //Invalid data length
                }
                outbinary = new byte[remainLen];
                abytParam = new byte[length];
                Array.Copy(abytCmdParamBin, length, outbinary, 0, remainLen);
                Array.Copy(abytCmdParamBin, 0, abytParam, 0, length);
            }
            catch
            {
                return 0;
            }

            return remainLen;
        }

        public void WriteLogFile(string strMessage, HttpListenerContext ctx)
        {
            string DevidID = "";
            if (ctx != null)
            {
                DevidID = ctx.Request.Headers["dev_id"];
            }
            if (Convert.ToBoolean(IsCaptureLogs))
            {
                log.Info("{" + System.DateTime.Now.ToString() + "}" + "OnlineLogsDownload-Device -" + strMessage + " for sDevId-" + DevidID);
            }
        }

        #endregion Download Logs
    }
}
