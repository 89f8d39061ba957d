using System.Web.Mvc;
using System.Web.Routing;

namespace SmartOfficePayroll.Controllers
{
    /// <summary>
    /// Sends a request without a signed-in employee (Session["objESSEmployee"]) to
    /// MainPage/SessionExpired, as the controllers without this filter do themselves.
    /// </summary>
    public class SessionExpireAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (filterContext.HttpContext.Session == null || filterContext.HttpContext.Session["objESSEmployee"] == null)
                filterContext.Result = new RedirectToRouteResult(new RouteValueDictionary { { "controller", "MainPage" }, { "action", "SessionExpired" } });
            base.OnActionExecuting(filterContext);
        }
    }
}
