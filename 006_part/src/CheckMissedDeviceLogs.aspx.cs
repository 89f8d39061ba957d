/*
 * Checks an uploaded tab-separated device log file against the punch logs stored for one device,
 * or for all devices, and writes every file entry with no stored match back to the response as
 * plain text. On first load the device list is filled. The import button saves the upload under
 * the upload folder and fetches the stored logs once. It then looks up each file line by employee
 * code and log time cut to the minute.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.IO;
using System.Data;


public partial class CheckMissedDeviceLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadDevice();
        }
    }
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        CheckMissedLogs();
    }
    private void LoadDevice()
    {
        // Fills drp_Device from the "Device" list for the session user; the checking code below
        // treats the value "0" as no device filter.
        eTimeMate_Library.Data_Access_Layler.ListDAL _DAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        _DAL.GetItems_ComboBox("Device", drp_Device, "", true, "", false, false);
    }
    private void CheckMissedLogs()
    {
        // Without an uploaded file nothing is checked and the response gets no output.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            eTimeMate_Library.Data_Access_Layler.DataGridDAL _DAL = new eTimeMate_Library.Data_Access_Layler.DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
            string _Where = "";
            StringBuilder sb_Name = new StringBuilder();
            if (drp_Device.SelectedValue.ToString() != "0")
            {
                long _DeviceId;
                // A selected value that doesn't parse as a number becomes the filter 1=0, which no
                // row satisfies, so every file line is then reported as missed.
                _Where = long.TryParse(drp_Device.SelectedValue.ToString(), out _DeviceId) ? "DeviceId=" + _DeviceId : "1=0";
            }

            // Stored logs are fetched once, for a window from one year before now to two months
            // after, so file entries outside that window can't match and are reported.
            DataTable _dtMast = _DAL.getDataGridRecords("CheckDeviceLogs", _Where, DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd"), DateTime.Now.AddMonths(2).ToString("yyyy-MM-dd"), "");

            Telerik.Web.UI.UploadedFile file = fleup_Path.UploadedFiles[0];
            string _PhyPath = GetUploadPath(file);
            if (_PhyPath == null)
            {
                return;
            }
            file.SaveAs(_PhyPath, true);

            // Lines are split on \n alone, so a \r can stay at the end of a cell; that is why each
            // cell is stripped of \r before use.
            string _Lines = File.ReadAllText(_PhyPath);
            string[] lines = _Lines.Split(new Char[] { '\n' });
            foreach (string line in lines)
            {
                // Lines holding the header token are skipped, as are blank ones; every other line
                // must have at least two tab-separated cells: employee code, then log time.
                if (!line.Contains("EmployeeCodeInDevice,"))
                {
                    if (line.Trim() != "")
                    {
                        string[] cells = line.Split(new Char[] { '\t' });

                        string _DeviceLogDate = cells[1].Replace("\r", "").Trim();

                        // The time is parsed with the server culture and cut to minutes, so a
                        // device time of 09:15:42 is sought as 09:15; single quotes in the code
                        // are doubled for the filter expression.
                        var result = _dtMast.Select("UserId='" + cells[0].Replace("\r", "").Trim().Replace("'", "''") + "' and LogDate='" + Convert.ToDateTime(_DeviceLogDate).ToString("yyyy-MM-dd HH:mm") + "'");
                        if (result == null)
                        {
                            sb_Name.AppendLine(string.Format("EmployeeCode-{0},LogDate={1}", cells[0].Replace("\r", "").Trim(), cells[1].Replace("\r", "").Trim()));
                        }
                        else if (result.Length == 0)
                        {
                            sb_Name.AppendLine(string.Format("EmployeeCode-{0},LogDate={1}", cells[0].Replace("\r", "").Trim(), cells[1].Replace("\r", "").Trim()));
                        }
                    }
                }
            }

            // Each missed entry is one "EmployeeCode-code,LogDate=time" line, written straight
            // into the page response.
            Response.Write(sb_Name.ToString());

        }
    }
    private string GetUploadPath(Telerik.Web.UI.UploadedFile file)
    {
        // The folder ends in exactly one separator, so the prefix test below can't accept a
        // sibling folder whose name merely begins the same way.
        string _Folder = Path.GetFullPath(Server.MapPath("FileUpload_PostedFile//")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        // Only the last segment of the client's file name is kept; an empty name gives null, and
        // the caller then stops without saving.
        string _Name = Path.GetFileName(file.GetName() ?? "");
        if (string.IsNullOrEmpty(_Name))
        {
            return null;
        }
        string _Full = Path.GetFullPath(Path.Combine(_Folder, _Name));
        // A path that resolves outside the upload folder also gives null.
        return _Full.StartsWith(_Folder, StringComparison.OrdinalIgnoreCase) ? _Full : null;
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Check Missed Device Logs", "");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script closes ImportDialog on the client after the next load and then unregisters
        // itself, so later partial-page loads don't close it again.
        string scriptString = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";

        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", scriptString, true);
    }
}
