/*
 * Lets a user edit the memo subject, body and signature templates. On the first request it reads
 * the current values for the session user through SettingsDAL and copies each one into its text
 * box. Save reads the same boxes back into a Hashtable keyed by setting name and passes it to
 * UpdateSettings against "MasterSettings". Close registers a client script that shuts the dialog
 * window hosting the page.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

    public partial class MemoSettings : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the boxes only on the first request matters: on a postback, reloading here
            // would overwrite the user's edits before the save handler reads them.
            if (!IsPostBack)
            {
                LoadSettings();
            }
        }

        private void LoadSettings()
        {
            // The `as` cast yields null when the session holds no SystemUser under
            // "objSystemUser", and that null is what the DAL receives.
            SettingsDAL settingsDAL = new SettingsDAL(null, (Context.Session["objSystemUser"] as SystemUser));
            MemoDetails mmd = settingsDAL.GetMemoSettingsDetails();
            
            txt_AbsentBody.Text = mmd.MemoAbsentText;
            txt_absentSubject.Text = mmd.MemoAbsentSubject;

            txt_LateEarlyBody.Text = mmd.MemoLateEarlyText;
            txt_LateEarlySubject.Text = mmd.MemoLateEarlySubject;

            txt_MissedPunchBody.Text = mmd.MemoMissedPunchText;
            txt_MissedPunchSubject.Text = mmd.MemoMissedPunchSubject;

            txt_MemoSignature.Text = mmd.MemoSignature;

            txt_LateBody.Text = mmd.MemoLateText;
            txt_LateSubject.Text = mmd.MemoLateSubject;

            txt_EarlyBody.Text = mmd.MemoEarlyText;
            txt_EarlySubject.Text = mmd.MemoEarlySubject;

            txt_MemoAllEmpSignature.Text = mmd.MemoAllEmpSignature;
            txt_MemoAllEmpSubject.Text = mmd.MemoAllEmpSubject;
            txt_MemoAllEmpText.Text = mmd.MemoAllEmpText;
        }

        protected void btn_Save_OnClick(object sender, EventArgs e)
        {
            SaveSettings();
        }

        private void SaveSettings()
        {
            SettingsDAL settings_DAL = new SettingsDAL(null, (Context.Session["objSystemUser"] as SystemUser));
            // Each key is paired with one text box; Hashtable.Add throws on a repeated key, so
            // every setting name may appear only once.
            Hashtable htSettingsUpdated = new Hashtable();
            htSettingsUpdated.Add("MemoAbsentSubject", txt_absentSubject.Text); htSettingsUpdated.Add("MemoAbsentText", txt_AbsentBody.Text);
            htSettingsUpdated.Add("MemoLateEarlySubject", txt_LateEarlySubject.Text); htSettingsUpdated.Add("MemoLateEarlyText", txt_LateEarlyBody.Text);
            htSettingsUpdated.Add("MemoMissedPunchSubject", txt_MissedPunchSubject.Text); htSettingsUpdated.Add("MemoMissedPunchText", txt_MissedPunchBody.Text);
            htSettingsUpdated.Add("MemoSignature", txt_MemoSignature.Text);
            htSettingsUpdated.Add("MemoLateSubject", txt_LateSubject.Text); htSettingsUpdated.Add("MemoLateText", txt_LateBody.Text);
            htSettingsUpdated.Add("MemoEarlySubject", txt_EarlySubject.Text); htSettingsUpdated.Add("MemoEarlyText", txt_EarlyBody.Text);
            htSettingsUpdated.Add("MemoAllEmpSignature", txt_MemoAllEmpSignature.Text);
            htSettingsUpdated.Add("MemoAllEmpSubject", txt_MemoAllEmpSubject.Text);
            htSettingsUpdated.Add("MemoAllEmpText", txt_MemoAllEmpText.Text);

            // The success alert below is shown whenever UpdateSettings returns without throwing,
            // since no result from it is checked.
            settings_DAL.UpdateSettings(htSettingsUpdated, "MasterSettings");
            
           MessageBox("Memo Settings Updated Successfully.", "Success");
        }

        /// <summary>
        /// Only the exact string "Failure", which is also the default, gives the plain alert; any
        /// other value adds the success image. Both variants use a 400 by 40 box titled "Memo
        /// Settings".
        /// </summary>
        private void MessageBox(string str, string InformationIcon = "Failure")
        {
            if (InformationIcon == "Failure")
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Memo Settings", "");
            }
            else
            {
                RadWindowManager1.RadAlert(str, 400, 40, "Memo Settings", "", @"Images//success.png");
            }
        }

        protected void btn_Close_OnClick(object sender, EventArgs e)
        {
            // The script defines f, which finds the client window by its ClientID and closes it,
            // then removes itself from the load handlers so it runs once. Registering it through
            // Sys.Application.add_load makes it run after the client framework has loaded.
            string script = "function f(){$find(\"" + MemoSettingsDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
            ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
        }
    }
