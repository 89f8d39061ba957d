/*
 * Builds and hands off three kinds of scheduled mail for the cloud account named by
 * DataCollectorService.CloudAccountName. The first is an alert listing devices whose last ping is
 * stale. The second is daily per-employee attendance mail, with optional CSV summaries sent to
 * reporting managers. The third is report-builder files attached for employees and for managers.
 * Each method reads SMTP and master settings through SettingsDAL, gathers rows through
 * DataGridDAL, EmployeeDAL or ReportBuilderDAL, and fills HTML or CSV templates by replacing
 * $$Name$$ placeholders. Each finished message goes to SettingsDAL.InsertWeeklyMailEntries. Every
 * method ends by writing its last-run value to settings and to the DataCollectorService object and
 * clearing its running flag, though SendOfflineDeviceMail does so only when its guard passes.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DataCollectorWorkerProcessDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Mails each address linked to stale devices a table of those devices. It runs only when
        /// IsSendOfflineDeviceMail is true and CommonFunction.DateDiff reports more than one day
        /// between SendOfflineDeviceMailLastRun and now. Otherwise it returns without touching the
        /// last-run value or IsSendOfflineDeviceMailRunning.
        /// </summary>
        public void SendOfflineDeviceMail(DataCollectorService objDataCollectorService,  TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            string strCompayName = objDataCollectorService.CloudAccountName;
            // This settings DAL supplies the mail and master settings, takes each finished message
            // through InsertWeeklyMailEntries and stores the last-run date at the end.
            SettingsDAL objSettingsDAL = new SettingsDAL( objTenantDbContext, objSystemUser);
            // The day difference must be greater than 1, so a difference of exactly one day does
            // not pass the guard.
            if (Convert.ToBoolean(objDataCollectorService.IsSendOfflineDeviceMail) && CommonFunction.DateDiff(DateInterval.Day, objDataCollectorService.SendOfflineDeviceMailLastRun, DateTime.Now) > 1)
            {
                // The shared logo under CloudURL is the default. It is replaced by the account's
                // PayslipLogo.jpg when that file exists under the application base directory. The
                // existence check uses a local path, while the mail gets the matching public URL
                // with the space written as %20.
                string strLogoPath = eTimeMate.DatabaseGlobal.CloudURL + "/images/logo-RGB.jpg";
                if (System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\"+ strCompayName + "\\PayslipLogo.jpg"))
                {
                    strLogoPath = eTimeMate.DatabaseGlobal.CloudURL + "/Company%20Logos/" + strCompayName + "/PayslipLogo.jpg";
                }
                
                DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);
                string strWherePart = "(LastPing<'";
                // Stale means LastPing is older than 20 minutes before now or was never recorded.
                // For example, when the time is 14:30:00 the clause becomes (LastPing<'<today>
                // 14:10:00' or LastPing is null).
                strWherePart = strWherePart + DateTime.Now.AddMinutes(-20).ToString("yyyy-MM-dd HH:mm:ss") + "' or LastPing is null)";
                // The clause filters the Device grid, and the from and to strings are left empty
                // because no date range applies here.
                DataTable objDataTable = objDataGridDAL.getDataGridRecords("Device", strWherePart, "", "", strCompayName);
                // When nothing is stale no mail is built, but the last-run update below still
                // runs.
                if(objDataTable != null && objDataTable.Rows.Count > 0)
                {

                    // SMTP and master settings are loaded once and shared by every message in this
                    // run.
                    SMTPMailSetting objSMTP = objSettingsDAL.GetMailSettingsDetails(strCompayName);
                    MasterDetail objMasterDetail = objSettingsDAL.GetMasterSettingsDetails(strCompayName);
                    // ToTable(true, "email") keeps one row per distinct email value, so each
                    // recipient gets a single mail covering all of their devices rather than one
                    // mail per device.
                    DataTable objDataTableEmail = objDataTable.AsDataView().ToTable(true, "email");
                    foreach (DataRow dr in objDataTableEmail.Rows)
                    {
                        // Each recipient starts from a fresh copy of the template. Only
                        // $$CompanyLogo$$ and $$tbody$$ are filled in below.
                        string strMemoBody = @"<!DOCTYPE html><html><head>  <meta charset='UTF-8'>  <title>Offline Biometric Devices Alert</title>  <style>    body {font - family: 'Segoe UI', sans-serif;      margin: 0;      padding: 0;      background-color: #f3f6fb;      color: #333;    }    .email-wrapper {max - width: 700px;      margin: auto;      background: #fff;      border-radius: 12px;      overflow: hidden;      box-shadow: 0 4px 12px rgba(0, 0, 0, 0.07);    }    .header {background - color: #004b8d;      color: #fff;      padding: 20px 30px;      text-align: center;    }    .header img {max - height: 40px;      vertical-align: middle;    }    .content {padding: 30px;    }    h2 {color: #d32f2f;      margin-bottom: 10px;    }    .info-text {font - size: 15px;      margin-bottom: 20px;    }    table {width: 100%;      border-collapse: collapse;      margin-top: 10px;    }    th, td {padding: 12px 15px;      text-align: left;      border-bottom: 1px solid #e0e0e0;    }    th {background - color: #f2f2f2;      color: #333;      font-weight: 600;    }    .footer {background - color: #f9f9f9;      text-align: center;      font-size: 13px;      color: #777;      padding: 20px;      border-top: 1px solid #e0e0e0;    }    .highlight {color: #c62828;      font-weight: bold;    }  </style></head><body>  <div class='email-wrapper'>    <div class='header'>      <img src='$$CompanyLogo$$' alt='Company Logo'>      <h1 style='margin: 10px 0 0;'>Contoso Workplace - Device Alert</h1>    </div>    <div class='content'>      <h2>⚠ Offline Biometric Devices Detected</h2>      <p class='info-text'>        The following biometric device(s) have stopped responding and are considered <span class='highlight'>offline</span> as of the latest ping check:      </p>      <table>        <thead>          <tr>            <th>Device Name</th>            <th>Serial Number</th>            <th>Last Ping</th>          </tr>        </thead>        <tbody>          <!-- Dynamically generated rows -->         $$tbody$$          <!-- End of rows -->        </tbody>      </table>    </div>    <div class='footer'>      This is an automated alert. Please verify power, internet connectivity, or contact IT support if issue persists.<br>      &copy;  Contoso Workplace    </div>  </div></body></html>";

                        string strEmail = dr["email"].ToString();
                        // Single quotes in the address are doubled so the value stays a valid
                        // string literal inside the DataTable.Select expression.
                        DataRow[] objRows = objDataTable.Select(@"email= '" + strEmail.Replace("'", "''") + "' ");
                        string strRows = "";
                        foreach (DataRow objRow in objRows)
                        {
                            string DeviceFName = Convert.ToString(objRow["DeviceFName"]);
                            string SerialNumber = Convert.ToString(objRow["SerialNumber"]);
                            // A null LastPing is shown as 1900-01-01 00:00, so devices that never
                            // pinged still get a row.
                            string LastPing = objRow["LastPing"] != DBNull.Value ? Convert.ToDateTime(objRow["LastPing"]).ToString("yyyy-MM-dd HH:mm") : "1900-01-01 00:00";
                            // Each cell is HTML-encoded so that a device name or serial containing
                            // < or & does not alter the table markup.
                            strRows = strRows + "<tr><td>" + System.Net.WebUtility.HtmlEncode(DeviceFName) + "</td><td>" + System.Net.WebUtility.HtmlEncode(SerialNumber) + "</td><td>" + System.Net.WebUtility.HtmlEncode(LastPing) + "</td></tr>";
                        }
                        // The rows built above replace $$tbody$$. The logo URL is inserted as it
                        // is, without encoding.
                        strMemoBody = strMemoBody.Replace("$$tbody$$", strRows).Replace("$$CompanyLogo$$", strLogoPath);
                        // This passes the recipient, subject, HTML body and the account's SMTP
                        // settings to InsertWeeklyMailEntries, once per distinct address.
                        objSettingsDAL.InsertWeeklyMailEntries(
                                                        objSMTP.SenderEmail,
                                                        objSMTP.HostName,
                                                        objSMTP.SMTPPort.ToString(),
                                                        Convert.ToInt16(objSMTP.EnableSSL),
                                                        "HR",
                                                        objSMTP.SenderEmailUserName,
                                                        objSMTP.SenderEmailPassword,
                                                        strEmail,
                                                          "We have detected your "+ objDataTableEmail.Rows.Count+ " device is Offline.",
                                                        strMemoBody,
                                                        1,
                                                        1,
                                                        String.Empty,
                                                        strCompayName,
                                                        "",
                                                        "",
                                                        "",
                                                        0
                                                        );

                    }
                }
                // Only the date part is stored in settings, while the in-memory value gets the
                // full current time. Both feed the day check on later calls.
                objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendOfflineDeviceMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), strCompayName);
                objDataCollectorService.SendOfflineDeviceMailLastRun = DateTime.Now;
                // The running flag is cleared only on this path, inside the guard.
                objDataCollectorService.IsSendOfflineDeviceMailRunning = false;
            }

        }

        /// <summary>
        /// Sends each employee with attendance on a given day that day's row as an HTML mail. It
        /// can also write a CSV of subordinates' rows for each reporting manager and mail it as an
        /// attachment. Days are processed one at a time across the computed window, and
        /// SendMailAllLastRun is updated afterwards whatever was sent.
        /// </summary>
        public void SendAllEmployesMail(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {

            string strCompayName = objDataCollectorService.CloudAccountName;
            SettingsDAL objSettingsDAL = new SettingsDAL( objTenantDbContext, objSystemUser);
            // The stored last run may carry a "Last Run at " prefix, which is stripped before
            // parsing, and only the calendar day is kept. Convert.ToDateTime throws if the
            // remaining text is not a date.
            DateTime dtFromDate = Convert.ToDateTime(objDataCollectorService.SendMailAllLastRun.Replace("Last Run at ", "")).Date;
            DateTime dtToDate = DateTime.Now.Date;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL( objTenantDbContext, objSystemUser);
            SettingsDAL objSettingDAL = new SettingsDAL( objTenantDbContext, objSystemUser);

            SettingsDAL objSettingsDAL1 = new SettingsDAL( objTenantDbContext, objSystemUser);
            bool blnIncludeLastRunAutoMailer = Convert.ToBoolean(objDataCollectorService.IsIncludeLastRunAutoMailer);
            bool blnIncludeCurrentDayInMailer = Convert.ToBoolean(objDataCollectorService.IsIncludeCurrentDayInMailer);
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL( objTenantDbContext, objSystemUser);
            // Say the last run was on day D and today is T. With both flags off the window is D+1
            // to T-1; with both on it is D to T. If the last run was yesterday and both flags are
            // off, the start falls after the end, the day loop never runs and the last-run value
            // still moves forward.
            if (!blnIncludeLastRunAutoMailer)
            {
                dtFromDate = Convert.ToDateTime(dtFromDate).AddDays(1);
            }
            if (!blnIncludeCurrentDayInMailer)
            {
                dtToDate = Convert.ToDateTime(dtToDate).AddDays(-1);
            }
            WriteLogFile($@" Sending mail for AllEmployees FromDate - {dtFromDate.ToString("yyyy-MM-dd")} and ToDate - {dtToDate.ToString("yyyy-MM-dd")}", strCompayName, "");

            (string EmployeeIds, string DepartmentIds, string ReportingEmployeeIds) objEmployee_DepartmentIds = objEmployeeDAL.GetEmployeeIdsDepartmentIds("Status='Working'", strCompayName);
            // Only the working-employee query feeds this tuple. Its parts are read out here and
            // passed on as they stand.
            string strEmployeeIds = objEmployee_DepartmentIds.EmployeeIds;
            string strDepartmentIds = objEmployee_DepartmentIds.DepartmentIds;
            string strReportingEmployeeIds = objEmployee_DepartmentIds.ReportingEmployeeIds;

            DataGridDAL objDataGridDAL = new DataGridDAL( objTenantDbContext, objSystemUser);
            // The filter uses DataTable expression syntax, where # delimits date literals. The end
            // bound reaches 23:59:59 so the whole last day is included. The same bounds are also
            // passed as plain strings.
            string strAttendanceWhere = "AttendanceDate between #" + dtFromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + dtToDate.ToString("yyyy-MM-dd") + " 23:59:59#";
            DataTable objDataTableEmployee = objDataGridDAL.getDataGridRecords("AttendanceLogsCloudMailer", strAttendanceWhere, dtFromDate.ToString("yyyy-MM-dd"), dtToDate.ToString("yyyy-MM-dd"), strCompayName);
            // This single table holds every day of the window and is split per day inside the
            // loop.
            WriteLogFile($@"Total Att Logs Count {objDataTableEmployee.Rows.Count}", strCompayName, "");
            // Each row's Field value defines one mail column, and the loop below reads it as parts
            // separated by '$'.
            DataTable objcolumnDataTable = objSettingDAL.GetAttendanceSendInMailDetails_DataTable(strCompayName);
            SMTPMailSetting objSMTP = objSettingDAL.GetMailSettingsDetails(strCompayName);
            MasterDetail objMasterDetail = objSettingDAL.GetMasterSettingsDetails(strCompayName);
            // Two HTML rows are built once for the whole run: a header row and a template row
            // holding $$Name$$ placeholders.
            string scolumnHeader = "<tr style='background-color:gray'>";
            string scolumnValue = "<tr>";
            string Fields = "";
            string FieldNames = "";
            WriteLogFile("Actual Content Header Started", strCompayName, "");
            // The photo column is always first and is not driven by settings; its placeholder is
            // filled per employee.
            scolumnHeader = scolumnHeader + "<th style='border: 1px solid black;'>" + "EmployeePhoto" + "</th>";
            scolumnValue = scolumnValue + "<td style='border: 1px solid black;'><img src='$$EmployeePhoto$$' alt='Avatar' style='vertical-align: middle; width: 100px;  height: 100px;  border-radius: 50%;'></td>";
            foreach (DataRow dr in objcolumnDataTable.Rows)
            {
                string Field = dr["Field"].ToString();
                // Index 1 is the data column name used in the placeholder and index 2 is the
                // header text. For example, "x$InTime$In Time" gives FieldName InTime and the
                // header "In Time". A value with fewer than two '$' signs throws
                // IndexOutOfRangeException.
                string FieldName = Field.Split(new char[] { '$' })[1].ToString();
                string FieldText = Field.Split(new char[] { '$' })[2].ToString();
                // Fields becomes the CSV header line and FieldNames the CSV row template for
                // manager files, and both keep a trailing comma. After two fields they read "In
                // Time,Out Time," and "$$InTime$$,$$OutTime$$,".
                Fields = Fields + FieldText + ",";
                FieldNames = FieldNames + "$$" + FieldName + "$$,";
                scolumnHeader = scolumnHeader + "<th style='border: 1px solid black;'>" + FieldText + "</th>";
                scolumnValue = scolumnValue + "<td style='border: 1px solid black;'>$$" + FieldName + "$$</td>";
            }
            scolumnHeader = scolumnHeader + "</tr>";
            scolumnValue = scolumnValue + "</tr>";
            WriteLogFile("HTML Content", strCompayName, "");

            // There is one pass per day, and dtToDate itself is included.
            while (dtFromDate <= dtToDate)
            {
                // Only rows whose AttendanceDate is exactly midnight of the current day match this
                // expression.
                DataRow[] ocolumnrows = objDataTableEmployee.Select($@"AttendanceDate='{dtFromDate.ToString("yyyy-MM-dd")} 00:00'");
                DataTable objEmployeeDataTable = new DataTable();
                // CopyToDataTable throws when given no rows. An empty day therefore keeps the new
                // table with no columns, and both sending sections do nothing for it.
                if (ocolumnrows.Length > 0)
                {
                    objEmployeeDataTable = ocolumnrows.CopyToDataTable();
                }
                WriteLogFile($@"objEmployeeDataTable Rows Count Date {dtFromDate.ToString("yyyy-MM-dd")} and count {objEmployeeDataTable.Rows.Count.ToString()}", strCompayName, "");
                // The day's HTML wraps the shared header and template rows; the logo placeholder
                // is resolved just below.
                string strHTMLContent = $@"<div><img src='$$CompanyLogo$$' /></div><div><table cellpadding='2' cellspacing='2'>" + scolumnHeader + scolumnValue + "</table></div>";
                // Here the logo file is looked up under EmployeePhotoCloudPath rather than under
                // the application base directory.
                if (System.IO.File.Exists(eTimeMate.DatabaseGlobal.EmployeePhotoCloudPath + "Company Logos//" + strCompayName + "//PayslipLogo.jpg"))
                {
                    strHTMLContent = strHTMLContent.Replace("$$CompanyLogo$$", CloudURL + "/Company%20Logos/" + strCompayName + "/PayslipLogo.jpg");
                }
                else
                {
                    strHTMLContent = strHTMLContent.Replace("$$CompanyLogo$$", CloudURL + "/Images/logo-RGB.jpg");
                }
                // SendMailAll gates only the per-employee mails. The manager CSV section below
                // depends on its own setting.
                if (Convert.ToBoolean(objDataCollectorService.SendMailAll))
                {
                    foreach (DataRow dr in objEmployeeDataTable.Rows)
                    {
                        try
                        {
                            // Each employee works on a copy, so the shared template keeps its
                            // placeholders for the next row.
                            string tempEmailtempstrHTMLContent = strHTMLContent;
                            string Employee_Id = dr["EmployeeId"].ToString();
                            string EmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                            string EmployeeName = Convert.ToString(dr["EmployeeName"]);
                            // A null Email becomes an empty string. Such employees get no mail,
                            // though their photo URL is still resolved and the attempt is logged.
                            string Email = dr["Email"] == DBNull.Value ? "" : Convert.ToString(dr["Email"]);
                            string EmployeePhoto = "";
                            // The photo file is named by EmployeeCode. When it is missing, a
                            // shared noPhoto.jpg URL is used instead.
                            if (System.IO.File.Exists(eTimeMate.DatabaseGlobal.EmployeePhotoCloudPath + "Employee Photos//" + strCompayName + "//" + EmployeeCode + ".jpg"))
                            {
                                EmployeePhoto = CloudURL + "/Employee%20Photos/" + strCompayName + "//" + EmployeeCode + ".jpg";
                            }
                            else
                            {
                                EmployeePhoto = CloudURL + "/Employee%20Photos//noPhoto.jpg";
                            }
                            // The URL is HTML-encoded because it sits inside a single-quoted src
                            // attribute.
                            tempEmailtempstrHTMLContent = tempEmailtempstrHTMLContent.Replace("$$EmployeePhoto$$", System.Net.WebUtility.HtmlEncode(EmployeePhoto));
                            WriteLogFile("Started Sending Mail Email-" + Email, strCompayName, "");
                            if (!string.IsNullOrWhiteSpace(Email))
                            {
                                string strMessge = "";
                                // Every column of the day's table is tried against the template.
                                // Only columns that have a matching $$ColumnName$$ placeholder
                                // change anything, and placeholders without a matching column stay
                                // in the text.
                                foreach (DataColumn objDataColumn in objEmployeeDataTable.Columns)
                                {
                                    // For every column, ½ becomes 1/2 and commas become
                                    // semicolons, the same handling the CSV path applies.
                                    string columnValue = dr[objDataColumn.ColumnName].ToString().Replace("½", "1/2").Replace(",", ";");
                                    if (objDataColumn.ColumnName == "TotalDuration" || objDataColumn.ColumnName == "Duration")
                                    {
                                        // Duration columns are parsed as doubles and reformatted
                                        // by ConvertMinuteToProperFormat. An empty or non-numeric
                                        // value throws, and the catch below skips this employee.
                                        columnValue = ConvertMinuteToProperFormat(Convert.ToDouble(columnValue));
                                    }
                                    else if (objDataColumn.ColumnName == "AttendanceDate")
                                    {
                                        columnValue = Convert.ToDateTime(columnValue).ToString("dd-MMM-yyyy");
                                    }
                                    else if (objDataColumn.ColumnName == "StatusCode")
                                    {
                                        // StatusCode also has ¾ and ¼ converted, because ½ was
                                        // already replaced above.
                                        columnValue = columnValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                    }
                                    // Values are HTML-encoded here, unlike in the CSV path.
                                    tempEmailtempstrHTMLContent = tempEmailtempstrHTMLContent.Replace("$$" + objDataColumn.ColumnName + "$$", System.Net.WebUtility.HtmlEncode(columnValue));
                                }

                                // The body is the configured MemoAllEmpText, a newline, the filled
                                // table and finally the signature.
                                strMessge = objMasterDetail.MemoAllEmpText + System.Environment.NewLine + tempEmailtempstrHTMLContent;
                                // The subject template may use $$EmployeeCode$$, $$EmployeeName$$
                                // and $$AttendanceDate$$. The date is the day being processed, not
                                // today, and a blank result falls back to a fixed subject.
                                string Subject = objMasterDetail.MemoAllEmpSubject.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$AttendanceDate$$", dtFromDate.ToString("dd-MMM-yyyy"));
                                if (string.IsNullOrWhiteSpace(Subject))
                                {
                                    Subject = "Employee Attendance Details Date-" + dtFromDate.ToString("dd-MMM-yyyy");
                                }
                                // Newlines in the signature become <br> because the body is HTML.
                                string MemoAllEmpSignature = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                                strMessge = strMessge + System.Environment.NewLine + MemoAllEmpSignature;
                                WriteLogFile("MemoAllEmpBodyText Started.", strCompayName, "");
                                // Employee mails carry no attachment, so the attachment argument
                                // is String.Empty.
                                objSettingDAL.InsertWeeklyMailEntries
                                (
                                objSMTP.SenderEmail,
                                objSMTP.HostName,
                                objSMTP.SMTPPort.ToString(),
                                Convert.ToInt16(objSMTP.EnableSSL),
                                "HR",
                                objSMTP.SenderEmailUserName,
                                objSMTP.SenderEmailPassword,
                                Email,
                                Subject,
                                strMessge,
                                1,
                                0,
                                String.Empty,
                                strCompayName,
                                "",
                                "",
                                "",
                                0);
                                WriteLogFile($@" EmployeeName - {EmployeeName} and Email {Email}", strCompayName, "");

                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure for one employee is logged with its message, and the loop
                            // moves on to the next row.
                            WriteLogFile($@" strMessage Error Message-{ex.Message}", strCompayName, "");
                        }

                    }
                }

                // The manager section needs the SendMailReportToAbsent setting and at least one
                // row for the day. The setting is read again on every day of the loop.
                if (objSettingDAL.GetSettingsScalerBool("DataCollectorService", "SendMailReportToAbsent", strCompayName) && objEmployeeDataTable.Rows.Count > 0)
                {
                    string strEmpIds = "";
                    // Builds a comma list from the day's trimmed employee ids. For example, ids 12
                    // and 15 give "12,15,", and the trailing comma is then removed to leave
                    // "12,15".
                    foreach (DataRow dr in objEmployeeDataTable.Rows)
                    {
                        strEmpIds = strEmpIds + dr["EmployeeId"].ToString().Trim() + ",";
                    }
                    if (string.IsNullOrWhiteSpace(strEmpIds))
                    {
                        continue;
                    }
                    if (strEmpIds.EndsWith(","))
                    {
                        strEmpIds = strEmpIds.Remove(strEmpIds.LastIndexOf(","));
                    }
                    // Returns the reporting managers of the day's employees, one
                    // ReportingManagerId per row.
                    DataTable dtWorking_DistrictReportingManagerId = objEmployeeDAL.GetDistinctReportToIdsEmailDataTable(strEmpIds, strCompayName);
                    // CSV files go to an OutPutFile folder under EmployeePhotoCloudPath, which is
                    // created on first use.
                    string strFilePath = eTimeMate.DatabaseGlobal.EmployeePhotoCloudPath + $@"OutPutFile";
                    if (!System.IO.Directory.Exists(strFilePath))
                    {
                        //Create a new directory
                        System.IO.Directory.CreateDirectory(strFilePath);
                    }
                    foreach (DataRow dr1 in dtWorking_DistrictReportingManagerId.Rows)
                    {
                        string ReportToId = dr1["ReportingManagerId"].ToString();
                        // The subordinate list comes from the manager id, not from the day's rows,
                        // so it can name employees with no row that day. The Select below keeps
                        // only rows present in the day's table.
                        string strSubordinateEmpIds = objEmployeeDAL.GetDistinctWorkingEmployeeidsByReportingManagerId(ReportToId, strCompayName);
                        if (string.IsNullOrWhiteSpace(strSubordinateEmpIds))
                            continue;
                        StringBuilder objStringBuilder = new StringBuilder();
                        // The first CSV line is the header built from Fields.
                        objStringBuilder.AppendLine(Fields);
                        // The id list is placed directly into an IN expression, so each id must
                        // parse as a literal in the DataTable expression language.
                        DataRow[] objRows = objEmployeeDataTable.Select($@"EmployeeId in ({strSubordinateEmpIds})");
                        foreach (DataRow dr in objRows)
                        {
                            // Each row starts from the FieldNames template, and its placeholders
                            // are replaced without HTML encoding. Turning commas into semicolons
                            // keeps a value from spilling into extra CSV cells.
                            string tempEmailtempstrHTMLContent = FieldNames;
                            foreach (DataColumn objDataColumn in objEmployeeDataTable.Columns)
                            {
                                string columnValue = dr[objDataColumn.ColumnName].ToString().Replace("½", "1/2").Replace(",", ";");
                                if (objDataColumn.ColumnName == "TotalDuration" || objDataColumn.ColumnName == "Duration")
                                {
                                    columnValue = ConvertMinuteToProperFormat(Convert.ToDouble(columnValue));
                                }
                                else if (objDataColumn.ColumnName == "AttendanceDate")
                                {
                                    columnValue = Convert.ToDateTime(columnValue).ToString("dd-MMM-yyyy");
                                }
                                else if (objDataColumn.ColumnName == "StatusCode")
                                {
                                    columnValue = columnValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                tempEmailtempstrHTMLContent = tempEmailtempstrHTMLContent.Replace("$$" + objDataColumn.ColumnName + "$$", columnValue);

                            }
                            objStringBuilder.AppendLine(tempEmailtempstrHTMLContent);
                        }

                        // Any error while writing the file or inserting the mail is dropped
                        // without logging, and processing continues with the next manager.
                        try
                        {
                            // The file name joins the account, the current time to hundredths of a
                            // second and the manager id, which keeps the files of different
                            // managers apart.
                            string aFilePath = strFilePath + @"\" + objDataCollectorService.CloudAccountName + "_AllEmployee_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + ReportToId + ".csv";

                            // The manager mail body is only the HTML signature; the data travels
                            // in the CSV attachment.
                            string MemoAllEmpSignature = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                            // The file is written before the manager's address is looked up, so it
                            // exists even when no address is found and no mail is inserted.
                            System.IO.File.WriteAllText(aFilePath, objStringBuilder.ToString());

                            string EmailId = objEmployeeDAL.GetEmployeeEmailByEmployeeId(ReportToId, strCompayName);
                            // The subject names the day being processed.
                            string strEmailSubjectToManager = "Employee Attendance Summary-" + dtFromDate.ToString("dd-MMM-yyyy");
                            if (!string.IsNullOrWhiteSpace(EmailId))
                            {
                                objSettingDAL.InsertWeeklyMailEntries
                                (
                                objSMTP.SenderEmail,
                                objSMTP.HostName,
                                objSMTP.SMTPPort.ToString(),
                                Convert.ToInt16(objSMTP.EnableSSL),
                                "HR",
                                objSMTP.SenderEmailUserName,
                                objSMTP.SenderEmailPassword,
                                EmailId,
                                strEmailSubjectToManager,
                                MemoAllEmpSignature,
                                1,
                                0,
                                aFilePath,
                                strCompayName,
                                "",
                                "",
                                "",
                                0);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Advancing the day is the last statement of the loop body.
                dtFromDate = dtFromDate.AddDays(1);

            }
            // The last run is stored with the time of day, and the next call keeps only its date
            // part.
            objSettingDAL.UpdateSettingsScaler("DataCollectorService", "SendMailAllLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strCompayName);
            objDataCollectorService.SendMailAllLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            objDataCollectorService.IsSendAllEmployeeMailRunning = false;
        }

        /// <summary>
        /// Generates a report-builder file for each working employee and each reporting manager
        /// over the computed window, and hands each file to InsertWeeklyMailEntries as an
        /// attachment. The employee part depends on IsSendCustomizeReportMail and the manager part
        /// on IsCustomizeReportMailManager. The last run and the running flag are updated either
        /// way.
        /// </summary>
        public void SendCustomizeReportMail(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {

            string strCompayName = objDataCollectorService.CloudAccountName;
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
            DataTable objcolumnDataTable = objSettingsDAL.GetAttendanceSendInMailDetails_DataTable(strCompayName);
            SMTPMailSetting objSMTP = objSettingsDAL.GetMailSettingsDetails(strCompayName);
            MasterDetail objMasterDetail = objSettingsDAL.GetMasterSettingsDetails(strCompayName);
            // The window follows the same rules as the daily mailer but starts from
            // CustomizeReportMailLastRun. Unlike that method, the whole window goes into one
            // report per recipient instead of one pass per day.
            DateTime dtFromDate = Convert.ToDateTime(objDataCollectorService.CustomizeReportMailLastRun.Replace("Last Run at ", "")).Date;
            DateTime dtToDate = DateTime.Now.Date;
            EmployeeDAL objEmployeeDAL = new EmployeeDAL( objTenantDbContext, objSystemUser);
            bool blnIncludeLastRunAutoMailer = Convert.ToBoolean(objDataCollectorService.IsIncludeLastRunAutoMailer);
            bool blnIncludeCurrentDayInMailer = Convert.ToBoolean(objDataCollectorService.IsIncludeCurrentDayInMailer);
            string strWorkingEmployeeIds = "";

            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(objTenantDbContext, objSystemUser);
            if (!blnIncludeLastRunAutoMailer)
            {
                dtFromDate = Convert.ToDateTime(dtFromDate).AddDays(1);
            }
            if (!blnIncludeCurrentDayInMailer)
            {
                dtToDate = Convert.ToDateTime(dtToDate).AddDays(-1);
            }
            WriteLogFile($@" Sending mail for CustomizeReport FromDate - {dtFromDate.ToString("yyyy-MM-dd")} and ToDate - {dtToDate.ToString("yyyy-MM-dd")}", strCompayName, "");

            (string EmployeeIds, string DepartmentIds, string ReportingEmployeeIds) objEmployee_DepartmentIds = objEmployeeDAL.GetEmployeeIdsDepartmentIds("Status='Working'", strCompayName);
            string strEmployeeIds = objEmployee_DepartmentIds.EmployeeIds;
            string strDepartmentIds = objEmployee_DepartmentIds.DepartmentIds;
            string strReportingEmployeeIds = objEmployee_DepartmentIds.ReportingEmployeeIds;
            // Working employee ids arrive as one comma-separated string. It is split for the
            // employee loop and passed whole to the manager lookup.
            strWorkingEmployeeIds = strEmployeeIds;
            DataGridDAL objDataGridDAL = new DataGridDAL( objTenantDbContext, objSystemUser);
            // This is the same #-delimited date filter as the daily mailer, passed to
            // GenerateReportBuilder together with an id filter.
            string strAttendanceWhere = $@"AttendanceDate between #" + dtFromDate.ToString("yyyy-MM-dd") + " 00:00# and #" + dtToDate.ToString("yyyy-MM-dd") + " 23:59:59#";
            // One token source serves the whole run, and its 30-minute timer starts here. All
            // report generations share that budget, and any call made after it expires receives an
            // already-cancelled token.
            var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMinutes(30));
            if (Convert.ToBoolean(objDataCollectorService.IsSendCustomizeReportMail))
            {
                // Splitting on commas can yield empty entries, such as one after a trailing comma,
                // and those are skipped.
                foreach (string EmployeeId in strWorkingEmployeeIds.Split(new char[] { ',' }))
                {
                    if (!string.IsNullOrWhiteSpace(EmployeeId))
                    {
                        // The filter selects one employee, with the id inserted unquoted.
                        string strFilter = "EmployeeId=" + EmployeeId;
                        ReportBuilderDAL objReportBuilderDAL = new ReportBuilderDAL(objTenantDbContext, objSystemUser);
                        string strFilePath = objReportBuilderDAL.GenerateReportBuilder(objDataCollectorService.CustomizeAttendanceReportId, strAttendanceWhere, strFilter, dtFromDate, dtToDate, EmployeeId, false, strCompayName, cancellationTokenSource.Token);
                        // The employee report path is made absolute under FileUpload_PostedFile.
                        // The manager report path below is made absolute the same way.
                        strFilePath = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + strFilePath;
                        // The report is generated before the address lookup, so a file is produced
                        // even for employees without an email.
                        string EmailId = objEmployeeDAL.GetEmployeeEmailByEmployeeId(EmployeeId, strCompayName);
                        // The subject spans the whole window, naming both the from and to dates.
                        string strEmailSubjectToManager = "Employee Attendance Summary-" + dtFromDate.ToString("dd-MMM-yyyy") + " To " + dtToDate.ToString("dd-MMM-yyyy");
                        if (!string.IsNullOrWhiteSpace(EmailId))
                        {
                            // The body is empty; the report reaches the recipient as the
                            // attachment path.
                            objSettingsDAL.InsertWeeklyMailEntries
                            (
                            objSMTP.SenderEmail,
                            objSMTP.HostName,
                            objSMTP.SMTPPort.ToString(),
                            Convert.ToInt16(objSMTP.EnableSSL),
                            "HR",
                            objSMTP.SenderEmailUserName,
                            objSMTP.SenderEmailPassword,
                            EmailId,
                            strEmailSubjectToManager,
                            "",
                            1,
                            0,
                            strFilePath,
                            strCompayName,
                            "",
                            "",
                            "",
                            0);
                        }
                    }
                }
            }

            if (Convert.ToBoolean(objDataCollectorService.IsCustomizeReportMailManager))
            {
                // Managers are looked up for all working employees, not only for those with
                // attendance in the window.
                DataTable dtWorking_DistrictReportingManagerId = objEmployeeDAL.GetDistinctReportToIdsEmailDataTable(strWorkingEmployeeIds, strCompayName);
                foreach (DataRow dr in dtWorking_DistrictReportingManagerId.Rows)
                {
                    string ReportToId = dr["ReportingManagerId"].ToString();
                    string strSubordinateEmpIds = objEmployeeDAL.GetDistinctWorkingEmployeeidsByReportingManagerId(ReportToId, strCompayName);
                    if (string.IsNullOrWhiteSpace(strSubordinateEmpIds))
                        continue;
                    // Subordinate ids go into an IN filter, and the same list is passed where the
                    // employee loop passes a single id.
                    string strFilter = "EmployeeId in (" + strSubordinateEmpIds + ")";
                    ReportBuilderDAL objReportBuilderDAL = new ReportBuilderDAL(objTenantDbContext, objSystemUser);
                    string strFilePath = objReportBuilderDAL.GenerateReportBuilder(objDataCollectorService.CustomizeAttendanceReportId, strAttendanceWhere, strFilter, dtFromDate, dtToDate, strSubordinateEmpIds, false, strCompayName, cancellationTokenSource.Token);
                    strFilePath = AppDomain.CurrentDomain.BaseDirectory + "FileUpload_PostedFile\\" + strFilePath;
                    string EmailId = objEmployeeDAL.GetEmployeeEmailByEmployeeId(ReportToId, strCompayName);
                    string strEmailSubjectToManager = "Employee Attendance Summary-" + dtFromDate.ToString("dd-MMM-yyyy") + " To " + dtToDate.ToString("dd-MMM-yyyy");
                    if (!string.IsNullOrWhiteSpace(EmailId))
                    {
                        objSettingsDAL.InsertWeeklyMailEntries
                        (
                        objSMTP.SenderEmail,
                        objSMTP.HostName,
                        objSMTP.SMTPPort.ToString(),
                        Convert.ToInt16(objSMTP.EnableSSL),
                        "HR",
                        objSMTP.SenderEmailUserName,
                        objSMTP.SenderEmailPassword,
                        EmailId,
                        strEmailSubjectToManager,
                        "",
                        1,
                        0,
                        strFilePath,
                        strCompayName,
                        "",
                        "",
                        "",
                        0);
                    }

                }

            }
            // This is stored with the time of day, like SendMailAllLastRun, and only its date part
            // is used on the next call.
            objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "CustomizeReportMailLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strCompayName);
            objDataCollectorService.CustomizeReportMailLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            objDataCollectorService.IsSendCustomizeReportMailRunning = false;
        }
    }
}
