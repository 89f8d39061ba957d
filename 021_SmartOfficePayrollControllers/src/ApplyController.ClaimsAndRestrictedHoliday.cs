/*
 * Handles an employee's claims for overtime, shift allowance and restricted holidays, plus the
 * views for restricted holidays and attendance regularization. Every action reads the signed-in
 * employee from Session["objESSEmployee"]. Each POST action first saves the claim through a
 * data-access class. It then walks a comma-separated list of manager ids, loads each manager's
 * record, and emails an HTML summary using the SMTP settings from SettingsDAL. It answers with
 * JSON holding Success and Message, and any exception becomes Success false with the exception
 * text. The two GET actions fill ViewBag dropdown lists from the same session employee before
 * rendering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Sql;
using System.Linq;
using System.Net.Mail;
using System.Web.Mvc;
using System.Web.Security;
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;

namespace SmartOfficePayroll.Controllers
{
    public partial class ApplyController : Controller
    {
        /// <summary>
        /// Saves an overtime claim and emails the listed managers. Success is true whenever no
        /// exception occurs, even if the data layer's message reports a failure, so callers must
        /// read Message to learn whether the claim was stored.
        /// </summary>
        [HttpPost]
        public JsonResult ApplyOTClaim_Click(string AttendanceDate, int ActualOT, int AppliedOT, string ReportingManagersMailIds, string Remarks)
        {
            try
            {
                // If the session entry is missing, objEmp is null and the first use of
                // objEmp.EmployeeId throws. The catch block then returns that error as the JSON
                // message.
                ESSEmployee objEmp = (ESSEmployee)(Session["objESSEmployee"]);
                EmployeeDAL objEmployeeDal = new EmployeeDAL();
                SettingsDAL objSettingsDAL = new SettingsDAL();
                // Only a claim larger than the actual figure is rejected. For example, ActualOT
                // 120 with AppliedOT 150 fails, while 120 with 120 passes and is saved.
                if (AppliedOT > ActualOT)
                {
                    return Json(new { Success = false, Message = "AppliedOT should not be greater than ActualOT." });
                }
                eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL oAttendanceLog = new eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL();
                // Parsing the date, formatting it as yyyy-MM-dd and parsing it again drops the
                // time part. An input at 18:30 is stored as midnight of the same day. Manager
                // remarks start empty because no manager has acted yet.
                var result = oAttendanceLog.AddEmployeeOTClaim(new EmployeeOTApproved { AttendanceDate = Convert.ToDateTime(Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd")), EmployeeId = objEmp.EmployeeId, ActualOverTime = ActualOT, OverTime = AppliedOT, AppliedDate = DateTime.Now, Remarks = Remarks, ManagerRemarks = "" });
                // Managers are emailed only when the returned text contains "Successfully". Any
                // other message skips every mail but is still returned to the caller.
                if (result.Contains("Successfully"))
                {
                    // A null list becomes an empty string, so Split yields one empty entry that
                    // the blank check below skips. For example, "12, ,7" yields three parts and
                    // mails only ids 12 and 7.
                    string[] ManagersEmailId = (ReportingManagersMailIds ?? string.Empty).Split(',');
                    foreach (string ManagersId in ManagersEmailId)
                    {
                        if (ManagersId.Trim() != "")
                        {
                            // Each part is parsed with Convert.ToInt16. A non-numeric part throws
                            // after the claim has already been saved. The catch then reports
                            // Success false, and managers later in the list receive no mail.
                            eTimeMate_Library.ClassObj.Staff objEmployee = objEmployeeDal.GetEmployeeDetails(Convert.ToInt16(ManagersId));

                            // A manager whose Email is empty gets no mail, and the loop moves on
                            // to the next id.
                            if (objEmployee.Email != "")
                            {
                                string body = "";
                                body += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>OT Claim Application:</b> </td></tr></table>";
                                body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objEmployee.EmployeeName + ",</td></tr><tr><td><br />" + objEmp.EmployeeName + " has applied for the OutDoor. OutDoor Details are as Below<br /><br /></td></tr></table>";
                                body += "<table align='center'>";
                                body += "<tr><td> Attendance Date</td><td>" + Convert.ToDateTime(AttendanceDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                body += "<tr><td> ActualOT</td><td>" + ActualOT + "</td> </tr>";
                                body += "<tr><td> AppliedOT</td><td>" + AppliedOT + "</td> </tr>";
                                // Remarks is HTML-encoded, so markup typed by the employee appears
                                // as plain text in the mail body.
                                body += "<tr><td> Remarks</td><td>" + System.Net.WebUtility.HtmlEncode(Remarks) + "</td> </tr>";
                                body += "</table>";

                                // The login link is added only when the IsAppDeThroughMail key
                                // exists and parses as false, and WebUrl is also set. If the key
                                // is missing, no link is added. If it holds text other than true
                                // or false, Convert.ToBoolean throws.
                                if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]) == false)
                                {
                                    if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                    {
                                        string WebUrl = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                        body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to Login to Portal.</td></tr></table>";
                                        body += "<table align='center'><tr><td><a href='" + WebUrl + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Login</a></td></tr></table>";
                                    }
                                }
                                body += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";

                                // Mail settings are reloaded for every manager inside the loop
                                // rather than once per request.
                                var ObjMaildetail = objSettingsDAL.GetMailSettingsDetails();

                                string emailsubject = "OT Claim Date " + Convert.ToDateTime(AttendanceDate).ToString("dd-MMM-yyyy");
                                // The returned status string is written to the log and is not
                                // added to the JSON response.
                                string strOutput = CommonFunction.SendmailString_Async(ObjMaildetail.email,
                                    ObjMaildetail.SMTPHost, Convert.ToInt16(ObjMaildetail.Port),
                                    Convert.ToBoolean(ObjMaildetail.EnableSSL), ObjMaildetail.DisplayName,
                                    ObjMaildetail.SMTPUserName, ObjMaildetail.SMTPPassword,
                                    objEmployee.Email, emailsubject, body, true, false, "");
                                writeLog("Mail Status For Manager - " + objEmployee.Email + "--->" + strOutput, false);
                            }
                        }
                    }
                }
                
                return Json(new { Success = true, Message = result });

            }
            catch (Exception ex)
            {
                return Json(new { Success = false, Message = ex.Message });
            }
        }

        /// <summary>
        /// Saves a shift allowance entry and mails the managers. It performs no input check,
        /// ignores the data layer's return value, and returns the fixed success text unless
        /// something throws.
        /// </summary>
        [HttpPost]
        public JsonResult ApplyEmployeeShiftAllowanceClaim_Click(string AttendanceDate, int ShiftId, decimal Present, string ReportingManagersMailIds, string Remarks)
        {
            try
            {
                ESSEmployee objEmp = (ESSEmployee)(Session["objESSEmployee"]);
                EmployeeDAL objEmployeeDal = new EmployeeDAL();
                SettingsDAL objSettingsDAL = new SettingsDAL();
                eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL oAttendanceLog = new eTimeMate_Library.Data_Access_Layler.AttendanceLogDAL();
                // The date is passed as a yyyy-MM-dd string and the employee id as a string.
                // Unlike the overtime claim, the mail loop below runs without looking at any
                // result from this call.
                oAttendanceLog.AddEmployeeShiftAllowance(Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), objEmp.EmployeeId.ToString(), ShiftId, Present, Remarks);
                string[] ManagersEmailId = (ReportingManagersMailIds ?? string.Empty).Split(',');
                foreach (string ManagersId in ManagersEmailId)
                {
                    if (ManagersId.Trim() != "")
                    {
                        eTimeMate_Library.ClassObj.Staff objEmployee = objEmployeeDal.GetEmployeeDetails(Convert.ToInt16(ManagersId));

                        if (objEmployee.Email != "")
                        {
                            string body = "";
                            body += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Shift Allowance Application:</b> </td></tr></table>";
                            body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objEmployee.EmployeeName + ",</td></tr><tr><td><br />" + objEmp.EmployeeName + " has applied for the Shift Allowance. Shift Allowance Details are as Below<br /><br /></td></tr></table>";
                            body += "<table align='center'>";
                            body += "<tr><td> Attendance Date</td><td>" + Convert.ToDateTime(AttendanceDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                            body += "<tr><td> Present</td><td>" + Present + "</td> </tr>";
                            body += "<tr><td> Remarks</td><td>" + System.Net.WebUtility.HtmlEncode(Remarks) + "</td> </tr>";
                            body += "</table>";

                            // The same rule as the overtime claim applies: the login link appears
                            // only when IsAppDeThroughMail is present and false, and WebUrl
                            // exists.
                            if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]) == false)
                            {
                                if (ConfigurationManager.AppSettings["WebUrl"] != null)
                                {
                                    string WebUrl = ConfigurationManager.AppSettings["WebUrl"].ToString();
                                    body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to Login to Portal.</td></tr></table>";
                                    body += "<table align='center'><tr><td><a href='" + WebUrl + "' shape='poly' target='_blank' style='display: block;width: 100px;height: 30px;border-radius: 25px;background-color: #0000ff; font-family: Arial, Helvetica, sans-serif; font-size: 15px; color: #FFFFFF; text-align: center;vertical-align:middle;'>Login</a></td></tr></table>";
                                }
                            }
                            body += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";

                            var ObjMaildetail = objSettingsDAL.GetMailSettingsDetails();

                            string emailsubject = "Shift Allowance Date " + Convert.ToDateTime(AttendanceDate).ToString("dd-MMM-yyyy");
                            string strOutput = CommonFunction.SendmailString_Async(ObjMaildetail.email,
                                ObjMaildetail.SMTPHost, Convert.ToInt16(ObjMaildetail.Port),
                                Convert.ToBoolean(ObjMaildetail.EnableSSL), ObjMaildetail.DisplayName,
                                ObjMaildetail.SMTPUserName, ObjMaildetail.SMTPPassword,
                                objEmployee.Email, emailsubject, body, true, false, "");
                            writeLog("Mail Status For Manager - " + objEmployee.Email + "--->" + strOutput, false);
                        }
                    }
                }
                return Json(new { Success = true, Message = "Shift Allowance Entry Applied Successfully." });

            }
            catch (Exception ex)
            {
                return Json(new { Success = false, Message = ex.Message });
            }
        }

        /// <summary>
        /// Builds the restricted holiday dropdown and the reporting-manager dropdown for the view.
        /// </summary>
        public ActionResult ApplyRestrictedHoliday()
        {
            ListDAL objListDAL = new ListDAL();
            ESSEmployee objEmp = (ESSEmployee)(Session["objESSEmployee"]);
            // Each item's Value is a holiday id, parsed as Int16 below. The method makes one
            // GetHolidayDetails call per item.
            var RestrcitedHolidayList = objListDAL.GetItems_SelectListItem("RestrcitedHoliday", "", false, "", false, false);
            List<SelectListItem> RestrcitedHolidayList1 = new List<SelectListItem>();
            foreach (var item in RestrcitedHolidayList)
            {
                HolidayDAL objHolidayDAL = new HolidayDAL();
                var Holiday = objHolidayDAL.GetHolidayDetails(Convert.ToInt16(item.Value));
                // A holiday is kept when its CompanyId is 0 or equals the employee's CompanyId.
                // For example, with the employee in company 3, holidays for companies 0 and 3 are
                // listed and those for company 5 are dropped.
                if (Holiday.CompanyId.ToString() == "0" || Holiday.CompanyId.ToString() == objEmp.CompanyId.ToString())
                {
                    RestrcitedHolidayList1.Add(item);
                }
            }
            ViewBag.RestrcitedHolidayList = RestrcitedHolidayList1;

            var ReportingManagersList = new List<SelectListItem>();
            // Each ReportingManagers entry's Key becomes the option value (the manager id later
            // parsed by the POST actions) and its Value becomes the shown name. A null collection
            // leaves the list empty.
            if (objEmp.ReportingManagers != null)
            {
                foreach (DictionaryEntry dictionaryEntry in objEmp.ReportingManagers)
                {
                    ReportingManagersList.Add(new SelectListItem { Text = dictionaryEntry.Value.ToString(), Value = dictionaryEntry.Key.ToString() });
                }
            }
            ViewBag.ReportingManagersList = ReportingManagersList;
            return View();
        }
        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this action, so posted
        /// text such as Remarks may contain markup. That text is HTML-encoded before it goes into
        /// the mail.
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public JsonResult ApplyRestrictedHoliday_OnClick(string RestrcitedHoliday, string Remarks, string ReportingManagersMailIds)
        {
            try
            {
                ESSEmployee objEmp = (ESSEmployee)(Session["objESSEmployee"]);
                EmployeeLeaveEntryDAL objEmployeeLeaveEntryDal = new EmployeeLeaveEntryDAL();
                EmployeeDAL objEmployeeDal = new EmployeeDAL();

                string timeDuration = "1.00";
                string strOutput = "";
                // The literal value "None" is rejected before anything is saved.
                if (RestrcitedHoliday == "None")
                {
                    return Json(new { Success = false, Message = "Please select Restricted Holiday." });
                }


                int currentEmployeeId = Convert.ToInt16(objEmp.EmployeeId); //App session value of employeeId
                // The selection text has the form Name(date text). Split('(')[1] gives "date
                // text)", and removing ")" leaves the part to parse. Text without "(" throws
                // IndexOutOfRangeException, which the catch block returns as the message.
                DateTime RHOlidayDate = Convert.ToDateTime(RestrcitedHoliday.Split('(')[1].ToString().Replace(")",""));
                //Assign data to EmployeeLeaveEntry Object
                EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();
                objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
                objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
                // The entry covers a single day, because LeaveDate and ToDate are both set to the
                // holiday date below.
                objEmployeeLeaveEntry.LeaveStatus = timeDuration;
                objEmployeeLeaveEntry.LeaveDuration = 0;

                objEmployeeLeaveEntry.EmployeeCodes.Add(currentEmployeeId.ToString());
                objEmployeeLeaveEntry.EmployeeIds.Add(currentEmployeeId.ToString());
                objEmployeeLeaveEntry.LeaveTypeId = 1;
                objEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(RHOlidayDate).ToString("yyyy-MM-dd");
                objEmployeeLeaveEntry.ToDate = Convert.ToDateTime(RHOlidayDate).ToString("yyyy-MM-dd");
                // Convert.ToInt16(false) is 0, so the entry starts unapproved with no approver.
                objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(false);
                objEmployeeLeaveEntry.ApprovedBy = "";
                objEmployeeLeaveEntry.Remarks = Remarks;
                objEmployeeLeaveEntry.LastModifiedBy = objEmp.LoginName;
                objEmployeeLeaveEntry.LeaveApplicationStatus = "Applied";
                objEmployeeLeaveEntry.AppliedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


                //Check Restricted Holiday Limit
                var RestrictedHolidayLimitResult = objEmployeeLeaveEntryDal.CheckRestrictedHolidayLimit(objEmployeeLeaveEntry);
                // The limit check runs before anything is assigned. Its message is matched by the
                // substring " Limit Exceeded.", including the leading space, and is returned to
                // the caller unchanged.
                if (RestrictedHolidayLimitResult.Contains(" Limit Exceeded."))
                {
                    return Json(new { Success = false, Message = RestrictedHolidayLimitResult });
                }                
                // The outcome is read only from substrings of the returned text. "been locked" is
                // tested before newlines are replaced with ".</br>".
                var result = objEmployeeLeaveEntryDal.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                if (result.Contains("been locked"))
                {
                    return Json(new { Success = false, Message = result });
                }
                result = result.Replace(Environment.NewLine, ".</br>");
                // Both no-balance messages from the data layer are mapped to the same restricted
                // holiday message for the caller.
                if (result.Contains("No Leave Balance for Employee"))
                {
                    return Json(new { Success = false, Message = "No More Restricted Holidays are available" });
                }
                if (result.Contains("No more leaves are available for this leave type"))
                {
                    return Json(new { Success = false, Message = "No More Restricted Holidays are available" });
                }
                string[] ManagersEmailId = (ReportingManagersMailIds ?? string.Empty).Split(',');
                foreach (string ManagersId in ManagersEmailId)
                {
                    if (!string.IsNullOrWhiteSpace(ManagersId))
                    {
                        Staff objEmployee = objEmployeeDal.GetEmployeeDetails(Convert.ToInt16(ManagersId));

                        // Unlike the other two claims, a manager is mailed only when
                        // IsRecieveNotification converts to true, in addition to having a
                        // non-empty Email.
                        if (objEmployee.Email != "" && Convert.ToBoolean(objEmployee.IsRecieveNotification))
                        {
                            string body = "";
                            body += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Restricted Holiday Application:</b> </td></tr></table>";
                            body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objEmployee.EmployeeName + ",</td></tr><tr><td><br />" + objEmp.EmployeeName + " has applied for the Restricted Holiday. Restricted Holiday Details are as Below<br /><br /></td></tr></table>";
                            body += "<table align='center'>";
                            // The holiday name is the text before the first "(", which is the same
                            // split used for the date above.
                            body += "<tr><td>Restricted Holiday:</td><td>" + System.Net.WebUtility.HtmlEncode(RestrcitedHoliday.Split('(')[0]) +"</td></tr>";
                            body += "<tr><td>Restricted Holiday Date:</td><td>" + RHOlidayDate.ToString("dd-MMM-yyyy") + "</td></tr>";
                            body += "<tr><td>Remarks:</td><td>" + System.Net.WebUtility.HtmlEncode(Remarks) + "</td></tr>";
                            body += "</table>";
                            // This condition is the reverse of the one in the other claims. The
                            // approve-or-decline sentence is added when IsAppDeThroughMail is
                            // missing or parses as true.
                            if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] == null || (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]) == true))
                            {
                                body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />You Can also use the below link to approve or declined the Restricted Holiday.</td></tr></table>";
                            }
                            body += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";

                            SettingsDAL objSettingsDAL = new SettingsDAL();
                            var ObjMaildetail = objSettingsDAL.GetMailSettingsDetails();

                            // The subject uses the full selection text, so the date in parentheses
                            // appears in the subject line as well.
                            string emailsubject = "Restricted Holiday - " + RestrcitedHoliday;
                            strOutput = CommonFunction.SendmailString_Async(ObjMaildetail.email,
                                ObjMaildetail.SMTPHost, Convert.ToInt16(ObjMaildetail.Port),
                                Convert.ToBoolean(ObjMaildetail.EnableSSL), ObjMaildetail.DisplayName,
                                ObjMaildetail.SMTPUserName, ObjMaildetail.SMTPPassword,
                                objEmployee.Email, emailsubject, body, true, false, "");
                            writeLog("Mail Status For Manager - " + objEmployee.Email + "--->" + strOutput, false);
                        }
                    }
                }
                // The success text is fixed. The result string from the data layer is shown to the
                // caller only in the failure cases above.
                return Json(new { Success = true, Message = "Restricted Holiday Applied Successfully." });

            }
            catch (Exception ex)
            {
                return Json(new { Success = false, Message = ex.Message });
            }
        }

        /// <summary>
        /// Prepares the attendance regularization view with the reporting-manager list and a flag
        /// for whether all reporting managers are mailed.
        /// </summary>
        public ActionResult AttrndanceRegularization()
        {
            ESSEmployee objEmp = (ESSEmployee)(Session["objESSEmployee"]);
            var ReportingManagersList = new List<SelectListItem>();
            try
            {
                SettingsDAL objecttingsDAL = new SettingsDAL();
                // If loading or converting the SendMailAllReportingManager option throws, the
                // empty catch leaves ViewBag.SendMailAllReportingManager unset, so the view
                // receives null for it.
                bool RecieveNotificationsAllReportingManagers = Convert.ToBoolean(objecttingsDAL.LoadVisibleInvisibleOption("SendMailAllReportingManager"));
                ViewBag.SendMailAllReportingManager = RecieveNotificationsAllReportingManagers;
            }
            catch (Exception)
            {
            }
            // The manager list is built exactly as in ApplyRestrictedHoliday: key as the option
            // value, name as the text, and an empty list when ReportingManagers is null.
            if (objEmp.ReportingManagers != null)
            {
                foreach (DictionaryEntry dictionaryEntry in objEmp.ReportingManagers)
                {
                    ReportingManagersList.Add(new SelectListItem { Text = dictionaryEntry.Value.ToString(), Value = dictionaryEntry.Key.ToString() });
                }
            }
            ViewBag.ReportingManagersList = ReportingManagersList;
            GC.Collect();
            GC.SuppressFinalize(this);
            return View();
        }
    }
}
