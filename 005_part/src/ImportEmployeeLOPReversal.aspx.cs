/*
 * Imports loss-of-pay reversals from an uploaded comma-separated file into attendance records. The
 * import button saves the first uploaded file and checks the date columns of every line. Each data
 * row is then resolved to an employee id and passed to a per-row routine. That routine compares
 * the requested units with the recorded absence before writing the override. Per-row failures are
 * collected, and a single alert reports the imported count alongside any errors.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Globalization;
using log4net;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Text;
using System.IO;
using Telerik.Web.UI;

public partial class ImportEmployeeLOPReversal : System.Web.UI.Page
{
    /// <summary>
    /// Nothing is prepared on load; all work starts from the import button.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }


    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeeAttendanceEntries();
    }



    /// <summary>
    /// Only the first uploaded file is processed, and nothing happens when none was uploaded.
    /// </summary>
    private void ImportEmployeeAttendanceEntries()
    {

        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            string uploadFolder = Path.GetFullPath(Server.MapPath("FileUpload_PostedFile"));
            string uploadFileName = Path.GetFileName(file.GetName() ?? string.Empty);
            string uploadPath = Path.GetFullPath(Path.Combine(uploadFolder, uploadFileName));
            string uploadFolderPrefix = uploadFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? uploadFolder : uploadFolder + Path.DirectorySeparatorChar;
            // Rejects an empty name, or a name whose full path lands outside the upload folder.
            // The prefix ends in a separator, so a sibling folder whose name merely begins the
            // same way does not match.
            if (string.IsNullOrWhiteSpace(uploadFileName) || !uploadPath.StartsWith(uploadFolderPrefix, StringComparison.OrdinalIgnoreCase))
            {
                MessageBox("Invalid file name.");
                return;
            }
            // An existing file with the same name is overwritten.
            file.SaveAs(uploadPath, true);

            string text = System.IO.File.ReadAllText(uploadPath);
            // Splitting on the line feed alone leaves a trailing carriage return on each row;
            // trimming the last column used removes it.
            string[] Lines = text.Split('\n');

            CultureInfo AllCulture2 = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            AllCulture2.DateTimeFormat.ShortDatePattern = "";

            StringBuilder UploadedErrorMessageString = new StringBuilder();
            int totalimportedEntries = 0;

            EmployeeDAL CompanyObj;

            // Columns 2 and 3 (attendance date and payroll month) of every line are checked first.
            // Any non-blank result aborts the whole import before a single row is written.
            string ExcelErroResult = eTimeMate_Library.CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(Lines, new int[] { 2, 3 });
            ExcelErroResult = ExcelErroResult.Replace("\r\n", "</br>");
            if (!string.IsNullOrWhiteSpace(ExcelErroResult))
            {
                MessageBox(ExcelErroResult);
                return;
            }
            foreach (string rows in Lines)
            {
                // Skips the header row, recognised by the text EmployeeCode followed by a comma,
                // and blank lines. Column 0 is the employee code; columns 2 to 5 are the date,
                // payroll month, status and units, and column 1 is not read.
                if (!rows.Contains("EmployeeCode,") && rows.Trim() != "")
                {

                    string[] cols = rows.Split(new char[] { ',' });
                    string employeeId = string.Empty;
                    CompanyObj = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    employeeId = CompanyObj.GetEmployeeIdByEmployeeCode(cols[0]);
                    // An unknown code comes back blank or as "0"; the row is reported and the loop
                    // continues with the next one.
                    if (string.IsNullOrWhiteSpace(employeeId) || employeeId=="0")
                    {
                        UploadedErrorMessageString.AppendLine("Employee " + Convert.ToString(cols[0]) + " is not exists");
                    }
                    else
                    {
                        string se = EmployeeLOPReversalAttendanceEntry(employeeId, cols[0].Trim(), cols[2].Trim(),cols[3].Trim(),cols[4].Trim(),cols[5].Trim());
                        if (!string.IsNullOrWhiteSpace(se))
                        {
                            UploadedErrorMessageString.AppendLine(se);
                        }
                        else
                        {
                            totalimportedEntries++;
                        }
                    }

                }
            }

            if (UploadedErrorMessageString.ToString().Trim() != "")
            {
                MessageBox("Total " + totalimportedEntries.ToString() +"  Entries Imported Successfully and below error occured for the remaining Entries" + Environment.NewLine + Environment.NewLine + UploadedErrorMessageString.ToString().Trim());
            }
            else
            {
                MessageBox("Total " + totalimportedEntries.ToString() + "  Entries Imported Successfully.");
            }
        }

    }

    /// <summary>
    /// Returns an empty string on success or an error line for the caller to collect.
    /// </summary>
    private string EmployeeLOPReversalAttendanceEntry(string EmployeeId, string EmployeeCode, string AttendanceDate, string PayrollMonth,string AttStatus,string UnitValue)
    {
        AttendanceDate = AttendanceDate.Replace("�", "").Trim();
        PayrollMonth = PayrollMonth.Replace("�", "").Trim();

        //validate LOP is exits or not                
        AttendanceLogDAL _attendanceLogDAL = new AttendanceLogDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        ProcessAttLogs objProcessAttLogs = _attendanceLogDAL.GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable(EmployeeId, AttendanceDate);
        // The override is written only when the recorded absence covers the requested units. For
        // example, an absence of 1.0 accepts 0.5 or 1.0, but 1.5 yields a mismatch. The units text
        // is parsed with the current culture.
        if(objProcessAttLogs.Absent >= Convert.ToDouble(UnitValue))
        {
            _attendanceLogDAL.OverrideEmployeeLOPReversalFromExcel(EmployeeId, AttendanceDate, PayrollMonth, UnitValue,AttStatus, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), (Session["objSystemUser"] as SystemUser).LoginName);
            return "";
        }
        else
        {
            return "LOP Value mismatch for EmployeeCode-"+ EmployeeCode+" and AttendanceDate-"+AttendanceDate;
        }   
    }

    private void MessageBox(string str)
    {
        // Newlines become HTML breaks, so each collected error line shows on its own line in the
        // alert.
        str = str.Replace(Environment.NewLine, ".</br>");
        RadWindowManager1.RadAlert(str, 400, 40, "Import Employee Manual Entries", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Registers a one-shot client load handler that closes the import dialog and then
        // unregisters itself, so it does not run on later loads.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
