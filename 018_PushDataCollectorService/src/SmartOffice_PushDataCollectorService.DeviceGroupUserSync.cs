/*
 * Fans a user's enrollment data out from one device to the other devices in its device group by
 * queuing rows in the DeviceCommands table. Each AutoSyncUsersByDeviceGroup method follows the
 * same path: it looks up the source device's group, loads the group's devices, and skips any
 * device that already holds the record or already has a matching queued command. It then writes a
 * command in the format that device model expects: tab-separated DATA UPDATE lines, or
 * Base64-encoded JSON. UploadUsersInBiometricNV536Series builds one JSON user record from
 * templates gathered elsewhere and queues it for a single serial number.
 * IsContainsSpecialCharacter is a standalone substring filter over request text.
 */
using System;
using MySql.Data.MySqlClient;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Authentication;
using System.Collections.Concurrent;
using RestSharp;
using System.ServiceProcess;
using System.Data;


namespace PushDataCollectorService
{
    public partial class SmartOffice_PushDataCollectorService : ServiceBase
    {
        /// <summary>
        /// Returns true as soon as any listed substring appears in the text, and false otherwise.
        /// The matches are ordinal and case-sensitive, so "delete " is caught but "DELETE " is not.
        /// </summary>
        public static bool IsContainsSpecialCharacter(string BodyParameter)
        {
            // Null, empty or whitespace-only input skips every check and falls through to false.
            if (!string.IsNullOrWhiteSpace(BodyParameter))
            {
                if (BodyParameter.Contains(";")) // prevents most sql injections
                {
                    return true;
                }
                else if (BodyParameter.Contains("'") && BodyParameter.Contains("&filter=") == false) // prevents sql injections like 1=1, 1=2, 1=3, ..
                {
                    return true;
                }
                else if (BodyParameter.Contains("delete ") || BodyParameter.Contains("delete+")) // prevents deletion of data, in sql injection
                {
                    return true;
                }
                else if (BodyParameter.Contains("drop ") || BodyParameter.Contains("drop+")) // prevents deletion of tables, in sql injection
                {
                    return true;
                }
                else if (BodyParameter.Contains("truncate ") || BodyParameter.Contains("truncate+")) // prevents deletion of all records in a table, in sql injection
                {
                    return true;
                }
                else if (BodyParameter.Contains("select* ") || BodyParameter.Contains("select*+")) // select* before table name, in sql injection
                {
                    return true;
                }
                else if (BodyParameter.Contains("select*from ") || BodyParameter.Contains("select*from+")) // select*from before table name, in sql injection
                {
                    return true;
                }
                else if (BodyParameter.Contains("nslookup ") || BodyParameter.Contains("nslookup+")) // prevents cmd shell external url access, in sql injection
                {
                    return true;
                }
                else if (BodyParameter.Contains("sleep(")) // this is the way intrusion testing done
                {
                    return true;
                }
                else if (BodyParameter.Contains("\\/")) // \/ can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("select ") && BodyParameter.Contains("from ")) // select followd by from can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("sp_configure")) // sp_configure can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("xp_cmdshell")) // xp_cmdshell can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("<script>")) // <script> can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("--")) // -- can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("<")) // < can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("||")) // || can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("|")) // | can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("exec ")) // exec can cause issues
                {
                    return true;
                }
                else if (BodyParameter.Contains("dbcc ")) // dbcc can cause issues
                {
                    return true;
                }
            }
            // Reached only when no check matched, or when the input was blank.
            return false;
        }

