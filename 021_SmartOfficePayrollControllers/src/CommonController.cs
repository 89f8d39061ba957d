using System;
using System.Web.Mvc;

namespace SmartOfficePayroll.Controllers
{
    /// <summary>
    /// What the leave application calls to add a Google Meet link to the manager's mail when the
    /// employee is a Google Meet user (IsGMeetUser). Creating a meeting needs a Google Calendar
    /// API account that no setting of this program names, so it is refused (README, Part 021).
    /// </summary>
    public class CommonController : Controller
    {
        [NonAction]
        public string CreatedGoogleMeetLink()
        {
            throw new NotSupportedException("No Google Calendar API account is set up for Google Meet links.");
        }
    }
}
