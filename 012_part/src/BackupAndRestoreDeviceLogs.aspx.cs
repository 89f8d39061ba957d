/*
 * Exports device log rows between two picked dates to a comma-separated .bck file on the server.
 * It can then delete those rows and sends the file to the browser as a download. Page_Load fills
 * both date pickers with today's date on the first request only, and the export button runs
 * ExportDeviceLogsDetails. The close button registers a client script that closes a dialog.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;
using System.IO;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Telerik.Web.UI;


public partial class BackupAndRestoreDeviceLogs : System.Web.UI.Page
{


    protected void Page_Load(object sender, EventArgs e)
    {
      
        // Setting the dates only on the first request keeps the user's chosen dates across
        // postbacks.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;
        }
    }

    protected void btn_Export_OnClick(object sender, EventArgs e)
    {
        ExportDeviceLogsDetails();
    }
    
    public void ExportDeviceLogsDetails()
    {
        DataGridDAL objData = new DataGridDAL(null,Session["objSystemUser"] as SystemUser);
     
        // Both pickers must hold a date, because .Value on an empty picker throws. The filter
        // covers whole days, from 00:00 on the start date to 23:59 on the end date.
        string WhereCondition = "LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and Devices.DeviceId>4";
        DataTable dtDeviceLogs = objData.getDataGridRecords("BackupWebDeviceLog", WhereCondition, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"), "");

        string lstDeviceLogs ="EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  SerialNumber" + Environment.NewLine;

      
        StringBuilder stbuilder = new StringBuilder();
        
        // Each row becomes one line joining UserId, LogDate as a 24-hour timestamp, direction,
        // work code and serial number with commas, without quoting.
        foreach (DataRow dr in dtDeviceLogs.Rows)
        {
            lstDeviceLogs = dr["UserId"].ToString() + "," + Convert.ToDateTime(dr["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss") + "," + dr["AttDirection"].ToString() + "," + dr["WorkCode"].ToString() + "," + dr["SerialNumber"].ToString();
            stbuilder.AppendLine(lstDeviceLogs);
        }
        // With no matching rows, the file is written empty.
        lstDeviceLogs = stbuilder.ToString();
       
    

        // The name depends only on the two dates, so exporting the same range again replaces the
        // earlier file.
        string curtime = "DeviceLogs_" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "-" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + ".bck";
        if (System.IO.File.Exists(Server.MapPath("FileUpload_PostedFile//") + curtime))
        {
            System.IO.File.Delete(Server.MapPath("FileUpload_PostedFile//") + curtime);
        }
        System.IO.File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + curtime, lstDeviceLogs);

        // Deletion runs only after the backup file is written. It reuses the export filter
        // with the "Devices." prefix removed.
        if (chk_ClearLogRecords.Checked)
        {
            DeviceDAL objDAL = new DeviceDAL(null, Session["objSystemUser"] as SystemUser);
            objDAL.DeleteDeviceLogs(WhereCondition.Replace("Devices.",""), dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value);
        }
        
        // Clearing first drops any buffered page output, so only the file is sent. Response.End
        // stops the rest of the page from running.
        Response.Clear();
        Response.ContentType = "text/plain";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + curtime + "\"");
        Response.TransmitFile(Server.MapPath("FileUpload_PostedFile//") + curtime);
        Response.Flush();
        Response.End();
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Import Device Logs", "");
       
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script waits for the client application to load, closes the dialog by its client ID,
        // then removes itself so it runs only once.
        String script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close();Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
