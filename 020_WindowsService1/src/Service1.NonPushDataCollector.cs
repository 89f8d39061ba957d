/*
 * Queues attendance-log download commands for devices that have pinged recently, and writes text
 * content to a target path. The reset routine reads every Device row and builds a command whose
 * form depends on the device model and a config flag. It stores the command as a pending device
 * command only when the device's last ping is recent, then records the run time. The file writer
 * maps a UNC share if needed and substitutes an hour stamp into the path before writing.
 */
using eTimeMate_Library;
using ClassObj = eTimeMate_Library.ClassObj;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Timers;
using System.Collections;
using System.Configuration;
using System.Windows.Forms;
using System.Data;
using System.Security.AccessControl;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {

        #region MethodSmartOfficeNonPushDataCollector
        private void WiriteAllFileToTargetPath(string strTargetPath, string strContent, ClassObj.DataCollectorService objDataCollectorService)
        {
            Writelog("WiriteAllFileToTargetPath - " + strTargetPath + " and FTPUserName - " + objDataCollectorService.FTPUserName);
            try
            {
                // Only UNC paths (leading backslash) trigger a share connection with the FTP
                // credentials. A connection error is only logged, so the write below still runs
                // and any access failure surfaces from File.WriteAllText.
                if (!String.IsNullOrWhiteSpace(strTargetPath) && strTargetPath.StartsWith("\\"))
                {
                    ConnectToNetworkDrive(strTargetPath, objDataCollectorService.FTPUserName, objDataCollectorService.FTPPassword);
                }
            }
            catch (Exception ex)
            {
                Writelog("Error conexcting to network Drive-" + ex.Message);
            }
            // The placeholder becomes a yyyy-MM-dd-HH stamp, so writes within the same hour target
            // the same file and WriteAllText overwrites it.
            strTargetPath = strTargetPath.Replace("{CurrentDateTime}", DateTime.Now.ToString("yyyy-MM-dd-HH"));
            log.Info("{" + DateTime.Now.ToString() + "} File posted finally-." + strTargetPath);
            File.WriteAllText(strTargetPath, strContent);
        }
        #endregion

        private void backgroundWorker_ResetTransStamp_DoWork()
        {
            bool IsUseDonwloadSpecifcDate = false;
            // The flag stays false when the setting is absent; Convert.ToBoolean throws on text
            // other than true or false.
            if (ConfigurationManager.AppSettings["IsUseDonwloadSpecifcDate"] != null)
                IsUseDonwloadSpecifcDate = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUseDonwloadSpecifcDate"]);

            eTimeMate_Library.Data_Access_Layler.DataGridDAL dgDAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL();
            DataTable dtDevice = new DataTable();
            dgDAL.getDataGridRecords("Device", "", ref dtDevice);

            string strDeviceCommand = "CHECK";
            log.Info("{" + DateTime.Now.ToString() + "}backgroundWorker_ResetTransStamp_DoWork Started.");
            foreach (DataRow dr in dtDevice.Rows)
            {
                // Reset per row because the branches below overwrite it, and a command built for
                // one device must not carry over to the next.
                strDeviceCommand = "CHECK";
                var deviceLocation = dr["DeviceSName"].ToString();
                string strDevModel = dr["DeviceModel"].ToString();
                string strTitle = "Get All LogRecords for Device-" + dr["DeviceSName"].ToString();
                string UCommandParmStr = "";
                string UCommandDeviceCommand = "";
                // U Series devices get a findRecords command with a Base64 JSON parameter covering
                // seven days ago at 00:00:00 through today at 23:59:59, up to 1000 records from
                // index 0. "$$DeviceCommandId$$" stays literal in the JSON.
                if (strDevModel == "U Series")
                {
                    strTitle = "Download Att logs for Device-" + dr["DeviceSName"]?.ToString() + " and Employee-";
                    strDeviceCommand = "findRecords";
                    UCommandDeviceCommand = "findRecordsByDate";
                    JObject j = new JObject();
                    j.Add("personId", "-1");
                    j.Add("taskNo", "$$DeviceCommandId$$");
                    j.Add("interfaceName", "newFindRecords");
                    j.Add("startTime", DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd") + " 00:00:00");
                    j.Add("endTime", DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59");
                    j.Add("length", 1000);
                    j.Add("index", 0);
                    j.Add("result", true);
                    var strCmdParmStr = j.ToString(Newtonsoft.Json.Formatting.None);
                    UCommandParmStr = Convert.ToBase64String(Encoding.ASCII.GetBytes(strCmdParmStr));
                }
                else if (IsUseDonwloadSpecifcDate)
                {
                    strTitle = "Download Att logs for Device-" + dr["DeviceSName"]?.ToString() + " and Employee-";
                    // The query window runs from ten days ago to tomorrow, both at 15:00:01, with
                    // a tab separating StartTime and EndTime.
                    strDeviceCommand = "DATA QUERY ATTLOG StartTime=" + DateTime.Now.AddDays(-10).ToString("yyyy-MM-dd") + " 15:00:01\tEndTime=" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + " 15:00:01";
                }

                Hashtable htbl = new Hashtable();
                DateTime dtLastPing = Convert.ToDateTime("1900-01-01");
                try
                {
                    // A null or unconvertible LastPing leaves 1900-01-01, so that device fails the
                    // recency check below and gets no command.
                    dtLastPing = dr["LastPing"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dr["LastPing"]);
                }
                catch (Exception ex)
                {

                }
                // Only devices whose last ping is within two minutes of now get a command. Offline
                // devices are skipped on this run.
                if (CommonFunction.DateDiff_int(DateInterval.Minute, dtLastPing.ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) <= 2)
                {
                    htbl.Add("Title", strTitle);
                    htbl.Add("DeviceCommand", strDeviceCommand);
                    htbl.Add("SerialNumber", dr["SerialNumber"].ToString());
                    htbl.Add("Status", "Pending");
                    htbl.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    htbl.Add("ExecutionDate", "1900-01-01");
                    // For non-U-Series rows both of these values are empty strings.
                    htbl.Add("CmdParmStr", UCommandParmStr);
                    htbl.Add("HDeviceCommand", UCommandDeviceCommand);
                    log.Info("{" + DateTime.Now.ToString() + "}backgroundWorker_ResetTransStamp_DoWork Command Generated for -" + dr["SerialNumber"].ToString());
                    new eTimeMate_Library.Data_Access_Layler.DeviceDAL().AddDeviceCommand(htbl, "", "");
                }
            }
            // This is saved after the loop whether or not any command was queued. An exception
            // inside the loop skips it.
            SaveLastRunSettings("ResetCommandLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
    }
}
