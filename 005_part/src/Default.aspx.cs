/*
 * Runs the sign-in page. Init renders an anti-forgery token. The first load applies an HTTPS
 * redirect, sets the database-settings link and captcha from app settings, and fills the partner
 * and license fields. The login button checks the token, the input and the captcha, decrypts the
 * browser-encrypted password, re-encrypts it for the data layer and awaits the login call. It then
 * runs blocking and license checks that stop at the first failure, showing a message and the
 * license dialog. On success it stores the user in session, records settings and the last login,
 * and redirects.
 */
using System;
using System.Linq;
using System.Web.Helpers;
using System.Web.SessionState;
using System.Web;
using System.Web.UI.WebControls;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System.Configuration;
using System.Web.Configuration;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls.WebParts;

public partial class _Default : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Init runs before Load and before any postback event, so the hidden token field and its
    /// cookie exist by the time a handler calls AntiForgery.Validate. If GetHtml throws, the div
    /// stays empty, the posted form carries no token, and the handlers show their reload message.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        try
        {
            AntiForgeryDiv.InnerHtml = AntiForgery.GetHtml().ToString();
        }
        catch (Exception ex) { }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included, so the activation code box is refilled
        // from the stored license master each time. Load runs before click handlers, so an
        // assignment made later by the login handler wins.
        SettingsDAL oDalSettings = new SettingsDAL(null, Session["objSystemUser"] as SystemUser); LicenseMaster objMaster = oDalSettings.GetLicenseMaster();
        txt_ActivationCode.Text = objMaster.Activationcode;
        txt_Password.Attributes.Add("autocomplete", "off");
        if (!IsPostBack)
        {
            // Because ToString is called on the raw setting, the HideDatabaseSettings key must
            // exist or this line throws. The login handler reads the same key through
            // Convert.ToBoolean, which turns a missing key into false.
            string strHideDatabaseSettingsRedirection = WebConfigurationManager.AppSettings["HideDatabaseSettings"].ToString();
            bool configRequireHttps = WebConfigurationManager.AppSettings["IsEnforceHttps"] != null && Convert.ToBoolean(WebConfigurationManager.AppSettings["IsEnforceHttps"]);
            // The redirect happens only when the enforce setting is true, the request is plain
            // HTTP, and the URL does not contain localhost, so local testing still works over
            // HTTP.
            if (configRequireHttps && !Request.IsSecureConnection && !Request.Url.ToString().ToLower().Contains("localhost"))
            {
                string url = Request.Url.ToString().ToLower().Replace("default.aspx", ""); string[] urlarr = url.Split('/');
                string clientName = url.Split('/')[url.Split('/').Length - 1];
                if (string.IsNullOrWhiteSpace(clientName))
                {
                    string[] urlarr11 = url.Split('/');
                    clientName = url.Split('/')[url.Split('/').Length - 2];
                }
                // Response.Redirect with one argument ends the response, so nothing below runs for
                // a redirected request.
                Response.Redirect("https://portal.example/" + clientName + "/Default.aspx");
            }
            lnk_DatabaseSettings.Visible = !Convert.ToBoolean(strHideDatabaseSettingsRedirection);
            bool includecaptcha = ConfigurationManager.AppSettings["IsIncludeCaptcha"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsIncludeCaptcha"]);
            // The captcha image, its label and its input box are always shown or hidden together
            // from the IsIncludeCaptcha setting, which counts as false when absent.
            WebFormsCaptcha1.Visible = lbl_EnterCaptcha.Visible = txt_CaptchaCode.Visible = includecaptcha;
            // If the partner lookup fails, the partner boxes stay empty and the page still loads.
            try
            {
                PartnerDAL oDAlPartner = new PartnerDAL(null, Session["objSystemUser"] as SystemUser);
                Partner objPartner = oDAlPartner.GetPartnerDetails();
                txt_PartnerName.Text = objPartner.PartnerName;
                txt_PartnerEmailId.Text = objPartner.PartnerEmailId;
                txt_PartnerAddress.Text = objPartner.PartnerAddress;
                txt_PartnerCompanyName.Text = objPartner.PartnerCompanyName;
                txt_MobileNumber.Text = objPartner.MobileNumber;
            }
            catch (Exception ex) { }
            UpdateLicenseDetails();
            // When DisableChangePassword is true, the password box is switched to single-line mode
            // before being filled. A TextBox in Password mode does not render its Text, so the
            // prefilled value would not reach the browser without this switch.
            if (ConfigurationManager.AppSettings["DisableChangePassword"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["DisableChangePassword"]))
            {
                txt_Password.TextMode = TextBoxMode.SingleLine;
                txt_Login.Text = txt_Password.Text = "smart";
            }
        }
    }

    /// <summary>
    /// Adds a cookie that is sent only over HTTPS, cannot be read by script, and is withheld from
    /// cross-site requests.
    /// </summary>
    private void SetSameSiteCookie()
    {
        HttpCookie addcookie = new HttpCookie("SameSite");
        addcookie.Value = "";
        addcookie.Secure = true;
        addcookie.HttpOnly = true;
        addcookie.SameSite = SameSiteMode.Strict;
        Response.Cookies.Add(addcookie);
    }

    /// <summary>
    /// Each failed check shows a message and returns, leaving the user on this page. Only the final
    /// success path redirects, and any unexpected exception ends in the catch block with a generic
    /// error label.
    /// </summary>
    protected async void btn_Login_Click(object sender, EventArgs e)
    {
        try
        {
            // Checks the posted form token against the token cookie issued during Init. A missing
            // or mismatched pair throws, and the handler stops before touching any data.
            AntiForgery.Validate();
        }
        catch (Exception ex)
        {
            MessageBox("Please reload the page and try again.");
            return;
        }
        try
        {
            SettingsDAL objSettingDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
            if (string.IsNullOrWhiteSpace(txt_Login.Text))
            {
                MessageBox("Please enter Login Name.");
                txt_Login.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(txt_Password.Text))
            {
                MessageBox("Please enter Login Password.");
                txt_Password.Focus();
                return;
            }

            // Login names containing "--" are rejected, as are names containing "delete from" or
            // "update " in any letter case. For example, "john--x" or "Update me" gets the
            // invalid-credentials message.
            if (txt_Login.Text.Contains("--") || txt_Login.Text.ToLower().Contains("delete from") || txt_Login.Text.ToLower().Contains("update "))
            {
                MessageBox("Please enter valid LoginName and Password.");
                return;
            }
            bool includecaptcha = ConfigurationManager.AppSettings["IsIncludeCaptcha"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsIncludeCaptcha"]);
            if (includecaptcha == true)
            {
                bool IsCaptchaValid = WebFormsCaptcha1.Validate(); // call the Validate method to check if the captcha code is valid
                if (IsCaptchaValid == false)
                {
                    MessageBox("Invalid Captcha..!!");
                    txt_CaptchaCode.Text = "";
                    return;
                }
            }

            writeMessage("Get all the data.");
            LoginDAL oDALLogin = new LoginDAL(new TenantDbContext(), Session["objSystemUser"] as SystemUser); SystemUser objSystemUser = new SystemUser(); MasterDetail objMasterDetail = new MasterDetail();
            objSystemUser.LoginName = txt_Login.Text;
            // The password box is expected to hold Base64 text of AES ciphertext. Text that is not
            // valid Base64 makes Convert.FromBase64String throw, which lands in the outer catch.
            // Ciphertext that fails to decrypt yields the literal "keyError", which is then
            // encrypted and sent on like any password.
            string pwd = _Default.DecryptStringAES(txt_Password.Text);
            // The data layer receives the password in CommonFunction's encrypted form, not as
            // plain text.
            objSystemUser.LoginPassword = CommonFunction.Encrypt(pwd);
            writeMessage("Get the Encrypt password.");
            string clientName = "";
            // If the settings read fails, clientName stays empty, so the flag below is false.
            try
            {
                clientName = objSettingDAL.GetSettingsScalerStr("mastersettings", "ClientName", "");
            }
            catch (Exception ex) { }

            // True only when the stored client name setting equals this exact literal. The flag is
            // passed straight to UserLoginAsync.
            bool IsFromSqlAutoInstall = (clientName == "garvenix");
            HttpContext currentContext = HttpContext.Current;
            // The call returns a message, the user and the master details. HttpContext.Current is
            // put back after the await so later code that reads it, such as the WEBURL update and
            // CompleteRequest, uses this request's context.
            var objresult = await oDALLogin.UserLoginAsync(objSystemUser, objMasterDetail, true, IsFromSqlAutoInstall, "", currentContext); string strMessage = objresult.Item1; objSystemUser = objresult.Item2; objMasterDetail = objresult.Item3; HttpContext.Current = currentContext;
            writeMessage("after UserLogin.");
            // A non-empty message from the login call is shown as is, and takes priority over
            // every license check.
            if (strMessage != "")
            {
                MessageBox(strMessage);
                return;
            }
            if (objSystemUser != null)
            {
                try
                {
                    // Rewrites one word in the version string before UpdateLicenseMaster saves it
                    // further down. Any failure in this block is only logged, and login continues.
                    objMasterDetail.Version = objMasterDetail.Version.Replace("Pelvalio", "SmartOffice");
                    LicenseDAL oDALLicense = new LicenseDAL(new TenantDbContext(), Session["objSystemUser"] as SystemUser);
                    oDALLicense.GetClientBiometricInfoDetails();
                    TimeZoneInfo zoneinfo = TimeZoneInfo.Local;
                    string timeZone = zoneinfo.DisplayName;
                    objMasterDetail.LiecenceKey = objSettingDAL.GetSettingsScalerStr("mastersettings", "LiecenceKey", "");
                }
                catch (Exception x)
                {
                    writeMessage(x.Message);
                }
                writeMessage("after checking block status.");
                SettingsDAL oDALSettings = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
                // A status of "1" stops login and opens the license dialog. The edit button is
                // hidden, so no new key can be saved from here.
                string strBlockStatus = oDALSettings.GetBlockAppStatus();
                if (strBlockStatus == "1")
                {
                    txt_ActivationCode.Text = objMasterDetail.Activationcode;
                    txt_LicenseKey.Text = objMasterDetail.LiecenceKey;
                    btn_EditLicenseKey.Visible = false;
                    MessageBox("The ActivationCode has been blocked.");
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }
                writeMessage("after checking block status in database.");
                txt_ActivationCode.Text = objMasterDetail.Activationcode;
                txt_LicenseKey.Text = objMasterDetail.LiecenceKey;
                // Application state is shared by every user of the app. The failure branches below
                // write false into their own keys, so one user's failed check is visible app-wide.
                Application["IsValidLicenseKey"] = objMasterDetail.IsValidLicenseKey;
                Application["IsTrialVersion"] = objMasterDetail.IsTrialVersion;
                //Trial version checking..
                if (objMasterDetail.IsTrialVersion)
                {
                    // A trial version forces every validity flag to true, so only the trial-day
                    // window, expiry and the international-device check can stop a trial user
                    // below.
                    objMasterDetail.IsValidLicenseKey = objMasterDetail.IsValidEmployeeCount = objMasterDetail.IsValidESSEmployeeCount = objMasterDetail.IsValidMobilePunchGPSEmployeeCount = objMasterDetail.IsValidMobileFacePunchEmployeeCount = objMasterDetail.IsValidDeviceCount = true;
                }
                int NoOfTrialdays = 0;
                // The count is the absolute number of days between now and the trial start, so the
                // direction does not matter. For example, a start 20 days away gives 20.
                NoOfTrialdays = Math.Abs(Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Day, DateTime.Now, Convert.ToDateTime(objMasterDetail.TrialStartDate))));
                if (objMasterDetail.IsTrialVersion)
                {
                    // A trial user is stopped when the count is 0 or greater than 14. A trial
                    // started today gives 0 and is stopped, 5 days passes, and 20 is stopped.
                    if (NoOfTrialdays <= 0 || NoOfTrialdays > 14)
                    {
                        Application["IsTriledVersion"] = true;
                        MessageBox("You are using trial version. Please update the license key.");
                        LicenseDialog.VisibleOnPageLoad = true;
                        return;
                    }
                }
                // The license checks run in a fixed order, and only the first failure is reported:
                // key, employee count, ESS count, GPS punch count, face punch count, device count,
                // expiry, international devices.
                bool IsValidLicenseKey = objMasterDetail.IsValidLicenseKey;
                if (!IsValidLicenseKey)
                {
                    Application["IsValidLicenseKey"] = false;
                    MessageBox("License key is not valid. Please update the genuine license key.");
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }
                if (!objMasterDetail.IsValidEmployeeCount)
                {
                    Application["IsValidEmployeeCount"] = false;
                    MessageBox("Employee count is exceeding than number of licensed employee.");
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }

                // The ESS check fails only when its flag is false and the ESS total is above 3. An
                // invalid flag with a total of 3 still passes. The two mobile checks below follow
                // the same rule with their own totals.
                if (!objMasterDetail.IsValidESSEmployeeCount && objMasterDetail.TotalESSEmployeeCount > 3)
                {
                    Application["IsValidESSEmployeeCount"] = false;
                    MessageBox("ESS Employee count is exceeding than number of licensed employee Licensed ESS Employee-->." + objMasterDetail.LicensedESSUserCount + " and Total ESS Count-->" + objMasterDetail.TotalESSEmployeeCount);
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }
                if (!objMasterDetail.IsValidMobilePunchGPSEmployeeCount && objMasterDetail.TotalMobilePunchEmployeeCount > 3)
                {
                    Application["IsValidMobilePunchGPSEmployeeCount"] = false;
                    MessageBox("MobilePunchGPS Employee count is exceeding than number of licensed employee. Licensed Mobile App Gps Employee-->." + objMasterDetail.LicensedMobilePunchGPSUserCount + " and Total ESS Count-->" + objMasterDetail.TotalMobilePunchEmployeeCount);
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }
                if (!objMasterDetail.IsValidMobileFacePunchEmployeeCount && objMasterDetail.TotalMobileFacePunchEmployeeCount > 3)
                {
                    Application["IsValidMobileFacePunchEmployeeCount"] = false;
                    MessageBox("Mobile Face Punch Employee count is exceeding than number of licensed employee. Licensed Mobile App Face Punch Employee-->." + objMasterDetail.LicensedMobileFacePunchUserCount + " and Total Active Mobile Face Punch Count-->" + objMasterDetail.TotalMobileFacePunchEmployeeCount);
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }
                if (!objMasterDetail.IsValidDeviceCount)
                {
                    Application["IsValidDeviceCount"] = false;
                    MessageBox("Device count is exceeding than number of licensed employee.");
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }
                if (objMasterDetail.IsAttendanceLicenseExpired) { MessageBox("Your License has been expired. Please renew it."); LicenseDialog.VisibleOnPageLoad = true; return; }
                if (objMasterDetail.IsInternationalLicenseError)
                {
                    MessageBox("Invalid License for International Devices.");
                    LicenseDialog.VisibleOnPageLoad = true;
                    return;
                }
                EmployeeDAL oEmpDAL = new EmployeeDAL(null, Session["objSystemUser"] as SystemUser);
                SettingsDAL oDALSettingsDAL = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
                // On the first successful login while HideDatabaseSettings is false, the setting
                // is rewritten to true in the root web.config and saved, and RefreshSection makes
                // the new value visible to this process. Page_Load then hides the
                // database-settings link from then on.
                if (!Convert.ToBoolean(ConfigurationManager.AppSettings["HideDatabaseSettings"]))
                {
                    System.Configuration.Configuration rootWebConfig = WebConfigurationManager.OpenWebConfiguration("~");
                    rootWebConfig.AppSettings.Settings["HideDatabaseSettings"].Value = "true"; rootWebConfig.Save(System.Configuration.ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                // The user is put in session before either redirect, so the next page sees the
                // signed-in user. The DAL objects made earlier in this handler were built with the
                // previous session value.
                Session["objSystemUser"] = objSystemUser;
                bool IsPasswordExpired = oEmpDAL.IsPasswordExpired(objSystemUser.UserId.ToString());
                // Redirect with false does not abort the thread, so CompleteRequest skips the rest
                // of the pipeline and the explicit return stops this method from reaching the code
                // below.
                if (IsPasswordExpired) { Response.Redirect("ChangePassword.aspx", false); HttpContext.Current.ApplicationInstance.CompleteRequest(); return; }
                objMasterDetail.OptionalHolidayType = oDALLogin.GetOptionalHolidayType();
                writeMessage("Begin checking  Leave Run .");
                // Writes the license figures returned by the login call back into the license
                // master, after the version string was rewritten above.
                oDALSettingsDAL.UpdateLicenseMaster(objMasterDetail.Version, objMasterDetail.Activationcode, objMasterDetail.LicensedDeviceCount.ToString(), objMasterDetail.LicensedEmployeeCount.ToString(), objMasterDetail.EncryptedLiecenceKey, objMasterDetail.LicensedESSUserCount.ToString(), objMasterDetail.LicensedMobilePunchGPSUserCount.ToString());
                // Stores the current absolute URI with "Default.aspx" removed as the WEBURL
                // setting. The replace is case-sensitive, unlike the lowercased redirect URL in
                // Page_Load.
                oDALSettings.UpdateSettingsScaler("MasterSettings", "WEBURL", HttpContext.Current.Request.Url.AbsoluteUri.ToString().Replace("Default.aspx", ""));
                writeMessage("after checking  Leave Run .");
                UserDAL oDALUser = new UserDAL(null, Session["objSystemUser"] as SystemUser);
                // The last-login time is passed as text with the day, abbreviated month,
                // four-digit year and a 12-hour clock with AM/PM.
                oDALUser.UpdateUserLastLogin(DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"), objSystemUser.UserId.ToString(), objSystemUser.LoginName);
                writeMessage("after UpdateUserLastLogin.");
                // Same non-aborting redirect pattern as for password expiry, sending the signed-in
                // user to the main page.
                Response.Redirect("Main.aspx", false); HttpContext.Current.ApplicationInstance.CompleteRequest();
                return;
            }
            // Reached when the login call returns no message and a null user.
            MessageBox("Please enter valid LoginName and Password");
        }
        catch (Exception ex)
        {
            // Resets captcha visibility from settings and shows a fixed error label. The exception
            // text goes only to writeMessage, never to the page.
            bool includecaptcha = ConfigurationManager.AppSettings["IsIncludeCaptcha"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsIncludeCaptcha"]);
            WebFormsCaptcha1.Visible = lbl_EnterCaptcha.Visible = txt_CaptchaCode.Visible = includecaptcha;
            writeMessage(ex.Message + System.Environment.NewLine + ex.StackTrace);
            lbl_error2.Text = "Login failed. Please try again.";
        }
    }

    /// <summary>
    /// Returns an empty string when the partner details were saved, or the first error message
    /// otherwise. It validates the anti-forgery token itself, so its caller's earlier check runs a
    /// second time.
    /// </summary>
    private string SavePartnerDetails()
    {
        try
        {
            AntiForgery.Validate();
        }
        catch (Exception ex)
        {
            return "Please reload the page and try again.";
        }
        // Fields are checked in order: name, email, address, company, mobile. Only the first empty
        // one is reported.
        if (string.IsNullOrWhiteSpace(txt_PartnerName.Text))
        {
            return "Please enter PartnerName";
        }
        if (string.IsNullOrWhiteSpace(txt_PartnerEmailId.Text))
        {
            return "Please enter PartnerEmailId";
        }
        if (string.IsNullOrWhiteSpace(txt_PartnerAddress.Text))
        {
            return "Please enter PartnerAddress";
        }
        if (string.IsNullOrWhiteSpace(txt_PartnerCompanyName.Text))
        {
            return "Please enter PartnerCompanyName";
        }
        if (string.IsNullOrWhiteSpace(txt_MobileNumber.Text))
        {
            return "Please enter Partner MobileNumber";
        }
        PartnerDAL oDAlPartner = new PartnerDAL(null, Session["objSystemUser"] as SystemUser);
        // The parameters filled with "" are not collected on this form.
        oDAlPartner.UpdatePartner(txt_PartnerName.Text, txt_PartnerEmailId.Text, txt_PartnerAddress.Text, "", txt_PartnerCompanyName.Text, txt_MobileNumber.Text, "", "", "");
        return "";
    }
    /// <summary>
    /// Decodes the Base64 input and decrypts it with a key and IV taken from the UTF-8 bytes of the
    /// same literal. Both byte arrays must be a valid AES size; the IV must be 16 bytes to match
    /// the default 128-bit block, or assigning it throws.
    /// </summary>
    public static string DecryptStringAES(string cipherText)
    {
        var keybytes = System.Text.Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
        var iv = System.Text.Encoding.UTF8.GetBytes("YOUR_AES_KEY_16B");
        var encrypted = Convert.FromBase64String(cipherText);
        var returnThis = DecryptStringFromBytes(encrypted, keybytes, iv);
        return returnThis;
    }
    /// <summary>
    /// Decrypts with AES in CBC mode with PKCS7 padding and reads the result through a
    /// StreamReader, which decodes it as UTF-8 by default.
    /// </summary>
    private static string DecryptStringFromBytes(byte[] cipherText, byte[] key, byte[] iv)
    {
        // Check arguments.
        if (cipherText == null || cipherText.Length <= 0)
        {
            // Empty arrays are rejected with the same ArgumentNullException as null ones.
            throw new ArgumentNullException("cipherText");
        }
        if (key == null || key.Length <= 0)
        {
            throw new ArgumentNullException("key");
        }
        if (iv == null || iv.Length <= 0)
        {
            throw new ArgumentNullException("iv");
        }

        // Declare the string used to hold
        // the decrypted text.
        string plaintext = null;

        // Create an RijndaelManaged object
        // with the specified key and IV.
        using (var rijAlg = new System.Security.Cryptography.RijndaelManaged())
        {
            //Settings
            rijAlg.Mode = System.Security.Cryptography.CipherMode.CBC;
            rijAlg.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            rijAlg.FeedbackSize = 128;

            rijAlg.Key = key;
            rijAlg.IV = iv;

            // Create a decryptor to perform the stream transform.
            var decryptor = rijAlg.CreateDecryptor(rijAlg.Key, rijAlg.IV);
            // Only the stream reading is guarded. Errors from setting the key, the IV or creating
            // the decryptor propagate to the caller.
            try
            {
                // Create the streams used for decryption.
                using (var msDecrypt = new System.IO.MemoryStream(cipherText))
                {
                    using (var csDecrypt = new System.Security.Cryptography.CryptoStream(msDecrypt, decryptor, System.Security.Cryptography.CryptoStreamMode.Read))
                    {
                        using (var srDecrypt = new System.IO.StreamReader(csDecrypt))
                        {
                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            catch
            {
                // A wrong key or corrupt ciphertext usually fails the padding check during
                // reading. The caller then gets the literal "keyError" instead of an exception.
                plaintext = "keyError";
            }
        }
        return plaintext;
    }
    /// <summary>
    /// Backs up a SQL Server database when auto backup is on and enough days have passed since the
    /// last recorded backup.
    /// </summary>
    private void TakeDatabaseBackup()
    {

        SettingsDAL oDALSettings = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        MasterDetail oDet = oDALSettings.GetMasterSettingsDetails("");
        if (Convert.ToBoolean(oDet.IsAutoBackUp))
        {
            // A missing last-backup date is treated as seven days ago.
            if (oDet.LastBackUpDate == "")
                oDet.LastBackUpDate = System.DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");

            // A backup runs when the day difference reaches BackupDays. For example, with
            // BackupDays 7 and no recorded date, the difference is 7, and 7 >= 7 triggers the
            // backup.
            if (CommonFunction.DateDiff_int(DateInterval.Day, oDet.LastBackUpDate, System.DateTime.Now.ToString("yyyy-MMM-dd")) >= Convert.ToInt16(oDet.BackupDays))
            {
                DatabaseSettingsDAL oDALDatabaseSettings = new DatabaseSettingsDAL(null, Session["objSystemUser"] as SystemUser);
                if (oDALDatabaseSettings.GetDatabaseType() == "SQL Server")
                {
                    // The file is named by today's date inside AutoBackuppath, so a second backup
                    // on the same day targets the same file name.
                    string strBackUpPath = oDet.AutoBackuppath + "\\" + System.DateTime.Now.ToString("yyyyMMdd") + ".bak";
                    oDALDatabaseSettings.ShrinkDatabase();
                    oDALDatabaseSettings.BackupSQLServerDatabase(strBackUpPath);
                    System.Collections.Hashtable htbl = new System.Collections.Hashtable();
                    // LastBackUpDate is saved only after the shrink and the backup calls return.
                    htbl.Add("LastBackUpDate", DateTime.Now.ToString("yyyy-MMM-dd"));
                    oDALSettings.UpdateSettings(htbl, "MasterSettings");
                }
            }
        }
    }
    private void writeMessage(string strmsg)
    {
    }

    /// <summary>
    /// The partner details are saved first, and the key is checked only if that succeeds. An
    /// invalid key therefore still leaves the new partner details stored.
    /// </summary>
    protected void btn_EditLicenseKey_OnClick(object sender, EventArgs e)
    {
        try
        {
            AntiForgery.Validate();
        }
        catch (Exception ex)
        {
            MessageBox("Please reload the page and try again.");
            return;
        }
        string strMsg = SavePartnerDetails();
        if (!string.IsNullOrWhiteSpace(strMsg))
        {
            MessageBox(strMsg);
            return;
        }

        System.Collections.Hashtable columnsKeys = new System.Collections.Hashtable(); string strencryptKey = txt_LicenseKey.Text; string strdecryptKey = strencryptKey;
        // The box holds the encrypted key. The decrypted form is used only for validation, and the
        // encrypted text as entered is what gets stored.
        strdecryptKey = eTimeMate_Library.CommonFunction.Decrypt(txt_LicenseKey.Text);
        columnsKeys.Add("LiecenceKey", strencryptKey);
        LicenseDAL oAuthDAL = new LicenseDAL(null, Session["objSystemUser"] as SystemUser);
        // The validator returns whether the key is valid and a message. On failure the message is
        // shown in the license dialog and nothing is stored.
        var value = oAuthDAL.ValidateLicenseKey(strdecryptKey);
        if (!value.Item1)
        {
            LicenseMessageBox(value.Item2); return;
        }
        SettingsDAL oDALSettings = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
        // Only the LiecenceKey column of MasterSettings is updated.
        oDALSettings.UpdateSettings(columnsKeys, "MasterSettings");
        LicenseMessageBox("License Key Updated Successfully.");
    }
    protected void btn_DropBox_OnClick(object sender, EventArgs e)
    {
        try
        {
            AntiForgery.Validate();
        }
        catch (Exception ex)
        {
            MessageBox("Please reload the page and try again.");
            return;
        }
    }
    /// <summary>
    /// Fills hidden fields with HTML-encoded device counts, serial numbers, the activation code,
    /// the encrypted key and the server URL, turning null strings into "". An exception partway
    /// through leaves the remaining fields unset.
    /// </summary>
    private void UpdateLicenseDetails()
    {
        try
        {
            LicenseDAL oDALLicense = new LicenseDAL(null, Session["objSystemUser"] as SystemUser);
            SettingsDAL oDALSettings = new SettingsDAL(null, Session["objSystemUser"] as SystemUser);
            ClientBiometricInfo oResult = oDALLicense.GetClientBiometricInfoDetails();
            LicenseMaster oMaster = oDALSettings.GetLicenseMaster();
            hdn_BMXDeviceCount.Value = System.Web.HttpUtility.HtmlEncode(oResult.BMXDeviceCount.ToString());
            hdn_SSLDevCount.Value = System.Web.HttpUtility.HtmlEncode(oResult.SSLDevCount.ToString());
            hdn_GKTechDevCount.Value = System.Web.HttpUtility.HtmlEncode(oResult.GKTechDevCount.ToString());
            hdn_AllSerialNumber.Value = System.Web.HttpUtility.HtmlEncode(oResult.AllSerialNumber == null ? "" : oResult.AllSerialNumber.ToString());
            hdn_BMXDeviceSerialNumber.Value = System.Web.HttpUtility.HtmlEncode(oResult.BMXDeviceSerialNumber == null ? "" : oResult.BMXDeviceSerialNumber.ToString());
            hdn_SSLSerialNumber.Value = System.Web.HttpUtility.HtmlEncode(oResult.SSLSerialNumber == null ? "" : oResult.SSLSerialNumber.ToString());
            hdn_GKTechSerialNumber.Value = System.Web.HttpUtility.HtmlEncode(oResult.GKTechSerialNumber == null ? "" : oResult.GKTechSerialNumber.ToString());
            hdn_Activationcode.Value = System.Web.HttpUtility.HtmlEncode(oMaster.Activationcode == null ? "" : oMaster.Activationcode.ToString());
            hdn_LiecenceKey.Value = System.Web.HttpUtility.HtmlEncode(oMaster.EncryptedLiecenceKey == null ? "" : oMaster.EncryptedLiecenceKey.ToString());
            hdn_ServerURL.Value = System.Web.HttpUtility.HtmlEncode(oResult.ServerURL == null ? "" : oResult.ServerURL.ToString());
        }
        catch (Exception ex)
        {


        }
    }

    /// <summary>
    /// Shows a browser alert built from the message and resets captcha visibility from settings.
    /// </summary>
    private void MessageBox(string str)
    {
        // Each run of characters other than letters and digits becomes one space, so no quote can
        // break the script string. For example, "Invalid Captcha..!!" becomes "Invalid Captcha ".
        str = Regex.Replace(str, "[^0-9a-zA-Z]+", " ");
        string strScript = "alert('" + str + "')";
        System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Login", strScript, true);
        bool includecaptcha = ConfigurationManager.AppSettings["IsIncludeCaptcha"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsIncludeCaptcha"]);
        WebFormsCaptcha1.Visible = lbl_EnterCaptcha.Visible = txt_CaptchaCode.Visible = includecaptcha;
    }
    /// <summary>
    /// Opens the license dialog on the next render with the message as label text, so license
    /// messages keep their punctuation, unlike MessageBox.
    /// </summary>
    private void LicenseMessageBox(string str)
    {
        LicenseDialog.VisibleOnPageLoad = true;
        lbl_LicenseMessage.Text = str;
    }
}
