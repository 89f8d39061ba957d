/*
 * Handles command-result reports that a device POSTs back, keyed by the SN query value. It records
 * the ping, then reads the raw body as ASCII lines and keeps only lines that hold both "ID=" and
 * "Return=". For each such line it stores the result against the command id and marks the command
 * Success or Failure. When the command was an online enrolment, it also queues a follow-up
 * user-info query for the same device. Diagnostic logging throughout is written only for serial
 * numbers listed in a settings value.
 */
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using System.Collections;

/// <summary>
/// ProcessRequest is overridden directly, so no page lifecycle runs; the only field is the static
/// logger, so one reusable instance (IsReusable is true) shares no per-request state.
/// </summary>
public class DeviceCommandHandler : System.Web.UI.Page, System.Web.IHttpHandler
{
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(
System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    public override void ProcessRequest(HttpContext ctx)
    {
        HttpResponse response = ctx.Response;
        HttpRequest request = ctx.Request;

        try
        {
            WriteLogFile("{" + DateTime.Now + "}" + "devicecmd.aspx Begin executing", request.Params["SN"]);
            WriteLogFile("{" + DateTime.Now + "}" + " complete requested url for Device " , request.Params["SN"]);

            response.ContentType = "text/plain";


            // Only POST bodies are processed; any other method gets an empty text/plain reply with
            // no "ok".
            if (request.ServerVariables["REQUEST_METHOD"] == "POST")
            {
                DeviceDAL deviceCrossMatchDAL = new DeviceDAL();
                string SerialNumber = request.QueryString["SN"];


                WriteLogFile("{" + DateTime.Now + "}" + "devicecmd.aspx Begin executing UpdateDeviceLastPing  ", request.Params["SN"]);
                deviceCrossMatchDAL.UpdateDeviceLastPing(SerialNumber);
                int len = request.TotalBytes;
                byte[] data = request.BinaryRead(len);

                // Non-ASCII bytes decode as '?', and NUL characters are stripped before the body
                // is split into lines.
                String output = System.Text.Encoding.ASCII.GetString(data);
                output = output.Replace("\0", "");

                String[] details = output.Split('\n');

                String DeviceID = "";
                String Returnee = "";
                String DeviceCommandId = "";

                WriteLogFile("{" + DateTime.Now + "}" + "devicecmd.aspx Begin executing UpdateDeviceCommandStatus  for " , request.Params["SN"]);

                foreach (String ss in details)
                {
                    // A line such as "ID=42&Return=0" passes; lines without both markers,
                    // including blank ones, are ignored.
                    if (ss != "" && ss.Contains("ID=") && ss.Contains("Return="))
                    {
                        WriteLogFile("{" + DateTime.Now + "}" + "devicecmd.aspx Commands are for " + ss , request.Params["SN"]);

                        String[] singlecommand = ss.Split('&');
                        // The id must come before the first '&' and the return code right after
                        // it; a line lacking '&' throws, the catch below logs it, and the
                        // remaining lines and the "ok" reply are skipped.
                        DeviceID = singlecommand[0];
                        

                        Returnee = singlecommand[1];
                        DeviceCommandId = DeviceID.Replace("ID=", "");
                        Returnee = Returnee.Replace("Return=", "");
                        // Only a return code of exactly "0" counts as success: "ID=42&Return=0"
                        // gives id "42", "Success" and stored value "0", while "Return=-1001"
                        // gives "Failure" and "-1001(" plus the looked-up description plus ")".
                        String RequestResult = (Returnee == "0") ? "Success" : "Failure";
                        // The whole decoded body and the split fields go with each id, so a body
                        // with several result lines passes the same full text on every call.
                        deviceCrossMatchDAL.UpdateDevieSeriesRealTime(singlecommand, output, SerialNumber, DeviceCommandId);
                        String strReturnValue = Returnee;
                        if(Returnee != "0")
                        {
                            strReturnValue = Returnee + "(" + CommonFunction.GetKSeriesErrorDescription(Returnee) + ")";
                        }
                        deviceCrossMatchDAL.UpdateDeviceCommandStatus(DeviceCommandId, RequestResult, SerialNumber, strReturnValue);
                        
                       
                        // Runs after the status update for every matched line, whatever the
                        // result.
                        GerUserInfo(DeviceCommandId, SerialNumber);

                    }

                    
                }

                WriteLogFile("{" + DateTime.Now + "}" + "devicecmd.aspx End executing UpdateDeviceCommandStatus  ", request.Params["SN"]);
                // Written only after every line has been handled without an exception.
                response.Output.Write("ok");
            }
        }
        catch (Exception ex)
        {
            WriteLogFile("Devicecmd.aspx Error occured-" + ex.Message, request.Params["SN"]);
        }
    }
    /// <summary>
    /// Looks up the stored title of the finished command; when it contains "Enroll User Online -",
    /// the text with that marker removed becomes the PIN. For example, "Enroll User Online -1001"
    /// queues "DATA QUERY USERINFO PIN=1001" titled "Get User Info 1001" as a Pending command for
    /// the same serial number. Any space after the dash is kept in both strings.
    /// </summary>
    private void GerUserInfo(string DeviceCommandId, string SerialNumber)
    {
        DeviceDAL deviceCrossMatchDAL = new DeviceDAL();
        String strTitle = deviceCrossMatchDAL.GetHysoonDeviceCommandTitleByDeviceCommandId(DeviceCommandId);
        if (strTitle.Contains("Enroll User Online -"))
        {
            String strTitleCreation = strTitle.Replace("Enroll User Online -", "");

            string UserInfoTitle = "Get User Info " + strTitleCreation;
            string TitleCommand = "DATA QUERY USERINFO PIN=" + strTitleCreation;//Get User Info

            Hashtable ht = new Hashtable();
            ht.Add("Title", UserInfoTitle);
            ht.Add("DeviceCommand", TitleCommand);
            ht.Add("SerialNumber", SerialNumber);
            ht.Add("Status", "Pending");
            ht.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // A placeholder execution date, stored alongside the Pending status of the new
            // command.
            ht.Add("ExecutionDate", "1900-01-01");
            deviceCrossMatchDAL.AddDeviceCommand(ht, "", "");
        }
    }

    /// <summary>
    /// Reads the list of logged devices from settings on every call, so each log line costs one
    /// settings lookup.
    /// </summary>
    private void WriteLogFile(string strMessage, string SerialNumber)
    {
        SettingsDAL sDal = new SettingsDAL();
        string sSerialNumbers = sDal.GetPushLogsDevices();
        if (!string.IsNullOrWhiteSpace(sSerialNumbers))
        {
            // This is a substring test, so a serial number of "12" also matches a setting such as
            // "A123".
            if (sSerialNumbers.Contains(SerialNumber))
            {
                log.Info("{" + DateTime.Now + "}" + " for DeviceSerialNumber " + SerialNumber + "---->" + strMessage);
            }
        }
    }
  



    public bool IsReusable
    {
        get
        {
            return true;
        }
    }
}
