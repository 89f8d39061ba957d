/*
 * Loads the manager reminder subject, body and signature from settings on first load, and writes
 * the three edited values back under "ManagerReminderSettings" on save.
 */
using System;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Collections;

public partial class ReportingManagerReminder : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadReminder();
        }
    }

    private void LoadReminder()
    {
        SettingsDAL objDAL = new SettingsDAL(null, (SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        // Each text box is filled from the matching ManagerReminderDetails property.
        ManagerReminderDetails objManagerReminderDetails = objDAL.GetManagerReminderDetails("");
        txt_ReminderSubject.Text = objManagerReminderDetails.ManagerReminderSubject;
        txt_ReminderBody.Text = objManagerReminderDetails.ManagerReminderBody;
        txt_ReminderSignature.Text = objManagerReminderDetails.ManagerReminderSignature;
        
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        SettingsDAL objDAL = new SettingsDAL(null, (SystemUser)System.Web.HttpContext.Current.Session["objSystemUser"]);
        Hashtable ht = new Hashtable();
        ht.Add("ManagerReminderSubject", txt_ReminderSubject.Text);
        ht.Add("ManagerReminderBody", txt_ReminderBody.Text);
        ht.Add("ManagerReminderSignature", txt_ReminderSignature.Text);
        // The hashtable keys use the same names as the ManagerReminderDetails properties loaded
        // above.
        objDAL.UpdateSettings(ht, "ManagerReminderSettings");
        MessageBox("Reminder Settings Updated Successfully.", "Success");	
    }
    /// <summary>
    /// The icon depends only on InformationIcon, because the message text is not checked for
    /// "Success". "Failure" shows a plain alert, and any other value adds the success image.
    /// </summary>
    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Memo Settings", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Memo Settings", "", "Images//success.png");
        }
    }
}
