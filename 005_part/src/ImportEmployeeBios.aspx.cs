/*
 * Imports and exports employee biometric records as comma-separated text. On import, the uploaded
 * file is saved into FileUpload_PostedFile under a timestamped, user-suffixed name and read back.
 * Each data row is matched to a device by serial number and to an employee by device code, then
 * written through two DeviceDAL inserts. On export, DeviceDAL supplies the CSV text, which is
 * written to a timestamped file in that folder and streamed as an attachment. The SystemUser held
 * in session is passed to every DAL.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class ImportEmployeeBios : System.Web.UI.Page
{   
        
    #region Methods
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            fleup_Path.TemporaryFileExpiration = new TimeSpan(5, 50, 50);
            ScriptManager scriptManager = ScriptManager.GetCurrent(this.Page);
            // Export writes the file straight into the response, so its button must cause a full
            // postback rather than a partial update.
            scriptManager.RegisterPostBackControl(btn_Export);
        }
    }
    #endregion
    
    #region Events

    protected void btn_Import_Click(object sender, EventArgs e)
    {
            if (fleup_Path.UploadedFiles.Count > 0)
            {
                Telerik.Web.UI.UploadedFile uploadedFile = fleup_Path.UploadedFiles[0];
                SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
                // An upload named bios.csv by login admin is stored as
                // bios.csv_<yyyyMMddHHmmss>_admin.
                string uploadPath = uploadedFile.GetName() + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + objSystemUser.LoginName;
                uploadedFile.SaveAs(Server.MapPath("FileUpload_PostedFile//" + uploadPath), true);
                var text = File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + uploadPath));
                // Rows are split on line feeds only; carriage returns are stripped per row below.
                var lines = text.Split('\n');

                DataGridDAL objDataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                DataTable Dt_Device = objDataGridDAL.getDataGridRecords("Device", "", "", "", "");
                DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

                foreach (string row in lines)
                {
                    // Skips blank lines and any line containing EmployeeCode, which is how the
                    // header row is dropped.
                    if (!string.IsNullOrWhiteSpace(row) && !row.Contains("EmployeeCode"))
                    {
                        // Expected fields are: 0 device code, 1 name, 2 FID, 3 bio type, 4 device
                        // serial number and 5 fingerprint. Rows with fewer than six fields are
                        // skipped.
                        var columns = row.Replace("\r", "").Replace("\n", "").Split(',');
                        if (columns.Length < 6)
                        {
                            continue;
                        }
                        string DeviceId = "";
                        // Single quotes are doubled so the serial number stays a valid
                        // DataTable.Select literal. If several devices match, the first one is
                        // used.
                        var drs = Dt_Device.Select("SerialNumber='" + columns[4].Replace("'", "''") + "'");
                        DataRow dr = drs.FirstOrDefault();
                        if (dr != null)
                        {
                            DeviceId = dr["DeviceId"].ToString();
                        }

                        string EmployeeCodeInDevice = columns[0].Trim();
                        string EmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCodeInDevice(EmployeeCodeInDevice, "");

                        // A row is written only when the device and a nonzero employee id were
                        // found and the code, FID and fingerprint fields are non-blank. Any other
                        // row is skipped without notice.
                        if (!string.IsNullOrWhiteSpace(DeviceId) && !string.IsNullOrWhiteSpace(columns[0]) && !string.IsNullOrWhiteSpace(columns[2])
                            && !string.IsNullOrWhiteSpace(columns[5]) && !string.IsNullOrWhiteSpace(EmployeeId) && EmployeeId != "0")
                        {
                            Hashtable htAdd = new Hashtable
                        {
                            { "EmployeeCodeInDevice", columns[0] },
                            { "EmployeeName", columns[1] },
                            { "BioPassword", "" },
                            { "CardNumber","" },
                             { "BioVersion" , "9"},
                            { "BioId" , "0"},
                            { "Bio" , ""},
                            { "Privilege" , "0"},
                            { "DeviceId" , DeviceId},
                        };

                            // The base bio record, with blank password and card, is added before
                            // the fingerprint record for the same code and device.
                            objDeviceDAL.AddEmployeeBio(htAdd);

                            htAdd = new Hashtable
                        {
                            { "EmployeeCodeInDevice", EmployeeCodeInDevice },
                            { "BioVersion" , "9"},
                            { "FID" , columns[2]},
                            { "BioType" , columns[3]},
                            { "FingerPrint" , columns[5]},
                            { "DeviceId" , DeviceId}
                        };

                            objDeviceDAL.AddHysoonPushEmployeeBioFingerPrintInformation(htAdd);
                        }
                    }
                }

                // Shown whenever a file was uploaded, however many rows were skipped.
                RadWindowManager1.RadAlert("Imported Successfully", 400, 40, "Import Employee Bio Details", "");
            }
    }

    protected void btn_Close_Click(object sender, EventArgs e)
    {
        // Closes ImportDialog once the client page has loaded. The handler removes itself so it
        // runs only once.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script, true);
    }

    protected void btn_Export_Click(object sender, EventArgs e)
    {
        
        DeviceDAL objDeviceDAL = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string fileContent = objDeviceDAL.ExportEmployeeBioDetails();

        // The one-second timestamp keeps successive export file names distinct.
        string folderPath = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile//" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_EmployeeBioDetails_Export.csv";
        File.WriteAllText(folderPath, fileContent);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + System.IO.Path.GetFileName(folderPath) + "\"");
        
        Response.WriteFile(folderPath);
        // Ends the response so that no page markup follows the CSV content.
        Response.End();
    }

    #endregion
}
