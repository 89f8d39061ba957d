/*
 * Shows and updates the SMTP mail settings through SettingsDAL and sends a test message. First
 * load fills the form from GetMailSettingsDetails. Save sends the fields as a Hashtable to
 * UpdateSettings under "MailDetails". The test-mail button opens TestMailDialog, and Send uses the
 * stored settings, not the form, to mail the user manual PDF. The returned text is stripped of
 * some characters and shown in an alert. The close buttons shut their dialogs with client startup
 * scripts.
 */
using System;
using System.Collections;
using eTimeMate_Library.ClassObj;

using eTimeMate_Library.Data_Access_Layler;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
public partial class MailSettings : System.Web.UI.Page
{
    #region events
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadMailSettingsDetails();
        }
    }
    #endregion
    #region Methods
    private void LoadMailSettingsDetails()
    {
        SettingsDAL objsettings = new SettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        SMTPMailSetting objSMTPsetting = objsettings.GetMailSettingsDetails("");
        txt_FromMailId.Text = objSMTPsetting.SenderEmail;
        txt_SMTPServer.Text = objSMTPsetting.HostName;
        txt_SMTPort.Text = objSMTPsetting.SMTPPort;
        txt_UserName.Text = objSMTPsetting.SenderEmailUserName;
        // The stored EnableSSL value is converted to a bool for the checkbox; Save writes it back
        // as 0 or 1.
        chk_EnableSSL.Checked = Convert.ToBoolean(objSMTPsetting.EnableSSL);
        txt_DisplayName.Text = objSMTPsetting.DisplayName;

    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SettingsDAL objsettings = new SettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        Hashtable ht = new Hashtable();
        ht.Add("email", txt_FromMailId.Text);
        ht.Add("SMTPHost", txt_SMTPServer.Text);
        ht.Add("Port", txt_SMTPort.Text);
        ht.Add("EnableSSL", Convert.ToInt32(chk_EnableSSL.Checked));
        ht.Add("SMTPUserName", txt_UserName.Text);
        // A blank password box leaves the SMTPPassword key out of the Hashtable; a typed one is
        // encrypted with CommonFunction.Encrypt first.
        if(!string.IsNullOrWhiteSpace(txt_Password.Text))
        ht.Add("SMTPPassword", eTimeMate_Library.CommonFunction.Encrypt(txt_Password.Text));
        ht.Add("DisplayName", txt_DisplayName.Text);
        objsettings.UpdateSettings(ht, "MailDetails");
        // The success alert follows UpdateSettings without checking its outcome.
        MessageBox("Mail Settings Updated Successfully.", "Success");
    }
    protected void btn_SendTestMail_OnClick(object sender, EventArgs e)
    {
        // Opens TestMailDialog once on the next client load, so the user can type the address the
        // test is sent to.
        string script = "function f(){$find(\"" + TestMailDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                 "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "key", script, true);
    }
    protected void btn_Send_OnClick(object sender, EventArgs e)
    {
        SettingsDAL objsettings = new SettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
        // The settings are reread from storage, so edits that were not saved do not affect the
        // test.
        SMTPMailSetting objSMTPsetting = objsettings.GetMailSettingsDetails("");

        // The manual is expected beside the application, in the AppDomain base directory.
        string FilePath = AppDomain.CurrentDomain.BaseDirectory + "SmartOffice User Manual.pdf";
        string str = ThirdPartyAPIIntegration.Data_Access_Layler.SendMailDAL.SendmailWithAttachment(objSMTPsetting.SenderEmail, objSMTPsetting.HostName, Convert.ToInt16(objSMTPsetting.SMTPPort),
                                       Convert.ToBoolean(objSMTPsetting.EnableSSL), objSMTPsetting.SenderEmailUserName, objSMTPsetting.SenderEmailPassword, txt_ToeMailId.Text, "Smart Office text Mail", "This is an e-mail message sent automatically by Smart Office while testing the settings for your account. ", null, FilePath, "", false, false, "", "", "");
        // Removes periods, brackets, colons, hyphens, slashes, double underscores and
        // "<ConnectAsync>", and turns CRLF into </br> for the alert, so "Mail sent." becomes "Mail
        // sent".
        str = str.Replace(".", "").Replace("[", "").Replace("]", "").Replace(":", "").Replace("-", "").Replace("/", "").Replace("/r/n", "</br>").Replace("\r\n", "</br>").Replace("__", "").Replace("<ConnectAsync>", "");
        // The next two replacements drop fixed stack-trace fragments so they are not shown in the
        // alert.
        str = str.Replace("in E\\MultiTable TimeTrax\\multiTableWeb\\multiTableWeb\\eTimeMate_Library\\eTimeMate_Library\\CommonFunctioncs", "");
        str = str.Replace("at eTimeMate_LibraryCommonFunctionSendmailString_Office365(String FromMailId, String SMTPHost, Int32 Port, Boolean EnableSSL, String SMTPUserName, String SMTPPassword, String toMailId, String Subject, String BodyContent, String DisplayName, Boolean IsHTML, Boolean IsHighPriority)", "");
        // "Failure" is only the default here; MessageBox switches to the success image when the
        // text contains "Success".
        MessageBox(str, "Failure");
    }
    /// <summary>
    /// The lowercase "success" still differs from "Failure", so such messages get the success
    /// image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "eMail Settings", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "eMail Settings", "", "Images//success.png");
        }
    }
    #endregion

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        //Close the RadWindow.
        string script = "function f(){$find(\"" + MailSettingsDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
            "Sys.Application.add_load(f);";
        // Both close handlers register under the key "CloseRadWindow" but close different dialogs.
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }

    protected void btn_SendClose_OnClick(object sender, EventArgs e)
    {
        //Close the RadWindow.
        string script = "function f(){$find(\"" + TestMailDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
            "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }

  
}
