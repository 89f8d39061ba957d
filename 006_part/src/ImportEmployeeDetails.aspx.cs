/*
 * Backs an import dialog that reads an uploaded employee file and passes its contents to employee
 * data-access classes. The ActionName query-string value picks the dialog title, the template
 * link, the import path and the alert title. Each import handler takes the first file from
 * fleup_Path and saves it under FileUpload_PostedFile. It then either passes the saved path or the
 * split text lines to an EmployeeDAL method, or reads the CSV itself through an OLE DB text driver
 * and imports it row by row. The export handler writes an Excel file of working employees, stores
 * its location in session and sends the browser to a report page. All data-access objects are
 * built from the SystemUser held in session.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using System.Data.OleDb;
using System.IO;
using Telerik.Web.UI;
using System.Xml.XPath;
using System.Xml.Serialization;


public partial class ImportEmployeeDetails : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Sets how long the upload control keeps temporary files: 5 hours, 50 minutes and 50
            // seconds.
            fleup_Path.TemporaryFileExpiration = new TimeSpan(5, 50, 50);
            // ActionName must be in the query string, because ToString on a missing value throws;
            // the same value later titles alerts and picks the import path.
            ImportDialog.Title = Request.QueryString["ActionName"].ToString();

            // Only the exact value ImportEmployeeDetails links the EmployeeDetails template; any
            // other ActionName links the other-details template.
            if (Request.QueryString["ActionName"].Equals("ImportEmployeeDetails"))
            {
                lnk_FileFormat.NavigateUrl = "~/CSV File Formats/EmployeeDetails.csv";
            }
            else
            {
                lnk_FileFormat.NavigateUrl = "~/CSV File Formats/EmployeesOtherDetails.csv";
            }
        }
    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        // Uses the same ActionName test as Page_Load: the exact value runs the line-based employee
        // import, and anything else runs the OLE DB other-details import.
        if (Request.QueryString["ActionName"].Equals("ImportEmployeeDetails"))
        {
            ImportEmployeesDetails();
        }
        else
        {
            ImportEmployeeOtherDetails();
        }
    }

    protected void btn_ImportDetailsInXls_OnClick(object sender, EventArgs e)
    {
        if (Request.QueryString["ActionName"].Equals("ImportEmployeeDetails"))
        {
            // Nothing happens when no file was uploaded, and only the first uploaded file is used.
            if (fleup_Path.UploadedFiles.Count > 0)
            {
                UploadedFile objFiles = fleup_Path.UploadedFiles[0];
                EmployeeDAL EmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

                // The file is saved under the client file name with overwrite on, so a later
                // upload with the same name replaces this copy.
                objFiles.SaveAs(Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName()), true);

                string CopiedFilePath = Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName());

                // The DAL reads the saved file from its full path and returns the text that is
                // shown to the user.
                String strMessage = EmployeeDAL.ImportEmployeesDetailsInXls(CopiedFilePath, objFiles.GetName());

                MessageBox(strMessage);
            }
        }
        else
        {
            // Any other action falls back to the CSV other-details import, not to an Excel import.
            ImportEmployeeOtherDetails();
        }
    }


    protected void btn_ExportProfileDetails_OnClick(object sender, EventArgs e)
    {
        string strCompanyIds = "";

        // The default query returns active (RecordStatus=1) working employees from every company.
        string strSQL = "select EmployeeCode,EmployeeName,PersonaleMailID,ContactNo,BloodGroup,ResidentialAddress as PresentAddress,"
                        + "PermanentAddress,MaritialStatus,AccomodationType,StayingWith,EmergencyContact1Name,EmergencyContact1Number,EmergencyContact1Relation,"
                        + "EmergencyContact2Name,EmergencyContact2Number,EmergencyContact2Relation from Employees where RecordStatus=1 and Status='Working' ";

        SystemUser _objSystemUser = (HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // Non-admin users with a company list are limited to those companies. Admins, and users
        // without a list, get the unfiltered query.
        if (!Convert.ToBoolean(_objSystemUser.IsAdmin) && !string.IsNullOrWhiteSpace(_objSystemUser.strCompanyIds))
        {
            strCompanyIds = _objSystemUser.strCompanyIds;
        }

        if (!string.IsNullOrWhiteSpace(strCompanyIds))
        {
            // The stored company-id text is placed verbatim inside the IN (...) list.
            strSQL = "select EmployeeCode,EmployeeName,PersonaleMailID,ContactNo,BloodGroup,ResidentialAddress as PresentAddress,"
                    + "PermanentAddress,MaritialStatus,AccomodationType,StayingWith,EmergencyContact1Name,EmergencyContact1Number,EmergencyContact1Relation,"
                    + "EmergencyContact2Name,EmergencyContact2Number,EmergencyContact2Relation from Employees where RecordStatus=1 and Status='Working' and CompanyId in ("+ strCompanyIds + ")";
        }

        DataGridDAL DataGridDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtExport = DataGridDAL.getDataGridRecordsWithSQL(strSQL.ToString(), "");
        // The timestamp is taken to the second, so exports made in different seconds get different
        // file names.
        string ExcelNameOnly = DateTime.Now.ToString("yyyyMMddHHmmss") + "_EmployeeOtherDetails" + ".xlsx";
        string strFileNameWithPath = AppDomain.CurrentDomain.BaseDirectory + @"FileUpload_PostedFile\" + ExcelNameOnly;
        DataSet ds = new DataSet();
        // The Excel writer is given a DataSet, so the single result table is added to one.
        ds.Tables.Add(dtExport);

        CreateExcelFileClosedXML.CreateExcelDocument(ds, strFileNameWithPath, "", null);


        ExcelExportReportClass ExcelClass = new ExcelExportReportClass();
        // The app-relative path and the file name go into session, so they outlive the client-side
        // redirect issued below.
        ExcelClass.ExcelFilePath = @"~/FileUpload_PostedFile/" + ExcelNameOnly;
        ExcelClass.ExcelFileName = ExcelNameOnly;
        Session["objExcelExportReportClass"] = ExcelClass;
        // The redirect is sent as a response script because the click is handled inside
        // RadAjaxPanel1.
        RadAjaxPanel1.ResponseScripts.Add(@"window.location.href = 'Reports/ExcelExportReport.aspx'");
    }

    /// <summary>
    /// Import from CSV File
    /// </summary>
    private void ImportEmployeesDetails()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objFiles = fleup_Path.UploadedFiles[0];
            SystemUser loggedInUser = (HttpContext.Current.Session["objSystemUser"] as SystemUser);

            // The saved name is the client name, then a timestamp, then the login name. Uploads by
            // different users, or in different seconds, therefore do not overwrite each other,
            // unlike the handlers that save under the bare client name.
            string FilePathOnSave = objFiles.GetName() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + loggedInUser.LoginName;

            objFiles.SaveAs(Server.MapPath("FileUpload_PostedFile//" + FilePathOnSave), true);

            string text = System.IO.File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + FilePathOnSave));

            string[] Rows;

            // Splitting only on \n leaves any \r at the end of each line. Header and blank lines
            // are also kept, and the DAL receives every line as it is.
            Rows = text.Split('\n');

            EmployeeDAL EmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            // The DAL parses the rows and returns the summary message that is displayed.
            string strMessage = EmployeeDAL.ImportEmployeeDetaislFromExcel(Rows);

            MessageBox(strMessage);
        }
    }


    protected void btn_ImportEmployeesSelectedDetails_OnClick(object sender, EventArgs e)
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objFiles = fleup_Path.UploadedFiles[0];
            EmployeeDAL EmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

            // Uses the same save-by-client-name pattern as the Excel import, with overwrite on.
            objFiles.SaveAs(Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName()), true);

            string CopiedFilePath = Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName());

            EmployeeDAL.ImportEmployeeSelectedDetails(CopiedFilePath, objFiles.GetName());

            // The message is fixed and does not depend on anything the DAL import returns.
            MessageBox(" Employees Imported Successfully.");
        }
    }

    /// <summary>
    /// Import from CSV File
    /// </summary>
    private void ImportEmployeeOtherDetails()
    {

        #region Method Operation
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile objFiles = fleup_Path.UploadedFiles[0];

            // The file is saved without the overwrite argument, unlike the other handlers.
            objFiles.SaveAs(Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName()));

            String strFileNameToSaveSettings = Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName());

            string strCopiedFilePath = Server.MapPath("FileUpload_PostedFile//" + objFiles.GetName());

            System.Data.DataSet oConn = new DataSet("CSV File");

            // Jet text driver settings: Data Source is the folder, and the file name acts as the
            // table. HDR=YES takes the first line as column names, and FMT=Delimited reads the
            // fields as delimited text.
            string ConStr = String.Format(@"Provider=Microsoft.Jet.OleDb.4.0; Data Source={0};Extended Properties=""Text;HDR=YES;FMT=Delimited""",
            Path.GetDirectoryName(strCopiedFilePath));

            using (OleDbConnection _myConnection = new OleDbConnection(ConStr))
            {
                _myConnection.Open();
                string strSQL;

                // Selects every row of the saved file, which is named as the table in brackets.
                strSQL = @"SELECT * FROM [" + Path.GetFileName(strCopiedFilePath) + "]";

                //This is your data adapter 
                using (OleDbDataAdapter oda = new OleDbDataAdapter(strSQL, _myConnection))
                {
                    oda.Fill(oConn);
                }
            }

          
                // Columns are read by position, so each row needs at least 13 columns in template
                // order: code, father, mother, residential address, permanent address, contact,
                // email, DOB, birth place, two nominees, remarks, blood group.
                DataTable dtbl = oConn.Tables[0];

                int iDetailsInserted = 0;
                foreach (DataRow dr in dtbl.Rows)
                {
                    string strMessage = string.Empty;

                    Hashtable HT = new Hashtable();

                    HT.Add("EmployeeCode", dr[0]);
                    HT.Add("FatherName", dr[1]);
                    HT.Add("MotherName", dr[2]);
                    HT.Add("ResidentialAddress", dr[3]);
                    HT.Add("PermanentAddress", dr[4]);
                    HT.Add("ContactNo", dr[5]);
                    HT.Add("Email", dr[6]);

                    try
                    {
                        // A DOB that cannot be converted falls back to 1900-01-01, and the row is
                        // still imported.
                        HT.Add("DOB", CommonFunction.StrToDateTime(dr[7].ToString()));
                    }
                    catch (Exception)
                    {
                        HT.Add("DOB", "1900-01-01");
                    }

                    HT.Add("PlaceOfBirth", dr[8]);
                    HT.Add("Nomenee1", dr[9]);
                    HT.Add("Nomenee2", dr[10]);
                    HT.Add("Remarks", dr[11]);
                    HT.Add("BloodGroup", dr[12]);


                    // A new DAL is created for every row.
                    EmployeeDAL objEmployeeDAL = new EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

                    bool IsImported = objEmployeeDAL.ImportEmployeeOtherDetails(HT);

                    // Only rows the DAL reports as imported are counted; rows that fail are not
                    // listed in the message.
                    if (IsImported)
                        iDetailsInserted++;
                }


                MessageBox("Total " + iDetailsInserted + " Employees Imported Successfully.");
        }

        #endregion
    }
   

    private void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // A setting value of "0" turns off device deletion; any other value queues commands.
        string settingvalue = objSettingsDAL.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi", "");

        if (settingvalue != "0")
        {
            DataGridDAL _objDeviceDAL = new DataGridDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

            DataTable dtAllEmp = new DataTable();

            // Finds the device rows linked to this employee code; each row's SerialNumber names a
            // device that gets a command.
            _objDeviceDAL.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'", ref dtAllEmp, "", 0, "");
            
            foreach (DataRow dr in dtAllEmp.Rows)
            {
                Hashtable _HTInsert = new Hashtable();
                // Queues one delete-user command per device, addressed by PIN equal to the device
                // employee code. Each command is created with Status Pending and ExecutionDate
                // 1900-01-01.
                string Command = "Data DELETE USERINFO PIN=" + EmployeeCodeInDevice;
                _HTInsert.Add("Title", "Delete User " + EmployeeCodeInDevice);
                _HTInsert.Add("DeviceCommand", Command);
                _HTInsert.Add("SerialNumber", dr["SerialNumber"].ToString());
                _HTInsert.Add("Status", "Pending");
                _HTInsert.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                _HTInsert.Add("ExecutionDate", "1900-01-01");

                DeviceDAL _objDeviceDAL1 = new DeviceDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                _objDeviceDAL1.AddDeviceCommand(_HTInsert, "", "");
            }
        }
    }

    private void MessageBox(string str)
    {
        // Shows a 400 by 40 alert titled with ActionName, so the query-string value must still be
        // present on postback.
        RadWindowManager1.RadAlert(str, 400, 40, Request.QueryString["ActionName"].ToString(), "");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Registers a startup script that closes ImportDialog once the client AJAX application
        // loads. The script then removes its own load handler, so it runs only once.
        String script = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
