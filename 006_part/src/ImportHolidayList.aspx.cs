/*
 * Imports holidays from an uploaded comma-separated file. The first uploaded file is saved under
 * FileUpload_PostedFile, read as text and split into lines, and each line becomes one
 * HolidayDAL.ImportHoliday call. Company short names are resolved to ids through CompanyDAL, and
 * All means company id 0. Lines with unknown companies, and lines that throw, are noted in an
 * error text, and a single alert at the end shows the count and those notes.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Linq;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Data.OleDb;
using System.IO;
using Telerik.Web.UI;

public partial class ImportHolidayList : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeesDetails();
    }

    /// <summary>
    /// Import from CSV File
    /// </summary>
    private void ImportEmployeesDetails()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objFiles = fleup_Path.UploadedFiles[0];

            objFiles.SaveAs(Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName()), true);

            string text = System.IO.File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName()));

            string[] Rows;

            Rows = text.Split('\n');
            int imported = 0;
            string errorMessage = "";
            foreach (string row in Rows)
            {
                // Skips the header line (any line containing "CompanySName,") and blank lines.
                if (!row.Contains("CompanySName,") && row.Trim() != "")
                {
                    try
                    {
                        // A plain comma split gives, in order: company short name, holiday date,
                        // name, type, group code and description. A line with fewer than six
                        // fields throws and is caught below.
                        string[] rArray = row.Split(',');

                        string message = string.Empty;
                        Hashtable _HT = new Hashtable();
                        int CompanyId = 0;
                        HolidayDAL _objHolidayDAL = null;
                        {
                            _objHolidayDAL = new HolidayDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                            // All leaves CompanyId at 0. Any other name must match a company, or
                            // the line is skipped with a note.
                            if (rArray[0].ToString() != "All")
                            {

                                CompanyDAL _objCompanyDAL = new CompanyDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                                CompanyId = _objCompanyDAL.getcompanyIdByCompanySName(rArray[0].ToString().Trim());
                                if (CompanyId == 0)
                                {
                                    errorMessage = errorMessage + "Company - " + rArray[0].ToString().Trim() + " is no exists" + Environment.NewLine;
                                    continue;
                                }
                            }
                            // The count rises before the fields are converted, so a line that
                            // throws after this point is both counted and listed in the error
                            // text.
                            imported++;
                            _HT.Add("CompanyId", CompanyId);
                            // The date is parsed with the server's current culture and stored as
                            // yyyy-MM-dd.
                            _HT.Add("HolidayDate", Convert.ToDateTime(rArray[1].ToString()).ToString("yyyy-MM-dd"));
                            // Single quotes are removed from the text fields.
                            _HT.Add("HolidayName", rArray[2].ToString().Replace("'",""));
                            // Only M gives Mandatory; any other value, such as R, gives
                            // Restricted.
                            _HT.Add("HolidayType", rArray[3].ToString() == "M" ? "Mandatory" : "Restricted");
                            _HT.Add("HolidayGroupCode", rArray[4].ToString().Trim().Replace("'", ""));
                            _HT.Add("Description", rArray[5].ToString().Trim().Replace("'",""));

                            _HT.Add("RecordStatus", "1");


                            _objHolidayDAL.ImportHoliday(_HT, "");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure on the line, such as a short line or a bad date, adds the
                        // exception message, and the loop moves on to the next line.
                        errorMessage = errorMessage + "Error - " + ex.Message + Environment.NewLine;
                    }

                }
            }
            MessageBox("Total " + imported.ToString() + " Holiday Details Imported Successfully. with below details" + Environment.NewLine + errorMessage);
        }
    }

    private void writeMessage(string strmsg)
    {
        // Appends a line stamped with the current date to Log.txt in the application root.
        System.IO.File.AppendAllText(Server.MapPath("~") + "\\Log.txt", "{" + DateTime.Now.ToString("dd-MMM-yyyy") + "}-" + strmsg + Environment.NewLine);
    }

    #region Error Message
    private void MessageBox(string str)
    {
        // Line breaks become </br> so each note shows on its own line in the alert.
        str = str.Replace(Environment.NewLine, "</br>");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Holiday", "");
    }
    #endregion

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Closes ImportDialog with the same self-removing startup script as the employee import
        // page.
        String script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
