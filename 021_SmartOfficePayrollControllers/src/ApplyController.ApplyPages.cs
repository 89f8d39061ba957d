/*
 * Builds the entry pages for an employee's self-service requests: leave, shift allowance, overtime
 * claim, leave encashment and delegated leave. Each action reads the logged-in employee from the
 * session entry "objESSEmployee", fills ViewBag with dropdown lists from the data-access classes,
 * and returns the default view. Every action also turns the employee's ReportingManagers
 * dictionary into a ReportingManagersList, so the session object must be set before any of these
 * pages is requested.
 */
namespace SmartOfficePayroll.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.SqlClient;
    using System.Web.Mvc;


    using eTimeMate_Library.Data_Access_Layler;
    using eTimeMate_Library.ClassObj;

    public partial class ApplyController : Controller
    {
        /// <summary>
        /// Shows the leave form with only the leave types the employee may take, plus setting flags
        /// that the view uses to show or hide the manager, notifier and document-upload options.
        /// </summary>
        public ActionResult ApplyLeave()
        {
            ListDAL objListDAL = new ListDAL();
            // The "as" cast yields null when the session entry is missing or of another type, and
            // the next member access then throws.
            var intEmpId = (Session["objESSEmployee"] as ESSEmployee);
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            // The category's applicable leave type ids come back as one comma-separated string. A
            // leading comma, as in ",3,5", is trimmed to "3,5" so that the "in (...)" clause built
            // next does not begin with an empty item.
            var strApplicableTypeIds = objEmployeeLeaveEntryDAL.GetApplicableLeaveTypeIds(intEmpId.CategoryId.ToString(), "ApplicableLeaves");
            if (strApplicableTypeIds.StartsWith(","))
            {
                strApplicableTypeIds = strApplicableTypeIds.TrimStart(',');
            }
            // The filter keeps types whose gender is 'All' or matches the employee, active
            // records, and ids above 2, sorted by code. Any apostrophe in the gender value is
            // doubled so it stays inside its quoted literal.
            strApplicableTypeIds = "LeaveTypeId in (" + strApplicableTypeIds + ") and (LeaveTypes.Gender='All' or LeaveTypes.Gender='" + ("" + intEmpId.Gender).Replace("'", "''") + "') and RecordStatus=1 and LeaveTypeId>2  order by LeaveTypeCode";
            ViewBag.LeaveTypeList = objListDAL.GetItems_SelectListItem("ESS_ExtendedLeaveTypeAvailable", strApplicableTypeIds, false, "", false, false);
            // All three flags share one try block. If one read or conversion throws, the flags not
            // yet set stay unset in ViewBag, and the page still renders.
            try
            {
                SettingsDAL objSettingsDAL = new SettingsDAL();
                // Convert.ToBoolean accepts "True" or "False" in any case. Other text throws, and
                // the empty catch below absorbs it.
                bool showManagerColumn = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("SendMailAllReportingManager"));
                ViewBag.SendMailAllReportingManager = showManagerColumn;
                bool blnHideNotifier = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("HideNotifier"));
                ViewBag.HideNotifier = blnHideNotifier;
                ViewBag.UploadLeaveDocument = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("UploadLeaveDocument"));
            }
            catch (Exception)
            { }
            // Each dictionary key becomes the option value and each dictionary value the visible
            // name. When the employee has no ReportingManagers, the list stays empty rather than
            // null, so the view can always enumerate it.
            List<SelectListItem> getManagers = new List<SelectListItem>();
            if (intEmpId.ReportingManagers != null)
            {
                System.Collections.DictionaryEntry entry;
                IDictionaryEnumerator mgr = intEmpId.ReportingManagers.GetEnumerator();

                while (mgr.MoveNext())
                {
                    entry = (System.Collections.DictionaryEntry)mgr.Entry;
                    getManagers.Add(new SelectListItem { Text = entry.Value.ToString(), Value = entry.Key.ToString() });
                }
                mgr.Reset();
            }
            ViewBag.ReportingManagersList = getManagers;

            GC.Collect();
            GC.SuppressFinalize(this);
            return View();
        }

        /// <summary>
        /// The shift dropdown is loaded with an empty filter, so it is not limited by the
        /// employee's category. Only the reporting managers list depends on the employee.
        /// </summary>
        public ActionResult ApplyEmpShiftAllowance()
        {
            ListDAL objListDAL = new ListDAL();
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            var intEmpId = (Session["objESSEmployee"] as ESSEmployee);
            ViewBag.ShiftList = objListDAL.GetItems_SelectListItem("Shift", "", false, "", false, false);
            List<SelectListItem> getManagers = new List<SelectListItem>();
            if (intEmpId.ReportingManagers != null)
            {
                System.Collections.DictionaryEntry entry;
                IDictionaryEnumerator mgr = intEmpId.ReportingManagers.GetEnumerator();

                while (mgr.MoveNext())
                {
                    entry = (System.Collections.DictionaryEntry)mgr.Entry;
                    getManagers.Add(new SelectListItem { Text = entry.Value.ToString(), Value = entry.Key.ToString() });
                }
                mgr.Reset();
            }
            ViewBag.ReportingManagersList = getManagers;
            return View();
        }

        /// <summary>
        /// The overtime claim page needs no dropdown data other than the reporting managers.
        /// </summary>
        public ActionResult ApplyEmpOTClaim()
        {
            ListDAL objListDAL = new ListDAL();
                    var intEmpId = (Session["objESSEmployee"] as ESSEmployee);
            List<SelectListItem> getManagers = new List<SelectListItem>();
            if (intEmpId.ReportingManagers != null)
            {
                System.Collections.DictionaryEntry entry;
                IDictionaryEnumerator mgr = intEmpId.ReportingManagers.GetEnumerator();

                while (mgr.MoveNext())
                {
                    entry = (System.Collections.DictionaryEntry)mgr.Entry;
                    getManagers.Add(new SelectListItem { Text = entry.Value.ToString(), Value = entry.Key.ToString() });
                }
                mgr.Reset();
            }
            ViewBag.ReportingManagersList = getManagers;
            return View();
        }

        /// <summary>
        /// Same lookup as ApplyLeave, but it uses the "ApplicableLeavesforEncash" setting, applies
        /// no gender filter and uses LeaveTypeId&gt;1. So id 2 can appear here but not on the leave
        /// form.
        /// </summary>
        public ActionResult ApplyEmpLeaveEncash()
        {
            ListDAL objListDAL = new ListDAL();
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            var intEmpId = (Session["objESSEmployee"] as ESSEmployee);
            var strApplicableTypeIds = objEmployeeLeaveEntryDAL.GetApplicableLeaveTypeIds(intEmpId.CategoryId.ToString(), "ApplicableLeavesforEncash");
            if (strApplicableTypeIds.StartsWith(","))
            {
                strApplicableTypeIds = strApplicableTypeIds.TrimStart(',');
            }
            strApplicableTypeIds = "LeaveTypeId in (" + strApplicableTypeIds + ")  and RecordStatus=1 and LeaveTypeId>1  order by LeaveTypeCode";
            ViewBag.LeaveTypeList = objListDAL.GetItems_SelectListItem("ESS_ExtendedLeaveTypeAvailable", strApplicableTypeIds, false, "", false, false);
            // The year dropdown comes from the static-item list with no filter.
            ViewBag.YearList = objListDAL.GetItems_SelectListItemStaticItem("Year", "", false, false);
            List<SelectListItem> getManagers = new List<SelectListItem>();
            if (intEmpId.ReportingManagers != null)
            {
                System.Collections.DictionaryEntry entry;
                IDictionaryEnumerator mgr = intEmpId.ReportingManagers.GetEnumerator();

                while (mgr.MoveNext())
                {
                    entry = (System.Collections.DictionaryEntry)mgr.Entry;
                    getManagers.Add(new SelectListItem { Text = entry.Value.ToString(), Value = entry.Key.ToString() });
                }
                mgr.Reset();
            }
            ViewBag.ReportingManagersList = getManagers;
            return View();
        }

        /// <summary>
        /// Lists every extended leave type without a category or gender filter, along with the
        /// employees the current user may apply for.
        /// </summary>
        public ActionResult ApplyDelegateLeave()
        {
            var intEmpId = (Session["objESSEmployee"] as ESSEmployee);
            ListDAL objListDAL = new ListDAL();
            ViewBag.LeaveTypeList = objListDAL.GetItems_SelectListItem("ESS_ExtendedLeaveType", "", false, "", false, false); 
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            // The delegate lookup is keyed by the current employee's id and returns the other
            // employees' ids as one string.
            string strEmpIds = objEmployeeDAL.GetDelegateEmployees(intEmpId.EmployeeId.ToString());
            // The delegable ids are placed straight into an "in (...)" clause ("0" when there are none).
            ViewBag.EmployeeList = objListDAL.GetItems_SelectListItemStaticItem("Employees", "Employeeid in (" + strEmpIds + ")", false, true);
            List<SelectListItem> getManagers = new List<SelectListItem>();
            if (intEmpId.ReportingManagers != null)
            {
                System.Collections.DictionaryEntry entry;
                IDictionaryEnumerator mgr = intEmpId.ReportingManagers.GetEnumerator();

                while (mgr.MoveNext())
                {
                    entry = (System.Collections.DictionaryEntry)mgr.Entry;
                    getManagers.Add(new SelectListItem { Text = entry.Value.ToString(), Value = entry.Key.ToString() });
                }
                mgr.Reset();
            }
            ViewBag.ReportingManagersList = getManagers;
            return View();

        }

    }
}
