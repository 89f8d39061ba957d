/*
 * Web API endpoint that returns the current attendance period as 'yyyy-MM-dd$yyyy-MM-dd', running
 * from the lock day of one month to the same day a month later. Settings are read for the account
 * named by APIAccountName.
 */
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using SmartOfficeStoreProcedureLibrary.Models;
using System;
using System.Net.Http;
using System.Web.Http;

namespace SmartOfficePayroll.Controllers
{
    public class FilterDateController : ApiController
    {
        [HttpGet]
        public string GetFilterFromAndToDate(string APIAccountName = "")
        {
            SettingsDAL objSettingsDAL = new SettingsDAL();
            // Opens a session for the account before any setting is read; RemoveSession closes it
            // before the return.
            objSettingsDAL.CreateOtherWindowSession(APIAccountName);
            DateTime FromDate, ToDate;
            int AttendanceLockOnDay = objSettingsDAL.GetAttendanceLockOnDay();
            DateTime curDateTime = DateTime.Now;
            // With lock day 26: on the 28th the period starts on the 26th of this month; on the
            // 10th it starts on the 26th of last month, and in January that is December of the
            // prior year.
            if (curDateTime.Day >= AttendanceLockOnDay)
            {
                FromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + AttendanceLockOnDay);
                ToDate = FromDate.AddMonths(1);
            }
            else
            {
                if (DateTime.Now.Month == 1)
                {
                    FromDate = Convert.ToDateTime((DateTime.Now.Year - 1) + "-" + 12 + "-" + AttendanceLockOnDay);
                }
                else
                {
                    // Math.Min caps the day at the previous month's length, so a March date before
                    // the 31st with lock day 31 gives a start of 28 or 29 February.
                    FromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + (DateTime.Now.Month - 1) + "-" + Math.Min(AttendanceLockOnDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
                }
                ToDate = FromDate.AddMonths(1);
            }
            objSettingsDAL.RemoveSession();
            return FromDate.ToString("yyyy-MM-dd") + "$" + ToDate.ToString("yyyy-MM-dd");
        }
    }
}
