/*
 * Serves employee self-service leave requests. It stores a leave attachment, and it validates and
 * saves a leave application, then mails notifiers and reporting managers. It works out day counts
 * and remaining balances for the signed-in employee or for a delegate employee. It reads the
 * calculated overtime and presence for one attendance date, and it fills the reporting-manager
 * list for the comp-off view. Most actions read the signed-in employee from
 * Session["objESSEmployee"], and the balance actions first map a from-date to a leave year through
 * GetLeaveYearAsPerFromDate. LeaveStatus acts throughout as a per-day multiplier, so a value below
 * 1 marks a part-day request and the day count is the inclusive day span times LeaveStatus.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using Kendo.Mvc.Extensions;
using SmartOfficePayroll.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;


namespace SmartOfficePayroll.Controllers
{

    public partial class ApplyController : Controller
    {

        #region Leave

        /// <summary>
        /// NoStore with zero duration keeps the upload reply out of any cache. The action always
        /// answers with a FileName JSON object sent as text/plain. FileName is empty when no file
        /// was posted or the extension was rejected, and it is the stored name otherwise.
        /// </summary>
        [OutputCache(NoStore = true, Duration = 0)]
        public ActionResult SaveLeaveRequestAttachment(IEnumerable<HttpPostedFileBase> UploadFiles)
        {
            string fileName = "";
            // Only the first posted file is handled, and any further files in the request are
            // ignored.
            var file = UploadFiles.FirstOrDefault();
            if (file != null)
            {
                // GetExtension keeps the leading dot, for example ".pdf", and returns an empty
                // string when the name has no dot. Trimming stops trailing spaces from getting
                // past the checks below.
                string ext = System.IO.Path.GetExtension(file.FileName).Trim();
                string[] blockedExtensions = { ".aspx", ".asp", ".ashx", ".asmx", ".asax", ".ascx", ".axd", ".asa", ".cer", ".cdx", ".master", ".svc", ".rem", ".soap", ".cshtml", ".vbhtml", ".config", ".cs", ".vb", ".dll", ".exe", ".com", ".scr", ".msi", ".bat", ".cmd", ".ps1", ".vbs", ".hta", ".php", ".jsp", ".html", ".htm", ".shtml", ".shtm", ".stm", ".xhtml", ".svg", ".js" };
                // A file is rejected in two cases: its lower-cased extension is in the list, or
                // any character after the dot is not a letter or digit. For example, ".PDF"
                // becomes ".pdf", which is not listed and is all letters, so it is accepted. An
                // empty extension also passes both tests, because Skip(1) leaves nothing for All
                // to check, so such a file is saved with a bare timestamp name.
                if (blockedExtensions.Contains(ext.ToLowerInvariant()) || !ext.Skip(1).All(char.IsLetterOrDigit))
                {
                    // A rejection returns the same shape as a success, so the caller tells the two
                    // apart only by the empty FileName.
                    return Json(new { FileName = "" }, "text/plain");
                }

                // The stored name is the local time to the second, written as fourteen digits from
                // year to second, followed by the original extension. The client's own file name
                // is not kept.
                fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ext;
                System.IO.FileInfo fInfo = new System.IO.FileInfo(fileName);
                // FileInfo.Name returns only the final path segment. The generated name has no
                // directory part, so the value stays the same.
                fileName = fInfo.Name;


                // By default, attachments go to a folder under the application base directory.
                string serverPath = System.AppDomain.CurrentDomain.BaseDirectory + "EmployeeLeaveAttachment\\";

                eTimeMate_Library.Data_Access_Layler.SettingsDAL objSettings = new eTimeMate_Library.Data_Access_Layler.SettingsDAL();
                // In cloud mode the folder becomes the per-account root plus the session's DBName,
                // which keeps each database's attachments apart. Session["DBName"] must be set on
                // this path, or ToString fails on null.
                bool IsCloud = objSettings.GetCloudApp();
                if (IsCloud)
                {
                    serverPath = objSettings.GetRootAllAccountAppFolder() + Session["DBName"].ToString() + "\\EmployeeLeaveAttachment\\";
                }




                // SaveAs writes into serverPath as it is, and nothing here creates the folder, so
                // it must already exist.
                file.SaveAs(serverPath + fileName); // save file with unique name in server

            }

            return Json(new { FileName = fileName }, "text/plain");
        }


        /// <summary>
        /// Every argument arrives as a string and is converted inside the method. A bad number or
        /// date ends in the outer catch and comes back as a failure message. The checks run in a
        /// fixed order and the first one that fails returns. Only after all of them pass is the
        /// entry saved and are mails sent.
        /// </summary>
        public JsonResult ApplyEmployeeLeave_Click(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string LeaveSubCategory, string LeaveBalance, string Remarks, string ApplicableSession, string ReportingManagersMailIds, string NotifierMailIds="")
        {
            try
            {
                if (ModelState.IsValid)
                {
                    EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                    // The leave is recorded for the employee named by EmployeeId. The sender name,
                    // LastModifiedBy and mail signature come from the session employee, so the two
                    // can differ when one person applies for another.
                    Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
                    EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL();
                    ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    eTimeMate_Library.Data_Access_Layler.LeaveTypeDAL _dal = new eTimeMate_Library.Data_Access_Layler.LeaveTypeDAL();
                    // LeaveTypeId is parsed as a 16-bit integer. A value outside that range throws
                    // and is reported through the catch.
                    LeaveType _classObj = _dal.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));


                    // This value stays empty and is passed as the final argument of every mail
                    // call below.
                    string isFileUploadedSuccessfully = "";
                    // LeaveStatus must be present before it is parsed as a number further down. An
                    // empty or blank value stops here.
                    if (string.IsNullOrWhiteSpace(LeaveStatus))
                    {
                        return Json(new { IsSuccess = false, message = "Please select Leave Status." });
                    }

                    // Only the date parts are compared, so times of day are ignored and a
                    // single-day request, with equal dates, is allowed.
                    if (Convert.ToDateTime(FromDate).Date > Convert.ToDateTime(ToDate).Date)
                    {
                        return Json(new { IsSuccess = false, message = "From Date should not be greater than To Date." });
                    }

                    // A part-day multiplier such as 0.5 must name one session. "All" is accepted
                    // only when LeaveStatus is 1 or more.
                    if (Convert.ToDouble(LeaveStatus) < 1 && ApplicableSession == "All")
                    {
                        return Json(new { IsSuccess = false, message = "Please select the Session either Session1 or Session2." });
                    }

                    /* Check Leave Balance < 0 and IsAllowNegativeBalance==false -> Not Save */
                    if (Convert.ToDouble(LeaveBalance) < 0 && !Convert.ToBoolean(_classObj.IsAllowNegativeBalance))
                    {
                        // The check uses the LeaveBalance argument as passed, not a recomputed
                        // figure. A balance of exactly 0 still passes, and any negative value
                        // fails unless the leave type allows a negative balance.
                        return Json(new { IsSuccess = false, message = "You do not have  balance for this leave type." });
                    }

                    // Remarks is required because it is stored as both Remarks and Reason on the
                    // entry and is shown in every mail.
                    if (string.IsNullOrWhiteSpace(Remarks))
                    {
                        return Json(new { IsSuccess = false, message = "Please enter Remark." });
                    }



                    /* if LeaveType does not apply to employee.gender->not save */
                    if (_classObj.Gender != "All" && _classObj.Gender != objEmployee.Gender)
                    {
                        // A leave type with Gender "All" fits everyone. Otherwise its Gender
                        // string must equal the employee's Gender exactly, and the message repeats
                        // the type's gender.
                        return Json(new { IsSuccess = false, message = _classObj.LeaveTypeName + " Leave Type is applicable for " + _classObj.Gender + " Employees only. So please select " + _classObj.Gender + " Employees only." });
                    }

                    DateTime DOJ = Convert.ToDateTime(objEmployee.DOJ);
                    DateTime DOC = Convert.ToDateTime(objEmployee.DOC);
                    // For JoiningDate and ConfirmationDate, both FromDate and ToDate must fall on
                    // or after the employee's date. Any AvailFrom value other than the three named
                    // here applies no restriction.
                    if (_classObj.AvailFrom == "JoiningDate")
                    {
                        if (Convert.ToDateTime(FromDate) < DOJ || Convert.ToDateTime(ToDate) < DOJ)
                        {
                            return Json(new { IsSuccess = false, message = "You cannot avail this leave type due to AvailFrom 'After Date Of Joining'." });
                        }
                    }
                    else if (_classObj.AvailFrom == "ConfirmationDate")
                    {
                        if (Convert.ToDateTime(FromDate) < DOC || Convert.ToDateTime(ToDate) < DOC)
                        {
                            return Json(new { IsSuccess = false, message = "You cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'." });
                        }
                    }
                    else if (_classObj.AvailFrom == "AfterEmploymentCompleted")
                    {
                        // This rule counts days from joining to today, not to the leave start.
                        // With AvailAfterDaysEmployment at 180 and joining 100 days ago, the
                        // request fails whatever dates were chosen.
                        long _days = CommonFunction.DateDiff_int(DateInterval.Day, DOJ.ToString("yyyy-MM-dd"), System.DateTime.Now.ToString("yyyy-MM-dd"));
                        if (_days < _classObj.AvailAfterDaysEmployment)
                        {
                            return Json(new { IsSuccess = false, message = "You cannot avail this leave type due to AvailFrom 'After Employment Completion'." });
                        }
                    }

                    bool IsLeaveUnlimited = false;
                    // An employee flagged as unlimited skips the monthly cap below, while every
                    // other check still applies.
                    IsLeaveUnlimited = objEmployeeDAL.IsCTakeUnlimitedLe(EmployeeId.ToString());

                    /* If MaxTakePerMonth Limit for leave type greater than Zero */
                    if (_classObj.MaxTakePerMonth > 0 && !IsLeaveUnlimited)
                    {
                        // The monthly window is always FromDate's calendar month, written as
                        // year-month-01 to year-month-last day with the month unpadded. The
                        // already-recorded count for that window comes back from
                        // GetEmployeeLeaveCountByDate.
                        DateTime dtMax = Convert.ToDateTime(FromDate);
                        string min = dtMax.Year + "-" + dtMax.Month + "-01";
                        string max = dtMax.Year + "-" + dtMax.Month + "-" + DateTime.DaysInMonth(dtMax.Year, dtMax.Month);
                        DateTime ApplyToDate = Convert.ToDateTime(ToDate);
                        double count = objDAL.GetEmployeeLeaveCountByDate(EmployeeId.ToString(), _classObj.LeaveTypeId.ToString(), min, max);
                        // Both branches add the whole requested span times LeaveStatus. They
                        // differ only in passing the formatted or the raw FromDate string, so a
                        // span that crosses a month end is charged entirely to FromDate's month.
                        // For example, an existing count of 2, plus 3 days at 0.5 (1.5), gives
                        // 3.5, which fails against a cap of 3.
                        if (dtMax.Month == ApplyToDate.Month && dtMax.Year == ApplyToDate.Year)
                        {
                            count = count + ((CommonFunction.DateDiff(DateInterval.Day, dtMax.ToString("yyyy-MM-dd"), ApplyToDate.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(LeaveStatus));
                        }
                        else
                        {
                            count = count + ((CommonFunction.DateDiff(DateInterval.Day, FromDate, ApplyToDate.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(LeaveStatus));
                        }

                        // Reaching the cap exactly is allowed, and only a total above
                        // MaxTakePerMonth is refused.
                        if (count > _classObj.MaxTakePerMonth)
                        {
                            return Json(new { IsSuccess = false, message = "you cannot avail this leave type due to max take Limit." });
                        }
                    }

                    // The DAL works this figure out from the employee, the date range and the
                    // multiplier. It is stored unchanged on the entry as BetweenDaysCount.
                    double BetweenDays = objDAL.IsHolidayWeekOffExistsBetweenFindDays(Convert.ToInt32(EmployeeId), Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate), Convert.ToDouble(LeaveStatus));
                    string exceptionMessageFinal = string.Empty;
                    Hashtable Dates = new Hashtable();
                    EmployeeLeaveEntry objEntry = new EmployeeLeaveEntry();
                    // The entry carries lists of employees, but here both lists hold the single
                    // EmployeeId value, with the id also used as the code.
                    objEntry.EmployeeCodes = new ArrayList();
                    objEntry.EmployeeIds = new ArrayList();
                    objEntry.LeaveStatus = LeaveStatus;
                    // The duration is left at 0 here, together with the between-days count handed
                    // to the DAL.
                    objEntry.LeaveDuration = 0;
                    objEntry.BetweenDaysCount = BetweenDays;
                    objEntry.EmployeeCodes.Add(EmployeeId.ToString());
                    objEntry.EmployeeIds.Add(EmployeeId.ToString());
                    objEntry.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                    objEntry.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                    objEntry.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                    // A new request is stored as not approved, which is 0 from
                    // Convert.ToInt16(false), with no approver and the status "Applied".
                    objEntry.IsApproved = Convert.ToInt16(false);
                    objEntry.ApprovedBy = "";
                    objEntry.Remarks = Remarks;
                    objEntry.Reason = Remarks;
                    objEntry.LeaveSubCategory = LeaveSubCategory;
                    objEntry.ContactNumber = "";
                    // The audit name is taken from the session employee in the form "Name(Code)".
                    objEntry.LastModifiedBy = employee.EmployeeName + "(" + employee.EmployeeCode + ")";
                    objEntry.ApplicableSession = ApplicableSession;
                    objEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    objEntry.LeaveApplicationStatus = "Applied";

                    // AppliedDate keeps seconds, while LastModifiedDate above stops at minutes.
                    objEntry.AppliedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    // The save result is read as text. An empty string, or any text containing
                    // "Success", counts as saved, and anything else is returned to the client as
                    // the error.
                    string msg = objDAL.AssignEmployeeLeaveEntryForFinalcialYear(objEntry, "");

                    if (!string.IsNullOrWhiteSpace(msg) && !msg.Contains("Success"))
                    {
                        return Json(new { IsSuccess = false, message = msg });
                    }
                    else
                    {

                        /* Send Mail to notifiers */
                        foreach (string NotifierMailId in (NotifierMailIds ?? "").Split(new char[] { ',' }))
                        {
                            // NotifierMailIds is split on commas, with null treated as empty, and
                            // blank pieces are skipped. Each address gets its own mail, and mail
                            // settings are fetched again for every address.
                            if (NotifierMailId.Trim() != "")
                            {

                                string designation = "";
                                designation = "";
                                // The body is built as HTML tables. Remarks is HTML-encoded
                                // because it is free text typed by the user.
                                designation += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";
                                designation += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear Sir,</td></tr><tr><td><br />" + objEmployee.EmployeeName + " has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                                designation += "<table align='center'>";
                                designation += "<tr><td> LeaveType</td><td>" + _classObj.LeaveTypeName + "</td> </tr>";
                                designation += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                designation += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";

                                // The day count is the inclusive calendar span times LeaveStatus.
                                // For example, three dates at 0.5 show 1.5. The holiday and
                                // week-off figure worked out earlier is not applied to this count.
                                designation += "<tr><td> Number of days</td><td>" + ((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1) * Convert.ToDouble(LeaveStatus)) + "</td> </tr>";
                                designation += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";

                                designation += "</table>";
                                designation += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";


                                eTimeMate_Library.ClassObj.SMTPMailSetting objMaildetail = objSettingsDAL.GetMailSettingsDetails();
                                // The subject uses the raw FromDate and ToDate strings as
                                // received, while the body shows them as dd-MMM-yyyy.
                                string subject = "Vacation Plan From " + FromDate + " To " + ToDate;
                                string result = CommonFunction.SendmailString_Async(objMaildetail.email, objMaildetail.SMTPHost, Convert.ToInt16(objMaildetail.Port), Convert.ToBoolean(objMaildetail.EnableSSL), objMaildetail.DisplayName, objMaildetail.SMTPUserName, objMaildetail.SMTPPassword, NotifierMailId, subject, designation, true, false, isFileUploadedSuccessfully);

                                // The send result is only written to the log, so a failed notifier
                                // mail does not change the reply.
                                writeLog("Mail Status For Notifier - " + NotifierMailId + "--->" + result, false);

                            }

                        }


                        /* If Employees ReportingManagersMails has Values-> Notification Mails*/
                        if (!string.IsNullOrWhiteSpace(ReportingManagersMailIds))
                        {
                            // Mail to managers is sent only when the IsLeaveNotificationMail
                            // option is on. Either way the action then reports success.
                            bool IsLeaveNotificationMail = Convert.ToBoolean(new SettingsDAL().LoadVisibleInvisibleOption("IsLeaveNotificationMail"));
                            string result1 = "-";
                            if (IsLeaveNotificationMail)
                            {

                                bool IsGMeetUser = false;
                                // A missing IsGMeetUser session value means false.
                                if (Session["IsGMeetUser"] != null)
                                {
                                    IsGMeetUser = Convert.ToBoolean(Session["IsGMeetUser"]);
                                }

                                // IsViewSubjectMail only changes the row label. The value shown is
                                // the employee code in both cases.
                                bool IsViewSubjectMail = Convert.ToBoolean(new SettingsDAL().LoadVisibleInvisibleOption("IsViewSubjectMail"));
                                string designation = "";
                                designation = "";
                                designation += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td> Dear Sir,</td></tr><tr><td><br />The following employee has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                                designation += "<table align='center'>";
                                if (IsViewSubjectMail)
                                {
                                    designation += "<tr><td> Subject</td><td> " + employee.EmployeeCode + "</td> </tr>";
                                }
                                else
                                {
                                    designation += "<tr><td> Employee Code</td><td> " + employee.EmployeeCode + "</td> </tr>";
                                }
                                designation += "<tr><td> Employee Name</td><td> " + employee.EmployeeName + "</td> </tr>";
                                designation += "<tr><td> LeaveType</td><td>" + _classObj.LeaveTypeName + "</td> </tr>";
                                designation += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                designation += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";

                                designation += "<tr><td> Number of days</td><td>" + ((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1) * Convert.ToDouble(LeaveStatus)) + "</td> </tr>";
                                designation += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                designation += "</table>";
                                designation += "<table align='center'><tr><td>Thank You</td></tr><tr><td>" + employee.EmployeeName + " - " + employee.EmployeeCode + "</td></tr></table>";

                                designation += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /><br /> Note: This is an auto-generated mail do not reply.</td></tr></table>";

                                string _googleMeetLink = "";
                                if (IsGMeetUser)
                                {
                                    // A new CommonController instance makes the meet link. A null
                                    // or blank result leaves the link out of the body and selects
                                    // the plain send below.
                                    _googleMeetLink = new CommonController().CreatedGoogleMeetLink()?.Trim();
                                    if (!string.IsNullOrWhiteSpace(_googleMeetLink))
                                    {
                                        designation += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /><br /> <a href='" + _googleMeetLink + "' target='_blank'>Google Meet Url</a></td></tr></table>";
                                    }
                                }

                                designation += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /><br /> Note: This is an auto-generated mail do not reply.</td></tr></table>";

                                eTimeMate_Library.ClassObj.SMTPMailSetting objMaildetail = objSettingsDAL.GetMailSettingsDetails();

                                // sLeaveName starts as null, and string concatenation treats null
                                // as empty. Every comma-separated id in LeaveTypeId adds its name
                                // and a trailing comma, so a single id "3" gives "Name,". The
                                // LeaveStatus test always holds here, because an empty status was
                                // rejected earlier.
                                string sLeaveName = null;
                                string subject = "";
                                if (LeaveStatus != "")
                                {
                                    foreach (string leavetype in LeaveTypeId.Split(','))
                                    {
                                        sLeaveName += _dal.GetLeaveName(leavetype) + ",";
                                    }
                                }
                                // "All" gives a subject with the full date range. Any other
                                // session gives a subject with FromDate alone, labelled Session1
                                // for "FN" and Session2 for every other value. Both non-"All"
                                // branches build the same text.
                                if (ApplicableSession == "All")
                                {
                                    subject = "Leave Application from " + employee.EmployeeName + "(" + employee.EmployeeCode + ")" + " as " + sLeaveName + " from " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + " " + Session["CompanyName"] + " - " + Session["Location"] + " paid leave";
                                }
                                else if (ApplicableSession == "FN")
                                {
                                    subject = "Leave Application from " + employee.EmployeeName + "(" + employee.EmployeeCode + ")" + " as " + sLeaveName + " on " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " Session" + (ApplicableSession == "FN" ? "1" : "2") + " " + Session["CompanyName"] + " - " + Session["Location"] + "  paid leave. Please approve!";
                                }
                                else
                                {
                                    subject = "Leave Application from " + employee.EmployeeName + "(" + employee.EmployeeCode + ")" + " as " + sLeaveName + " on " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " Session" + (ApplicableSession == "FN" ? "1" : "2") + " " + Session["CompanyName"] + " - " + Session["Location"] + "  paid leave. Please approve!";
                                }


                                if (IsGMeetUser && !string.IsNullOrWhiteSpace(_googleMeetLink))
                                {
                                    // The whole ReportingManagersMailIds string goes to a single
                                    // send call, unlike notifiers, who are mailed one by one. The
                                    // meet variant takes the subject twice.
                                    result1 = CommonFunction.SendmailString_GMeetURLAsync(objMaildetail.email, objMaildetail.SMTPHost, Convert.ToInt16(objMaildetail.Port), Convert.ToBoolean(objMaildetail.EnableSSL), objMaildetail.DisplayName, objMaildetail.SMTPUserName, objMaildetail.SMTPPassword, ReportingManagersMailIds, subject, subject, designation, true, false, isFileUploadedSuccessfully);
                                }
                                else
                                {
                                    result1 = CommonFunction.SendmailString_Async(objMaildetail.email, objMaildetail.SMTPHost, Convert.ToInt16(objMaildetail.Port), Convert.ToBoolean(objMaildetail.EnableSSL), objMaildetail.DisplayName, objMaildetail.SMTPUserName, objMaildetail.SMTPPassword, ReportingManagersMailIds, subject, designation, true, false, isFileUploadedSuccessfully);
                                }


                                // Only the combined result is logged, without the addresses.
                                writeLog("Mail Status For Supervisor -" + "--->" + result1, false);

                            }


                            // Success is reported once the entry is saved, whether or not the mail
                            // went out.
                            return Json(new { IsSuccess = true, message = "Leave Applied Successfully." });


                        }
                        else  //if Employees ReportingManagersMails are null->Eg: This employee(Admin) hasn't assigned to Reporting managers
                        {
                            bool IsLeaveNotificationMail = Convert.ToBoolean(new SettingsDAL().LoadVisibleInvisibleOption("IsLeaveNotificationMail"));
                            string result1 = "-";
                            if (IsLeaveNotificationMail)
                            {
                                bool IsGMeetUser = false;
                                if (Session["IsGMeetUser"] != null)
                                {
                                    IsGMeetUser = Convert.ToBoolean(Session["IsGMeetUser"]);
                                }

                                bool IsViewSubjectMail = Convert.ToBoolean(new SettingsDAL().LoadVisibleInvisibleOption("IsViewSubjectMail"));
                                string designation = "";
                                designation = "";
                                designation += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td> Dear Sir,</td></tr><tr><td><br />The following employee has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                                designation += "<table align='center'>";
                                if (IsViewSubjectMail)
                                {
                                    designation += "<tr><td> Subject</td><td> " + employee.EmployeeCode + "</td> </tr>";
                                }
                                else
                                {
                                    designation += "<tr><td> Employee Code</td><td> " + employee.EmployeeCode + "</td> </tr>";
                                }
                                designation += "<tr><td> Employee Name</td><td> " + employee.EmployeeName + "</td> </tr>";
                                designation += "<tr><td> LeaveType</td><td>" + _classObj.LeaveTypeName + "</td> </tr>";
                                designation += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                designation += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";

                                designation += "<tr><td> Number of days</td><td>" + ((CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1) * Convert.ToDouble(LeaveStatus)) + "</td> </tr>";
                                designation += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                designation += "</table>";

                                string _googleMeetLink = "";

                                if (IsGMeetUser)
                                {
                                    _googleMeetLink = new CommonController().CreatedGoogleMeetLink()?.Trim();
                                    if (!string.IsNullOrWhiteSpace(_googleMeetLink))
                                    {
                                        designation += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /><br /> <a href='" + _googleMeetLink + "' target='_blank'>Google Meet Url</a></td></tr></table>";
                                    }
                                }

                                // The signature block comes last in this branch, after any meet
                                // link.
                                designation += "<table align='center'><tr><td>Thank You</td></tr><tr><td>" + employee.EmployeeName + " - " + employee.EmployeeCode + "</td></tr></table>";


                                eTimeMate_Library.ClassObj.SMTPMailSetting objMaildetail = objSettingsDAL.GetMailSettingsDetails();

                                string sLeaveName = null;
                                string subject = "";
                                if (LeaveStatus != "")
                                {
                                    foreach (string leavetype in LeaveTypeId.Split(','))
                                    {
                                        sLeaveName += _dal.GetLeaveName(leavetype) + ",";
                                    }
                                }
                                // The same session rule builds the subject here: a full range for
                                // "All", otherwise Session1 or Session2 on FromDate.
                                if (ApplicableSession == "All")
                                {
                                    subject = "Leave Application from " + employee.EmployeeName + "(" + employee.EmployeeCode + ")" + " as " + sLeaveName + " from " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + " " + Session["CompanyName"] + " - " + Session["Location"] + "  paid leave";
                                }
                                else if (ApplicableSession == "FN")
                                {
                                    subject = "Leave Application from " + employee.EmployeeName + "(" + employee.EmployeeCode + ")" + " as " + sLeaveName + " on " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " Session" + (ApplicableSession == "FN" ? "1" : "2") + " " + Session["CompanyName"] + " - " + Session["Location"] + "  paid leave. Please approve!";
                                }
                                else
                                {
                                    subject = "Leave Application from " + employee.EmployeeName + "(" + employee.EmployeeCode + ")" + " as " + sLeaveName + " on " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " Session" + (ApplicableSession == "FN" ? "1" : "2") + " " + Session["CompanyName"] + " - " + Session["Location"] + "  paid leave. Please approve!";
                                }

                                if (IsGMeetUser && !string.IsNullOrWhiteSpace(_googleMeetLink))
                                {
                                    result1 = CommonFunction.SendmailString_GMeetURLAsync(objMaildetail.email, objMaildetail.SMTPHost, Convert.ToInt16(objMaildetail.Port), Convert.ToBoolean(objMaildetail.EnableSSL), objMaildetail.DisplayName, objMaildetail.SMTPUserName, objMaildetail.SMTPPassword, ReportingManagersMailIds, subject, subject, designation, true, false, isFileUploadedSuccessfully);
                                }
                                else
                                {
                                    result1 = CommonFunction.SendmailString_Async(objMaildetail.email, objMaildetail.SMTPHost, Convert.ToInt16(objMaildetail.Port), Convert.ToBoolean(objMaildetail.EnableSSL), objMaildetail.DisplayName, objMaildetail.SMTPUserName, objMaildetail.SMTPPassword, ReportingManagersMailIds, subject, designation, true, false, isFileUploadedSuccessfully);
                                }

                            }

                            // As in the manager branch, the result of the send does not affect the
                            // reply.
                            return Json(new { IsSuccess = true, message = "Leave Applied Successfully." });
                        }




                    }



                }
                else
                {
                    // All model-binding errors are joined with newlines into one message.
                    string err = string.Join(Environment.NewLine, ModelState.Values.SelectMany(v => v.Errors)
                            .Select(e => e.ErrorMessage));
                    return Json(new { IsSuccess = false, message = err });
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an unparsable number or date or a missing session value,
                // becomes a failure reply carrying the exception text.
                return Json(new { IsSuccess = false, message = ex.Message });
            }
        }

        /// <summary>
        /// Passing "0" tells ChangeDaysAndBalanceByYear to use the signed-in employee.
        /// </summary>
        public JsonResult ChangeDaysAndBalance(string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus)
        {
            return ChangeDaysAndBalanceByYear(LeaveTypeId, FromDate, ToDate, LeaveStatus, "0");
        }
        public JsonResult ChangeDelegateDaysAndBalance(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus)
        {
            // A delegate id must be numeric. Otherwise zeros are returned without touching the
            // DAL.
            if (!CommonFunction.IsValidNumeric(EmployeeId))
            {
                return Json(new { Daycount = "0", Balance = "0", message = "", msg = "" });
            }
            return ChangeDaysAndBalanceByYear(LeaveTypeId, FromDate, ToDate, LeaveStatus, EmployeeId);
        }

        /// <summary>
        /// EmployeeId "0" keeps the session employee. Any other id loads that employee and copies
        /// four fields into a temporary ESSEmployee, which is all the balance lookups below need.
        /// </summary>
        public JsonResult ChangeDaysAndBalanceByYear(string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string EmployeeId = "0")
        {
            string _daycount = "0";
            ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;
            if (EmployeeId != "0")
            {
                EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
                employee = new ESSEmployee
                {
                    EmployeeId = objEmployee.EmployeeId,
                    EmployeeCode = objEmployee.EmployeeCode,
                    EmployeeCodeInDevice = objEmployee.EmployeeCodeInDevice,
                    EmployeeName = objEmployee.EmployeeName
                };
            }
            string message = "";



            DateTime _frmDate = Convert.ToDateTime(FromDate);
            DateTime _toDate = Convert.ToDateTime(ToDate);
            double count = CommonFunction.DateDiff(DateInterval.Day, _frmDate, _toDate);

            // msg shows the inclusive span without the multiplier. For example, equal dates give
            // "Total Days :1".
            string msg = "Total Days :" + (count + 1);

            try
            {
                // The requested amount is the inclusive span times LeaveStatus. A failure here
                // falls back to 0, so the balance is then not reduced for this request. The
                // conversions just above lie outside this try and are not covered by it.
                double _count = (CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1) * Convert.ToDouble(LeaveStatus);
                _daycount = _count.ToString();
            }
            catch (Exception)
            {
                _daycount = "0";
            }

            string balance = "0";

            double count1 = 0;

            EmployeeLeaveEntryDAL objDAL = new EmployeeLeaveEntryDAL();
            // The leave year comes from FromDate, so a request that crosses into the next leave
            // year is charged to the first one.
            int AttendanceYear = objDAL.GetLeaveYearAsPerFromDate(Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"));

            balance = objDAL.getemployeeLeaveBalanceByLeaveTypeId(employee.EmployeeCode, LeaveTypeId, AttendanceYear.ToString());
            count1 = objDAL.GetEmployeeAppliedLeaveCountByLeaveYear(employee.EmployeeId.ToString(), LeaveTypeId.ToString(), AttendanceYear.ToString());


            // Remaining balance is the stored balance minus days already in applied state minus
            // this request. For example, 10 − 2 − 3 = 5. A negative result here is the kind of
            // value that the negative-balance check in ApplyEmployeeLeave_Click refuses.
            balance = (Convert.ToDouble(balance) - Convert.ToDouble(count1) - Convert.ToDouble(_daycount)).ToString();

            // The pending notice appears only when applied-state leaves exist for this type and
            // year.
            if (count1 > 0)
            {
                message = "There are total " + count1 + " leaves for this LeaveType is in applied State.";
            }

            // The computed day count is not part of this reply. Only Balance, msg and message are
            // sent.
            return Json(new { Balance = balance, msg = msg, message = message });
        }

        public JsonResult CheckActualOT(string AttendanceDate)
        {
            /* 
             Used In->Apply_EmployeeOT.cshtml
             
             -After Employee entering OT MinutesCount,If employee Approved by PAY ROLL->we are calculating as Actual OT (alloweded according to employee shift rules)
             -we are calculating as Actual OT (alloweded according to employee shift rules and Company OT Rules -50%)-If multiple of 30 *0.5 Hours
             
             Note: we are deducting actual OT if Employee has late arrival, early depature,Lunch more hrs,quick breaks and later reduced break
             Useful Link:OTCalculator
            */

            ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;
            System.Data.DataTable dt = new System.Data.DataTable();

            eTimeMate_Library.Data_Access_Layler.DataGridDAL obj = new eTimeMate_Library.Data_Access_Layler.DataGridDAL();
            // The filter covers the whole attendance day from 00:00 to 23:59, written with # date
            // delimiters, for the session employee only.
            string strFilter = " AttendanceDate between #" + Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd") + " 00:00# and #" + Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd") + " 23:59#  and Employees.EmployeeId=" + employee.EmployeeId + " order by AttendanceDate";

            dt = obj.getDataGridRecords("AttendanceLogs", strFilter, Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"));

            // No rows means attendance for that date has not been calculated yet, so 0 hours are
            // returned with that marker.
            if (dt.Rows.Count == 0)
            {
                return Json(new { OTHours = 0, Message = "AttendanceNotCalculated" });
            }

            // Only the first row is read, and its OverTimeE column is returned as a whole number.
            int CalculatedOT = Convert.ToInt32(dt.Rows[0]["OverTimeE"]);

            return Json(new { OTHours = CalculatedOT, Message = "Success" });
        }

        public JsonResult CheckActualShiftAllowance(string AttendanceDate)
        {
            /* 
             Used In->Apply_EmployeeShiftAllowance.cshtml
             
             -After Employee entering ShiftAllowances,If employee Approved by PAY ROLL->we are calculating as actual Shift Count
             -Actual Shift Count (alloweded according to employee shift rules and Company Rules)
             
             Note: we are deducting actual Shift Count if Employee has late arrival, early depature,Lunch more hrs,quick breaks and later reduced break
             Useful Link:OTCalculator
            */

            ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;
            System.Data.DataTable dt = new System.Data.DataTable();

            eTimeMate_Library.Data_Access_Layler.DataGridDAL obj = new eTimeMate_Library.Data_Access_Layler.DataGridDAL();
            // The same day-range filter as CheckActualOT is used here, again for the session
            // employee.
            string strFilter = " AttendanceDate between #" + Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd") + " 00:00# and #" + Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd") + " 23:59#  and Employees.EmployeeId=" + employee.EmployeeId + " order by AttendanceDate";

            dt = obj.getDataGridRecords("AttendanceLogs", strFilter, Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"));

            if (dt.Rows.Count == 0)
            {
                return Json(new { Count = 0, Message = "AttendanceNotCalculated" });
            }

            // Present is converted to Int32 before it is held as a decimal, so the count returned
            // is a whole number. Convert.ToInt32 rounds halves to even.
            decimal CalculatedOT = Convert.ToInt32(dt.Rows[0]["Present"]);

            return Json(new { Count = CalculatedOT, Message = "Success" });
        }

        public JsonResult CheckActualLeaveBalance(string LeaveTypeId, string FromDate)
        {
            /* 
             Used In->Apply_EmployeeLeave.cshtml
             
             -After Employee Value Changed(_WorkFlowApprovedDetails.cshtml->Approve), we are calculating as actual Leave ->according to employee Leave Balance Details
            */

            ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;

            eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL objEmp = new eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL();

            int AttendanceYear = objEmp.GetLeaveYearAsPerFromDate(Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"));

            // The stored balance for the year of FromDate is returned as it is. Unlike
            // ChangeDaysAndBalanceByYear, it does not subtract pending or requested days.
            string Balance = objEmp.getemployeeLeaveBalanceByLeaveTypeId(employee.EmployeeCode, LeaveTypeId, AttendanceYear.ToString());

            return Json(new { Balance = Balance });
        }

        public JsonResult CheckActualLeaveBalanceForLeaveEncashment(string LeaveTypeId, int LeaveYear)
        {
            /*              
             -After Employee Value Changed(_WorkFlowApprovedDetails.cshtml->Approve), we are calculating as actual Leave ->according to employee Leave Balance Details
            */

            ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;

            EmployeeLeaveEntryDAL objEmp = new EmployeeLeaveEntryDAL();

            string Balance = "0";

            eTimeMate_Library.Data_Access_Layler.SettingsDAL objSettings = new eTimeMate_Library.Data_Access_Layler.SettingsDAL();
            // The AttendanceYearStartOn setting must parse as a date, or Convert.ToDateTime
            // throws.
            string AttendanceYearStartOn = objSettings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn", "");

            // A start month after January means a leave year spans two calendar years, so the
            // balances stored under LeaveYear and under LeaveYear − 1 are added together. For
            // example, 4 and 2.5 give "6.5".
            if (Convert.ToDateTime(AttendanceYearStartOn).Month > 1)
            {
                Balance = objEmp.getemployeeLeaveBalanceByLeaveTypeId(employee.EmployeeCode, LeaveTypeId, LeaveYear.ToString());
                string Balance1 = objEmp.getemployeeLeaveBalanceByLeaveTypeId(employee.EmployeeCode, LeaveTypeId, (LeaveYear - 1).ToString());
                Balance = (Convert.ToDouble(Balance) + Convert.ToDouble(Balance1)).ToString();
            }
            else
            {
                // A January start means one stored year holds the whole balance.
                Balance = objEmp.getemployeeLeaveBalanceByLeaveTypeId(employee.EmployeeCode, LeaveTypeId, LeaveYear.ToString());
            }



            return Json(new { Balance = Balance });
        }

        public JsonResult CheckDelegateActualLeaveBalance(string EmployeeId, string LeaveTypeId, string FromDate)
        {
            /* 
             Used In->Apply_DelegateLeave.cshtml
            */
            if (string.IsNullOrWhiteSpace(EmployeeId))
            {
                return Json(new { Daycount = "0", Balance = "0", message = "", msg = "" });
            }




            ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;
            // Id "0" falls back to the session employee. Any other id loads that employee the same
            // way as ChangeDaysAndBalanceByYear.
            if (EmployeeId != "0")
            {
                EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
                employee = new ESSEmployee
                {
                    EmployeeId = objEmployee.EmployeeId,
                    EmployeeCode = objEmployee.EmployeeCode,
                    EmployeeCodeInDevice = objEmployee.EmployeeCodeInDevice,
                    EmployeeName = objEmployee.EmployeeName
                };
            }

            eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL objEmp = new eTimeMate_Library.Data_Access_Layler.EmployeeLeaveEntryDAL();

            int AttendanceYear = objEmp.GetLeaveYearAsPerFromDate(Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"));

            // As in CheckActualLeaveBalance, the raw stored balance is returned with nothing
            // subtracted.
            string Balance = objEmp.getemployeeLeaveBalanceByLeaveTypeId(employee.EmployeeCode, LeaveTypeId, AttendanceYear.ToString());

            return Json(new { Balance = Balance });
        }

        #endregion

        public ActionResult ApplyCompOffGrant()
        {
            ESSEmployee employee = Session["objESSEmployee"] as ESSEmployee;

            List<System.Web.Mvc.SelectListItem> _ReportingManagersList = new List<System.Web.Mvc.SelectListItem>();
            // If reading the option fails, the exception is swallowed and
            // ViewBag.SendMailAllReportingManager is left unset for the view.
            try
            {
                bool SendMailAllReportingManager = Convert.ToBoolean(new eTimeMate_Library.Data_Access_Layler.SettingsDAL().LoadVisibleInvisibleOption("SendMailAllReportingManager"));
                ViewBag.SendMailAllReportingManager = SendMailAllReportingManager;

            }
            catch (Exception)
            {
            }

            // Each ReportingManagers entry becomes one option, with the entry's Value as display
            // text and its Key as the submitted value. When the collection is null, the view gets
            // an empty list.
            if (employee.ReportingManagers != null)
            {
                foreach (DictionaryEntry department in employee.ReportingManagers)
                {
                    _ReportingManagersList.Add(new System.Web.Mvc.SelectListItem
                    {
                        Text = department.Value.ToString(),
                        Value = department.Key.ToString()
                    });
                }
            }
            ViewBag.ReportingManagersList = _ReportingManagersList;
            return View();
        }

    }
}
