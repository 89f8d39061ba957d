/*
 * Builds outgoing attendance mails for one cloud account and then records when each job last ran.
 * One job sends daily mails to employees marked absent, with an optional CSV summary for each
 * reporting manager. Another sends weekly summaries on fixed days of the month, and a third calls
 * the employee layer's ResignEmployeeNotPresentForNNoDays. Each method takes the service record, a
 * tenant context and a system user, and builds its own SettingsDAL, EmployeeDAL or DataGridDAL
 * from them. No mail is sent here: every message goes, with the account's SMTP settings, to
 * SettingsDAL.InsertWeeklyMailEntries. When a job finishes, it stores its last-run value in
 * settings, copies it onto the DataCollectorService object and clears that object's running flag.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DataCollectorWorkerProcessDAL : DatabaseGlobal
    {

        /// <summary>
        /// Walks day by day from the last absentee run up to today and builds mails from that
        /// account's absent attendance rows. For each day, an HTML mail can go to each absent
        /// employee who has an address. If the SendMailReportToAbsent setting is on, each reporting
        /// manager also gets a CSV of their absent reportees. Any exception is logged by the catch.
        /// The last-run update and flag reset sit after that catch, so they run whether the body
        /// finished or threw.
        /// </summary>
        private void SendMailToAbsentees(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            // This instance is declared outside the try because the last-run update after the
            // catch needs it.
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            try
            {
                string cloudAccountName = objDataCollectorService.CloudAccountName;
                WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Started", cloudAccountName);
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);

                // Fresh service details are read from settings here, while objDataCollectorService
                // is still used below for CloudAccountName and the SendMailAbsent switch.
                DataCollectorService objSendMailService = objSettingsDAL.GetDataCollectorServiceDetails(cloudAccountName);

                WriteLogFile("{" + DateTime.Now.ToString() + "}Fetch DataCollectorService Details", cloudAccountName);
                bool IsIncludeReportManagers = objSettingsDAL.GetSettingsScalerBool("DataCollectorService", "SendMailReportToAbsent", cloudAccountName);
                AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(objTenantDbContext, objSystemUser);

                // The stored value may carry a "Last Run at " prefix, which is stripped before
                // parsing. The value written at the end of this method has no prefix, so both
                // forms reach this line. A value that cannot be parsed throws into the catch.
                DateTime dtLastRun = Convert.ToDateTime(objSendMailService.SendMailAbsentLastRun.Replace("Last Run at ", ""));
                DateTime dtLastRundate = dtLastRun.Date;
                DateTime dtTodate = DateTime.Now.Date;

                DateTime dtFromDate = dtLastRundate.AddDays(-1);
                DateTime dtToDate = DateTime.Now.Date;
                new SettingsDAL(objTenantDbContext, objSystemUser);
                bool IsIncludeCurrentDayInMailer = false;
                WriteLogFile("{" + DateTime.Now.ToString() + "} Sending mail for Absentees FromDate - " + dtFromDate.ToString("yyyy-MM-dd") + " and ToDate - " + dtToDate.ToString("yyyy-MM-dd"), cloudAccountName);

                (string cEmployeeids, string cDepartmentIds, string cLocationIds) = objEmployeeDAL.GetEmployeeIdsDepartmentIds("Status=" + "'" + "Working" + "'", cloudAccountName);

                DataTable dtEmployees = new DataTable();
                SettingsDAL objSettings = new SettingsDAL(objTenantDbContext, objSystemUser);
                SMTPMailSetting objSMTPMailSetting = objSettings.GetMailSettingsDetails(cloudAccountName);
                MasterDetail objMasterDetail = objSettings.GetMasterSettingsDetails(cloudAccountName);
                WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Details Fetched.", cloudAccountName);

                // These two switches trim the window at each end. Example: last run on day D and
                // today is D+2, with both switches off. The start moves to D+1 and the end to D+1,
                // so exactly one day is processed. With both switches on, the loop covers D, D+1
                // and D+2.
                bool IsIncludeLastRunAutoMailer = Convert.ToBoolean(objSendMailService.IsIncludeLastRunAutoMailer);
                IsIncludeCurrentDayInMailer = Convert.ToBoolean(objSendMailService.IsIncludeCurrentDayInMailer);
                if (IsIncludeLastRunAutoMailer == false)
                {
                    dtLastRundate = Convert.ToDateTime(dtLastRundate).AddDays(1);
                }
                if (IsIncludeCurrentDayInMailer == false)
                {
                    dtTodate = dtTodate.AddDays(-1); ;
                }
                WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Details Fetched. FromeDate-" + dtLastRundate.ToString() + " and ToDate-" + dtTodate.ToString() + " and LastRun-" + objSendMailService.SendMailAbsentLastRun.Replace("Last Run at ", ""), cloudAccountName);

                DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);
                // The filter uses DataTable expression syntax with dates in # marks. It covers the
                // whole window from the start of the first day to 23:59:59 of the last, and adds
                // Absent=1. The same bounds are also passed as separate yyyy-MM-dd strings.
                string filter = "AttendanceDate between #" + dtLastRundate.ToString("yyyy-MM-dd") + " 00:00# and #" + dtTodate.ToString("yyyy-MM-dd") + " 23:59:59# and Absent=1 ";
                DataTable dt = objDataGridDAL.getDataGridRecords("AttendanceLogsCloudMailer", filter, dtLastRundate.ToString("yyyy-MM-dd"), dtTodate.ToString("yyyy-MM-dd"), cloudAccountName);

                // Each row of this table names one column to show in both the HTML table and the
                // manager CSV, so it sets the layout of all mails in this run.
                DataTable DtTableAttedanceLog = objSettingsDAL.GetAttendanceCustomizeReportSettingsDetails_DataTable(cloudAccountName);
                string cCCEmailIds = "";

                // crow is a template row whose cells hold $$Column$$ placeholders. Later, each
                // mail fills a copy of it from one attendance row. The photo column always comes
                // first and is not driven by the settings table.
                string cheaderrow = "<tr style='background-color:gray'>";
                string crow = "<tr>";
                cheaderrow += "<th style='border: 1px solid black;'>EmployeePhoto</th>";
                crow += "<td style='border: 1px solid black;'><img src='$$EmployeePhoto$$' alt='Avatar' style='vertical-align: middle; width: 100px;  height: 100px;  border-radius: 50%;'></td>";
                string cFields = "";
                string cReplaceMent = "";
                foreach (DataRow dr in DtTableAttedanceLog.Rows)
                {
                    string cconcatText = dr["Field"].ToString();
                    // Field is split on '$': part 1 is the data column and part 2 is the header
                    // text. For example, "a$InTime$In Time" gives the column InTime and the header
                    // "In Time". A value with fewer than three parts throws and ends the whole run
                    // through the catch.
                    string cfield = cconcatText.Split('$')[1].ToString();
                    string cheader = cconcatText.Split('$')[2].ToString();
                    // cFields becomes the CSV header line and cReplaceMent the CSV row template.
                    // Both keep a trailing comma, so each CSV line ends with an empty field.
                    cFields = cFields + cheader + ",";
                    cReplaceMent = cReplaceMent + "$$" + cfield + "$$" + ",";
                    cheaderrow += "<th style='border: 1px solid black;'>" + cheader + "</th>";
                    crow += "<td style='border: 1px solid black;'>$$" + cfield + "$$</td>";
                }
                cheaderrow += "</tr>";
                crow += "</tr>";
                while (dtLastRundate <= dtTodate)
                {
                    // Picks out the absent rows for the day being processed from the rows fetched
                    // once for the whole window.
                    DataRow[] dr = dt.Select("AttendanceDate='" + dtLastRundate.ToString("yyyy-MM-dd ") + " 00:00'");
                    DataTable dtFilter = new DataTable();
                    // CopyToDataTable throws on an empty array, so it is called only when rows
                    // exist. Otherwise dtFilter stays an empty table with no columns, and the
                    // loops below do nothing for that day.
                    if (dr.Length != 0)
                    {
                        dtFilter = dr.CopyToDataTable();
                    }
                    WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees total All  Employees Mail count for Date " + dtLastRundate.ToString("dd-MMM-yyyy") + ":" + dtFilter.Rows.Count, cloudAccountName);
                    string cHtmlBody = "<div><img src='$$CompanyLogo$$' /></div><div><table cellpadding='2' cellspacing='2'>" + cheaderrow + crow + "</table></div>";
                    // The logo file is checked on disk under EmployeePhotoCloudPath, but the mail
                    // gets a URL under CloudURL. If the account has no logo, the shared default
                    // image is used.
                    if (File.Exists(EmployeePhotoCloudPath + "Company Logos//" + cloudAccountName + "//PayslipLogo.jpg"))
                    {
                        cHtmlBody = cHtmlBody.Replace("$$CompanyLogo$$", CloudURL + "/Company%20Logos/" + cloudAccountName + "/PayslipLogo.jpg");
                    }
                    else
                    {
                        cHtmlBody = cHtmlBody.Replace("$$CompanyLogo$$", CloudURL + "/Images/logo-RGB.jpg");
                    }

                    if (Convert.ToBoolean(objDataCollectorService.SendMailAbsent))
                    {
                        foreach (DataRow dr_row in dtFilter.Rows)
                        {
                            string EmailBody = cHtmlBody;
                            string cEmployeeId = dr_row["EmployeeId"].ToString();
                            string cEmployeeCode = Convert.ToString(dr_row["EmployeeCode"]);
                            string cEmployeeName = Convert.ToString(dr_row["EmployeeName"]);
                            // Reset for each employee so one employee's reporting managers never
                            // carry over into the next mail.
                            cCCEmailIds = "";
                            if (objMasterDetail.IsIncludeManagerInCC == true)
                            {
                                // The managers' addresses and the configured CC address are joined
                                // with a comma. If the manager lookup returns an empty string, the
                                // list starts with a bare comma.
                                cCCEmailIds = objEmployeeDAL.GetReportingManagersByEmployeeId(cEmployeeId, cloudAccountName);
                                cCCEmailIds = cCCEmailIds + "," + objMasterDetail.CCMailId;
                            }
                            else
                            {
                                cCCEmailIds = objMasterDetail.CCMailId;
                            }

                            string cEmployeePhotoUrl = "";
                            // An employee photo is looked up by EmployeeCode. When no file exists,
                            // a shared noPhoto.jpg URL is used instead.
                            if (File.Exists(EmployeePhotoCloudPath + "Employee Photos//" + cloudAccountName + "//" + cEmployeeCode + ".jpg"))
                            {
                                cEmployeePhotoUrl = CloudURL + "/Employee%20Photos/" + cloudAccountName + "//" + cEmployeeCode + ".jpg";
                            }
                            else
                            {
                                cEmployeePhotoUrl = CloudURL + "/Employee%20Photos//noPhoto.jpg";
                            }
                            EmailBody = EmailBody.Replace("$$EmployeePhoto$$", cEmployeePhotoUrl);

                            WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees for EmployeeCode-" + cEmployeeCode + " FromDate " + dtLastRundate.ToString() + " to ToDate " + dtTodate.ToString(), cloudAccountName);
                            string cEmployeeMail = objEmployeeDAL.GetEmployeeeMailByEmployeeId(cEmployeeId, cloudAccountName);
                            // Employees without a mail address are skipped silently, apart from
                            // the log line written above.
                            if (!string.IsNullOrWhiteSpace(cEmployeeMail))
                            {
                                string cMemo = "";
                                foreach (DataColumn dc in dtFilter.Columns)
                                {
                                    // Commas become semicolons in every value. The CSV code below
                                    // uses the same rule so that values never split a CSV field,
                                    // and the HTML gets the same treatment. Placeholders whose
                                    // column is missing from dtFilter stay in the body as literal
                                    // $$Name$$ text.
                                    string dcValue = dr_row[dc.ColumnName].ToString().Replace(",", ";");
                                    if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                                    {
                                        // Duration columns are converted to double and passed to
                                        // ConvertMinuteToProperFormat. A non-numeric value throws
                                        // and ends the whole run.
                                        dcValue = ConvertMinuteToProperFormat(Convert.ToDouble(dcValue));
                                    }
                                    else if (dc.ColumnName == "AttendanceDate")
                                    {
                                        dcValue = Convert.ToDateTime(dcValue).ToString("dd-MMM-yyyy");
                                    }
                                    else if (dc.ColumnName == "StatusCode")
                                    {
                                        // Fraction glyphs in the status code are written out as
                                        // ASCII, for example "½P" becomes "1/2P".
                                        dcValue = dcValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                    }
                                    EmailBody = EmailBody.Replace("$$" + dc.ColumnName + "$$", dcValue);
                                }

                                // The body is the memo text with code, name and date filled in,
                                // then the HTML table, then the signature. Signature newlines
                                // become <br> tags because the body is HTML.
                                cMemo = objMasterDetail.MemoAbsentText.Replace("$$EmployeeCode$$", cEmployeeCode).Replace("$$EmployeeName$$", cEmployeeName).Replace("$$AttendanceDate$$", dtLastRundate.ToString("dd-MMM-yyyy")) + System.Environment.NewLine + EmailBody;
                                string cEmailSubject = objMasterDetail.MemoAbsentSubject.Replace("$$EmployeeCode$$", cEmployeeCode).Replace("$$EmployeeName$$", cEmployeeName).Replace("$$AttendanceDate$$", dtLastRundate.ToString("dd-MMM-yyyy"));

                                string MemoAllEmpSignature = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                                cMemo = cMemo + System.Environment.NewLine + MemoAllEmpSignature;
                                // The attachment slot is left empty for employee mails and the
                                // extra CC list is passed last. Only the manager CSV mail below
                                // fills the attachment slot.
                                objSettings.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, cEmployeeMail, cEmailSubject, cMemo, 1, 1, "", cloudAccountName, "", "", cCCEmailIds);
                                WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Send Mail To Email toMailId-" + cEmployeeMail, cloudAccountName);
                            }
                        }
                    }


                    if (IsIncludeReportManagers == true)
                    {
                        if (dtFilter.Rows.Count > 0)
                        {
                            string cAllEmployeeInTable = "";
                            WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Send mail To Reporting Manager for All Details for Date " + dtLastRundate.ToString("dd-MMM-yyyy"), cloudAccountName);
                            foreach (DataRow dr_row in dtFilter.Rows)
                            {
                                // Builds a comma list of the day's absent EmployeeIds, which then
                                // has its trailing comma removed, for the reporting-manager
                                // lookup.
                                cAllEmployeeInTable += dr_row["EmployeeId"].ToString().Trim() + ",";
                            }
                            if (string.IsNullOrWhiteSpace(cAllEmployeeInTable))
                                continue;
                            if (cAllEmployeeInTable.EndsWith(","))
                                cAllEmployeeInTable = cAllEmployeeInTable.Remove(cAllEmployeeInTable.LastIndexOf(","));

                            // Returns one row per distinct ReportingManagerId among that day's
                            // absentees, so each manager gets at most one CSV per day.
                            DataTable dtReportingManagersAll = objEmployeeDAL.GetDistinctReportToIdsEmailDataTable(cAllEmployeeInTable, cloudAccountName);
                            WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Total Reporting Manager - " + dtReportingManagersAll.Rows.Count, cloudAccountName);
                            string cBaseLocation = EmployeePhotoCloudPath + "OutPutFile";
                            // Creates the output folder on first use, so File.WriteAllText below
                            // does not fail on a missing directory.
                            if (!Directory.Exists(cBaseLocation)) Directory.CreateDirectory(cBaseLocation);
                            foreach (DataRow dr_Manager in dtReportingManagersAll.Rows)
                            {
                                string cReportingManagerId = dr_Manager["ReportingManagerId"].ToString();
                                // Only the manager's working reportees are listed, so absent rows
                                // for other staff on the same day are left out of this manager's
                                // CSV.
                                string cEmployeeIdsUderReportingManager = objEmployeeDAL.GetDistinctWorkingEmployeeidsByReportingManagerId(cReportingManagerId, cloudAccountName);
                                if (string.IsNullOrWhiteSpace(cEmployeeIdsUderReportingManager))
                                    continue;
                                WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees ReportingManagerId - " + cReportingManagerId + " and TotalReporteeEmployee-" + cEmployeeIdsUderReportingManager.Split(',').Length, cloudAccountName);
                                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                                sb.AppendLine(cFields);
                                // A manager with no working reportees is skipped above, because
                                // an empty "in ()" list is invalid and Select would throw.
                                foreach (DataRow dr_EmployeeMan in dtFilter.Select("EmployeeId in (" + cEmployeeIdsUderReportingManager + ")"))
                                {
                                    // Each reportee's row starts from a fresh copy of the CSV
                                    // template and is filled with the same value rules as the
                                    // employee mail.
                                    string cReplaceMents = cReplaceMent;
                                    foreach (DataColumn dc in dtFilter.Columns)
                                    {
                                        string dcValue = dr_EmployeeMan[dc.ColumnName].ToString().Replace(",", ";");
                                        if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                                        {
                                            dcValue = ConvertMinuteToProperFormat(Convert.ToDouble(dcValue));
                                        }
                                        else if (dc.ColumnName == "AttendanceDate")
                                        {
                                            dcValue = Convert.ToDateTime(dcValue).ToString("dd-MMM-yyyy");
                                        }
                                        else if (dc.ColumnName == "StatusCode")
                                        {
                                            dcValue = dcValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                        }
                                        cReplaceMents = cReplaceMents.Replace("$$" + dc.ColumnName + "$$", dcValue);
                                    }
                                    sb.AppendLine(cReplaceMents);

                                }
                                // The name holds the account, a timestamp down to hundredths of a
                                // second and the manager id. This keeps files for different
                                // managers and different runs apart.
                                string cfilePath = cBaseLocation + "\\" + objDataCollectorService.CloudAccountName + "_AllEmployeeAbsent_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + cReportingManagerId + ".csv";
                                string MemoAllEmpSignature = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                                // The CSV is written before the manager's address is checked, so a
                                // file exists even when no mail is queued for it.
                                File.WriteAllText(cfilePath, sb.ToString());
                                string cEmployeeMail = objEmployeeDAL.GetEmployeeEmailByEmployeeId(cReportingManagerId, cloudAccountName);
                                string cEmailSubject = "Employee Attendance Summary Absenteeism-" + dtLastRundate.ToString("dd-MMM-yyyy");
                                WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees SendMail to Manager eMailId-" + cEmployeeMail, cloudAccountName);
                                if (!string.IsNullOrWhiteSpace(cEmployeeMail))
                                {
                                    // The manager mail's body is only the signature. The CSV path
                                    // goes in the attachment slot that employee mails leave empty,
                                    // and no CC is set.
                                    objSettings.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR", objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, cEmployeeMail, cEmailSubject, MemoAllEmpSignature, 1, 1, cfilePath, cloudAccountName, "", "", "");
                                }
                            }
                        }
                    }
                    // Advances to the next calendar day. This is the only step in the loop that
                    // moves dtLastRundate toward dtTodate.
                    DateTime dt1 = Convert.ToDateTime(dtLastRundate).AddDays(1);
                    dtLastRundate = dt1.Date;
                }
            }
            catch (Exception ex)
            {
                WriteLogFile("Error Occured SendMailToAbsentees-->" + ex.Message + Environment.NewLine + ex.StackTrace, objDataCollectorService.CloudAccountName);
            }
            // Stored without the "Last Run at " prefix. Because this runs after the catch, a
            // failed run still moves the next window's start forward.
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendMailAbsentLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), objDataCollectorService.CloudAccountName);
            objDataCollectorService.SendMailAbsentLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Clearing this flag tells the caller that the absentee job has finished, whether or
            // not it succeeded.
            objDataCollectorService.IsSendAbsentNotificationRunningMailRunning = false;
            WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailToAbsentees SendMailToAbsentees End", objDataCollectorService.CloudAccountName);
        }

        /// <summary>
        /// Sends each employee a weekly HTML summary for a fixed slice of the current month. It
        /// acts only on the 8th, 15th and 22nd and on the month's last day. On any other day it
        /// returns before the last-run value is written and before the running flag is cleared.
        /// There is no catch here, so an exception also leaves both untouched.
        /// </summary>
        public void SendWeeklyMailToEmployees(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            int day = DateTime.Now.Day;
            string cAccountName = objDataCollectorService.CloudAccountName;
            int numberOfDays = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month);
            // Every month has at least 28 days, so the last day can never be the 8th, 15th or
            // 22nd, and each trigger day matches exactly one branch below.
            if (day != 8 && day != 15 && day != 22 && day != numberOfDays) return;
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;
            if (day == 8)
            {
                fromDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01");
                toDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-07");
            }
            else if (day == 15)
            {
                fromDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-08");
                toDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-14");
            }
            else if (day == 22)
            {
                fromDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-15");
                toDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-21");
            }
            else if (day == numberOfDays)
            {
                // The last slice runs from the 22nd to the month's end, so it covers 7 to 10 days
                // depending on the month. For example, in a 31-day month it covers the 22nd to the
                // 31st.
                fromDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-22");
                toDate = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-" + numberOfDays.ToString());
            }
            string cFromdate = fromDate.ToString("dd-MMMM-yyyy");
            string cTodate = toDate.ToString("dd-MMMM-yyyy");
            SettingsDAL objSettings = new SettingsDAL(objTenantDbContext, objSystemUser);
            DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);
            // Unlike the absentee filter, this one takes every attendance row in the slice, not
            // only absent rows.
            string filter = "AttendanceDate between #" + fromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + toDate.ToString("yyyy-MM-dd") + " 23:59:59#";
            System.Data.DataTable DT_Records = objDataGridDAL.getDataGridRecords("AttendanceLogs", filter, fromDate.ToString("yyyy-MM-dd"), toDate.ToString("yyyy-MM-dd"), cAccountName);
            if (DT_Records != null && DT_Records.Rows.Count > 0)
            {
                SMTPMailSetting obj_MailsettingDetail = objSettings.GetMailSettingsDetails(cAccountName);
                // ToTable with distinct=true gives one row per EmployeeId, so each employee gets
                // at most one mail.
                System.Data.DataTable DT_UniqueEmployees = DT_Records.DefaultView.ToTable(true, "EmployeeId");
                string cmonthyLogoPath = CloudURL + "/images/logo-RGB.jpg";
                // This logo check looks under the application base directory, not under
                // EmployeePhotoCloudPath as the absentee mail does.
                if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + cAccountName + "\\PayslipLogo.jpg"))
                {
                    cmonthyLogoPath = CloudURL + "/Company%20Logos/" + cAccountName + "/PayslipLogo.jpg";
                }
                foreach (DataRow dr in DT_UniqueEmployees.Rows)
                {
                    // The template is rebuilt for each employee so that every mail starts with
                    // unfilled $$ placeholders. The values from the previous employee have already
                    // replaced them in that employee's copy.
                    string html = "<!DOCTYPE html><html lang='en'>" +
                        "<head>  <meta charset='UTF-8'>  <title>Weekly Attendance Summary</title>  <style>    " +
                        "body {      font-family: 'Segoe UI', sans-serif;      background-color: #f4f6f8;      margin: 0;      padding: 0;      color: #333;    }" +
                        "    .container {      max-width: 900px;      margin: 30px auto;      background-color: #ffffff;      border-radius: 10px;      overflow: hidden;      box-shadow: 0 2px 10px rgba(0,0,0,0.05);    }" +
                        "    .header {      background-color: #004aad;      color: white;      text-align: center;      padding: 25px;    }" +
                        "    .header h2 {      margin: 0;    }" +
                        "    .employee-info {      padding: 20px 30px;      border-bottom: 1px solid #eee;    }" +
                        "    .employee-info p {      margin: 5px 0;      font-size: 15px;    }" +
                        "    .stats {      display: flex;      flex-wrap: wrap;      justify-content: space-between;      padding: 20px 30px;      background-color: #f9fafb;      border-bottom: 1px solid #eee;      text-align: center;    }" +
                        "    .stat {      flex: 1 1 30%;      margin: 10px 0;      padding: 12px;      border-radius: 8px;      background-color: #f0f0f0;    }" +
                        "    .present { background-color: #e6f4ea; color: #2e7d32; }    .absent { background-color: #fdecea; color: #c62828; }    .leave { background-color: #fff3e0; color: #ef6c00; }    .late { background-color: #e3f2fd; color: #0277bd; }    .early { background-color: #f3e5f5; color: #6a1b9a; }    .total { background-color: #eceff1; color: #455a64; }    " +
                        ".stat h3 {      margin: 0;      font-size: 20px;    }" +
                        "    .stat span {      font-size: 13px;    }" +
                        "    table {      width: 100%;      border-collapse: collapse;      font-size: 14px;      margin: 0;    }" +
                        "    th, td {      padding: 12px 10px;      text-align: center;      border-bottom: 1px solid #eaeaea;    }" +
                        "    th {      background-color: #f1f3f6;      font-weight: 600;      color: #333;    }" +
                        "    .status-present { color: #2e7d32; font-weight: bold; }    .status-absent { color: #c62828; font-weight: bold; }    .status-leave { color: #ef6c00; font-weight: bold; }" +
                        "    .footer {      background-color: #f1f1f1;      color: #888;      text-align: center;      padding: 15px 30px;      font-size: 12px;    }" +
                        "    @media only screen and (max-width: 768px) {      .stats {        flex-direction: column;      }    }  </style></head>";
                    html += "<body>  <div class='container'>    <div class='header'><img src='$$CompanyLogo$$' alt='Company Logo' " +
                        "style='max-height: 60px; margin-bottom: 10px;' />      " +
                        "<h2>Weekly Attendance Summary</h2>      <p>$$formattedRange$$</p>    </div>    " +
                        "<div class='employee-info'>      <p><strong>Employee:</strong> " +
                        "$$EmployeeName$$</p>      <p><strong>Employee ID:</strong> $$EmployeeCode$$" +
                        "</p>      <p><strong>Department:</strong> $$Department$$" +
                        "</p>    </div>    <div class='stats'>      <div class='stat present'>        " +
                        "<h3>$$PresentCount$$</h3>        <span>Present Days</span>      </div>      " +
                        "<div class='stat absent'>        <h3>$$AbsentCount$$</h3>        <span>Absent Days</span>      </div>      " +
                        "<div class='stat leave'>        <h3>$$LeaveCount$$</h3>        <span>Leave Days</span>      </div>      " +
                        "<div class='stat late'>        <h3>$$LateByCount$$</h3>        <span>Late By Count</span>      </div>      " +
                        "<div class='stat early'>        <h3>$$EarlyByCount$$</h3>        <span>Early By Count</span>      </div>      " +
                        "<div class='stat total'>        <h3>7</h3>        <span>Total Days</span>      </div>    </div>    " +
                        "<table>      <thead>        <tr>          <th>Date</th>          <th>Day</th>          <th>In Time</th>          <th>Out Time</th> " +
                        "         <th>LateBy</th>          <th>EarlyBy</th>          <th>TotalDuration</th>          <th>Status</th>        </tr>      " +
                        "</thead><tbody>$$tbody$$</tbody></table><div class='footer'>This is an auto-generated email by SmartOffice System.<br>For any queries, contact HR </div></div></body></html>";
                    string employeeid = dr["EmployeeId"].ToString();
                    // The id is put into the expression without quotes. EmployeeData always has at
                    // least one row, because the id came from this same table.
                    var EmployeeData = DT_Records.Select("EmployeeId=" + employeeid);
                    string employeeCode = EmployeeData[0]["EmployeeCode"].ToString();
                    string cemployeeName = EmployeeData[0]["EmployeeName"].ToString();
                    string departmentSName = EmployeeData[0]["DepartmentSName"].ToString(); ;
                    // Produces text in the form "MMMM d – MMMM d, yyyy". The year is taken from
                    // the end date.
                    var formattedRange = $"{fromDate:MMMM d} – {toDate:MMMM d}, {toDate:yyyy}";

                    html = html.Replace("$$EmployeeCode$$", employeeCode).Replace("$$EmployeeName$$", cemployeeName).Replace("$$Department$$", departmentSName).Replace("$$formattedRange$$", formattedRange);
                    double presentCount = 0.00;
                    double absentCount = 0.00;
                    double LateByCount = 0.0;
                    double EarlyByCount = 0.0;
                    double LeaveCount = 0.0;
                    string toMail = "";
                    string tbody = "";
                    string mailSubject = "Weekly Attendance Summary From - " + cFromdate + " to - " + cTodate;
                    foreach (DataRow drAtt in EmployeeData)
                    {
                        // toMail is overwritten for every row, so after the loop it holds the
                        // address from this employee's last row. Rows with no address add nothing
                        // to the counts or the table.
                        toMail = drAtt["Email"] == DBNull.Value ? "" : Convert.ToString(drAtt["Email"]);
                        if (!string.IsNullOrWhiteSpace(toMail))
                        {
                            string CompanySName = drAtt["CompanySName"] == DBNull.Value ? "" : Convert.ToString(drAtt["CompanySName"]);
                            var date = Convert.ToDateTime(drAtt["AttendanceDate"]);
                            string attDate = date.ToString("dd-MMM-yyyy");
                            // Present, Absent and IsOnLeave are added as numbers, so half days
                            // give totals such as 2.5. LateBy and EarlyBy count days whose value
                            // is above zero, not the minutes.
                            presentCount = presentCount + Convert.ToDouble(drAtt["Present"]);
                            absentCount = absentCount + Convert.ToDouble(drAtt["Absent"]);
                            LateByCount = Convert.ToDouble(drAtt["LateBy"]) > 0.00 ? LateByCount + 1 : LateByCount;
                            EarlyByCount = Convert.ToDouble(drAtt["EarlyBy"]) > 0.00 ? EarlyByCount + 1 : EarlyByCount;
                            LeaveCount = LeaveCount + Convert.ToDouble(drAtt["IsOnLeave"]);
                            string clsClass = "";
                            // If more than one flag is set, Present wins over Absent, and Absent
                            // wins over leave, when choosing the colour class.
                            if (Convert.ToDouble(drAtt["Present"]) > 0.00)
                            {
                                clsClass = "class='status-present'";
                            }
                            else if (Convert.ToDouble(drAtt["Absent"]) > 0.00)
                            {
                                clsClass = "class='status-absent'";
                            }
                            else if (Convert.ToDouble(drAtt["IsOnLeave"]) > 0.00)
                            {
                                clsClass = "class='status-leave'";
                            }
                            string InTime = Convert.ToString(drAtt["InTime"]);
                            string OutTime = Convert.ToString(drAtt["OutTime"]);
                            string LateGoingInHHMM = Convert.ToString(drAtt["LateGoingInHHMM"]);
                            if (TimeSpan.TryParse(LateGoingInHHMM, out var lateSpan))
                            {
                                // TotalHours is truncated so that spans of more than a day stay in
                                // hours. For example, "01:30" gives "1h 30m" and "1.02:05" gives
                                // "26h 5m". Text that does not parse is shown unchanged.
                                LateGoingInHHMM = $"{(int)lateSpan.TotalHours}h {lateSpan.Minutes}m";
                            }

                            string EarlyComingInHHMM = Convert.ToString(drAtt["EarlyComingInHHMM"]);
                            if (TimeSpan.TryParse(EarlyComingInHHMM, out var EarlyComingInHHMMSpan))
                            {
                                EarlyComingInHHMM = $"{(int)EarlyComingInHHMMSpan.TotalHours}h {EarlyComingInHHMMSpan.Minutes}m";
                            }
                            string TotalDurationInHHMM = Convert.ToString(drAtt["TotalDurationInHHMM"]);
                            if (TimeSpan.TryParse(TotalDurationInHHMM, out var TotalDurationInHHMMSpan))
                            {
                                TotalDurationInHHMM = $"{(int)TotalDurationInHHMMSpan.TotalHours}h {TotalDurationInHHMMSpan.Minutes}m";
                            }
                            string AttStatus = Convert.ToString(drAtt["AttStatus"]);
                            tbody = tbody + "<tr>" +
                                "<td>" + attDate + "</td>" +
                                "<td>" + date.ToString("dddd") + "</td>" +
                                "<td>" + InTime + "</td>" +
                                "<td>" + OutTime + "</td>" +
                                "<td>" + LateGoingInHHMM + "</td>" +
                                "<td>" + EarlyComingInHHMM + "</td>" +
                                "<td>" + TotalDurationInHHMM + "</td>" +
                                "<td " + clsClass + ">" + AttStatus + "</td>" +
                                "</tr>";
                        }
                    }
                    // The numeric placeholders use the double's default ToString. The logo is
                    // filled last with the path chosen once for all employees.
                    html = html.Replace("$$PresentCount$$", presentCount.ToString()).Replace("$$AbsentCount$$", absentCount.ToString()).Replace("$$LeaveCount$$", LeaveCount.ToString()).Replace("$$LateByCount$$", LateByCount.ToString()).Replace("$$EarlyByCount$$", EarlyByCount.ToString()).Replace("$$tbody$$", tbody).Replace("$$CompanyLogo$$", cmonthyLogoPath);
                    // Whether this employee gets a mail depends on the address from their last row
                    // in the slice.
                    if (!string.IsNullOrWhiteSpace(toMail))
                    {
                        objSettings.InsertWeeklyMailEntries(obj_MailsettingDetail.SenderEmail, obj_MailsettingDetail.HostName, obj_MailsettingDetail.SMTPPort.ToString(), Convert.ToInt16(obj_MailsettingDetail.EnableSSL), "HR", obj_MailsettingDetail.SenderEmailUserName, obj_MailsettingDetail.SenderEmailPassword, toMail, mailSubject, html, 1, 1, "", cAccountName, "", "", "");
                    }
                }
            }
            // Only the date is stored, with no time part, unlike the absentee job's last-run
            // value.
            objSettings.UpdateSettingsScaler("DataCollectorService", "SendWeeklyMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), cAccountName);
            objDataCollectorService.SendWeeklyMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
            objDataCollectorService.IsSendWeeklyNotificationRunningMailRunning = false;
        }

        /// <summary>
        /// Hands the account name to EmployeeDAL.ResignEmployeeNotPresentForNNoDays, then records
        /// the run. The last-run value goes under MasterSettings, not DataCollectorService, and is
        /// stored as a date string. The object field is set as a DateTime. The running flag is then
        /// cleared. An exception from the employee call skips all three steps.
        /// </summary>
        public void ResignedEmployeeNotPresentForNDays(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            EmployeeDAL objEmployeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);

            objEmployeeDAL.ResignEmployeeNotPresentForNNoDays(objDataCollectorService.CloudAccountName);
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            objSettingsDAL.UpdateSettingsScaler("MasterSettings", "ResignEmpNotPForLastRun", DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
            objDataCollectorService.ResignEmpNotPForLastRun = DateTime.Now;
            objDataCollectorService.IsResignEmpNotPForRunning = false;
        }
    }
}
