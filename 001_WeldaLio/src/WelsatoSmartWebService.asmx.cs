/*
 * Handles SOAP calls from attendance devices: registration, a polling "transport" call that
 * carries device replies and returns the next command, and a one-way "report" call. actionRegister
 * records the firmware, queues command 1004 and command 3002, then returns a joined 9001 reply.
 * actionTransport and actionReport decode a packet, switch on its command code and pass the
 * decoded users, templates or records to helpers that write either to the database through
 * DeviceDAL or to text files under the application folder. Which of the two a helper uses depends
 * on the IsUsePushDataCollectorService instance field. Each web method sets that field from a
 * cached Application value before calling any helper.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;

/// <summary>
/// SoapServiceRoutingStyle.SoapAction makes ASP.NET pick the web method from the SOAPAction header
/// rather than from the first element of the message body; ScriptService also exposes the methods
/// to script callers.
/// </summary>
[WebService(Namespace = "http://www.timecloud.example/")]
[SoapDocumentService(RoutingStyle = SoapServiceRoutingStyle.SoapAction)]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.ComponentModel.ToolboxItem(false)]
[System.Web.Script.Services.ScriptService]
public class WelsatoSmartWebService : System.Web.Services.WebService
{
    /// <summary>
    /// Both WriteLogFile and WriteErrorLogFile log at Info level through this one named logger, so
    /// errors are told apart only by their message prefix.
    /// </summary>
    private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");

    private static object thisLock = new Object();
    /// <summary>
    /// Defaults to false. Each web method assigns it before calling AddUsersInfo,
    /// AddUserFPBioDetails or AddDeviceLogs, which read it to choose database writes (false) or
    /// file output (true). A new entry point that calls those helpers must set it first, or they
    /// will take the database path.
    /// </summary>
    bool IsUsePushDataCollectorService;

    /// <summary>
    /// Writes the given text to the current HTTP response as UTF-8 XML and flushes it at once.
    /// </summary>
    private void ResponseWrite(string data)
    {
        Context.Response.ContentEncoding = Encoding.UTF8;
        Context.Response.ContentType = "text/xml";
        Context.Response.Write(data);
        Context.Response.Flush();
    }

    /// <summary>
    /// Runs when a device registers. The data text is decoded into a dictionary, which is then
    /// passed through WeldaLio.callback.register, and the dictionary that comes back is the one
    /// used. The method saves the device firmware, queues two pending commands and returns the
    /// reply text for the device. A result without dev_id or token gets the reply "false", and
    /// nothing is saved or queued.
    /// </summary>
    [WebMethod]
    public string actionRegister(string data)
    {
        // Unlike the other web methods, this one always reloads the setting from the database and
        // overwrites the Application entry, so a registration refreshes the cached flag for all
        // later calls.
        SettingsDAL dalSettigs = new SettingsDAL();
        IsUsePushDataCollectorService = dalSettigs.IsUsePushDataCollectorService();
        System.Web.HttpContext.Current.Application["IsUsePushDataCollectorService"] = IsUsePushDataCollectorService;
        WriteLogFile("actionRegister Started");
        // Only an empty string takes this branch. The reply is the literal four-character text
        // "null", not a null reference.
        if (data == string.Empty)
        {
            WriteErrorLogFile("actionRegister error :Data is NULL");
            return "null";
        }

        WriteLogFile("actionRegister Data --" + data);
        Dictionary<string, string> m2 = (Dictionary<string, string>)WeldaLio.protocol.RegisterDevice(data);
        m2 = (Dictionary<string, string>)WeldaLio.callback.register(m2);
        if (!m2.ContainsKey("dev_id") || !m2.ContainsKey("token"))
        {
            return "false";
        }
        string SerialNumber = m2["dev_id"];
        string TokenNumber = m2["token"];
        // firmware is read with the indexer rather than TryGetValue, so a result that has dev_id
        // and token but no firmware key throws KeyNotFoundException here.
        string firmware = m2["firmware"];
        SerialNumber = SerialNumber.Trim();
        firmware = firmware.Trim();

        DeviceDAL dalDevice = new DeviceDAL();
        // actionTransport and actionReport take the major part of the stored FirmwareVersion to
        // choose between the parsers with the _Old suffix and those without it, so this update
        // decides which decoders later packets from the device go through.
        dalDevice.UpdateDeviceFirmwareVersion(SerialNumber, firmware);
        // Both helpers add rows with Status "Pending" through AddDeviceCommand. The time sync is
        // queued whatever the lookup returns, while the offline-data command is queued only for a
        // device with a positive BiometricId.
        InsertCommandInDB_SetServerTime(SerialNumber);
        InsertCommandInDB_OfflineData(SerialNumber);
        WriteLogFile("actionRegister - SerialNumber-" + SerialNumber);
        // PadLeft right-aligns the serial in a 32-character field: "AB12" becomes 28 spaces
        // followed by "AB12". A serial longer than 32 characters is returned unchanged, not
        // truncated.
        string fsn = (SerialNumber).PadLeft(32, ' ');
        string re = WeldaLio.protocol.joinCommand(TokenNumber, SerialNumber, "11111111", 9001, 0, Encoding.UTF8.GetBytes(fsn));
        return re;
    }

    /// <summary>
    /// Called by a device for each exchange. It refreshes the device's last ping, decodes the
    /// packet with explodeCommand and handles the reply the packet carries, then returns what the
    /// device does next. That is either a continuation request for a paged batch, the next queued
    /// command, or a 9002 reply when nothing is queued or the serial is not known.
    /// </summary>
    [WebMethod]
    public string actionTransport(string serial_number, string data)
    {
        // The flag is cached in application state, which all requests share. If no earlier call
        // has stored it there, it is loaded from settings once and cached for the calls that
        // follow.
        if (System.Web.HttpContext.Current.Application["IsUsePushDataCollectorService"] != null)
        {

            IsUsePushDataCollectorService = (bool)System.Web.HttpContext.Current.Application["IsUsePushDataCollectorService"];
        }
        else
        {
            SettingsDAL dalSettigss = new SettingsDAL();
            IsUsePushDataCollectorService = dalSettigss.IsUsePushDataCollectorService();
            System.Web.HttpContext.Current.Application["IsUsePushDataCollectorService"] = IsUsePushDataCollectorService;
        }
        // serial_number is trimmed before any lookup; a null serial_number throws
        // NullReferenceException here.
        string SerialNumber = serial_number.Trim();
        WriteLogFile("actionTransport called by serial_number - " + SerialNumber + " and data-" + data);
        DeviceDAL objDeviceDAL = new DeviceDAL();
        // The ping is updated with the raw trimmed serial before the device lookup, and again at
        // the next update with the serial stored for the device, so an unknown serial still
        // reaches UpdateDeviceLastPing.
        objDeviceDAL.UpdateDeviceLastPing(SerialNumber, "Smart1");
        Biometric objDeviceInfo = objDeviceDAL.GetPushDeviceDetails(SerialNumber);
        // A serial with no matching device (BiometricId 0 or less) gets no decoding and no status
        // update; it only receives the 9002 reply at the end.
        if (objDeviceInfo.BiometricId > 0)
        {
            objDeviceDAL.UpdateDeviceLastPing(objDeviceInfo.BiometricSerialNumber, "Smart1");
            // explodeCommand returns an object. Only a Dictionary<string, string> result is
            // handled; any other result skips straight to fetching the next command.
            var packet = WeldaLio.protocol.explodeCommand("11111111", data);
            if (packet.GetType() == typeof(Dictionary<string, string>))
            {
                Dictionary<string, string> myDictionary = (Dictionary<string, string>)packet;
                if (myDictionary.ContainsKey("command"))
                {
                    // int.Parse throws on a command value that is not numeric. Codes that no case
                    // lists fall through to the next-command step and leave their pending
                    // command's status unchanged.
                    switch (int.Parse(myDictionary["command"]))
                    {
                        // The result of LoginDevice is not used, and no command status is updated
                        // for a 9001 packet.
                        case 9001:
                            {
                                if (myDictionary.ContainsKey("content"))
                                {
                                    WeldaLio.protocol.LoginDevice(myDictionary["content"]);
                                }
                                break;
                            }
                        // Each firmware check takes the text before the first dot: "4.1.7" gives 4
                        // and picks EmployeeDevice, "3.9" gives 3 and picks EmployeeDevice_Old,
                        // and a blank version also picks the _Old parser. A non-numeric major part
                        // such as "v4" makes Convert.ToInt16 throw.
                        case 2001:
                        case 2002:
                            {
                                if (myDictionary.ContainsKey("content"))
                                {
                                    Dictionary<string, string>[] myarray;
                                    if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                    {
                                        myarray = WeldaLio.protocol.EmployeeDevice(myDictionary["content"]);
                                    }
                                    else
                                    {
                                        myarray = WeldaLio.protocol.EmployeeDevice_Old(myDictionary["content"]);
                                    }

                                    AddUsersInfo(objDeviceInfo, myarray);
                                    UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                }
                                break;
                            }
                        // These replies carry nothing to store; the pending command with the
                        // packet's id is only marked Success.
                        case 1002:
                        case 1004: //set time
                        case 2022:  //Set User by index 
                        case 2102: //set info temp 
                        case 2132: //test sent finger 
                        case 3030: //set work type info 
                        case 2060: //Set Function Key 
                            {
                                UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                break;
                            }
                        // Fingerprint template replies. They are decoded by firmware like the user
                        // replies and stored through AddUserFPBioDetails, which catches and logs
                        // its own exceptions, so a bad template does not stop the status update
                        // that follows.
                        case 2031:
                        case 2032:
                            {
                                if (myDictionary.ContainsKey("content"))
                                {
                                    Dictionary<string, string>[] myarray;
                                    if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                    {
                                        myarray = WeldaLio.protocol.FingerDevice(myDictionary["content"]);
                                    }
                                    else
                                    {
                                        myarray = WeldaLio.protocol.FingerDevice_Old(myDictionary["content"]);
                                    }

                                    AddUserFPBioDetails(objDeviceInfo, myarray);
                                    UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                }
                                break;
                            }
                        // Reply to a live fingerprint enrollment. A decoded template is stored for
                        // this device, and command 2132 is queued to send it back to the same
                        // serial.
                        case 2033:
                            {
                                if (myDictionary.ContainsKey("content"))
                                {
                                    WeldaLio.protocol.EnrollFinger(myDictionary["content"]);
                                    Dictionary<string, string>[] myarray = new Dictionary<string, string>[1];
                                    Dictionary<string, string> myDictionary2;
                                    if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                    {
                                        myDictionary2 = WeldaLio.protocol.EnrollFinger(myDictionary["content"]);
                                    }
                                    else
                                    {
                                        myDictionary2 = WeldaLio.protocol.EnrollFinger_Old(myDictionary["content"]);

                                    }
                                    // An empty decoded dictionary means nothing is stored or
                                    // queued, but the command is still marked Success below.
                                    if (myDictionary2.Count > 0)
                                    {
                                        myarray[0] = myDictionary2;
                                        AddUserFPBioDetails(objDeviceInfo, myarray);

                                        string EmployeeCodeInDevice = "";
                                        string SerialNumber_Emp = "";
                                        string temp_id = "";
                                        string Template = "";

                                        // TryGetValue sets its out value to null when the key is
                                        // missing, replacing the "" start values. A missing "sign"
                                        // therefore makes the Trim call in the next test throw
                                        // NullReferenceException.
                                        myDictionary2.TryGetValue("idd", out EmployeeCodeInDevice);
                                        myDictionary2.TryGetValue("sign", out SerialNumber_Emp);
                                        myDictionary2.TryGetValue("temp_id", out temp_id);
                                        myDictionary2.TryGetValue("template", out Template);
                                        if (SerialNumber_Emp.Trim() == "1")
                                        {
                                            SerialNumber_Emp = "FP";
                                        }
                                        else if (SerialNumber_Emp.Trim() == "2")
                                        {
                                            SerialNumber_Emp = "Face";
                                        }

                                        // The temp_id read from the packet is replaced by the text
                                        // GetHDeviceCommand returns for the packet's command id,
                                        // and that text is what InsertCommandInDB passes on as the
                                        // template id.
                                        temp_id = GetDeviceCommandHDevicecommand(myDictionary);
                                        InsertCommandInDB(EmployeeCodeInDevice, temp_id, Template, serial_number.Trim());
                                    }
                                    UpdateDeviceCommandStatus(SerialNumber, myDictionary);

                                }
                                break;
                            }
                        // Paged user download. The first decoded entry carries cur_soap_num and
                        // tot_soap_num, which are compared as strings. With "2" and "5", the page
                        // is stored and the method returns a new 2003 request with the same id, so
                        // the device sends the next page. Only when they are equal, "5" and "5",
                        // is the command marked Success. "content" is read with the indexer here,
                        // so a packet without it throws KeyNotFoundException.
                        case 2003:
                            {
                                Dictionary<string, string>[] myarray;
                                if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                {
                                    myarray = WeldaLio.protocol.EmployeeDevice(myDictionary["content"]);
                                }
                                else
                                {
                                    myarray = WeldaLio.protocol.EmployeeDevice_Old(myDictionary["content"]);
                                }

                                // An empty page ends the download at once and marks the command
                                // done.
                                if (myarray.Length > 0)
                                {
                                    if (myarray[0]["cur_soap_num"] == myarray[0]["tot_soap_num"])
                                    {
                                        AddUsersInfo(objDeviceInfo, myarray);
                                        InsertLiveUsersInfo(objDeviceInfo, myarray,myDictionary);
                                        UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                    }
                                    else
                                    {
                                        AddUsersInfo(objDeviceInfo, myarray);
                                        InsertLiveUsersInfo(objDeviceInfo, myarray, myDictionary);
                                        string id = "0";
                                        // If the packet has no "id", TryGetValue leaves id as null
                                        // rather than "0", and that null is passed to joinCommand.
                                        myDictionary.TryGetValue("id", out id);
                                        // The continuation payload is the single ASCII byte for
                                        // the character "0".
                                        byte[] fsn = Encoding.ASCII.GetBytes("0");
                                        var reConti = WeldaLio.protocol.joinCommand("11111111", SerialNumber, id, 2003, 0, fsn);
                                        return reConti;
                                    }
                                }
                                else
                                {
                                    UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                }
                                break;
                            }
                        // Paged fingerprint download. It uses the same page test and continuation
                        // as 2003, but with the 2034 code and no live-user insert.
                        case 2034:
                            {
                                Dictionary<string, string>[] myarray;
                                if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                {
                                    myarray = WeldaLio.protocol.FingerDevice(myDictionary["content"]);
                                }
                                else
                                {
                                    myarray = WeldaLio.protocol.FingerDevice_Old(myDictionary["content"]);
                                }

                                if (myarray.Length > 0)
                                {
                                    if (myarray[0]["cur_soap_num"] == myarray[0]["tot_soap_num"])
                                    {
                                        AddUserFPBioDetails(objDeviceInfo, myarray);
                                        UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                    }
                                    else
                                    {
                                        AddUserFPBioDetails(objDeviceInfo, myarray);

                                        string id = "0";
                                        myDictionary.TryGetValue("id", out id);
                                        byte[] fsn = Encoding.ASCII.GetBytes("0");
                                        var reConti = WeldaLio.protocol.joinCommand("11111111", SerialNumber, id, 2034, 0, fsn);
                                        return reConti;
                                    }
                                }
                                else
                                {
                                    UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                }

                                break;
                            }
                        // Attendance record replies. These are decoded by firmware and passed to
                        // AddDeviceLogs, which builds the log lines and either saves them to the
                        // database or writes a file.
                        case 3001:
                        case 3002:
                            {
                                if (myDictionary.ContainsKey("content"))
                                {
                                    Dictionary<string, string>[] myarray;
                                    if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                    {
                                        myarray = WeldaLio.protocol.RecordDevice(myDictionary["content"]);
                                    }
                                    else
                                    {
                                        myarray = WeldaLio.protocol.RecordDevice_Old(myDictionary["content"]);
                                    }
                                    AddDeviceLogs(objDeviceInfo, myarray);
                                    UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                }
                                break;
                            }
                        // Paged record download. It uses the same cur_soap_num/tot_soap_num test
                        // as 2003; each page is stored before the continuation is sent, so pages
                        // are saved one by one.
                        case 3003:
                            {
                                Dictionary<string, string>[] myarray;
                                if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                {
                                    myarray = WeldaLio.protocol.RecordDevice(myDictionary["content"]);
                                }
                                else
                                {
                                    myarray = WeldaLio.protocol.RecordDevice_Old(myDictionary["content"]);
                                }
                                if (myarray.Length > 0)
                                {
                                    if (myarray[0]["cur_soap_num"] == myarray[0]["tot_soap_num"])
                                    {
                                        AddDeviceLogs(objDeviceInfo, myarray);
                                        UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                    }
                                    else
                                    {
                                        AddDeviceLogs(objDeviceInfo, myarray);
                                        string id = "0";
                                        myDictionary.TryGetValue("id", out id);
                                        byte[] fsn = Encoding.ASCII.GetBytes("0");
                                        var reConti = WeldaLio.protocol.joinCommand("11111111", SerialNumber, id, 3003, 0, fsn);
                                        return reConti;
                                    }
                                }
                                else
                                {
                                    UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                }
                                break;
                            }
                        // Unlike 3003, this case always uses RecordDevice, whatever the firmware.
                        // An empty page leaves the command status unchanged.
                        case 3004:
                            {
                                Dictionary<string, string>[] myarray = WeldaLio.protocol.RecordDevice(myDictionary["content"]);
                                if (myarray.Length > 0)
                                {
                                    if (myarray[0]["cur_soap_num"] == myarray[0]["tot_soap_num"])
                                    {
                                        AddDeviceLogs(objDeviceInfo, myarray);
                                        UpdateDeviceCommandStatus(SerialNumber, myDictionary);
                                    }
                                    else
                                    {
                                        AddDeviceLogs(objDeviceInfo, myarray);
                                        string id = "0";
                                        myDictionary.TryGetValue("id", out id);
                                        byte[] fsn = Encoding.ASCII.GetBytes("0");
                                        var reConti = WeldaLio.protocol.joinCommand("11111111", SerialNumber, id, 3004, 0, fsn);
                                        return reConti;
                                    }
                                }
                                break;
                            }
                    }
                }
            }
            // Reached after any handled packet that does not need a continuation. The cast throws
            // InvalidCastException if getNextCommand returns anything other than a
            // Dictionary<string, string>.
            var re = (Dictionary<string, string>)WeldaLio.callback.getNextCommand(SerialNumber);
            if (re.ContainsKey("DeviceCommand"))
            {
                string CmdParmStr = "";
                string DeviceCommandId = "";
                string DeviceCommand = "";

                re.TryGetValue("DeviceCommandId", out DeviceCommandId);
                re.TryGetValue("DeviceCommand", out DeviceCommand);
                re.TryGetValue("CmdParmStr", out CmdParmStr);
                // A null or whitespace CmdParmStr is turned into "" first, so the test that
                // follows sends it through string16tobytes(""). Any other value is converted by
                // CommonFunction.ConvertStringToBytes. Convert.ToInt16 requires DeviceCommand to
                // be a numeric text within the short range, for example "2132".
                if (string.IsNullOrWhiteSpace(CmdParmStr))
                {
                    CmdParmStr = "";
                }
                if (string.IsNullOrWhiteSpace(CmdParmStr))
                {
                    var cmd = WeldaLio.protocol.joinCommand("11111111", SerialNumber, DeviceCommandId, Convert.ToInt16(DeviceCommand), 3, WeldaLio.protocol.string16tobytes(CmdParmStr));
                    return cmd;
                }
                else
                {
                    byte[] fsn = CommonFunction.ConvertStringToBytes(CmdParmStr);
                    var cmd = WeldaLio.protocol.joinCommand("11111111", SerialNumber, DeviceCommandId, Convert.ToInt16(DeviceCommand), 3, fsn);
                    return cmd;
                }
            }
            else
            {
                // When nothing is queued, the device gets a 9002 command with the fixed "11111111"
                // id and no payload.
                int Command = 9002;
                var re_string = WeldaLio.protocol.joinCommand("11111111", SerialNumber, "11111111", Command, 3, null);
                return re_string;
            }
        }
        else
        {
            int Command = 9002;
            var re_string = WeldaLio.protocol.joinCommand("11111111", SerialNumber, "11111111", Command, 3, null);
            return re_string;
        }
    }

    /// <summary>
    /// One-way upload from a device. Users, fingerprint templates or records are stored the same
    /// way as in actionTransport, but no command status is updated and no continuation is
    /// requested. Every return path gives the empty string.
    /// </summary>
    [WebMethod]
    public string actionReport(string serial_number, string data)
    {
        if (System.Web.HttpContext.Current.Application["IsUsePushDataCollectorService"] != null)
        {

            IsUsePushDataCollectorService = (bool)System.Web.HttpContext.Current.Application["IsUsePushDataCollectorService"];
        }
        else
        {
            SettingsDAL dalSettigss = new SettingsDAL();
            IsUsePushDataCollectorService = dalSettigss.IsUsePushDataCollectorService();
            System.Web.HttpContext.Current.Application["IsUsePushDataCollectorService"] = IsUsePushDataCollectorService;
        }

        DeviceDAL objDeviceDAL = new DeviceDAL();
        objDeviceDAL.UpdateDeviceLastPing(serial_number.Trim(), "Smart1");
        Biometric objDeviceInfo = objDeviceDAL.GetPushDeviceDetails(serial_number.Trim());

        if (objDeviceInfo.BiometricId > 0)
        {
            // A blacklisted serial is logged and answered with "" before its packet is decoded, so
            // nothing it sends is stored.
            bool BalckListFlag = objDeviceDAL.IseSerialNumberBlackListed(serial_number.Trim());
            if (BalckListFlag)
            {
                WriteLogFile(" The Device Serial Number is marked as black listed. please contact to your device supplier-" + serial_number.Trim());
                return "";
            }
            WriteLogFile("actionReport executing IsPushDeviceExists serial Number" + serial_number.Trim());
            var packet = WeldaLio.protocol.explodeCommand("11111111", data);
            if (packet.GetType() == typeof(Dictionary<string, string>))
            {
                Dictionary<string, string> myDictionary = (Dictionary<string, string>)packet;
                if (myDictionary.ContainsKey("command"))
                {
                    // Each case reads "content" with the indexer, so a packet without it throws
                    // KeyNotFoundException. Command codes not listed here are ignored without a
                    // log entry.
                    switch (int.Parse(myDictionary["command"]))
                    {
                        case 2001:
                        case 2002:
                        case 2102:
                            {
                                Dictionary<string, string>[] myarray;
                                if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                {
                                    myarray = WeldaLio.protocol.EmployeeDevice(myDictionary["content"]);
                                }
                                else
                                {
                                    myarray = WeldaLio.protocol.EmployeeDevice_Old(myDictionary["content"]);
                                }

                                AddUsersInfo(objDeviceInfo, myarray);
                                break;
                            }
                        case 2132:
                            {
                                Dictionary<string, string>[] myarray;
                                if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                {
                                    myarray = WeldaLio.protocol.FingerDevice(myDictionary["content"]);
                                }
                                else
                                {
                                    myarray = WeldaLio.protocol.FingerDevice_Old(myDictionary["content"]);
                                }

                                AddUserFPBioDetails(objDeviceInfo, myarray);
                                break;
                            }
                        case 3001:
                        case 3002: //report
                            {
                                Dictionary<string, string>[] myarray;
                                if (!string.IsNullOrWhiteSpace(objDeviceInfo.FirmwareVersion) && Convert.ToInt16(objDeviceInfo.FirmwareVersion.Split('.')[0]) >= 4)
                                {
                                    myarray = WeldaLio.protocol.RecordDevice(myDictionary["content"]);
                                }
                                else
                                {
                                    myarray = WeldaLio.protocol.RecordDevice_Old(myDictionary["content"]);
                                }

                                AddDeviceLogs(objDeviceInfo, myarray);
                                break;
                            }
                    }
                }
            }
        }
        else
        {
            // The device's ping has already been updated above even though it is not in the
            // database.
            WriteLogFile(" Device Serial Number is not exists in database-" + serial_number.Trim());
        }
        return "";
    }

    /// <summary>
    /// Marks the command whose id the packet carries as "Success" for this device. If the packet
    /// has no "id" key, id becomes null and Trim throws NullReferenceException.
    /// </summary>
    private void UpdateDeviceCommandStatus(string device_id, Dictionary<string, string> myDictionary)
    {
        DeviceDAL dalDevice = new DeviceDAL();
        string id = "0";
        myDictionary.TryGetValue("id", out id);
        id = id.Trim();
        dalDevice.UpdateDeviceCommandStatus(id, "Success", device_id, "1");
    }

    /// <summary>
    /// Returns the HDeviceCommand text stored for the packet's command id. A missing "id" key
    /// throws NullReferenceException at Trim, as in UpdateDeviceCommandStatus.
    /// </summary>
    private string GetDeviceCommandHDevicecommand(Dictionary<string, string> myDictionary)
    {
        DeviceDAL dalDevice = new DeviceDAL();
        string id = "0";
        myDictionary.TryGetValue("id", out id);
        id = id.Trim();
        return dalDevice.GetHDeviceCommand(id);
    }

    /// <summary>
    /// Stores one batch of decoded users. When IsUsePushDataCollectorService is false, each user is
    /// added through AddPushEmployeeBioBasicInformation. When it is true, one tab-separated "USER
    /// PIN=..." line per user goes into a single file for the whole batch.
    /// </summary>
    private void AddUsersInfo(Biometric objDevice, Dictionary<string, string>[] myarray)
    {
        DeviceDAL dalDevice = new DeviceDAL();
        WriteLogFile("{" + DateTime.Now + "}cdata.aspx" + " Begin executing AddUsersInfo serial Number" + objDevice.BiometricSerialNumber);
        string fingersign = "";
        string name = "";
        string passwd = "";
        string Card = "";
        string is_admin = "64";
        string deptid = "";
        string group_id = "";
        string idd = "";
        string starttime = "";
        string endtime = "";
        StringBuilder newstr = new StringBuilder();
        // TryGetValue overwrites every variable on each pass, setting it to null for a missing
        // key, so the start values such as is_admin "64" never reach the output. Only starttime
        // and endtime get defaults, in the next two tests.
        foreach (Dictionary<string, string> myDictionary in myarray)
        {
            myDictionary.TryGetValue("idd", out idd);
            myDictionary.TryGetValue("name", out name);
            myDictionary.TryGetValue("passd", out passwd);
            myDictionary.TryGetValue("deptid", out deptid);
            myDictionary.TryGetValue("group_id", out group_id);
            myDictionary.TryGetValue("cardid", out Card);
            myDictionary.TryGetValue("is_admin", out is_admin);
            myDictionary.TryGetValue("fingersign", out fingersign);
            myDictionary.TryGetValue("starttime", out starttime);
            myDictionary.TryGetValue("endtime", out endtime);

            if (starttime == null)
            {
                starttime = "2010-01-01";
            }
            if (endtime == null)
            {
                endtime = "2030-01-01";
            }
            if (IsUsePushDataCollectorService)
            {
                // Example line for idd "12", name "Ann", card "777", group "1", is_admin "0": USER
                // PIN=12, Name=Ann, Passwd=, Card=777, Grp=1 and Pri=0, each separated by a tab. A
                // null field shows as empty after the "=".
                string strUser_List = "USER PIN=" + idd + "\t" + "Name=" + name + "\t" + "Passwd=" + passwd + "\t" + "Card=" + Card + "\t" + "Grp=" + group_id + "\t" + "Pri=" + is_admin;
                newstr.AppendLine(strUser_List);
            }
            else
            {
                // Each user gets a fixed BioVersion "9", BioId "0" and an empty Bio, with the
                // device id from objDevice.
                Hashtable hshDeviceUserBio = new Hashtable();
                hshDeviceUserBio.Add("EmployeeCodeInDevice", idd);
                hshDeviceUserBio.Add("EmployeeName", name);
                hshDeviceUserBio.Add("Privilege", is_admin);
                hshDeviceUserBio.Add("BioVersion", "9");
                hshDeviceUserBio.Add("BioId", "0");
                hshDeviceUserBio.Add("Bio", "");
                hshDeviceUserBio.Add("BioPassword", passwd);
                hshDeviceUserBio.Add("CardNumber", Card);
                hshDeviceUserBio.Add("DeviceId", objDevice.BiometricId);
                hshDeviceUserBio.Add("ValidFromDate", starttime);
                hshDeviceUserBio.Add("ValidToDate", endtime);
                dalDevice.AddPushEmployeeBioBasicInformation(hshDeviceUserBio);
            }
        }
        // The file is named "9999_", then the BiometricId, then "_" and a 21-digit
        // yyyyMMddHHmmssfffffff timestamp. It is written to EmployeeBio under the application base
        // directory even when the batch was empty, which gives an empty file.
        if (IsUsePushDataCollectorService)
        {
            string Log_PrefixName = "9999";
            string FileName = Log_PrefixName + "_" + objDevice.BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
            System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + FileName, newstr.ToString());
        }
    }

    /// <summary>
    /// Runs only when the command this page answers has HDeviceCommand text "ViewUsersInDevice". It
    /// copies the page's users into a DataTable and sends it to AddLiveDeviceUsersBulkInsert for
    /// the "LiveUsersInDevice" table.
    /// </summary>
    private void InsertLiveUsersInfo(Biometric objDevice, Dictionary<string, string>[] myarray, Dictionary<string, string> myDictionary)
    {
        string id = "0";
        myDictionary.TryGetValue("id", out id);
        DeviceDAL dalDevice = new DeviceDAL();
        string CommandStr = dalDevice.GetHDeviceCommand(id);
        if (CommandStr == "ViewUsersInDevice")
        {
            WriteLogFile("{" + DateTime.Now + "}InsertLiveUsersInfo Begin executing AddUsersInfo serial Number" + objDevice.BiometricSerialNumber);
            string fingersign = "";
            string name = "";
            string passwd = "";
            string Card = "";
            string is_admin = "64";
            string deptid = "";
            string group_id = "";
            string idd = "";
            string starttime = "";
            string endtime = "";

            // These defaults are replaced by TryGetValue for every user with a non-blank idd, and
            // become null when the key is missing.
            starttime = "1900-01-01 23:59:59";
            endtime = "3000-01-01 23:59:59";

            StringBuilder newstr = new StringBuilder();

            DataTable dtNew = new DataTable();
            dtNew.Columns.Add("idd", typeof(string));
            dtNew.Columns.Add("name", typeof(string));
            dtNew.Columns.Add("passd", typeof(string));
            dtNew.Columns.Add("deptid", typeof(string));
            dtNew.Columns.Add("group_id", typeof(string));
            dtNew.Columns.Add("cardid", typeof(string));
            dtNew.Columns.Add("is_admin", typeof(string));
            dtNew.Columns.Add("fingersign", typeof(string));
            dtNew.Columns.Add("DeviceId", typeof(int));
            dtNew.Columns.Add("SerialNumber", typeof(string));
            dtNew.Columns.Add("ValidFromDate", typeof(DateTime));
            dtNew.Columns.Add("ValidToDate", typeof(DateTime));

            // Maps each column name to itself and is passed with the table to
            // AddLiveDeviceUsersBulkInsert.
            Hashtable hshDeviceUserBio = new Hashtable();
            hshDeviceUserBio.Add("idd", "idd");
            hshDeviceUserBio.Add("name", "name");
            hshDeviceUserBio.Add("passd", "passd");
            hshDeviceUserBio.Add("deptid", "deptid");
            hshDeviceUserBio.Add("group_id", "group_id");
            hshDeviceUserBio.Add("cardid", "cardid");
            hshDeviceUserBio.Add("is_admin", "is_admin");
            hshDeviceUserBio.Add("fingersign", "fingersign");

            hshDeviceUserBio.Add("DeviceId", "DeviceId");
            hshDeviceUserBio.Add("SerialNumber", "SerialNumber");
            hshDeviceUserBio.Add("ValidFromDate", "ValidFromDate");
            hshDeviceUserBio.Add("ValidToDate", "ValidToDate");

            foreach (Dictionary<string, string> myDictionary1 in myarray)
            {
                myDictionary1.TryGetValue("idd", out idd);
                // Entries with a blank idd are left out of the table.
                if (!string.IsNullOrWhiteSpace(idd))
                {
                    myDictionary1.TryGetValue("name", out name);
                    myDictionary1.TryGetValue("passd", out passwd);
                    myDictionary1.TryGetValue("deptid", out deptid);
                    myDictionary1.TryGetValue("group_id", out group_id);
                    myDictionary1.TryGetValue("cardid", out Card);
                    myDictionary1.TryGetValue("is_admin", out is_admin);
                    myDictionary1.TryGetValue("starttime", out starttime);
                    myDictionary1.TryGetValue("endtime", out endtime);
                    // Privilege text: "64" or "1" becomes "Normal User"; every other value,
                    // including a missing one (null), becomes "Administrator".
                    if (is_admin == "64" || is_admin == "1")
                    {
                        is_admin = "Normal User";
                    }
                    else
                    {
                        is_admin = "Administrator";
                    }
                    myDictionary1.TryGetValue("fingersign", out fingersign);
                    // Convert.ToInt32 returns 0 for a null fingersign, giving "0"; a non-numeric
                    // value throws FormatException.
                    fingersign = CheckFPCount(Convert.ToInt32(fingersign));
                    // Values are placed in column order. The starttime and endtime strings go into
                    // the two DateTime columns, so they must be convertible to DateTime.
                    dtNew.Rows.Add(idd, name, passwd, deptid, group_id, Card, is_admin, fingersign, objDevice.BiometricId, objDevice.BiometricSerialNumber, starttime, endtime);
                }
            }
            DeviceDAL dalAddDevice = new DeviceDAL();
            dalAddDevice.AddLiveDeviceUsersBulkInsert(dtNew, "LiveUsersInDevice", hshDeviceUserBio, objDevice.BiometricId.ToString());
        }
    }
   
    /// <summary>
    /// Counts the 1 bits in value and returns the count as text. For example, 11 is "1011" in
    /// binary, which gives "3", and 0 gives "0". A negative int is shown in two's complement, so -1
    /// gives "32".
    /// </summary>
    public string CheckFPCount(int value)
    {
        string binary = Convert.ToString(value, 2);
        string[] bits = binary.Select(t => t.ToString()).ToArray();
        int total = 0;
        foreach (string value1 in bits)
        {
            total = total + Convert.ToInt16(value1);
        }
        return total.ToString();
    }


    /// <summary>
    /// Stores a batch of fingerprint or face templates. Any exception is caught and only its
    /// message is logged, so a failure here never reaches actionTransport or actionReport.
    /// Templates stored before the failure stay stored, and in file mode no file is written.
    /// </summary>
    private void AddUserFPBioDetails(Biometric objDevice, Dictionary<string, string>[] myarray)
    {

        try
        {
            WriteLogFile("{" + DateTime.Now + "}AddUserFPBioDetails Begin executing");
            string EmployeeCodeInDevice = "";
            string FID = "0";
            string BioVersion = "9";
            string FingerPrint = "";
            string SerialNumber = "";
            StringBuilder newstr = new StringBuilder();
            DeviceDAL dalDevice = new DeviceDAL();
            foreach (Dictionary<string, string> myDictionary in myarray)
            {
                myDictionary.TryGetValue("idd", out EmployeeCodeInDevice);
                // Entries with a blank idd are skipped. A missing "sign" is null, so its Trim
                // throws and is caught by the outer handler, which ends the batch.
                if (!string.IsNullOrWhiteSpace(EmployeeCodeInDevice))
                {
                    myDictionary.TryGetValue("sign", out SerialNumber);
                    myDictionary.TryGetValue("temp_id", out FID);
                    myDictionary.TryGetValue("template", out FingerPrint);
                    // sign "1" becomes "FP" and "2" becomes "Face". Other values are passed on as
                    // BioType unchanged.
                    if (SerialNumber.Trim() == "1")
                    {
                        SerialNumber = "FP";
                    }
                    else if (SerialNumber.Trim() == "2")
                    {
                        SerialNumber = "Face";
                    }
                    if (!IsUsePushDataCollectorService)
                    {
                        Hashtable hshDeviceUserFPBio = new Hashtable();
                        hshDeviceUserFPBio.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
                        hshDeviceUserFPBio.Add("BioVersion", BioVersion);
                        hshDeviceUserFPBio.Add("FID", FID);
                        hshDeviceUserFPBio.Add("FingerPrint", FingerPrint);
                        hshDeviceUserFPBio.Add("DeviceId", objDevice.BiometricId);
                        hshDeviceUserFPBio.Add("BioType", SerialNumber);
                        dalDevice.AddPushEmployeeBioFingerPrintInformation(hshDeviceUserFPBio);
                    }
                    else
                    {
                        // The placeholders are filled one after another with String.Replace. A
                        // null FID or template counts as an empty replacement, so the field is
                        // left blank.
                        string strUser_List = "FP PIN=$$FPPIN$$" + "\t" + "FID=$$FID$$" + "\t" + "Size=1280" + "\t" + "Valid=1" + "\t" + "TMP=$$TMP$$";
                        strUser_List = strUser_List.Replace("$$FPPIN$$", EmployeeCodeInDevice).Replace("$$FID$$", FID).Replace("$$TMP$$", FingerPrint);
                        newstr.AppendLine(strUser_List);
                    }
                }
            }
            // A file is written whenever the batch had entries, even if every entry was skipped.
            // The EmployeeBio folder is created first if it is missing. File names start with
            // "UserFP_" and the BiometricId.
            if (IsUsePushDataCollectorService && myarray.Length > 0)
            {
                string FileName = "UserFP_" + objDevice.BiometricId + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
                if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio"))
                {
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio");
                }
                System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + "EmployeeBio\\" + FileName, newstr.ToString());
            }
            WriteLogFile("{" + DateTime.Now + "}" + "End executing AddUserFPBioDetails");
        }
        catch (Exception ex)
        {
            WriteErrorLogFile(ex.Message);
        }
    }

    /// <summary>
    /// Turns decoded records into comma-separated lines, one per record with a non-blank idd. In
    /// database mode the whole batch goes to AddPushDeviceLogs, and each record may also be
    /// exported in parallel. In file mode the batch is written to the DeviceLogs folder. Errors in
    /// the parallel export or in the final write are logged, not rethrown.
    /// </summary>
    public void AddDeviceLogs(Biometric objDevice, Dictionary<string, string>[] myarray)
    {
        SettingsDAL dalSettings = new SettingsDAL();
        ParallelDatabaseExport objDataBaseParallelExportInfo = dalSettings.GetParallelDatabaseExportDetails();
        WriteLogFile("myarray_Length--" + myarray.Length);
        StringBuilder newstr = new StringBuilder();
        Convert.ToDateTime(objDevice.LastLogDownloadDate);
        DeviceDAL dalDevice = new DeviceDAL();
        // Declared outside the loop, so after the loop it holds the checktime of the last entry,
        // or null if that entry had none. That value is passed to AddPushDeviceLogs and used in
        // the file name.
        string checktime = "";
        foreach (Dictionary<string, string> myDictionary in myarray)
        {
            string idd = "";
            string can = "";
            string state = "0";
            string verify = "0";
            string InOutMode = "";
            string mode = "0";
            string log_id = "";
            string remark = "";
            string sn = "";

            myDictionary.TryGetValue("idd", out idd);
            myDictionary.TryGetValue("checktime", out checktime);
            myDictionary.TryGetValue("checktype", out can);
            myDictionary.TryGetValue("worktype", out mode);
            WriteLogFile("EnrollNumber--" + idd + " and checktime--" + checktime);
            if (!string.IsNullOrWhiteSpace(idd))
            {
                // checktype "0" or "128" means in, "1" or "129" means out, and any other value
                // defaults to in. A null checktype throws NullReferenceException at the first
                // Equals.
                if (can.Equals("0") || can.Equals("128"))
                {
                    InOutMode = "in";
                }
                else if (can.Equals("1") || can.Equals("129"))
                {
                    InOutMode = "out";
                }
                else
                {
                    InOutMode = "in";

                }
                sn = InOutMode;
                // The device's direction overrides the punch: "In Device" and "Out Device" force
                // the value, and the system direction keeps InOutMode. The alternate direction
                // stores a single space. Any other direction also keeps InOutMode, but a null
                // direction reaches the last test and Equals throws.
                if (objDevice.BiometricDirection == "In Device")
                {
                    sn = "in";

                }
                else if (objDevice.BiometricDirection == "Out Device")
                {
                    sn = "out";
                }
                else if (objDevice.BiometricDirection == "System Direction(In\\Out Device)")
                {
                    sn = InOutMode;

                }
                else if (objDevice.BiometricDirection.Equals("Alternate In\\Out Device"))
                {
                    sn = " "; //assign empty space for alternate punch as we will update later in device logs 

                }
                if (sn == "")
                {
                    sn = " ";
                }

                // worktype 19, 4 and 8 are changed to 1001, 1002 and 1003. Other values are passed
                // on as they are, and a missing worktype becomes empty text in the line.
                if (mode == "19")
                {
                    mode = "1001";
                }
                else if (mode == "4")
                {
                    mode = "1002";
                }
                else if (mode == "8")
                {
                    mode = "1003";
                }
                WriteLogFile(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + idd + "," + checktime + "," + InOutMode + "," + sn + "," + state + "," + verify + "," + mode + "," + log_id + "," + remark);

                // Fourteen fields: device id, the current time, idd, checktime, InOutMode, sn,
                // state, verify, mode, log_id, remark, the raw checktype, 0 and 0. For device 7,
                // idd 105, checktype "1", worktype "19" and direction "Out Device", it reads 7,
                // the current time, 105 and the checktime, then out,out,0,0,1001, two empty
                // fields, then 1,0,0.
                newstr.AppendLine(objDevice.BiometricId + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "," + idd + "," + checktime + "," + InOutMode + "," + sn + "," + state + "," + verify + "," + mode + "," + log_id + "," + remark + "," + can + ",0,0");
                try
                {
                    // The parallel export runs only in database mode and only when the settings
                    // enable it. A failure is logged for that record and the loop goes on to the
                    // next one.
                    if (Convert.ToBoolean(objDataBaseParallelExportInfo.IsParallelDatabaseExport) && (!IsUsePushDataCollectorService))
                    {
                        dalDevice.InsertParallelDatabaseLogs(objDevice, objDataBaseParallelExportInfo, idd, checktime, InOutMode, state, "");
                    }
                }
                catch (Exception ex)
                {
                    WriteLogFile("Error-{" + DateTime.Now + "}" + "Error in parallel serial Number" + objDevice.BiometricSerialNumber + "--" + ex.Message);
                }
            }
        }

        try
        {
            // In file mode the last checktime must be non-blank and parsable by
            // Convert.ToDateTime; otherwise no file is written, and a parse failure is logged by
            // the catch below. The name joins the BiometricId, "9999", the checktime as yyyy-MM-dd
            // HH-mm-ss (dashes, no colons) and a 21-digit write timestamp.
            if (!IsUsePushDataCollectorService)
            {
                dalDevice.AddPushDeviceLogs(newstr, checktime, objDevice.BiometricId.ToString(), "9999");
            }
            else if (!string.IsNullOrWhiteSpace(checktime))
            {
                string Log_PrefixName = "9999";
                string FileName = objDevice.BiometricId + "_" + Log_PrefixName + "_" + Convert.ToDateTime(checktime).ToString("yyyy-MM-dd HH-mm-ss") + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfffffff");
                if (!System.IO.Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs"))
                {
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs");
                }
                System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + "DeviceLogs\\" + FileName, newstr.ToString());
                WriteLogFile("AddDeviceLogs serial Number" + objDevice.BiometricSerialNumber);
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Error-{" + DateTime.Now + "}" + "AddDeviceLogs serial Number" + objDevice.BiometricSerialNumber + "--" + ex.Message);
        }
    }

    /// <summary>
    /// Queues command 2132 with Status Pending for the given serial, carrying one template for
    /// EmployeeCodeInDevice. The template text is converted by string16tobytes and then wrapped by
    /// setFinger or setFinger_Old. The choice comes from IsDeviceNewFirmware, not from the firmware
    /// major-number test used in actionTransport.
    /// </summary>
    private void InsertCommandInDB(string EmployeeCodeInDevice, string temp_id, string Template, string SerialNumber)
    {
        string Command = "2132";
        string cmd = "";

        byte[] vfString = CommonFunction.string16tobytes(Template);
        DeviceDAL dalDevice = new DeviceDAL();
        bool IsNewFirmware = dalDevice.IsDeviceNewFirmware(SerialNumber,"");
        byte[] fs;
        if (IsNewFirmware)
        {
            fs = CommonFunction.setFinger(EmployeeCodeInDevice, temp_id, vfString);
        }
        else
        {
            fs = CommonFunction.setFinger_Old(EmployeeCodeInDevice, temp_id, vfString);
        }
        // The wrapped bytes are turned back into text so they can be kept in CmdParmStr.
        // ExecutionDate is set to 1900-01-01 when the row is created.
        cmd = CommonFunction.ConvertBytesToString(fs);

        Hashtable hshDeviceCommand = new Hashtable();
        hshDeviceCommand.Add("Title", "Upload User FP -" + EmployeeCodeInDevice);
        hshDeviceCommand.Add("DeviceCommand", Command);
        hshDeviceCommand.Add("HDeviceCommand", Command);
        hshDeviceCommand.Add("SerialNumber", SerialNumber);
        hshDeviceCommand.Add("Status", "Pending");
        hshDeviceCommand.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        hshDeviceCommand.Add("ExecutionDate", "1900-01-01");
        hshDeviceCommand.Add("CmdParmStr", cmd);
        dalDevice.AddDeviceCommand(hshDeviceCommand, "", "");
    }

    /// <summary>
    /// Queues command 1004 with the current date and time. When the device has a non-blank Timezone
    /// other than "0", the time comes from GetCurrentTimeByTimeZoneValue for that value; otherwise
    /// it is the server's local DateTime.Now.
    /// </summary>
    private void InsertCommandInDB_SetServerTime(string SerialNumber)
    {
        string Title = "Sync Time with Server for Device-" + SerialNumber;
        DeviceDAL dalDevice = new DeviceDAL();
        Biometric objDeviceInfo = dalDevice.GetDeviceDetailsbySerialNumber(SerialNumber,"");
        string Command = "1004";
        string cmd = "";
        SettingsDAL dalSettings = new SettingsDAL();
        int ClutureTimeZoneId = dalSettings.GetSettingsScalerInt("MasterSettings", "ClutureTimeZoneId", "");
        DateTime deviceTime = DateTime.Now;
        if (!string.IsNullOrWhiteSpace(objDeviceInfo.Timezone) && (objDeviceInfo.Timezone != "0"))
        {
            deviceTime = CommonFunction.GetCurrentTimeByTimeZoneValue(Convert.ToInt16(objDeviceInfo.Timezone));
        }
        // Each component is plain ToString text without zero padding, so March gives "3" and 5
        // seconds gives "5".
        Dictionary<string, string> time = new Dictionary<string, string>();
        time.Add("year", deviceTime.Year.ToString());
        time.Add("month", deviceTime.Month.ToString());
        time.Add("day", deviceTime.Day.ToString());
        time.Add("hour", deviceTime.Hour.ToString());
        time.Add("minute", deviceTime.Minute.ToString());
        time.Add("second", deviceTime.Second.ToString());
        byte[] newsn = CommonFunction.setDeviceDateTime(time);
        cmd = CommonFunction.ConvertBytesToString(newsn);
        Hashtable hshDeviceCommand = new Hashtable();
        hshDeviceCommand.Add("Title", Title);
        hshDeviceCommand.Add("DeviceCommand", Command);
        hshDeviceCommand.Add("HDeviceCommand", Command);
        hshDeviceCommand.Add("SerialNumber", SerialNumber);
        hshDeviceCommand.Add("Status", "Pending");
        hshDeviceCommand.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        hshDeviceCommand.Add("ExecutionDate", "1900-01-01");
        hshDeviceCommand.Add("CmdParmStr", cmd);
        dalDevice.AddDeviceCommand(hshDeviceCommand, "", "");
    }

    /// <summary>
    /// Queues command 3002 with the parameter bytes from getAllRecord("0", "1000"). Nothing is
    /// queued for a serial whose lookup gives a BiometricId of 0 or less.
    /// </summary>
    private void InsertCommandInDB_OfflineData(string SerialNumber)
    {
        string Title = "Download Offline Data for Device-" + SerialNumber;
        DeviceDAL dalDevice = new DeviceDAL();
        Biometric objDeviceInfo = dalDevice.GetDeviceDetailsbySerialNumber(SerialNumber,"");
        if (objDeviceInfo.BiometricId > 0)
        {
            string Command = "3002";
            string cmd = "";
            byte[] vfString = CommonFunction.getAllRecord("0", "1000");
            cmd = CommonFunction.ConvertBytesToString(vfString);

            Hashtable hshDeviceCommand = new Hashtable();
            hshDeviceCommand.Add("Title", Title);
            hshDeviceCommand.Add("DeviceCommand", Command);
            hshDeviceCommand.Add("HDeviceCommand", Command);
            hshDeviceCommand.Add("SerialNumber", SerialNumber);
            hshDeviceCommand.Add("Status", "Pending");
            hshDeviceCommand.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            hshDeviceCommand.Add("ExecutionDate", "1900-01-01");
            hshDeviceCommand.Add("CmdParmStr", cmd);
            dalDevice.AddDeviceCommand(hshDeviceCommand, "", "");
        }
    }

    /// <summary>
    /// Writes at Info level, not Error, with a "--Error occured" prefix after the timestamp, so
    /// error messages are found by that text.
    /// </summary>
    private void WriteErrorLogFile(string strMessage)
    {
        log.Info("{" + DateTime.Now + "}--Error occured" + strMessage);
    }

    /// <summary>
    /// Puts the current local time in braces before the message; several callers also add their own
    /// DateTime.Now, so those entries show two timestamps.
    /// </summary>
    private void WriteLogFile(string strMessage)
    {
        log.Info("{" + DateTime.Now + "}" + strMessage);
    }
}
