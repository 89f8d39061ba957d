/*
 * Answers a device's periodic GET poll with the commands waiting for it. A request that
 * CommonFunction.IsBadRequest flags gets a 400 and goes no further. Otherwise the device's last
 * ping is recorded, along with any details parsed from the INFO parameter. The device's pending
 * command text is then fetched, some command names are rewritten, and "ok" plus a newline is
 * appended. Log lines are written only for serial numbers named in the push-log settings.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Linq;
using System.Web;
using eTimeMate_Library;
using log4net;

public class GetRequestHandler : System.Web.UI.Page, System.Web.IHttpHandler
{
    private static readonly ILog log = log4net.LogManager.GetLogger("PushDataCollectorLogger");

    public override void ProcessRequest(HttpContext ctx)
    {
        try
        {
            HttpResponse wHttpResponse = ctx.Response;
            HttpRequest wHttpRequest = ctx.Request;

            Boolean wisBad = CommonFunction.IsBadRequest(wHttpRequest);
            if (wisBad == true)
            {
                wHttpResponse.Output.Write("Request Contains special Character, Cannot be processed");
                wHttpResponse.StatusCode = 400;
                wHttpResponse.Flush();
                return;
            }

            // This message is logged before the method check, so non-GET requests are logged too.
            WriteLogFile("{" + DateTime.Now + "} complete requested url for Device", wHttpRequest.Params["SN"]);


            if (ctx.Request.ServerVariables["REQUEST_METHOD"] == "GET")
            {
                SettingsDAL wDAL = new SettingsDAL(null, null);


                ctx.Response.ContentType = "text/plain";
                String wDeviceSerialNumber = wHttpRequest.Params["SN"];

                string wDeviceInfo = "";
                if (wHttpRequest.Params["INFO"] != null)
                {
                    wDeviceInfo = wHttpRequest.Params["INFO"];
                    // Commas become '$' so the stored INFO string and the split below share one
                    // separator.
                    wDeviceInfo = wDeviceInfo.Replace(",", "$");
                }

                WriteLogFile("{" + DateTime.Now + "}getrequest.aspx  and DeviceInfo - " + wDeviceInfo, wHttpRequest.Params["SN"]);
                DeviceDAL wdd = new DeviceDAL(null, null);
                String wDeviceModel = "";
                String wDeviceVersion = "";
                String wdeviceTime = "";
                String wdevicePlatForm = "";
                string deviceIP = "";
                string[] wSplitDeviceInfo;
                if (string.IsNullOrWhiteSpace(wDeviceInfo) == false)
                {
                    // For INFO "a,b,c,d,e", model is b, version c, time d and platform e, and the
                    // IP stays empty because there are only five fields. An INFO with fewer than
                    // five fields throws here, and the outer catch logs it.
                    wSplitDeviceInfo = wDeviceInfo.Split(new char[] { '$' });
                    wDeviceModel = wSplitDeviceInfo[1].ToString();
                    wDeviceVersion = wSplitDeviceInfo[2].ToString();
                    wdeviceTime = wSplitDeviceInfo[3].ToString();
                    wdevicePlatForm = wSplitDeviceInfo[4].ToString();
                    if (wSplitDeviceInfo.Length >= 9)
                    {
                        deviceIP = wSplitDeviceInfo[8].ToString();
                    }

                    wdd.UpdateDeviceLastPingAndDeviceInfoAndOtheresAndIPAddress(wDeviceSerialNumber, wDeviceInfo, wDeviceModel, wDeviceVersion, wdeviceTime, "Smart3", wdevicePlatForm, deviceIP);


                }
                else
                {
                    wdd.UpdateDeviceLastPing(wDeviceSerialNumber);
                }

                string wString = wdd.GetDeviceCommand(wDeviceSerialNumber);
                // The replacements are case-sensitive, so only these exact spellings are
                // rewritten.
                wString = wString.Replace("DATA UPDATE FINGERTMP", "DATA FP").Replace("DATA UPDATE USERINFO", "DATA USER").Replace("Data DELETE USERINFO", "DATA DEL_USER");
                // With no pending commands the body is just "ok" and a newline.
                wString = wString + "ok" + '\n';
                ctx.Response.Output.Write(wString);
            }
            WriteLogFile("{" + DateTime.Now + "}getrequest.aspx End executing ", wHttpRequest.Params["SN"]);
        }
        catch (Exception wex)
        {
            WriteLogFile("{" + DateTime.Now + "}Error at getrequest.aspx End  and Error is -" + wex.Message, ctx.Request.Params["SN"]);

        }
    }
    private void WriteLogFile(string strMessage, string DeviceSerialNumber)
    {
        SettingsDAL wDAL = new SettingsDAL(null, null);
        String wpushLogsDevices = wDAL.GetPushLogsDevices();
        // The settings are read again on every call. Contains is a substring test, so a serial
        // that appears inside any listed text also matches.
        if (!string.IsNullOrWhiteSpace(wpushLogsDevices) && wpushLogsDevices.Contains(DeviceSerialNumber))
        {
            log.Info("{" + DateTime.Now + "} for DeviceSerialNumber " + DeviceSerialNumber + "---->" + strMessage);
        }
    }
    /// <summary>
    /// No per-request state is kept on the instance, only the static logger.
    /// </summary>
    public bool IsReusable => true;
}
