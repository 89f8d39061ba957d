using log4net;
using System.Web.Mvc;

namespace SmartOfficePayroll.Controllers
{
    // the log that the ManagerDetailController pieces write to (as ApplyController has its own)
    public partial class ManagerDetailController : Controller
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ManagerDetailController));
    }
}
