/*
 * Handles two employee self-service flows: a manager approving or declining an attendance
 * override, and an employee applying for leave. The override action signs in with the credentials
 * it is given, checks that attendance exists for the day, and saves a one-day override record. It
 * then mails the result to the employee. The leave flow shows a form with leave types, and the
 * click action runs a chain of checks before saving a leave entry and mailing any notifiers. The
 * leave action and the holiday/week-off helper both read the employee stored in
 * Session["objESSEmployee"], so that session value must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections; 
using System.Configuration;

using etm = eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library; 

namespace SmartOfficePayroll.Controllers
{
    public partial class ManagerDetailController : Controller
    {
        /// <summary>
        /// Works from request parameters and credentials rather than the session. An AttStatus of
        /// "1" means full present and "0.5" means half present; any other value leaves the status
        /// text empty and all counts zero.
        /// </summary>
        public ActionResult AttOverrideApprovedDeclined(string EmployeeId, string AttendanceDate, string AttStatus, int IsApproved, int ManagerId, string LoginName, string LoginPassword)
        {
            // Only an explicit false value blocks the action; a missing key lets it continue. The
            // blocked case returns JSON, while every other exit returns the view.
            if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !System.Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
            {
                return Json("Mail aproval is not Set in Config file.", JsonRequestBehavior.AllowGet);
            }
            string logUserID = LoginName;
            // The password is encrypted before the login lookup, so the login DAL receives it in
            // encrypted form.
            string logUserPassword = CommonFunction.Encrypt(LoginPassword);
            LoginDAL loginDAL = new LoginDAL();
            etm.ESSEmployee essEmployee = new etm.ESSEmployee();
            // essEmployee is passed by ref; the approval path below runs only if it is not null
            // after this call.
            loginDAL.ESSEmployeeLogin(logUserID, logUserPassword, ref essEmployee);
            SettingsDAL settingsDAL = new SettingsDAL();
            etm.SMTPMailSetting mailsetting = settingsDAL.GetMailSettingsDetails();
            EmployeeDAL rsEmployee = new EmployeeDAL();
            // EmployeeId must be numeric; anything else throws here, and this action has no catch.
            etm.Staff Rsempdetail = rsEmployee.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
            DateTime attdatevalue = Convert.ToDateTime(AttendanceDate);
            // The same date is used as both bounds, so the filter covers exactly one day for one
            // employee, ordered by employee and date.
            string dtqry = " AttendanceDate between #" + attdatevalue.ToString("yyyy-MM-dd") + "# and #" + attdatevalue.ToString("yyyy-MM-dd") + "# and Employees.EmployeeId=" + Convert.ToInt32(EmployeeId) + "  order by AttendanceLogs.EmployeeId,AttendanceDate";
            DataGridDAL dgDAL = new DataGridDAL();
            string paging = "0";
            DataTable dtAttCollection = new DataTable();
            // Convert.ToBoolean on a missing key returns false, so the single-table call with
            // empty date bounds is the default. The date is passed as both bounds only when the
            // multi-table setting is true.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["IsMultiTableAttendanceLogs"]))
                dtAttCollection = dgDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", dtqry, Convert.ToInt16(paging), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd"));
            else
                dtAttCollection = dgDAL.getDataGridRecordsWithMaxRecords("AttendanceLogs", dtqry, Convert.ToInt16(paging), "", "");

            // An override is only allowed once attendance has been calculated for that day; with
            // no row, nothing is saved or mailed.
            if (dtAttCollection.Rows.Count == 0)
            {
                ViewBag.Message = "Attendance is not yet Calculated for the selected Date.";
                return View();
            }
            double Attstatus = Convert.ToDouble(AttStatus);
            string stattext = "";
            string stattextcode = "";
            double tmppresent = 0;
            double tmpabsent = 0;
            int tmpholiday = 0;
            int tmpweeklyoff = 0;

            // Exact double comparison works here because "1" and "0.5" parse exactly; the half-day
            // case splits the day 0.5 present and 0.5 absent.
            if (Attstatus == 1)
            {
                tmppresent = 1;
                tmpabsent = 0; tmpholiday = 0; tmpweeklyoff = 0;
                stattext = "Present";
                stattextcode = "P";
            }
            else if (Attstatus == 0.5)
            {
                tmppresent = 0.5;
                tmpabsent = 0.5; tmpholiday = 0; tmpweeklyoff = 0;
                stattext = "½P";
                stattextcode = "½P";
            }
            string AppStatus = "";

            // Convert.ToBoolean on an int is true for any nonzero value, so every nonzero
            // IsApproved is treated as approved here.
            if (Convert.ToBoolean(IsApproved) == true)
            {
                AppStatus = "Approved";
            }
            else
            {
                AppStatus = "Declined";
            }
            // ProcessAttDate and ToDate are the same date, so the saved override covers a single
            // day. IsPreserveAttendance is set to 1 and the raw IsApproved value is stored
            // alongside the derived AppStatus text.
            etm.ProcessAttLogs attendanceLog = new etm.ProcessAttLogs()
            {
                ProcessAttDate = AttendanceDate,
                ToDate = AttendanceDate,
                EmployeeId = Convert.ToInt32(EmployeeId),
                Status = stattext,
                AttStatus = stattext,
                StatusCode = stattextcode,
                Present = tmppresent,
                Absent = tmpabsent,
                Holiday = tmpholiday,
                WeeklyOff = tmpweeklyoff,
                IsPreserveAttendance = 1,
                IsApproved = IsApproved,
                AppStatus = AppStatus,
            };
            // The date is shown as dd-MMM-yyyy, followed by "Approved" or "Declined".
            string appdecmsg = "Your Attendance Override Request for the date " + Convert.ToDateTime(AttendanceDate).ToString("dd-MMM-yyyy") + " has been " + AppStatus;
            if (essEmployee != null)
            {
                AttendanceLogDAL attendancelogdal = new AttendanceLogDAL();
                // The override is saved before the mail is sent, so a mail failure does not undo
                // it.
                attendancelogdal.SaveOverrideEmployeeAttendance(attendanceLog);


                // The port string is converted with Convert.ToInt16 and must fit in that range;
                // the mail goes to the employee's own address and its result is not checked.
                CommonFunction.SendmailString_Async(mailsetting.email, mailsetting.SMTPHost, Convert.ToInt16(mailsetting.Port), Convert.ToBoolean(mailsetting.EnableSSL), mailsetting.DisplayName, mailsetting.SMTPUserName, mailsetting.SMTPPassword, Rsempdetail.Email, "Attendance Override Application-" + AppStatus, appdecmsg, true, false, "");


                // This text tests IsApproved == 1 exactly rather than using AppStatus.
                ViewBag.Message = "Attendance Override " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully.";
                return View();
            }
            else
            {
                if (ManagerId > 0)
                {
                    EmployeeSpecialEntryDAL objsObject = new EmployeeSpecialEntryDAL();
                    etm.Staff Rsempdetailadmin = rsEmployee.GetEmployeeDetails(Convert.ToInt32(ManagerId));
                    if (essEmployee != null)
                    {
                        AttendanceLogDAL attendancelogdal = new AttendanceLogDAL();
                        attendancelogdal.SaveOverrideEmployeeAttendance(attendanceLog);
                        ViewBag.Message = "Attendance Override " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully.";
                        return View();
                    }
                    else
                    {
                        ViewBag.Message = "Invalid UserName and Password.";
                        return View();
                    }
                }
                else
                {
                    ViewBag.Message = "Invalid UserName and Password.";
                    return View();
                }
            }
        }

        /// <summary>
        /// Builds the leave form; the leave type list for the dropdown is passed through
        /// ViewBag.LeaveTypeList.
        /// </summary>
        public ActionResult ApplyEmployeeLeave()
        {
            var essEmployee = Session["objESSEmployee"];
            ListDAL _db = new ListDAL();
            ViewBag.LeaveTypeList = _db.GetItems_SelectListItem("ESS_ExtendedLeaveType", "", false, "", false, false);
            return View();
        }

        /// <summary>
        /// Returns JSON of the form {Succeeded, Message}; each failed check returns its own message
        /// and stops. The order is dates, session, balance, remarks, gender, availability start,
        /// holiday/week-off overlap, monthly cap, save, and then notifier mail. Json is called
        /// without AllowGet, so the action answers POST requests.
        /// </summary>
        public JsonResult ApplyEmployeeLeave_Click(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate, string LeaveStatus, string LeaveSubCategory, string LeaveBalance, string Remarks,string ApplicableSession,string ReportingManagersMailIds,
string NotifierMailIds = "")
        {
            try
            {   
                
                // When model binding reports errors, control skips this block and returns the
                // joined error messages below.
                if (ModelState.IsValid )
                {  
                    EmployeeDAL EmployeeDAL = new EmployeeDAL();
                    etm.Staff Rsempdetail = EmployeeDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));
                  
                    EmployeeLeaveEntryDAL   objsObject = new EmployeeLeaveEntryDAL();

                    // If no employee is stored in the session, the later use of essEmployee
                    // throws, and the catch returns that exception's message.
                    etm.ESSEmployee essEmployee = Session["objESSEmployee"] as etm.ESSEmployee;

                    SettingsDAL _db = new SettingsDAL();
                    LeaveTypeDAL LeaveTypeDAL = new LeaveTypeDAL();
                    etm.LeaveType Rsleavetype = LeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));
                    String noreplymailid = "";
                    // Only the date parts are compared, so a single-day leave where FromDate
                    // equals ToDate passes.
                    if (Convert.ToDateTime(FromDate).Date > Convert.ToDateTime(ToDate).Date)
                    {
                         return Json(new {Succeeded = false, Message = "From Date should not be greater than To Date." });
                    }
                    else if (Convert.ToDouble(LeaveStatus) < 1 && ApplicableSession=="All")
                    {
                         return Json(new {Succeeded = false, Message = "Please select the Session either Session1 or Session2." });
                    }
                    else if (Convert.ToDouble(LeaveBalance) <= 0 )
                    {
                         return Json(new {Succeeded = false, Message = "You cant opt leave on this date as your leave balance is zero." });
                    }
                    else if (string.IsNullOrWhiteSpace(Remarks))
                    {
                         return Json(new {Succeeded = false, Message = "Please enter Remark." });
                    }
 
                    else
                    {

                        {
                            double maxTakePerMonth = Rsleavetype.MaxTakePerMonth;
                            string Gender = Rsempdetail.Gender;
                            // A leave type marked "All" fits every employee; otherwise the
                            // employee's gender text must match exactly.
                            if (Rsleavetype.Gender != "All" && Rsleavetype.Gender != Gender)
                            {
                                 return Json(new {Succeeded = false, Message =  Rsleavetype.LeaveTypeName  +" Leave Type is applicable for "+ Rsleavetype.Gender +" Employees only. So please select "+ Rsleavetype.Gender +" Employees only."});
                            }

                            DateTime doj = Convert.ToDateTime(Rsempdetail.DOJ);
                            DateTime doc = Convert.ToDateTime(Rsempdetail.DOC);
                            // The three AvailFrom modes are checked in turn; any other AvailFrom
                            // value skips the availability check entirely.
                            if (Rsleavetype.AvailFrom == "JoiningDate")
                            {
                                // Both ends of the range must fall on or after the joining date.
                                if (Convert.ToDateTime(FromDate) < doj || Convert.ToDateTime(ToDate) < doj)
                                {
                                     return Json(new {Succeeded = false, Message = "You cannot avail this leave type due to AvailFrom 'After Date Of Joining'." }); 
                                }
                            }
                            else if (Rsleavetype.AvailFrom == "ConfirmationDate")
                            {
                                if (Convert.ToDateTime(FromDate) < doc || Convert.ToDateTime(ToDate) < doc)
                                {
                                    return Json(new {Succeeded = false, Message = "You cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'." });

                                }
                            }
                            else if (Rsleavetype.AvailFrom == "AfterEmploymentCompleted")
                            {
                                // Counts days from joining to today, not to the leave start. For
                                // example, joining 100 days ago with AvailAfterDaysEmployment 180
                                // gives 100 < 180, so the request is rejected.
                                long days = CommonFunction.DateDiff_int(DateInterval.Day, doj.ToString("yyyy-MM-dd"), System.DateTime.Now.ToString("yyyy-MM-dd"));

                                if (days < Rsleavetype.AvailAfterDaysEmployment)
                                {
                                     return Json(new {Succeeded = false, Message = "You cannot avail this leave type due to AvailFrom 'After Employment Completion'." });

                                }
                            }
                            // The helper returns one line per clashing date, joined with "</br>";
                            // any non-blank result is sent back as the rejection message.
                            string IsHolidayWeekOffExists=IsHolidayWeekOffExistsBetween(Rsempdetail.CategoryId, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate));
                            if (!string.IsNullOrWhiteSpace(IsHolidayWeekOffExists))
                            {
                                   return Json(new {Succeeded = false, Message =IsHolidayWeekOffExists});
                            }

                            bool IsCtakeUnlimitedLe=false;
                            
                            IsCtakeUnlimitedLe= EmployeeDAL.IsCTakeUnlimitedLe(EmployeeId.ToString());
                            
                            // A MaxTakePerMonth of 0 means no monthly cap, and employees flagged
                            // by IsCTakeUnlimitedLe skip the cap as well.
                            if (maxTakePerMonth > 0 && IsCtakeUnlimitedLe==false)
                            {
                                DateTime csfromdt = Convert.ToDateTime(FromDate);
                                // The month bounds are built without zero padding; for example,
                                // month 3 gives "-3-01" and "-3-31" after the year.
                                string firstday = string.Concat(csfromdt.Year, "-", csfromdt.Month, "-", "01");
                                string lastday = string.Concat(csfromdt.Year, "-", csfromdt.Month, "-", DateTime.DaysInMonth(csfromdt.Year, csfromdt.Month));

                                DateTime cstodt = Convert.ToDateTime(ToDate);
                                // Leave already taken is counted only within FromDate's month.
                                double totalLeaveTaken = objsObject.GetEmployeeLeaveCountByDate(EmployeeId.ToString(), Rsleavetype.LeaveTypeId.ToString(), firstday, lastday);
                                if (csfromdt.Month == cstodt.Month && csfromdt.Year == cstodt.Year)
                                {
                                    // Inclusive days times LeaveStatus are added to the count. For
                                    // example, the 3rd to the 5th at 0.5 gives (2 + 1) × 0.5 =
                                    // 1.5.
                                    totalLeaveTaken = totalLeaveTaken + ((CommonFunction.DateDiff(DateInterval.Day, csfromdt.ToString("yyyy-MM-dd"), cstodt.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(LeaveStatus));
                                }
                                else
                                {
                                    // When the range crosses a month end, the whole span is still
                                    // added to FromDate's month.
                                    totalLeaveTaken = totalLeaveTaken + ((CommonFunction.DateDiff(DateInterval.Day, FromDate, cstodt.ToString("yyyy-MM-dd"))) + 1) * Convert.ToDouble(LeaveStatus);
                                }

                                // The test is strictly greater than, so reaching the cap exactly
                                // is allowed.
                                if (totalLeaveTaken > maxTakePerMonth)
                                {
                                     return Json(new {Succeeded = false, Message = "you cannot avail this leave type due to max take Limit." });
                                }
                            }



                            #region
                            string LeaveBalanceRange = string.Empty;

                            Hashtable items = new Hashtable();

                            // Builds one pending entry for a single employee, who is listed in
                            // both EmployeeCodes and EmployeeIds; the applicant shown in
                            // LastModifiedBy comes from the session.
                            etm.EmployeeLeaveEntry emplev = new etm.EmployeeLeaveEntry();
                            emplev.EmployeeCodes = new ArrayList();
                            emplev.EmployeeIds = new ArrayList();
                            emplev.LeaveStatus = LeaveStatus;
                            emplev.LeaveDuration = 0;
                            emplev.EmployeeCodes.Add(EmployeeId.ToString());
                            emplev.EmployeeIds.Add(EmployeeId.ToString());
                            emplev.LeaveTypeId = Convert.ToInt16(LeaveTypeId); //- Leave Category Id
                            emplev.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                            emplev.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                            // Convert.ToInt16(false) gives 0, which marks the entry as not
                            // approved.
                            emplev.IsApproved = Convert.ToInt16(false);
                            emplev.ApprovedBy = "";
                            emplev.Remarks = Remarks;
                            emplev.Reason = Remarks;
                            emplev.LeaveSubCategory=LeaveSubCategory;
                            emplev.ContactNumber = "";
                            emplev.LastModifiedBy = essEmployee.EmployeeName + "(" + essEmployee.EmployeeCode + ")";
                            emplev.ApplicableSession = ApplicableSession;
                            emplev.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                            emplev.LeaveApplicationStatus = "Applied";
                            emplev.AppliedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            // A blank result, or one containing "Success", counts as saved; any
                            // other text is returned to the caller as the error.
                            string AssignLeaveErrorsMessage =AssignLeaveErrorsMessage = objsObject.AssignEmployeeLeaveEntryForFinalcialYear(emplev, LeaveBalanceRange);
                            if (!string.IsNullOrWhiteSpace(AssignLeaveErrorsMessage) && !AssignLeaveErrorsMessage.Contains("Success"))
                            {
                                  return Json(new {Succeeded = false, Message = AssignLeaveErrorsMessage });
                            }
                            // With the default empty NotifierMailIds, Split yields one blank entry
                            // that the trim check skips, so no mail is sent.
                            string[] MailIdToBeNotified = NotifierMailIds.Split(',');

                            foreach (string mailid in MailIdToBeNotified)
                            {
                                if (mailid.Trim() != "")
                                {
                                    #region DEF
                                    // The HTML body is rebuilt for each recipient. The day count
                                    // is (inclusive days) × LeaveStatus, so the 1st to the 3rd at
                                    // 1 gives 3.
                                    string body = "";
                                    body += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";
                                    body += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear Sir,</td></tr><tr><td><br />" + Rsempdetail.EmployeeName + " has applied for the Leave. Leave Details are as Below<br /><br /></td></tr></table>";
                                   
                                    body += "<table align='center'>";
                                    body += "<tr><td> LeaveType</td><td>" + Rsleavetype.LeaveTypeName + "</td> </tr>";
                                    body += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                    body += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                                    body += "<tr><td> Number of days</td><td>" + (CommonFunction.DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1) * Convert.ToDouble(LeaveStatus)  + "</td> </tr>";
                                    body += "<tr><td> Remarks</td><td>" + Remarks + "</td> </tr>";

                                    body += "</table>";

                                    body += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                                    // Mail settings are fetched again for each recipient. The
                                    // subject uses FromDate and ToDate exactly as received, and
                                    // the port here is parsed with Int32.Parse.
                                    etm.SMTPMailSetting mailsetting = _db.GetMailSettingsDetails(); string Subject = "Vacation Plan From " + FromDate + " To " + ToDate;
                                    string res = CommonFunction.SendmailString_Async(mailsetting.email, mailsetting.SMTPHost, Int32.Parse(mailsetting.Port), Convert.ToBoolean(mailsetting.EnableSSL),
                                        mailsetting.DisplayName, mailsetting.SMTPUserName, mailsetting.SMTPPassword, mailid, Subject, body, true, false, noreplymailid);

                                    // The send result is only written to the log; a failed mail
                                    // does not change the response.
                                    writeLog("Mail Status For Notifier - " + mailid + "--->" + res, false);
                                    #endregion
                                }
                            }




                            // Success is reported once the entry is saved, whatever the mail
                            // results were.
                            return  Json(new {Succeeded = true, Message = "Leave Applied Successfully." });
                            #endregion
                        }
                    }
                }
               
                // Collects every binding error message, one per line.
                string validationerrors = string.Join(Environment.NewLine, ModelState.Values
                           .SelectMany(v => v.Errors)
                           .Select(e => e.ErrorMessage));
                return  Json(new {Succeeded = false, Message = validationerrors }); 
                
            }
            catch (Exception ex)
            {
                // Any exception, including a failed conversion of an input string, becomes the
                // returned message with Succeeded false.
                return  Json(new {Succeeded = false, Message = ex.Message });
            }
        }

        /// <summary>
        /// Returns an empty string when the master setting turns the check off or when no day
        /// clashes; otherwise it returns one line per weekly off or holiday in the inclusive range.
        /// FromDate is a value parameter, so advancing it does not affect the caller.
        /// </summary>
        string IsHolidayWeekOffExistsBetween(int categoryid, DateTime FromDate, DateTime ToDate)
        {
            SettingsDAL settingsDAL = new SettingsDAL();
            etm.MasterDetail masterSetting= settingsDAL.GetMasterSettingsDetails();
            if(!Convert.ToBoolean(masterSetting.IsValidateWoHoExists))
            {
                 return "";    
            }
            
            string IsHolidayWeekOffExists = "";
            CategoryDAL categorydal = new CategoryDAL();
            etm.AttSettings objcategory = categorydal.GetCategoryDetails(categoryid);
            DataGridDAL dgDAL = new DataGridDAL();
            etm.ESSEmployee essEmployee = Session["objESSEmployee"] as etm.ESSEmployee;

            // Company 0 is included alongside the employee's own company, and only Mandatory
            // holidays are considered.
            string strWHQry = "Holidays.CompanyId in(0," + essEmployee.CompanyId + ") and HolidayType='Mandatory'";
            // A HolidayGroup of 0 means no group filter is applied.
            if (essEmployee.HolidayGroup != 0)
            {
                strWHQry = strWHQry + " and HolidayGroupId=" + essEmployee.HolidayGroup;
            }
            
            if (strWHQry.EndsWith(" and "))
                strWHQry = strWHQry.Remove(strWHQry.LastIndexOf("and"));

            string pageNumber = "0";

            DataTable dt = new DataTable();
            // All matching holidays are loaded once, then looked up per day in memory.
            dt=dgDAL.getDataGridRecordsWithMaxRecords("Holiday", strWHQry, Convert.ToInt16(pageNumber), "", "");


            // The range is inclusive of both ends; a reversed range runs no iterations.
            for ( ;FromDate <= ToDate ; FromDate = FromDate.AddDays(1))
            {

                // The first weekly off recurs every week and is matched against the full day name
                // from "dddd", which follows the current culture.
                if (Convert.ToBoolean(objcategory.IsWO1))
                {
                    string eachweeklyoff=objcategory.WO1Day;
                    if (FromDate.ToString("dddd").Equals(eachweeklyoff))
                    {
                        // The "yyy" year format prints four digits for four-digit years, so the
                        // output looks like dd-MMM-yyyy.
                        IsHolidayWeekOffExists = IsHolidayWeekOffExists + FromDate.ToString("dd-MMM-yyy") + " weekly off exist." + "</br>";
                    }
                }

                if (Convert.ToBoolean(objcategory.IsWO2))
                {
                    string objWeeklyOff1 = objcategory.WO2Day;
                    string objWeekoffList = objcategory.WO2Days;
                    // The second weekly off only counts in the listed weeks of the month, and the
                    // day is matched against the DayOfWeek enum name. WO2Days is checked with
                    // Contains, so "2,4" with day 10 (ordinal "2") counts as a clash.
                    if (FromDate.DayOfWeek.ToString() == objWeeklyOff1 && objWeekoffList.Contains(GetDateForWeekDay(FromDate)))
                    {
                        IsHolidayWeekOffExists = IsHolidayWeekOffExists + FromDate.ToString("dd-MMM-yyy") + " weekly off exist." + "</br>";
                    }
                }
                // HolidayDate is compared as a yyyy-MM-dd string inside the DataTable filter.
                DataRow drholiday = dt.Select("HolidayDate='" + FromDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                if (drholiday != null)
                {
                    IsHolidayWeekOffExists = IsHolidayWeekOffExists + FromDate.ToString("dd-MMM-yyy") + " Holiday exist." + "</br>";
                }
            }
            return IsHolidayWeekOffExists;
        }
        /// <summary>
        /// Maps a day of month to its week ordinal in blocks of seven: 1–7 gives "1", 8–14 "2",
        /// 15–21 "3", 22–28 "4", and 29–31 "5". For example, day 23 gives "4".
        /// </summary>
        private string GetDateForWeekDay(DateTime date)
        {
            if (date.Day >= 1 && date.Day <= 7)
            {
                return "1";
            }
            else if (date.Day >= 8 && date.Day <= 14)
            {
                return "2";
            }
            else if (date.Day >= 15 && date.Day <= 21)
            {
                return "3";
            }
            else if (date.Day >= 22 && date.Day <= 28)
            {
                return "4";
            }

            return "5";
        }        
    }
}
