/*
 * Ends the current session on each load, discarding values such as objSystemUser, then redirects
 * the browser to Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

public partial class LogOff : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.Abandon();
        Response.Redirect("Default.aspx");
    }
}
