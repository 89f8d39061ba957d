/*
 * Lets a user pick employee fields from a fixed list and move their values in and out as CSV
 * files. The file-format link sends a header-only template of the chosen fields. The export button
 * sends the data of those fields, filtered by the employment status shown in drp_Status. The
 * import button saves an uploaded CSV and reads its first line as the field list. It hands the
 * saved path and that list to EmployeeDAL and shows the returned text in an alert. Both the
 * template and the export build their header from the display text of the chosen items, not from
 * their values. An upload whose header uses those same names therefore lines up with what export
 * and template produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using System.IO;
using System.Data;

public partial class ImportEmployeeSelectedDetails : System.Web.UI.Page
{
    /// <summary>
    /// Returns true when the browser capabilities report a mobile device or the lower-cased user
    /// agent contains any of the listed substrings; a request with no user agent gives false.
    /// </summary>
    public bool IsMobileDevice()
    {
        string UserAgent = Request.UserAgent != null ? Request.UserAgent.ToString().ToLower() : null;
        if (UserAgent != null)
        {
            if (Request.Browser.IsMobileDevice == true || UserAgent.Contains("iphone") ||
            UserAgent.Contains("blackberry") || UserAgent.Contains("mobile") ||
            UserAgent.Contains("windows ce") || UserAgent.Contains("opera mini") ||
            UserAgent.Contains("palm"))
            {
                return true;
            }
        }
        return false;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Each row pairs a value (ID) with the text shown in lst_Fields; for most rows both
            // match, but for rows such as CompanyId the text differs ("Company"), and only the
            // text reaches the CSV headers and the export field list.
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(string));
            dt.Columns.Add("Name", typeof(string));

            dt.Rows.Add("Gender", "Gender");
            dt.Rows.Add("CompanyId", "Company");
            dt.Rows.Add("DepartmentId", "Department");
            dt.Rows.Add("Designation", "Designation");
            dt.Rows.Add("CategoryId", "Category");
            dt.Rows.Add("Location", "Location");
            dt.Rows.Add("EmployeeCodeInDevice", "EmployeeCodeInDevice");
            dt.Rows.Add("BiometricCardNumber", "BiometricCardNumber");
            dt.Rows.Add("EmployementType", "EmployementType");
            dt.Rows.Add("Status", "Status");
            dt.Rows.Add("EmployeeDevicePassword", "EmployeeDevicePassword");
            dt.Rows.Add("EmployeeDeviceGroup", "EmployeeDeviceGroup");
            dt.Rows.Add("FatherName", "FatherName");
            dt.Rows.Add("MotherName", "MotherName");
            dt.Rows.Add("HusbandName", "HusbandName");
            dt.Rows.Add("ResidentialAddress", "ResidentialAddress");
            dt.Rows.Add("PermanentAddress", "PermanentAddress");
            dt.Rows.Add("ContactNo", "ContactNo");
            dt.Rows.Add("Email", "Email");
            dt.Rows.Add("PlaceOfBirth", "PlaceOfBirth");
            dt.Rows.Add("Nomenee1", "Nomenee1");
            dt.Rows.Add("Nomenee2", "Nomenee2");
            dt.Rows.Add("Remarks", "Remarks");
            dt.Rows.Add("BLOODGROUP", "BLOODGROUP");
            dt.Rows.Add("WorkPlace", "WorkPlace");
            dt.Rows.Add("ExtensionNo", "ExtensionNo");
            dt.Rows.Add("LoginName", "LoginName");
            dt.Rows.Add("LoginPassword", "LoginPassword");
            dt.Rows.Add("Grade", "Grade");
            dt.Rows.Add("Team", "Team");
            dt.Rows.Add("IsRecieveNotification", "IsRecieveNotification");
            dt.Rows.Add("HolidayGroup", "HolidayGroup");
            dt.Rows.Add("ShiftGroupId", "ShiftGroup");
            dt.Rows.Add("ShiftRotationMasterId", "ShiftRotationMaster");
            dt.Rows.Add("ReportTo", "ReportTo");
            dt.Rows.Add("ShiftType", "ShiftType");
            dt.Rows.Add("OfficialPhone", "OfficialPhone");
            dt.Rows.Add("OfficialMobile", "OfficialMobile");
            dt.Rows.Add("PersonaleMailID", "PersonaleMailID");
            dt.Rows.Add("UIDNo", "UIDNo");
            dt.Rows.Add("PANNo", "PANNo");
            dt.Rows.Add("AadharCardNo", "AadharCardNo");
            dt.Rows.Add("RationCardNo", "RationCardNo");
            dt.Rows.Add("PassportNo", "PassportNo");
            dt.Rows.Add("UANNo", "UANNo");
            dt.Rows.Add("VoterIdNo", "VoterIdNo");
            dt.Rows.Add("MultiShiftGroupId", "MultiShiftGroup");
            dt.Rows.Add("AndroidDeviceIMEINo", "AndroidDeviceIMEINo");
            dt.Rows.Add("AndroidDeviceIMEINo_NewApp", "AndroidDeviceIMEINo_NewApp");
            dt.Rows.Add("IsMarkAndroidWebAttendance", "IsMarkAndroidWebAttendance");
            dt.Rows.Add("IsMarkWebAttendance", "IsMarkWebAttendance");
            dt.Rows.Add("ISESINo", "ISESINo");
            dt.Rows.Add("ESINo", "ESINo");
            dt.Rows.Add("ESIDispensary", "ESIDispensary");
            dt.Rows.Add("ISPFNo", "ISPFNo");
            dt.Rows.Add("PFNo", "PFNo");
            dt.Rows.Add("IsRestrictPFcontri", "IsRestrictPFcontri");
            dt.Rows.Add("IsZeroPension", "IsZeroPension");
            dt.Rows.Add("IsZeroPT", "IsZeroPT");
            dt.Rows.Add("IsTDSApplicable", "IsTDSApplicable");
            dt.Rows.Add("WardCircle", "WardCircle");
            dt.Rows.Add("IsMetro", "IsMetro");
            dt.Rows.Add("IsEmployerPFRestrict", "IsEmployerPFRestrict");
            dt.Rows.Add("IsContractEmployee", "IsContractEmployee");
            dt.Rows.Add("ISGratuity", "ISGratuity");
            dt.Rows.Add("ExitInterviewDate", "ExitInterviewDate");
            dt.Rows.Add("ExitInterviewRemarks", "ExitInterviewRemarks");
            dt.Rows.Add("ExitRemarks", "ExitRemarks");
            dt.Rows.Add("TentativeLeavingDate", "TentativeLeavingDate");
            dt.Rows.Add("SpouseName", "SpouseName");
            dt.Rows.Add("BankAccountNumber", "BankAccountNumber");
            dt.Rows.Add("AccountHolder", "AccountHolder");
            dt.Rows.Add("IFSCCode", "IFSCCode");
            dt.Rows.Add("FinancialInstitution", "FinancialInstitution");
            dt.Rows.Add("ModeOfPayment", "ModeOfPayment");
            dt.Rows.Add("DrivingLicenseNo", "DrivingLicenseNo");
            dt.Rows.Add("Nationality", "Nationality");
            dt.Rows.Add("DutiesAndResponsibilities", "DutiesAndResponsibilities");
            dt.Rows.Add("PassportNumber", "PassportNumber");
            dt.Rows.Add("MaritialStatus", "MaritialStatus");
            dt.Rows.Add("IsIgnoreIMEIValidation", "IsIgnoreIMEIValidation");
            dt.Rows.Add("IsTDSNotApplicable", "IsTDSNotApplicable");
            dt.Rows.Add("EmergencyContact1Name", "EmergencyContact1Name");
            dt.Rows.Add("EmergencyContact1Number", "EmergencyContact1Number");
            dt.Rows.Add("EmergencyContact1Relation", "EmergencyContact1Relation");
            dt.Rows.Add("EmergencyContact2Name", "EmergencyContact2Name");
            dt.Rows.Add("EmergencyContact2Number", "EmergencyContact2Number");
            dt.Rows.Add("EmergencyContact2Relation", "EmergencyContact2Relation");
            dt.Rows.Add("IsZeroLWF", "IsZeroLWF");
            dt.Rows.Add("IsNewTaxRegime", "IsNewTaxRegime");
            dt.Rows.Add("IsCompnayHead", "IsCompnayHead");
            dt.Rows.Add("IsDepartmentHead", "IsDepartmentHead");
            dt.Rows.Add("IsHRManager", "IsHRManager");
            dt.Rows.Add("IsFinanceManager", "IsFinanceManager");
            dt.Rows.Add("IsAdminManager", "IsAdminManager");
            dt.Rows.Add("IsOperationManager", "IsOperationManager");
            dt.Rows.Add("HelpDeskReviewDepartmentId", "HelpDeskReviewDepartmentId");
            dt.Rows.Add("Nomenee1Per", "Nomenee1Per");
            dt.Rows.Add("Nomenee2Per", "Nomenee2Per");
            dt.Rows.Add("IsConfirm", "IsConfirm");
            dt.Rows.Add("IsEmpFaceAvailable", "IsEmpFaceAvailable");
            dt.Rows.Add("IsEnableFacePunch", "IsEnableFacePunch");
            dt.Rows.Add("DateOfJoiningPF", "DateOfJoiningPF");
            dt.Rows.Add("DateOfExitPF", "DateOfExitPF");
            dt.Rows.Add("SalaryStructureId", "SalaryStructure");
            dt.Rows.Add("ExpensePolicyId", "ExpensePolicy");
            dt.Rows.Add("PartnerDOB", "PartnerDOB");
            dt.Rows.Add("MarriageAnniversary", "MarriageAnniversary");
            dt.Rows.Add("BiometricQRCode", "BiometricQRCode");
            dt.Rows.Add("BiometricCardNumber", "BiometricCardNumber");
            dt.Rows.Add("ActualDOJ", "ActualDOJ");
            dt.Rows.Add("ActualDOB", "ActualDOB");
            dt.Rows.Add("LeaveCreditFromDate", "LeaveCreditFromDate");
            dt.Rows.Add("DOR", "DOR");
            dt.Rows.Add("ThirdPartyLoginName", "ThirdPartyLoginName");
            dt.Rows.Add("ThirdPartyLoginPassword", "ThirdPartyLoginPassword");

            // Binding happens only on the first load, so selections made in the list survive
            // postbacks through view state.
            lst_Fields.DataSource = dt;
            lst_Fields.DataValueField = dt.Columns[0].ColumnName;
            lst_Fields.DataTextField = dt.Columns[1].ColumnName;
            lst_Fields.DataBind();

            LoadStatus();
        }
    }

    private void LoadStatus()
    {
        eTimeMate_Library.Data_Access_Layler.ListDAL _DAL = new eTimeMate_Library.Data_Access_Layler.ListDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);
        drp_Status.Items.Clear();
        // Filled from the "EmploymentStatus" list for the session user; its Text is later passed
        // to the export as the status filter.
        _DAL.GetItems_ComboBox("EmploymentStatus", drp_Status, "", true, "", false, false);

        // If the list source returns nothing, three fixed choices are offered instead, so the
        // export always has a status to send.
        if (drp_Status.Items.Count == 0)
        {
            drp_Status.Items.Clear();
            drp_Status.Items.Add("All");
            drp_Status.Items.Add("Working");
            drp_Status.Items.Add("Resigned");
        }
    }
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        // The session user must be present, since its LoginName is passed to the import.
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
        List<string> _FieldList = new List<string>();
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            Telerik.Web.UI.UploadedFile file = fleup_Path.UploadedFiles[0];
            // The upload is saved only to a path inside the upload folder; a null path ends the
            // import with no message.
            string _PhyPath = GetUploadPath(file);
            if (_PhyPath == null)
            {
                return;
            }
            file.SaveAs(_PhyPath, true);

            // The first line of the saved file is taken as the header, so the file must hold at
            // least one line.
            string firstLine = File.ReadAllLines(_PhyPath).FirstOrDefault();
            
                eTimeMate_Library.Data_Access_Layler.EmployeeDAL _DAL = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

                
                // Header cells are split on commas and kept as written, without trimming, and
                // include EmployeeCode and EmployeeName when present; for the header
                // "EmployeeCode,EmployeeName,Company" the list is those three strings in that
                // order.
                foreach (var items in firstLine.Split(','))
                {
                    _FieldList.Add(items);
                }

                // The DAL reads the saved file itself; this page only supplies the path, the
                // user's login name and the header fields, then shows whatever text comes back.
                string rtn = _DAL.ImportEmployeeSelectedDetails(_PhyPath, objSystemUser.LoginName, _FieldList);
                MessageBox(rtn);
            
        }
    }
    private string GetUploadPath(Telerik.Web.UI.UploadedFile file)
    {
        string _Folder = Path.GetFullPath(Server.MapPath("FileUpload_PostedFile//")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string _Name = Path.GetFileName(file.GetName() ?? "");
        if (string.IsNullOrEmpty(_Name))
        {
            return null;
        }
        string _Full = Path.GetFullPath(Path.Combine(_Folder, _Name));
        return _Full.StartsWith(_Folder, StringComparison.OrdinalIgnoreCase) ? _Full : null;
    }
    private void MessageBox(string str)
    {
        // Apostrophes and periods are removed, and each newline then becomes a period plus an HTML
        // break; "Done.\r\nRow 3 failed" becomes "Done.</br>Row 3 failed".
        str = str.Replace("'", "").Replace(".", "").Replace(Environment.NewLine, ".</br>");
        RadWindowManager1.RadAlert(str, 400, 40, "Employee Selected Details", "");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Closes ImportDialog on the client after the next load and removes the handler so it runs
        // only once.
        string scriptString = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}; Sys.Application.add_load(f);";

        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", scriptString, true);
    }
    protected void lnk_FileFormat_Click(object sender, EventArgs e)
    {
        // The template always starts with EmployeeCode and EmployeeName, followed by the text of
        // every selected field, in list order.
        string _Record = "EmployeeCode,EmployeeName,";

        foreach (ListItem li in lst_Fields.Items)
        {
            if (li.Selected)
            {
                _Record += li.Text.ToString() + ",";
            }
        }
        // The record always ends in a comma at this point, so the last one is removed; with
        // nothing selected the template is just "EmployeeCode,EmployeeName".
        if (_Record.EndsWith(","))
        {
            _Record = _Record.Remove(_Record.LastIndexOf(","));
        }

        //File Export
        string _Path = AppDomain.CurrentDomain.BaseDirectory + "/FileUpload_PostedFile/EmployeeUpdateDetails.csv";

        // Any earlier template at this fixed name is replaced, so each request writes a fresh
        // single-line file before sending it.
        if (File.Exists(_Path))
        {
            File.Delete(_Path);
        }

        File.WriteAllText(_Path, _Record);

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=" + Path.GetFileName(_Path));
        Response.WriteFile(_Path);
        // Response.End stops the rest of the page from running, so only the CSV reaches the
        // browser.
        Response.End();
    }
    protected void btn_Export_Click(object sender, EventArgs e)
    {
        // The export field list carries the display texts of the selected items, e.g. "Company"
        // rather than "CompanyId", in list order.
        List<string> _arrFields = new List<string>();
        foreach (ListItem li in lst_Fields.Items)
        {
            if (li.Selected)
            {
                _arrFields.Add(li.Text.ToString());
            }
        }
        // The header is built the same way as the template, so an exported file can go back
        // through import with matching column names.
        string _Header = "EmployeeCode,EmployeeName,";
        foreach (ListItem li in lst_Fields.Items)
        {
            if (li.Selected)
            {
                _Header += li.Text + ",";
            }
        }

        if (_Header.EndsWith(","))
        {
            _Header = _Header.Remove(_Header.LastIndexOf(","));
        }

        eTimeMate_Library.Data_Access_Layler.EmployeeDAL _DAL = new eTimeMate_Library.Data_Access_Layler.EmployeeDAL(null, HttpContext.Current.Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser);

        string _Status = drp_Status.Text;
        StringBuilder sb = _DAL.ExportEmployeeSelectedDetails(_arrFields, _Header, _Status);
        // The file name carries the current time to the second, so exports made in different
        // seconds don't overwrite each other.
        string fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "_EmployeeDetails.csv";
        // The CSV is written under the upload folder and then streamed from there as an
        // attachment; Response.End ends the request after the file is sent.
        File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + fileName, sb.ToString());
        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + fileName + "\"");
        Response.WriteFile(Server.MapPath("FileUpload_PostedFile//") + fileName);
        Response.End();
    }
}
