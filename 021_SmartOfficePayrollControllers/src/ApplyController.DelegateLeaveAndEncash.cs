/*
 * Handles three employee self-service leave actions: applying a leave on behalf of a given
 * employee, showing the leave-application page, and submitting a leave encashment request. Both
 * submit actions follow the same path: check the model state, validate the input against the leave
 * type's rules from LeaveTypeDAL, save through EmployeeLeaveEntryDAL, and then mail each listed
 * reporting manager an HTML summary. When approval by mail is enabled, that summary carries
 * approve and decline links. Every outcome, including any caught exception, is returned as a JSON
 * object with a success flag and a responseText message. The encashment action reads the current
 * employee from the session key "objESSEmployee". The delegate action instead takes the employee
 * id as a parameter.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace SmartOfficePayroll.Controllers
{
    public partial class ApplyController : Controller
    {
        /// <summary>
        /// Applies a leave for the employee given by EmployeeId rather than the logged-in user.
        /// Each validation returns a failure JSON at the first rule broken, so later checks only
        /// run when the earlier ones pass. On success the leave entry is saved first and the mails
        /// are sent afterwards. If an exception is thrown during mailing, the catch still reports
        /// failure even though the entry has already been saved.
        /// </summary>
        public JsonResult ApplyDelegateLeave_Click(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string LeaveSubCategory, string LeaveBalance, string Remarks, string ApplicableSession, string ReportingManagersMailIds, string NotifierMailIds = "")
        {
            try
            {
                if (ModelState.IsValid == true)
                {
                    EmployeeDAL EmployeeDAL = new EmployeeDAL();
                    Staff objEmployee = new Staff();
                    // The employee record supplies the gender, joining and confirmation dates for
                    // the checks below, and the name, login and email used in the mails.
                    objEmployee = EmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
                    
                    EmployeeLeaveEntryDAL EmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL();
                    SettingsDAL SettingsDAL = new SettingsDAL();

                    LeaveTypeDAL LeaveTypeDAL = new LeaveTypeDAL();
                    // The leave type's settings drive every rule below: allowed gender, negative
                    // balance, AvailFrom mode, monthly cap, and its name in the mails.
                    var objLeaveTypeDetails = LeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));

                    // Only the date parts are compared, so times in the inputs cannot make an
                    // equal from and to date fail this check.
                    var FromDate1 = Convert.ToDateTime(FromDate).Date;
                    var ToDate1 = Convert.ToDateTime(ToDate).Date;
                    if (FromDate1 > ToDate1)
                    {
                        return Json(new { success = false, responseText = "From Date should not be greater than To Date." });
                    }

                    // LeaveStatus is used throughout as the per-day weight. A value below 1, such
                    // as 0.5, with session "All" is rejected unless the leave type id is "2".
                    if (Convert.ToDouble(LeaveStatus) < 1 && ApplicableSession == "All" && LeaveTypeId != "2")
                    {
                        return Json(new { success = false, responseText = "Please select the Session either Session1 or Session2." });
                    }

                    // LeaveBalance is the balance sent by the client, not one recomputed here.
                    // Only a negative value is blocked, and only when the type does not allow a
                    // negative balance.
                    if (Convert.ToDouble(LeaveBalance) < 0 && Convert.ToBoolean(objLeaveTypeDetails.IsAllowNegativeBalance) == false)
                    {
                        return Json(new { success = false, responseText = "You do not have  balance for this leave type." });
                    }
                    if (string.IsNullOrWhiteSpace(Remarks))
                    {
                        return Json(new { success = false, responseText = "Please enter Remark." });
                    }
                    var iMaxTakePerMonth = objLeaveTypeDetails.MaxTakePerMonth;
                    var cEmpGender = objEmployee.Gender;
                    // A type with Gender "All" is open to everyone. Any other value must match the
                    // employee's Gender exactly.
                    if (objLeaveTypeDetails.Gender != "All" && objLeaveTypeDetails.Gender != cEmpGender)
                    {
                        return Json(new { success = false, responseText = objLeaveTypeDetails.LeaveTypeName + " Leave Type is applicable for " + objLeaveTypeDetails.Gender + " Employees only. So please select " + objLeaveTypeDetails.Gender + " Employees only." });
                    }

                    // DOJ and DOC are converted even when AvailFrom needs neither, so an
                    // unparseable stored date throws and ends in the catch.
                    var DOJ = Convert.ToDateTime(objEmployee.DOJ);
                    var DOC = Convert.ToDateTime(objEmployee.DOC);
                    // The leave is rejected if either end of the range falls before the joining
                    // date. The next branch applies the same rule to the confirmation date.
                    if (objLeaveTypeDetails.AvailFrom == "JoiningDate")
                    {
                        if ((Convert.ToDateTime(FromDate) < DOJ) || (Convert.ToDateTime(ToDate) < DOJ))
                        {
                            return Json(new { success = false, responseText = "You cannot avail this leave type due to AvailFrom 'After Date Of Joining'." });

                        }
                            

                    }
                    else if (objLeaveTypeDetails.AvailFrom == "ConfirmationDate")
                    {
                        if ((Convert.ToDateTime(FromDate) < DOC) || (Convert.ToDateTime(ToDate) < DOC))
                        {
                            return Json(new { success = false, responseText = "You cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'." });
                        }
                    }
                    else if (objLeaveTypeDetails.AvailFrom == "AfterEmploymentCompleted")
                    {
                        // This counts days from joining to today, not to the leave dates. For
                        // example, with 100 days served and AvailAfterDaysEmployment 180, the
                        // leave is refused.
                        var iDaysFromJoining = CommonFunction.DateDiff_int(DateInterval.Day, DOJ.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                        if (iDaysFromJoining < objLeaveTypeDetails.AvailAfterDaysEmployment)
                        {
                            return Json(new { success = false, responseText = "You cannot avail this leave type due to AvailFrom 'After Employment Completion'." });
                        }
                    }
                    // Employees flagged by IsCTakeUnlimitedLe skip the monthly cap, as does any
                    // type whose MaxTakePerMonth is zero or less.
                    bool bIsUnlimited = false;
                    bIsUnlimited = EmployeeDAL.IsCTakeUnlimitedLe(EmployeeId.ToString());
                    if (iMaxTakePerMonth > 0 && !bIsUnlimited)
                    {
                        
                        var dtFromDate = Convert.ToDateTime(FromDate);
                        // These build the month bounds of the from date without zero padding. For
                        // example, a from date in February of a leap year Y gives "Y-2-01" and
                        // "Y-2-29".
                        String MonthFirstDateString = dtFromDate.Year + "-" + dtFromDate.Month + "-01";
                        String MonthLastDateString = dtFromDate.Year + "-" + dtFromDate.Month + "-" + System.DateTime.DaysInMonth(dtFromDate.Year, dtFromDate.Month);

                        var dtToDate = Convert.ToDateTime(ToDate);
                       
                            

                        // This starts from the leave of this type already recorded in the from
                        // date's month, then adds the weighted days of the new request.
                        var ExistingLeaveCount = EmployeeLeaveEntryDAL.GetEmployeeLeaveCountByDate(EmployeeId.ToString(), objLeaveTypeDetails.LeaveTypeId.ToString(), MonthFirstDateString, MonthLastDateString);
                        if (dtFromDate.Month == dtToDate.Month && dtFromDate.Year == dtToDate.Year)
                        {

                            // Same-month example: 3 days already taken, a request from the 10th to
                            // the 12th with LeaveStatus 0.5 gives (2 + 1) × 0.5 = 1.5, so the
                            // total is 4.5. With MaxTakePerMonth 4, the request is refused.
                            ExistingLeaveCount += (CommonFunction.DateDiff(DateInterval.Day, dtFromDate.ToString("yyyy-MM-dd"), dtToDate.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(LeaveStatus);
                        }
                        else
                        {
                            // When the range crosses into another month, the whole requested span
                            // is added and compared against the from date's month cap.
                            ExistingLeaveCount += (CommonFunction.DateDiff(DateInterval.Day, FromDate, dtToDate.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(LeaveStatus);
                        }
                        if (ExistingLeaveCount > objLeaveTypeDetails.MaxTakePerMonth)
                        {
                            return Json(new { success = false, responseText = "you cannot avail this leave type due to max take Limit." });
                        }
                    }

                    Hashtable hashMap = new Hashtable();
                    string strData = string.Empty;

                    // The entry is built for a single employee by putting the same id into both
                    // the EmployeeCodes and EmployeeIds lists. It starts unapproved with status
                    // "Applied", and the remark is reused as the reason.
                    EmployeeLeaveEntry ObjleaveEntry = new EmployeeLeaveEntry();
                    ObjleaveEntry.EmployeeCodes = new System.Collections.ArrayList();
                    ObjleaveEntry.EmployeeIds = new System.Collections.ArrayList();

                    ObjleaveEntry.LeaveStatus = LeaveStatus;
                    ObjleaveEntry.LeaveDuration = 0;
                    ObjleaveEntry.EmployeeCodes.Add(EmployeeId.ToString());
                    ObjleaveEntry.EmployeeIds.Add(EmployeeId.ToString());
                    ObjleaveEntry.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                    ObjleaveEntry.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                    ObjleaveEntry.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                    ObjleaveEntry.IsApproved = Convert.ToInt16(false);
                    ObjleaveEntry.ApprovedBy = "";
                    ObjleaveEntry.Remarks = Remarks;
                    ObjleaveEntry.Reason = Remarks;
                    ObjleaveEntry.LeaveSubCategory = LeaveSubCategory;
                    ObjleaveEntry.ContactNumber = "";
                    ObjleaveEntry.LastModifiedBy = objEmployee.LoginName;
                    ObjleaveEntry.ApplicableSession = ApplicableSession;
                    // The modified date is stored to the minute and the applied date to the
                    // second, both as strings.
                    ObjleaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    ObjleaveEntry.LeaveApplicationStatus = "Applied";
                    ObjleaveEntry.AppliedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // An empty reply or one containing "Success" is treated as saved. Any other
                    // text is returned to the caller as the error, and no mails are sent.
                    string strMsg = EmployeeLeaveEntryDAL.AssignEmployeeLeaveEntryForFinalcialYear(ObjleaveEntry, "");
                    if (!string.IsNullOrWhiteSpace(strMsg) && !strMsg.Contains("Success"))
                    {
                        return Json(new { success = false, responseText = strMsg });
                    }
                    // A null list becomes empty. Blank entries between commas are skipped, and
                    // each remaining id is loaded as an employee record.
                    foreach (string id in (ReportingManagersMailIds ?? string.Empty).Split(','))
                    {
                        if (id.Trim() != "")
                        {
                            Staff objToEmployee = EmployeeDAL.GetEmployeeDetails(Convert.ToInt16(id));
                            // Only managers with a non-empty email who have opted in through
                            // IsRecieveNotification receive a mail. Others are skipped without
                            // error.
                            if (objToEmployee.Email != "" && Convert.ToBoolean(objToEmployee.IsRecieveNotification) == true)
                            {
                                string msg = "";
                                msg += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";
                                msg += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objToEmployee.EmployeeName + ",</td></tr><tr><td><br />" + objEmployee.EmployeeName + " has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                                msg += "<table align='center'>";
                                msg += "<tr><td> LeaveType</td><td>" + objLeaveTypeDetails.LeaveTypeName + "</td> </tr>";
                                msg += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                msg += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                // The day count mirrors the cap calculation. For example, a range
                                // of the 1st to the 3rd with LeaveStatus 0.5 shows (2 + 1) × 0.5 =
                                // 1.5.
                                msg += "<tr><td> Number of days</td><td>" + (CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1) * Convert.ToDouble(LeaveStatus) + "</td> </tr>";
                                // Remarks are HTML-encoded before being placed into the mail body.
                                // The names and leave type name are inserted as they are.
                                msg += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                msg += "</table>";
                                // A missing IsAppDeThroughMail setting counts as enabled. Only an
                                // explicit false suppresses the approval text and buttons.
                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                {
                                    msg += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to approve or declined the Leave Request.</td></tr></table>";
                                }

                                // The link host is resolved in order: the server's local address
                                // and port, then a non-blank WebUrl setting, then a non-blank mail
                                // approval URL from settings. The last non-blank value wins.
                                var strtohost = System.Web.HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
                                if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                {
                                    var webUrl = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                    if (!string.IsNullOrWhiteSpace(webUrl))
                                    {
                                        strtohost = webUrl;
                                    }

                                }

                                var strCompanyMailUrl = SettingsDAL.GetMailApprovalURL();
                                if (!string.IsNullOrWhiteSpace(strCompanyMailUrl))
                                {
                                    strtohost = strCompanyMailUrl;
                                }

                                // The approve and decline links are built from the same query
                                // values and differ only in Status. They carry the saved entry's
                                // type, dates, session and both employees' ids, so the approval
                                // page can act without a login.
                                string approvedURL = "http://" + strtohost + "/ManagerDetail/LeaveApproveDeclined?LeaveTypeId=" + ObjleaveEntry.LeaveTypeId + "&eMail=" + objEmployee.Email + "&LeaveStatus=" + ObjleaveEntry.LeaveStatus + "&Reason=" + HttpUtility.UrlEncode(ObjleaveEntry.Remarks) + "&ContactNumber=" + ObjleaveEntry.ContactNumber + "&LoginName=" + objToEmployee.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objToEmployee.LoginPassword) + "&EmployeeId=" + objEmployee.EmployeeId + "&FromDate=" + ObjleaveEntry.LeaveDate + "&ToDate=" + ObjleaveEntry.ToDate + "&Status=Approved&ApplicableSession=" + ObjleaveEntry.ApplicableSession + "&ManagerId=" + objToEmployee.EmployeeId;
                                string declinedURL = "http://" + strtohost + "/ManagerDetail/LeaveApproveDeclined?LeaveTypeId=" + ObjleaveEntry.LeaveTypeId + "&eMail=" + objEmployee.Email + "&LeaveStatus=" + ObjleaveEntry.LeaveStatus + "&Reason=" + HttpUtility.UrlEncode(ObjleaveEntry.Remarks) + "&ContactNumber=" + ObjleaveEntry.ContactNumber + "&LoginName=" + objToEmployee.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objToEmployee.LoginPassword) + "&EmployeeId=" + objEmployee.EmployeeId + "&FromDate=" + ObjleaveEntry.LeaveDate + "&ToDate=" + ObjleaveEntry.ToDate + "&Status=Declined&ApplicableSession=" + ObjleaveEntry.ApplicableSession + "&ManagerId=" + objToEmployee.EmployeeId;

                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                {
                                    msg += "<table align='center'><tr><td><a href='" + approvedURL + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Approved</a></td>&nbsp;&nbsp;&nbsp;&nbsp;<td><a href='" + declinedURL + "' shape='poly'    target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Declined</a></td></tr></table>";
                                }

                                // When mail approval is explicitly disabled, a portal login link
                                // is added instead, but only if WebUrl is present. If WebUrl is
                                // present but empty, the link's href is empty.
                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
                                {
                                    if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                    {
                                        var webUrl = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                        msg += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to Login to Portal.</td></tr></table>";
                                        msg += "<table align='center'><tr><td><a href='" + webUrl + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Login</a></td></tr></table>";
                                    }

                                }

                                msg += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                                // The SMTP settings are read again for each recipient.
                                SMTPMailSetting mailsetting = SettingsDAL.GetMailSettingsDetails();
                                string mailSubject = "Vacation Plan From " + FromDate + " To " + ToDate;

                                // The send call returns a status string rather than throwing on
                                // delivery failure, and that string is only logged. A failed mail
                                // does not change the JSON result.
                                string strmailResponse = CommonFunction.SendmailString_Async(mailsetting.email, mailsetting.SMTPHost, Convert.ToInt16(mailsetting.Port), Convert.ToBoolean(mailsetting.EnableSSL), mailsetting.DisplayName, mailsetting.SMTPUserName, mailsetting.SMTPPassword, objToEmployee.Email, mailSubject, msg, true, false, "");
                                writeLog("Mail Status For Manager - " + objToEmployee.Email + "--->" + strmailResponse, false);
                            }
                        }
                    }
                    #region Notifier
                    // Notifier entries are used directly as recipient addresses, with no employee
                    // lookup or notification opt-in check. Unlike the manager loop, this list is
                    // split without a null guard, and its default is an empty string.
                    foreach (string id in NotifierMailIds.Split(','))
                    {
                        if (id.Trim() != "")
                        {
                            string msg = "";
                            msg += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";
                            // Notifiers get the same leave summary as managers but with a generic
                            // greeting and no approve, decline or login links.
                            msg += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear Sir,</td></tr><tr><td><br />" + objEmployee.EmployeeName + " has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                            msg += "<table align='center'>";
                            msg += "<tr><td> LeaveType</td><td>" + objLeaveTypeDetails.LeaveTypeName + "</td> </tr>";
                            msg += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                            msg += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                            msg += "<tr><td> Number of days</td><td>" + (CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1) * Convert.ToDouble(LeaveStatus) + "</td> </tr>";
                            msg += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                            msg += "</table>";
                            msg += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                            SMTPMailSetting mailsetting = SettingsDAL.GetMailSettingsDetails();
                            string mailSubject = "Vacation Plan From " + FromDate + " To " + ToDate;

                            string strmailResponse = CommonFunction.SendmailString_Async(mailsetting.email, mailsetting.SMTPHost, Convert.ToInt16(mailsetting.Port), Convert.ToBoolean(mailsetting.EnableSSL), mailsetting.DisplayName, mailsetting.SMTPUserName, mailsetting.SMTPPassword, id, mailSubject, msg, true, false, "");
                            writeLog("Mail Status For Notifier - " + id + "--->" + strmailResponse, false);
                        }
                    }
                    #endregion
                    return Json(new { success = true, responseText = "Leave Applied Successfully." });
                }
                else
                {
                    // When model binding fails, every validation message is joined with newlines
                    // into one response text.
                    var errors = string.Join(Environment.NewLine, ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));

                    return Json(new { success = false, responseText = errors });
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported through its message alone, in the same JSON shape as a
                // validation failure.
                return Json(new { success = false, responseText = ex.Message });
            }
        }

        public ActionResult ApplyEmployeeLeave()
        {
            var u = Session["objESSEmployee"];
            ListDAL dalList = new ListDAL();
            // The leave-type dropdown comes from the "ESS_ExtendedLeaveType" list source and is
            // passed to the view through ViewBag.LeaveTypeList.
            ViewBag.LeaveTypeList = dalList.GetItems_SelectListItem("ESS_ExtendedLeaveType", "", false, "", false, false);
            return View();
        }

        /// <summary>
        /// Submits an encashment request for the employee stored in the session. The request is
        /// first checked against the actual balance and then against the leave type's encashment
        /// rules. It is saved, its request id is read back, and that id is mailed to the managers
        /// in approve and decline links.
        /// </summary>
        public JsonResult ApplyEmployeeLeaveEncash_Click(string LeaveYear, string LeaveTypeId, double ActualLeaveBalance, double EncashLeaveBalance, string EmployeeRemarks, string ReportingManagersMailIds)
        {
            try
            {
                if (ModelState.IsValid == true)
                {
                    // If the session has no ESSEmployee, the cast yields null. The balance check
                    // below still runs, and the later EmployeeId access then throws into the
                    // catch.
                    ESSEmployee _objEmp = (Session["objESSEmployee"] as ESSEmployee);

                    // For example, an actual balance of 8 with an encashment of 10 is refused.
                    // Equal values are allowed.
                    if (EncashLeaveBalance > ActualLeaveBalance)
                    {
                        return Json(new { success = false, responseText = "EncashLeaveBalance cannot be greater than ActualLeaveBalance." });
                    }

                    int EmployeeId = Convert.ToInt16(_objEmp.EmployeeId);
                    EmployeeLeaveEntryDAL dalLeaveEntry = new EmployeeLeaveEntryDAL();
                    EmployeeDAL EmployeeDAL = new EmployeeDAL();
                    LeaveTypeDAL dalLeaveType = new LeaveTypeDAL();
                    var objLeaveTypeDetails = dalLeaveType.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));
                    // A minimum of 5 lets an encashment of exactly 5 through and refuses 4. The
                    // check uses strict less-than, even though the message says "Greater than".
                    double iMaxEncahMinBalance = objLeaveTypeDetails.LeaveEncashmentMinBalance;
                    double iMaxEncashlimit = objLeaveTypeDetails.LeaveEncashmentMaxEncash;
                    /*Check whether LeaveEncashment Applicable or Not*/
                    if (!Convert.ToBoolean(objLeaveTypeDetails.IsLeaveEncashment))
                    {
                        return Json(new { success = false, responseText = "Leave Encashment Not Applicable for the Selected LeaveType" });
                    }
                    /*Check whether Encashment Leave Balance greater than min bal for naximum encashment*/
                    if (EncashLeaveBalance < iMaxEncahMinBalance)
                    {
                        return Json(new { success = false, responseText = "Leave Encashment Value Must be Greater than " + iMaxEncahMinBalance });
                    }
                    /*Check whether Encashment Leave Balance greater than max bal for naximum encashment*/
                    if (EncashLeaveBalance > iMaxEncashlimit && iMaxEncashlimit > 0)
                    {
                        return Json(new { success = false, responseText = "Leave Encashment Value  Must be Less than " + iMaxEncashlimit });
                    }

                    #region CheckingForValidOrNot
                    // The request is inserted first because the id is then looked up by year,
                    // employee and leave type. Swapping these calls would return no id, or an
                    // older one.
                    dalLeaveEntry.ApplyEmployeeLeaveEncashment(LeaveYear, EmployeeId.ToString(), LeaveTypeId, ActualLeaveBalance, EncashLeaveBalance, EmployeeRemarks);
                    int iReqId = dalLeaveEntry.GetEmpLeaveEncashRequestId(LeaveYear, EmployeeId.ToString(), LeaveTypeId);
                    foreach (string id in (ReportingManagersMailIds ?? string.Empty).Split(','))
                    {
                        if (id.Trim() != "")
                        {
                            // This variable holds the manager being notified, not the applicant;
                            // the applicant is _objEmp.
                            Staff objEmployee = EmployeeDAL.GetEmployeeDetails(Convert.ToInt16(id));

                            if (objEmployee.Email != "" && Convert.ToBoolean(objEmployee.IsRecieveNotification) == true)
                            {

                                string msg = "";
                                msg += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Encashment Application:</b> </td></tr></table>";
                                msg += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objEmployee.EmployeeName + ",</td></tr><tr><td><br />" + _objEmp.EmployeeName + " has applied for the Leave Encashment.  Details are as Below<br /><br /></td></tr></table>";
                                msg += "<table align='center'>";
                                msg += "<tr><td> EmployeeCode</td><td>" + _objEmp.EmployeeCode + "</td> </tr>";
                                msg += "<tr><td> EmployeeName</td><td>" + _objEmp.EmployeeName + "</td> </tr>";
                                msg += "<tr><td> LeaveType</td><td>" + objLeaveTypeDetails.LeaveTypeName + "</td> </tr>";
                                // The number of days shown is the encashment amount as submitted,
                                // with no day or session weighting.
                                msg = msg + "<tr><td> Number of days</td><td>" + EncashLeaveBalance + "</td> </tr>";
                                msg = msg + "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(EmployeeRemarks) + "</td> </tr>";
                                msg += "</table>";
                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                {
                                    msg += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to approve or declined the Leave Encashment Application.</td></tr></table>";
                                }

                                msg += "</table>";
                                // The host is chosen in the same order as in the leave mail: local
                                // address and port, then WebUrl, then the mail approval URL, with
                                // the last non-blank value winning.
                                var strtohost = System.Web.HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
                                if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                {
                                    var webUrl = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                    if (!string.IsNullOrWhiteSpace(webUrl))
                                    {
                                        strtohost = webUrl;
                                    }

                                }

                                SettingsDAL setDal = new SettingsDAL();
                                var strCompanyMailUrl = setDal.GetMailApprovalURL();
                                if (!string.IsNullOrWhiteSpace(strCompanyMailUrl))
                                {
                                    strtohost = strCompanyMailUrl;
                                }

                                // The encashment links carry only the request id, an empty
                                // ManagerRemarks, and IsApproved set to 1 or 0.
                                string approvedURL = "http://" + strtohost + "/ManagerDetail/ApproveDeclineEnployeeLeaveEncashment?EmpLeaveEncashRequestId=" + iReqId + "&ManagerRemarks=&IsApproved=1";
                                string declinedURL = "http://" + strtohost + "/ManagerDetail/ApproveDeclineEnployeeLeaveEncashment?EmpLeaveEncashRequestId=" + iReqId + "&ManagerRemarks=&IsApproved=0";
                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                {
                                    msg += "<table align='center'><tr><td><a href='" + approvedURL + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Approve</a></td>&nbsp;&nbsp;&nbsp;&nbsp;<td><a href='" + declinedURL + "' shape='poly'    target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Decline</a></td></tr></table>";
                                }

                                // The login-link fallback applies only when IsAppDeThroughMail is
                                // explicitly false and WebUrl is present.
                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
                                {
                                    if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                    {
                                        var webUrl = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                        msg += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to Login to Portal.</td></tr></table>";
                                        msg += "<table align='center'><tr><td><a href='" + webUrl + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Login</a></td></tr></table>";
                                    }

                                }
                                msg += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                                SMTPMailSetting mailsetting = setDal.GetMailSettingsDetails();
                                string mailSubject = "Leave  Encashment";
                                // As in the leave mail, the returned status string is only logged,
                                // so a failed send still ends with a success response.
                                string strmailResponse = CommonFunction.SendmailString_Async(mailsetting.email, mailsetting.SMTPHost, Convert.ToInt16(mailsetting.Port), Convert.ToBoolean(mailsetting.EnableSSL), mailsetting.DisplayName, mailsetting.SMTPUserName, mailsetting.SMTPPassword, objEmployee.Email, mailSubject, msg, true, false, "");
                                writeLog("Mail Status For Manager - " + objEmployee.Email + "--->" + strmailResponse, false);
                            }
                        }
                    }
                    #endregion

                    return Json(new { success = true, responseText = "Leave Encashment Applied Successfully." });
                }
                else
                {
                    // Model-state errors are flattened into one newline-separated message, the
                    // same way as in the delegate leave action.
                    var errors = string.Join(Environment.NewLine, ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));

                    return Json(new { success = false, responseText = errors });
                }
            }
            catch (Exception ex)
            {
                return Json(new { success = false, responseText = ex.Message });
            }
        }
    }
}
