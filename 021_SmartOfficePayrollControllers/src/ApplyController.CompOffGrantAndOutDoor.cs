/*
 * Handles employee self-service requests for comp-off grants and out-door entries: it checks the
 * input, saves the request through the data-access classes and emails HTML notices to reporting
 * managers. Both POST actions read the signed-in employee from Session["objESSEmployee"]. When the
 * SendMailAllReportingManager option is on and the client posted no manager ids, they fill the id
 * list from the database, then check dates and remarks before writing anything. A comp-off request
 * is checked day by day against attendance rows, then saved and mailed once per day; an out-door
 * request is saved once and mailed once per manager. ApplyOutDoor renders the out-door form with
 * its settings flags and manager list in ViewBag.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using System.Configuration;
using System.Data;
using System.Collections;
using System.Web;



namespace SmartOfficePayroll.Controllers
{
    public partial class ApplyController : Controller
    {
        #region ApplyCompOffGrant_Click
        /// <summary>
        /// Records a comp-off grant request for every day from strFromDate to strToDate and returns
        /// JSON with success and error fields. The method has no try/catch, so parse, overflow or
        /// data-access exceptions leave it unhandled.
        /// </summary>
        [HttpPost]
        public JsonResult ApplyCompOffGrant_Click(string strFromDate, string strToDate, string Remarks, string checkedReportingManagerIds)
        {
            // Needs a session holding an ESSEmployee; if the entry is missing, objESSEmployee is
            // null and the first EmployeeId access throws.
            ESSEmployee objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            // Convert.ToDateTime parses with the current culture; a null string gives
            // DateTime.MinValue and an unparsable one throws FormatException.
            DateTime datFromDate = Convert.ToDateTime(strFromDate);
            DateTime datToDate = Convert.ToDateTime(strToDate);
            // These copies keep the range start and end for the second pass, because the
            // validation loop advances datFromDate itself.
            DateTime datFromDate1 = datFromDate;
            DateTime datToDate1 = datToDate;

            SettingsDAL objSettingsDAL = new SettingsDAL();
            // The stored option is converted to bool; when it is on and the client sent no ids,
            // every reporting manager of the employee is notified.
            bool blnSendMailAll = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("SendMailAllReportingManager"));
            if (blnSendMailAll && string.IsNullOrWhiteSpace(checkedReportingManagerIds))
            {
                var reportingManagers = objEmployeeDAL.LoadReportingManagerByEmployeeId(objESSEmployee.EmployeeId);
                foreach (ManagerDetails items in reportingManagers)
                {
                    // Builds a list with a trailing comma, for example "12,15,"; the later Split
                    // yields an empty last entry that the Trim check skips.
                    checkedReportingManagerIds += items.EmployeeId + ",";
                }

            }
            // Only the Date parts are compared, so times on the same day never trigger this error.
            if (datFromDate.Date > datToDate.Date)
                return Json(new { success = false, error = "From Date should not be greater than To Date." });

            if (string.IsNullOrWhiteSpace(Remarks))
                return Json(new { success = false, error = "Please enter Remark." });

            DataTable dtAttBook = new DataTable();
            DataGridDAL objDataGridDAL = new DataGridDAL();
            // Filters AttendanceLogs to this employee and the date range, with dates wrapped in #
            // delimiters. Ordering by AttendanceDate lets row k line up with day k of the range in
            // both loops below.
            string whr = " AttendanceDate between #" + datFromDate.ToString("yyyy-MM-dd") + "# and #" + datToDate.ToString("yyyy-MM-dd") + "#  and Employees.EmployeeId=" + objESSEmployee.EmployeeId.ToString() + " order by AttendanceDate";
            // The same range is also passed as separate yyyy-MM-dd strings alongside the where
            // clause.
            dtAttBook = objDataGridDAL.getDataGridRecords("AttendanceLogs", whr, datFromDate.ToString("yyyy-MM-dd"), datToDate.ToString("yyyy-MM-dd"));
            if (dtAttBook.Rows.Count == 0)
            {
                return Json(new { success = false, error = "No Attendance Records Found between these days." });
            }
            else
            {
                // i walks the attendance rows in step with the days, so day k of the range is
                // checked against row k.
                int i = 0;
                while (datFromDate <= datToDate)
                {
                    // Fails on the first day that has no row at its position or whose CompOff
                    // value is "0". For a 3-day range with 2 rows, the third pass has i=2 >= 2 and
                    // the error names that date. Every day is checked before anything is saved, so
                    // a rejected range stores nothing.
                    if (i >= dtAttBook.Rows.Count || dtAttBook.Rows[i]["CompOff"].ToString() == "0")
                    {
                        return Json(new { success = false, error = datFromDate.ToString("dd-MMM-yyyy") + "-Either CompOff is not applicable for you or you are not present on WeeklyOff or Holiday." });
                    }
                    datFromDate = datFromDate.AddDays(1);
                    i++;
                }
                // Convert.ToInt16 throws OverflowException for an EmployeeId above 32767.
                int _empId = Convert.ToInt16(objESSEmployee.EmployeeId);
                string _errorMsg = string.Empty;
                Hashtable hstInput = new Hashtable();
                // Duration is a running total of the CompOff values, so each day's mail shows the
                // sum up to that day. With values 1 and 0.5, the first mail shows 1 and the second
                // shows 1.5.
                double Duration = 0;
                i = 0;
                string strResult;
                // The second pass saves one request per day and mails the managers for that day
                // before moving to the next.
                while (datFromDate1 <= datToDate1)
                {
                    hstInput = new Hashtable();
                    hstInput.Add("LeaveTypeId", "2");
                    // LeaveStatus carries the day's CompOff value from the attendance row, while
                    // LeaveDuration is sent as "0".
                    hstInput.Add("LeaveStatus", dtAttBook.Rows[i]["CompOff"].ToString());
                    Duration += Convert.ToDouble(dtAttBook.Rows[i]["CompOff"].ToString());
                    hstInput.Add("LeaveDuration", "0");
                    hstInput.Add("EmployeeId", _empId);
                    hstInput.Add("WOP_HPDate", datFromDate1.ToString("yyyy-MM-dd"));
                    // Convert.ToInt16(false) is 0, so every day is stored as not yet approved.
                    hstInput.Add("IsApproved", Convert.ToInt16(false));
                    hstInput.Add("ApprovedBy", "");
                    hstInput.Add("Remarks", Remarks);
                    hstInput.Add("LastModifiedBy", objESSEmployee.LoginName);
                    hstInput.Add("Reason", Remarks);
                    EmployeeLeaveEntryDAL obj = new EmployeeLeaveEntryDAL();
                    // The result is a message string; the only outcome checked is whether it
                    // contains "been locked".
                    strResult = obj.AssignEmployeeCompOffRequest(hstInput, 0, _errorMsg);
                    // A locked result stops the loop at this day; records and mails for earlier
                    // days of the range have already been written and sent.
                    if (strResult.Contains("been locked"))
                        return Json(new { success = false, error = strResult });

                    // The null-coalesce lets Split run when no ids were posted and the option did
                    // not fill any, giving one empty entry that is skipped.
                    foreach (string ReportingManagersMailIds in (checkedReportingManagerIds ?? string.Empty).Split(','))
                    {

                        if (ReportingManagersMailIds.Trim() != "")
                        {
                            // Each id must parse as a 16-bit integer; a non-numeric id throws
                            // FormatException here.
                            Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt16(ReportingManagersMailIds));
                            // Managers with an empty Email or with IsRecieveNotification
                            // converting to false are skipped.
                            if (objEmployee.Email != "" && Convert.ToBoolean(objEmployee.IsRecieveNotification))
                            {
                                string body = "";
                                body += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Comp Off Grant Application:</b> </td></tr></table>";
                                body += " <table align='center'  border='0' cellspacing='0' cellpadding='0'>";
                                body += "<tr><td> Leave Type</td><td>Comp Off</td></tr>";
                                // Employee code, name and remarks are HTML-encoded so characters
                                // like < or & show as text in the mail.
                                body += "<tr><td> EmployeeCode</td><td>" + HttpUtility.HtmlEncode(objESSEmployee.EmployeeCode) + "</td> </tr>";
                                body += "<tr><td> EmployeeName</td><td>" + HttpUtility.HtmlEncode(objESSEmployee.EmployeeName) + "</td> </tr>";
                                body += "<tr><td> From Date</td><td>" + datFromDate1.ToString("dd-MMM-yyyy") + "</td> </tr>";
                                body += "<tr><td> To Date</td><td>" + datToDate1.ToString("dd-MMM-yyyy") + "</td> </tr>";
                                // This shows the running Duration at this day, not the total for
                                // the whole range.
                                body += "<tr><td> CompOff Days</td><td>" + Duration.ToString() + "</td> </tr>";
                                body += "<tr><td> Reason </td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                body += "</table>";

                                // The approve/decline hint is added when IsAppDeThroughMail is
                                // absent or true. A value other than "true" or "false" makes
                                // Convert.ToBoolean throw FormatException.
                                if (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                {
                                    body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to approve or declined the Comp Off Grant Application.</td></tr></table>";
                                }

                                body += "</table>";

                                // The default host is the server's local address and port taken
                                // from the request. A non-blank WebUrl setting replaces it, and a
                                // non-blank mail approval URL from the database replaces that, so
                                // the database value wins when both are set.
                                var http_Host = System.Web.HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
                                if (System.Configuration.ConfigurationManager.AppSettings["WebUrl"] != null)
                                {
                                    var webUrl = System.Configuration.ConfigurationManager.AppSettings["WebUrl"].ToString();
                                    if (!string.IsNullOrWhiteSpace(webUrl))
                                        http_Host = webUrl;
                                }
                                string mailApproveURL = objSettingsDAL.GetMailApprovalURL();
                                if (!string.IsNullOrWhiteSpace(mailApproveURL))
                                    http_Host = mailApproveURL;

                                string approvedURL = "http://" + http_Host + "/ManagerDetail/EmployeeCompOffAccrualApprovedDeclined?EmployeeId=" + _empId + "&WOP_HPDate=" + datFromDate1.ToString("yyyy-MM-dd") + "&IsApproved=true&LeaveStatus=" + dtAttBook.Rows[i]["CompOff"].ToString() + "&ManagerId=" + objEmployee.EmployeeId + "&LoginName=" + objEmployee.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objEmployee.LoginPassword);
                                // The decline link is identical except that IsApproved is false.
                                string declinedURL = "http://" + http_Host + "/ManagerDetail/EmployeeCompOffAccrualApprovedDeclined?EmployeeId=" + _empId + "&WOP_HPDate=" + datFromDate1.ToString("yyyy-MM-dd") + "&IsApproved=false&LeaveStatus=" + dtAttBook.Rows[i]["CompOff"].ToString() + "&ManagerId=" + objEmployee.EmployeeId + "&LoginName=" + objEmployee.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objEmployee.LoginPassword);

                                if (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                                {
                                    // HtmlAttributeEncode keeps the & and quote characters of the
                                    // URLs valid inside the single-quoted href.
                                    body += "<table align='center'><tr><td><a href='" + HttpUtility.HtmlAttributeEncode(approvedURL) + "' shape='poly' " +
                             "target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; " +
                             "font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Approve</a></td>&nbsp;&nbsp;&nbsp;&nbsp;" +
                             "<td><a href='" + HttpUtility.HtmlAttributeEncode(declinedURL) + "' shape='poly' " +
                             "  target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; " +
                             "font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Decline</a></td></tr></table>";
                                }

                                // Only when IsAppDeThroughMail is explicitly false and WebUrl
                                // exists, a portal login button is added instead of the
                                // approve/decline buttons. The webUrl value is inserted into the
                                // href without encoding.
                                if (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"])
                                    && (System.Configuration.ConfigurationManager.AppSettings["WebUrl"] != null))
                                {
                                    var webUrl = System.Configuration.ConfigurationManager.AppSettings["WebUrl"].ToString();
                                    body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to Login to Portal.</td></tr></table>";

                                    body += "<table align='center'><tr><td><a href='" + webUrl + "' shape='poly' " +
                             "target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; " +
                             "font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Login</a></td></tr></table>";

                                }
                                body += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                                // Mail settings are read again for every manager on every day of
                                // the range.
                                SMTPMailSetting objMailDetails = objSettingsDAL.GetMailSettingsDetails();
                                string strSubject = "CompOff Accrual Request From " + datFromDate1.ToString("dd-MMM-yyyy") + " To " + datToDate1.ToString("dd-MMM-yyyy");
                                // The returned status is only written to the log; neither a failed
                                // send nor a thrown result stops the loop from moving to the next
                                // manager.
                                var success = CommonFunction.SendmailString_Async(objMailDetails.email, objMailDetails.SMTPHost, Convert.ToInt16(objMailDetails.Port),
                                       Convert.ToBoolean(objMailDetails.EnableSSL), objMailDetails.DisplayName, objMailDetails.SMTPUserName, objMailDetails.SMTPPassword, objEmployee.Email, strSubject, body, true, false, "");
                                writeLog("Mail Status For Manager - " + objEmployee.Email + "--->" + success, false);
                            }
                        }
                    }
                    // The day and the row index advance together, keeping row i matched to
                    // datFromDate1.
                    datFromDate1 = datFromDate1.AddDays(1);
                    i++;
                }
                // Reached only after every day was saved and its mails attempted; the message
                // reports the request as applied.
                return Json(new { success = false, error = "Comp off Accrual Request Applied Successfully." });
            }
        }
        #endregion


        #region Out Door
        /// <summary>
        /// Renders the out-door form. Settings flags and the reporting-manager dropdown items are
        /// passed in ViewBag.
        /// </summary>
        public ActionResult ApplyOutDoor()
        {
            ESSEmployee objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
            List<SelectListItem> objReportingManagersList = new List<SelectListItem>();
            try
            {
                SettingsDAL objSettingsDAL = new SettingsDAL();
                bool blnSendMailAll = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("SendMailAllReportingManager"));
                ViewBag.SendMailAllReportingManager = blnSendMailAll;
                bool blnHideOutdoorType = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("HideOutdoorType"));
                ViewBag.HideOutdoorType = blnHideOutdoorType;
            }
             catch(Exception ex)
            {
                
            }
            // Needs the session employee; if the entry is missing, this line throws. Each
            // ReportingManagers entry becomes a dropdown item with the key as Value and the name
            // as Text.
            if (objESSEmployee.ReportingManagers != null)
            {
                foreach (DictionaryEntry itms in objESSEmployee.ReportingManagers)
                {
                    objReportingManagersList.Add(new SelectListItem() { Text = itms.Value.ToString(), Value = itms.Key.ToString() });
                }
            }
            ViewBag.ReportingManagersList = objReportingManagersList;
            // Forces a full garbage collection, and SuppressFinalize(this) tells the runtime not
            // to run this controller's finalizer.
            GC.Collect();
            GC.SuppressFinalize(this);
            return View();
        }

        /// <summary>
        /// Saves one out-door entry covering the whole date range and mails each listed manager.
        /// Any exception inside is caught and its message returned with success false.
        /// </summary>
        [HttpPost]
        public JsonResult ApplyOutDoor_Click(string strFromDate, string strtoDate, string Begintime, string Endtime, string OutDoorType, string ReportingManagersMailIds, string Remarks)
        {
            try
            {
                ESSEmployee objESSEmployee = Session["objESSEmployee"] as ESSEmployee;
                EmployeeDAL objEmployeeDAL = new EmployeeDAL();
                DateTime datFromDate = Convert.ToDateTime(strFromDate);
                DateTime datToDate = Convert.ToDateTime(strtoDate);

                SettingsDAL objSettingsDAL = new SettingsDAL();
                bool blnSendMailAll = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("SendMailAllReportingManager"));
                // When this flag is true, the OutDoorType row is left out of the mail body.
                bool blnHideOutdoorType = Convert.ToBoolean(objSettingsDAL.LoadVisibleInvisibleOption("HideOutDoorType"));
                // A positive value limits how far back the From date may lie; 0 or less turns the
                // check off.
                int ODAppliedBeforeDays = objSettingsDAL.GetSettingsScalerInt("mastersettings", "ODAppliedBeforeDays");

                if (ODAppliedBeforeDays > 0)
                {
                    // The day difference from the From date to today is compared with the limit;
                    // with a limit of 3, a difference of 5 rejects the request with that message.
                    double ODGraceDays = CommonFunction.ExcatDateDiff(DateInterval.Day, datFromDate.Date, DateTime.Now.Date);
                    if (ODGraceDays > ODAppliedBeforeDays)
                        return Json(new { success = false, error = ODAppliedBeforeDays + " Days Grace period has been passed." });
                }

                // The manager list is filled only after the grace-period check passes, and only
                // when the client sent no ids.
                if (blnSendMailAll && string.IsNullOrWhiteSpace(ReportingManagersMailIds))
                {
                    var reportingManagers = objEmployeeDAL.LoadReportingManagerByEmployeeId(objESSEmployee.EmployeeId);
                    foreach (ManagerDetails items in reportingManagers)
                    {
                        ReportingManagersMailIds += items.EmployeeId + ",";
                    }

                }
                if (datFromDate.Date > datToDate.Date)
                    return Json(new { success = false, error = "From Date should not be greater than To Date." });

                if (string.IsNullOrWhiteSpace(Remarks))
                    return Json(new { success = false, error = "Please enter Remark." });

                // Duration in hours between the posted begin and end times; it is stored with the
                // entry and also sent in the approval links.
                double Duration = CommonFunction.DateDiff(DateInterval.Hour, Begintime, Endtime);
                // Only an exact zero is rejected here.
                if (Duration == 0)
                    return Json(new { success = false, error = "Duration between BeginTime and EndTime should not be 0." });
                // Convert.ToInt16 throws OverflowException for ids above 32767; the catch below
                // turns that into an error response.
                int _empId = Convert.ToInt16(objESSEmployee.EmployeeId);
                string _errorMsg = string.Empty;

                Hashtable hstInput = new Hashtable();
                hstInput = new Hashtable();
                // One record covers the whole range: SpecialEntryDate holds the start, ToDate the
                // end, ApplicableSession is "All" and the status starts as "Applied".
                hstInput.Add("EmployeeId", _empId);
                hstInput.Add("Duration", Duration);
                hstInput.Add("SpecialEntryDate", datFromDate.ToString("yyyy-MM-dd"));
                hstInput.Add("ToDate", datToDate.ToString("yyyy-MM-dd"));
                hstInput.Add("BeginTime", Begintime);
                hstInput.Add("EndTime", Endtime);
                // Convert.ToInt16(false) is 0, so the entry is stored as unapproved.
                hstInput.Add("IsApproved", Convert.ToInt16(false));
                hstInput.Add("ApprovedBy", "");
                hstInput.Add("Remarks", Remarks);
                hstInput.Add("LastModifiedBy", objESSEmployee.LoginName);
                hstInput.Add("ApplicableSession", "All");
                hstInput.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                hstInput.Add("ODApplicationStatus", "Applied");
                hstInput.Add("OutDoorType", OutDoorType);
                hstInput.Add("AppliedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                EmployeeSpecialEntryDAL objSpecialEntry = new EmployeeSpecialEntryDAL();
                string strResult = objSpecialEntry.AssignEmployeeSpecialEntry(hstInput, _errorMsg);
                // A locked result returns before any manager is mailed.
                if (strResult.Contains("been locked"))
                    return Json(new { success = false, error = strResult });
                // Loops over the posted or filled ids; empty entries from a trailing comma or
                // missing list are skipped by the Trim check.
                foreach (string strManagerId in (ReportingManagersMailIds ?? string.Empty).Split(','))
                {

                    if (strManagerId.Trim() != "")
                    {
                        Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(Convert.ToInt16(strManagerId));
                        // Unlike the comp-off mail, only a non-empty Email is required here; the
                        // notification flag is not checked.
                        if (objEmployee.Email != "")
                        {
                            string body = "";
                            body += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>OutDoor Application:</b> </td></tr></table>";
                            // Manager and employee names are HTML-encoded before being placed in
                            // the greeting.
                            body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + HttpUtility.HtmlEncode(objEmployee.EmployeeName) + ",</td></tr><tr><td><br />" + HttpUtility.HtmlEncode(objESSEmployee.EmployeeName) + " has applied for the OutDoor. OutDoor Details are as Below<br /><br /></td></tr></table>";
                            body += "<table align='center'>";
                            body += "<tr><td> From Date</td><td>" + datFromDate.ToString("dd-MMM-yyyy") + "</td> </tr>";
                            body += "<tr><td> To Date</td><td>" + datToDate.ToString("dd-MMM-yyyy") + "</td> </tr>";
                            body += "<tr><td> BeginTime</td><td>" + HttpUtility.HtmlEncode(Begintime) + "</td> </tr>";
                            body += "<tr><td> EndTime</td><td>" + HttpUtility.HtmlEncode(Endtime) + "</td> </tr>";
                            if (!blnHideOutdoorType)
                            {
                                body += "<tr><td> OutDoorType</td><td>" + HttpUtility.HtmlEncode(OutDoorType) + "</td> </tr>";
                            }
                            body += "<tr><td> Remarks</td><td>" + HttpUtility.HtmlEncode(Remarks) + "</td> </tr>";
                            body += "</table>";
                            // The approve/decline hint appears when IsAppDeThroughMail is absent
                            // or true.
                            if (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                            {
                                body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to approve or declined the OutDoor Request.</td></tr></table>";
                            }

                            // Same host choice as the comp-off mail: local address and port, then
                            // a non-blank WebUrl, then a non-blank mail approval URL.
                            var http_Host = System.Web.HttpContext.Current.Request.ServerVariables["LOCAL_ADDR"] + ":" + System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
                            if (System.Configuration.ConfigurationManager.AppSettings["WebUrl"] != null)
                            {
                                var webUrl = System.Configuration.ConfigurationManager.AppSettings["WebUrl"].ToString();
                                if (!string.IsNullOrWhiteSpace(webUrl))
                                    http_Host = webUrl;
                            }
                            string mailApproveURL = objSettingsDAL.GetMailApprovalURL();
                            if (!string.IsNullOrWhiteSpace(mailApproveURL))
                                http_Host = mailApproveURL;

                            // The link carries the full request (dates, times, remarks, type,
                            // duration, employee and manager ids and the manager's login fields),
                            // so ManagerDetail/OutDoorApprovedDeclined can act on it. Text fields
                            // are URL-encoded.
                            string approvedURL = "http://" + http_Host + "/ManagerDetail/OutDoorApprovedDeclined?eMail=" + objESSEmployee.Email + "&Duration=" + Duration + "&Remarks=" + HttpUtility.UrlEncode(Remarks)
                                + "&BeginTime=" + HttpUtility.UrlEncode(Begintime) + "&EndTime=" + HttpUtility.UrlEncode(Endtime) + "&LoginName=" + objEmployee.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objEmployee.LoginPassword)
                                + "&EmployeeId=" + objESSEmployee.EmployeeId + "&FromDate=" + datFromDate.ToString("yyyy-MM-dd") + "&ToDate=" + datToDate.ToString("yyyy-MM-dd")
                                + "&Status=Approved&ApplicableSession=All" + "&OutDoorType=" + HttpUtility.UrlEncode(OutDoorType) + "&ManagerId=" + objEmployee.EmployeeId;

                            // The decline link differs only in Status=Declined.
                            string declinedURL = "http://" + http_Host + "/ManagerDetail/OutDoorApprovedDeclined?eMail=" + objESSEmployee.Email + "&Duration=" + Duration + "&Remarks=" + HttpUtility.UrlEncode(Remarks)
                              + "&BeginTime=" + HttpUtility.UrlEncode(Begintime) + "&EndTime=" + HttpUtility.UrlEncode(Endtime) + "&LoginName=" + objEmployee.LoginName + "&LoginPassword=" + HttpUtility.UrlEncode(objEmployee.LoginPassword)
                              + "&EmployeeId=" + objESSEmployee.EmployeeId + "&FromDate=" + datFromDate.ToString("yyyy-MM-dd") + "&ToDate=" + datToDate.ToString("yyyy-MM-dd")
                              + "&Status=Declined&ApplicableSession=All" + "&OutDoorType=" + HttpUtility.UrlEncode(OutDoorType) + "&ManagerId=" + objEmployee.EmployeeId;

                            if (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"])))
                            {


                                // The buttons are labelled Approved and Declined, and their URLs
                                // are attribute-encoded for the single-quoted href.
                                body += "<table align='center'><tr><td><a href='" + HttpUtility.HtmlAttributeEncode(approvedURL) + "' shape='poly' " +
                         "target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; " +
                         "font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Approved</a></td>&nbsp;&nbsp;&nbsp;&nbsp;" +
                         "<td><a href='" + HttpUtility.HtmlAttributeEncode(declinedURL) + "' shape='poly' " +
                         "  target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; " +
                         "font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Declined</a></td></tr></table>";
                            }

                            // The portal login button is used only when IsAppDeThroughMail is
                            // explicitly false and WebUrl is configured.
                            if (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"])
                                && (System.Configuration.ConfigurationManager.AppSettings["WebUrl"] != null))
                            {
                                var webUrl = System.Configuration.ConfigurationManager.AppSettings["WebUrl"].ToString();
                                body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to Login to Portal.</td></tr></table>";

                                body += "<table align='center'><tr><td><a href='" + webUrl + "' shape='poly' " +
                         "target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; " +
                         "font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Login</a></td></tr></table>";
                            }

                            body += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                            // Mail settings are reloaded for each manager.
                            SMTPMailSetting objMailDetails = objSettingsDAL.GetMailSettingsDetails();
                            string strSubject = "OutDoor Plan From " + datFromDate.ToString("dd-MMM-yyyy") + " To " + datToDate.ToString("dd-MMM-yyyy");
                            // The send status is only logged and does not change the JSON result.
                            var success = CommonFunction.SendmailString_Async(objMailDetails.email, objMailDetails.SMTPHost, Convert.ToInt16(objMailDetails.Port),
                                   Convert.ToBoolean(objMailDetails.EnableSSL), objMailDetails.DisplayName, objMailDetails.SMTPUserName, objMailDetails.SMTPPassword, objEmployee.Email, strSubject, body, true, false, "");
                            writeLog("Mail Status For Manager - " + objEmployee.Email + "--->" + success, false);
                        }
                    }
                }
                // Same forced collection and finalizer suppression as ApplyOutDoor, done before
                // returning success.
                GC.Collect();
                GC.SuppressFinalize(this);
                return Json(new { success = true, error = "OutDoor Entry Applied Successfully." });
            }
            catch(Exception ex)
            {
                // Parse errors, overflow, data-access or mail exceptions all end here, and the
                // exception message goes back to the client as the error text.
                return Json(new { success = false, error = ex.Message });
            }
        }
        #endregion
    }
}
