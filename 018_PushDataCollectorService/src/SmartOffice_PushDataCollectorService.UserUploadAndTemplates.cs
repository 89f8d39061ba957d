/*
 * Queues user-enrollment commands in the DeviceCommands table for a device identified by serial
 * number, and stores device operation logs. UploadUsersToDeviceHysoon returns at once if a
 * matching command is already Pending, Running or Failure. Otherwise it gathers the user's
 * templates through GetEmployeeTemplates_AllModel and reads data versions from the device's stored
 * JSON through GetDeviceInfobySerialNumber. It then inserts a SET_USER_INFO row whose parameter
 * string is a JSON block followed by a binary payload, plus a SET_USER_PASSTIME row for most
 * library versions. FormatDeviceIdList rewrites comma-separated numeric ids before they are
 * spliced into IN clauses. AddDeviceOperationLogs parses OPLOG lines and inserts each one not yet
 * stored.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using log4net;
using log4net.Config;
using MySql.Data.MySqlClient;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Security.Cryptography;
using System.Security;
using System.ServiceProcess;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Xml;

namespace PushDataCollectorService
{
    public partial class SmartOffice_PushDataCollectorService : ServiceBase
    {
        private void UploadUsersToDeviceHysoon(bool IsUseFpDataCovDLL, string EmployeeCodeInDevice, string EmployeeName, string SerialNumber, string CardNumber, string BioPassword, string Privilege, string NSeriesDeviceIds)
        {
            // A Privilege of "0" maps to USER; every other value, including null, becomes MANAGER.
            if (Privilege == "0")
            {
                Privilege = "USER";
            }
            else
            {
                Privilege = "MANAGER";
            }
            string UserDetailTitle = "Upload User " + EmployeeCodeInDevice;
            string GetUserDetailTitle = "GET_USER_INFO " + EmployeeCodeInDevice;
            // The count matches both the upload title and the GET_USER_INFO title for this serial
            // number, so a queued read of the same user also blocks a new upload. Failure rows
            // count too, so a failed command keeps blocking until its status changes.
            string IsAlreadyPendingCommandExists = "select count(*) from DeviceCommands with(nolock) where (Title='" + GetUserDetailTitle.Replace("'", "''") + "' or Title='" + UserDetailTitle.Replace("'", "''") + "') and Status in ('Pending','Running','Failure') and SerialNumber='" + SerialNumber.Replace("'", "''") + "'";

            // with(nolock) is a SQL Server table hint, so it is stripped for every other database
            // type.
            if (DatabaseType != "SQL Server")
            {
                IsAlreadyPendingCommandExists = IsAlreadyPendingCommandExists.Replace("with(nolock)", "");
            }

            // Nothing is written at all unless the count is zero.
            if (eTimeMate_ExecuteScalerServiceint(IsAlreadyPendingCommandExists) == 0)
            {
                string hdevicecmd = "SET_USER_INFO";
                string BioIds = "";
                string FPs = "";
                // The "," delimiter makes both lists comma-separated with a trailing comma.
                // Because FPs is built with AppendLine, every item after the first begins with a
                // line break.
                GetEmployeeTemplates_AllModel(EmployeeCodeInDevice, ref BioIds, ref FPs, NSeriesDeviceIds, ",");
                // DeviceInfo must hold JSON object text, or Parse throws before any command is
                // queued.
                var vDeviceJson = JObject.Parse(GetDeviceInfobySerialNumber(SerialNumber));
                int DeviceFPVersion = 0;
                string FkBinLibVersion = "";
                // A missing key leaves the version at 0 or the library name empty. A present but
                // non-numeric version makes Convert.ToInt32 throw.
                if (vDeviceJson["fp_data_ver"] != null)
                {
                    DeviceFPVersion = Convert.ToInt32((vDeviceJson["fp_data_ver"]).ToString());
                }
                int DeviceFaceVersion = 0;
                if (vDeviceJson["face_data_ver"] != null)
                {
                    DeviceFaceVersion = Convert.ToInt32((vDeviceJson["face_data_ver"]).ToString());
                }
                if (vDeviceJson["fk_bin_data_lib"] != null)
                {
                    FkBinLibVersion = (vDeviceJson["fk_bin_data_lib"]).ToString();
                }
                string Parmdetailstr = "";
                var vSetUserJson = new JObject();
                vSetUserJson.Add("user_id", EmployeeCodeInDevice);
                vSetUserJson.Add("user_name", EmployeeName);
                vSetUserJson.Add("user_privilege", Privilege);
                // The photo is announced as BIN_1 only when backup number 15 is listed, the
                // library is not FKDATAHS100, and UploadUserPhoto is set.
                if (BioIds.Contains("15") && (FkBinLibVersion.ToUpper() != "FKDATAHS100") && UploadUserPhoto)
                {
                    vSetUserJson.Add("user_photo", "BIN_1");
                }

                WriteLogFile(" Set vResultJson");

                List<EnrollData> vEnrollDatas = new List<EnrollData>();
                string[] vArrFPs = FPs.Split(',');
                int Count = 0;
                // Count pairs the nth BioIds item with the nth FPs item. It advances for blank
                // items as well, such as the empty one after the trailing comma.
                foreach (string BioIdVal in BioIds.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(BioIdVal))
                    {
                        // Each backup number is the FID text from UsersFP; a non-numeric item
                        // makes Convert.ToInt16 throw.
                        Int16 FID = Convert.ToInt16(BioIdVal);
                        EnrollData enrollData = new EnrollData();
                        enrollData.BackupNumber = Convert.ToInt16(BioIdVal);
                        byte[] vBytethearr = eTimeMate_Library.CommonFunction.ConvertStringToBytes(vArrFPs[Count]);
                        enrollData.bytData = vBytethearr;
                        vEnrollDatas.Add(enrollData);
                    }
                    Count++;
                }

                // Blocks 10 and 11 carry no data. They receive BIN numbers in the JSON but are
                // skipped when the binary payload is assembled.
                EnrollData enrollDataUserInfoBlock = new EnrollData();
                enrollDataUserInfoBlock.BackupNumber = 10;
                vEnrollDatas.Add(enrollDataUserInfoBlock);

                EnrollData enrollDataMetaDataBlock = new EnrollData();
                enrollDataMetaDataBlock.BackupNumber = 11;
                vEnrollDatas.Add(enrollDataMetaDataBlock);

                WriteLogFile(" Set listEnrollData");

                var EnrollDatalist = new JArray();
                // Numbering example: with BioIds "0,12,15," and the photo enabled, user_photo is
                // BIN_1, then 0 is BIN_2, 12 is BIN_3, 10 is BIN_4 and 11 is BIN_5. Without the
                // photo, 0 becomes BIN_1 and the rest shift down by one. Block 15 never gets its
                // own entry.
                int BIN_Num = 1;
                if (BioIds.Contains("15") && (FkBinLibVersion.ToUpper() != "FKDATAHS100") && UploadUserPhoto)
                {
                    BIN_Num = 2;
                }
                for (int i = 0; i < vEnrollDatas.Count; i++)
                {
                    var EnrollDataObj = new JObject();
                    EnrollData obj = vEnrollDatas[i];
                    if (obj.BackupNumber != 15)
                    {
                        EnrollDataObj.Add("backup_number", obj.BackupNumber);
                        string EnrollDataString = "BIN_" + Convert.ToString(BIN_Num);
                        EnrollDataObj.Add("enroll_data", EnrollDataString);
                        EnrollDatalist.Add(EnrollDataObj);
                        BIN_Num = BIN_Num + 1;
                    }
                }
                // The list always holds at least blocks 10 and 11, so enroll_data_array is always
                // added.
                if (vEnrollDatas.Count > 0)
                {
                    vSetUserJson.Add("enroll_data_array", EnrollDatalist);
                }

                string vJsonCmdParms = vSetUserJson.ToString(Newtonsoft.Json.Formatting.None);
                byte[] btPhotoPacketData = new byte[0];
                byte[] strbyteData = new byte[0];
                // The photo bytes are appended first, matching its BIN_1 position. The following
                // loop then appends the other templates in list order.
                for (int i = 0; i < vEnrollDatas.Count; i++)
                {
                    EnrollData obj = vEnrollDatas[i];
                    if ((obj.BackupNumber == 15) && (FkBinLibVersion.ToUpper() != "FKDATAHS100") && UploadUserPhoto)
                    {
                        AppendBinData(ref btPhotoPacketData, obj.bytData);
                    }
                }

                for (int i = 0; i < vEnrollDatas.Count; i++)
                {
                    EnrollData obj = vEnrollDatas[i];
                    if ((obj.BackupNumber != 10) && (obj.BackupNumber != 11) && (obj.BackupNumber != 15))
                    {
                        // Backup numbers 0 to 9 are finger templates and 12 is face data. Any
                        // other number outside 10, 11 and 15 is appended unconverted.
                        if ((obj.BackupNumber >= 0) && (obj.BackupNumber <= 9))//if advance finger data
                        {
                            if (IsUseFpDataCovDLL)
                            {
                                byte[] btBIOTEMPLATEEX1;
                                // The conversion targets DeviceFPVersion, which is 0 when the
                                // device JSON lacks fp_data_ver. A failed conversion drops this
                                // template from the payload through continue.
                                if (!ConvertFpDataForDestFK(obj.bytData, DeviceFPVersion, out btBIOTEMPLATEEX1))
                                {
                                    continue;
                                }
                                obj.bytData = btBIOTEMPLATEEX1;
                            }
                        }
                        //face data
                        else if (obj.BackupNumber == 12)
                        {
                            if (IsUseFpDataCovDLL)
                            {
                                byte[] btBIODATA1;
                                // Face data is converted toward DeviceFaceVersion, and a failed
                                // conversion skips the block the same way.
                                if (!ConvFaceDataForCurFK(obj.bytData, DeviceFaceVersion, out btBIODATA1))
                                {
                                    continue;
                                }
                                obj.bytData = btBIODATA1;
                            }
                        }

                        AppendBinData(ref btPhotoPacketData, obj.bytData);
                    }
                }

                WriteLogFile("AppendBinData successfully");

                // The password buffer and then the card-number buffer follow the templates. Each
                // is built by CreateBSCommBufferFromString and appended in that order.
                byte[] btPasswordTotalData = new byte[0];
                CreateBSCommBufferFromString(BioPassword, out btPasswordTotalData);
                ConcateByteArray(ref btPhotoPacketData, btPasswordTotalData);

                byte[] btCardnoTotalData = new byte[0];
                CreateBSCommBufferFromString(CardNumber, out btCardnoTotalData);
                ConcateByteArray(ref btPhotoPacketData, btCardnoTotalData);

                // The final buffer is the JSON block followed by the whole payload, so the JSON
                // always comes first.
                CreateBSCommBufferFromString(vJsonCmdParms, out strbyteData);
                ConcateByteArray(ref strbyteData, btPhotoPacketData);

                // The byte buffer is turned into text so it fits the CmdParmStr column; its single
                // quotes are doubled in the insert.
                Parmdetailstr = ConvertBytesToString(strbyteData);

                WriteLogFile("set CmdParmStr");

                // The row is queued as Pending with ExecutionDate 1900-01-01 00:00:00.
                // DeviceCommand holds the employee code, and the title matches the one checked by
                // the pending query.
                string SQLCommand = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,HDeviceCommand,CmdParmStr,CommandFrom) " +
                "values('" + UserDetailTitle.Replace("'", "''") + "','" + EmployeeCodeInDevice.Replace("'", "''") + "','" + SerialNumber.Replace("'", "''") + "','Pending','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01 00:00:00','" + hdevicecmd + "','" + Parmdetailstr.Replace("'", "''") + "','MasterService')";
                eTimeMate_ExecuteNonQuery(SQLCommand);

                // Library names are compared in upper case. FKDATAHS100 and FKDATAHS101 skip the
                // pass-time command, while an empty name, meaning the key was absent, still queues
                // it.
                if ((FkBinLibVersion.ToUpper() != "FKDATAHS100") && (FkBinLibVersion.ToUpper() != "FKDATAHS101"))
                {
                    UserDetailTitle = "Set User Pass Time";
                    hdevicecmd = "SET_USER_PASSTIME";
                    vSetUserJson = new JObject();
                    var vSetDefaultBellOnJson = new JArray();
                    string UID = EmployeeCodeInDevice;
                    // The validity window runs from three years before now to ten years after,
                    // formatted as yyyyMMdd.
                    string Valide_Date_start = (DateTime.Now.AddYears(-3)).ToString("yyyyMMdd");
                    string Valide_Date_end = (DateTime.Now.AddYears(10)).ToString("yyyyMMdd");
                    vSetUserJson.Add("user_id", UID);
                    vSetUserJson.Add("Valide_Date_start", Valide_Date_start);
                    vSetUserJson.Add("Valide_Date_end", Valide_Date_end);
                    // Week_TimeZone_No receives seven entries, all "1".
                    vSetDefaultBellOnJson.Add("1");
                    vSetDefaultBellOnJson.Add("1");
                    vSetDefaultBellOnJson.Add("1");
                    vSetDefaultBellOnJson.Add("1");
                    vSetDefaultBellOnJson.Add("1");
                    vSetDefaultBellOnJson.Add("1");
                    vSetDefaultBellOnJson.Add("1");
                    vSetUserJson.Add("Week_TimeZone_No", vSetDefaultBellOnJson);
                    vJsonCmdParms = vSetUserJson.ToString(Newtonsoft.Json.Formatting.None);

                    byte[] strCmdbyteData = new byte[0];
                    // The pass-time command carries only the JSON block, with no binary payload.
                    // Its own title is not covered by the pending check above.
                    CreateBSCommBufferFromString(vJsonCmdParms, out strCmdbyteData);
                    Parmdetailstr = ConvertBytesToString(strCmdbyteData);
                    SQLCommand = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,HDeviceCommand,CmdParmStr,CommandFrom) " +
                                 "values('" + UserDetailTitle + "','" + EmployeeCodeInDevice.Replace("'", "''") + "','" + SerialNumber.Replace("'", "''") + "','Pending','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01 00:00:00','" + hdevicecmd + "','" + Parmdetailstr.Replace("'", "''") + "','MasterService')";
                    eTimeMate_ExecuteNonQuery(SQLCommand);
                }
            }
        }

        public string GetDeviceInfobySerialNumber(string SerialNumber)
        {
            // top 1 returns a single DeviceInfo value even when several devices share the serial
            // number.
            string IsDeviceExistsSQL = "select top 1 DeviceInfo from Devices where SerialNumber='" + SerialNumber.Replace("'", "''") + "'";
            return eTimeMate_ExecuteScalerServiceStr(IsDeviceExistsSQL);
        }

        /// <summary>
        /// BioIds is appended to rather than reset, so callers pass it in empty. FPs is
        /// overwritten. Rows are deduplicated by FID, and the first row wins. A null FID counts as
        /// 0, so it occupies slot 0 while adding its fingerprint to FPs and nothing to BioIds.
        /// </summary>
        public void GetEmployeeTemplates_AllModel(string EmployeeCodeInDevice, ref string BioIds, ref string FPs, string DeviceIds, string Delimiter = "$")
        {
            List<int> bioIdList = new List<int>();
            string vCmdText = string.Empty;
            // The device ids pass through FormatDeviceIdList, so only numeric text reaches the IN
            // clause.
            vCmdText = "select * from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice.Replace("'", "''") + "' and DeviceId in (" + FormatDeviceIdList(DeviceIds) + ")";
            DataTable myTable = new DataTable();
            DataTable dt = eTimeMate_FillDataTable(vCmdText);
            StringBuilder vbuilder = new StringBuilder();
            int tmpFID;
            foreach (DataRow drow in dt.Rows)
            {
                if (drow["FID"] != DBNull.Value)
                {
                    // Convert.ToInt16 throws for FID values above 32767 or non-numeric ones.
                    tmpFID = Convert.ToInt16(drow["FID"]);
                }
                else
                {
                    tmpFID = 0;
                }

                if (bioIdList.IndexOf(tmpFID) < 0)
                {
                    bioIdList.Add(tmpFID);
                    if (drow["FingerPrint"].ToString() != "")
                    {
                        vbuilder.AppendLine(drow["FingerPrint"].ToString() + Delimiter);
                    }
                    if (drow["FID"].ToString() != "")
                    {
                        BioIds = BioIds + drow["FID"].ToString() + Delimiter;
                    }
                }
            }
            FPs = vbuilder.ToString();
        }

        /// <summary>
        /// This U-series variant deduplicates by the FaceId text instead of FID. Rows whose FaceId
        /// is null share the empty-string slot, so only the first of them contributes a
        /// fingerprint.
        /// </summary>
        public void GetEmployeeTemplates_USeriesModel(string EmployeeCodeInDevice, ref string BioIds, ref string FPs, string DeviceIds, string Delimiter = "$")
        {
            List<string> bioIdList = new List<string>();
            string vCmdText = "select * from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice.Replace("'", "''") + "' and DeviceId in (" + FormatDeviceIdList(DeviceIds) + ")";

            DataTable dt = eTimeMate_FillDataTable(vCmdText);

            StringBuilder vbuilder = new StringBuilder();
            foreach (DataRow drow in dt.Rows)
            {
                string tmpFID = (drow["FaceId"] == DBNull.Value) ? "" : drow["FaceId"].ToString();
                int tmpDeviceId;
                if (drow["DeviceId"] != DBNull.Value)
                {
                    tmpDeviceId = Convert.ToInt16(drow["DeviceId"]);
                }
                if (bioIdList.IndexOf(tmpFID) < 0)
                {
                    bioIdList.Add(tmpFID);
                    if (drow["FingerPrint"].ToString() != "")
                    {
                        vbuilder.AppendLine(drow["FingerPrint"].ToString() + Delimiter);
                    }
                    if (drow["FaceId"].ToString() != "")
                    {
                        BioIds = BioIds + drow["FaceId"].ToString() + Delimiter;
                    }
                }
            }
            dt.Dispose();
            FPs = vbuilder.ToString();
        }

        /// <summary>
        /// Example: " 5, 007,,12" becomes "5,7,12". Null or all-blank input gives an empty string.
        /// A non-numeric item throws FormatException, and a value beyond the long range throws
        /// OverflowException.
        /// </summary>
        private static string FormatDeviceIdList(string DeviceIds)
        {
            List<string> ids = new List<string>();
            foreach (string id in (DeviceIds ?? "").Split(','))
            {
                if (!string.IsNullOrWhiteSpace(id))
                {
                    ids.Add(long.Parse(id.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                }
            }
            return string.Join(",", ids);
        }

        public void AddDeviceOperationLogs(string strdata, string DeviceId)
        {
            try
            {
                string SerialNumber = "";
                // DeviceId is parsed as a long before it is concatenated. A bad value throws into
                // the catch below, where it is logged.
                string SQLCommand = "select SerialNumber from devices where DeviceId=" + long.Parse(DeviceId.Trim(), CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                SerialNumber = eTimeMate_ExecuteScalerServiceStr(SQLCommand);
                // The device text is split into lines on '\n'. Only lines containing OPLOG are
                // handled, with tab-separated fields: field 0 is "OPLOG <code>" and field 2 is the
                // time.
                string[] sArray = strdata.Split('\n');

                foreach (string str in sArray)
                {
                    if (!string.IsNullOrWhiteSpace(str) && str.Contains("OPLOG"))
                    {
                        string[] OpLogArr = str.Split('\t');
                        // Removing the "OPLOG " prefix leaves the code text. Any parse failure
                        // here or on the time leaves the loop, so later lines in this call are not
                        // stored.
                        Int16 OpLogCode = Convert.ToInt16(OpLogArr[0].Replace("OPLOG ", ""));
                        DateTime opTimings = Convert.ToDateTime(OpLogArr[2]);
                        // Only the serial number and the time are compared. A second entry in the
                        // same second is therefore skipped whatever its code.
                        SQLCommand = "Select 1 from DeviceOperationLogs where SerialNumber='" + SerialNumber.Replace("'", "''") + "' and DeviceOperationLogExecutedOn='" + opTimings.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                        if (eTimeMate_ExecuteScalerServiceint(SQLCommand) == 0)
                        {
                            SQLCommand = "Insert into DeviceOperationLogs(DeviceOperationLogCode, DeviceOperationLogExecutedOn, SerialNumber) values(" + OpLogCode.ToString() + ",'" + opTimings.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SerialNumber.Replace("'", "''") + "')";
                            eTimeMate_ExecuteNonQuery(SQLCommand);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error whose message names the table leads to a CREATE TABLE for SQL Server
                // or Oracle. Other database types do nothing, and the lines from the failed call
                // are not retried here.
                if (ex.Message.ToUpper().Contains("DEVICEOPERATIONLOGS"))
                {
                    if (DatabaseType == "SQL Server")
                    {
                        // The insert never sets DEVICEOPERATIONLOGSID, and this SQL Server
                        // definition leaves it nullable.
                        string CreateDeviceOperationLogs = "CREATE TABLE dbo.DEVICEOPERATIONLOGS(DEVICEOPERATIONLOGSID  " +
                                                           " int, DEVICEOPERATIONLOGCODE int, DEVICEOPERATIONLOGEXECUTEDON DATETime " +
                                                           ", SERIALNUMBER VARCHAR(50))";
                        eTimeMate_ExecuteNonQuery(CreateDeviceOperationLogs);
                    }
                    if (DatabaseType == "Oracle")
                    {
                        string CreateDeviceOperationLogs = "CREATE TABLE DEVICEOPERATIONLOGS(DEVICEOPERATIONLOGSID  " +
                                                             " NUMBER(10,0), DEVICEOPERATIONLOGCODE NUMBER(10,0) NOT NULL, DEVICEOPERATIONLOGEXECUTEDON DATE NOT NULL" +
                                                             ", SERIALNUMBER VARCHAR2(50) NOT NULL)";
                        eTimeMate_ExecuteNonQuery(CreateDeviceOperationLogs);
                    }
                }
                else
                {
                    // Every other error is only logged, with the current time and the exception
                    // message.
                    log.Info("Error-" + System.DateTime.Now.ToString() + "-" + "AddDeviceOperationLogs" + "--->" + ex.Message); 
                }
            }
        }
    }
}
