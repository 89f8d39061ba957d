/*
 * Imports login names and passwords for employees from an uploaded CSV. The first uploaded file is
 * saved under a new GUID-based name, read back and split into lines. Each data line is checked and
 * then passed to EmployeeDAL.UpdateEmployeeLoginDetails together with the
 * IsValidateEmpcodeByLocation master setting. Problems for individual lines are collected in a
 * StringBuilder and shown in a single RadAlert along with the count of lines that succeeded.
 */
using System;
using System.Text;
using System.Web;
using Telerik.Web.UI;
using System.Net.Mail;
using eTimeMate_Library;
using System.Web.Profile;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class ImportEmployeeLoginDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void btn_Import_Click(object sender, EventArgs e)
    {
        // With no uploaded file the click does nothing.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            // The "N" format gives 32 hex digits with no hyphens, so each upload gets its own file
            // name. SaveAs is told to overwrite any existing file.
            string savedFilePath = Server.MapPath("FileUpload_PostedFile//" + Guid.NewGuid().ToString("N") + ".csv");
            file.SaveAs(savedFilePath, true);
            string csv = System.IO.File.ReadAllText(savedFilePath);
            // Splitting on '\n' alone leaves a trailing '\r' on CRLF lines, and the Trim on the
            // last field removes it.
            string[] csvlines = csv.Split('\n');
            Int32 TotalRecordsCount = 0;
            StringBuilder sb = new StringBuilder();
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The setting is read once before the loop and used for every line.
            bool IsValidateEmpcode = objSettingsDAL.GetSettingsScalerBool("mastersettings", "IsValidateEmpcodeByLocation", "");
            int LineNo = 0;
            foreach (string line in csvlines)
            {
                // Any line containing "EmployeeCode," is treated as a header and skipped, as are
                // blank lines. LineNo counts only data lines, so with one header and two rows the
                // second row is reported as LineNumber 2.
                if (!line.Contains("EmployeeCode,") && line.Trim() != "")
                {
                    LineNo++;
                    // Fields are taken by position: code, name, location, login and password. A
                    // line needs at least five comma-separated fields, because a comma inside a
                    // value shifts every later field.
                    string[] Spt = line.Split(',');
                    string strEmployeeCode = Spt[0].Trim();
                    string strEmployeeName = Spt[1].Trim();
                    string AssignLocationName = Spt[2].Trim();
                    // Single quotes are removed from the login name and password before they are
                    // checked for blanks.
                    string strLoginName = Spt[3].Replace("'", "").Trim();
                    string strLoginPassword = Spt[4].Replace("'", "").Trim();
                    //check for validations.
                    if (string.IsNullOrWhiteSpace(strLoginPassword))
                    {
                        sb.AppendLine("LineNumber " + LineNo + "LoginPassword cannot be blank EmployeeCode-" + strEmployeeCode);
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(strEmployeeCode))
                    {
                        sb.AppendLine("LineNumber " + LineNo + "EmployeeCode cannot be blank");
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(strLoginName))
                    {
                        sb.AppendLine("LineNumber " + LineNo + "LoginName cannot be blank EmployeeCode-" + strEmployeeCode);
                        continue;
                    }
                    // The special-character test runs on the whole lowercased raw line, and only
                    // after the blank-field checks. A line with a blank field is therefore
                    // reported for the blank field and never reaches this test.
                    bool result = CommonFunction.IsContainsSpecialCharacter(line.ToLower());
                    if (result == true)
                    {
                        sb.AppendLine("Row Number - " + LineNo + " Contains Special character. Special characters are not allowed due to security reason.");
                        continue;
                    }

                    EmployeeDAL objEmpDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    var EmpResult = objEmpDAL.UpdateEmployeeLoginDetails(strEmployeeCode, strLoginName, strLoginPassword, AssignLocationName, IsValidateEmpcode);
                    // A non-empty result from the DAL is recorded as that line's error, and only
                    // an empty result counts as an imported record.
                    if (!string.IsNullOrWhiteSpace(EmpResult))
                    {
                        sb.AppendLine("LineNumber " + LineNo+"  " + EmpResult);
                        continue;
                    }
                    TotalRecordsCount += 1;
                }
            }
            string result1 = sb.ToString();
            if (string.IsNullOrWhiteSpace(result1))
            {
                MessageBox("Total " + TotalRecordsCount.ToString() + " Records Imported Successfully.");
            }
            else
            {
                // The "\r\n" line breaks that AppendLine writes are turned into "</br>" so each
                // error shows on its own line in the alert.
                string result2 = result1.Replace("\r\n", "</br>");
                MessageBox("Total " + TotalRecordsCount.ToString() + " Records Imported Successfully and below error occured for other entries </br>" + result2);
            }
        }
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 600, 40, "Import Employee Login", "");
    }
}
