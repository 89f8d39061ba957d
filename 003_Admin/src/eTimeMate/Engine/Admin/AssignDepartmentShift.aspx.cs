/*
 * ASP.NET page code-behind whose load handler is empty, so the page itself runs no server-side
 * logic when it loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

namespace eTimeMate.Engine.Admin
{
    public partial class AssignDepartmentShift : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
