/*
 * Handles a manager's decisions on employees' leave, restricted holidays (leave type 1) and
 * comp-off accruals (leave type 2), plus the pages and Kendo grid feeds that list them. Every
 * action reads the signed-in manager from Session["objESSEmployee"]. Each decision action first
 * checks that the target employee is in that manager's reporting lists. Leave and
 * restricted-holiday decisions share one path: check the date order, the leave type's gender and
 * AvailFrom rules, then fill an EmployeeLeaveEntry and hand it to
 * AssignEmployeeLeaveEntryForFinalcialYear, whose returned text decides success. Comp-off accrual
 * decisions instead write a Hashtable of fields to the request found by employee and WOP_HPDate.
 */
namespace SmartOfficePayroll.Controllers
{
    using eTimeMate_Library;
    using eTimeMate_Library.ClassObj;
    using eTimeMate_Library.Data_Access_Layler;
    using Kendo.Mvc.UI;
    using log4net;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Linq;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Web;
    using System.Web.Mvc;

    public partial class ManagerDetailController : Controller
    {
        /// <summary>
        /// Records the manager's decision on one employee's leave range. IsApproved is true when
        /// the form leaves it out. After the decision is stored it may update comp-off request
        /// rows, and on success it emails the employee and may also send an SMS.
        /// </summary>
        [HttpPost]
        public JsonResult EmployeeLeaveEntry_Click(int? EmployeeId, string FromDate, string ToDate, string LeaveTypeId, string LeaveStatus, string ApplicableSession, string Remarks, string ManagerRemarks, bool IsApproved = true)
        {
            // The manager's code goes into the log line, and the manager's reporting lists drive
            // the access check below.
            var objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
            log.Info(string.Format("Manager Leave Approved ManagerCode-{0},EmployeeId-{1},FromDate-{2},ToDate-{3},LeaveTypeId-{4},LeaveStatus-{5},ApplicableSession-{6},Remarks-{7},ManagerRemarks-{8}", objESSEmployee.EmployeeCode, EmployeeId, FromDate, ToDate, LeaveTypeId, LeaveStatus, ApplicableSession, Remarks, ManagerRemarks));
            bool IsReportingEmployee = false;
            // Both lists are scanned in full, and a match in either one sets the flag. EmployeeId
            // is compared in its string form, because the lists hold text.
            foreach (string Emp in objESSEmployee.ReportingEmployees)
            {
                if (Emp == Convert.ToString(EmployeeId)) IsReportingEmployee = true;
            }
            foreach (string Emp in objESSEmployee.ReportingEmployeesForLeaveWorkFlowApprover)
            {
                if (Emp == Convert.ToString(EmployeeId)) IsReportingEmployee = true;
            }
            if (!IsReportingEmployee)
            {
                return Json(new { success = false, ErrorMessage = "Employee does not report to you." });
            }
            EmployeeLeaveEntryDAL objSurvey = new EmployeeLeaveEntryDAL();
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
            DateTime startDate = Convert.ToDateTime(FromDate);
            DateTime endDate = Convert.ToDateTime(ToDate);
            SettingsDAL objDataProvider = new SettingsDAL();

            // Only the date parts are compared, so a from and to value on the same day pass even
            // when their times differ.
            if (Convert.ToDateTime(startDate).Date > Convert.ToDateTime(endDate).Date)
            {
                return Json(new { success = false, ErrorMessage = "From Date should not be greater than To Date." });
            }

            // When the employee's remarks are blank, the manager's remarks are used instead. The
            // result is stored below as both Remarks and Reason.
            if (string.IsNullOrWhiteSpace(Remarks))
            {
                Remarks = ManagerRemarks;
            }

            LeaveTypeDAL TempobjLeaveType = new LeaveTypeDAL();
            // LeaveTypeId arrives as text and is parsed as Int16, so non-numeric text makes
            // Convert throw before any check runs.
            LeaveType objLeaveType = TempobjLeaveType.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));
            var ApplicableGender = objEmployee.Gender;

