/*
 * Lets a manager approve or decline an employee's leave request straight from a mail link: it
 * checks a config switch, confirms that a matching leave entry exists, logs the approver in with
 * the name and password from the query string, and then records the decision. After a successful
 * save it mails the employee an HTML summary and, if the master setting allows, sends an SMS.
 * Validation and save failures come back as JSON; the other outcomes render the view with
 * ViewBag.Message set.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Collections;
using System.Configuration;
using System.Net.Mail;

using SmartOfficePayroll.Models;

namespace SmartOfficePayroll.Controllers
{
    public partial class ManagerDetailController : Controller
    {
        public ActionResult LeaveApproveDeclined(string LeaveTypeId, string eMail, string LeaveStatus, string Reason, string ContactNumber, string LoginName, string LoginPassword, string EmployeeId, string FromDate, string ToDate, string Status, string ApplicableSession, string ManagerId)
        {
            // A missing IsAppDeThroughMail key lets the request go on; only a key that is present
            // and parses to false stops it. A value that is neither "true" nor "false" makes
            // Convert.ToBoolean throw a FormatException.
            if (System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"] != null && !Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsAppDeThroughMail"]))
            {
                return Json("Mail aproval is not Set in Config file.", JsonRequestBehavior.AllowGet);
            }

            // The credentials are read from Request.QueryString rather than from the bound
            // LoginName/LoginPassword parameters. If either key is absent, the call on null throws
            // a NullReferenceException.
            string user = Request.QueryString["LoginName"].ToString();
            // Each "###" in the password becomes "&" before encryption, so "a###b" is encrypted as
            // "a&b". ESSEmployeeLogin receives this encrypted form.
            string pass = CommonFunction.Encrypt(Request.QueryString["LoginPassword"].Replace("###", "&"));

            EmployeeDAL empDAL = new EmployeeDAL();
            // Convert.ToInt32 turns a null EmployeeId into 0 and throws on non-numeric text. The
            // Staff record loaded here is the mail and SMS recipient in both branches.
            Staff objEmp = empDAL.GetEmployeeDetails(Convert.ToInt32(EmployeeId));

            LeaveTypeDAL OBJLeaveTypeDAL = new LeaveTypeDAL();
            LeaveType OBJLeaveType = OBJLeaveTypeDAL.GetLeaveTypeDetails(Convert.ToInt32(LeaveTypeId));
            LoginDAL objDAL = new LoginDAL();
            ESSEmployee objApprover = new ESSEmployee();

            // Starts false so that SMS stays off unless the setting is read successfully.
            bool IsSendSMSLeave = false;
            try
            {
                SettingsDAL objsetting = new SettingsDAL();

                IsSendSMSLeave = objsetting.GetSettingsScalerBool("MasterSettings", "IsSendSMSforLeave");
            }
            catch (Exception)
            {
                // Any failure while reading the setting disables SMS rather than failing the
                // request.
                IsSendSMSLeave = false;
            }

            EmployeeLeaveEntryDAL objBL = new EmployeeLeaveEntryDAL();
            // Both dates are parsed with the current culture and rewritten as yyyy-MM-dd before
            // the existence check. The same format is used for the entry fields further down.
            Boolean isLeaveExists = objBL.IsAppliedLeaveExistsBetweenFromDateToDate(EmployeeId.ToString(), LeaveTypeId, Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd"), Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd"));

            if (!isLeaveExists)
            {
                ViewBag.Message = "Applied Leave Entry does not Exist.";
                // Returns before any login or update, so an unmatched link changes nothing.
                return View();
            }


            // objApprover is passed by ref, so the login call can replace the empty ESSEmployee
            // created above. The branch taken next depends on what it holds afterwards.
            objDAL.ESSEmployeeLogin(user, pass, ref objApprover);
            if (objApprover != null)
            {


                objBL = new EmployeeLeaveEntryDAL();

                EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();
                objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
                objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
                objEmployeeLeaveEntry.LeaveStatus = LeaveStatus;
                objEmployeeLeaveEntry.LeaveDuration = 0;
                // The entry targets a single employee. EmployeeCodes and EmployeeIds each get the
                // one EmployeeId value.
                objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeId);
                objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
                // Convert.ToInt16 throws an OverflowException for a LeaveTypeId above 32767.
                objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                objEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                objEmployeeLeaveEntry.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                // The match is exact and case-sensitive: "approved" falls to the Declined branch,
                // while the mail subject and body still show the raw "approved".
                // Convert.ToInt16(true) stores 1 and false stores 0.
                if (Status == "Approved")
                {
                    objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(true);
                    objEmployeeLeaveEntry.ApprovedBy = objApprover.EmployeeName;
                    objEmployeeLeaveEntry.LeaveApplicationStatus = "Approved";
                }
                else
                {
                    objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(false);
                    objEmployeeLeaveEntry.ApprovedBy = objApprover.EmployeeName;
                    objEmployeeLeaveEntry.LeaveApplicationStatus = "Declined";
                }

                // LastModifiedDate keeps only the day, while ApprovedDeclinedDate below also
                // records the time.
                objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd");
                objEmployeeLeaveEntry.Remarks = Reason;
                objEmployeeLeaveEntry.LastModifiedBy = objApprover.EmployeeName;
                objEmployeeLeaveEntry.Reason = Reason;
                objEmployeeLeaveEntry.ApplicableSession = ApplicableSession;
                objEmployeeLeaveEntry.ApprovedDeclinedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                objEmployeeLeaveEntry.ManagerRemarks = "";
                SettingsDAL obj = new SettingsDAL();
                objBL.GetEmployeeLeaveEntryIdByDateEmployeeId(EmployeeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                String AttachmentFileName = objBL.GetAttachmentFileNameByDateEmployeeId(EmployeeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                // The leave count for the date range and leave type comes from the data layer. It
                // is stored on the entry so the save can use it.
                Double leaveCount = objBL.GetBetweenDaysCount(EmployeeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveTypeId.ToString());
                objEmployeeLeaveEntry.BetweenDaysCount = leaveCount;
                // The attachment name is copied only when the lookup returns non-blank text;
                // otherwise the entry keeps its default.
                if (!string.IsNullOrWhiteSpace(AttachmentFileName))
                {
                    objEmployeeLeaveEntry.AttachmentFileName = AttachmentFileName;
                }

                // Success is detected by a substring match on the returned message. Any other text
                // goes back to the caller as JSON, and no mail or SMS is sent.
                string msg = objBL.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                if (!msg.Contains("Leave Assigned Successfully"))
                {
                    return Json(msg, JsonRequestBehavior.AllowGet);
                }

                String html = "";
                html += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";

                // The greeting uses the leave employee's name, and the sentence uses the raw
                // Status text.
                html = html + "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objEmp.EmployeeName + ",</td></tr><tr><td><br />Your Leave Request has been " + Status + ". Leave Details are as Below<br /><br /></td></tr></table>";

                html += "<table align='center'>";
                // Dates in the mail use the dd-MMM-yyyy format rather than the storage format.
                html = html + "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                html = html + "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                html = html + "<tr><td>Reason:</td><td>" + Reason + "</td></tr>";
                html += "</table>";
                html += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                // Reuses the SettingsDAL created before the save to read SMTP host, port, SSL flag
                // and credentials.
                SMTPMailSetting getMaildetail = obj.GetMailSettingsDetails();


                // Port goes through Convert.ToInt16 and EnableSSL through Convert.ToBoolean, so
                // settings that cannot be converted throw here. The subject reads, for example,
                // "Leave Application-Approved".
                CommonFunction.SendmailString_Async(getMaildetail.email, getMaildetail.SMTPHost, Convert.ToInt16(getMaildetail.Port), Convert.ToBoolean(getMaildetail.EnableSSL), getMaildetail.DisplayName, getMaildetail.SMTPUserName,
                       getMaildetail.SMTPPassword, objEmp.Email, "Leave Application-" + Status, html, true, false, "");   // the entry's employee, whose address the link's eMail carries

                if (IsSendSMSLeave)
                {
                    // The SMS uses the normalised LeaveApplicationStatus, so it always says
                    // "Approved" or "Declined". For leave type code "CL" it reads "CL Leave from
                    // <from> to <to> has been Approved by <approver>".
                    string messageToSend = OBJLeaveType.LeaveTypeCode + " Leave from " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + " has been " + objEmployeeLeaveEntry.LeaveApplicationStatus + " by " + objApprover.EmployeeName;
                    CommonFunction.SendSMS_Async(objEmp.ContactNo, messageToSend, objEmp.EmployeeCode);


                }
                // Built from the raw Status, like the mail, not from the normalised status.
                ViewBag.Message = "Leave has been " + Status + ".";

            }
            else if (ManagerId != null && objApprover != null)
            {

                objBL = new EmployeeLeaveEntryDAL();

                EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();

                EmployeeDAL empDALs = new EmployeeDAL();
                // Approver details here come from the Staff record of ManagerId instead of the
                // login result. Its name becomes ApprovedBy and its code LastModifiedBy.
                Staff objEmps = empDALs.GetEmployeeDetails(Convert.ToInt32(ManagerId));


                objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
                objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
                objEmployeeLeaveEntry.LeaveStatus = LeaveStatus;
                objEmployeeLeaveEntry.LeaveDuration = 0;
                objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeId);
                objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
                objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(LeaveTypeId);
                objEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd");
                objEmployeeLeaveEntry.ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");
                if (Status == "Approved")
                {
                    objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(true);
                    objEmployeeLeaveEntry.ApprovedBy = objEmps.EmployeeName;
                    objEmployeeLeaveEntry.LeaveApplicationStatus = "Approved";
                }
                else
                {
                    objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(false);
                    objEmployeeLeaveEntry.ApprovedBy = objEmps.EmployeeName;
                    objEmployeeLeaveEntry.LeaveApplicationStatus = "Declined";
                }

                // Unlike the first branch, this branch sets no LastModifiedDate and does no
                // attachment lookup, so those fields keep their defaults.
                objEmployeeLeaveEntry.Remarks = Reason;
                objEmployeeLeaveEntry.LastModifiedBy = objEmps.EmployeeCode;
                objEmployeeLeaveEntry.Reason = Reason;
                objEmployeeLeaveEntry.ApplicableSession = ApplicableSession;
                objEmployeeLeaveEntry.ApprovedDeclinedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                objEmployeeLeaveEntry.ManagerRemarks = "";
                Double leaveCount = objBL.GetBetweenDaysCount(EmployeeId.ToString(), objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveTypeId.ToString());
                objEmployeeLeaveEntry.BetweenDaysCount = leaveCount;

                // Uses the same substring test on the save result, with JSON returned on any other
                // message.
                string msg = objBL.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry, "");
                if (!msg.Contains("Leave Assigned Successfully"))
                {
                    return Json(msg, JsonRequestBehavior.AllowGet);
                }

                String html = "";
                html += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Leave Application:</b> </td></tr></table>";

                // The greeting and, below, the recipient are still the leave employee (objEmp),
                // not the manager loaded above.
                html = html + "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + objEmp.EmployeeName + ",</td></tr><tr><td><br />Your Leave Request has been " + Status + ". Leave Details are as Below<br /><br /></td></tr></table>";

                html += "<table align='center'>";
                html = html + "<tr><td> From Date</td><td>" + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                html = html + "<tr><td> To Date</td><td>" + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + "</td> </tr>";
                html = html + "<tr><td>Reason:</td><td>" + Reason + "</td></tr>";
                html += "</table>";
                html += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                // A fresh SettingsDAL is created here because this branch has no earlier instance.
                SettingsDAL objDal = new SettingsDAL();
                SMTPMailSetting getMaildetail = objDal.GetMailSettingsDetails();


                CommonFunction.SendmailString_Async(getMaildetail.email, getMaildetail.SMTPHost, Convert.ToInt16(getMaildetail.Port), Convert.ToBoolean(getMaildetail.EnableSSL), getMaildetail.DisplayName, getMaildetail.SMTPUserName,
                       getMaildetail.SMTPPassword, objEmp.Email, "Leave Application-" + Status, html, true, false, "");   // the entry's employee, whose address the link's eMail carries

                if (IsSendSMSLeave)
                {
                    // Names the ManagerId staff member as the approver, with the same normalised
                    // status wording as the first branch.
                    string messageToSend = OBJLeaveType.LeaveTypeCode + " Leave from " + Convert.ToDateTime(FromDate).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(ToDate).ToString("dd-MMM-yyyy") + " has been " + objEmployeeLeaveEntry.LeaveApplicationStatus + " by " + objEmps.EmployeeName;
                    CommonFunction.SendSMS_Async(objEmp.ContactNo, messageToSend, objEmp.EmployeeCode);
                }
                ViewBag.Message = "Leave has been " + Status + ".";

            }
            else
            {
                // Reached when the login leaves no approver. No entry is changed and nothing is
                // sent.
                ViewBag.Message = "Invalid UserName and Password";
            }

            // Every path that does not return JSON ends here, with ViewBag.Message carrying the
            // outcome.
            return View();
        }
    }
}
