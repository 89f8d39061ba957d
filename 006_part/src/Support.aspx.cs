/*
 * On first load, reads the license master through SettingsDAL using the session's system user. It
 * shows that record's activation code and encrypted license key in two text boxes.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Security.Cryptography;

public partial class AskForSupport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            SettingsDAL _SettingsDAL = new SettingsDAL(null, HttpContext.Current.Session["objSystemUser"] as SystemUser);
            LicenseMaster _LicenseMaster = _SettingsDAL.GetLicenseMaster();
            txt_ActivationCode.Text = _LicenseMaster.Activationcode;
            txt_LicenseKey.Text = _LicenseMaster.EncryptedLiecenceKey;

        }
    }
    protected void btn_Send_OnClick(object sender, EventArgs e)
    {


    }
}
