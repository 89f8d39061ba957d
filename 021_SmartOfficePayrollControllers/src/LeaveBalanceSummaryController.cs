/*
 * Renders the leave balance summary view, passing it no model or data.
 */
using System.Web.Mvc;
using CommonObj = eTimeMate_Library.ClassObj;

namespace SmartOfficePayroll.Controllers
{
    public class LeaveBalanceSummaryController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
