/*
 * Code-behind for a page whose Page_Load is empty, so it runs no server code of its own on load;
 * IRequiresSessionState gives it read-write session access.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Management;
using System.Net.Sockets;
using log4net;
using eTimeMate_Library.ClassObj;
using CKFinder;

public partial class _Default : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
