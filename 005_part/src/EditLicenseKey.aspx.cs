/*
 * Code-behind for a dialog that shows and replaces the stored license key. The first load fills
 * the activation code and the stored encrypted key from SettingsDAL, and it shows a device-count
 * summary from LicenseDAL. Save first runs SavePartnerDetails, where any non-blank text stops the
 * save. It then decrypts the entered key, validates it with LicenseDAL, and writes the entered
 * text to the master settings only when validation passes.
 */
using System;
using System.Collections;
using System.Web.UI;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class EditLicenseKey : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            LicenseMaster objLicenseMaster = objSettingsDAL.GetLicenseMaster();
            txt_ActivationCode.Text = objLicenseMaster.Activationcode;
            txt_LicenseKey.Text = objLicenseMaster.EncryptedLiecenceKey;

            LicenseDAL objLicenseDAL = new LicenseDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            ClientBiometricInfo objClientBiometricInfo = objLicenseDAL.GetClientBiometricInfoDetails();
            int VendorDeviceCount = objClientBiometricInfo.BMXDeviceCount;
            // Other-vendor devices are the total minus the BMX count: 10 devices in total with 3
            // BMX gives 7 others.
            int OtherDeviceCount = objClientBiometricInfo.TotalDeviceCount - VendorDeviceCount;
            lbl_VendorDeviceCount.Text = "TORLAZA Device-" + objClientBiometricInfo.BMXDeviceCount + " Other Vendor-" + OtherDeviceCount + " Total Device-" + objClientBiometricInfo.TotalDeviceCount;    
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        string Str = SavePartnerDetails();
        // Non-blank text from SavePartnerDetails is treated as an error, shown to the user, and
        // ends the handler before the settings are touched.
        if (!string.IsNullOrWhiteSpace(Str))
        {
            MessageBox(Str);
            return;
        }
        SaveSettings();
    }
    private string SavePartnerDetails()
    {
        return "";
    }
    private void SaveSettings()
    {
        Hashtable htParameters = new Hashtable();
        string EncriptedKey = "", key;

        key = EncriptedKey = txt_LicenseKey.Text;
        // Validation uses the decrypted key, while the Hashtable holds the text exactly as
        // entered, so the stored "LiecenceKey" stays in encrypted form.
        key = CommonFunction.Decrypt(txt_LicenseKey.Text);

        htParameters.Add("LiecenceKey", EncriptedKey);
        LicenseDAL objLicenseDAL = new LicenseDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        var ValidateLicense = objLicenseDAL.ValidateLicenseKey(key);
        // ValidateLicenseKey returns a pair: Item1 is whether the key is valid, and Item2 is the
        // message shown when it is not.
        if (!ValidateLicense.Item1)
        {
            MessageBox(ValidateLicense.Item2);
            return;
        }
        SettingsDAL objSettingsDAL = new SettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        objSettingsDAL.UpdateSettings(htParameters, "MasterSettings");
        // This text contains "Success", so MessageBox shows it with the success image.
        MessageBox("License Key Updated Successfully.");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script runs on the next client-side load. It finds the dialog by its ClientID,
        // closes it, then removes its own load handler so it runs only once.
        string function =
         "function f(){$find(\"" + EditLicenseDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", function, true);
    }
    private void MessageBox(string str)
    {
        // The match is case-sensitive: only text containing "Success" gets the success image.
        if (!str.Contains("Success"))
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Edit License Key", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Edit License Key", "", @"Images//success.png");
        }
    }
}
