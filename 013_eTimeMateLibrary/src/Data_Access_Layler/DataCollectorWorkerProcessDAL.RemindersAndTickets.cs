/*
 * Runs three scheduled jobs for one tenant, identified by the service's CloudAccountName: a
 * pending-approval reminder to reporting managers, document-expiry alerts to employees, and
 * automatic closing or escalation of helpdesk tickets. Each job reads tenant rows through the
 * SettingsDAL, DataGridDAL and other DAL helpers, builds an HTML body from those rows, and hands
 * it to SettingsDAL.InsertWeeklyMailEntries together with the tenant's SMTP settings. Each job
 * ends the same way: it writes a last-run timestamp to the settings table, copies it onto the
 * DataCollectorService object, and clears that job's running flag. The first two jobs wrap each
 * row in a try/catch, so one bad row is logged through WriteLogFile and the loop moves on; the
 * ticket job has no per-row guard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System.Web.Mvc;
using MySql.Data.MySqlClient;
using System.IO.Compression;
namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DataCollectorWorkerProcessDAL : eTimeMate.DatabaseGlobal
    {
        
        /// <summary>
        /// Builds one reminder per active reporting manager listing the leave, outdoor and
        /// attendance-regularization requests of their reporting employees from the last two
        /// months, and queues it only when at least one such request exists. The manager loop runs
        /// only when the ApprovalWorkFlow check returns false; either way the last-run stamp and
        /// running flag are updated afterwards, provided no exception escapes the unguarded steps
        /// first.
        /// </summary>
        public void SendReminderForReportingManager(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            // These DAL instances are created once and shared by every manager in the loop below.
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(objTenantDbContext, objSystemUser);
            EmployeeSpecialEntryDAL objEmployeeSpecialEntryDAL = new EmployeeSpecialEntryDAL(objTenantDbContext, objSystemUser);
            DeviceDAL objDeviceDAL = new DeviceDAL(objTenantDbContext, objSystemUser);
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            // The result of this scalar check decides whether any reminders are built in this run.
            string sCheck = "select 1 from ApprovalWorkFlow";
            if (!objSettingsDAL.eTime_ExecuteScalarbool(sCheck,objDataCollectorService.CloudAccountName))
            {

                // The subject template and signature are read once per run and used for every
                // manager.
                ManagerReminderDetails objManagerReminderDetails = objSettingsDAL.GetManagerReminderDetails(objDataCollectorService.CloudAccountName);

                // The same SMTP settings are passed to every queued mail in this run.
                SMTPMailSetting objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails(objDataCollectorService.CloudAccountName);

                DataTable dtManagerList = new DataTable();
                // A manager appears in EmployeeReportingManagers once per reporting employee, so
                // DISTINCT on these columns collapses them to one row and therefore one email per
                // manager.
                string sql = "SELECT distinct ReportingManagerId,EmployeeCode,EmployeeName,Email FROM EmployeeReportingManagers INNER JOIN Employees ON EmployeeReportingManagers.ReportingManagerId = Employees.EmployeeId where  Status='Working' and RecordStatus=1";
                objSettingsDAL.eTime_FillDataTable(sql, "", dtManagerList, objDataCollectorService.CloudAccountName);

                foreach (DataRow drManager in dtManagerList.Rows)
                {
                    // Per-manager guard: a failure while gathering this manager's data is logged
                    // at the outer catch and the loop continues with the next manager.
                    try
                    {
                        string managerName = drManager["EmployeeName"].ToString();
                        // The template carries two placeholders, $$ManagerName$$ and
                        // $$DetailedBodyContent$$; the first is filled at once, the second only
                        // after all request sections are assembled.
                        string emailBody = @"<!DOCTYPE html><html><head><meta charset=""UTF-8""><title>Pending Approvals Reminder</title>  <style>    body {      font-family: Arial, sans-serif;      background-color: #f0f2f5;      margin: 0;      padding: 0;    }    .container {      max-width: 640px;      margin: auto;      background: #ffffff;      padding: 24px;      border-radius: 10px;      box-shadow: 0 0 6px rgba(0,0,0,0.08);    }    .header {      text-align: center;      padding-bottom: 16px;      border-bottom: 1px solid #e2e2e2;    }    .header h2 {      color: #2c3e50;      margin: 0;    }    .header p {      color: #666;      font-size: 14px;      margin-top: 4px;    }    .section {      margin-top: 24px;    }    .section-title {      color: #3498db;      font-weight: bold;      font-size: 16px;      margin-bottom: 12px;    }    .entry {      background-color: #f9fafc;      border: 1px solid #e1e4e8;      border-radius: 6px;      padding: 12px 16px;      margin-bottom: 12px;    }    .entry-title {      font-weight: bold;      color: #2c3e50;      font-size: 14px;    }    .entry-detail {      color: #555;      font-size: 13px;      margin-top: 4px;    }    .footer {      text-align: center;      font-size: 12px;      color: #999;      margin-top: 30px;      border-top: 1px solid #e0e0e0;      padding-top: 12px;    }    .btn {      display: inline-block;      background-color: #3498db;      color: #ffffff !important;      padding: 10px 20px;      text-decoration: none;      border-radius: 5px;      margin-top: 20px;      font-size: 14px;    }    .tag {      display: inline-block;      background-color: #eee;      color: #333;      font-size: 11px;      padding: 2px 8px;      border-radius: 12px;      margin-left: 6px;    }  </style></head><body>  <div class=""container""> Dear $$ManagerName$$, </br>   <div class=""header"">      <h2>🕒 Pending Approvals Reminder</h2>      <p>You have requests pending your approval</p> $$DetailedBodyContent$$    </div>   <div style=""text-align: center;""><a href=""https://hcm-portal.example/smartapp_ess"" class=""btn"">🔎 Review & Take Action</a></div>    <div class=""footer""> This is an automated reminder email from <strong>SmartOffice</strong>.<br />     Please do not reply to this message.    </div>  </div></body></html>";
                        // The name is HTML-encoded because it is inserted into markup.
                        emailBody = emailBody.Replace("$$ManagerName$$", System.Net.WebUtility.HtmlEncode(managerName));
                        //Getting Reporting Employee List
                        string EmployeeListCSV = objEmployeeDAL.GetReportingEmployeesByManagerId(drManager["ReportingManagerId"].ToString(), objDataCollectorService.CloudAccountName);
                        string EmployeeCodeForDevice = objEmployeeDAL.GetReportingEmployeesByManagerId_EmployeeCodeInDevice(drManager["ReportingManagerId"].ToString(), objDataCollectorService.CloudAccountName);
                        string emailBodyDetailContent = "";

                        // With no reporting employees nothing is queried or queued for this
                        // manager.
                        if (String.IsNullOrWhiteSpace(EmployeeListCSV) == false)
                        {
                            // The helper's list can end in a comma, which would break the IN (...)
                            // list; only the last comma is removed, e.g. "12,15," becomes "12,15".
                            if (EmployeeListCSV.EndsWith(","))
                            {
                                EmployeeListCSV = EmployeeListCSV.Remove(EmployeeListCSV.LastIndexOf(","));
                            }

                            if (EmployeeCodeForDevice.EndsWith(","))
                            {
                                EmployeeCodeForDevice = EmployeeCodeForDevice.Remove(EmployeeCodeForDevice.LastIndexOf(","));
                            }

                            string sWhere = "";
                            if (String.IsNullOrWhiteSpace(EmployeeListCSV) == false)
                            {
                                // The IDs are concatenated straight into the filter, which each
                                // DAL method below receives as its where clause.
                                sWhere = "Employees.EmployeeId in (" + EmployeeListCSV + ")";
                            }

                            // All three queries share a window from two months before today up to
                            // today; for example, a run on the 15th of a month looks back to the
                            // 15th two months earlier. The first two take yyyy-MM-dd strings, the
                            // third takes DateTime dates.
                            DataTable dtLeaves = objEmployeeLeaveEntryDAL.GetEmployeeAppliedLeaveBwFromToDate(sWhere, DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                            DataTable dtEmployeeSpecialEntry = objEmployeeSpecialEntryDAL.GetEmployeeAppliedODEntryBwFromDate(sWhere, DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                            DataTable dtAttRegularize = objDeviceDAL.GetEmployeeAppliedAttRegularizeEntry(sWhere, DateTime.Now.AddMonths(-2).Date, DateTime.Now.Date, objDataCollectorService.CloudAccountName);

            
                            // The mail is only built when the three result sets together hold at
                            // least one row.
                            if (dtLeaves.Rows.Count + dtEmployeeSpecialEntry.Rows.Count + dtAttRegularize.Rows.Count > 0)
                            {
                             
                                try
                                {
                                    // A DBNull or empty Email becomes "" and the manager is
                                    // skipped; the continue jumps to the next manager in the outer
                                    // loop.
                                    string sRecipient = (drManager["Email"] == System.DBNull.Value || drManager["Email"].ToString() == "") ? "" : drManager["Email"].ToString();
                                    if (String.IsNullOrWhiteSpace(sRecipient))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        if (String.IsNullOrWhiteSpace(objManagerReminderDetails.ManagerReminderSignature))
                                        {
                                            objManagerReminderDetails.ManagerReminderSignature = "";
                                        }

                                        if (dtLeaves.Rows.Count > 0)
                                        {
                                            // Each section is appended with its pending count in a
                                            // tag and a placeholder, which is then replaced by the
                                            // concatenated entries; for example, three leave rows
                                            // give "Pending 3" and three entry blocks.
                                            emailBodyDetailContent = emailBodyDetailContent + string.Format(@" <div class='section'><div class='section-title'>Leave Requests <span class='tag'>Pending {0}</span></div>$$LeaveRequest$$</div>", dtLeaves.Rows.Count);
                                            string sPendingLeaveRequest = "";

                                            foreach (DataRow drPendingLeave in dtLeaves.Rows)
                                            {
                                                // Each entry shows the encoded employee name, the
                                                // from and to dates as dd-MMM-yyyy, and the encoded
                                                // remarks. A DBNull date makes Convert.ToDateTime
                                                // throw, which the inner catch logs, and no mail is
                                                // queued for this manager.
                                                sPendingLeaveRequest = sPendingLeaveRequest + @" <div class='entry'><div class='entry-title'>" + System.Net.WebUtility.HtmlEncode(drPendingLeave["EmployeeName"].ToString()) + " – " + Convert.ToDateTime(drPendingLeave["LeaveDate"]).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(drPendingLeave["ToDate"]).ToString("dd-MMM-yyyy") + @"</div><div class='entry-detail'>Reason: " + System.Net.WebUtility.HtmlEncode(drPendingLeave["Remarks"].ToString()) + "</div></div>";

                                            }
                                            emailBodyDetailContent = emailBodyDetailContent.Replace("$$LeaveRequest$$", sPendingLeaveRequest);
                                        }

                                        if (dtEmployeeSpecialEntry.Rows.Count > 0)
                                        {
                                            // Same section pattern as leaves, using
                                            // SpecialEntryDate and ToDate for the date range.
                                            emailBodyDetailContent = emailBodyDetailContent + string.Format(@" <div class='section'><div class='section-title'>OutDoor Requests <span class='tag'>Pending {0}</span></div>$$OutDoorRequest$$</div>", dtEmployeeSpecialEntry.Rows.Count);
                                            string sPendingOutDoorRequest = "";

                                            foreach (DataRow drPendingSpecialEntry in dtEmployeeSpecialEntry.Rows)
                                            {
                                                sPendingOutDoorRequest = sPendingOutDoorRequest + @" <div class='entry'><div class='entry-title'>" + System.Net.WebUtility.HtmlEncode(drPendingSpecialEntry["EmployeeName"].ToString()) + " – " + Convert.ToDateTime(drPendingSpecialEntry["SpecialEntryDate"]).ToString("dd-MMM-yyyy") + " to " + Convert.ToDateTime(drPendingSpecialEntry["ToDate"]).ToString("dd-MMM-yyyy") + @"</div><div class='entry-detail'>Reason: " + System.Net.WebUtility.HtmlEncode(drPendingSpecialEntry["Remarks"].ToString()) + "</div></div>";

                                            }

                                            emailBodyDetailContent = emailBodyDetailContent.Replace("$$OutDoorRequest$$", sPendingOutDoorRequest);
                                        }

                                        if (dtAttRegularize.Rows.Count > 0)
                                        {
                                            // Same section pattern, except each entry further down
                                            // shows a single LogDate with its time instead of a
                                            // range.
                                            emailBodyDetailContent = emailBodyDetailContent + string.Format(@" <div class='section'><div class='section-title'>Attendance Regularization  <span class='tag'>Pending {0}</span></div>$$AttRegularizeRequest$$</div>", dtAttRegularize.Rows.Count);
                                            string sPendingAttRegularizeRequest = "";

                                            foreach (DataRow drPendingAttRequest in dtAttRegularize.Rows)
                                            {
                                                // The time of day is kept here (dd-MMM-yyyy HH:mm)
                                                // because a regularization concerns a specific punch
                                                // time.
                                                sPendingAttRegularizeRequest = sPendingAttRegularizeRequest + @" <div class='entry'><div class='entry-title'>" + System.Net.WebUtility.HtmlEncode(drPendingAttRequest["EmployeeName"].ToString()) + " –  " + Convert.ToDateTime(drPendingAttRequest["LogDate"]).ToString("dd-MMM-yyyy HH:mm") + @"</div><div class='entry-detail'>Reason: " + System.Net.WebUtility.HtmlEncode(drPendingAttRequest["Remarks"].ToString()) + "</div></div>";

                                            }



                                            emailBodyDetailContent = emailBodyDetailContent.Replace("$$AttRegularizeRequest$$", sPendingAttRegularizeRequest);
                                        }

                                        // The assembled sections fill the body; a section whose
                                        // table is empty adds nothing.
                                        emailBody = emailBody.Replace("$$DetailedBodyContent$$", emailBodyDetailContent);
                                        // The subject template's $$EmployeeCode$$ and
                                        // $$EmployeeName$$ are replaced with the manager's own
                                        // code and name. A null subject template throws here,
                                        // which the inner catch logs.
                                        string sEmailSubject = objManagerReminderDetails.ManagerReminderSubject.Replace("$$EmployeeCode$$", drManager["EmployeeCode"].ToString()).Replace("$$EmployeeName$$", drManager["EmployeeName"].ToString());

                                        // A blank subject stops the mail from being queued for
                                        // this manager.
                                        if (String.IsNullOrWhiteSpace(sEmailSubject) == false)
                                        {
                                            // Every queued body is also appended to
                                            // PendingReminder.txt in the application base
                                            // directory, separated by blank lines; the file grows
                                            // on every run.
                                            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "PendingReminder.txt", emailBody + Environment.NewLine + Environment.NewLine + Environment.NewLine);
                                            // Queues the reminder to the manager's address with
                                            // the tenant's SMTP sender settings and category "HR"
                                            // rather than sending it directly.
                                            objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName,
                                              objSMTPMailSetting.SenderEmailPassword, sRecipient, sEmailSubject, emailBody, 1, 1, "", objDataCollectorService.CloudAccountName, "");

                                        }
                                    }

                                }
                                catch (Exception exInner)
                                {
                                    // Logs failures in building or queueing this manager's mail;
                                    // the outer loop still proceeds.
                                    WriteLogFile(exInner.Message + Environment.NewLine + exInner.StackTrace, objDataCollectorService.CloudAccountName, "");
                                }
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // Logs failures in fetching this manager's reporting employees or pending
                        // requests.
                        WriteLogFile(ex.Message + Environment.NewLine + ex.StackTrace, objDataCollectorService.CloudAccountName, "");
                    }

                }
            }

            //Update LastRun in Setting Table
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendReportingManagerReminderLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), objDataCollectorService.CloudAccountName);
            // Two separate DateTime.Now calls are made, so the stored value and this in-memory
            // copy can differ slightly; both use the same string format.
            objDataCollectorService.SendReportingManagerReminderLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            // Marks the job as no longer running; this line is reached only when nothing above
            // threw outside the per-manager guards.
            objDataCollectorService.IsReportingManagerReminderRunning = false;
        }

        /// <summary>
        /// For each document of an active employee, queues an expiry alert to the employee, copied
        /// to the document's notification addresses, when daysDiff falls inside that document's
        /// alert window. No sent marker is written here, so each run queues a mail again for every
        /// row that is still inside the window.
        /// </summary>
        public void SendDocumentReminderExpirationMail(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            // SMTP settings are read once and reused for every alert in this run.
            SMTPMailSetting objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails(objDataCollectorService.CloudAccountName);


            DataTable dtEmployee = new DataTable();
            // Each row is one employee document joined with its employee and document-type names;
            // only active employees are included.
            string sql = "SELECT EmployeeCode,EmployeeName,DocumentStartDate,EmailNotificationMailIds,EMail,EmailAlertSentBeforeDays,LastEmailAlertSentOn,DocumentExpiredOnDate,DocumentNumber,DocumentName FROM     EmployeeDocumentMaster INNER JOIN                   Employees ON EmployeeDocumentMaster.EmployeeId = Employees.EmployeeId INNER JOIN                   DocumentMaster ON EmployeeDocumentMaster.DocumentMasterId = DocumentMaster.DocumentMasterId  where Status='Working'  and RecordStatus=1";
            objSettingsDAL.eTime_FillDataTable(sql, "", dtEmployee, objDataCollectorService.CloudAccountName);
            foreach (DataRow drEmployee in dtEmployee.Rows)
            {
                // Per-row guard: a conversion or queueing error is logged and the next document is
                // processed.
                try
                {
                    string employeeCode = drEmployee["EmployeeCode"].ToString();
                    string employeeName = drEmployee["EmployeeName"].ToString();
                    string recipient = drEmployee["EMail"].ToString();
                    // A DBNull here makes Convert.ToInt16 throw, so the row is logged and skipped.
                    int EmailAlertSentBeforeDays = Convert.ToInt16(drEmployee["EmailAlertSentBeforeDays"]);
                    DateTime lastEmailAlertSentOn = drEmployee["LastEmailAlertSentOn"] != DBNull.Value ? Convert.ToDateTime(drEmployee["LastEmailAlertSentOn"]) : Convert.ToDateTime("1900-01-01");
                    // A missing expiry date becomes 1900-01-01, which gives a large negative
                    // daysDiff, so the -6 lower bound below keeps such rows out of the alert
                    // window.
                    DateTime expiredOn = drEmployee["DocumentExpiredOnDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(drEmployee["DocumentExpiredOnDate"]);
                    // A missing start date appears as 01-Jan-1900 in the mail.
                    DateTime startDate = drEmployee["DocumentStartDate"] == DBNull.Value ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(drEmployee["DocumentStartDate"]);
                    string documentNo = drEmployee["DocumentNumber"].ToString();
                    string documentName = drEmployee["DocumentName"].ToString();
                    string ccMailIds = drEmployee["EmailNotificationMailIds"].ToString();
                    // Both dates are truncated to midnight before the day difference is taken, so
                    // the time of day does not affect the count.
                    double daysDiff = CommonFunction.DateDiff(DateInterval.Day, DateTime.Now.Date, expiredOn.Date);

                    // This log line is written for every document, whether or not an alert
                    // follows, to the DocumentExpiration log.
                    WriteLogFile("DocumentNumber ->" + documentNo + " and DocumentName ->" + documentName
                        + " and EmailAlertSentBeforeDays ->" + EmailAlertSentBeforeDays.ToString()
                        + " and DocumentExpiredOnDate ->" + expiredOn.Date.ToString("dd-MMM-yyyy HH:mm:ss")
                        + " and EmailAlertSentBeforeDays ->"
                        + EmailAlertSentBeforeDays.ToString()
                        + " and DocumentExpireDueDays -->"
                        + daysDiff.ToString(), objDataCollectorService.CloudAccountName, "DocumentExpiration");

                    // A zero or negative EmailAlertSentBeforeDays disables alerts for the
                    // document. Otherwise daysDiff must lie between -6 and that value inclusive;
                    // for example, with 30 days, values 30 down to -6 qualify, while 31 and -7 do
                    // not.
                    if (EmailAlertSentBeforeDays > 0 && daysDiff >= -6 && daysDiff <= EmailAlertSentBeforeDays)
                    {
                        string subject = "Document Expiration Alert - " + documentName + " Document Number - " + documentNo;
                        string message = "Document Expiration Alert - " + documentName + " Document Number - " + documentNo;

                        string emailBody = "";
                        emailBody += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Document Expiration Alert:</b> </td></tr></table>";
                        // Free-text values are HTML-encoded; dates are formatted as dd-MMM-yyyy.
                        emailBody += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + System.Net.WebUtility.HtmlEncode(employeeName) + ",</td></tr><tr><td><br />Your " + System.Net.WebUtility.HtmlEncode(documentName) + " is about to expire.  Details are as Below<br /><br /></td></tr></table>";
                        emailBody += "<table align='center'>";
                        emailBody += "<tr><td> DocumentNumber</td><td>" + System.Net.WebUtility.HtmlEncode(documentNo) + "</td> </tr>";
                        emailBody += "<tr><td> DocumentName</td><td>" + System.Net.WebUtility.HtmlEncode(documentName) + "</td> </tr>";
                        emailBody += "<tr><td>StartDate:</td><td>" + startDate.ToString("dd-MMM-yyyy") + "</td></tr>";
                        emailBody += "<tr><td>Expired On:</td><td>" + expiredOn.ToString("dd-MMM-yyyy") + "</td></tr>";
                        emailBody += "</table>";
                        emailBody += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";

                        // Queued to the employee's EMail with EmailNotificationMailIds passed as
                        // the final argument, alongside the same sender settings and "HR" category
                        // as the other jobs.
                        objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(),
                                                            Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR",
                                                            objSMTPMailSetting.SenderEmailUserName,
                                                            objSMTPMailSetting.SenderEmailPassword, recipient, subject, emailBody, 1, 1, "",
                                                            objDataCollectorService.CloudAccountName, "", "", ccMailIds);

                    }

                }
                catch (Exception exInner)
                {
                    // Logs the failing row's exception; the loop continues.
                    WriteLogFile(exInner.Message + Environment.NewLine + exInner.StackTrace, objDataCollectorService.CloudAccountName, "");
                }
            }

            //Update LastRun in Setting Table
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "DocumentExpirationMailLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), objDataCollectorService.CloudAccountName);
            // Unlike the other jobs, the in-memory last-run value here is a DateTime rather than a
            // formatted string.
            objDataCollectorService.DocumentExpirationMailLastRun = DateTime.Now;
            objDataCollectorService.IsSendDocumentExpirationMailRunning = false;
        }

        /// <summary>
        /// Reads the helpdesk auto-close setting, then, for every ticket not yet Resolved, computes
        /// its age in days. A ticket old enough is marked Resolved; otherwise, if it has passed its
        /// category's escalation days and is not already Escalated, it is marked Escalated and a
        /// mail is queued. Each status change also writes an activity row. Tickets are processed
        /// without a per-row try/catch, so an exception ends the run before the last-run stamp and
        /// flag reset.
        /// </summary>
        public void CloseAndEscalateTicket(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            string CloudAccountName = objDataCollectorService.CloudAccountName;
            string sSql = "Select AutoCloseAfterDays,EscalateTicket from Onboarding_HelpdeskMasterSetting";
            DataTable dtSetting = new DataTable();
            DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);
            // Only the first settings row is read.
            dtSetting = objDataGridDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
            // Both thresholds default to 0, and each action below requires its threshold to be
            // above 0, so a missing setting disables that action.
            int AutoCloseAfterDays = 0;
            int EscalateTicket = 0;
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            SMTPMailSetting objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails(CloudAccountName);

            if (dtSetting != null && dtSetting.Rows.Count > 0)
            {
                // Only AutoCloseAfterDays is taken from this row; EscalateTicket is set per ticket
                // from its category further down, so the log line after this shows it as 0.
                AutoCloseAfterDays = dtSetting.Rows[0]["AutoCloseAfterDays"] != System.DBNull.Value ? Convert.ToInt16(dtSetting.Rows[0]["AutoCloseAfterDays"]) : 0;

            }
            WriteLogFile("AutoCloseAfterDays-" + AutoCloseAfterDays.ToString() + " and EscalateTicket-" + EscalateTicket.ToString(), objDataCollectorService.CloudAccountName, "CloseAndEscalateTicket");
            // Escalated tickets are included too, so one escalated earlier can still be
            // auto-closed later; rows come newest first.
            sSql = "Select * from Onboarding_EmployeeHelpDeskTicket where TicketStatus!='Resolved' order by CreatedOn desc";
            DataTable dtTicket = new DataTable();
            dtTicket = objDataGridDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName);
            WriteLogFile("Total Unsolved Ticket-" + dtTicket.Rows.Count.ToString(), objDataCollectorService.CloudAccountName, "CloseAndEscalateTicket");
            CandidateDAL objCandidateDAL = new CandidateDAL(objTenantDbContext, objSystemUser);
            foreach (DataRow dr in dtTicket.Rows)
            {
                DateTime CreatedOn = Convert.ToDateTime(dr["CreatedOn"]);
                int ticketID = Convert.ToInt32(dr["EmployeeHelpDeskTicketId"]);
                string EmployeeId = Convert.ToString(dr["EmployeeId"]);
                // A new EmployeeDAL is created for each ticket and also used for the reviewer
                // lookups.
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);
                string EmployeeName = objEmployeeDAL.GetEmployeeNameByEmployeeId(EmployeeId, CloudAccountName);
                string IssueDescription = Convert.ToString(dr["IssueDescription"]);
                string TicketStatus = Convert.ToString(dr["TicketStatus"]);
                int HelpDeskCategoryId = Convert.ToInt32(dr["HelpDeskCategoryId"]);
                // The escalation threshold comes from the ticket's category, so tickets in
                // different categories can escalate after different ages.
                EscalateTicket = objCandidateDAL.GetEscalateAfterDays(HelpDeskCategoryId, objDataCollectorService.CloudAccountName);
                // Both sides are truncated to dates, so the hour a ticket was raised does not
                // shift its age.
                int AgingDays = CommonFunction.DateDiff_int(DateInterval.Day, CreatedOn.Date, System.DateTime.Now.Date);
                WriteLogFile("EmployeeHelpDeskTicketId-" + ticketID.ToString() + " and AgingDays-" + AgingDays.ToString(), objDataCollectorService.CloudAccountName, "CloseAndEscalateTicket");
                // Closing takes priority over escalating; for example, with AutoCloseAfterDays 10
                // and EscalateTicket 5, a 12-day-old ticket is resolved, while a 7-day-old one is
                // escalated if it is not already.
                if (AgingDays >= AutoCloseAfterDays && AutoCloseAfterDays > 0) //Code for To close the Ticket
                {
                    // The integer ticket ID is concatenated into the statement.
                    sSql = "Update Onboarding_EmployeeHelpDeskTicket set TicketStatus='Resolved' where  EmployeeHelpDeskTicketId=" + ticketID.ToString();
                    objSettingsDAL.eTime_ExecuteNonQuery(sSql, CloudAccountName);
                    WriteLogFile("EmployeeHelpDeskTicketId-" + ticketID.ToString() + " has been auto close.", objDataCollectorService.CloudAccountName, "CloseAndEscalateTicket");
                    // Records the system action in the ticket's activity history with an empty
                    // EmployeeIds, the ticket owner's EmployeeId, and the current time as
                    // yyyy-MM-dd HH:mm:ss.
                    sSql = "Insert into Onboarding_EmpHelpDeskTicketActivity(EmployeeIds,EmployeeHelpDeskTicketId,Remarks,EmployeeId,UpdatedOn) values('',"+ticketID+",'Ticket Is AutoResolved By System'," + EmployeeId + ",'"+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"')";
                    objSettingsDAL.eTime_ExecuteNonQuery(sSql, CloudAccountName);
                }
                else if (AgingDays >= EscalateTicket && EscalateTicket > 0 && TicketStatus != "Escalated") //Code for To Escalated the Ticket
                {
                    // The TicketStatus check on the branch condition stops a ticket from being
                    // escalated and mailed again on later runs.
                    WriteLogFile("EmployeeHelpDeskTicketId-" + ticketID.ToString() + " Started for Escalation.", objDataCollectorService.CloudAccountName, "CloseAndEscalateTicket");

                    sSql = "Update Onboarding_EmployeeHelpDeskTicket set TicketStatus='Escalated' where  EmployeeHelpDeskTicketId=" + ticketID.ToString();
                    objSettingsDAL.eTime_ExecuteNonQuery(sSql, CloudAccountName);
                    sSql = "Insert into Onboarding_EmpHelpDeskTicketActivity(EmployeeIds,EmployeeHelpDeskTicketId,Remarks,EmployeeId,UpdatedOn) values('',"+ticketID+",'Ticket Is Auto Escalated By System'," + EmployeeId + ",'"+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    objSettingsDAL.eTime_ExecuteNonQuery(sSql, CloudAccountName);


                    // The category's EscalationMailIds string is used both as the mail's recipient
                    // list and to look up the addressee's name.
                    sSql = "select EscalationMailIds from Onboarding_HelpdeskCategory where HelpDeskCategoryId="+HelpDeskCategoryId.ToString();
                   
                    string EscalationMailIds = objSettingsDAL.eTime_ExecuteScalarStr(sSql, CloudAccountName);
                    WriteLogFile("EscalationMailIds-"+ EscalationMailIds, objDataCollectorService.CloudAccountName, "CloseAndEscalateTicket");
                    sSql = @"SELECT       EmployeeCode,EmployeeName,HelpDeskCategoryName,EmployeeIds FROM            Onboarding_EmployeeHelpDeskTicket INNER JOIN Employees ON Onboarding_EmployeeHelpDeskTicket.EmployeeId = Employees.EmployeeId INNER JOIN  " +
                                          "Onboarding_HelpdeskCategory ON Onboarding_EmployeeHelpDeskTicket.HelpDeskCategoryId = Onboarding_HelpdeskCategory.HelpDeskCategoryId where EmployeeHelpDeskTicketId="+ticketID.ToString();
                    // Rows[0] expects the joined query to return the ticket; if its employee or
                    // category row is missing, this throws. EmployeeIds holds the comma-separated
                    // reviewer IDs.
                    string ReviewIds = objDataGridDAL.getDataGridRecordsWithSQL(sSql, CloudAccountName).Rows[0]["EmployeeIds"].ToString();
                    string ReviewerNames = "";
                    string ReviewerMailIds = "";
                    // Empty pieces are skipped, so "4,,7," yields two reviewers; each name and
                    // email is appended with a trailing comma.
                    foreach (string ReviewerId in ReviewIds.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(ReviewerId))
                        {
                            string name = objEmployeeDAL.GetEmployeeNameByEmployeeId(ReviewerId, CloudAccountName);
                            string email = objEmployeeDAL.GetEmployeeEmailByEmployeeId(ReviewerId, CloudAccountName);
                            ReviewerNames = ReviewerNames + name + ",";
                            ReviewerMailIds = ReviewerMailIds + email + ",";
                        }
                    }
                    // The link points to the ticket's activity page on DatabaseGlobal.CloudURL,
                    // passing the ticket ID and tenant account name.
                    string sLink = DatabaseGlobal.CloudURL + "/HelpdeskCategory/ReadActivityForWorkProcess?EmployeeHelpDeskTicketId=" + ticketID.ToString() + "&CloudAccountName=" + CloudAccountName;
                    string message = "Helpdesk ticket escalation";
                    string emailBody = "";
                    // The whole EscalationMailIds string is passed as the address to look up, so
                    // the name only resolves when it matches a single employee's email.
                    string EscalationEmpName = objEmployeeDAL.GetEmployeeNameByEMail(EscalationMailIds, CloudAccountName);
                    WriteLogFile("ReviewerNames-" + ReviewerNames + " and ReviewerMailIds-" + ReviewerMailIds + " and EscalationEmpName " + EscalationEmpName+ " and EscalationMailIds "+ EscalationMailIds, objDataCollectorService.CloudAccountName, "CloseAndEscalateTicket");
                    emailBody += "<table border='0' cellspacing='0' cellpadding='0' align='center'><tr><td style='font-size:15px;'><b>Ticket Escalation:</b> </td></tr></table>";
                    // The body quotes the category's escalation days that triggered this branch.
                    emailBody += "<table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><hr /></td></tr><tr><td> Dear " + System.Net.WebUtility.HtmlEncode(EscalationEmpName) + ",</td></tr><tr><td><br />Ticket has been Escalated, Since it is not resolved with the Escalation TimeFrame of " + EscalateTicket.ToString() + " Days. Details are as Below<br /><br /></td></tr></table>";
                    emailBody += "<table align='center'>";
                    emailBody += "<tr><td> Employee Name</td><td>" + System.Net.WebUtility.HtmlEncode(EmployeeName) + "</td> </tr>";
                    emailBody += "<tr><td> IssueDescription</td><td>" + System.Net.WebUtility.HtmlEncode(IssueDescription) + "</td> </tr>";
                    emailBody += "<tr><td>ReviewerNames:</td><td>" + System.Net.WebUtility.HtmlEncode(ReviewerNames) + "</td></tr>";
                    emailBody += "<tr><td>Raised On:</td><td>" + CreatedOn.ToString("dd-MMM-yyyy HH:mm") + "</td></tr>";
                    emailBody += "<tr><td>AgingDays:</td><td>" + AgingDays.ToString() + "</td></tr>";
                    emailBody += "<tr><td><a  target='_blank' href='" + sLink + "'>Click here for more Detail</a></td></tr>";
               
                    emailBody += "</table>";
                    emailBody += " <table align='center' border='0' cellspacing='0' cellpadding='0'><tr><td><br />Note: This is an auto-generated mail do not reply.</td></tr></table>";
                    // Queued to EscalationMailIds with ReviewerMailIds as the final argument; the
                    // subject is the fixed "Helpdesk ticket escalation".
                    objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName,
                                              objSMTPMailSetting.SenderEmailPassword, EscalationMailIds, message, emailBody, 1, 1, "", CloudAccountName, "", "", ReviewerMailIds);
                }
            }
            // Reached only when every ticket was processed without an exception.
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "CloseAndEscalateTicketLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), CloudAccountName);
            objDataCollectorService.CloseAndEscalateTicketLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Clears the running flag after the last-run values are stored.
            objDataCollectorService.IsCloseAndEscalateTicketRunning = false;
        }

    }
}
