/*
 * Code-behind for the getrequest page; its Page_Load body is empty, and IRequiresSessionState
 * gives requests read-write session access.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
public partial class getrequest : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// No statements run here on load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

       

    }
   
}
