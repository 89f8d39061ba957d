// Control fields of the page (its markup is web/Decrypt.aspx).
public partial class Decrypt {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.Label lbl_Message;

    protected global::System.Web.UI.WebControls.TextBox txt_DecryptText;

    protected global::System.Web.UI.WebControls.TextBox txt_Password;
}
