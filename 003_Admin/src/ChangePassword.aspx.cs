/*
 * Lets the signed-in user change their own password. Page_Load reads master settings on every
 * request to show the password age and to show or hide the strong-password policy cell.
 * SaveSettings compares the typed old password with the decrypted password of the user held in
 * session. It then requires a non-blank new password that matches the confirm box before handing
 * both to UserDAL.ChangePassword. A result containing "success" clears and abandons the session
 * and redirects to Default.aspx, so the user must sign in again.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class ChangePassword : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        SettingsDAL objSettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        // Not guarded by IsPostBack, so both settings are read again on every postback.
        bool IsStrongPassword = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsStrongPasswordPolicy", "");
        int PasswordAge = objSettingsDAL.GetSettingsScalerInt("MasterSettings", "PasswordAge", "");
        lbl_PasswordAge.Text = PasswordAge.ToString();

        // With the policy off, the return ends the method right after hiding the cell.
        if (!IsStrongPassword)
        {

            td_StrongPasswordPolicy.Visible = false;
            return;

        }

        td_StrongPasswordPolicy.Visible = true;


    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveSettings();
    }

    private void SaveSettings()
    {
        SystemUser objSysUser = Session["objSystemUser"] as SystemUser;
        // The old password is checked against the session copy before any other check, so a wrong
        // old password is reported even when the new fields are blank.
        if (CommonFunction.Decrypt(objSysUser.LoginPassword) != txt_OldPassword.Text)
        {
            MessageBox("Old Password is wrong.", "Failure");
            return;
        }
        if (txt_NewPassword.Text == "")
        {
            MessageBox("New Password cannot be blank.", "Failure");
            return;
        }
        if (txt_ConfirmPassword.Text == "")
        {
            MessageBox("Confirm Password cannot be blank.", "Failure");
            return;
        }
        if (txt_NewPassword.Text != txt_ConfirmPassword.Text)
        {
            MessageBox("New Password and Confirm Password does not match .", "Failure");
            return;
        }
        UserDAL objUserDAL = new UserDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);

        string result = objUserDAL.ChangePassword(txt_OldPassword.Text, txt_NewPassword.Text, objSysUser.UserId.ToString());

        // The result text is passed as a failure, but MessageBox switches to the success icon when
        // the text contains "success".
        MessageBox(result, "Failure");
        if (result.ToLower().Contains("success"))
        {
            // The session is cleared only when the result text contains "success", in any letter
            // case.
            Session.RemoveAll();
            Session.Abandon();
            Response.Redirect("Default.aspx");
        }

    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The check ignores case, so "Password changed Successfully" gets the success image
        // whatever icon the caller passed.
        if (str.ToLower().Contains("success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Change Password", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Change Password", "", "Images//success.png");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script runs once after the next client load, closes the dialog found by its
        // ClientID, then removes itself so later partial loads do not run it again.
        string closeScript = "function f(){$find(\"" + ChangePasswordDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
                       "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", closeScript, true);
    }
}
