/*
 * When the import button is clicked, the first uploaded file is saved as a .csv under
 * FileUpload_PostedFile, read back and split into rows on line feeds. Each data row gives a
 * company short name or "All", a holiday date, name, type flag, group code and description. The
 * company name is resolved to an id, and the row is passed as a Hashtable to the holiday import.
 * Failures are collected row by row instead of stopping the run, and a final alert shows the count
 * together with the collected notes.
 */
using pelteLin_Library;
using pelteLin_Library.ClassObj;
using pelteLin_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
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
    /// Import Holiday Details
    /// </summary>
    private void ImportEmployeesDetails()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objFile = fleup_Path.UploadedFiles[0];
            string strSavedPath = Server.MapPath("FileUpload_PostedFile//" + System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(objFile.GetName())) + ".csv");
            objFile.SaveAs(strSavedPath, true);

            string strFileContent = System.IO.File.ReadAllText(strSavedPath);

            string[] strRows = strFileContent.Split('\n');
            int i = 0;
            string strMessage = "";
            foreach (string strRow in strRows)
            {
                // Rows containing "CompanySName," are treated as the header; blank rows are
                // skipped.
                if (!strRow.Contains("CompanySName,") && strRow.Trim() != "")
                {
                    // Each row has its own try, so a bad date, a short row that indexes past its
                    // fields, or a failed save is noted, and the loop moves on to the next row.
                    try
                    {
                        string[] strValues = strRow.Split(',');
                        string strPassError = string.Empty;
                        Hashtable hstInput = new Hashtable();
                        int iCompanyId = 0;
                        HolidayDAL objHolidayDAL = new HolidayDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                        // "All" must match exactly and keeps CompanyId 0; any other value is
                        // trimmed and looked up, and a result of 0 means no such company.
                        if (strValues[0].ToString() != "All")
                        {
                            CompanyDAL objCompanyDAL = new CompanyDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                            iCompanyId = objCompanyDAL.getcompanyIdByCompanySName(strValues[0].ToString().Trim());
                            if (iCompanyId == 0)
                            {
                                strMessage = strMessage + "Company - " + strValues[0].ToString().Trim() + " is no exists" + Environment.NewLine;
                                // This continue skips both the count and the save for this row.
                                continue;
                            }
                        }
                        // The counter is raised before the fields are converted and saved, so a
                        // row that throws below is both counted and listed as an error.
                        i = i + 1;
                        hstInput.Add("CompanyId", iCompanyId);
                        hstInput.Add("HolidayDate", Convert.ToDateTime(strValues[1].ToString()).ToString("yyyy-MM-dd"));
                        hstInput.Add("HolidayName", strValues[2].ToString().Replace("'", ""));
                        // Only "M" gives Mandatory; any other value, including "m", gives
                        // Restricted.
                        hstInput.Add("HolidayType", strValues[3].ToString() == "M" ? "Mandatory" : "Restricted");
                        hstInput.Add("HolidayGroupCode", strValues[4].ToString().Trim().Replace("'", ""));
                        // Field 5 is the last expected field, and Trim here also drops the
                        // trailing '\r' left by splitting CRLF text on '\n'.
                        hstInput.Add("Description", strValues[5].ToString().Trim().Replace("'", ""));
                        hstInput.Add("RecordStatus", "1");
                        objHolidayDAL.ImportHoliday(hstInput, "");
                    }
                    catch (Exception ex)
                    {
                        strMessage = strMessage + "Error - " + ex.Message + Environment.NewLine;
                    }
                }
            }
            // The alert is shown even when no notes were collected.
            MessageBox("Total " + i.ToString() + " Holiday Details Imported Successfully. with below details" + System.Environment.NewLine + strMessage);
        }
    }

    private void writeMessage(string strmsg)
    {
        // The message is appended to Log.txt at the application root, prefixed by the current date
        // in braces in dd-MMM-yyyy form.
        System.IO.File.AppendAllText(Server.MapPath("~") + "\\Log.txt", "{" + DateTime.Now.ToString("dd-MMM-yyyy") + "}-" + strmsg + Environment.NewLine);
    }

    /// <summary>
    /// Show Message Box
    /// </summary>
    /// <param name="str"> Message</param>
    private void MessageBox(string str)
    {
        // Environment.NewLine breaks in the collected notes become HTML line breaks for the alert;
        // unlike the shift import, no punctuation is stripped.
        str = str.Replace(System.Environment.NewLine, ("</br>"));
        RadWindowManager1.RadAlert(str, 400, 40, "Import Holiday", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Once the client page finishes loading, the script closes the ImportDialog window and
        // then unregisters itself.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
