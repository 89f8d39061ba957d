/*
 * Handles manager decisions that arrive through mailed approval links for three kinds of request:
 * out-door entries, comp-off accruals and attendance regularizations. Each action first checks the
 * IsAppDeThroughMail setting, encrypts the supplied password and logs the manager in through
 * LoginDAL, then loads the affected employee and the SMTP settings. The decision is written by
 * filling a Hashtable of named values and handing it to a data-access method, after which the
 * employee is mailed the outcome through SendmailString_Async. The out-door action answers with a
 * view carrying ViewBag.Message, while the other two answer with JSON strings or objects. writeLog
 * records the progress steps of the out-door action.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;

namespace SmartOfficePayroll.Controllers
{
    public partial class ManagerDetailController : Controller
    {
        /// <summary>
        /// Status decides the stored outcome: only the exact text "Approved" counts as approval,
        /// and any other value, such as null or "approved" in lower case, is stored as Declined
        /// while still being echoed verbatim in the mail subject, the mail body and the page
        /// message. EmployeeId must convert with Convert.ToInt32 and FromDate and ToDate with
        /// Convert.ToDateTime, or the action throws.
        /// </summary>
        public ActionResult OutDoorApprovedDeclined(string eMail, string Duration, string Remarks, string BeginTime, string EndTime, string LoginName, string LoginPassword, string EmployeeId, string FromDate, string ToDate, string Status, string ApplicableSession, string OutDoorType, string ManagerId)
        {
            // A missing IsAppDeThroughMail key lets the request through; only a present value that
            // parses as false stops it, and a value that is neither true nor false makes
            // Convert.ToBoolean throw. The other two actions open with the same gate.
            if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
            {
                return Json("Mail aproval is not Set in Config file.", JsonRequestBehavior.AllowGet);
            }
            string ManagerLoginName = LoginName;
            // The password is encrypted before the login call, so the login receives the encrypted
            // form rather than the text carried by the link.
            string ManagerLoginPassword = eTimeMate_Library.CommonFunction.Encrypt(LoginPassword);

            writeLog("OutDoorApprovedDeclined - After ManagerLoginName", false);

            // A blank or missing OutDoorType is stored as Official.
            if (string.IsNullOrWhiteSpace(OutDoorType))
            {
                OutDoorType = "Official";
            }

            //Login
            LoginDAL objLogin = new LoginDAL();
            ESSEmployee objManager = new ESSEmployee();
            // objManager starts as a fresh object and is passed by ref; the invalid-credentials
            // message at the end is reached only if this call leaves it null.
            objLogin.ESSEmployeeLogin(ManagerLoginName, ManagerLoginPassword, ref objManager);
            writeLog("OutDoorApprovedDeclined - After Login", false);

            //Employee we need to send mail
            EmployeeDAL objEmployeeD = new EmployeeDAL();
            // The employee is loaded before the credential check and is used only for the mail
            // greeting and recipient; a non-numeric EmployeeId throws here.
            Staff EmpobjD = objEmployeeD.GetEmployeeDetails(Convert.ToInt32(EmployeeId));

            if (objManager != null)
            {
                EmployeeSpecialEntryDAL objSplEntry = new EmployeeSpecialEntryDAL();
                // The keys are handed as named values to AssignEmployeeSpecialEntry; Hashtable.Add
                // throws on a repeated key, so each key may be added only once.
                Hashtable ht = new Hashtable();

                // Times and Duration are stored as the strings received, and FromDate is stored
                // under the SpecialEntryDate key.
                ht.Add("BeginTime", BeginTime);
                ht.Add("EndTime", EndTime);
                ht.Add("Duration", Duration);
                ht.Add("EmployeeId", EmployeeId);

                ht.Add("SpecialEntryDate", FromDate);
                ht.Add("ToDate", ToDate);
                if (Status == "Approved")
                {
                    // Convert.ToInt16 turns true into 1 and false into 0, so IsApproved is stored
                    // as 1 or 0 next to the text status.
                    ht.Add("IsApproved", Convert.ToInt16(true));
                    ht.Add("ODApplicationStatus", "Approved");
                }
                else
                {
                    ht.Add("IsApproved", Convert.ToInt16(false));
                    ht.Add("ODApplicationStatus", "Declined"); 
                }
                // The logged-in manager, not the ManagerId argument, is recorded as approver and
                // as last modifier.
                ht.Add("ApprovedBy", objManager.EmployeeName);
                ht.Add("Remarks", Remarks);
                ht.Add("LastModifiedBy", objManager.EmployeeCode);
                ht.Add("ApplicableSession", ApplicableSession);
                ht.Add("OutDoorType", OutDoorType);
                // ApprovedDeclinedDate carries a full timestamp while LastModifiedDate below keeps
                // only the day, both taken from server local time.
                ht.Add("ApprovedDeclinedDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ht.Add("ManagerRemarks", "");

                ht.Add("LastModifiedDate", System.DateTime.Now.ToString("yyyy-MM-dd"));

                writeLog("OutDoorApprovedDeclined - After Fill Hashtable",false);

                // When several entries share the employee, dates and times, max picks the highest
                // id. Both dates are cut to their day part before matching, and BeginTime and
                // EndTime are matched as the strings given.
                ht.Add("EmployeeSpecialEntryId", objSplEntry.eTime_ExecuteScalarInt_Parameterize("select max(EmployeeSpecialEntryId) from EmployeeSpecialEntries where EmployeeId=@EmployeeId and SpecialEntryDate=@FromDate and ToDate=@ToDate and BeginTime=@BeginTime and EndTime=@EndTime", "",
                    ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@FromDate", Convert.ToDateTime(FromDate).Date), ("@ToDate", Convert.ToDateTime(ToDate).Date), ("@BeginTime", BeginTime), ("@EndTime", EndTime)));   // the entry approved, which the method reads by its id
                // A non-blank return is treated as a failure message: the view shows it and no
                // mail is sent.
                string msg = objSplEntry.AssignEmployeeSpecialEntry(ht, "");
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    ViewBag.Message = msg;
                    return View();
                }

                writeLog("OutDoorApprovedDeclined - After AssignEmployeeSpecialEntry", false);

                string mailContent = "";

                // The body is an HTML fragment built by concatenation; the employee name, Status,
                // times and Remarks are inserted as they arrive, and the dates are reformatted as
                // day, abbreviated month name and four-digit year.
                mailContent += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>OutDoor Application:</b> </td></tr></table>";
                mailContent += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + EmpobjD.EmployeeName + ",</td></tr><tr><td><br />Your OutDoor Request has been " + Status + ". OutDoor Details are as Below<br /><br /></td></tr></table>";
                mailContent += "<table align='center'>";
                mailContent += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                mailContent += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                mailContent += "<tr><td> BeginTime</td><td>" + BeginTime + "</td> </tr>";
                mailContent += "<tr><td> EndTime</td><td>" + EndTime + "</td> </tr>";
                mailContent += "<tr><td> Approver Name</td><td>" + objManager.EmployeeName + "</td> </tr>";
                mailContent += "<tr><td> Remarks</td><td>" + Remarks + "</td> </tr>";
                mailContent += "</table>";
                mailContent += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";

                writeLog("OutDoorApprovedDeclined - After Mail composing", false);

                //Sending Mail
                SettingsDAL objSettings = new SettingsDAL();
                // Mail settings are read on each request; Port and EnableSSL are converted at the
                // send call, so a stored value that does not convert throws there.
                SMTPMailSetting objMail = objSettings.GetMailSettingsDetails();

                writeLog("OutDoorApprovedDeclined - After SMTPMailSetting", false);

                eTimeMate_Library.CommonFunction.SendmailString_Async(objMail.email, objMail.SMTPHost, Convert.ToInt16(objMail.Port), Convert.ToBoolean(objMail.EnableSSL), objMail.DisplayName, objMail.SMTPUserName, objMail.SMTPPassword, EmpobjD.Email, "OutDoor Application-" + Status, mailContent, true, false, "");   // the entry's employee, whose address the link's eMail carries

                writeLog("OutDoorApprovedDeclined - After Mail Sending", false);

                ViewBag.Message = "Out Door Entry has been " + Status;

                return View();
            }
            else if (ManagerId != null && objManager != null)
            {
                EmployeeSpecialEntryDAL objSplEntry = new EmployeeSpecialEntryDAL();
                EmployeeDAL objEmployee = new EmployeeDAL();
                // This branch takes the approver name and code from the employee record found by
                // ManagerId instead of from the login result; ManagerId must convert to an int.
                Staff EmpobjM = objEmployee.GetEmployeeDetails(Convert.ToInt32(ManagerId));
                Hashtable ht = new Hashtable();

                ht.Add("BeginTime", BeginTime);
                ht.Add("EndTime", EndTime);
                ht.Add("Duration", Duration);
                ht.Add("EmployeeId", EmployeeId);

                ht.Add("SpecialEntryDate", FromDate);
                ht.Add("ToDate", ToDate);
                if (Status == "Approved")
                {
                    ht.Add("IsApproved", Convert.ToInt16(true));
                    ht.Add("ODApplicationStatus", "Approved");
                }
                else
                {
                    ht.Add("IsApproved", Convert.ToInt16(false)); 
                    ht.Add("ODApplicationStatus", "Declined");
                }
                ht.Add("ApprovedBy", EmpobjM.EmployeeName);
                ht.Add("Remarks", Remarks);
                ht.Add("LastModifiedBy", EmpobjM.EmployeeCode);
                ht.Add("ApplicableSession", ApplicableSession);
                ht.Add("OutDoorType", OutDoorType);
                ht.Add("ApprovedDeclinedDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ht.Add("ManagerRemarks", "");

                writeLog("OutDoorApprovedDeclined - After Fill Hashtable12", false);

                ht.Add("EmployeeSpecialEntryId", objSplEntry.eTime_ExecuteScalarInt_Parameterize("select max(EmployeeSpecialEntryId) from EmployeeSpecialEntries where EmployeeId=@EmployeeId and SpecialEntryDate=@FromDate and ToDate=@ToDate and BeginTime=@BeginTime and EndTime=@EndTime", "",
                    ("@EmployeeId", Convert.ToInt32(EmployeeId)), ("@FromDate", Convert.ToDateTime(FromDate).Date), ("@ToDate", Convert.ToDateTime(ToDate).Date), ("@BeginTime", BeginTime), ("@EndTime", EndTime)));   // the entry approved, which the method reads by its id
                // Same failure rule as above: a non-blank message is shown and no mail goes out.
                string msg = objSplEntry.AssignEmployeeSpecialEntry(ht, "");
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    ViewBag.Message = msg;
                    return View();
                }

                writeLog("OutDoorApprovedDeclined - After AssignEmployeeSpecialEntry12", false);

                string mailContent = "";

                mailContent += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>OutDoor Application:</b> </td></tr></table>";
                mailContent += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + EmpobjD.EmployeeName + ",</td></tr><tr><td><br />Your OutDoor Request has been " + Status + ". OutDoor Details are as Below<br /><br /></td></tr></table>";
                mailContent += "<table align='center'>";
                mailContent += "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                mailContent += "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                mailContent += "<tr><td> BeginTime</td><td>" + BeginTime + "</td> </tr>";
                mailContent += "<tr><td> EndTime</td><td>" + EndTime + "</td> </tr>";
                // Approver Name in this mail comes from the ManagerId record.
                mailContent += "<tr><td> Approver Name</td><td>" + EmpobjM.EmployeeName + "</td> </tr>";
                mailContent += "<tr><td> Remarks</td><td>" + Remarks + "</td> </tr>";
                mailContent += "</table>";
                mailContent += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";

                writeLog("OutDoorApprovedDeclined - After Mail composing12", false);

                //Sending Mail
                SettingsDAL objSettings = new SettingsDAL();
                SMTPMailSetting objMail = objSettings.GetMailSettingsDetails();

                writeLog("OutDoorApprovedDeclined - After Maildetail12", false);

                eTimeMate_Library.CommonFunction.SendmailString_Async(objMail.email, objMail.SMTPHost, Convert.ToInt16(objMail.Port), Convert.ToBoolean(objMail.EnableSSL), objMail.DisplayName, objMail.SMTPUserName, objMail.SMTPPassword, EmpobjD.Email, "OutDoor Application-" + Status, mailContent, true, false, "");   // the entry's employee, whose address the link's eMail carries

                writeLog("OutDoorApprovedDeclined - After Mail Sending12", false);

                ViewBag.Message = "Out Door Entry has been " + Status;

                return View();
            }

            // Reached only when the login call leaves objManager null.
            ViewBag.Message = "Invalid UserName and Password.";
            return View();
        }

        /// <summary>
        /// Both kinds of message go through log.Info; IsError only adds an Error- prefix before the
        /// braced timestamp, and every call in this file passes false.
        /// </summary>
        private void writeLog(string Message, bool IsError = false)
        {
            if (IsError == false) log.Info("{" + DateTime.Now + "}" + Message);
            else log.Info("Error-{" + DateTime.Now + "}" + Message);
        }

        /// <summary>
        /// Answers with JSON throughout. IsApproved sets both the Status word used in the mail and
        /// the response and the stored IsApproved value of 1 or 0, while LeaveStatus is stored as
        /// given. WOP_HPDate must parse as a date.
        /// </summary>
        public ActionResult EmployeeCompOffAccrualApprovedDeclined(int EmployeeId, string WOP_HPDate, bool IsApproved, string LeaveStatus, int ManagerId, string LoginName, string LoginPassword)
        {
            if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
            {
                return Json("Mail aproval is not Set in Config file.", JsonRequestBehavior.AllowGet);
            }
            string ManagerLoginName = LoginName;
            string ManagerLoginPassword = eTimeMate_Library.CommonFunction.Encrypt(LoginPassword);

            //Login
            LoginDAL objLogin = new LoginDAL();
            ESSEmployee objManager = new ESSEmployee();
            objLogin.ESSEmployeeLogin(ManagerLoginName, ManagerLoginPassword, ref objManager);

            //Common Operation
            SettingsDAL objSettingsDAL = new SettingsDAL();
            // Mail settings and the employee are loaded before the credential check, so this work
            // happens even when the login fails.
            SMTPMailSetting objMailDetail = objSettingsDAL.GetMailSettingsDetails();
            EmployeeDAL eDAL = new EmployeeDAL();
            Staff objEmloyee = eDAL.GetEmployeeDetails(EmployeeId);

            string Status = "Approved";

            if (IsApproved == false)
            {
                Status = "Declined";
            }

            // The mail is a single plain sentence that repeats WOP_HPDate exactly as received, not
            // the reformatted date stored below.
            string mailContent = "Your CompOff Request for the date " + WOP_HPDate + " has been " + Status;

            if (objManager != null)
            {
                Hashtable deviceLogTable = new Hashtable();

                // LeaveTypeId and LeaveDuration are fixed text values for every comp-off decision.
                deviceLogTable.Add("LeaveTypeId", "2");
                deviceLogTable.Add("LeaveStatus", LeaveStatus);
                deviceLogTable.Add("LeaveDuration", "0");
                deviceLogTable.Add("EmployeeId", EmployeeId);
                // The stored date is normalized to yyyy-MM-dd, while the id lookup in the
                // AssignEmployeeCompOffRequest call gets the raw WOP_HPDate string.
                deviceLogTable.Add("WOP_HPDate", Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd"));
                if (IsApproved)
                {
                    deviceLogTable.Add("IsApproved", Convert.ToInt16(true));
                    deviceLogTable.Add("ApprovedBy", objManager.EmployeeName);
                }
                else
                {
                    deviceLogTable.Add("IsApproved", Convert.ToInt16(false));
                    // A declined grant records no approver name, but LastModifiedBy still holds
                    // the manager's code.
                    deviceLogTable.Add("ApprovedBy", "");
                }
                deviceLogTable.Add("Remarks", "");
                deviceLogTable.Add("LastModifiedBy", objManager.EmployeeCode);
                deviceLogTable.Add("Reason", "");

                EmployeeLeaveEntryDAL objLeaveEntry = new EmployeeLeaveEntryDAL();
                objLeaveEntry.AssignEmployeeCompOffRequest(deviceLogTable, objLeaveEntry.GetEmployeeCompOffRequestIdByEmployeeIdAndWOP_HPDate(EmployeeId.ToString(), WOP_HPDate), "");   // the request decided, by its id

                //Sending Mail
                eTimeMate_Library.CommonFunction.SendmailString_Async(objMailDetail.email, objMailDetail.SMTPHost, Convert.ToInt16(objMailDetail.Port), Convert.ToBoolean(objMailDetail.EnableSSL), objMailDetail.DisplayName, objMailDetail.SMTPUserName, objMailDetail.SMTPPassword, objEmloyee.Email, "CompOff Grant Application-" + Status, mailContent, true, false, "");

                return Json("CompOff Grant has been " + Status + ".", JsonRequestBehavior.AllowGet);
            }
            else if (ManagerId != 0 && objManager != null)
            {
                EmployeeSpecialEntryDAL objSplEntry = new EmployeeSpecialEntryDAL();
                Staff objEmloyee1 = eDAL.GetEmployeeDetails(Convert.ToInt32(ManagerId));

                Hashtable deviceLogTable = new Hashtable();

                deviceLogTable.Add("LeaveTypeId", "2");
                deviceLogTable.Add("LeaveStatus", LeaveStatus);
                deviceLogTable.Add("LeaveDuration", "0");
                deviceLogTable.Add("EmployeeId", EmployeeId);
                deviceLogTable.Add("WOP_HPDate", Convert.ToDateTime(WOP_HPDate).ToString("yyyy-MM-dd"));
                if (IsApproved)
                {
                    deviceLogTable.Add("IsApproved", Convert.ToInt16(true));
                    deviceLogTable.Add("ApprovedBy", objManager.EmployeeName);
                }
                else
                {
                    deviceLogTable.Add("IsApproved", Convert.ToInt16(false));
                    deviceLogTable.Add("ApprovedBy", "");
                }
                deviceLogTable.Add("Remarks", "");
                deviceLogTable.Add("LastModifiedBy", objManager.EmployeeCode);
                deviceLogTable.Add("Reason", "");

                EmployeeLeaveEntryDAL objLeaveEntry = new EmployeeLeaveEntryDAL();
                objLeaveEntry.AssignEmployeeCompOffRequest(deviceLogTable, objLeaveEntry.GetEmployeeCompOffRequestIdByEmployeeIdAndWOP_HPDate(EmployeeId.ToString(), WOP_HPDate), "");   // the request decided, by its id

                //Sending Mail
                eTimeMate_Library.CommonFunction.SendmailString_Async(objMailDetail.email, objMailDetail.SMTPHost, Convert.ToInt16(objMailDetail.Port), Convert.ToBoolean(objMailDetail.EnableSSL), objMailDetail.DisplayName, objMailDetail.SMTPUserName, objMailDetail.SMTPPassword, objEmloyee.Email, "CompOff Grant Application-" + Status, mailContent, true, false, "");

                return Json("CompOff Grant has been " + Status + ".", JsonRequestBehavior.AllowGet);
            }

            // Reached only when the login call leaves objManager null.
            return Json("Invalid UserName and Password.", JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// IsApproved arrives as an int: zero means declined and any nonzero value means approved
        /// for the Status word. The inclusive day range from FromDate to ToDate yields one device
        /// log per day, each stamped with the same Time.
        /// </summary>
        public ActionResult EmployeeAttRegularizeApprovedDeclined(int EmployeeId, string FromDate, string ToDate, string Time, string Direction, int IsApproved, int ManagerId, string LoginName, string LoginPassword)
        {
            if (ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
            {
                return Json("Mail aproval is not Set in Config file.", JsonRequestBehavior.AllowGet);
            }
            // Both dates are parsed before the login, so an unparsable date throws before any
            // credentials are checked.
            DateTime FrmDt = Convert.ToDateTime(FromDate);
            DateTime ToDt = Convert.ToDateTime(ToDate);

            string ManagerLoginName = LoginName;
            string ManagerLoginPassword = eTimeMate_Library.CommonFunction.Encrypt(LoginPassword);

            //Login
            LoginDAL objLogin = new LoginDAL();
            ESSEmployee objManager = new ESSEmployee();
            objLogin.ESSEmployeeLogin(ManagerLoginName, ManagerLoginPassword, ref objManager);

            //Common Operation
            SettingsDAL objSettingsDAL = new SettingsDAL();
            SMTPMailSetting objMailDetail = objSettingsDAL.GetMailSettingsDetails();
            EmployeeDAL eDAL = new EmployeeDAL();
            Staff objEmloyee = eDAL.GetEmployeeDetails(EmployeeId);

            string Status = "Approved";

            // Convert.ToBoolean on an int is true for any nonzero value, so 0 gives Declined and
            // 1, 2 or any other nonzero value gives Approved.
            if (Convert.ToBoolean(IsApproved) == false)
            {
                Status = "Declined";
            }

            // A decline is then stored as 2 rather than 0; after this step IsApproved is never 0.
            if (Convert.ToBoolean(IsApproved) == false)
            {
                IsApproved = 2;
            }

            // Like the comp-off mail, this is plain text that repeats FromDate and ToDate as
            // received.
            string mailContent = "Your Att Regularize Request for the date " + FromDate + " to " + ToDate + " has been " + Status;

            if (objManager != null)
            {
                // The loop visits each day from FrmDt to ToDt inclusive, so a range of three
                // calendar days makes three calls. When ToDate is earlier than FromDate the body
                // never runs, yet the mail and the success message still follow.
                while (FrmDt <= ToDt)
                {
                    DeviceDAL objDevice = new DeviceDAL();

                    Hashtable deviceLogTable = new Hashtable();

                    // DeviceId, WorkCode and StatusCode are fixed values for every regularization
                    // entry, and Direction fills both direction fields.
                    deviceLogTable.Add("DeviceId", "5");
                    // Time is appended unchanged after a space to each day's date.
                    deviceLogTable.Add("LogDate", FrmDt.ToString("yyyy-MM-dd") + " " + Time);
                    deviceLogTable.Add("DownloadDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    deviceLogTable.Add("Direction", Direction);
                    deviceLogTable.Add("AttDirection", Direction);
                    deviceLogTable.Add("WorkCode", "0");
                    // The employee's device code, not EmployeeId, identifies whose log this is.
                    deviceLogTable.Add("UserId", objEmloyee.EmployeeCodeInDevice);
                    deviceLogTable.Add("StatusCode", "0");

                    deviceLogTable.Add("IsApproved", IsApproved);
                    deviceLogTable.Add("Remarks", "");

                    // A returned text containing "been locked" stops the loop at once with a
                    // Success=false object; days written before it stay written and no mail is
                    // sent.
                    string Str = objDevice.ApproveDeclineESSDeviceLogs(deviceLogTable);

                    if (Str.Contains("been locked"))
                    {
                        return Json(new { Success = false, Message = Str }, JsonRequestBehavior.AllowGet);
                    }
                    FrmDt = FrmDt.AddDays(1);
                }

                eTimeMate_Library.CommonFunction.SendmailString_Async(objMailDetail.email, objMailDetail.SMTPHost, Convert.ToInt16(objMailDetail.Port), Convert.ToBoolean(objMailDetail.EnableSSL), objMailDetail.DisplayName, objMailDetail.SMTPUserName, objMailDetail.SMTPPassword, objEmloyee.Email, "Attendance Regularize Application-" + Status, mailContent, true, false, "");

                // The response word depends on IsApproved being exactly 1; after the earlier step
                // a decline holds 2, which gives Declined.
                return Json("Attendance Reguralize " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully.", JsonRequestBehavior.AllowGet);
            }
            else if (objManager != null)
            {
                while (FrmDt <= ToDt)
                {
                    DeviceDAL objDevice = new DeviceDAL();

                    Hashtable deviceLogTable = new Hashtable();

                    deviceLogTable.Add("DeviceId", "5");
                    deviceLogTable.Add("LogDate", FrmDt.ToString("yyyy-MM-dd") + " " + Time);
                    deviceLogTable.Add("DownloadDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    deviceLogTable.Add("Direction", Direction);
                    deviceLogTable.Add("AttDirection", Direction);
                    deviceLogTable.Add("WorkCode", "0");
                    deviceLogTable.Add("UserId", objEmloyee.EmployeeCodeInDevice);
                    deviceLogTable.Add("StatusCode", "0");

                    deviceLogTable.Add("IsApproved", IsApproved);
                    deviceLogTable.Add("Remarks", "");

                    // This path writes each day through AddESSDeviceLogs instead of
                    // ApproveDeclineESSDeviceLogs, with the same table and the same stop on a
                    // "been locked" message.
                    string Str = objDevice.AddESSDeviceLogs(deviceLogTable);

                    if (Str.Contains("been locked"))
                    {
                        return Json(new { Success = false, Message = Str }, JsonRequestBehavior.AllowGet);
                    }
                    FrmDt = FrmDt.AddDays(1);
                }

                eTimeMate_Library.CommonFunction.SendmailString_Async(objMailDetail.email, objMailDetail.SMTPHost, Convert.ToInt16(objMailDetail.Port), Convert.ToBoolean(objMailDetail.EnableSSL), objMailDetail.DisplayName, objMailDetail.SMTPUserName, objMailDetail.SMTPPassword, objEmloyee.Email, "Attendance Regularize Application-" + Status, mailContent, true, false, "");

                return Json("Attendance Reguralize " + (IsApproved == 1 ? "Approved" : "Declined") + " Successfully", JsonRequestBehavior.AllowGet);
            }

            // Reached only when the login call leaves objManager null.
            return Json("Invalid UserName and Password.", JsonRequestBehavior.AllowGet);
        }
    }
}
