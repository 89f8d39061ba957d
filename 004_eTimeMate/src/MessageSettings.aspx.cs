/*
 * This page edits the stored SMS settings and sends test messages. On the first load, SettingsDAL
 * supplies the current SMSSettings, which fill the form. Save collects the form values into a
 * Hashtable keyed by setting name and writes them back, carrying the stored password over
 * unchanged. The test dialog is opened and closed by client startup scripts. Its Send button
 * rebuilds the gateway URL once for each non-empty message template and calls it, then shows the
 * joined responses. Each handler creates its own SettingsDAL from the user in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;


using Telerik.Web.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;

using eTimeMate_Library.Data_Access_Layler;
using System.Web.Security;

using System.Net;

public partial class MessageSettings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first GET keeps the user's edits on postbacks, so Save reads what
        // was typed and not the stored values.
        if (!IsPostBack)
        {
            LoadMailSettingsDetails();
        }
    }

    private void LoadMailSettingsDetails()
    {
        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        SMSSettings objSMSSettings = objSettingsDAL.GetSMSSettingsDetails("");

        // Save stores this flag as 1 or 0, and a numeric value converts back here with any nonzero
        // value counting as true.
        chk_IsSMSRequired.Checked = Convert.ToBoolean(objSMSSettings.IsSMSRequired);

        txt_SMSURL.Text = objSMSSettings.SMSURL;
        txt_FirstInText.Text = objSMSSettings.FirstInText;
        txt_LastOutText.Text = objSMSSettings.LastOutText;
        txt_AllInOutText.Text = objSMSSettings.AllInOutText;
        txt_NoPunchesText.Text = objSMSSettings.NoPunchesText;
        txt_PresentText.Text = objSMSSettings.PresentText;
        txt_AbsentText.Text = objSMSSettings.AbsentText;
        txt_SuccessStatus.Text = objSMSSettings.SuccessStatusValue;
        txt_LateByText.Text = objSMSSettings.LateByText;
        txt_EarlyByText.Text = objSMSSettings.EarlyByText;
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        Hashtable htUpdateValues = new Hashtable();

        htUpdateValues.Add("IsSMSRequired", Convert.ToInt32(chk_IsSMSRequired.Checked));
        // The URL and the success status value are stored as typed, while the message texts are
        // trimmed.
        htUpdateValues.Add("SMSURL", txt_SMSURL.Text);
        htUpdateValues.Add("FirstInText", txt_FirstInText.Text.Trim());
        htUpdateValues.Add("LastOutText", txt_LastOutText.Text.Trim());
        htUpdateValues.Add("AllInOutText", txt_AllInOutText.Text.Trim());
        htUpdateValues.Add("NoPunchesText", txt_NoPunchesText.Text.Trim());
        htUpdateValues.Add("PresentText", txt_PresentText.Text.Trim());
        htUpdateValues.Add("AbsentText", txt_AbsentText.Text.Trim());
        htUpdateValues.Add("LateByText", txt_LateByText.Text.Trim());
        htUpdateValues.Add("EarlyByText", txt_EarlyByText.Text.Trim());

        // The password is read again from the store, so saving the form keeps the current
        // password.
        htUpdateValues.Add("SMSPassword", objSettingsDAL.GetSMSSettingsDetails("").SMSPassword);
        htUpdateValues.Add("SuccessStatusValue", txt_SuccessStatus.Text);



        objSettingsDAL.UpdateSMSSettings(htUpdateValues, "SMSSettings");

        MessageBox("SMS Settings Updated Successfully.", "Success");
    }

    protected void btn_SendTestSMS_OnClick(object sender, EventArgs e)
    {
        // The script registers a load handler that finds the RadWindow by its client ID and shows
        // it, then removes itself so later async loads do not reopen the dialog.
        string script = "function f(){$find(\"" + TestMailDialog.ClientID +
"\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "key", script, true);
    }

    protected void btn_Send_OnClick(object sender, EventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL((TenantDbContext)null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        SMSSettings objSMSSettings = objSettingsDAL.GetSMSSettingsDetails("");

        // This holds the decrypted password that replaces the $$Password$$ placeholder in every
        // URL below.
        string message = CommonFunction.Decrypt(objSMSSettings.SMSPassword);

        string username = objSMSSettings.UserName;
        string Password = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
        string senderId = objSMSSettings.SenderId;
        string url = objSMSSettings.SMSURL;

        string Responsestatus = "";

        // ServicePointManager is process-wide, so this TLS setting also applies to other outbound
        // connections in the application.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

        using (WebClient client = new WebClient())
        {
            // Each non-empty template sends one request. If only FirstInText and AbsentText are
            // set, two requests go out and Responsestatus ends up with two lines.
            if (objSMSSettings.FirstInText != "")
            {
                url = objSMSSettings.SMSURL;
                // The placeholders are replaced with raw values. For example, a template with
                // "to=$$MobileNumber$$" and the number 9876543210 becomes "to=9876543210".
                url = url.Replace("$$UserName$$", objSMSSettings.UserName)
    .Replace("$$Password$$", message).Replace("$$SenderId$$", objSMSSettings.SenderId)
    .Replace("$$MobileNumber$$", txt_Number.Text).Replace("$$MessageText$$", objSMSSettings.FirstInText);

                // DownloadString issues a GET. If a call throws, the remaining templates are not
                // sent and the status label is not updated.
                Responsestatus = Responsestatus + client.DownloadString(url) + Environment.NewLine; ;
            }

            if (objSMSSettings.LastOutText != "")
            {
                url = objSMSSettings.SMSURL;
                url = url.Replace("$$UserName$$", objSMSSettings.UserName)
    .Replace("$$Password$$", message).Replace("$$SenderId$$", objSMSSettings.SenderId)
    .Replace("$$MobileNumber$$", txt_Number.Text).Replace("$$MessageText$$", objSMSSettings.LastOutText);

                Responsestatus = Responsestatus + client.DownloadString(url) + Environment.NewLine; ;
            }

            if (objSMSSettings.AllInOutText != "")
            {
                url = objSMSSettings.SMSURL;
                url = url.Replace("$$UserName$$", objSMSSettings.UserName)
        .Replace("$$Password$$", message).Replace("$$SenderId$$", objSMSSettings.SenderId)
        .Replace("$$MobileNumber$$", txt_Number.Text).Replace("$$MessageText$$", objSMSSettings.AllInOutText);

                Responsestatus = Responsestatus + client.DownloadString(url) + Environment.NewLine; ;
            }

            if (objSMSSettings.NoPunchesText != "")
            {
                url = objSMSSettings.SMSURL;
                url = url.Replace("$$UserName$$", objSMSSettings.UserName)
        .Replace("$$Password$$", message).Replace("$$SenderId$$", objSMSSettings.SenderId)
        .Replace("$$MobileNumber$$", txt_Number.Text).Replace("$$MessageText$$", objSMSSettings.NoPunchesText);

                Responsestatus = Responsestatus + client.DownloadString(url) + Environment.NewLine; ;
            }

            if (objSMSSettings.PresentText != "")
            {
                url = objSMSSettings.SMSURL;
                url = url.Replace("$$UserName$$", objSMSSettings.UserName)
        .Replace("$$Password$$", message).Replace("$$SenderId$$", objSMSSettings.SenderId)
        .Replace("$$MobileNumber$$", txt_Number.Text).Replace("$$MessageText$$", objSMSSettings.PresentText);

                Responsestatus = Responsestatus + client.DownloadString(url) + Environment.NewLine; ;
            }

            if (objSMSSettings.AbsentText != "")
            {
                url = objSMSSettings.SMSURL;
                url = url.Replace("$$UserName$$", objSMSSettings.UserName)
        .Replace("$$Password$$", message).Replace("$$SenderId$$", objSMSSettings.SenderId)
        .Replace("$$MobileNumber$$", txt_Number.Text).Replace("$$MessageText$$", objSMSSettings.AbsentText);

                Responsestatus = Responsestatus + client.DownloadString(url) + Environment.NewLine; ;
            }
        }

        // Every gateway response is shown in the label and in an alert, and the alert uses the
        // default Failure icon.
        lbl_Status.Text = Responsestatus;

        MessageBox(Responsestatus.ToString());
    }

    /// <summary>
    /// Any InformationIcon other than "Failure" shows the success image. The alert is 400 by 40
    /// with the title SMS Settings.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "SMS Settings", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "SMS Settings", "", "Images//success.png");
        }
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // This uses the same self-removing load handler as the open script, but calls close on the
        // settings dialog.
        string script = "function f(){$find(\"" + SMSSettingsDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }

    protected void btn_SendClose_OnClick(object sender, EventArgs e)
    {
        // It shares the key "CloseRadWindow" with the other close handler, and only one of the two
        // runs per postback, so the keys do not collide.
        string script = "function f(){$find(\"" + TestMailDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);

    }

}
