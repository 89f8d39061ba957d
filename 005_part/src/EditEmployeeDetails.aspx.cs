/*
 * Code-behind for a page that creates or edits one employee record. On the first (non-postback)
 * load it reads the master settings, fills every lookup dropdown, and then, when the EmployeeId
 * query value is not "0", copies the stored employee into the controls. The lists have to be bound
 * before LoadEmployeeDetails runs, because it selects items by value or text. Saving gathers the
 * controls into a Hashtable keyed by column name, checks the dates, and hands the table to
 * EmployeeDAL.AddorEditEmployee. On a success message it updates the device code, stores a
 * half-size photo, and runs the client function CloseAndRebind.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class EditEmployeeDetails : System.Web.UI.Page
{
    /// <summary>
    /// Master settings loaded on each first page load. IsEmployeecode_DeviceCodeSame reads it later
    /// in that same load to decide whether the device code box is editable.
    /// </summary>
    static MasterDetail objMasterSettingsDetail;
    /// <summary>
    /// Device code the employee had before this save. LoadEmployeeDetails sets it, but a new page
    /// instance handles each postback, so SaveEmployeeDetails fetches it from the database again
    /// before passing it to AddorEditEmployee.
    /// </summary>
    string PreviousEmployeeCodeInDevive = "";
    protected void Page_Load(object sender, EventArgs e)
    {
    // Lists and stored values are filled only on the first request. On postbacks the controls keep
    // the user's edits through their own state instead of being reset from the database.
    if (!IsPostBack)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            objMasterSettingsDetail = objSettingsDAL.GetMasterSettingsDetails("");

            // The supervisor and system-user pickers start hidden. They are filled and shown only
            // when the IsShowSupervisor setting is on or the ClientName setting matches one
            // specific value.
            drp_Supervisors.Visible = false;
            drp_SystemUsers.Visible = false;
            lbl_SuperVisor.Visible = false;
            lbl_SystemUsers.Visible = false;
            string strClientName = objSettingsDAL.GetSettingsScalerStr("mastersettings", "ClientName","");
            if (objMasterSettingsDetail.IsShowSupervisor || strClientName == "garvenix")
            {
                LoadSuperviors();
                LoadSystemUsers();
                drp_Supervisors.Visible = true;
                drp_SystemUsers.Visible = true;
                lbl_SuperVisor.Visible = true;
                lbl_SystemUsers.Visible = true;
            }
            // Every list is bound here, before LoadEmployeeDetails. Setting SelectedValue or Text
            // on a list that has no items would select nothing.
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadStatus();
            LoadHolidayGroup();
            LoadShiftGroup();
            LoadMultiShiftGroup();
            LoadShiftRoster();
            LoadEmploymentType();
            LoadDesignation();
            LoadGrade();
            LoadTeam();
            LoadLocation();
            LoadLocationGroup();
            LoadResignationReason();
            // Runs after objMasterSettingsDetail has been assigned above, because it reads that
            // field.
            IsEmployeecode_DeviceCodeSame();
            // An EmployeeId of "0" opens a blank form for a new employee. Any other value is
            // parsed as an integer and loaded.
            if (Request.QueryString["EmployeeId"].Equals("0"))
            {
               
            }
            else
            {
                LoadEmployeeDetails(Request.QueryString["EmployeeId"].ToString());
            }
            // Runs last, so the configured captions replace the markup defaults whichever branch
            // was taken.
            SetCustomText();            
        }
    }

    /// <summary>
    /// Binds the resignation reasons with two fixed entries put in front of the database rows: None
    /// with ID 0 and Entity Transfer with ID 1. For example, stored rows (5, "Relocation") give the
    /// order None(0), Entity Transfer(1), Relocation(5). An employee whose ResignationReasonId is 0
    /// therefore shows None. The table must have columns named ID and NAME for the inserts to work.
    /// </summary>
    private void LoadResignationReason()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtResignationReason = objListDAL.GetItems_ListBox_DataTable("ResignationReason", false, "", "", "");
        DataRow dr = dtResignationReason.NewRow();
        dr["ID"] = 0;
        dr["NAME"] = "None";
        dtResignationReason.Rows.InsertAt(dr, 0);
        dr = dtResignationReason.NewRow();
        dr["ID"] = 1;
        dr["NAME"] = "Entity Transfer";
        dtResignationReason.Rows.InsertAt(dr, 1);
        // Whatever their names, the first column is bound as the value and the second as the
        // display text.
        drp_ResignationReason.DataValueField = dtResignationReason.Columns[0].ColumnName;
        drp_ResignationReason.DataTextField = dtResignationReason.Columns[1].ColumnName;
        drp_ResignationReason.DataSource = dtResignationReason;
        drp_ResignationReason.DataBind();
    }

    void LoadEmploymentTypes()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("EmploymentType", drp_Department, "", false, "", false, false);
    }

    void LoadCompany()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Company", drp_Company, "", false, "", false, false);
    }

    /// <summary>
    /// Fills the system-user picker with manager logins ordered by LoginName. The ordering is
    /// passed inside the where text, so the DAL has to append the condition verbatim for the sort
    /// to apply.
    /// </summary>
    void LoadSystemUsers()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string strNewWhereCondition = " IsManager=1 order by LoginName";
        SystemUser objSystemUser1 = Session["objSystemUser"] as SystemUser;
        // Non-admin users only see managers in their own companies. strCompanyIds is put inside IN
        // (...), so it has to be a comma-separated id list, and the list key switches to
        // SystemUserWithCompany.
        if (!Convert.ToBoolean(objSystemUser1.IsAdmin))
        {
            strNewWhereCondition = " CompanyId In (" + objSystemUser1.strCompanyIds + ") and IsManager=1 order by LoginName";
            objListDAL.GetItems_ComboBox("SystemUserWithCompany", drp_SystemUsers, strNewWhereCondition, false, "", true, false);
        }
        else
        {
            objListDAL.GetItems_ComboBox("SystemUsers", drp_SystemUsers, strNewWhereCondition, false, "", true, false);
        }
    }

    void LoadSuperviors2()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        SystemUser objSystemUser1 = Session["objSystemUser"] as SystemUser;
        string strNewWhereCondition = " CompanyId In(" + objSystemUser1.strCompanyIds + ")";
        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string filteredValues = objEmployeeDAL.GetDistinctTeamId(strNewWhereCondition);
        strNewWhereCondition = " TeamName='L&A AUTOMATION-SUPERVISOR' and TeamId in (" + filteredValues + ")";
        if (Convert.ToBoolean(objSystemUser1.IsAdmin))
        {
            strNewWhereCondition = " TeamName='L&A AUTOMATION-SUPERVISOR'";
        }
        objListDAL.GetItems_ComboBox("Team", drp_Supervisors, strNewWhereCondition, false, "", true, false);
    }

    /// <summary>
    /// Fills the supervisor picker with active (RecordStatus=1) members of one fixed team name.
    /// Non-admins are limited to the companies in their strCompanyIds, and admins see every
    /// company.
    /// </summary>
    void LoadSuperviors()
    {
        SystemUser objSystemUser1 = Session["objSystemUser"] as SystemUser;
        string strNewWhereCondition = " TeamName='L&A AUTOMATION-SUPERVISOR' AND CompanyId In(" + objSystemUser1.strCompanyIds + ") and RecordStatus=1";
        if (Convert.ToBoolean(objSystemUser1.IsAdmin))
        {
            strNewWhereCondition = " TeamName='L&A AUTOMATION-SUPERVISOR' and RecordStatus=1";
        }
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Supervisors", drp_Supervisors, strNewWhereCondition, false, "", true, false);
    }
    void LoadDepartment()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Department", drp_Department, "", false, "", false, false);
    }
    void LoadCategory()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Category", drp_Category, "", false, "", false, false);
    }
    void LoadHolidayGroup()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("HolidayGroup", drp_HolidayGroup, "", false, "", true, false);
    }
    /// <summary>
    /// Loads employment statuses from the EmploymentStatus list. If the query returns no rows or
    /// throws, it falls back to the two literal entries Working and Resigned.
    /// </summary>
    void LoadStatus()
    {
        try
        {
            ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            drp_Status.Items.Clear();
            objListDAL.GetItems_ComboBox("EmploymentStatus", drp_Status, "", false, "", false, false);
            // The fallback keeps the text "Resigned" available. SaveEmployeeDetails compares
            // drp_Status.Text with that exact text to decide whether a resignation date is
            // required.
            if (drp_Status.Items.Count == 0)
            {
                drp_Status.Items.Clear();
                drp_Status.Items.Add("Working");
                drp_Status.Items.Add("Resigned");
            }
        }
        catch (Exception ex)
        {
            drp_Status.Items.Add("Working");
            drp_Status.Items.Add("Resigned");
        }
    }
    void LoadShiftRoster()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("ShiftRoster", drp_ShiftRoster, "", false, "", true, false);
    }

    void LoadShiftGroup()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("ShiftGroup", drp_ShiftGroup, "", false, "", true, false);
    }

    void LoadLocationGroup()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("LocationGroup", drp_LocationGroup, "", false, "", true, false);
    }
    void LoadMultiShiftGroup()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("MultiShiftGroup", drp_MultiShiftGroup, "", false, "", true, false);
    }
    /// <summary>
    /// Replaces the employee code box with a code produced by EmployeeDAL.GenerateNewCode for the
    /// selected company. The company value is converted with Convert.ToInt16, so it must be a
    /// number in the Int16 range, or the click throws.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        string empCode = txt_EmpCode.Text;
        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        string newEmpCode = objEmployeeDAL.GenerateNewCode(Convert.ToInt16(drp_Company.SelectedValue));
        txt_EmpCode.Text = newEmpCode;
    }
    /// <summary>
    /// Binds the employment types straight from the list table, with the first column as value and
    /// the second as text. Designation, Grade and Team below follow the same pattern, with no extra
    /// rows added.
    /// </summary>
    void LoadEmploymentType()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtDepartent = objListDAL.GetItems_ListBox_DataTable("EmploymentType", false, "", "", "");
        drp_EmploymentType.DataValueField = dtDepartent.Columns[0].ColumnName;
        drp_EmploymentType.DataTextField = dtDepartent.Columns[1].ColumnName;
        drp_EmploymentType.DataSource = dtDepartent;
        drp_EmploymentType.DataBind();
    }

    void LoadDesignation()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtDepartent = objListDAL.GetItems_ListBox_DataTable("Designation", false, "", "", "");
        drp_Designation.DataValueField = dtDepartent.Columns[0].ColumnName;
        drp_Designation.DataTextField = dtDepartent.Columns[1].ColumnName;
        drp_Designation.DataSource = dtDepartent;
        drp_Designation.DataBind();
    }

    void LoadGrade()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtDepartent = objListDAL.GetItems_ListBox_DataTable("Grade", false, "", "", "");
        drp_Grade.DataValueField = dtDepartent.Columns[0].ColumnName;
        drp_Grade.DataTextField = dtDepartent.Columns[1].ColumnName;
        drp_Grade.DataSource = dtDepartent;
        drp_Grade.DataBind();
    }

    void LoadTeam()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        DataTable dtTeam = objListDAL.GetItems_ListBox_DataTable("Team", false, "", "", "");
        drp_Team.DataValueField = dtTeam.Columns[0].ColumnName;
        drp_Team.DataTextField = dtTeam.Columns[1].ColumnName;
        drp_Team.DataSource = dtTeam;
        drp_Team.DataBind();
    }
    /// <summary>
    /// Location is bound through the combo-box helper with no filter. SaveEmployeeDetails stores
    /// its SelectedValue, and LoadEmployeeDetails restores it the same way.
    /// </summary>
    void LoadLocation()
    {
        ListDAL objListDAL = new ListDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objListDAL.GetItems_ComboBox("Location", drp_EmployeeLocation, "", false, "", false, false);
    }
    /// <summary>
    /// Sets up the device-code rule. The hidden field hdn_IsSameCode is "1" when the
    /// IsDeviceCodeSame setting is on and "0" otherwise, so page script can read it.
    /// </summary>
    void IsEmployeecode_DeviceCodeSame()
    {
        hdn_IsSameCode.Value = "0";
        if (Convert.ToBoolean(objMasterSettingsDetail.IsDeviceCodeSame))
        {
            // Disabling the box is what makes the save copy the employee code into
            // EmployeeCodeInDevice instead of reading this box.
            txt_DeviceCode.Enabled = false;
            hdn_IsSameCode.Value = "1";
        }
    }

    /// <summary>
    /// Validates the form, builds the column/value Hashtable, and saves through AddorEditEmployee.
    /// An EmployeeId of 0 adds a new record; any other value updates that record. Each failed check
    /// shows an alert and returns before anything is written.
    /// </summary>
    void SaveEmployeeDetails(int EmployeeId)
    {
        string strResult = "";
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // An empty leave-credit date is set to 3000-01-01 before the checks run, so the save goes
        // ahead without it.
        if (dtp_LeaveDate.SelectedDate == null)
        {
            dtp_LeaveDate.SelectedDate = System.Convert.ToDateTime("3000-01-01");
        }
        if (DTP_DOB.SelectedDate == null)
        {
            MessageBox("Please enter valid Date of Birth.");
            return;
        }
        if (DTP_DOJ.SelectedDate == null)
        {
            MessageBox("Please enter valid Date of Joining.");
            return;
        }
        if (dtp_LeaveDate.SelectedDate == null)
        {
            MessageBox("Please enter valid Leave Credit From Date.");
            return;
        }
        // A resignation date is required only when the status text is exactly "Resigned".
        if (drp_Status.Text == "Resigned")
        {
            if (DTP_DOR.SelectedDate == null)
            {
                MessageBox("Please enter valid Date of Resigning.");
                return;
            }
        }
        if (DTP_DOC.SelectedDate == null)
        {
            MessageBox("Please enter valid Date of Confirmation.");
            return;
        }
        // When a resignation date is set, a joining date later than it is rejected. Equal dates
        // are allowed.
        if (DTP_DOR.SelectedDate != null)
        {
            if (DTP_DOJ.SelectedDate.Value > DTP_DOR.SelectedDate.Value)
            {
                MessageBox("Date Of Joining Should not be less than Date Of Resignation");
                return;
            }
        }
        string WhereCondition = string.Empty;
        // Hashtable.Add throws on a key that is already present, so each column name may be added
        // only once. A new field needs a key that is not used anywhere else in this method.
        Hashtable hstQuery = new Hashtable();
        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        hstQuery.Add("BloodGroup", txt_BloodGroup.Text.Trim());
        hstQuery.Add("CategoryId", drp_Category.SelectedValue);
        hstQuery.Add("ContactNo", txt_ContactNumber.Text.Trim());
        hstQuery.Add("CompanyId", drp_Company.SelectedValue);
        hstQuery.Add("DepartmentId", drp_Department.SelectedValue);
        hstQuery.Add("Designation", drp_Designation.Text);
        // All dates go to the DAL as yyyy-MM-dd strings, so they do not depend on the server
        // culture.
        hstQuery.Add("DOB", DTP_DOB.SelectedDate.Value.ToString("yyyy-MM-dd"));
        hstQuery.Add("DOC", DTP_DOC.SelectedDate.Value.ToString("yyyy-MM-dd"));
        hstQuery.Add("DOJ", DTP_DOJ.SelectedDate.Value.ToString("yyyy-MM-dd"));
        // An empty resignation date is saved as 3000-01-01 rather than null. LoadEmployeeDetails
        // reads that value back as a real date.
        if (DTP_DOR.SelectedDate == null)
        {
            hstQuery.Add("DOR", "3000-01-01");
        }
        else
        {
            hstQuery.Add("DOR", DTP_DOR.SelectedDate.Value.ToString("yyyy-MM-dd"));
        }        
        hstQuery.Add("LeaveCreditFromDate", dtp_LeaveDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        hstQuery.Add("Email", txt_MailId.Text.Trim());
        hstQuery.Add("LoginName", txt_LEmp.Text.Trim());
       
        // The password is stored encrypted by CommonFunction.Encrypt. On an edit with a blank
        // password box, the key is removed further down.
        hstQuery.Add("LoginPassword", CommonFunction.Encrypt(txt_PEmp.Text.Trim()));
        hstQuery.Add("IsRecieveNotification", Convert.ToInt16(chk_IsReceiveNotification.Checked));
        hstQuery.Add("IsMarkAndroidWebAttendance", Convert.ToInt16(chk_IsMarkAndroidWebAttendance.Checked));
        hstQuery.Add("IsEnableFacePunch", Convert.ToInt16(chk_IsEnableFacePunch.Checked));
        hstQuery.Add("IsEmpFaceAvailable", Convert.ToInt16(chk_IsEmpFaceAvailable.Checked));
        hstQuery.Add("IsMarkWebAttendance", Convert.ToInt16(chk_IsMarkWebAttendance.Checked));
        hstQuery.Add("EmployeeCode", txt_EmpCode.Text.Trim());
        // If the device code box is disabled because of the same-code setting, the employee code
        // is used as the device code. For example, employee code A101 gives device code A101.
        string EmployeeCodeInDevice = txt_DeviceCode.Enabled ? txt_DeviceCode.Text.Trim() : txt_EmpCode.Text.Trim();
        hstQuery.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
        hstQuery.Add("EmployementType", drp_EmploymentType.Text.Trim());
        hstQuery.Add("FatherName", txt_FatherNme.Text.Trim());
        hstQuery.Add("MotherName", txt_MotherName.Text.Trim());
        hstQuery.Add("Nomenee1", txt_Nominee1.Text.Trim());
        hstQuery.Add("Nomenee2", txt_Nominee2.Text.Trim());
        hstQuery.Add("OfficialPhone", txt_OfficialPhone.Text.Trim());
        hstQuery.Add("OfficialMobile", txt_OfficialMobile.Text.Trim());
        hstQuery.Add("PersonaleMailID", txt_PersonalMailId.Text.Trim());
        hstQuery.Add("ExtensionNo", txt_Extension.Text.Trim());
        hstQuery.Add("PlaceOfBirth", txt_BirthPlace.Text.Trim());
       
        // The text is trimmed first, then commas become spaces and '#' is removed. For example,
        // "12, Main St #4" is stored as "12  Main St 4".
        hstQuery.Add("PermanentAddress", txt_PermentAddress.Text.Trim().Replace(",", " ").Replace("#", ""));
        hstQuery.Add("ResidentialAddress", txt_ResidentialAddress.Text.Trim().Replace(",", " ").Replace("#", ""));
        hstQuery.Add("Status", drp_Status.Text.Trim());
        hstQuery.Add("Team", drp_Team.Text.Trim());
        hstQuery.Add("Grade", drp_Grade.Text.Trim());
        hstQuery.Add("Location", drp_EmployeeLocation.SelectedValue);
        hstQuery.Add("EmployeeName", txt_EmpName.Text.Trim());
        hstQuery.Add("EmployeeId", EmployeeId);
        hstQuery.Add("ShiftRotationMasterId", drp_ShiftRoster.SelectedValue);
        hstQuery.Add("ShiftGroupId", drp_ShiftGroup.SelectedValue);
        hstQuery.Add("MultiShiftGroupId", drp_MultiShiftGroup.SelectedValue);
        hstQuery.Add("ShiftType", drp_ShiftType.Text.Trim());
        // Every save writes RecordStatus 1, whether it adds or edits.
        hstQuery.Add("RecordStatus", "1");
        hstQuery.Add("HolidayGroup", drp_HolidayGroup.SelectedValue);
        hstQuery.Add("UIDNo", txt_UID_No.Text.Trim());
        hstQuery.Add("PANNo", txt_PANNo.Text.Trim());
        hstQuery.Add("BiometricQRCode", txt_BiometricQRCode.Text.Trim());
        hstQuery.Add("BiometricCardNumber", txt_BiometricCardNumber.Text.Trim());
        hstQuery.Add("VoterIdNo", txt_VoterId.Text.Trim());
        hstQuery.Add("AndroidDeviceIMEINo", txt_AndroidDeviceIMEINo.Text.Trim());
        hstQuery.Add("AndroidDeviceIMEINo_NewApp", txt_AndroidDeviceIMEINo_NewApp.Text.Trim());
        hstQuery.Add("Nationality", drp_Nationality.SelectedItem.Text.Trim());
        hstQuery.Add("DutiesAndResponsibilities", txt_DutiesAndResponsibilities.Text.Trim());
        hstQuery.Add("IsContractEmployeeAtt", chk_IsContractEmployeeAtt.Checked ? 1:0);
        hstQuery.Add("IsFingerPrintIssue", chk_IsFingerPrintIssue.Checked ? 1 : 0);
        // These four optional dates are stored as 1900-01-01 when empty. The passport and FRIN
        // dates load back as that same date rather than blank.
        hstQuery.Add("DurationOfEmpFromDate", dtp_DurationOfEmpFromDate.SelectedDate == null ? "1900-01-01" : dtp_DurationOfEmpFromDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        hstQuery.Add("DurationOfEmpToDate", dtp_DurationOfEmpToDate.SelectedDate == null ? "1900-01-01" : dtp_DurationOfEmpToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        hstQuery.Add("PassportExpireOn", dtp_PassportExpireOn.SelectedDate == null ? "1900-01-01" : dtp_PassportExpireOn.SelectedDate.Value.ToString("yyyy-MM-dd"));
        hstQuery.Add("FRINExpireOn", dtp_FRINExpireOn.SelectedDate == null ? "1900-01-01" : dtp_FRINExpireOn.SelectedDate.Value.ToString("yyyy-MM-dd"));

        // The two pickers are still read when they were left hidden. LoadEmployeeDetails selects
        // their values from GetEmployeeReportingManagerIds.
        hstQuery.Add("ReportingManagerId", drp_Supervisors.SelectedValue);
        hstQuery.Add("UserId", drp_SystemUsers.SelectedValue);
        hstQuery.Add("IsIgnoreIMEIValidation", chk_IsIgnoreIMEIValidation.Checked ? 1 : 0);
        hstQuery.Add("LastModifiedBy", objSystemUser.LoginName);
        hstQuery.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        string strStringCode = "";
        string strNumericCode = "0";
        bool isValidationError = false;
        if (isValidationError == true)
        {
            MessageBox("Contains Special character. Special characters are not allowed due to security reason.");
            return;
        }
        // StringCode and NumericCode are sent only when an employee code was typed. If the split
        // leaves no number part, NumericCode is sent as "0".
        if (txt_EmpCode.Text.Trim() != "")
        {            
            CommonFunction.BreakStringIntoStringandNumber(txt_EmpCode.Text.Trim(), ref strStringCode, ref strNumericCode);
            if (strNumericCode == "")
            {
                strNumericCode = "0";
            }
            hstQuery.Add("StringCode", strStringCode);
            hstQuery.Add("NumericCode", strNumericCode);
        }
        string strGender = string.Empty;
        // The first radio item means Male. Every other state, including nothing selected, is saved
        // as Female.
        if (rbtnlst_Gender.Items[0].Selected)
        {
            strGender = "Male";
        }
        else
        {
            strGender = "Female";
        }
        hstQuery.Add("Gender", strGender);
        hstQuery.Add("LocationGroupId", drp_LocationGroup.SelectedValue);
        hstQuery.Add("ResignationReasonId", drp_ResignationReason.SelectedValue);
      
        // A new record gets an empty where condition. An edit targets that EmployeeId, and a blank
        // password box drops the LoginPassword key so the encrypted blank is not sent.
        if (EmployeeId != 0)
        {
            WhereCondition = " EmployeeId=" + EmployeeId.ToString();
            if(txt_PEmp.Text == "")
            {
                hstQuery.Remove("LoginPassword");
            }
        }       
        // The stored device code is looked up by EmployeeId right before the save and passed along
        // with the new values.
        PreviousEmployeeCodeInDevive = objEmployeeDAL.GetEmployeeCodeInDeviceByEmployeeId(EmployeeId.ToString());
        strResult = objEmployeeDAL.AddorEditEmployee(hstQuery, WhereCondition ,PreviousEmployeeCodeInDevive);
        // The entity transfer log is written whenever a transfer date is picked, keyed by the
        // employee code typed in the form.
        if (dtp_TransferDate.SelectedDate != null)
        {
            objEmployeeDAL.AddEntityTransferLog(txt_EmpCode.Text.Trim(), dtp_TransferDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        }

        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // If the photo repository setting is blank, UpdatePhotoAndDocRepositary is called and the
        // setting is read again. This gives the photo path below a base folder.
        string strPhotoRepository = objSettingsDAL.GetSettingsScaler("mastersettings", "EmployeePhotoRepository","");
        if (string.IsNullOrWhiteSpace(strPhotoRepository))
        {
            objEmployeeDAL.UpdatePhotoAndDocRepositary();
            strPhotoRepository = objSettingsDAL.GetSettingsScaler("mastersettings", "EmployeePhotoRepository","");
        }
        // Success is detected by looking for either of two fixed messages in the DAL's result
        // text. Any other text is shown to the user as it is.
        if (strResult.Contains("Employee Updated Successfully.") || strResult.Contains("Employee Added Successfully."))
        {
            if (EmployeeId != 0)
            {
                // lbl_OldDeviceCode holds the device code shown when the record was loaded. Only
                // an existing employee whose code was changed in the box triggers
                // UpdateEmployeeDeviceCode(old, new).
                if (lbl_OldDeviceCode.Text != txt_DeviceCode.Text)
                {
                    objEmployeeDAL.UpdateEmployeeDeviceCode(lbl_OldDeviceCode.Text, txt_DeviceCode.Text);
                }
            }
            // The photo file is named after the employee code, as <code>.jpg in the repository
            // folder.
            string strOutFilePath = Path.Combine(strPhotoRepository, txt_EmpCode.Text + ".jpg");
            if (dlFileName.UploadedFiles.Count> 0)
            { 
                Stream originalFile = dlFileName.UploadedFiles[0].InputStream;
                // The uploaded image is stored at half its width and height in the repository.
                GenerateThumbnails(0.5, originalFile, strOutFilePath);
                string strOnlinePhotoPath = Server.MapPath("Employee Photos\\") + txt_EmpCode.Text + ".jpg";
               
                // When the repository is not the site's Employee Photos folder, the new file
                // replaces any copy there so the page can show it.
                if (!strOutFilePath.Equals(strOnlinePhotoPath))
                {
                    if (File.Exists(strOnlinePhotoPath))
                    {
                        File.Delete(strOnlinePhotoPath);
                    }
                    File.Copy(strOutFilePath, strOnlinePhotoPath);
                }
            }
            try
            {
                // The time query value changes on every save, so the browser requests the new
                // photo instead of a cached one.
                PCB_Photo.ImageUrl = ResolveUrl("~/Employee Photos/") + txt_EmpCode.Text + ".jpg?time="+ System.DateTime.Now.ToString();
            }
            catch (Exception ex)
            {
                PCB_Photo.ImageUrl = "~/Employee Photos/" + txt_EmpCode.Text + ".jpg";
            }
            
            // Runs the client function CloseAndRebind after a successful save.
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }
        else
        {
            MessageBox(strResult);
        }
    }
    /// <summary>
    /// Scales an image stream by scaleFactor using high-quality bicubic drawing and writes it to
    /// targetPath in the source image's own format.
    /// </summary>
    private void GenerateThumbnails(double scaleFactor, System.IO.Stream sourcePath, String targetPath)
    {
        using (var image = System.Drawing.Image.FromStream(sourcePath))
        {
            // The cast drops fractions. For example, a 1201×801 image at 0.5 gives 600×400.
            var newWidth = (int)(image.Width * scaleFactor);
            var newHeight = (int)(image.Height * scaleFactor);
            var thumbnailImg = new System.Drawing.Bitmap(newWidth, newHeight);
            System.Drawing.Graphics thumbGraph = System.Drawing.Graphics.FromImage(thumbnailImg);
            thumbGraph.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            thumbGraph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            thumbGraph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            var imageRectangle = new System.Drawing.Rectangle(0, 0, newWidth, newHeight);
            thumbGraph.DrawImage(image, imageRectangle);
            thumbnailImg.Save(targetPath, image.RawFormat);
        }
    }
    /// <summary>
    /// Copies the stored employee into the form controls. It depends on the lists Page_Load bound
    /// first, and on the DAL returning a record for the id.
    /// </summary>
    void LoadEmployeeDetails(string EmployeeId)
    {
        EmployeeDAL objEmployeeDAL = new EmployeeDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(System.Convert.ToInt32(EmployeeId), "");
        txt_BloodGroup.Text = objEmployee.BloodGroup;
        txt_EmpName.Text = objEmployee.StaffName;
        // List selections are made by value, using the id fields turned into strings. Company uses
        // BranchId and Department uses DivisionId.
        drp_Category.SelectedValue = objEmployee.AttSettingId.ToString();
        drp_HolidayGroup.SelectedValue = objEmployee.HolidayGroup.ToString();
        drp_ShiftGroup.SelectedValue = objEmployee.ShiftGroupId.ToString();
        drp_MultiShiftGroup.SelectedValue = objEmployee.MultiShiftGroupId.ToString();
        drp_Company.SelectedValue = objEmployee.BranchId.ToString();
        txt_ContactNumber.Text = objEmployee.ContactNo;
        drp_Department.SelectedValue = objEmployee.DivisionId.ToString();
        drp_Designation.Text = objEmployee.Designation;
        writeMessage("Fetch Data 1");
        DTP_DOB.SelectedDate = System.Convert.ToDateTime(objEmployee.DOB);
        DTP_DOC.SelectedDate = System.Convert.ToDateTime(objEmployee.DOC);
        DTP_DOJ.SelectedDate = System.Convert.ToDateTime(objEmployee.DOJ);
        // A resignation date saved as the 3000-01-01 placeholder comes back here as that date, not
        // as empty.
        DTP_DOR.SelectedDate = System.Convert.ToDateTime(objEmployee.DOR);
        dtp_LeaveDate.SelectedDate = System.Convert.ToDateTime(objEmployee.LeaveCreditFromDate);
        writeMessage("Fetch Data 2");
        txt_MailId.Text = objEmployee.Email;
        txt_EmpCode.Text = objEmployee.StaffCode;
        txt_BirthPlace.Text = objEmployee.PlaceOfBirth;
        txt_LEmp.Text = objEmployee.LoginName;
        chk_IsReceiveNotification.Checked = System.Convert.ToBoolean(objEmployee.IsRecieveNotification);
        txt_DeviceCode.Text = objEmployee.EmployeeCodeInDevice;
        // The label keeps the loaded device code, so SaveEmployeeDetails can tell whether the user
        // changed it.
        lbl_OldDeviceCode.Text = objEmployee.EmployeeCodeInDevice;
        PreviousEmployeeCodeInDevive = objEmployee.EmployeeCodeInDevice;
        objEmployee.StaffName = txt_EmpName.Text;
        drp_EmploymentType.Text = objEmployee.EmployementType;
        writeMessage("Fetch Data 3");
        // An exception on any line here, such as a null Gender or a missing list value, skips the
        // rest of this block. The fields after the block still load.
        try
        {
            txt_FatherNme.Text = objEmployee.FatherName;

            // Any gender other than "male", in any letter case, selects the second radio item.
            if (objEmployee.Gender.ToLower() == "male")
            {
                rbtnlst_Gender.Items[0].Selected = true;
            }
            else
            {
                rbtnlst_Gender.Items[1].Selected = true;
            }
            chk_IsMarkAndroidWebAttendance.Checked = System.Convert.ToBoolean(objEmployee.IsMarkAndroidWebAttendance);
            chk_IsEnableFacePunch.Checked = System.Convert.ToBoolean(objEmployee.IsEnableFacePunch);
            chk_IsEmpFaceAvailable.Checked = System.Convert.ToBoolean(objEmployee.IsEmpFaceAvailable);
            chk_IsMarkWebAttendance.Checked = System.Convert.ToBoolean(objEmployee.IsMarkWebAttendance);
            drp_Status.Text = objEmployee.Status;
            drp_Team.Text = objEmployee.Team;
            drp_EmployeeLocation.SelectedValue = objEmployee.Location;
            drp_Grade.Text = objEmployee.Grade;
            drp_ShiftRoster.SelectedValue = objEmployee.ShiftRotationMasterId.ToString();
            drp_ShiftType.Text = objEmployee.ShiftType;
        }
        catch (Exception ex)
        {
            writeMessage("Error at Fetch 4" + ex.Message);
        }
        writeMessage("Fetch Data 4");
        txt_Nominee1.Text = objEmployee.Nomenee1;
        txt_Nominee2.Text = objEmployee.Nomenee2;
        txt_PermentAddress.Text = objEmployee.PermanentAddress;
        txt_ResidentialAddress.Text = objEmployee.ResidentialAddress;
        txt_OfficialPhone.Text = objEmployee.OfficialPhone;
        txt_Extension.Text = objEmployee.ExtensionNo;
        txt_OfficialMobile.Text = objEmployee.OfficialMobile;
        txt_PersonalMailId.Text = objEmployee.PersonaleMailID;
        writeMessage("Fetch Data 6");

        txt_UID_No.Text = objEmployee.AadharNumber;
        txt_PANNo.Text = objEmployee.PANNumber;
        txt_BiometricQRCode.Text = objEmployee.BiometricQRCode;
        txt_BiometricCardNumber.Text = objEmployee.BiometricCardNumber;
        txt_VoterId.Text = objEmployee.VoterIdCardNo;
        txt_AndroidDeviceIMEINo.Text = objEmployee.AndroidDeviceIMEINo;
        txt_AndroidDeviceIMEINo_NewApp.Text = objEmployee.AndroidDeviceIMEINo_NewApp;        
        chk_IsMarkAndroidWebAttendance.Checked = System.Convert.ToBoolean(objEmployee.IsMarkAndroidWebAttendance);
        chk_IsMarkWebAttendance.Checked = System.Convert.ToBoolean(objEmployee.IsMarkWebAttendance);
        writeMessage("Fetch Data 5");
        chk_IsContractEmployeeAtt.Checked = System.Convert.ToBoolean(objEmployee.IsContractEmployeeAtt);
        chk_IsFingerPrintIssue.Checked = System.Convert.ToBoolean(objEmployee.IsFingerPrintIssue);
        txt_DutiesAndResponsibilities.Text = objEmployee.DutiesAndResponsibilities;
        drp_Nationality.SelectedItem.Text = objEmployee.Nationality;
        writeMessage("Fetch Data 7");
        // The contract-duration dates are set only when present. The passport and FRIN dates below
        // fall back to 1900-01-01, matching the value saved for an empty date.
        if (objEmployee.DurationOfEmpFromDate != null) { dtp_DurationOfEmpFromDate.SelectedDate = System.Convert.ToDateTime(objEmployee.DurationOfEmpFromDate); }
        if (objEmployee.DurationOfEmpToDate != null) { dtp_DurationOfEmpToDate.SelectedDate = System.Convert.ToDateTime(objEmployee.DurationOfEmpToDate); }
        dtp_PassportExpireOn.SelectedDate = objEmployee.PassportExpireOn == null ? System.Convert.ToDateTime("1900-01-01") : System.Convert.ToDateTime(objEmployee.PassportExpireOn);
        dtp_FRINExpireOn.SelectedDate = objEmployee.FRINExpireOn == null ? System.Convert.ToDateTime("1900-01-01") : System.Convert.ToDateTime(objEmployee.FRINExpireOn);

        writeMessage("Fetch Data 6");
        // Starts with the placeholder photo. If building the employee-code URL below throws, it
        // shows the placeholder with a cache-busting time value.
        PCB_Photo.ImageUrl = "~/Employee Photos/noPhoto.jpg";
        try
        {
            SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
             objSettingsDAL.GetSettingsScaler("mastersettings", "EmployeePhotoRepository","");            
            PCB_Photo.ImageUrl = ResolveUrl("~/Employee Photos/") + txt_EmpCode.Text + ".jpg?time=" + System.DateTime.Now.ToString();
        }
        catch(Exception ex)
        {
            PCB_Photo.ImageUrl = ResolveUrl("~/Employee Photos/noPhoto.jpg") + "?time=" + System.DateTime.Now.ToString();
        }
        writeMessage("Fetch Data 7");
        // Item1 is the supervisor id and Item2 the system-user id, selected in the pickers that
        // Page_Load may have left hidden.
        var tuple = objEmployeeDAL.GetEmployeeReportingManagerIds(objEmployee.StaffId.ToString());
        drp_Supervisors.SelectedValue = tuple.Item1;
        drp_SystemUsers.SelectedValue = tuple.Item2;
        chk_IsIgnoreIMEIValidation.Checked = objEmployee.IsIgnoreIMEIValidation;
        txt_MotherName.Text = objEmployee.MotherName;
        drp_LocationGroup.SelectedValue= objEmployee.LocationGroupId.ToString();
        // Stored reason ids 0 and 1 select the fixed None and Entity Transfer rows added by
        // LoadResignationReason.
        drp_ResignationReason.SelectedValue = objEmployee.ResignationReasonId.ToString();
    }
    /// <summary>
    /// Sets field captions from appSettings keys, so each deployment can relabel fields. A key that
    /// is absent gives null.
    /// </summary>
    void SetCustomText()
    {
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_Company.Text = ConfigurationManager.AppSettings["CompanyCustomText"];
        lbl_Department.Text = ConfigurationManager.AppSettings["DepartmentCustomText"];
        lbl_Category.Text = ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_Designation.Text = ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        lbl_Grade.Text = ConfigurationManager.AppSettings["GradeCustomText"];
        lbl_Team.Text = ConfigurationManager.AppSettings["TeamCustomText"];
        lbl_PANNo.Text = ConfigurationManager.AppSettings["PANNoCustomText"];
        lbl_UID.Text = ConfigurationManager.AppSettings["UIDNoCustomText"];
        lbl_VoterId.Text = ConfigurationManager.AppSettings["VoterIdNoCustomText"];
    }
    void writeMessage(string strmsg)
    {
        return;
    }
    /// <summary>
    /// Shows the text in a 400×40 alert window titled "Save Employee Details".
    /// </summary>
    void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Save Employee Details", "");
    }

    /// <summary>
    /// Queues a delete-user device command for each selected device, for one device code.
    /// </summary>
    void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
    {        
        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
       string IsDeluserMaAsDeorResi = objSettingsDAL.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi", "");
       int DeleteFromAllMachine =  objSettingsDAL.GetSettingsScalerInt("MasterSettings", "DeleteFromAllMachine", "");
       // A setting value of "0" turns the whole step off.
       if (IsDeluserMaAsDeorResi != "0")
        {
            DataGridDAL objDat = new DataGridDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            DataTable dt = new DataTable();
            // When DeleteFromAllMachine is 1, every device not flagged as non-usable or ME gets
            // the command. Otherwise the device rows come from the DeleteEmployeesPushDeviceBio
            // source, filtered on this code with single quotes doubled.
            if(DeleteFromAllMachine == 1)
            {
                objDat.getDataGridRecordsWithSQL("Select * from Devices where IsNonUsableDevice=0 and IsMEDevice=0", ref dt, "");
            }
            else
            {
                objDat.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + (EmployeeCodeInDevice ?? "").Replace("'", "''") + "'", ref dt, "", 0, "");
            }            
            foreach (DataRow row in dt.Rows)
            {
                Hashtable ht = new Hashtable();
                // Each command is saved as Pending with an execution date of 1900-01-01, with one
                // row per device serial number.
                string strDeviceCommand = "Data DELETE USERINFO PIN=" + EmployeeCodeInDevice;                
                ht.Add("Title", "Delete User " + EmployeeCodeInDevice);
                ht.Add("DeviceCommand", strDeviceCommand);
                ht.Add("SerialNumber", row["SerialNumber"].ToString());
                ht.Add("Status", "Pending");
                ht.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ht.Add("ExecutionDate", "1900-01-01");
                DeviceDAL objDeviceDAL = new DeviceDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
                objDeviceDAL.AddDeviceCommand(ht, "", "");
            }
        }
    }

    /// <summary>
    /// Converts the EmployeeId query value with Convert.ToInt32. "0" creates a new employee, and
    /// any other id updates that employee.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveEmployeeDetails(System.Convert.ToInt32(Request.QueryString["EmployeeId"]));
    }
    protected void drp_ResignationReason_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