            // A leave type whose Gender is "All" suits anyone. Any other value must equal the
            // employee's Gender exactly, as a case-sensitive string match.
            if (objLeaveType.Gender != "All" && objLeaveType.Gender != ApplicableGender)
            {
                return Json(new { success = false, ErrorMessage = objLeaveType.LeaveTypeName + " Leave Type is applicable for " + objLeaveType.Gender + " Employees only. So please select " + objLeaveType.Gender + " Employees only." });
            }
            DateTime JoiningDate = Convert.ToDateTime(objEmployee.DOJ);

            DateTime ConfirmationDate = Convert.ToDateTime(objEmployee.DOC);


            // AvailFrom picks one of three eligibility rules. Any other value skips eligibility
            // checks altogether.
            if (objLeaveType.AvailFrom == "JoiningDate")
            {

                // Rejects the range when either end falls before the joining date. The comparison
                // uses the full DateTime values.
                if (Convert.ToDateTime(startDate) < JoiningDate || Convert.ToDateTime(endDate) < JoiningDate)
                {
                    return Json(new { success = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Date Of Joining'." });
                }

            }
            else if (objLeaveType.AvailFrom == "ConfirmationDate")
            {
                // Same rule as above, but measured against the confirmation date taken from DOC.
                if (Convert.ToDateTime(startDate) < ConfirmationDate || Convert.ToDateTime(endDate) < ConfirmationDate)
                {
                    return Json(new { success = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'." });

                }
            }
            else if (objLeaveType.AvailFrom == "AfterEmploymentCompleted")
            {
                // Days are counted from joining to today, not to the leave dates. For example,
                // with AvailAfterDaysEmployment 90 and joining 80 days ago, 80 < 90 rejects the
                // request, even if the leave starts later.
                int DiffDays = CommonFunction.DateDiff_int(DateInterval.Day, JoiningDate.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                if (DiffDays < objLeaveType.AvailAfterDaysEmployment)
                {
                    return Json(new { success = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Employment Completion'." });

                }
            }
            // CompanyCode stays empty and is passed as is to the assign call below.
            string CompanyCode = string.Empty;
            Hashtable AttFields = new Hashtable();
            {
                // The entry describes a batch of one: the same id goes into both EmployeeCodes and
                // EmployeeIds.
                EmployeeLeaveEntry objShift = new EmployeeLeaveEntry();
                objShift.EmployeeCodes = new ArrayList();
                objShift.EmployeeIds = new ArrayList();
                objShift.LeaveStatus = LeaveStatus;
                objShift.LeaveDuration = 0;
                objShift.EmployeeCodes.Add(EmployeeId.ToString());
                objShift.EmployeeIds.Add(EmployeeId.ToString());
                objShift.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                // Dates are stored as yyyy-MM-dd strings. These same strings key the attachment
                // and day-count lookups below.
                objShift.LeaveDate = Convert.ToDateTime(startDate).ToString("yyyy-MM-dd");
                objShift.ToDate = Convert.ToDateTime(endDate).ToString("yyyy-MM-dd");

                // Convert.ToInt16 of a bool gives 1 or 0, which is why the later branches test
                // IsApproved == 1.
                objShift.IsApproved = Convert.ToInt16(IsApproved);
                objShift.ApprovedBy = objESSEmployee.EmployeeName;
                objShift.Remarks = Remarks;
                objShift.Reason = Remarks;
                objShift.ManagerRemarks = ManagerRemarks;
                objShift.ContactNumber = "";

                objShift.LastModifiedBy = objESSEmployee.EmployeeCode;
                objShift.ApplicableSession = ApplicableSession;
                // LastModifiedDate is kept to the minute, while ApprovedDeclinedDate below keeps
                // seconds.
                objShift.LastModifiedDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                objShift.LeaveApplicationStatus = IsApproved ? "Approved" : "Declined";
                objShift.ApprovedDeclinedDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                objSurvey.GetEmployeeLeaveEntryIdByDateEmployeeId(EmployeeId.ToString(), objShift.LeaveDate, objShift.ToDate);

                // If the employee already stored an attachment for the same range, its file name
                // is carried onto the entry. A blank name leaves the property unset.
                var FileName = objSurvey.GetAttachmentFileNameByDateEmployeeId(EmployeeId.ToString(), objShift.LeaveDate, objShift.ToDate);
                if (!string.IsNullOrWhiteSpace(FileName))
                {
                    objShift.AttachmentFileName = FileName;

                }


                // The data layer works out the day count for this employee, range and leave type
                // before the entry is assigned.
                var BetweenDaysCount = objSurvey.GetBetweenDaysCount(EmployeeId.ToString(), objShift.LeaveDate, objShift.ToDate, objShift.LeaveTypeId.ToString());
                objShift.BetweenDaysCount = BetweenDaysCount;

                // The returned string is the only outcome signal. Success is detected by a
                // substring match below, and any other text goes back to the manager as the error.
                string errormsg = objSurvey.AssignEmployeeLeaveEntryForFinalcialYear(objShift, CompanyCode);
                // For comp-off leave, the request rows for FromDate are set to 1,1 on approval or
                // 0,0 on decline. This runs before and regardless of the success check.
                if (LeaveTypeId == "2")
                {
                    if (objShift.IsApproved == 1)
                    {
                        objSurvey.UpdateEmployeeCompOffRequestEntries("", Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"), 1, 1, objShift.EmployeeId.ToString());
                    }
                    else
                    {
                        objSurvey.UpdateEmployeeCompOffRequestEntries("", Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"), 0, 0, objShift.EmployeeId.ToString());

                    }

                }
                // The mail body is built from three HTML tables: a heading, a greeting that states
                // the decision, and detail rows. The dates in the rows are shown as dd-MMM-yyyy. A
                // no-reply note follows the tables.
                if (errormsg.Contains("Leave Assigned Successfully"))
                {
                    string OutputData = "";
                    OutputData += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";
                    OutputData += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objEmployee.EmployeeName + ",</td></tr><tr><td><br />Your Leave Request has been " + (objShift.IsApproved == 1 ? "Approved" : "Declined") + ". Leave Details are as Below<br /><br /></td></tr></table>";
                    OutputData += "<table align='center'>";
                    OutputData += "<tr><td> From Date" + "</td><td>" + Convert.ToDateTime(objShift.LeaveDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                    OutputData += "<tr><td> To Date" + "</td><td>" + Convert.ToDateTime(objShift.ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                    OutputData += "<tr><td> Approver Name" + "</td><td>" + objESSEmployee.EmployeeName + "</td> </tr>";
                    OutputData += "<tr><td>Remarks:</td><td>" + objShift.Remarks + "</td></tr>";

                    OutputData += "</table>";
                    OutputData += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                    // Mail settings are read on each call. The stored port and SSL values are
                    // converted to Int16 and bool before sending.
                    SMTPMailSetting MailDetails = objDataProvider.GetMailSettingsDetails();

                    // The subject carries the decision and the mail goes to the employee's
                    // address. The returned status text is only written to the log.
                    string MailStatus = CommonFunction.SendmailString_Async(MailDetails.email, MailDetails.SMTPHost, Convert.ToInt16(MailDetails.Port), Convert.ToBoolean(MailDetails.EnableSSL), MailDetails.DisplayName, MailDetails.SMTPUserName, MailDetails.SMTPPassword, objEmployee.Email, "Leave Application-" + (objShift.IsApproved == 1 ? "Approved" : "Declined"), OutputData, true, false, "");

                    writeLog("Mail Status For Employee Leave - " + objEmployee.Email + "--->" + MailStatus, false);

                    // The setting read is wrapped so that a missing or unreadable setting simply
                    // means no SMS. The request does not fail after the leave has already been
                    // saved.
                    bool IsSendSMSforLeave = false;

                    try
                    {
                        IsSendSMSforLeave =
                        objDataProvider.GetSettingsScalerBool("MasterSettings", "IsSendSMSforLeave");
                    }
                    catch (Exception)
                    {
                        IsSendSMSforLeave = false;
                    }
                    // No SMS is sent for comp-off leave, even when SMS is enabled. The text is
                    // built from the leave type code, both dates and LeaveApplicationStatus.
                    if (IsSendSMSforLeave && objShift.LeaveTypeId != 2)
                    {
                        string ShortAppMsg = "" + objLeaveType.LeaveTypeCode + " Leave from " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + " has been " + objShift.LeaveApplicationStatus + " by " + objESSEmployee.EmployeeName + "";
                        CommonFunction.SendSMS_Async(objEmployee.ContactNo, ShortAppMsg, objEmployee.EmployeeCode);
                    }


                    // The client reads the success flag. A success reply carries its text in
                    // IsSuccess, while a failure reply carries it in ErrorMessage.
                    return Json(new { success = true, IsSuccess = "Employee Leave Updated Updated Successfully." });
                }
                else
                {
                    return Json(new { success = false, ErrorMessage = errormsg });
                }
            }
        }


        /// <summary>
        /// Opens the restricted-holiday page with a default one-month filter window anchored on the
        /// attendance lock-on day. With lock day 25, on the 27th the window runs from this month's
        /// 25th; on the 10th it starts on last month's 25th.
        /// </summary>
        public ActionResult EmployeeRestrictedHolidayDetailsIndex()
        {
            if (Session["objESSEmployee"] as ESSEmployee == null)
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }
            SettingsDAL ObjSettings = new SettingsDAL();
            int LockOnDate = ObjSettings.GetAttendanceLockOnDay();

            DateTime startDate;
            DateTime endDate;
            if (DateTime.Now.Day >= LockOnDate)
            {
                // Math.Min clamps the lock day to the month's length, so lock day 31 in a 30-day
                // month gives the 30th.
                startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, Math.Min(LockOnDate, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)));
                // AddMonths clamps to the end of the month, so a start on the 31st ends on the
                // last day of a shorter following month.
                endDate = startDate.AddMonths(1);
            }
            else
            {
                if (DateTime.Now.Month == 1)
                {
                    // December always has 31 days, so the clamp here is fixed at 31.
                    startDate = new DateTime(DateTime.Now.Year - 1, 12, Math.Min(LockOnDate, 31));
                }
                else
                {
                    startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month - 1, Math.Min(LockOnDate, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
                }
                endDate = startDate.AddMonths(1);
            }
            ViewBag.FilterFromDate = startDate;
            ViewBag.FilterToDate = endDate;

            return View();
        }

        /// <summary>
        /// Feeds the restricted-holiday grid. It lists entries of leave type 1 whose LeaveDate
        /// falls in the range, for the manager's ReportingEmployees only.
        /// </summary>
        public ActionResult EmployeeRestrictedHolidayDetailsIndexAsyc(string strFromDate, string strToDate)
        {
            if (Session["objESSEmployee"] as ESSEmployee == null)
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            var objESSEmployee = Session["objESSEmployee"] as ESSEmployee;


            // Only the date part of each bound is kept, and each is formatted as yyyy-MM-dd for
            // the filter text.
            DateTime strStartDate = Convert.ToDateTime(strFromDate).Date;
            var startdate = strStartDate.ToString("yyyy-MM-dd");
            DateTime strEndDate = Convert.ToDateTime(strToDate).Date;
            var enddate = strEndDate.ToString("yyyy-MM-dd");


            // The ids are joined with commas, and the one trailing comma is removed.
            string EmployeesCodes = "";
            foreach (string Emp in objESSEmployee.ReportingEmployees)
            {
                EmployeesCodes += Emp + ",";
            }
            if (EmployeesCodes.EndsWith(","))
            {
                EmployeesCodes = EmployeesCodes.Remove(EmployeesCodes.LastIndexOf(","));

            }

            // The # delimiters are the date-literal style of the OleDb provider. BETWEEN includes
            // both ends of the range.
            string strWhere = "Employees.EmployeeId in(" + EmployeesCodes + ") and LeaveDate between #" + startdate + "# and #" + enddate + "#  and   EmployeeLeaveEntries.LeaveTypeId=1";

            DataGridDAL dgDA = new DataGridDAL();
            string strlimit = "0";
            DataTable dt;
            List<EmployeeLeaveEntry> dtfDataGrid;

            // The limit "0" is parsed as Int16 and passed along with two empty trailing arguments.
            dt = dgDA.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", strWhere, Convert.ToInt16(strlimit), "", "");


            // The rows are mapped to EmployeeLeaveEntry. Total is the full mapped count, so the
            // grid receives every row in one response.
            dtfDataGrid = CommonFunction.ConvertDataTable<EmployeeLeaveEntry>(dt);

            var result = new DataSourceResult()
            {
                Data = dtfDataGrid,
                Total = dtfDataGrid.Count,
            };

            // DataSourceResult is the shape the Kendo grid reads. AllowGet lets that read arrive
            // as a GET.
            return Json(result, JsonRequestBehavior.AllowGet);
        }



        /// <summary>
        /// Decides one restricted holiday. It is fixed to leave type 1, status "1.00", session
        /// "All", and a single day where FromDate and ToDate both equal HolidayDate.
        /// </summary>
        public ActionResult EmployeeRestrictedHolidayDetails_Click(int EmployeeId, string HolidayDate, bool IsApproved, string ManagerRemarks)
        {
            int LeaveTypeId = 1;
            string LeaveStatus = "1.00";
            string ApplicableSession = "All";
            // Because Remarks starts empty, ManagerRemarks always replaces it further down.
            string Remarks = ""; // Default Remarks
            string FromDate = HolidayDate;
            string ToDate = HolidayDate;
            if (Session["objESSEmployee"] as ESSEmployee == null)
            {
                return RedirectToAction("SessionExpired", "MainPage");
            }

            var objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
            // Only the direct ReportingEmployees list grants access here. The leave-workflow
            // approver list is not consulted.
            if (!objESSEmployee.ReportingEmployees.Contains(EmployeeId.ToString()))
            {
                return Json(new { success = false, ErrorMessage = "Employee does not report to you." });
            }
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
            EmployeeLeaveEntryDAL objSurvey = new EmployeeLeaveEntryDAL();
            EmployeeDAL Emp = new EmployeeDAL();

            DateTime startDate = Convert.ToDateTime(FromDate);
            DateTime endDate = Convert.ToDateTime(ToDate);
            // With both bounds taken from HolidayDate, this check never rejects a request.
            if (Convert.ToDateTime(startDate).Date > Convert.ToDateTime(endDate).Date)
            {
                return Json(new { success = false, ErrorMessage = "From Date should not be greater than To Date." });
            }

            if (string.IsNullOrWhiteSpace(Remarks))
            {
                Remarks = ManagerRemarks;
            }

            LeaveTypeDAL TempobjLeaveType = new LeaveTypeDAL();
            // The leave type is read from the fixed id 1. The same gender and AvailFrom checks as
            // the general leave decision then apply.
            LeaveType objLeaveType = TempobjLeaveType.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));
            var ApplicableGender = objEmployee.Gender;

            if (objLeaveType.Gender != "All" && objLeaveType.Gender != ApplicableGender)
            {
                return Json(new { success = false, ErrorMessage = objLeaveType.LeaveTypeName + " Leave Type is applicable for " + objLeaveType.Gender + " Employees only. So please select " + objLeaveType.Gender + " Employees only." });
            }
            DateTime JoiningDate = Convert.ToDateTime(objEmployee.DOJ);

            DateTime ConfirmationDate = Convert.ToDateTime(objEmployee.DOC);


            if (objLeaveType.AvailFrom == "JoiningDate")
            {

                if (Convert.ToDateTime(startDate) < JoiningDate || Convert.ToDateTime(endDate) < JoiningDate)
                {
                    return Json(new { success = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Date Of Joining'." });
                }

            }
            else if (objLeaveType.AvailFrom == "ConfirmationDate")
            {
                if (Convert.ToDateTime(startDate) < ConfirmationDate || Convert.ToDateTime(endDate) < ConfirmationDate)
                {
                    return Json(new { success = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'." });

                }
            }
            else if (objLeaveType.AvailFrom == "AfterEmploymentCompleted")
            {
                int DiffDays = CommonFunction.DateDiff_int(DateInterval.Day, JoiningDate.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                if (DiffDays < objLeaveType.AvailAfterDaysEmployment)
                {
                    return Json(new { success = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Employment Completion'." });

                }
            }
            string CompanyCode = string.Empty;
            Hashtable AttFields = new Hashtable();
            {
                EmployeeLeaveEntry objShift = new EmployeeLeaveEntry();
                objShift.EmployeeCodes = new ArrayList();
                objShift.EmployeeIds = new ArrayList();
                objShift.LeaveStatus = LeaveStatus;
                objShift.LeaveDuration = 0;
                objShift.EmployeeCodes.Add(EmployeeId.ToString());
                objShift.EmployeeIds.Add(EmployeeId.ToString());
                objShift.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                objShift.LeaveDate = Convert.ToDateTime(startDate).ToString("yyyy-MM-dd");
                objShift.ToDate = Convert.ToDateTime(endDate).ToString("yyyy-MM-dd");

                objShift.IsApproved = Convert.ToInt16(IsApproved);
                objShift.ApprovedBy = objESSEmployee.EmployeeName;
                objShift.Remarks = Remarks;
                objShift.Reason = Remarks;
                objShift.ManagerRemarks = ManagerRemarks;
                objShift.ContactNumber = "";

                objShift.LastModifiedBy = objESSEmployee.EmployeeCode;
                objShift.ApplicableSession = ApplicableSession;
                objShift.LastModifiedDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                objShift.LeaveApplicationStatus = IsApproved ? "Approved" : "Declined";
                objShift.ApprovedDeclinedDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");



                // Restricted holidays skip the attachment, day count, comp-off and notification
                // steps. The returned text alone decides the reply.
                string errormsg = objSurvey.AssignEmployeeLeaveEntryForFinalcialYear(objShift, CompanyCode);

                if (errormsg.Contains("Leave Assigned Successfully"))
                {
                    return Json(new { success = true, IsSuccess = "Employee RestrictedHoliday Updated Successfully." });
                }
                else
                {
                    return Json(new { success = false, ErrorMessage = errormsg });
                }
            }
        }


        /// <summary>
        /// Gives the comp-off page the same lock-day window as the restricted-holiday page. Here
        /// each start date is built as text and parsed.
        /// </summary>
        public ActionResult EmployeeCompOffAccrualDetailsIndex()
        {
            SettingsDAL ObjSettings = new SettingsDAL();
            int LockOnDate = ObjSettings.GetAttendanceLockOnDay();

            DateTime startDate;
            DateTime endDate;
            if (DateTime.Now.Day >= LockOnDate)
            {
                // The text is composed as year-month-day without padding, for example month 3 and
                // lock day 25 give year-3-25, and Convert.ToDateTime parses it.
                startDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + LockOnDate);
                endDate = startDate.AddMonths(1);
            }
            else
            {
                if (DateTime.Now.Month == 1)
                {
                    startDate = Convert.ToDateTime((DateTime.Now.Year - 1) + "-" + 12 + "-" + LockOnDate);
                }
                else
                {
                    startDate = Convert.ToDateTime(DateTime.Now.Year + "-" + (DateTime.Now.Month - 1) + "-" + Math.Min(LockOnDate, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month - 1)));
                }
                endDate = startDate.AddMonths(1);
            }
            ViewBag.FilterFromDate = startDate;
            ViewBag.FilterToDate = endDate;

            return View();
        }

        /// <summary>
        /// Feeds the comp-off grid. It lists grant requests whose WOP_HPDate falls in the range,
        /// for both of the manager's lists. Each row is then given the CompOff value from that
        /// employee's attendance log on that day.
        /// </summary>
        public ActionResult EmployeeCompOffAccrualDetailsIndexAsyc(string strFromDate, string strToDate)
        {
            var objESSEmployee = Session["objESSEmployee"] as ESSEmployee;


            DateTime strStartDate = Convert.ToDateTime(strFromDate).Date;
            var startdate = strStartDate.ToString("yyyy-MM-dd");
            DateTime strEndDate = Convert.ToDateTime(strToDate).Date;
            var enddate = strEndDate.ToString("yyyy-MM-dd");




            string EmployeesCodes = "";
            foreach (string Emp in objESSEmployee.ReportingEmployees)
            {
                EmployeesCodes += Emp + ",";
            }
            // An id present in both lists appears twice in the IN list. This does not repeat any
            // rows.
            foreach (string Emp in objESSEmployee.ReportingEmployeesForLeaveWorkFlowApprover)
            {
                EmployeesCodes += Emp + ",";
            }
            if (EmployeesCodes.EndsWith(","))
            {
                EmployeesCodes = EmployeesCodes.Remove(EmployeesCodes.LastIndexOf(","));

            }

            string strWhere = "";

            strWhere = "Employees.EmployeeId in(" + EmployeesCodes + ")  and WOP_HPDate between #" + startdate + "# and #" + enddate + "#";

            DataGridDAL dgDA = new DataGridDAL();
            string strlimit = "0";
            DataTable dt;
            DataTable dtAtt;

            dt = dgDA.getDataGridRecordsWithMaxRecords("EmployeeCompOffGrantRequest", strWhere, Convert.ToInt16(strlimit), "", "");
            // The added CompOff column holds text copied from attendance rows. Requests with no
            // matching log keep DBNull in it.
            dt.Columns.Add("CompOff", typeof(string));

            // Attendance logs for all the ids are fetched in one call, with the date bounds passed
            // as separate arguments. The loop below then looks them up in memory instead of
            // querying once per request.
            dtAtt = dgDA.getDataGridRecordsWithMaxRecords("AttendanceLogs", "Employees.EmployeeId in(" + EmployeesCodes + ")", Convert.ToInt16(strlimit), startdate, enddate);
            foreach (DataRow dr in dt.Rows)
            {
                var EmpId = dr["EmployeeId"].ToString();
                var AtDate = Convert.ToDateTime(dr["WOP_HPDate"]).ToString("yyyy-MM-dd");
                // DataTable.Select matches on employee id and the yyyy-MM-dd day. If several logs
                // match, FirstOrDefault takes the first.
                var Att = dtAtt.Select("EmployeeId=" + EmpId + " and AttendanceDate='" + AtDate + "'").FirstOrDefault();
                if (Att != null)
                {
                    dr["CompOff"] = Att["CompOff"].ToString();
                }
            }


            List<EmployeeCompOffRequest> EmpLeaveEntry;

            // The enriched rows are mapped to EmployeeCompOffRequest. Total is their full count.
            EmpLeaveEntry = CommonFunction.ConvertDataTable<EmployeeCompOffRequest>(dt);

            var result = new DataSourceResult()
            {
                Data = EmpLeaveEntry,
                Total = EmpLeaveEntry.Count,
            };

            return Json(result, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Records a manager's decision on one comp-off accrual. Access is refused only when the
        /// employee is missing from both reporting lists.
        /// </summary>
        public ActionResult EmployeeCompOffAccrual_Click(int EmployeeId, string WOP_HPDate, bool IsApproved, string LeaveStatus, string ManagerRemarks)
        {
            var objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
            if (!objESSEmployee.ReportingEmployees.Contains(EmployeeId.ToString()) && !objESSEmployee.ReportingEmployeesForLeaveWorkFlowApprover.Contains(EmployeeId.ToString()))
            {
                return Json(new { success = false, ErrorMessage = "Employee does not report to you." });
            }

            Hashtable AttFields = new Hashtable();

            // The leave type is fixed at 2 and the duration at "0". WOP_HPDate is normalised to
            // yyyy-MM-dd before it is stored.
            AttFields.Add("LeaveTypeId", "2");
            AttFields.Add("LeaveStatus", LeaveStatus);
            AttFields.Add("LeaveDuration", "0");
            AttFields.Add("EmployeeId", EmployeeId);
            AttFields.Add("WOP_HPDate", Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd"));

            // An approval stores the manager's code as ApprovedBy, and a decline stores an empty
            // ApprovedBy. The leave paths above store the manager's name instead.
            if (IsApproved)
            {
                AttFields.Add("IsApproved", Convert.ToInt16(true));
                AttFields.Add("ApprovedBy", objESSEmployee.EmployeeCode);
            }
            else
            {
                AttFields.Add("IsApproved", Convert.ToInt16(false));
                AttFields.Add("ApprovedBy", "");
            }

            // ManagerRemarks fills Remarks, ManagerRemarks and Reason alike.
            AttFields.Add("Remarks", ManagerRemarks);
            AttFields.Add("ManagerRemarks", ManagerRemarks);   // the name the method reads for a decision
            AttFields.Add("LastModifiedBy", objESSEmployee.EmployeeCode);
            AttFields.Add("Reason", ManagerRemarks);


            EmployeeLeaveEntryDAL objShift = new EmployeeLeaveEntryDAL();
            objShift.AssignEmployeeCompOffRequest(AttFields, objShift.GetEmployeeCompOffRequestIdByEmployeeIdAndWOP_HPDate(EmployeeId.ToString(), WOP_HPDate), "");   // the request decided, which the method updates by its id

            // The reply always has success set to true, and the decision text travels in the
            // ErrorMessage field.
            return Json(new { success = true, ErrorMessage = "Employee Comp Off Accrual " + (IsApproved ? "Approved" : "Declined") + " Successfully." });

        }
    }
}