        /// <summary>
        /// Queues a user-info upload for every device in the source device's group that does not
        /// already hold this exact user record. The per-device checks are repeated inside the loop,
        /// so calling this again for the same user queues nothing new while an earlier command is
        /// still pending or running.
        /// </summary>
        private void AutoSyncUsersByDeviceGroup_BasicInfo(int DeviceId, string EmployeeCodeInDevice, string EmployeeName, string Privilege, string BioPassword, string CardNumber, string ValidFromDate, string ValidToDate, int IsUserBlock)
        {
            WriteLogFile("Started AutoSyncUsers Service Basic Info");

            // The DeviceGroupId>1 filter means only a group id above 1 is returned. Groups 0 and 1
            // leave no group to sync, provided the scalar helper yields 0 when no row matches.
            string Query = "SELECT DeviceGroupId FROM Devices where DeviceGroupId>1 AND DeviceId=" + Convert.ToString(DeviceId);
            int DeviceGroupId = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));

            DataTable tbDeviceDetails = new DataTable();
            // With no usable group, the DataTable stays empty and the loop below does nothing.
            // This query also leaves out devices whose DeviceId is 5 or lower.
            if (DeviceGroupId > 0)
            {
                Query = "SELECT * FROM Devices where DeviceId>5 AND DeviceGroupId=" + Convert.ToString(DeviceGroupId) + "";
                tbDeviceDetails = eTimeMate_FillDataTable(Query);
            }
            // The source device is not excluded here, but it normally already has a matching
            // employeesbio row, so the check below skips it.
            foreach (DataRow dr in tbDeviceDetails.Rows)
            {
                // DBNull columns become "" or "0", so a device with no serial or model still runs
                // through the checks but matches no model branch.
                string SerialNumberTemp = (dr["SerialNumber"] == System.DBNull.Value) ? "" : Convert.ToString(dr["SerialNumber"]);
                string DeviceId_Temp = (dr["DeviceId"] == System.DBNull.Value) ? "0" : Convert.ToString(dr["DeviceId"]);
                string DeviceModelTemp = (dr["DeviceModel"] == System.DBNull.Value) ? "" : Convert.ToString(dr["DeviceModel"]);


                // The stored row must match name, code, password and card all at once. A change to
                // any one of them, such as a new card number, counts as "not present" and causes a
                // re-upload.
                Query = "select 1 from employeesbio where DeviceId=" + DeviceId_Temp + " and EmployeeName='" + EmployeeName + "' and EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioPassword='" + BioPassword + "' and CardNumber='" + CardNumber + "'";
                int TotalCnt = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));
                if (TotalCnt == 0)
                {
                    // This second check runs only when the user is missing from employeesbio. It
                    // stops a duplicate while a command with the same title is still Pending or
                    // Running for this serial. Failed commands do not block a new one.
                    Query = "SELECT  1 FROM DeviceCommands WHERE Title='Upload User " + EmployeeCodeInDevice + "' AND SerialNumber='" + SerialNumberTemp + "' AND (Status='Pending' OR Status='Running')";
                    TotalCnt = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));
                }
                if (TotalCnt == 0)
                {
                    WriteLogFile("AutoSyncUsers Service Basic Info-->DeviceModel-" + DeviceModelTemp + " and SerialNumber-" + SerialNumberTemp + " and EmployeeCodeInDevice-" + EmployeeCodeInDevice);
                    // Model strings other than the two handled below queue nothing, even though
                    // they pass both checks.
                    if (DeviceModelTemp == "Smart3") //Smart3
                    {
                        // The fields are joined by tab characters into one DATA UPDATE USERINFO
                        // line, with Privilege copied through as given.
                        string CommandString = "DATA UPDATE USERINFO PIN=" + EmployeeCodeInDevice + "\tName=" + EmployeeName + "\tPri=" + Privilege;
                        // A card of "" or "0" is left out entirely. For example, CardNumber "0"
                        // produces only PIN, Name and Pri.
                        if ((CardNumber != "") && (CardNumber != "0"))
                            CommandString = CommandString + "\tCard=" + CardNumber;

                        string DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice;
                        // The command is stored as Pending with a placeholder ExecutionDate of
                        // 1900-01-01. The same text goes into both DeviceCommand and
                        // HDeviceCommand, and CmdParmStr is left empty.
                        Query = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,HDeviceCommand,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','" + CommandString + "','','MasterService')";
                        eTimeMate_ExecuteNonQuery(Query);
                    }
                    else if (DeviceModelTemp == "U Series") // U Series
                    {
                        // The title gets the " Person Create" suffix, so it differs from the
                        // "Upload User X" title checked above. Because of this, a pending JSON
                        // command does not match the duplicate check on the next call.
                        string DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice + " Person Create";
                        string CommandString = "person/create";

                        JObject jObject1 = new JObject();
                        jObject1.Add("id", EmployeeCodeInDevice);
                        jObject1.Add("name", EmployeeName);

                        // The idcardNum key is always present. It is set to "" when there is no
                        // card, unlike the text command, which drops the field.
                        if (!string.IsNullOrWhiteSpace(CardNumber))
                            jObject1.Add("idcardNum", CardNumber);
                        else
                            jObject1.Add("idcardNum", "");

                        jObject1.Add("iDNumber", "");
                        jObject1.Add("facePermission", 2);
                        jObject1.Add("idCardPermission", 2);
                        jObject1.Add("faceAndCardPermission", 1);
                        jObject1.Add("iDPermission", 2);
                        jObject1.Add("tag", "");
                        jObject1.Add("phone", "");

                        // Password fields are added only when a password exists, so a user without
                        // one has no password keys in the payload.
                        if (!string.IsNullOrWhiteSpace(BioPassword))
                        {
                            jObject1.Add("password", BioPassword);
                            jObject1.Add("passwordPermission", 2);
                        }

                        jObject1.Add("role", 0);
                        jObject1.Add("type", 1);

                        JObject jObject = new JObject();
                        jObject.Add("person", jObject1);
                        // taskNo is stored as the literal placeholder text, not as an id. The
                        // insert does not yet know the DeviceCommands row id.
                        jObject.Add("taskNo", "$$DeviceCommandId$$");
                        jObject.Add("interfaceName", "person/create");
                        jObject.Add("result", true);

                        // The compact JSON is Base64-encoded from ASCII bytes. Any non-ASCII
                        // character in a name becomes '?' before encoding.
                        string CmdParmStr = jObject.ToString(Formatting.None);
                        string EncCmdParmStr = Convert.ToBase64String(Encoding.ASCII.GetBytes(CmdParmStr));

                        Query = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,HDeviceCommand,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','" + CommandString + "','" + EncCmdParmStr + "','MasterService')";
                        eTimeMate_ExecuteNonQuery(Query);
                    }
                }
            }
        }
        /// <summary>
        /// Queues fingerprint templates across the group. It uses the same group lookup and
        /// two-step duplicate check as the basic-info sync, keyed on employee code and FID. Only
        /// the tab-separated command model is handled; devices of any other model are checked but
        /// get no command.
        /// </summary>
        private void AutoSyncUsersByDeviceGroup_FingerPrint(int DeviceId, string EmployeeCodeInDevice, string EmployeeName, string FID, string FingerPrint)
        {
            WriteLogFile("Started AutoSyncUsers Service FingerPrint");

            string Query = "SELECT DeviceGroupId FROM Devices where DeviceGroupId>1 AND DeviceId=" + Convert.ToString(DeviceId);
            int DeviceGroupId = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));

            DataTable tbDeviceDetails = new DataTable();
            if (DeviceGroupId > 0)
            {
                // Unlike the basic-info query, this has no DeviceId>5 filter and includes the
                // source device. The source device is normally skipped because its usersfp row
                // already exists.
                Query = "SELECT * FROM Devices where DeviceGroupId=" + Convert.ToString(DeviceGroupId) + "";
                tbDeviceDetails = eTimeMate_FillDataTable(Query);
            }
            foreach (DataRow dr in tbDeviceDetails.Rows)
            {
                string SerialNumberTemp = (dr["SerialNumber"] == System.DBNull.Value) ? "" : Convert.ToString(dr["SerialNumber"]);
                string DeviceModelTemp = (dr["DeviceModel"] == System.DBNull.Value) ? "" : Convert.ToString(dr["DeviceModel"]);
                string DeviceId_Temp = (dr["DeviceId"] == System.DBNull.Value) ? "0" : Convert.ToString(dr["DeviceId"]);

                // Duplicates are judged per finger: the same employee with a different FID is
                // treated as new.
                Query = "select 1 from usersfp where DeviceId=" + DeviceId_Temp + " and EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and FID='" + FID + "'";
                int TotalCnt = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));

                if (TotalCnt == 0)
                {
                    // Only Pending commands are counted here, so a Running upload for the same
                    // finger does not block a second one.
                    Query = "SELECT  1 FROM DeviceCommands WHERE Title='Upload User " + EmployeeCodeInDevice + " Fingerprint " + FID + "' AND SerialNumber='" + SerialNumberTemp + "' AND Status='Pending'";
                    TotalCnt = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));
                }
                if (TotalCnt == 0)
                {
                    WriteLogFile("AutoSyncUsers Service Basic Info-->Fingerprint-" + DeviceModelTemp + " and SerialNumber-" + SerialNumberTemp + " and EmployeeCodeInDevice-" + EmployeeCodeInDevice);
                    // Two commands are queued in order, the user record first and then the
                    // template, each with its own title.
                    if (DeviceModelTemp == "Smart3")
                    {
                        // The privilege is fixed at 0 here, whatever the user's privilege is
                        // elsewhere.
                        string CommandString = "DATA UPDATE USERINFO PIN=" + EmployeeCodeInDevice + "\tName=" + EmployeeName + "\tPri=0";

                        string DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice;
                        Query = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,HDeviceCommand,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','" + CommandString + "','','MasterService')";
                        eTimeMate_ExecuteNonQuery(Query);

                        // This title matches the one checked above, so only this second insert
                        // takes part in the duplicate check.
                        DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice + " Fingerprint " + Convert.ToString(FID);
                        CommandString = "DATA UPDATE FINGERTMP PIN=" + EmployeeCodeInDevice + "\tFID=" + FID + "\tTMP=" + FingerPrint;

                        // This insert leaves out the HDeviceCommand column that the user-record
                        // insert sets.
                        Query = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','','MasterService')";
                        eTimeMate_ExecuteNonQuery(Query);
                    }
                }
            }
        }
        /// <summary>
        /// Queues face, palm or photo data to the other devices in the source device's group. It
        /// reuses the usersfp and DeviceCommands checks keyed on employee code and FID. Which
        /// payload goes out depends on the target model, on whether the source device is flagged
        /// IsAIDevice, and on BioType.
        /// </summary>
        private void AutoSyncUsersByDeviceGroup_Face(int DeviceId, string EmployeeCodeInDevice, string BioVersion, string FID, string FingerPrint, string BioType, string Size, string FaceId, string MajorVer, string MinorVer)
        {
            WriteLogFile("Started AutoSyncUsers Service Face");

            string Query = "SELECT DeviceGroupId FROM Devices where DeviceGroupId>1 AND DeviceId=" + Convert.ToString(DeviceId);
            int DeviceGroupId = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));

            // The IsAIDevice flag is read from the source device, not from each target, and drives
            // the branch choice for every device in the loop.
            Query = "SELECT IsAIDevice FROM Devices where DeviceId=" + Convert.ToString(DeviceId);
            int IsAIDevice = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));

            DataTable tbDeviceDetails = new DataTable();
            if (DeviceGroupId > 0)
            {
                // The source device is excluded by id, so the log count below reports only the
                // other devices in the group.
                Query = "SELECT * FROM Devices where DeviceGroupId=" + Convert.ToString(DeviceGroupId) + " and DeviceId<>" + Convert.ToString(DeviceId) + "";
                tbDeviceDetails = eTimeMate_FillDataTable(Query);
            }
            WriteLogFile("AutoSyncUsers Service Basic Info--> EmployeeCodeInDevice-" + EmployeeCodeInDevice+ " total Slave Devices - "+ tbDeviceDetails.Rows.Count.ToString());
            foreach (DataRow dr in tbDeviceDetails.Rows)
            {
                string SerialNumberTemp = (dr["SerialNumber"] == System.DBNull.Value) ? "" : Convert.ToString(dr["SerialNumber"]);
                string DeviceModelTemp = (dr["DeviceModel"] == System.DBNull.Value) ? "" : Convert.ToString(dr["DeviceModel"]);
                string DeviceId_Temp = (dr["DeviceId"] == System.DBNull.Value) ? "0" : Convert.ToString(dr["DeviceId"]);

                // The same usersfp table is used for fingerprints, so a row with this FID on a
                // target device suppresses the face upload too.
                Query = "select 1 from usersfp where DeviceId=" + DeviceId_Temp + " and EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and FID='" + FID + "'";
                int TotalCnt = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));

                WriteLogFile("AutoSyncUsers Service Basic Info--> EmployeeCodeInDevice-" + EmployeeCodeInDevice + " and SerialNumber-" +SerialNumberTemp+" TotalCount UsersFp - "+ TotalCnt.ToString());

                if (TotalCnt == 0)
                {
                    // The checked title includes the FID. The non-AI photo title below ends in "
                    // Face " with no FID, so it will not match this check.
                    Query = "SELECT  1 FROM DeviceCommands WHERE Title='Upload User " + EmployeeCodeInDevice + " Face " + FID + "' AND SerialNumber='" + SerialNumberTemp + "' AND Status='Pending'";
                    TotalCnt = Convert.ToInt32(eTimeMate_ExecuteScalerServiceint(Query));
                }

                WriteLogFile("AutoSyncUsers Service Basic Info--> EmployeeCodeInDevice-" + EmployeeCodeInDevice + " and SerialNumber-" + SerialNumberTemp + " TotalCount DeviceCommands - " + TotalCnt.ToString());

                if (TotalCnt == 0)
                {
                    WriteLogFile("AutoSyncUsers Service Basic Info-->Face-" + DeviceModelTemp + " and SerialNumber-" + SerialNumberTemp + " and EmployeeCodeInDevice-" + EmployeeCodeInDevice);

                    if (DeviceModelTemp == "Smart3")
                    {
                        string DeviceCommandTitle = "";
                        string CommandString = "";
                        string Query2 = "";

                        // When the source is not an AI device, the photo comes from the repository
                        // path in MasterSettings via GetEmployeeBase64String.
                        if (Convert.ToBoolean(IsAIDevice) == false)
                        {
                            DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice + " Face ";
                            // If no photo file exists, Base64Str is "". The command is still
                            // queued, with Size=0 and empty Content.
                            string Base64Str = GetEmployeeBase64String(EmployeeCodeInDevice);
                            // Size is the length of the Base64 text, not of the raw file. For
                            // example, a 3000-byte JPEG gives 4000 Base64 characters, so
                            // Size=4000.
                            CommandString = "DATA UPDATE BIOPHOTO PIN=" + EmployeeCodeInDevice + "\tFileName=" + EmployeeCodeInDevice + ".jpg\tType=9\tSize=" + Base64Str.Length.ToString() + "\tContent=" + Base64Str;
                            Query2 = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','','MasterService')";
                            eTimeMate_ExecuteNonQuery(Query2);
                        }
                        else
                        {
                            // For an AI source device, a palm template is queued first when
                            // BioType is "Palm". The photo step below runs for every BioType.
                            if (BioType == "Palm")
                            {
                                //*************************************************** Palm ***************************************************
                                DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice + " Face " + Convert.ToString(FID);
                                // Trim and Replace remove any "Tmp=" text from the template, so
                                // input that already carries the prefix does not end up as
                                // "Tmp=Tmp=...".
                                CommandString = "DATA UPDATE BIODATA Pin=" + EmployeeCodeInDevice + "\tNo=0\tIndex=" + FID + "\tValid=1\tDuress=0\tType=8\tMajorVer=12\tMinorVer=0\tFormat=0\tTmp=" + FingerPrint.Trim().Replace("Tmp=", "");
                                Query2 = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','','MasterService')";
                                eTimeMate_ExecuteNonQuery(Query2);
                            }

                            //*************************************************** Face ***************************************************
                            DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice + " Photo BioPhoto ";
                            // This path is built from FileDirectory, not from the MasterSettings
                            // repository used by GetEmployeeBase64String.
                            string EmployeePhotoFilePath = FileDirectory + "//Employee Photos//" + EmployeeCodeInDevice + ".jpg";
                            // Unlike the non-AI path, no photo command is queued when the file is
                            // missing.
                            if (File.Exists(EmployeePhotoFilePath))
                            {
                                string Base64Str = Convert.ToBase64String(File.ReadAllBytes(EmployeePhotoFilePath));
                                CommandString = "DATA UPDATE BIOPHOTO PIN=" + EmployeeCodeInDevice + "\tFileName=" + EmployeeCodeInDevice + ".jpg\tType=9\tSize=" + Base64Str.Length.ToString() + "\tContent=" + Base64Str;
                                Query2 = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','','MasterService')";
                                eTimeMate_ExecuteNonQuery(Query2);
                            }
                        }
                    }
                    else if (DeviceModelTemp == "U Series")
                    {
                        // FingerPrint carries the face image as Base64 here and goes straight into
                        // imgBase64. FaceId is passed through unchanged.
                        string CommandString = "face/create";
                        string DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice + " Face " + Convert.ToString(FID);

                        JObject jObject1 = new JObject();
                        jObject1.Add("personId", EmployeeCodeInDevice);
                        jObject1.Add("faceId", FaceId);
                        // Unlike person/create, the task fields sit in the same object as the face
                        // data rather than in a wrapper.
                        jObject1.Add("imgBase64", FingerPrint);
                        jObject1.Add("isEasyWay", true);
                        jObject1.Add("taskNo", "$$DeviceCommandId$$");
                        jObject1.Add("interfaceName", "face/create");
                        jObject1.Add("result", true);


                        // The bbox file is read from the service's base directory, not from the
                        // photo repository or FileDirectory.
                        string BboxFilePath = AppDomain.CurrentDomain.BaseDirectory + @"\EmployeeFaceBBox\" + EmployeeCodeInDevice + ".txt";
                        if (File.Exists(BboxFilePath))
                        {
                            string BboxVal = File.ReadAllText(BboxFilePath);
                            if (!string.IsNullOrWhiteSpace(BboxVal))
                            {
                                JObject bboxObject = new JObject();
                                // The file holds colon-separated fields in the order
                                // bottom:left:right:top:empty. For example, "120:40:200:10:False"
                                // gives bottom 120, left 40, right 200, top 10, empty false. Fewer
                                // than five fields, or a number outside the Int16 range, throws.
                                bboxObject.Add("bottom", Convert.ToInt16(BboxVal.Split(':')[0]));
                                bboxObject.Add("empty", Convert.ToBoolean(BboxVal.Split(':')[4]));
                                bboxObject.Add("left", Convert.ToInt16(BboxVal.Split(':')[1]));
                                bboxObject.Add("right", Convert.ToInt16(BboxVal.Split(':')[2]));
                                bboxObject.Add("top", Convert.ToInt16(BboxVal.Split(':')[3]));
                                // The box is added as a JSON string, not as a nested object, so it
                                // appears escaped inside the payload.
                                jObject1.Add("bbox", bboxObject.ToString(Formatting.None));
                            }
                        }



                        // The payload is ASCII-encoded and Base64-encoded the same way as
                        // person/create, and stored in CmdParmStr, with face/create in both
                        // command columns.
                        string CmdParmStr = jObject1.ToString(Formatting.None);
                        string EncCmdParmStr = Convert.ToBase64String(Encoding.ASCII.GetBytes(CmdParmStr));
                        string Query2 = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,HDeviceCommand,CmdParmStr,CommandFrom) values('" + DeviceCommandTitle + "','" + CommandString + "','" + SerialNumberTemp + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01','" + CommandString + "','" + EncCmdParmStr + "','MasterService')";

                        eTimeMate_ExecuteNonQuery(Query2);
                    }
                }
            }
        }
        /// <summary>
        /// Returns the employee's photo as Base64, or "" when the file is absent. The repository
        /// path is read from MasterSettings on every call.
        /// </summary>
        public string GetEmployeeBase64String(string EmployeeCode)
        {
            string Query = "select EmployeePhotoRepository from MasterSettings";
            string PhotoRepository = eTimeMate_ExecuteScalerServiceStr(Query);
            string Base64Str = "";

            // The path is formed as repository + "//Employee Photos//" + code + ".jpg". For
            // example, code 1001 gives ".../Employee Photos/1001.jpg".
            var filePath = PhotoRepository + "//Employee Photos//" + EmployeeCode + ".jpg";
            if (File.Exists(filePath))
            {
                Base64Str = Convert.ToBase64String(File.ReadAllBytes(filePath));
            }
            return Base64Str;
        }

        /// <summary>
        /// Queues one SET_USER_INFO command for a single serial number, built from the user's
        /// fields and the biometric templates that GetEmployeeTemplates_AllModel returns. Nothing
        /// is queued while an earlier upload or GET_USER_INFO command for the same user is still
        /// outstanding.
        /// </summary>
        public void UploadUsersInBiometricNV536Series(string EmployeeCodeInDevice, string EmployeeName, string SerialNumber, string CardNumber, string BioPassword, string Privilege, string NV536SeriesDeviceIds)
        {
            if (Privilege == "0")
                Privilege = "USER";
            else
                Privilege = "MANAGER";

            string DeviceCommandTitle = "Upload User " + EmployeeCodeInDevice;
            string DeviceCommandTitle_str = "GET_USER_INFO " + EmployeeCodeInDevice;

            // Failure also blocks a new command here, so a failed upload has to be cleared before
            // this method will queue again.
            string sql = "select count(*) from DeviceCommands with(nolock) where (Title='" + DeviceCommandTitle_str + "' or Title='" + DeviceCommandTitle + "') and Status in ('Pending','Running','Failure') and SerialNumber='" + SerialNumber + "'";
            // The with(nolock) hint is removed for every database type other than "SQL Server".
            if (DatabaseType != "SQL Server")
                sql = sql.Replace("with(nolock)", "");

            // All work below, including the template lookup, runs only when the count is 0.
            if (eTimeMate_ExecuteScalerServiceint(sql) == 0)
            {
                string Query = "SET_USER_INFO";
                string BioSensorType = "", BioSensorSLNo = "";
                // Fills two comma-separated lists through ref, sensor types and template data.
                // They are read position by position in the loop below.
                GetEmployeeTemplates_AllModel(EmployeeCodeInDevice, ref BioSensorType, ref BioSensorSLNo, NV536SeriesDeviceIds, ",");



                // The validity window runs from three years before now to ten years after now,
                // formatted yyyyMMdd. For example, in year Y the values are (Y-3)MMdd and
                // (Y+10)MMdd.
                var startDate = DateTime.Now;
                startDate = startDate.AddYears(-3);
                string vaildStart = startDate.ToString("yyyyMMdd");

                var endDate = DateTime.Now;
                endDate = endDate.AddYears(10);
                string vaildEnd = endDate.ToString("yyyyMMdd");


                Privilege = "0";
                JObject jObject1 = new JObject();
                jObject1.Add("userId", EmployeeCodeInDevice);
                jObject1.Add("name", EmployeeName);
                // The JSON privilege is written as the number 0.
                jObject1.Add("privilege", 0);
                jObject1.Add("card", CardNumber);
                jObject1.Add("pwd", BioPassword);
                jObject1.Add("vaildStart", vaildStart);
                jObject1.Add("vaildEnd", vaildEnd);

                // Both arrays are read with the same index, so BioSensorSLNo needs at least as
                // many entries as BioSensorType.
                string[] BioSensorSLNoArr = BioSensorSLNo.Split(',');
                string[] BioSensorTypeArr = BioSensorType.Split(',');

                // i counts every type entry, blank ones included, so a type and its template stay
                // paired. For example, types "1,13,15" with data "A,B,C" give fps [A], palm [B]
                // and photo C.
                int i = 0;
                JArray fpsArray = new JArray();
                JArray palmArray = new JArray();
                foreach (string sensorTypeText in BioSensorTypeArr)
                {
                    if (!string.IsNullOrWhiteSpace(sensorTypeText))
                    {
                        // A non-numeric, non-blank type throws here.
                        int sensorType = Convert.ToInt16(sensorTypeText);
                        // Types 0 through 9 go to fps, 13 and 14 go to palm, and 15 sets the
                        // photo. Types 10 to 12 and anything above 15 are ignored.
                        if (sensorType >= 0 && sensorType <= 9)
                        {
                            if (!string.IsNullOrWhiteSpace(BioSensorSLNoArr[i]))
                                fpsArray.Add(BioSensorSLNoArr[i].Replace("\r\n", "").Trim());
                        }
                        else if (sensorType >= 13 && sensorType <= 14)
                        {
                            if (!string.IsNullOrWhiteSpace(BioSensorSLNoArr[i]))
                                palmArray.Add(BioSensorSLNoArr[i].Replace("\r\n", "").Trim());
                        }
                        else if (sensorType == 15)
                        {
                            if (!string.IsNullOrWhiteSpace(BioSensorSLNoArr[i]))
                            {
                                jObject1.Add("photo", BioSensorSLNoArr[i].Replace("\r\n", "").Trim());
                                jObject1.Add("update", 1);
                                jObject1.Add("photoEnroll", 1);

                            }
                        }
                    }
                    // The increment sits outside the blank check so that skipped entries still
                    // advance the shared index.
                    i++;
                }
                // The fps and palm keys are added only when non-empty, so a user with no templates
                // is sent without them.
                if (fpsArray.Count > 0)
                {
                    jObject1.Add("fps", fpsArray);
                }

                if (palmArray.Count > 0)
                {
                    jObject1.Add("palm", palmArray);
                }


                JArray jArray1 = new JArray();
                jArray1.Add(jObject1);


                JObject jObjectFinal = new JObject();
                jObjectFinal.Add("users", jArray1);

                // The single user is wrapped as {"users":[...]}.
                string cmd2 = jObjectFinal.ToString(Formatting.None);
                // UTF-8 is used here, unlike the ASCII encoding in the other JSON commands, so
                // non-ASCII names are not replaced with '?'.
                string EncCmdParmStr = ConvertBytesToString(Encoding.UTF8.GetBytes(cmd2));
                string Query2 = "Insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate,HDeviceCommand,CmdParmStr,CommandFrom) values('";
                // DeviceCommand holds the employee code, HDeviceCommand holds "SET_USER_INFO" from
                // Query, and ExecutionDate includes a time of day, unlike the other inserts.
                Query2 += DeviceCommandTitle + "','" + EmployeeCodeInDevice + "','" + SerialNumber + "','Pending','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','1900-01-01 00:00:00','" + Query + "','" + EncCmdParmStr + "','MasterService')";

                eTimeMate_ExecuteNonQuery(Query2);
            }
        }
    }
}
