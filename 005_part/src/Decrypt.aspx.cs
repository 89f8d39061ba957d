/*
 * Offers a small utility page. When the password box exactly matches a fixed string, it runs
 * CommonFunction.Decrypt or Encrypt on the text box, or decodes the text from Base64, and shows
 * the result in lbl_Message. A password that does not match does nothing and leaves the label
 * unchanged.
 */
using eTimeMate_Library;
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

public partial class Decrypt : System.Web.UI.Page
{
    #region Methods
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #endregion

    #region Events
    protected void btn_Decrypt_Click(object sender, EventArgs e)
    {
        // The comparison is ordinal and case-sensitive.
        if(txt_Password.Text== "<PAGE_PASSWORD>")
        {
            var de = CommonFunction.Decrypt(txt_DecryptText.Text);
            lbl_Message.Text = de;
        }
    }
    protected void btn_Encrypt_Click(object sender, EventArgs e)
    {
        if (txt_Password.Text == "<PAGE_PASSWORD>")
        {
            var de = CommonFunction.Encrypt(txt_DecryptText.Text);
            lbl_Message.Text = de;
        }
    }

    protected void btn_ConvertByteToBase64_Click(object sender, EventArgs e)
    {
        if (txt_Password.Text == "<PAGE_PASSWORD>")
        {
            // FromBase64String throws FormatException on invalid input, and ASCII decoding turns
            // any byte above 127 into '?'.
            byte[] data = Convert.FromBase64String(txt_DecryptText.Text);
            string decodedString = System.Text.Encoding.ASCII.GetString(data);
            lbl_Message.Text = decodedString;
        }
    }
    #endregion
}
