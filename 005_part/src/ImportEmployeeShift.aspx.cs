/*
 * When the import button is clicked, the first uploaded file is saved under FileUpload_PostedFile
 * with a .csv extension, read back whole and split into rows on line feeds. Columns 2 and 3 of
 * every row first go through a shared date check, and any message it returns stops the import
 * before anything is saved. Each remaining data row is then checked for special characters, and
 * its employee and shift codes are resolved to ids. A shift assignment covering the row's from and
 * to dates is then saved, and the number of saved rows is reported through the RadAlert-based
 * MessageBox.
 */
using pelteLin_Library;
using pelteLin_Library.ClassObj;
using pelteLin_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class ImportEmployeeShift : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
   
    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeesDetails();
    }

    /// <summary>
    /// Import Employee Shift Details
    /// </summary>
    private void ImportEmployeesDetails()
    {
        // Only the first uploaded file is imported; with no upload the click does nothing and
        // shows no message.
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objFile = fleup_Path.UploadedFiles[0];
            pelteLin_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as pelteLin_Library.ClassObj.SystemUser;
            // The base name is kept and the extension is forced to .csv, so "shifts.txt" is saved
            // as shifts.csv; an earlier file with that name is replaced because SaveAs is told to
            // overwrite.
            string strSavedPath = Server.MapPath("FileUpload_PostedFile//" + System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(objFile.GetName())) + ".csv");
            objFile.SaveAs(strSavedPath, true);

            string strFileContent = System.IO.File.ReadAllText(strSavedPath);

            // Splitting on '\n' alone leaves a trailing '\r' on each row of a CRLF file, so the
            // last field of such rows ends in '\r'.
            string[] strRows = strFileContent.Split('\n');
            int i = 0;
            // Indexes 2 and 3 are the from-date and to-date columns read below; a blank result
            // lets the import go on.
            string strMessage = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(strRows,new int[] {2, 3 });
            strMessage = strMessage.Replace(("\r\n"), ("</br>"));
            if (!string.IsNullOrWhiteSpace(strMessage))
            {
                MessageBox(strMessage);
                return;
            }
            foreach (string strRow in strRows)
            {
                // Any row containing "EmployeeCode," anywhere is treated as the header and
                // skipped, as are blank rows, including ones holding only '\r'.
                if (!strRow.Contains("EmployeeCode,") && strRow.Trim() != "")
                {
                    string[] strValues = strRow.Split(',');
                    bool blnfoundSpecial = CommonFunction.IsContainsSpecialCharacter(strRow.ToLower());
                    // This return ends the whole import, but rows before this one have already
                    // been assigned, and their count is not shown.
                    if (blnfoundSpecial)
                    {
                        MessageBox("Employee Code - " + strValues[0].ToString() + " Contains Special character. Special characters are not allowed due to security reason.");
                        return;
                    }
                    Hashtable hstInput = new Hashtable();
                    string strEmployeeCode = strValues[0].ToString();

                    string strShiftCode = strValues[1].ToString();
                    EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    ShiftDAL objShiftDAL = new ShiftDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);


                    EmployeeShiftDAL objEmployeeShiftDAL = new EmployeeShiftDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                    int intShiftId = objShiftDAL.GetShiftIdByShiftCode(strShiftCode);
                    string strEmployeeId = objEmployeeDAL.GetEmployeeIdByEmployeeCode(strEmployeeCode);

                    // The employee lookup signals "not found" as the string "0" and the shift
                    // lookup as 0; a row failing either lookup is skipped silently and not
                    // counted.
                    if (strEmployeeId != "0" && intShiftId != 0)
                    {
                        string strFromDate = Convert.ToDateTime(strValues[2]).ToString("yyyy-MM-dd");
                        string strToDate = Convert.ToDateTime(strValues[3]).ToString("yyyy-MM-dd");
                        EmployeeShift objEmployeeShift = new EmployeeShift();
                        System.Collections.ArrayList EmployeeIds = new System.Collections.ArrayList();
                        EmployeeIds.Add(strEmployeeId);
                        objEmployeeShift.EmployeeIds = EmployeeIds;
                        objEmployeeShift.EmployeeShiftId = 0;
                        objEmployeeShift.LastModifiedBy = objSystemUser.LoginName;
                        objEmployeeShift.Shiftdate = strFromDate;
                        objEmployeeShift.ToDate = strToDate;
                        // Convert.ToInt16 throws an OverflowException for a shift id above 32767.
                        objEmployeeShift.ShiftId = Convert.ToInt16(intShiftId);
                        objEmployeeShift.ShiftType = "Shift";

                        objEmployeeShift.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The row's single employee id goes in as a one-item EmployeeIds list.
                        objEmployeeShiftDAL.AssignEmployeeShift(objEmployeeShift, "");
                        i = i + 1;
                    }
                }
            }
            MessageBox("Total " + i.ToString() + "" + "Records Imported Successfully.");
        }
    }

    //Messagebox
    private void MessageBox(string strMessage)
    {
        // Commas, colons, apostrophes and semicolons are stripped before display, so "Code - A,1"
        // is shown as "Code - A1".
        strMessage = strMessage.Replace(",","");
        strMessage = strMessage.Replace(":", "");
        strMessage = strMessage.Replace("'", "");
        strMessage = strMessage.Replace(";", "");
        strMessage = strMessage.Replace(",", "");
        RadWindowManager1.RadAlert(strMessage, 400, 40, "Import Employee Shift", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Once the client page finishes loading, the script closes the ImportDialog window and
        // then removes its own load handler, so it runs only once.
        string script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}; Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
