/*
 * Manager-facing MVC actions that read the logged-in employee from Session["objESSEmployee"],
 * restrict every query to the ids of employees reporting to that manager, and either return rows
 * as Kendo grid JSON or pass an approve or decline decision to a DAL class. Most actions begin
 * with the same check and redirect to MainPage/SessionExpired when the session object is missing
 * or of another type. Query actions join the reporting ids into a comma-separated list, embed it
 * in an "in(...)" filter string with #date# literals, and hand that string to
 * DataGridDAL.getDataGridRecordsWithMaxRecords. The weekly summary uses
 * ConvertMinuteToProperFormat to render minute totals as hh:mm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using eTimeMate_Library;
using Kendo.Mvc.Extensions;
using Kendo.Mvc.UI;
using EmployeeLeaveEncashment = SmartOfficeStoreProcedureLibrary.Models.EmployeeLeaveEncashment;

namespace SmartOfficePayroll.Controllers
{
    public partial class ManagerDetailController : Controller
    {
        /// <summary>
        /// Builds one summary row per reporting employee for a fixed slice of the month. Week 1
        /// covers days 1-7, week 2 days 8-14, week 3 days 15-21, week 4 days 22-27, and week 5 runs
        /// from day 28 to the last day of the month.
        /// </summary>
        public ActionResult EmployeeAttendanceDetailsWeeklyIndexAsyc(string MonthYear, int WeekNo)
        {
            // The empty true branch means the method only continues when the session holds an
            // ESSEmployee. In every other case it returns a redirect to the session-expired page.
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            // The is-check above has passed, so this cast yields the logged-in employee.
            ESSEmployee objLogin = Session["objESSEmployee"] as ESSEmployee;
            var AttendanceDateFrom = ""; var AttendanceDateTo = "";
            // Any WeekNo outside 1 to 5 leaves both bounds as empty strings.
            if (WeekNo == 1)
            {
                // Year and month are concatenated without zero padding, so month 3 produces
                // "yyyy-3-01". MonthYear is parsed again for every part with the current culture.
                AttendanceDateFrom = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-01";
                AttendanceDateTo = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-07";
            }
            else if (WeekNo == 2)
            {
                AttendanceDateFrom = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-08";
                AttendanceDateTo = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-14";
            }
            else if (WeekNo == 3)
            {
                AttendanceDateFrom = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-15";
                AttendanceDateTo = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-21";
            }
            else if (WeekNo == 4)
            {
                AttendanceDateFrom = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-22";
                AttendanceDateTo = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-27";
            }
            else if (WeekNo == 5)
            {
                AttendanceDateFrom = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-28";
                // DaysInMonth supplies the last day. For a 30-day month, week 5 ends on "-30", and
                // for a 28-day month it covers only day 28.
                AttendanceDateTo = Convert.ToDateTime(MonthYear).Year + "-" + Convert.ToDateTime(MonthYear).Month + "-" + System.DateTime.DaysInMonth(Convert.ToDateTime(MonthYear).Year, Convert.ToDateTime(MonthYear).Month);
            }

            string strReportingEmployees = "";
            // Appends each reporting id followed by a comma. The trailing comma is removed below.
            foreach (string objemployeeid in objLogin.ReportingEmployees)
            {
                strReportingEmployees = strReportingEmployees + objemployeeid + ",";
            }


            // Drops the final comma, so ids "4","9" become "4,9". With no reporting employees the
            // string stays empty.
            if (strReportingEmployees.EndsWith(","))
            {
                strReportingEmployees = strReportingEmployees.Remove(strReportingEmployees.LastIndexOf(","));
            }

            // The filter is ordered newest date first, then by employee id. That order decides
            // which row supplies the identity fields below.
            string filterReportingEmployees = "Employees.EmployeeId in(" + strReportingEmployees + ")  and AttendanceDate between #" + AttendanceDateFrom + "# and #" + AttendanceDateTo + "#  order by AttendanceDate desc,AttendanceLogs.EmployeeId";

            DataGridDAL objDataGridDAL = new DataGridDAL();

            // A page size of "0" is converted to Int16 and passed to the DAL as the record limit
            // argument.
            string gridpagesize = "0";
            DataTable dt = new DataTable();
            // Convert.ToBoolean of a missing setting (null) returns false. In that case the date
            // bounds are not passed separately and only the filter string carries them.
            if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsMultiTableAttendanceLogs"]))
            {
                dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", filterReportingEmployees, Convert.ToInt16(gridpagesize), AttendanceDateFrom, AttendanceDateTo);
            }
            else
            {
                dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", filterReportingEmployees, Convert.ToInt16(gridpagesize), "", "");
            }

            // Maps each DataTable row onto an attendance view model before grouping in memory.
            List<AttnedanceLogViewModel> totalList = CommonFunction.ConvertDataTable<AttnedanceLogViewModel>(dt);

            // Distinct keeps the first-seen order, so employees appear in the order of their
            // newest row.
            List<int> DistinctEmployees = totalList.Select(o => o.EmployeeId).Distinct().ToList();
            List<WeeklyAttnedanceLogViewModel> attLog = new List<WeeklyAttnedanceLogViewModel>();


            foreach (int EmployeeId in DistinctEmployees)
            {
                // Each id came from totalList, so this list has at least one entry and attList[0]
                // below always exists.
                List<AttnedanceLogViewModel> attList = totalList.FindAll(delegate(AttnedanceLogViewModel obj)
                {
                    return obj.EmployeeId == EmployeeId;
                });

                WeeklyAttnedanceLogViewModel objWeeklyAttnedanceLogViewModel = new WeeklyAttnedanceLogViewModel();
                // Code, id and name are taken from the first matching row.
                objWeeklyAttnedanceLogViewModel.EmployeeCode = attList[0].EmployeeCode;
                objWeeklyAttnedanceLogViewModel.EmployeeId = attList[0].EmployeeId;
                objWeeklyAttnedanceLogViewModel.EmployeeName = attList[0].EmployeeName;


                // These sums are later rendered by ConvertMinuteToProperFormat, which treats them
                // as minutes.
                objWeeklyAttnedanceLogViewModel.TotalDuration = attList.Sum(obj => obj.Duration);
                objWeeklyAttnedanceLogViewModel.TotalLateBy = attList.Sum(obj => obj.LateBy);
                objWeeklyAttnedanceLogViewModel.TotalEarlyBy = attList.Sum(obj => obj.EarlyBy);

                // LeaveStatus values are added up, so their numeric encoding becomes the reported
                // leave count.
                objWeeklyAttnedanceLogViewModel.TotalLeaveCount = attList.Sum(obj => obj.LeaveStatus);

                objWeeklyAttnedanceLogViewModel.TotalDurationHHmmFormat = ConvertMinuteToProperFormat(objWeeklyAttnedanceLogViewModel.TotalDuration);
                objWeeklyAttnedanceLogViewModel.TotalLateByHHmmFormat = ConvertMinuteToProperFormat(objWeeklyAttnedanceLogViewModel.TotalLateBy);
                objWeeklyAttnedanceLogViewModel.TotalEarlyByHHmmFormat = ConvertMinuteToProperFormat(objWeeklyAttnedanceLogViewModel.TotalEarlyBy);

                // The requested week number is echoed so the grid can label the row.
                objWeeklyAttnedanceLogViewModel.WeekNo = WeekNo;





                attLog.Add(objWeeklyAttnedanceLogViewModel);
            }

            dt.Dispose();

            // Total is the row count of the whole result. No Kendo paging request is applied here.
            DataSourceResult dsattLog = new DataSourceResult { Data = attLog, Total = attLog.Count };
            GC.Collect();
            GC.SuppressFinalize(this);
            // AllowGet lets the grid fetch this JSON with a GET request.
            return Json(dsattLog, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Rounds the value to whole minutes and formats it as hours:minutes. 135.4 becomes 135 and
        /// gives "02:15", 7 gives "00:07", 45 gives "00:45", and 6000 gives "100:00" because the
        /// hours are padded to at least two digits but never cut. Convert.ToInt64 rounds halves to
        /// even, so 2.5 becomes 2.
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string minuteInHHmmFormat = "";

            Int64 minute = Convert.ToInt64(minuteInDouble);

            if (minute >= 60)
            {
                // Integer division gives the hours, and minute minus hours*60 is the remainder.
                // For 135 that is 2 and 15.
                minuteInHHmmFormat = ((minute / 60).ToString().PadLeft(2, '0') + ":" + (minute - (minute / 60) * 60).ToString().PadLeft(2, '0'));
            }
            else if (minute < 10)
            {
                minuteInHHmmFormat = "00:0" + minute.ToString();
            }
            else
            {
                minuteInHHmmFormat = "00:" + minute.ToString();
            }
            return minuteInHHmmFormat;
        }


        /// <summary>
        /// Opens the device-log page with a default one-month window that starts on the attendance
        /// lock-on day. With lockOnDay 21, a visit on day 25 gives day 21 of this month to day 21
        /// of next month. A visit on day 10 gives day 21 of the previous month to day 21 of this
        /// month.
        /// </summary>
        public ActionResult EmployeeDeviceLogsDetailsIndex()
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            SettingsDAL objSettings = new SettingsDAL();



            int lockOnDay = objSettings.GetAttendanceLockOnDay();
            DateTime strFromDate; DateTime strToDate;


            // In this branch lockOnDay is no greater than today's day, so the built date exists in
            // the current month.
            if (DateTime.Now.Day >= lockOnDay)
            {
                strFromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + lockOnDay);
                strToDate = strFromDate.AddMonths(1);
            }
            else if (DateTime.Now.Month == 1)
            {
                // In January the window starts in December of the previous year. December has 31
                // days, so no clamping is needed.
                strFromDate = Convert.ToDateTime((DateTime.Now.Year - 1) + "-12-" + lockOnDay);
                strToDate = strFromDate.AddMonths(1);
            }
            else
            {
                // Math.Min clamps the start to the previous month's length. For example, lockOnDay
                // 31 after a 30-day month starts on day 30. AddMonths then clamps to the end of
                // the following month if needed.
                strFromDate = Convert.ToDateTime(DateTime.Now.Year + "-" + (DateTime.Now.Month - 1) + "-" + Math.Min(lockOnDay, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
                strToDate = strFromDate.AddMonths(1);
            }


            // The view reads these as the initial from and to filter values.
            ViewBag.FilterFromDate = strFromDate;
            ViewBag.FilterToDate = strToDate;



            GC.Collect();
            GC.SuppressFinalize(this);
            return View();
        }

        /// <summary>
        /// Only performs the session check and renders the leave-encashment view. Its grid data
        /// comes from EmployeeLeaveEncashmentDetailsIndexAsyc.
        /// </summary>
        public ActionResult EmployeeLeaveEncashmentIndex()
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }



            return View();
        }

        /// <summary>
        /// Returns device punch logs for the given date range. It covers employees in both
        /// ReportingEmployees and ReportingEmployeesForAttRegularizeWorkFlowApprover, optionally
        /// narrowed by how the attendance was marked.
        /// </summary>
        public ActionResult EmployeeDeviceLogsDetailsIndexAsyc([DataSourceRequest] DataSourceRequest objRequest, string strFromDate, string strToDate, string AttenndanceMarkingType = "All")
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            ESSEmployee objLogin = Session["objESSEmployee"] as ESSEmployee;

            // Both dates are normalised to yyyy-MM-dd. The filter adds 00:00 and 23:59 so each
            // boundary day is included whole.
            string strFromDate1 = Convert.ToDateTime(strFromDate).ToString("yyyy-MM-dd");
            string strToDate1 = Convert.ToDateTime(strToDate).ToString("yyyy-MM-dd");

            string strReportingEmployees = "";
            foreach (string objemployeeid in objLogin.ReportingEmployees)
            {
                strReportingEmployees = strReportingEmployees + objemployeeid + ",";
            }

            // Ids from the workflow-approver list are appended after the direct reports, so an id
            // present in both lists appears twice.
            foreach (string objemployeeid in objLogin.ReportingEmployeesForAttRegularizeWorkFlowApprover)
            {
                strReportingEmployees = strReportingEmployees + objemployeeid + ",";
            }


            if (strReportingEmployees.EndsWith(","))
            {
                strReportingEmployees = strReportingEmployees.Remove(strReportingEmployees.LastIndexOf(","));
            }
            string filterReportingEmployees = "";
            // "All" applies no marking filter. "Biometric" excludes the Android and AttRegularize
            // types. Any other value must match AttenndanceMarkingType exactly.
            if (AttenndanceMarkingType == "All")
            {
                filterReportingEmployees = " LogDate between #" + strFromDate1 + " 00:00# and #" + strToDate1 + " 23:59# and Employees.EmployeeId in (" + strReportingEmployees + ")  order by LogDate desc ";
            }
            else if (AttenndanceMarkingType == "Biometric")
            {
                filterReportingEmployees = " LogDate between #" + strFromDate1 + " 00:00# and #" + strToDate1 + " 23:59# and Employees.EmployeeId in (" + strReportingEmployees + ")   and AttenndanceMarkingType not in('Android','AttRegularize')  order by LogDate desc ";
            }
            else
            {
                // Doubling single quotes keeps the caller's value inside the quoted literal, and a
                // null value becomes an empty string.
                string safeMarkingType = (AttenndanceMarkingType ?? "").Replace("'", "''");
                filterReportingEmployees = " LogDate between #" + strFromDate1 + " 00:00# and #" + strToDate1 + " 23:59# and Employees.EmployeeId in (" + strReportingEmployees + ")  and AttenndanceMarkingType='" + safeMarkingType + "' order by LogDate desc ";
            }

            DataGridDAL objDataGridDAL = new DataGridDAL();

            string gridpagesize = "0";

            // Unlike the attendance queries, the date bounds are always passed separately here.
            DataTable dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("DeviceLog", filterReportingEmployees, Convert.ToInt16(gridpagesize), strFromDate1, strToDate1);


            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            // The DAL receives the log table and the manager's id, and the table it returns is
            // used from here on.
            dt = objEmployeeDAL.GetAttRegularizeEntityApproverStatus(dt, objLogin.EmployeeId);



            List<DeviceLogs> filteredEmployeesLateBySheetEntry = CommonFunction.ConvertDataTable<DeviceLogs>(dt);
            // Rows are re-sorted by LogDate descending in memory, whatever order the DAL returned.
            List<DeviceLogs> OrderedEmployeesList = filteredEmployeesLateBySheetEntry.OrderByDescending(o => o.LogDate).ToList();

            foreach (DeviceLogs objDeviceLogs in OrderedEmployeesList)
            {
                // Formats the timestamp as dd-MMM-yyyy HH:mm:ss for display. The month
                // abbreviation follows the current culture.
                objDeviceLogs.LogDateStr = objDeviceLogs.LogDate.ToString("dd-MMM-yyyy HH:mm:ss");
            }

            // ToDataSourceResult applies the Kendo request's paging, sorting and filtering to the
            // in-memory list.
            DataSourceResult Proc = OrderedEmployeesList.ToDataSourceResult(objRequest);
            dt.Dispose();

            GC.Collect();
            GC.SuppressFinalize(this);
            return Json(Proc, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Lists leave-encashment requests for direct reports only. The workflow-approver list is
        /// not included here.
        /// </summary>
        public ActionResult EmployeeLeaveEncashmentDetailsIndexAsyc([DataSourceRequest] DataSourceRequest objRequest)
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            ESSEmployee objLogin = Session["objESSEmployee"] as ESSEmployee;

            string strReportingEmployees = "";
            foreach (string objemployeeid in objLogin.ReportingEmployees)
            {
                strReportingEmployees = strReportingEmployees + objemployeeid + ",";
            }

            if (strReportingEmployees.EndsWith(","))
            {
                strReportingEmployees = strReportingEmployees.Remove(strReportingEmployees.LastIndexOf(","));
            }




            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();

            // The DAL receives the comma-separated id string built above.
            DataTable leaveEncashment = objEmployeeLeaveEntryDAL.GetEmployeeLeaveEncashmentDetails(strReportingEmployees);
            List<EmployeeLeaveEncashment> OrderedEmployeesList = CommonFunction.ConvertDataTable<EmployeeLeaveEncashment>(leaveEncashment);

            DataSourceResult Proc = OrderedEmployeesList.ToDataSourceResult(objRequest);
            return Json(Proc, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Records a manager's decision on an attendance-regularisation punch. The device log is
        /// looked up to find the employee's device code, and that code resolves the staff id passed
        /// to the save call.
        /// </summary>
        public ActionResult ApproveDeclineAttRegularize(string LogDate, int DeviceLogId, string Remarks, int IsApproved)
        {

            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            ESSEmployee objLogin = Session["objESSEmployee"] as ESSEmployee;

            // Logs the raw request, including the untrimmed remarks, before anything is changed.
            log.Info(string.Format("Manager Approve Decline AttRegularize-{0},LogDate-{1},DeviceLogId-{2},Remarks-{3},IsApproved-{4}", objLogin.EmployeeCode,
                                LogDate, DeviceLogId, Remarks, IsApproved));

            // Convert.ToBoolean of an int is false only for 0, so 0 is stored as 2 and any
            // non-zero value passes through unchanged.
            if (Convert.ToBoolean(IsApproved) == false) { IsApproved = 2; }

            if (Remarks.Length > 500)
            {
                Remarks = Remarks.Remove(490);
            }
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            DeviceDAL objDeviceDAL = new DeviceDAL();



            log.Info("Manager Approve Decline AttRegularize before GetDeviceLogsDetailsByDeviceLogId");
            // These lookups sit outside the try block. An exception here propagates instead of
            // producing the JSON failure message.
            BiometricLogs dtDeviceLogs = objDeviceDAL.GetDeviceLogsDetailsByDeviceLogId(LogDate, DeviceLogId.ToString());


            log.Info("Manager Approve Decline AttRegularize before GetEmployeeDetailsByEmployeeCodeInDevice");
            Staff objStaff = objEmployeeDAL.GetEmployeeDetailsByEmployeeCodeInDevice(dtDeviceLogs.EmployeeCodeInDevice);

            try
            {
                // The decision time is the server's local clock formatted as yyyy-MM-dd HH:mm:ss.
                objDeviceDAL.ApproveDeclineAttRegularization(LogDate, DeviceLogId, IsApproved, objLogin.EmployeeCode, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), objStaff.StaffId.ToString());
            }
            catch (Exception ex)
            {
                // The exception text is logged at Info level, and the caller only gets a generic
                // failure message.
                log.Info("Error Attendance Reguralize- " + ex.Message);
                return Json(new { success = false, message = "Attendance Reguralize could not be saved." });
            }

            // The message says Approved only when IsApproved is exactly 1.
            return Json(new { success = true, message = "Attendance Reguralize " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully." });
        }

        /// <summary>
        /// Records a decision on an overtime claim, but only for an employee in the manager's
        /// direct ReportingEmployees list.
        /// </summary>
        public ActionResult ApproveDeclineOTClaim(string AttendanceDate, string EmployeeId, string Remarks, int IsApproved)
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            ESSEmployee objLogin = Session["objESSEmployee"] as ESSEmployee;
            // The raw EmployeeId string is compared as-is with the stored ids, so it must match
            // their text exactly.
            if (!objLogin.ReportingEmployees.Contains(EmployeeId))
            {
                return Json(new { success = false, message = "Employee is not reporting to you." });
            }

            // Normalises the date to yyyy-MM-dd before it is handed to the DAL.
            AttendanceDate = Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd");


            // As above, 0 becomes 2 and any non-zero value is kept.
            if (Convert.ToBoolean(IsApproved) == false) { IsApproved = 2; }

            // Remarks longer than 500 characters are cut to their first 490. Remarks of 491 to 500
            // characters are kept whole.
            if (Remarks.Length > 500)
            {
                Remarks = Remarks.Remove(490);
            }

            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL();

            objAttendanceLogDAL.ApproveDeclineEmployeeOTClaim(AttendanceDate, EmployeeId, Remarks, IsApproved, objLogin.EmployeeCode);

            GC.Collect();
            GC.SuppressFinalize(this);
            return Json(new { success = true, message = "Attendance Reguralize " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully." });

        }



        /// <summary>
        /// Passes the request id as a string and the decision as a bool, where any non-zero
        /// IsApproved means approve. The response allows GET.
        /// </summary>
        public ActionResult ApproveDeclineEnployeeLeaveEncashment(int EmpLeaveEncashRequestId, string ManagerRemarks, int IsApproved)
        {
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();

            objEmployeeLeaveEntryDAL.ApproveDeclinedLeaveEncashment(EmpLeaveEncashRequestId.ToString(), ManagerRemarks, Convert.ToBoolean(IsApproved));
            return Json(new { success = true, message = "Leave Encashment Reguralize " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully." }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same pattern for shift allowances: the id is sent as a string and IsApproved is
        /// converted to a bool before the DAL call.
        /// </summary>
        public ActionResult ApproveDeclineEnployeeShiftAllowance(int EmployeeShiftAllowanceId, string ManagerRemarks, int IsApproved)
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }


            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL();
            objAttendanceLogDAL.ApproveDeclinedEmployeeShiftAllowance(EmployeeShiftAllowanceId.ToString(), ManagerRemarks, Convert.ToBoolean(IsApproved));
            GC.Collect();
            GC.SuppressFinalize(this);
            return Json(new { success = true, message = "Shift Allowance " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully." });
        }




        /// <summary>
        /// Saves a manager's attendance override for one employee and day, as a full or half day
        /// present.
        /// </summary>
        [HttpPost]
        public ActionResult ApproveDeclineAttendanceOverride(string EmployeeId, string AttendanceDate, string ToDate, string AttStatus, int IsApproved)
        {
            if (Session["objESSEmployee"] is ESSEmployee)
            {

            }
            else
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }


            DateTime Attendance = Convert.ToDateTime(AttendanceDate);
            int filterEmployeeId;
            // A non-numeric EmployeeId leaves filterEmployeeId at 0. The membership check uses the
            // parsed number's text, so "007" is checked as "7".
            int.TryParse(EmployeeId, out filterEmployeeId);
            ESSEmployee objLogin = Session["objESSEmployee"] as ESSEmployee;
            // The employee must be a direct report or listed in
            // ReportingEmployeesForLeaveWorkFlowApprover.
            if (!objLogin.ReportingEmployees.Contains(filterEmployeeId.ToString()) && !objLogin.ReportingEmployeesForLeaveWorkFlowApprover.Contains(filterEmployeeId.ToString()))
            {
                return Json(new { success = false, message = "Employee is not reporting to you." });
            }
            // Both bounds are the same day, so the query returns only that day's calculated
            // attendance.
            string filterCondition = " AttendanceDate between #" + Attendance.ToString("yyyy-MM-dd") + "# and #" + Attendance.ToString("yyyy-MM-dd") + "# and Employees.EmployeeId=" + filterEmployeeId + "  order by AttendanceLogs.EmployeeId,AttendanceDate";

            DataGridDAL objDataGridDAL = new DataGridDAL();



            string gridpagesize = "0";
            DataTable dt = new DataTable();

            if (Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsMultiTableAttendanceLogs"]))
            {
                dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", filterCondition, Convert.ToInt16(gridpagesize), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"));
            }
            else
            {
                dt = objDataGridDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", filterCondition, Convert.ToInt16(gridpagesize), "", "");
            }


            // An empty result means the day has not been processed yet. Otherwise the first row
            // supplies the CategoryId used below.
            if (dt.Rows.Count == 0) { return Json(new { success = false, message = "Attendance is not yet Calculated for the selected Date." }); }


            double AttStat = 0;
            // Only the exact text "Present" counts as a full day, and every other value becomes
            // 0.5. As a result, one of the two branches below is always taken.
            if (AttStatus == "Present")
            {
                AttStat = 1;
            }
            else
            {
                AttStat = 0.5;
            }

            string status = ""; string statusCode = "";
            double present = 0; double absent = 0;
            if (AttStat == 1)
            {
                present = 1; absent = 0; status = "Present"; statusCode = "P";
            }
            else if (AttStat == 0.5)
            {
                // A half day splits evenly into 0.5 present and 0.5 absent, shown as "½P".
                present = 0.5; absent = 0.5; status = "½P"; statusCode = "½P";
            }


            string appStatus = "";
            // Any non-zero IsApproved is reported as Approved.
            if (Convert.ToBoolean(IsApproved)) { appStatus = "Approved"; } else { appStatus = "Declined"; }

            // The raw AttendanceDate and ToDate strings are passed on, not the normalised form.
            // EmployeeId is converted again from the raw string. IsPreserveAttendance is set to 1
            // for every override.
            ProcessAttLogs objAttendanceLogs = new ProcessAttLogs
            {
                ProcessAttDate = AttendanceDate,
                ToDate = ToDate,
                EmployeeId = Convert.ToInt32(EmployeeId),
                CategoryId = Convert.ToInt32(dt.Rows[0]["CategoryId"]),
                Status = status,
                AttStatus = status,
                StatusCode = statusCode,
                Present = present,
                Absent = absent,
                IsPreserveAttendance = 1,
                IsApproved = IsApproved,
                AppStatus = appStatus
            };

            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL();
            // The DAL persists the override built above.
            objAttendanceLogDAL.SaveOverrideEmployeeAttendance(objAttendanceLogs);
            GC.Collect();
            GC.SuppressFinalize(this);
            return Json(new { success = true, message = "Attendance Reguralize " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully." });
        }
    }
}
