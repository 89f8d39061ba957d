/*
 * Serves the employee self-service comp-off application. ApplyCompOff fills the form's dropdowns
 * and flags from lookup lists, settings and the employee object kept in session under
 * "objESSEmployee". The form posts back to ApplyCompOff_Click, which checks the request against
 * the leave type's gender and availability rules and saves a leave entry through
 * EmployeeLeaveEntryDAL. After a successful save, it emails each listed reporting manager who
 * accepts notifications. CheckActualLeaveStatus returns, as JSON, the day fractions a leave type
 * allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Resources;

using System.Configuration;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using ClassObj = eTimeMate_Library.ClassObj;
using System.Collections;
using System.Data;
using log4net;
using System.Web.Configuration;


namespace SmartOfficePayroll.Controllers
{
    //Session Expire FromWeb_Config File***************************
    [SessionExpire]


    public partial class ApplyController : Controller
    {
        // GET: Apply
        public ActionResult Index()
        {
            return View();
        }

        //Apply Comp off***************************************
        public ActionResult ApplyCompOff()
        {
            ClassObj.ESSEmployee oESSEmployee;


            ListDAL oListDAL = new ListDAL();
            ViewBag.LeaveTypeList = oListDAL.GetItems_SelectListItem("ESS_ExtendedLeaveType", "", false, "", false);
            // The code below reads EmployeeId and other members from this object without a null
            // check, so the session entry must be present and of type ESSEmployee; otherwise the
            // `as` cast yields null and the action throws.
            oESSEmployee = Session["objESSEmployee"] as ClassObj.ESSEmployee;
            // Keeps comp-off dates that are approved and not lapsed, not taken and not yet
            // applied, treating NULL flags the same as 0. The employee filter and the newest-first
            // ordering are both part of this one text.
            string Where = "(IsLapse=0 or IsLapse is null) and (IsLeaveTaken=0 or IsLeaveTaken is null) and (IsApplied=0 or IsApplied is null) and IsApproved=1 and EmployeeId=" + oESSEmployee.EmployeeId + " order by WOP_HPDate desc";
            ViewBag.AvailableCompOffDateList = oListDAL.GetItems_SelectListItem("AvailableCompOffDate", Where, false, "", false);

            List<SelectListItem> ListDetails = new List<SelectListItem>();

            // If a setting fails to load or convert, the empty catch leaves the matching ViewBag
            // flag unset, so the view receives null for it instead of an error.
            try
            {
                SettingsDAL objSettingsDAL = new SettingsDAL();
                ViewBag.SendMailAllReportingManager = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("SendMailAllReportingManager"));

                ViewBag.ShowPresentDaysCompOff = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("ShowPresentDaysCompOff"));
            }
            catch (Exception) { }

            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            // The balance is looked up for leave type id "2" and the current calendar year. The
            // conversion to double sits outside the try block, so a non-numeric balance string
            // makes the action fail.
            string LeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByLeaveTypeId(oESSEmployee.EmployeeCode, "2", DateTime.Now.Year.ToString());
            ViewBag.LeaveBalance = Convert.ToDouble(LeaveBalance);

            if (oESSEmployee.ReportingManagers != null)
            {
                // ReportingManagers is enumerated as DictionaryEntry pairs: each key becomes the
                // option value (the manager id) and each value becomes the visible text.
                foreach (DictionaryEntry oItem in oESSEmployee.ReportingManagers)
                    ListDetails.Add(new SelectListItem { Text = oItem.Value.ToString(), Value = oItem.Key.ToString() });
            }

            ViewBag.ReportingManagersList = ListDetails;

            return View();
        }
        /// <summary>
        /// One logger is shared by every controller instance. writeLog and the raw parameter dump
        /// in ApplyCompOff_Click both write through it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ApplyController));



        /// <summary>
        /// Prefixes the message with the current time. Errors are still written at Info level and
        /// are marked only by the "Error-" prefix.
        /// </summary>
        private void writeLog(String Message, Boolean IsError = false)
        {
            if (!IsError)
                log.Info("{" + DateTime.Now + "}" + Message);
            else
                log.Info("Error-{" + DateTime.Now + "}" + Message);
        }

        [HttpPost]
        public JsonResult ApplyCompOff_Click(string LeaveTypeId, string LeaveTypeName, string FromDate, string ToDate, string LeaveStatus, string LeaveBalance, string Remarks, string ApplicableSession, string ReportingManagersMailIds, string WOP_HPDate)
        {
            // Overwrites ToDate with FromDate, so each application covers a single day and every
            // later use of ToDate sees the same date.
            ToDate = FromDate;
            // Logs every posted value as-is, before any validation runs.
            log.Info(LeaveTypeId + "," + LeaveTypeName + "," + FromDate + "," + ToDate + "," + LeaveStatus + "," + LeaveBalance + "," + Remarks + "," + ApplicableSession + "," + ReportingManagersMailIds + "," + WOP_HPDate);
            try
            {
                if (ModelState.IsValid)
                {

                    ClassObj.ESSEmployee oESSEmployee;
                    oESSEmployee = Session["objESSEmployee"] as ClassObj.ESSEmployee;

                    EmployeeLeaveEntryDAL oEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
                    EmployeeDAL oEmployeeDAL = new EmployeeDAL();

                    //Load Final ReportingManagersMailIds If Empty If Setting is Enabled***********
                    SettingsDAL oSettingsDAL = new SettingsDAL();
                    // When this setting is on and the client sent no managers, the recipient list
                    // is built from the employee's stored reporting managers. These are employee
                    // ids, not mail addresses.
                    Boolean SendMailAllReportingManager = Convert.ToBoolean(oSettingsDAL.LoadVisibleInvisibleOption("SendMailAllReportingManager"));
                    if (SendMailAllReportingManager)
                    {
                        if (string.IsNullOrWhiteSpace(ReportingManagersMailIds))
                        {
                            List<ManagerDetails> ReportingManagerDetails = oEmployeeDAL.LoadReportingManagerByEmployeeId(oESSEmployee.EmployeeId);
                            // Each id is followed by a comma, so ids 12 and 15 give "12,15,". The
                            // trailing empty entry is skipped by the blank check in the send loop
                            // below.
                            foreach (ManagerDetails oItem in ReportingManagerDetails)
                                ReportingManagersMailIds = ReportingManagersMailIds + oItem.EmployeeId + ",";
                        }
                    }

                    // Compares calendar dates only, ignoring any time part in the posted strings.
                    if (Convert.ToDateTime(FromDate).Date > Convert.ToDateTime(ToDate).Date)
                    {
                        return Json(new { Result = false, ErrorMessage = "From Date should not be greater than To Date." });
                    }

                    // A zero balance passes and only a negative one is rejected. A non-numeric
                    // string throws here, and the outer catch returns the exception message.
                    if (Convert.ToDouble(LeaveBalance) < 0)
                    {
                        return Json(new { Result = false, ErrorMessage = "You do not have  balance for this leave type." });
                    }

                    if (string.IsNullOrWhiteSpace(Remarks))
                    {
                        return Json(new { Result = false, ErrorMessage = "Please enter Remark." });
                    }

                    LeaveTypeDAL oLeaveTypeDAL = new LeaveTypeDAL();
                    ClassObj.LeaveType oLeaveType = oLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));
                    string EmployeeGender = oESSEmployee.Gender;
                    // "All" allows any employee. Any other value must equal the session employee's
                    // Gender string exactly, including case.
                    if (oLeaveType.Gender != "All")
                    {
                        if (oLeaveType.Gender != EmployeeGender)
                        {
                            return Json(new { Result = false, ErrorMessage = oLeaveType.LeaveTypeName + " Leave Type is applicable for " + oLeaveType.Gender + " Employees only. So please select " + oLeaveType.Gender + " Employees only." });
                        }
                    }

                    DateTime DOJ = Convert.ToDateTime(oESSEmployee.DOJ);
                    DateTime DOC = Convert.ToDateTime(oESSEmployee.DOC);

                    if (oLeaveType.AvailFrom == "JoiningDate")
                    {
                        // Rejects the request when either date falls before the joining date. The
                        // comparison is strict, so the joining day itself passes and the day
                        // before fails.
                        if (!(Convert.ToDateTime(FromDate) < DOJ || Convert.ToDateTime(ToDate) < DOJ))
                        {
                        }
                        else
                        {
                            return Json(new { Result = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Date Of Joining'." });
                        }
                    }
                    else if (oLeaveType.AvailFrom == "ConfirmationDate")
                    {
                        // Same rule as the joining-date branch, measured against the confirmation
                        // date.
                        if (!(Convert.ToDateTime(FromDate) < DOC || Convert.ToDateTime(ToDate) < DOC))
                        {
                        }
                        else
                        {
                            return Json(new { Result = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'." });
                        }
                    }
                    else if (oLeaveType.AvailFrom == "AfterEmploymentCompleted")
                    {
                        // Counts days employed from the joining date up to today, not up to the
                        // leave date. For example, 89 days against an AvailAfterDaysEmployment of
                        // 90 is rejected. Any AvailFrom value other than these three skips the
                        // date checks entirely.
                        Int32 EmploymentCompletedInDays = CommonFunction.DateDiff_int(DateInterval.Day, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));

                        if (EmploymentCompletedInDays < oLeaveType.AvailAfterDaysEmployment)
                        {
                            return Json(new { Result = false, ErrorMessage = "You cannot avail this leave type due to AvailFrom 'After Employment Completion'." });
                        }
                    }
                    Int32 EmployeeId = Convert.ToInt16(oESSEmployee.EmployeeId);
                    //Save Data
                    EmployeeLeaveEntry newEmployeeLeaveEntry = new EmployeeLeaveEntry();
                    // The entry holds lists so one entry can serve several employees. Here both
                    // lists receive the same single employee id string.
                    newEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
                    newEmployeeLeaveEntry.EmployeeIds = new ArrayList();

                    newEmployeeLeaveEntry.LeaveStatus = LeaveStatus;
                    // The duration is sent as 0, and the fraction of the day travels in
                    // LeaveStatus instead.
                    newEmployeeLeaveEntry.LeaveDuration = 0;

                    newEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeId.ToString());

                    newEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
                    newEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                    newEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                    newEmployeeLeaveEntry.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");

                    // Convert.ToInt16(false) is 0, so the entry is saved unapproved with an empty
                    // approver, waiting for a manager's decision.
                    newEmployeeLeaveEntry.IsApproved = Convert.ToInt16(false);
                    newEmployeeLeaveEntry.ApprovedBy = "";

                    newEmployeeLeaveEntry.Remarks = Remarks;
                    newEmployeeLeaveEntry.Reason = Remarks;
                    newEmployeeLeaveEntry.ContactNumber = "";
                    newEmployeeLeaveEntry.LastModifiedBy = oESSEmployee.LoginName;
                    newEmployeeLeaveEntry.ApplicableSession = ApplicableSession;
                    newEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    newEmployeeLeaveEntry.LeaveApplicationStatus = "Applied";
                    // Unlike LastModifiedDate, AppliedDate keeps seconds. Both are stored as
                    // formatted strings.
                    newEmployeeLeaveEntry.AppliedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    // The worked-on holiday date is optional. When it is blank, the field is left
                    // unset rather than given an empty date.
                    if (!string.IsNullOrWhiteSpace(WOP_HPDate))
                    {
                        newEmployeeLeaveEntry.WOP_HPDate = Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd");
                    }

                    // The outcome is carried only in the returned text. A "been locked" message
                    // and any text without "Leave Assigned Successfully" are both passed back as
                    // the error, and no mail is sent in either case.
                    string Result = oEmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryForFinalcialYear(newEmployeeLeaveEntry, "");

                    if (Result.Contains("been locked"))
                    {
                        return Json(new { Result = false, ErrorMessage = Result });
                    }

                    if (!Result.Contains("Leave Assigned Successfully"))
                    {
                        return Json(new { Result = false, ErrorMessage = Result });
                    }

                    if (!string.IsNullOrWhiteSpace(ReportingManagersMailIds))
                    {
                        // Each non-blank entry is parsed as a 16-bit integer id and looked up. A
                        // non-numeric entry throws, and the outer catch turns it into an error
                        // response.
                        foreach (string ReportingManagers in ReportingManagersMailIds.Split(','))
                        {
                            if (string.IsNullOrWhiteSpace(ReportingManagers))
                                continue;
                            Staff oSendEmployee = oEmployeeDAL.GetEmployeeDetails(Convert.ToInt16(ReportingManagers));
                            // Mail is sent only when the manager has a non-empty address and a
                            // notification flag that converts to true.
                            if (oSendEmployee.Email != "" && Convert.ToBoolean(oSendEmployee.IsRecieveNotification))
                            {
                                string emailMessage = "";

                                //Header
                                emailMessage = "";
                                emailMessage = emailMessage + "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";
                                // The manager and employee names are inserted as stored. Only the
                                // posted leave type name and remarks are HTML-encoded further
                                // down.
                                emailMessage = emailMessage + "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + oSendEmployee.EmployeeName + ",</td></tr><tr><td><br />" + oESSEmployee.EmployeeName + " has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";

                                //Details
                                emailMessage = emailMessage + "<table align='center'>";
                                emailMessage = emailMessage + "<tr><td> EmployeeCode</td><td>" + oESSEmployee.EmployeeCode + "</td> </tr>";
                                emailMessage = emailMessage + "<tr><td> EmployeeName</td><td>" + oESSEmployee.EmployeeName + "</td> </tr>";
                                emailMessage = emailMessage + "<tr><td> LeaveType</td><td>" + HttpUtility.HtmlEncode(LeaveTypeName) + "</td> </tr>";
                                emailMessage = emailMessage + "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                emailMessage = emailMessage + "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                emailMessage = emailMessage + "<tr><td> Number of days</td><td>" + CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + "</td> </tr>";
                                emailMessage = emailMessage + "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                emailMessage = emailMessage + "</table>";


                                emailMessage = emailMessage + " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";


                                // The SMTP settings are reloaded for each recipient inside the
                                // loop.
                                SMTPMailSetting obj = oSettingsDAL.GetMailSettingsDetails();
                                string Subject = "Vacation Plan From " + FromDate + " To " + ToDate;
                                // The send result is only logged. A failed mail does not change
                                // the JSON response, because the leave entry is already saved.
                                string MessageSts = CommonFunction.SendmailString_Async(obj.email, obj.SMTPHost, Convert.ToInt16(obj.Port), Convert.ToBoolean(obj.EnableSSL), obj.DisplayName, obj.SMTPUserName, obj.SMTPPassword, oSendEmployee.Email, Subject, emailMessage, true, false, "");
                                writeLog("Mail Status For Employee - " + oSendEmployee.Email + "--->" + MessageSts);
                            }
                        }
                    }

                    // Matches "success" in any case against the same save message checked above.
                    if (Result.ToLower().Contains("success"))
                    {
                        return Json(new { Result = true, SuccessMessage = "CompOff Applied Successfully." });
                    }
                    else
                    {
                        return Json(new { Result = false, ErrorMessage = Result });
                    }
                }
                else
                {
                    // Joins every model-binding error into one newline-separated message for the
                    // client.
                    var errorMessage = string.Join(Environment.NewLine, ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));
                    return Json(new { Result = false, ErrorMessage = errorMessage });
                }
            }
            catch (Exception ex)
            {
                // Any exception, including failed date or number conversions, is returned as its
                // message with Result false.
                return Json(new { Result = false, ErrorMessage = ex.Message });
            }
        }

        //Check Leave Status ***************************************
        [HttpPost]
        public JsonResult CheckActualLeaveStatus(int LeaveTypeId)
        {
            string LeaveStatus = "";
            List<SelectListItem> ListDetails = new List<SelectListItem>();
            EmployeeLeaveEntryDAL oEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
            // The returned text is a comma-separated list of allowed fractions such as "1,0.5".
            LeaveStatus = oEmployeeLeaveEntryDAL.GetApplicableLeaveStatus(Convert.ToInt16(LeaveTypeId));
            if (!string.IsNullOrWhiteSpace(LeaveStatus))
            {
                string StatusName = "";
                // Blank entries, for example from a trailing comma, are skipped.
                foreach (string Status in LeaveStatus.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(Status))
                    {
                        if (Status == "1")
                        {
                            StatusName = "Full Day";
                        }
                        else if (Status == "0.5")
                        {
                            StatusName = "Half Day";
                        }
                        else if (Status == "0.25")
                        {
                            StatusName = "Quater Day";
                        }
                        // A value other than "1", "0.5" or "0.25" keeps the text of the previous
                        // item, or empty text if it comes first, while still using its own value.
                        ListDetails.Add(new SelectListItem { Text = StatusName.ToString(), Value = Status.ToString() });
                    }
                }
            }
            else
            {
                // When the leave type has no stored statuses, all three fractions are offered.
                ListDetails.Add(new SelectListItem { Text = "Full Day", Value = "1" });
                ListDetails.Add(new SelectListItem { Text = "Half Day", Value = "0.5" });
                ListDetails.Add(new SelectListItem { Text = "Quater Day", Value = "0.25" });
            }
            // AllowGet permits GET serialization, but the HttpPost attribute still limits this
            // action to POST requests.
            return Json(ListDetails, JsonRequestBehavior.AllowGet);
        }
    }
}
