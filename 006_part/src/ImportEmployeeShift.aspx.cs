/*
 * Imports shift assignments from an uploaded CSV whose lines hold employee code, shift code, start
 * date and end date. The import handler saves the upload under a fresh name and validates the date
 * columns of all lines before storing anything. It then resolves each line's codes to ids and
 * assigns the shift over that line's date range. Lines with an unknown code are passed over, a
 * special-character line stops the run, and the result appears in a Telerik alert.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;

using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Data.OleDb;
using eTimeMate_Library.ClassObj;
using Telerik.Web.UI;
using ASP;
using System.IO;


public class ImportEmployeeShift : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel ralp;
    protected HyperLink lnk_FileFormat;
    protected RadAsyncUpload fleup_Path;
    protected Label Label1;
    protected RadButton btn_Import;
    protected RadButton btn_Close;
    protected Panel Panel1;
    protected RadWindow ImportDialog;
    protected HtmlForm form1;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeesDetails();
    }

    private void ImportEmployeesDetails()
    {
        // With no uploaded file nothing happens and no message appears.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objUploadedFile = fleup_Path.UploadedFiles[0];
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // A new GUID in the name gives each upload its own saved file.
            string savedFilePath = Server.MapPath("FileUpload_PostedFile//" + Guid.NewGuid().ToString("N") + ".csv");
            objUploadedFile.SaveAs(savedFilePath, true);
            string objTextReader = File.ReadAllText(savedFilePath);

            string[] files = objTextReader.Split('\n');
            int created = 0;
            // Columns 2 and 3, the start and end dates read below, are checked on every line
            // first, so one bad date stores nothing; line breaks in the result become HTML breaks
            // for the alert.
            string Error = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(files, new int[2] { 2, 3 });
            Error = Error.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(Error))
            {
                MessageBox(Error);
                return;
            }
            foreach (string row in files)
            {
                // The header is recognised by 'EmployeeCode,' anywhere in the line; it and blank
                // lines are skipped.
                if (!row.Contains("EmployeeCode,") && row.Trim() != "")
                {

                    String[] datas = row.Split(',');

                    // A flagged line ends the import at once; lines before it stay assigned.
                    bool isSpecial = CommonFunction.IsContainsSpecialCharacter(row.ToLower());
                    if (isSpecial == true)
                    {
                        MessageBox("Employee Code - " + datas[0].ToString() + " Contains Special character. Special characters are not allowed due to security reason.");
                        return;
                    }
                    Hashtable htIDs = new Hashtable();

                    string Employee_code = datas[0].ToString();
                    string Shift_code = datas[1].ToString();

                    EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    ShiftDAL objShiftDAL = new ShiftDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    EmployeeShiftDAL objEmployeeShiftDAL = new EmployeeShiftDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    int shiftId = objShiftDAL.GetShiftIdByShiftCode(Shift_code);
                    string EmpId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(Employee_code);

                    // The lookups report an unknown code as "0" or 0; such lines get no message
                    // and are not counted.
                    if (EmpId != "0" && shiftId != 0)
                    {

                        // Dates are parsed with the server culture and rewritten as yyyy-MM-dd
                        // text for the EmployeeShift fields.
                        DateTime StartingDate = Convert.ToDateTime(datas[2]);
                        string Startingdateval = StartingDate.ToString("yyyy-MM-dd");
                        DateTime EndingDate = Convert.ToDateTime(datas[3]);
                        string endingdateval = EndingDate.ToString("yyyy-MM-dd");


                        EmployeeShift objEmployeeShift = new EmployeeShift();
                        ArrayList ids = new ArrayList();
                        ids.Add(EmpId);
                        objEmployeeShift.EmployeeIds = ids;
                        objEmployeeShift.EmployeeShiftId = 0;
                        objEmployeeShift.LastModifiedBy = objSystemUser.LoginName;
                        objEmployeeShift.Shiftdate = Startingdateval;
                        objEmployeeShift.ToDate = endingdateval;
                        objEmployeeShift.ShiftId = Convert.ToInt16(shiftId);

                        objEmployeeShift.ShiftType = "Shift";
                        
                        objEmployeeShift.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                        // The return value is not read, so created counts every line that reaches
                        // this call.
                        objEmployeeShiftDAL.AssignEmployeeShift(objEmployeeShift, "");
                        {
                            created += 1;
                        }
                    }
                }
            }

            MessageBox("Total " + created.ToString() + "Records Imported Successfully.");
        }
    }

    /// <summary>
    /// Strips commas, colons, apostrophes and semicolons, so 'Code - A1, B' shows as 'Code - A1 B',
    /// then shows the text in a 400 by 40 alert.
    /// </summary>
    private void MessageBox(string str)
    {
        str = str.Replace(",", "").Replace(":", "").Replace("'", "").Replace(";", "").Replace(",", "");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Employee Shift", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Closes the RadWindow found by its ClientID once the client application loads; f
        // unregisters itself so it runs only once.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";

        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
