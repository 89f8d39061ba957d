/*
 * Builds the main shell page's menus, toolbar and header for the user held in
 * Session["objSystemUser"], and every data-access object here is built from that user. Page_Init
 * writes the anti-forgery markup. On the first, non-postback load, Page_Load fills the license
 * hidden fields, enables or disables items by permission ID and admin flag, shows or hides items
 * by app settings and product-type settings, raises the license expiry alert and applies trial
 * labels. On every request it then hides non-enterprise options and the screens listed as not
 * visible in OptionSettings. Later steps overwrite the Visible, Enabled and Text values set by
 * earlier ones.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Web.Helpers;
using Telerik.Web.UI;

public partial class Main : System.Web.UI.Page
{
    /// <summary>
    /// Runs before Page_Load on each request. AntiForgery.GetHtml from System.Web.Helpers returns a
    /// hidden input holding the request-verification token and issues the matching cookie. If
    /// generation throws, the catch discards the exception and the div keeps its markup content, so
    /// the page still renders.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // Set the Anti-XSRF token.
        try
        {
            // ToString turns the returned HtmlString into raw markup, and assigning it through
            // InnerHtml keeps the tags as markup rather than escaped text.
            AntiForgeryDiv.InnerHtml = AntiForgery.GetHtml().ToString();
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Builds the page state in three stages. ClientName and the trial-title check run on every
    /// request. The large IsPostBack-guarded block runs only on the first load.
    /// HideOptionforNonEnterpriseLicense and LoadOptionSettings run after it on every request, so
    /// their hiding is applied last and the first-load block cannot undo it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The session value is cast with as, which yields null instead of throwing when the
        // session holds no user or an object of another type. The same DAL instance is reused
        // later under the name objSettingDAL.
        SettingsDAL objSettingDAL_OnStart = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        // ClientName is read on postbacks too, because it gates the trial title here. On first
        // load it also gates the trial label and the four-item hiding block. One fixed client name
        // is exempt from those rules; any other value, including an empty one, is not.
        String ClientName= objSettingDAL_OnStart.GetSettingsScalerStr("mastersettings", "ClientName", "");
        // The comparison uses the string form of Application["IsValidLicenseKey"], so only a value
        // whose ToString is exactly "False" counts. A boolean false qualifies. A lower-case
        // "false" or a missing entry leaves the title unchanged.
        if (Application["IsValidLicenseKey"] != null && Application["IsValidLicenseKey"].ToString() == "False" && ClientName != "garvenix")
        {
            // The first-load branch below can set the same title when no license key is stored, so
            // either condition alone is enough to show the trial title.
            pg_Title.Text = "Trial Version- Smart Office Suite";
        }

        // Everything in this branch runs only on the initial request. It expects a logged-in user
        // in session, because IsAdmin and LoginName are read from objSystemUser below without a
        // null check.
        if (!IsPostBack)
        {
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            // License hidden fields are filled first. CheckLoginUserPermission then sets Enabled
            // flags by permission and renames labels before the Visible changes that follow.
            // Enabled and Visible are therefore decided separately for the same items.
            UpdateLicenseDetails();
            CheckLoginUserPermission();
            // Together with the next check this gives three outcomes for
            // BlockUnblockUsersInDevice. If the key is absent, neither block runs and the item
            // keeps its markup visibility, because Convert.ToBoolean of a null string returns
            // false. If the key is "false", only the first block runs and the item is hidden. If
            // the key is "true", the item is hidden and then shown again. A value that is not a
            // boolean string makes Convert.ToBoolean throw a FormatException, which this method
            // does not catch.
            if (ConfigurationManager.AppSettings["IsShowBlockUnBlockUsersInDevice"] != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("BlockUnblockUsersInDevice")).Visible = false;
            }
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsShowBlockUnBlockUsersInDevice"]))
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("BlockUnblockUsersInDevice")).Visible = true;
            }
            ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("WelvaLiaReport")).Visible = false;
            ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeeLOPReversalDetails")).Visible = false;
            // Both items were just hidden unconditionally. They become visible only when this app
            // setting exists and parses as true and the session user is an admin. A non-admin with
            // the setting on sees neither item.
            if (ConfigurationManager.AppSettings["ShowWelvaLiaReport"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["ShowWelvaLiaReport"]))
            {
                if (Convert.ToBoolean(objSystemUser.IsAdmin))
                {
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("WelvaLiaReport")).Visible = true;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeeLOPReversalDetails")).Visible = true;
                }
             }
            // objSettingDAL is the same object as objSettingDAL_OnStart. The product-type flags
            // and the license key below are therefore read through the DAL created at the top of
            // Page_Load.
            SettingsDAL objSettingDAL = objSettingDAL_OnStart;

            // The three flags are declared outside the try but are used only inside it.
            bool IsUseSmartAttendanceWithESS, IsUseSmartAttendance, IsUseSmartPushServer;
            try
            {
                // All three reads share one try. A failure reading any of them skips the whole
                // hiding block below and leaves the menu as built so far.
                IsUseSmartAttendanceWithESS = objSettingDAL.GetSettingsScalerBool("SmartProductType", "IsUseSmartAttendanceWithESS", "");
                IsUseSmartAttendance = objSettingDAL.GetSettingsScalerBool("SmartProductType", "IsUseSmartAttendance", "");
                IsUseSmartPushServer = objSettingDAL.GetSettingsScalerBool("SmartProductType", "IsUseSmartPushServer", "");
                // Hides attendance features when only the push-server product is on. Example: push
                // server true, attendance false and attendance-with-ESS false triggers the hiding.
                // If either attendance flag is true, or push server is false, this block changes
                // nothing.
                if ((IsUseSmartPushServer == true) && (IsUseSmartAttendance == false) && (IsUseSmartAttendanceWithESS == false))
                {
                    // The whole toolbar is hidden, along with the top-level LeaveManagement,
                    // PunchMonitor and Reports items. The other lines hide sub-items under
                    // Utilities, ImportExport, Master and Admin. These lookups are not
                    // null-checked. If a value is absent from the markup, the cast throws, the
                    // catch ends the block, and the items listed after it keep their earlier
                    // visibility.
                    mainToolBar.Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("PunchMonitor")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("MigrationFromThirdParty")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("EmployeeSynchronization")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ParallelLogImport")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("CustomizeStatusCodeSettings")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("DocumentTemplate")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("FetchControllerLogsPage")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("AttMonth")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("AttRegularizeCutOff")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeePayslip")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ShiftRegularizeCutOff")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ESSOptionSettings")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeShift")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeShiftMonthWise")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeLoginDetails")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeManager")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeSelectedDetails")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeLeaveBalance")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeePendingApproval")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ExportEmployeeLoginDetails")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ExportEmployeeManager")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ExportEmployeeLeaveBalance")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeLeaveEntries")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeeOutDoorEntries")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportBlockUnblockUser")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportDeviceDetails")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("MasterSettings")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("OptionSettings")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("MessageSettings")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("WebSMSSettingsPage")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("TriggerEmployeeManualSMS")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("ShiftGroup")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("Shift")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("ShiftRoster")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("MultiShift")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("LeaveType")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("HolidayGroup")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("PublicHolidays")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("DepartmentsShift")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeesShift")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeAttendanceRegister")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("DailyDetailReportForManager")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeShiftRegister")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeAttendanceLogs")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeLeaveSummary")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("DashBoardWithAttStatus")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Admin").Items.FindItemByValue("MailSettings")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Admin").Items.FindItemByValue("MemoSettings")).Visible = false;
                    ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")).Visible = false;
                }
            }
            catch (Exception ex)
            {
            }

                // Runs after the menu setup and only on first load, so the expiry alert appears
                // when the page is opened and not on postbacks.
                CheckLicenKeyExpirationPopup();
            // Runs after the ShowWelvaLiaReport block, so for every other client
            // EmployeeLOPReversalDetails stays hidden even for admins.
            if (ClientName != "garvenix")
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("AttRegularizeCutOff")).Visible = false;
                ((ControlItem)RadMenu1.Items.FindItemByValue("ImportExport").Items.FindItemByValue("ImportEmployeePayslip")).Visible = false;
                ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ShiftRegularizeCutOff")).Visible = false;
                ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeeLOPReversalDetails")).Visible = false;
            }
            // Read from MasterSettings through the same DAL. IsNullOrWhiteSpace below treats a
            // blank or whitespace-only value the same as no key.
            string LiecenceKey = objSettingDAL.GetSettingsScalerStr("MasterSettings", "LiecenceKey", "");
            // For any client other than the exempt one, a missing key changes the page title and
            // the text of the second top-menu item. This overwrites the Welcome text set earlier
            // by CheckLoginUserPermission. For LoginName admin the item reads Welcome admin(Trial
            // Version), with no space before the parenthesis.
            if (String.IsNullOrWhiteSpace(LiecenceKey) && ClientName != "garvenix")
            {
                pg_Title.Text = "Trial Version- Smart Office Suite";
                ((ControlItem)RadMenu_Top.Items[1]).Text = "Welcome " + objSystemUser.LoginName + "(Trial Version)";
            }
        }
        // Runs outside the IsPostBack check and outside any try, so it repeats on every request
        // and its exceptions leave Page_Load. It only sets Visible or Enabled to false, and
        // nothing after it in Page_Load turns those items back on.
        HideOptionforNonEnterpriseLicense();
        try
        {
            // Applies the database-driven hiding last. The try discards any exception, so a failed
            // OptionSettings read or a missing item in the DisableChangePassword block leaves only
            // what was hidden up to that point.
            LoadOptionSettings();

        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Hides or disables features kept for an enterprise license. It builds its own SettingsDAL and
    /// re-reads ClientName, so it does not depend on Page_Load's locals. Every menu lookup checks
    /// both the parent and the child for null before casting, so items absent from the markup are
    /// skipped rather than throwing. The toolbar's comp-off button under the Assign split button is
    /// disabled rather than hidden.
    /// </summary>
    private void HideOptionforNonEnterpriseLicense()
    {
        SettingsDAL objSettingDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        // IsEnterpriseLicense comes from the SmartProductType settings group, the same group as
        // the product flags read in Page_Load.
        bool IsEnterpriseLicense = objSettingDAL.GetSettingsScalerBool("SmartProductType", "IsEnterpriseLicense", "");
        String ClientName= objSettingDAL.GetSettingsScalerStr("mastersettings", "ClientName", "");
        // Both conditions must hold for anything to change. An enterprise license or the exempt
        // client name leaves every item below untouched. Example: IsEnterpriseLicense false with
        // another client name hides the comp-off, device time group and listed report items.
        if (!IsEnterpriseLicense && ClientName!="garvenix")
        {
            //menu
            if (RadMenu1.Items.FindItemByValue("LeaveManagement") != null && RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesEarnedCompOff") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesEarnedCompOff")).Visible = false;
            }
            // The parent lookup is repeated in each condition. Because && short-circuits, the
            // child lookup is skipped when the parent is missing, so the check ends without an
            // exception.
            if (RadMenu1.Items.FindItemByValue("LeaveManagement") != null && RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("AssignEmployeeCompOffAccrual") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("AssignEmployeeCompOffAccrual")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("LeaveManagement") != null && RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesCompOffEntry") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesCompOffEntry")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("LeaveManagement") != null && RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("CreditEarnedLeave") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("CreditEarnedLeave")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("LeaveManagement") != null && RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeeTransferHistory") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeeTransferHistory")).Visible = false;
            }
            // Device items tied to device groups and time zones are hidden the same way. Each if
            // stands alone, so one missing child does not stop the rest.
            if (RadMenu1.Items.FindItemByValue("DeviceManagement") != null && RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("DeviceTimeGroups") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("DeviceTimeGroups")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("DeviceManagement") != null && RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("UploadUserTimeZone") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("UploadUserTimeZone")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("DeviceManagement") != null && RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("UploadUserstoDeviceByDevicegroup") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("UploadUserstoDeviceByDevicegroup")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("DeviceManagement") != null && RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("DeleteUserstoDeviceByDevicegroup") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("DeleteUserstoDeviceByDevicegroup")).Visible = false;
            }
            //toolbar
            if (mainToolBar.Items.FindItemByValue("Assign") != null && (mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeesCompOffEntry") != null)
            {
                ((mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeesCompOffEntry")).Enabled = false;
            }
            //Reports
            if (RadMenu1.Items.FindItemByValue("Reports") != null && RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("EmployeesEarnedCompOff") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("EmployeesEarnedCompOff")).Visible = false;
            }
            // EmployeesEarnedCompOff is looked up under both LeaveManagement and Reports. It is
            // hidden under each parent where it is found.
            if (RadMenu1.Items.FindItemByValue("Reports") != null && RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("CompoffEntries") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("CompoffEntries")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("Reports") != null && RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("WeeklyOffHolidayPresent") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("WeeklyOffHolidayPresent")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("Reports") != null && RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("MonthlyReportBuilder") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("MonthlyReportBuilder")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("Reports") != null && RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("MultiWeekReport") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("MultiWeekReport")).Visible = false;
            }
            //Help
            if (RadMenu1.Items.FindItemByValue("Help") != null && RadMenu1.Items.FindItemByValue("Help").Items.FindItemByValue("UpdateCompoffBalance") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Help").Items.FindItemByValue("UpdateCompoffBalance")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("Help") != null && RadMenu1.Items.FindItemByValue("Help").Items.FindItemByValue("AndriodIMEIValidation") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Help").Items.FindItemByValue("AndriodIMEIValidation")).Visible = false;
            }
            //Utilities 
            if (RadMenu1.Items.FindItemByValue("Utilities") != null && RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("EmployeeSynchronization") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("EmployeeSynchronization")).Visible = false;
            }
            // EmployeeSynchronization, ParallelLogImport and FetchControllerLogsPage are also
            // hidden in Page_Load's push-server block. Hiding them a second time has no further
            // effect.
            if (RadMenu1.Items.FindItemByValue("Utilities") != null && RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ParallelLogImport") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ParallelLogImport")).Visible = false;
            }
            if (RadMenu1.Items.FindItemByValue("Utilities") != null && RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("FetchControllerLogsPage") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("FetchControllerLogsPage")).Visible = false;
            }
            // ParallelAttendanceDataExport is referenced nowhere else on this page, so this rule
            // alone controls its visibility.
            if (RadMenu1.Items.FindItemByValue("Utilities") != null && RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ParallelAttendanceDataExport") != null)
            {
                ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ParallelAttendanceDataExport")).Visible = false;
            }
        }
    }

    /// <summary>
    /// Raises the expiry alert when the stored license validity date is 20 days away or less. It
    /// first calls SaveLMSFirsttimeLogin on the partner DAL, then reads the partner details and
    /// appends them as contact lines. The whole body sits in a try whose catch discards exceptions.
    /// A missing partner record or an unparsable validity date therefore produces no alert and no
    /// error.
    /// </summary>
    private void CheckLicenKeyExpirationPopup()
    {
        try
        {
            // Show an alert when the license is about to expire
            String email = "";
            PartnerDAL objpartner = new PartnerDAL(null, Session["objSystemUser"] as SystemUser);
            // The save call comes before any read and happens whether or not the alert is shown,
            // so it runs on each first load of the page.
            objpartner.SaveLMSFirsttimeLogin();
            Partner ObjPartner = objpartner.GetPartnerDetails();

            // Each partner field becomes one line of the alert body, separated by "</br>".
            email = "DealerName - " + ObjPartner.PartnerName + "</br>";
            email += "Partner email - " + ObjPartner.PartnerEmailId + "</br>";
            email += "Partner Address - " + ObjPartner.PartnerAddress + "</br>";
            email += "Partner CompanyName - " + ObjPartner.PartnerCompanyName + "</br>";
            email += "MobileNumber - " + ObjPartner.MobileNumber + "</br>";
            SettingsDAL objDAL_Settings = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
            // The license record is read through a separate SettingsDAL built from the same
            // session user.
            LicenseMaster objLicenseMaster = objDAL_Settings.GetLicenseMaster();


            // Both dates are first formatted as yyyy-MM-dd strings, which drops the time of day.
            // CommonFunction.DateDiff_int with DateInterval.Day then produces the day count that
            // the next line compares.
            int Expirydays = CommonFunction.DateDiff_int(DateInterval.Day, DateTime.Now.ToString("yyyy-MM-dd"), (Convert.ToDateTime(objLicenseMaster.LicenseValidUpTo).ToString("yyyy-MM-dd")));
            // The threshold is inclusive and has no lower bound. Counts of 20, 1, 0 and negative
            // values all raise the alert; 21 does not.
            if (Expirydays <= 20)
            {
                // The count is concatenated as an integer, so a count of 5 reads "will Expire in 5
                // days". A negative count appears with its minus sign.
                String strmsg = "License Key will Expire in " + Expirydays + " days. Please contact your Vendor. Vendor Details are as below </br> </br> " + email;
                // The text is passed as Failure and contains no "Success", so MessageBox takes the
                // default-icon branch.
                MessageBox(strmsg, "Failure");
            }
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Shows a server-triggered RadAlert through RadWindowManager1 after adapting the text. Each
    /// "Employee" is replaced by the EmployeeCustomText app setting and apostrophes are removed. A
    /// message containing "Success" switches to the success icon whatever InformationIcon was
    /// passed. A missing EmployeeCustomText setting is null, and String.Replace with a null
    /// replacement deletes the matches.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);
        str = str.Replace("'", "");
        // String.Contains is ordinal and case-sensitive, so a lower-case "success" does not switch
        // the icon.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        // Only the exact value "Failure" takes this branch. Any other InformationIcon, including
        // one set by the Success check, gets the success image.
        if (InformationIcon == "Failure")
        {
            // The arguments are the text, a width of 500, a height of 40, the title and an empty
            // callback name. The title is the same for every message; with EmployeeCustomText
            // "Staff" it reads "Assign Staff Leave Entry". The repeated Replace on str changes
            // nothing more unless the custom text itself contains "Employee".
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employee Leave Entry".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            // The extra argument is the image path for the dialog icon, given relative to the
            // page.
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employee Leave Entry".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }
    }

    /// <summary>
    /// Copies device counts, serial numbers, the activation code, the encrypted license key and the
    /// server URL into hidden fields, each passed through HttpUtility.HtmlEncode before it is
    /// stored. One try covers them all, so the first exception leaves that field and every later
    /// one at its markup value.
    /// </summary>
    private void UpdateLicenseDetails()
    {
        try
        {

            // This is a LicenseDAL, separate from the SettingsDAL local of the same name in
            // Page_Load. It supplies the biometric device info, and the SettingsDAL below supplies
            // the license record.
            LicenseDAL objSettingDAL_OnStart = new LicenseDAL(null, Session["objSystemUser"] as SystemUser);
            SettingsDAL objDAL_Settings = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
            

            ClientBiometricInfo objClientBiometricInfo = objSettingDAL_OnStart.GetClientBiometricInfoDetails();
            LicenseMaster objLicenseMaster = objDAL_Settings.GetLicenseMaster();


            hdn_BMXDeviceCount.Value = HttpUtility.HtmlEncode(objClientBiometricInfo.BMXDeviceCount.ToString());
            hdn_SSLDevCount.Value = HttpUtility.HtmlEncode(objClientBiometricInfo.SSLDevCount.ToString());
            hdn_GKTechDevCount.Value = HttpUtility.HtmlEncode(objClientBiometricInfo.GKTechDevCount.ToString());
            // Unlike the last three assignments, these values are dereferenced with ToString and
            // no null check. A null serial number throws, and the catch leaves the remaining
            // fields unset.
            hdn_AllSerialNumber.Value = HttpUtility.HtmlEncode(objClientBiometricInfo.AllSerialNumber.ToString());
            hdn_BMXDeviceSerialNumber.Value = HttpUtility.HtmlEncode( objClientBiometricInfo.BMXDeviceSerialNumber.ToString());
            hdn_SSLSerialNumber.Value = HttpUtility.HtmlEncode( objClientBiometricInfo.SSLSerialNumber.ToString());
            hdn_GKTechSerialNumber.Value = HttpUtility.HtmlEncode( objClientBiometricInfo.GKTechSerialNumber.ToString());

            // Activation code, encrypted key and server URL fall back to an empty string when
            // null, so the field is set to empty instead of the assignment throwing.
            hdn_Activationcode.Value = HttpUtility.HtmlEncode( objLicenseMaster.Activationcode == null ? "" : objLicenseMaster.Activationcode.ToString());
            hdn_LiecenceKey.Value = HttpUtility.HtmlEncode( objLicenseMaster.EncryptedLiecenceKey == null ? "" : objLicenseMaster.EncryptedLiecenceKey.ToString());
            hdn_ServerURL.Value = HttpUtility.HtmlEncode( objClientBiometricInfo.ServerURL==null ?  "" :  objClientBiometricInfo.ServerURL.ToString());
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Hides the menu items listed in OptionSettings as not visible. Then, if DisableChangePassword
    /// is true, it disables the change-password and system-user entries in both menus and the
    /// toolbar. It only ever sets Visible or Enabled to false, so it can narrow what earlier steps
    /// allowed but never widen it.
    /// </summary>
    private void LoadOptionSettings()
    {
        // The empty DataTable is replaced by the query result on the next statement.
        DataTable dtOptionSettings = new DataTable();

        DataGridDAL objgriddal = new DataGridDAL(null, Session["objSystemUser"] as SystemUser);


        // getDataGridRecords is called for OptionSettings rows with the filter text "
        // IsVisible=0". The loop reads ScreenHeadName and ScreenName from each returned row.
        dtOptionSettings = objgriddal.getDataGridRecords("OptionSettings", " IsVisible=0", "", "", "");
        String ScreenHeadName;
        String ScreenName;
        // Each row hides at most one item, and an empty result hides nothing.
        foreach (DataRow dr in dtOptionSettings.Rows)
        {
            ScreenHeadName = dr["ScreenHeadName"].ToString();//head
            ScreenName = dr["ScreenName"].ToString();//menu
            // A blank or whitespace-only head marks a top-level item; otherwise the screen is
            // looked up under that head. Example: head "Reports" with screen "MultiWeekReport"
            // hides that report entry. An empty head with screen "PunchMonitor" hides the whole
            // top-level entry.
            if (String.IsNullOrWhiteSpace(ScreenHeadName))
            {

                // Names with no matching item are ignored, so rows naming absent items raise no
                // exception.
                if (RadMenu1.Items.FindItemByValue(ScreenName) != null)
                {
                    ((ControlItem)RadMenu1.Items.FindItemByValue(ScreenName)).Visible = false;
                }
            }
            else
            {
                if (RadMenu1.Items.FindItemByValue(ScreenHeadName) != null && RadMenu1.Items.FindItemByValue(ScreenHeadName).Items.FindItemByValue(ScreenName) != null)
                {
                    ((ControlItem)RadMenu1.Items.FindItemByValue(ScreenHeadName).Items.FindItemByValue(ScreenName)).Visible = false;
                }
            }

        }

        // The four items here are disabled, not hidden. Their lookups are not null-checked, so a
        // missing item throws into the try around this method's call in Page_Load.
        if (ConfigurationManager.AppSettings["DisableChangePassword"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["DisableChangePassword"]))
        {
            ((RadMenuItem)RadMenu_Top.Items.FindItemByValue("ProfileMenu").Items.FindItemByValue("ChangePassword")).Enabled = false;
            ((RadMenuItem)RadMenu1.Items.FindItemByValue("Admin").Items.FindItemByValue("ChangePassword")).Enabled = false;
            ((RadMenuItem)RadMenu1.Items.FindItemByValue("Admin").Items.FindItemByValue("SystemUsers")).Enabled = false;
            ((((RadToolBarSplitButton)mainToolBar.Items.FindItemByValue("New")).Buttons.FindButtonByValue("SystemUsers"))).Enabled = false;
        }
    }

    /// <summary>
    /// Sets menu and toolbar items' Enabled state from the user's rights, sets the custom report
    /// labels and visibility, then calls SetcustomText. The usual rule disables an item when its
    /// permission ID is absent from PermissionIds and the user is not an admin, so admins pass
    /// every such check. A few rules differ and are noted where they occur. Steps run in order, and
    /// a later assignment to the same item wins.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        bool IsCloudApp = false;
        if (ConfigurationManager.AppSettings["IsCloudApp"] != null)
        {
            IsCloudApp = Convert.ToBoolean(ConfigurationManager.AppSettings["IsCloudApp"]);
        }
        // Cloud deployments keep the logo source from the markup. Other deployments get
        // Attendancelogo.png, resolved against the application root by ResolveUrl.
        if (!IsCloudApp)
        {
            img_Logo.Src = this.Page.ResolveUrl("~/images/Attendancelogo.png");
        }

        // The header texts are set inside a try, but the permission checks below dereference
        // objSystemUser outside it, so they expect a user in session.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        try
        {
            // A null or blank LastLogin leaves the first top-menu item with its markup text.
            // Otherwise the item shows "Last Login- " followed by the stored value unchanged.
            if (objSystemUser.LastLogin != null && objSystemUser.LastLogin.Trim() != "")
            {
                RadMenu_Top.Items[0].Text = "Last Login- " + objSystemUser.LastLogin;
            }
            // Page_Load replaces this text with a trial-labelled version when no license key is
            // stored.
            RadMenu_Top.Items[1].Text = "Welcome " + objSystemUser.LoginName;
        }
        catch (Exception ex)
        {
        }

        // Parent items are fetched once and reused. The toolbar ones are cast with as, so an item
        // that is not a RadToolBarSplitButton becomes null, and a later Buttons access on it
        // throws.
        RadMenuItem MasterMenu = RadMenu1.Items.FindItemByValue("Master");
        RadMenuItem AdminMenu = RadMenu1.Items.FindItemByValue("Admin");
        RadMenuItem LeaveMenu = RadMenu1.Items.FindItemByValue("LeaveManagement");
        RadMenuItem DeviceMenu = RadMenu1.Items.FindItemByValue("DeviceManagement");
        RadMenuItem ImportExportMenu = RadMenu1.Items.FindItemByValue("ImportExport");
        RadMenuItem UtilitiesMenu = RadMenu1.Items.FindItemByValue("Utilities");
        RadMenuItem HelpMenu = RadMenu1.Items.FindItemByValue("Help");
        RadMenuItem ReportsMenu = RadMenu1.Items.FindItemByValue("Reports");
        RadToolBarSplitButton NewButton = mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton;
        RadToolBarSplitButton AssignButton = mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton;
        RadToolBarSplitButton DeviceButton = mainToolBar.Items.FindItemByValue("DeviceManagement") as RadToolBarSplitButton;
        RadToolBarSplitButton UtilitiesButton = mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton;

        // IndexOf returns -1 when the ID is not in PermissionIds. Example: a non-admin with
        // PermissionIds 9 and 14 keeps Company and Department enabled but loses SystemUsers in the
        // Admin menu and on the New split button. An admin with an empty list keeps all three.
        if (objSystemUser.PermissionIds.IndexOf(2) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            AdminMenu.Items.FindItemByValue("SystemUsers").Enabled = false;
            NewButton.Buttons.FindButtonByValue("SystemUsers").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(9) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("Company").Enabled = false;
            NewButton.Buttons.FindButtonByValue("Company").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(14) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("Department").Enabled = false;
            NewButton.Buttons.FindButtonByValue("Department").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(19) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("Category").Enabled = false;
            NewButton.Buttons.FindButtonByValue("Category").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(24) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("Shift").Enabled = false;
            NewButton.Buttons.FindButtonByValue("Shift").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(34) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("PublicHolidays").Enabled = false;
            NewButton.Buttons.FindButtonByValue("PublicHolidays").Enabled = false;
        }
        // EmployeeDetails is a top-level toolbar item rather than an entry of a split button, so
        // it is found directly in mainToolBar.Items.
        if (objSystemUser.PermissionIds.IndexOf(39) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("EmployeeDetails").Enabled = false;
            mainToolBar.Items.FindItemByValue("EmployeeDetails").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(44) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("LeaveType").Enabled = false;
            NewButton.Buttons.FindButtonByValue("LeaveType").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(49) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("DepartmentsShift").Enabled = false;
            AssignButton.Buttons.FindButtonByValue("DepartmentsShift").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(54) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("EmployeesShift").Enabled = false;
            AssignButton.Buttons.FindButtonByValue("EmployeesShift").Enabled = false;
        }
        // Permissions 332 and 337 control Master menu items only; no toolbar counterpart is
        // touched.
        if (objSystemUser.PermissionIds.IndexOf(332) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("ShiftGroup").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(337) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("Location").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(59) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesLeaveEntries").Enabled = false;
            AssignButton.Buttons.FindButtonByValue("EmployeesLeaveEntries").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(64) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesOutDoorEntry").Enabled = false;
            AssignButton.Buttons.FindButtonByValue("EmployeesOutDoorEntry").Enabled = false;
        }
        // This first restricted-holiday rule can be overridden by the OptionalHolidayType branch
        // further down, which sets Enabled explicitly. Permissions 97 and 308 are checked again
        // after that branch.
        if (objSystemUser.PermissionIds.IndexOf(97) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
            AssignButton.Buttons.FindButtonByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
        }
        // Permission 92 is checked again later for the same menu item. That later check only
        // repeats the disabling for the menu entry.
        if (objSystemUser.PermissionIds.IndexOf(92) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesCompOffEntry").Enabled = false;
            AssignButton.Buttons.FindButtonByValue("EmployeesCompOffEntry").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(6) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("MasterSettings").Enabled = false;
            mainToolBar.Items.FindItemByValue("MasterSettings").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(7) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            AdminMenu.Items.FindItemByValue("MailSettings").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(73) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("EmployeeAttendanceRegister").Enabled = false;
            mainToolBar.Items.FindItemByValue("EmployeeAttendanceRegister").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(74) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("EmployeeLeaveSummary").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(75) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("EmployeeAttendanceLogs").Enabled = false;
            mainToolBar.Items.FindItemByValue("EmployeeAttendanceLogs").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(195) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("Devices").Enabled = false;
            DeviceButton.Buttons.FindButtonByValue("Devices").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(197) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("DeviceLogs").Enabled = false;
            DeviceButton.Buttons.FindButtonByValue("DeviceLogs").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(352) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("SetUserExpiration").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(353) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("UserOnlineEnrollment").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(199) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("UploadUserstoDevice").Enabled = false;
            DeviceButton.Buttons.FindButtonByValue("UploadUserstoDevice").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(200) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("DeleteUserstoDevice").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(201) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("BlockUnblockUsersInDevice").Enabled = false;
        }
        // Permission 77 covers four entries at once: two in the ImportExport menu and their two
        // toolbar counterparts.
        if (objSystemUser.PermissionIds.IndexOf(77) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeDetails").Enabled = false;
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeOtherDetails").Enabled = false;
            UtilitiesButton.Buttons.FindButtonByValue("ImportEmployeeDetails").Enabled = false;
            UtilitiesButton.Buttons.FindButtonByValue("ImportEmployeeOtherDetails").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(351) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeLeaveBalance").Enabled = false;
            UtilitiesButton.Buttons.FindButtonByValue("ImportEmployeeLeaveBalance").Enabled = false;
        }

        // Master settings are read through a new SettingsDAL. They drive the holiday-type switch,
        // the fixed-shift rule and the custom report labels.
        SettingsDAL objSettingDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        MasterDetail objMasterDetail = objSettingDAL.GetMasterSettingsDetails("");
        // The holiday type overrides the permission results already applied to these two items.
        // Any value other than the two names leaves both items as set so far. Example: with type
        // RestrictedHoliday, a non-admin holding 97 but not 308 has the entry enabled here, then
        // disabled again by the 308 check. With type HolidayGroup, a non-admin ends with
        // HolidayGroup disabled by the admin-only block, while an admin keeps it enabled.
        if (objMasterDetail.OptionalHolidayType == "HolidayGroup")
        {
            LeaveMenu.Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
            MasterMenu.Items.FindItemByValue("HolidayGroup").Enabled = true;
        }
        else if (objMasterDetail.OptionalHolidayType == "RestrictedHoliday")
        {
            LeaveMenu.Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = true;
            MasterMenu.Items.FindItemByValue("HolidayGroup").Enabled = false;
        }

        // These items depend on the admin flag alone, and no permission ID enables them for other
        // users. The lookups are unguarded, so each value must exist in the markup.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            UtilitiesMenu.Items.FindItemByValue("ParallelDatabaseExport").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("CustomizeStatusCodeSettings").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("ESSOptionSettings").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("MobileMenuSettings").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("DataCollectorServicePage").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("EmployeeSynchronization").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("AttMonth").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("AttRegularizeCutOff").Enabled = false;
            ImportExportMenu.Items.FindItemByValue("ImportEmployeePayslip").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("ShiftRegularizeCutOff").Enabled = false;
            UtilitiesButton.Buttons.FindButtonByValue("ParallelDatabaseExport").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("EmployeeESSLoginHistory").Enabled = false;
            UtilitiesMenu.Items.FindItemByValue("ParallelLogImport").Enabled = false;
            AdminMenu.Items.FindItemByValue("MemoSettings").Enabled = false;
            mainToolBar.Items.FindItemByValue("MemoSettings").Enabled = false;
            MasterMenu.Items.FindItemByValue("TriggerEmployeeManualSMS").Enabled = false;
            MasterMenu.Items.FindItemByValue("OptionSettings").Enabled = false;
            MasterMenu.Items.FindItemByValue("Zones").Enabled = false;
            MasterMenu.Items.FindItemByValue("WorkCode").Items.FindItemByValue("CanteenMenuMaster").Enabled = false;
            MasterMenu.Items.FindItemByValue("WorkCode").Items.FindItemByValue("CanteenTimingMaster").Enabled = false;
            MasterMenu.Items.FindItemByValue("ClassifiedMaster").Enabled = false;
            MasterMenu.Items.FindItemByValue("HolidayGroup").Enabled = false;
            MasterMenu.Items.FindItemByValue("LocationGroup").Enabled = false;
            DeviceMenu.Items.FindItemByValue("DeleteDeviceLogs").Enabled = false;
            DeviceMenu.Items.FindItemByValue("DeviceGroup").Enabled = false;
            DeviceMenu.Items.FindItemByValue("UploadUserstoDeviceByDevicegroup").Enabled = false;
            DeviceMenu.Items.FindItemByValue("DeleteUserstoDeviceByDevicegroup").Enabled = false;
            DeviceMenu.Items.FindItemByValue("PhotoRegistrationOnDevice").Enabled = false;
            DeviceMenu.Items.FindItemByValue("DeviceTimeGroups").Enabled = false;
            DeviceMenu.Items.FindItemByValue("UploadUserTimeZone").Enabled = false;
            DeviceMenu.Items.FindItemByValue("DeviceOfflineLogs").Enabled = false;
            LeaveMenu.Items.FindItemByValue("CreditEarnedLeave").Enabled = false;
            LeaveMenu.Items.FindItemByValue("EmployeeEarnCreditLeaveHistory").Enabled = false;
            LeaveMenu.Items.FindItemByValue("EmployeeTransferHistory").Enabled = false;
            ImportExportMenu.Items.FindItemByValue("ImportDeviceDetails").Enabled = false;
            HelpMenu.Items.FindItemByValue("UpdateCompoffBalance").Enabled = false;
            HelpMenu.Items.FindItemByValue("AndriodIMEIValidation").Enabled = false;
        }
        // Permission 78 covers the three export entries in the menu and their three toolbar
        // counterparts.
        if (objSystemUser.PermissionIds.IndexOf(78) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ExportEmployeeDetails").Enabled = false;
            ImportExportMenu.Items.FindItemByValue("ExportEmployeeOtherDetails").Enabled = false;
            ImportExportMenu.Items.FindItemByValue("ExportEmployeeLeaveBalance").Enabled = false;
            UtilitiesButton.Buttons.FindButtonByValue("ExportEmployeeDetails").Enabled = false;
            UtilitiesButton.Buttons.FindButtonByValue("ExportEmployeeOtherDetails").Enabled = false;
            UtilitiesButton.Buttons.FindButtonByValue("ExportEmployeeLeaveBalance").Enabled = false;
        }
        // This rule runs the other way from the rest. The item is enabled only for a non-admin who
        // holds 330 and is disabled for every admin. Example: an admin gets it disabled, a
        // non-admin with 330 gets it enabled, and a non-admin without 330 gets it disabled.
        if (objSystemUser.PermissionIds.IndexOf(330) >= 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("DailyDetailReportForManager").Enabled = true;
        }
        else
        {
            MasterMenu.Items.FindItemByValue("DailyDetailReportForManager").Enabled = false;
        }
        // Both outcomes are set explicitly here: 350 or the admin flag enables, anything else
        // disables. The item's markup state therefore never carries through.
        if (objSystemUser.PermissionIds.IndexOf(350) >= 0 || Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("AttendanceRegularize").Enabled = true;
        }
        else
        {
            LeaveMenu.Items.FindItemByValue("AttendanceRegularize").Enabled = false;
        }
        // A non-admin without 82 loses the whole Reports menu, not single reports, plus the
        // toolbar's Reports and RecalculateAttendance buttons.
        if (objSystemUser.PermissionIds.IndexOf(82) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ReportsMenu.Enabled = false;
            mainToolBar.Items.FindItemByValue("RecalculateAttendance").Enabled = false;
            mainToolBar.Items.FindItemByValue("Reports").Enabled = false;
        }
        // The About, license-key editing and change-log entries under Help are admin-only.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            HelpMenu.Items.FindItemByValue("AboutUs").Enabled = false;
            HelpMenu.Items.FindItemByValue("EditLicenseKey").Enabled = false;
            HelpMenu.Items.FindItemByValue("AppChangeLogs").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(86) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("ShiftRoster").Enabled = false;
        }
        // Repeats the earlier 92 rule for the menu item only; the toolbar button was handled by
        // the first check.
        if (objSystemUser.PermissionIds.IndexOf(92) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesCompOffEntry").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(409) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("PendingApprovals").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(97) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(101) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("MessageSettings").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(102) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("SMSLogs").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(90) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("MultiShift").Enabled = false;
        }
        // Missing either 82 or 153 disables the toolbar's RecalculateAttendance button. The entry
        // inside the Reports menu is disabled here by 153.
        if (objSystemUser.PermissionIds.IndexOf(153) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ReportsMenu.Items.FindItemByValue("RecalculateAttendance").Enabled = false;
            mainToolBar.Items.FindItemByValue("RecalculateAttendance").Enabled = false;
        }
        // Permissions 300 and 304 both gate the carry-forward item, so a non-admin needs both to
        // keep it enabled. The null check allows the item to be absent from the markup.
        if (objSystemUser.PermissionIds.IndexOf(300) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin) && UtilitiesMenu.Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual") != null)
        {
            UtilitiesMenu.Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(301) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeLeaveEntries").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(302) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeOutDoorEntries").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(303) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeeLeaveCreditHistory").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(304) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin) && UtilitiesMenu.Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual") != null)
        {
            UtilitiesMenu.Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(305) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("AssignEmployeeCompOffAccrual").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(306) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("EmployeeShiftRegister").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(307) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("OverrideEmployeeLeaveBalance").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(308) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(310) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeShift").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(311) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeShiftMonthWise").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(312) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeManualEntries").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(315) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            UtilitiesMenu.Items.FindItemByValue("FetchControllerLogsPage").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(313) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeManager").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(314) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ExportEmployeeManager").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(316) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("EmployeesDeviceLogsWithAttPhoto").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(317) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("BiometricsDeviceCommands").Enabled = false;
            DeviceButton.Buttons.FindButtonByValue("BiometricsDeviceCommands").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(318) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("DeviceOperationLogs").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(319) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeePendingApproval").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(320) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeLoginDetails").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(417) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportEmployeeSelectedDetails").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(321) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ExportEmployeeLoginDetails").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(323) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeeLeaveManualEntry").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(327) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("PreserveEmployeeAttendance").Enabled = false;
        }
        // PunchMonitor is looked up as a top-level RadMenu1 item, not under one of the parents
        // fetched above.
        if (objSystemUser.PermissionIds.IndexOf(324) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("PunchMonitor").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(325) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("DownloadAttLogsByEmployeeCode").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(329) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("ImportDeviceLogs").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(154) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            DeviceMenu.Items.FindItemByValue("DeviceLogsWithBlacklistedPhoto").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(155) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("EmployeeDeviceLogsDashBoard").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(328) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            ImportExportMenu.Items.FindItemByValue("ImportBlockUnblockUser").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(202) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            LeaveMenu.Items.FindItemByValue("EmployeesEarnedCompOff").Enabled = false;
        }
        // WorkCodeCountReport sits one level deeper, under the WorkCode entry of the Master menu.
        if (objSystemUser.PermissionIds.IndexOf(354) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("WorkCode").Items.FindItemByValue("WorkCodeCountReport").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf(359) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            MasterMenu.Items.FindItemByValue("DashBoard").Enabled = false;
        }
        // IsFixedShift disables the shift maintenance entries without consulting IsAdmin, so
        // admins lose them too. It runs after the permission rules and overrides them.
        if (Convert.ToBoolean(objMasterDetail.IsFixedShift))
        {
            MasterMenu.Items.FindItemByValue("Shift").Enabled = false;
            MasterMenu.Items.FindItemByValue("ShiftRoster").Enabled = false;
            MasterMenu.Items.FindItemByValue("EmployeesShift").Enabled = false;
            MasterMenu.Items.FindItemByValue("DepartmentsShift").Enabled = false;
        }

        // Custom report slots take their label and visibility from master settings. Visible is
        // assigned true or false on each call, so the markup visibility of these eight items never
        // carries through. Labels are set even for slots that end up hidden.
        RadMenuItem DailyReports = ReportsMenu.Items.FindItemByValue("DailyAttendanceReports");
        RadMenuItem MonthlyReports = ReportsMenu.Items.FindItemByValue("MonthlyAttendanceReports");
        DailyReports.Items.FindItemByValue("DailyCustomizeReport1Name").Text = objMasterDetail.DailyCustomizeReport1Name;
        DailyReports.Items.FindItemByValue("DailyCustomizeReport2Name").Text = objMasterDetail.DailyCustomizeReport2Name;
        DailyReports.Items.FindItemByValue("DailyCustomizeReport3Name").Text = objMasterDetail.DailyCustomizeReport3Name;
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport1Name").Text = objMasterDetail.MonthlyCustomizeReport1Name;
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport2Name").Text = objMasterDetail.MonthlyCustomizeReport2Name;
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport3Name").Text = objMasterDetail.MonthlyCustomizeReport3Name;
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport4Name").Text = objMasterDetail.MonthlyCustomizeReport4Name;
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport5Name").Text = objMasterDetail.MonthlyCustomizeReport5Name;
        DailyReports.Items.FindItemByValue("DailyCustomizeReport1Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowDailyCustomReport1);
        DailyReports.Items.FindItemByValue("DailyCustomizeReport2Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowDailyCustomReport2);
        DailyReports.Items.FindItemByValue("DailyCustomizeReport3Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowDailyCustomReport3);
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport1Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowMonthlyCustomReport1);
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport2Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowMonthlyCustomReport2);
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport3Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowMonthlyCustomReport3);
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport4Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowMonthlyCustomReport4);
        MonthlyReports.Items.FindItemByValue("MonthlyCustomizeReport5Name").Visible = Convert.ToBoolean(objMasterDetail.IsShowMonthlyCustomReport5);
        // Called last, so the configured terms replace the default labels after every Enabled
        // decision. It changes Text only.
        SetcustomText();
    }

    /// <summary>
    /// Replaces menu labels with terms from the EmployeeCustomText, CompanyCustomText,
    /// DepartmentCustomText and CategoryCustomText app settings. Example: EmployeeCustomText
    /// "Staff" gives "Staff Shift", "Staff Leave Entries" and "Assign Staff CompOffAccrual". A
    /// missing setting yields null. The plain assignments then set Text to null, and the
    /// concatenations keep only the fixed part, such as " Shift".
    /// </summary>
    private void SetcustomText()
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        string CompanyCustomText = ConfigurationManager.AppSettings["CompanyCustomText"];
        string DepartmentCustomText = ConfigurationManager.AppSettings["DepartmentCustomText"];
        string CategoryCustomText = ConfigurationManager.AppSettings["CategoryCustomText"];

        RadMenuItem MasterMenu = RadMenu1.Items.FindItemByValue("Master");
        RadMenuItem LeaveMenu = RadMenu1.Items.FindItemByValue("LeaveManagement");
        RadMenuItem UtilitiesMenu = RadMenu1.Items.FindItemByValue("Utilities");
        RadMenuItem ReportsMenu = RadMenu1.Items.FindItemByValue("Reports");

        // The four master entries take the bare term with no suffix.
        MasterMenu.Items.FindItemByValue("Company").Text = CompanyCustomText;
        MasterMenu.Items.FindItemByValue("Department").Text = DepartmentCustomText;
        MasterMenu.Items.FindItemByValue("Category").Text = CategoryCustomText;
        MasterMenu.Items.FindItemByValue("EmployeeDetails").Text = EmployeeCustomText;
        MasterMenu.Items.FindItemByValue("TriggerEmployeeManualSMS").Text = EmployeeCustomText + " Manual SMS";
        MasterMenu.Items.FindItemByValue("MultiShift").Items.FindItemByValue("EmployeeMultiShift").Text = EmployeeCustomText + " Multi Shift";
        MasterMenu.Items.FindItemByValue("EmployeesShift").Text = EmployeeCustomText + " Shift";
        MasterMenu.Items.FindItemByValue("EmployeeAttendanceRegister").Text = EmployeeCustomText + " Attendance Register";
        MasterMenu.Items.FindItemByValue("EmployeeAttendanceLogs").Text = EmployeeCustomText + " Attendance Logs";
        MasterMenu.Items.FindItemByValue("EmployeeLeaveSummary").Text = EmployeeCustomText + " Leave Summary";
        LeaveMenu.Items.FindItemByValue("EmployeesOutDoorEntry").Text = EmployeeCustomText + " OutDoor Entry";
        LeaveMenu.Items.FindItemByValue("EmployeesLeaveEntries").Text = EmployeeCustomText + " Leave Entries";
        LeaveMenu.Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Text = EmployeeCustomText + " Restricted Holiday Entry";
        LeaveMenu.Items.FindItemByValue("AssignEmployeeCompOffAccrual").Text = "Assign " + EmployeeCustomText + " CompOffAccrual";
        LeaveMenu.Items.FindItemByValue("EmployeesCompOffEntry").Text = EmployeeCustomText + " CompOffEntry";
        // This is the only null-checked lookup here. Every other lookup must find its item, or the
        // method throws.
        if (UtilitiesMenu.Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual") != null)
        {
            UtilitiesMenu.Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual").Text = "Carry Forward " + EmployeeCustomText + " Leave";
        }
        // The graph labels under GraphicReports mix the employee, department and company terms.
        ReportsMenu.Items.FindItemByValue("GraphicReports").Items.FindItemByValue("EmployeeGraph").Text = EmployeeCustomText + " Graph";
        ReportsMenu.Items.FindItemByValue("GraphicReports").Items.FindItemByValue("DepartmentGraph").Text = DepartmentCustomText + " Graph";
        ReportsMenu.Items.FindItemByValue("GraphicReports").Items.FindItemByValue("CompanyGraph").Text = CompanyCustomText + " Graph";
        ReportsMenu.Items.FindItemByValue("EmployeeDetailsReport").Text = EmployeeCustomText + " Details Report";
    }
}
