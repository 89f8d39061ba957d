/*
 * Handles a device's polling HTTP request asynchronously. It rejects requests flagged by
 * CommonFunction.IsBadRequest with status 400, then records the device's last ping through
 * DeviceDAL, adding the reported device details when an INFO parameter is present. It then fetches
 * the device's queued command, rewrites some command keywords and writes the result back followed
 * by "ok". Every WriteLogFile call writes only for serial numbers listed in the push-log setting.
 */
using eTimeMate_Library;
using log4net;
using System;
using System.Linq;
using eTimeMate_Library.Data_Access_Layler;
using System.Threading.Tasks;
using System.Web;

public class GetRequestHandlerAsync : HttpTaskAsyncHandler 
{
   /// <summary>
   /// One static logger shared by all requests; WriteLogFile is its only user.
   /// </summary>
   private static readonly ILog log = LogManager.GetLogger("PushDataCollectorLogger");

    public override async Task ProcessRequestAsync(HttpContext ctx)
    {
        #region Get Request
        try
        {
            var response = ctx.Response;
            var request = ctx.Request;
            // This check runs before any logging or database work, so a flagged request touches
            // nothing else.
            var IsSpRequest = CommonFunction.IsBadRequest(request);
            if (IsSpRequest)
            {
                response.Output.Write("Request Contains special Character, Cannot be processed");
                response.StatusCode = 400;
                response.Flush();
                return;
            }

            WriteLogFile("{" + DateTime.Now + "} complete requested url for Device", request.Params["SN"]);
            // Other methods get no body; they only produce the two log entries.
            if (request.ServerVariables["REQUEST_METHOD"] == "GET")
            {
                SettingsDAL SDal = new SettingsDAL(null, null);
                response.ContentType = "text/plain";
               
                string DeviceSerialNumber = request.Params["SN"];

                string strLogInfo = "";
                if (request.Params["INFO"] != null)
                {
                    strLogInfo = request.Params["INFO"];
                    // Commas become '$' so the split below uses '$'. For example, INFO "a,b,c" is
                    // stored and split as "a$b$c".
                    strLogInfo = strLogInfo.Replace(",", "$");
                }
                WriteLogFile("{" + DateTime.Now + "}getrequest.aspx  and DeviceInfo - " + strLogInfo, request.Params["SN"]);

                #region Update Device Info
                DeviceDAL DalDevice = new DeviceDAL(null, null);
                string Device_Firmware = "";
                string User_Count = "";
                string FP_Count = "";
                string DeviceIp = "";
                string FW_Version = "";
                
                if (!string.IsNullOrWhiteSpace(strLogInfo))
                {
                    String[] SplitDeviceInfo = strLogInfo.Split('$');
                    // Index 0 is never read, so filling fields 1 to 4 needs at least five parts.
                    // For example, "x$fw$10$5$v1" gives firmware "fw", user count "10", FP count
                    // "5" and version "v1".
                    if (SplitDeviceInfo.Length > 4)
                    {
                        Device_Firmware = SplitDeviceInfo[1] as string;
                        User_Count = SplitDeviceInfo[2] as string;
                        FP_Count = SplitDeviceInfo[3] as string;
                        FW_Version = SplitDeviceInfo[4] as string;
                    }
                    // The IP is taken only when there are at least nine parts, from index 8.
                    if (SplitDeviceInfo.Length > 8)
                    {
                        DeviceIp = SplitDeviceInfo[8] as string;
                    }
                    await DalDevice.UpdateDeviceLastPingAndDeviceInfoAndOtheresAndIPAddressAsync(DeviceSerialNumber,
                                                                                          strLogInfo,
                                                                                          Device_Firmware, 
                                                                                          User_Count, 
                                                                                          FP_Count, 
                                                                                          "Smart3", 
                                                                                          FW_Version,
                                                                                          DeviceIp);
                }
                else
                {
                    // A missing or blank INFO updates only the ping time.
                    await DalDevice.UpdateDeviceLastPingAsync(DeviceSerialNumber);
                }
                #endregion

                //Fetch the command from device queue
                string strCommand = await DalDevice.GetDeviceCommandAsync(DeviceSerialNumber);


                string str = strCommand as string;
                // Replace is case-sensitive, so only these exact spellings are rewritten. For
                // example, "DATA UPDATE USERINFO PIN=1" becomes "DATA USER PIN=1".
                str = (str.Replace("DATA UPDATE FINGERTMP", "DATA FP")).Replace("DATA UPDATE USERINFO", "DATA USER");
                str = (str.Replace("Data DELETE USERINFO", "DATA DEL_USER"));
                // The trailing "ok" and newline are appended in every case, so an empty command
                // still sends "ok\n".
                str += "ok" + '\n';
                await response.Output.WriteAsync(str);
            }

            WriteLogFile("{" + System.DateTime.Now + "}getrequest.aspx End executing ", request.Params["SN"]);

        }
        catch (Exception ex)
        {
            // The empty serial number matches any non-empty setting under string.Contains, so
            // errors are logged whenever any device is listed. The client gets no error status.
            WriteLogFile("{" + DateTime.Now + "}Error at getrequest.aspx End  and Error is -" + ex.Message,"");
        }
        #endregion
    }

    public bool IsReusable {
        get {
            return true;
        }
    }

    /// <summary>
    /// Reads the setting on each call. The match is a substring test, so a serial contained in a
    /// longer listed entry also matches.
    /// </summary>
    private void WriteLogFile(string strMessage, string DeviceSerialNumber)
    {
        SettingsDAL SDal = new SettingsDAL(null, null);
        string LogDevices = SDal.GetPushLogsDevices();
        if (!string.IsNullOrWhiteSpace(LogDevices) && LogDevices.Contains(DeviceSerialNumber))
        {
            log.Info("{" + System.DateTime.Now + "} for DeviceSerialNumber " + DeviceSerialNumber + "---->" + strMessage);
        }
    }
}
