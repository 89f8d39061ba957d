/*
 * Queues late-coming and early-going notification mails for one tenant account, covering every day
 * from the stored last-run date through today. It reads attendance rows with late or early minutes
 * for that range. Per-employee report settings become an HTML template, filled once per employee
 * with that row's values. When the reporting-manager setting is on, each manager also gets a CSV
 * of their late or early reportees for the day. Mails are inserted through InsertWeeklyMailEntries
 * rather than sent here. After a full pass the last-run stamp is saved, and the service's running
 * flag is cleared whatever the outcome.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DataCollectorWorkerProcessDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Any exception aborts the remaining days and is only logged. The last-run stamp is
        /// written only when the loop finishes, so a failed run repeats the same days next time.
        /// </summary>
        private void SendMailLateComingEarlyGoing(DataCollectorService objDataCollectorService, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);

            // The account name is the tenant key passed to every DAL lookup and log call below.
            string accountName = objDataCollectorService.CloudAccountName;

            try
            {
                WriteLogFile("Sending Mail Started for LateComingEarlyGoing", objDataCollectorService.CloudAccountName);
                EmployeeDAL objEmployeeDAL = new EmployeeDAL(objTenantDbContext, objSystemUser);
                // The last-run stamp is read from freshly fetched settings, while the per-employee
                // mail switch further down is read from the passed-in service object.
                DataCollectorService objData = objSettingsDAL.GetDataCollectorServiceDetails(accountName);
                WriteLogFile("Fetch Details for GetDataCollectorServiceDetails", objDataCollectorService.CloudAccountName);
                AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(objTenantDbContext, objSystemUser);

                // The stored text may start with "Last Run at "; that prefix is stripped, then
                // .Date drops the time, so a stamp at 18:30 still starts the range at midnight of
                // that day. An unparsable value throws and goes straight to the catch block, so
                // nothing is queued.
                DateTime lastRunDate = Convert.ToDateTime(objData.SendMailLateEarlyLastRun.Replace("Last Run at ", "")).Date;
                DateTime toDate = DateTime.Now.Date;
                // fromDate and fromDate1 appear only in the log line below; the query range itself
                // runs from lastRunDate to toDate.
                DateTime fromDate = Convert.ToDateTime(lastRunDate).AddDays(-1);
                DateTime fromDate1 = DateTime.Now.Date;
                WriteLogFile("Sending Mail for FromDate " + fromDate.ToString("yyyy-MM-dd") + " and toDate " + fromDate1.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                var (employeeIds, departmentIds, companyIds) = objEmployeeDAL.GetEmployeeIdsDepartmentIds("Status='Working'", accountName);
                DataTable dataTable = new DataTable();
                SettingsDAL objSettingsDAL1 = new SettingsDAL(objTenantDbContext, objSystemUser);
                SMTPMailSetting objSMTPMailSetting = objSettingsDAL1.GetMailSettingsDetails(accountName);
                MasterDetail objMasterDetail = objSettingsDAL1.GetMasterSettingsDetails(accountName);
                DataGridDAL objDataGridDAL = new DataGridDAL(objTenantDbContext, objSystemUser);

                // The filter uses DataTable expression syntax with #date# literals, covering whole
                // days inclusively and keeping only present days with LateBy or EarlyBy above
                // zero.
                string filter = "AttendanceDate between #" + lastRunDate.ToString("yyyy-MM-dd") + " 00:00# and #" + toDate.ToString("yyyy-MM-dd") + " 23:59:59# and (LateBy>0 or EarlyBy>0) and Present>0";
                DataTable dtLateEarly = objDataGridDAL.getDataGridRecords("AttendanceLogsCloudMailer", filter, lastRunDate.ToString("yyyy-MM-dd"), toDate.ToString("yyyy-MM-dd"), accountName);

                /*Late\Early Does Not Consider Missed Punch*/
                string filter1 = "AttendanceDate between #" + lastRunDate.ToString("yyyy-MM-dd") + " 00:00# and #" + toDate.ToString("yyyy-MM-dd") + " 23:59:59# and (MissedOutPunch=1 or MissedInPunch=1) ";
                DataTable dtMissedPunch = objDataGridDAL.getDataGridRecords("AttendanceLogsCloudMailer", filter, lastRunDate.ToString("yyyy-MM-dd"), toDate.ToString("yyyy-MM-dd"), accountName);

                // This setting decides whether reporting managers get a per-day CSV summary in
                // addition to the employee mails.
                var IsSendMailToReportingManager = objSettingsDAL1.GetSettingsScalerBool("DataCollectorService", "SendMailReportToLate", accountName);

                DataTable dtAttendanceCustomizeReportSettings = objSettingsDAL1.GetAttendanceCustomizeReportSettingsDetails_DataTable(accountName);
                /*Code for Customized Time Table /Report*/
                string htmlHeaderTimeCard = "<tr style='background-color:gray'>";
                // The header row and value row are built side by side so each placeholder cell
                // sits under its heading. The photo column is always first.
                string htmlRowTimeCard = "<tr>";

                htmlHeaderTimeCard += "<th style='border: 1px solid black;'>EmployeePhoto</th>";
                htmlRowTimeCard += "<td style='border: 1px solid black;'><img src='$$EmployeePhoto$$' alt='Avatar' style='vertical-align: middle; width: 100px;  height: 100px;  border-radius: 50%;'></td>";

                string sTimeTableHeader = "";

                string sTimeTableColumns = "";

                foreach (DataRow dtRow11 in dtAttendanceCustomizeReportSettings.Rows)
                {
                    // Each Field value is split on '$': segment 1 is the data column name and
                    // segment 2 is the display heading. A value with fewer than three segments
                    // throws and ends the run.
                    string Field = dtRow11["Field"].ToString();
                    string FieldValue = Field.Split('$')[1].ToString();
                    string FieldName = Field.Split('$')[2].ToString();
                    // The CSV header and column template mirror the HTML ones, each with a
                    // trailing comma. For example, "x$LateBy$Late By" adds "Late By," and
                    // "$$LateBy$$,".
                    sTimeTableHeader += FieldName + ",";
                    sTimeTableColumns += "$$" + FieldValue + "$$,";
                    htmlHeaderTimeCard += "<th style='border: 1px solid black;'>" + FieldName + "</th>";
                    htmlRowTimeCard += "<td style='border: 1px solid black;'>$$" + FieldValue + "$$</td>";
                }
                htmlHeaderTimeCard += "</tr>";
                htmlRowTimeCard += "</tr>";
                // The assembled header and row template are logged once per run for inspection.
                WriteLogFile(htmlHeaderTimeCard + htmlRowTimeCard, objDataCollectorService.CloudAccountName);
                /*End*/

                while (lastRunDate <= toDate)
                {
                    /*Late\Early*/
                    DataRow[] dtrLateEarly = dtLateEarly.Select("AttendanceDate='" + lastRunDate.ToString("yyyy-MM-dd ") + " 00:00'");
                    // CopyToDataTable throws on an empty row array, so an empty table is the
                    // fallback. With no rows, both mail branches below queue nothing for that day.
                    DataTable dtlateEarlyDetail = new DataTable();
                    if (dtrLateEarly.Length != 0)
                    {
                        dtlateEarlyDetail = dtrLateEarly.CopyToDataTable();
                    }
                    /*End*/
                    WriteLogFile("{" + DateTime.Now.ToString() + "}total Late\\Early Mail count for Date " + lastRunDate.ToString("dd-MMM-yyyy") + ":" + dtlateEarlyDetail.Rows.Count, objDataCollectorService.CloudAccountName);
                    /*Send Mail to Late\Early*/
                    string htmlLateEarlyDataTemplate = "<div><img src='$$CompanyLogo$$' /></div><div><table cellpadding='2' cellspacing='2'>" + htmlHeaderTimeCard + htmlRowTimeCard + "</table></div>";
                    // The check uses the on-disk file, but the substituted value is the matching
                    // public URL. Tenants without a payslip logo get the default image.
                    if (File.Exists(DatabaseGlobal.EmployeePhotoCloudPath + "Company Logos//" + accountName + "//PayslipLogo.jpg"))
                    {
                        htmlLateEarlyDataTemplate = htmlLateEarlyDataTemplate.Replace("$$CompanyLogo$$", DatabaseGlobal.CloudURL + "/Company%20Logos/" + accountName + "/PayslipLogo.jpg");
                    }
                    else
                    {
                        htmlLateEarlyDataTemplate = htmlLateEarlyDataTemplate.Replace("$$CompanyLogo$$", DatabaseGlobal.CloudURL + "/Images/logo-RGB.jpg");
                    }
                    // Per-employee mails depend on this flag; the manager summary below is
                    // controlled separately.
                    if (Convert.ToBoolean(objDataCollectorService.SendMailLateEarly))
                    {
                        foreach (DataRow dataRow in dtlateEarlyDetail.Rows)
                        {
                            // The template is reassigned from the untouched copy for every row, so
                            // values substituted for one employee never leak into the next.
                            string htmlLateEarlyData = htmlLateEarlyDataTemplate;
                            string employeeId = dataRow["EmployeeId"].ToString();
                            string employeeCode = Convert.ToString(dataRow["EmployeeCode"]);
                            string employeeName = Convert.ToString(dataRow["EmployeeName"]);
                            string employeePhotoURL = "";
                            string CCMailId = "";

                            // When managers are included, their addresses are joined to the
                            // configured CC list with a comma; otherwise only the configured list
                            // is used.
                            if (objMasterDetail.IsIncludeManagerInCC)
                            {
                                CCMailId = objEmployeeDAL.GetReportingManagersByEmployeeId(employeeId, accountName);
                                CCMailId = CCMailId + "," + objMasterDetail.CCMailId;
                            }
                            else
                            {
                                CCMailId = objMasterDetail.CCMailId;
                            }

                            string empImgpath = "";
                            empImgpath = DatabaseGlobal.EmployeePhotoCloudPath + "Employee Photos//" + accountName + "//" + employeeCode + ".jpg";
                            /*code for Display Employee Photo in Html */
                            employeePhotoURL = CommonFunction.GetEmployeePhotoURL(objSettingsDAL1, employeeCode, accountName);
                            // The photo placeholder is filled before the column loop because
                            // EmployeePhoto is not a data column.
                            htmlLateEarlyData = htmlLateEarlyData.Replace("$$EmployeePhoto$$", employeePhotoURL);

                            /*End*/
                            WriteLogFile("{" + DateTime.Now.ToString() + "}Send Late\\Early for EmployeeCode-" + employeeCode + " FromDate " + lastRunDate.ToString() + " to ToDate " + toDate.ToString() + "", objDataCollectorService.CloudAccountName);
                            string toMailId = objEmployeeDAL.GetEmployeeeMailByEmployeeId(employeeId, accountName);
                            // An employee without an email address is skipped, although the send
                            // was already logged above.
                            if (!string.IsNullOrWhiteSpace(toMailId))
                            {
                                string tempMailBody = "";
                                foreach (DataColumn column in dtlateEarlyDetail.Columns)
                                {
                                    // Commas become semicolons and the same per-column formatting
                                    // as the manager CSV is applied, so both outputs show
                                    // identical values.
                                    string cellValue = dataRow[column.ColumnName].ToString().Replace(",", ";");
                                    if (column.ColumnName == "TotalDuration" || column.ColumnName == "Duration")
                                    {
                                        cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                                    }
                                    else if (column.ColumnName == "AttendanceDate")
                                    {
                                        // Dates are shown as day, short month name and year, e.g.
                                        // 05-Mar-2021.
                                        cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                                    }
                                    else if (column.ColumnName == "StatusCode")
                                    {
                                        // Fraction glyphs in the status code become ASCII text, so
                                        // "½P" becomes "1/2P".
                                        cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                    }
                                    // Placeholders are matched by exact column name. Any
                                    // configured field with no matching column stays in the mail
                                    // as literal $$Name$$ text.
                                    htmlLateEarlyData = htmlLateEarlyData.Replace("$$" + column.ColumnName + "$$", cellValue);
                                }
                                // The body is the configured memo text followed by the filled
                                // table.
                                tempMailBody = (objMasterDetail.MemoLateEarlyText + Environment.NewLine + htmlLateEarlyData);
                                // The subject's date placeholder uses the loop day rather than the
                                // row's own date; both are the same day here.
                                string memoLateEarlySubject = objMasterDetail.MemoLateEarlySubject.Replace("$$EmployeeCode$$", employeeCode).Replace("$$EmployeeName$$", employeeName).Replace("$$AttendanceDate$$", lastRunDate.ToString("dd-MMM-yyyy"));

                                // Newlines in the signature are turned into <br> so they survive
                                // in the HTML body.
                                string memoLateEarlySignature = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                                tempMailBody = tempMailBody + Environment.NewLine + memoLateEarlySignature;
                                // The mail goes into a queue with sender, SMTP and CC details; the
                                // empty string in the attachment position means no file is
                                // attached.
                                objSettingsDAL1.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName,
                                   objSMTPMailSetting.SMTPPort.ToString(),
                                   Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR",
                                   objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword,
                                   toMailId, memoLateEarlySubject, tempMailBody, 1, 1, "", accountName, "", "", CCMailId, 0);
                                WriteLogFile("{" + DateTime.Now.ToString() + "}Send Mail To Email toMailId-" + toMailId, objDataCollectorService.CloudAccountName);
                            }

                        }
                    }
                    WriteLogFile("{" + DateTime.Now.ToString() + "}Send mail To Reporting Manager for Late Coming/ Early Going for Date " + lastRunDate.ToString("dd-MMM-yyyy") + " IsSendMailToReportingManager-" + IsSendMailToReportingManager.ToString() + " and Employee Count-" + dtlateEarlyDetail.Rows.Count, objDataCollectorService.CloudAccountName);
                    if (IsSendMailToReportingManager == true && dtlateEarlyDetail.Rows.Count > 0)
                    {
                        string reportingManagerId = "";
                        WriteLogFile("{" + DateTime.Now.ToString() + "}Send mail To Reporting Manager for Late Coming/ Early Going for Date " + lastRunDate.ToString("dd-MMM-yyyy"), accountName);
                        foreach (DataRow dataRow in dtlateEarlyDetail.Rows)
                        {
                            // Despite its name, this builds a list of the late or early employees'
                            // own ids. Rows with ids 5 and 9 give "5,9,".
                            reportingManagerId = reportingManagerId + dataRow["EmployeeId"].ToString().Trim() + ",";
                        }
                        if (string.IsNullOrWhiteSpace(reportingManagerId))
                        {
                            continue;
                        }
                        // The trailing comma is removed so the list can go straight into an IN
                        // clause: "5,9," becomes "5,9".
                        if (reportingManagerId.EndsWith(","))
                        {
                            reportingManagerId = reportingManagerId.Remove(reportingManagerId.LastIndexOf(","));
                        }

                        String strReportingManagerIds = reportingManagerId;

                        // This resolves the distinct managers of the listed employees, one row per
                        // ReportingManagerId.
                        DataTable dtReportingManager = objEmployeeDAL.GetDistinctReportToIdsEmailDataTable(strReportingManagerIds, accountName);
                        WriteLogFile("{" + DateTime.Now.ToString() + "}Total Reporting Manager - " + dtReportingManager.Rows.Count, objDataCollectorService.CloudAccountName);
                        {
                            // The output folder for the CSV attachments is created on first use.
                            string outputCSVPath = DatabaseGlobal.EmployeePhotoCloudPath + "OutPutFile";
                            if (!Directory.Exists(outputCSVPath))
                            {
                                Directory.CreateDirectory(outputCSVPath);
                            }
                            foreach (DataRow dtRow in dtReportingManager.Rows)
                            {
                                string strReportingManagerId = dtRow["ReportingManagerId"].ToString();
                                string employeeids = objEmployeeDAL.GetDistinctWorkingEmployeeidsByReportingManagerId(strReportingManagerId, accountName);
                                // A manager with no working reportees is skipped, since an empty
                                // list would make the IN expression below invalid.
                                if (string.IsNullOrWhiteSpace(employeeids))
                                    continue;
                                WriteLogFile("{" + DateTime.Now.ToString() + "}ReportingManagerId - " + strReportingManagerId + " and TotalReporteeEmployee-" + employeeids.Split(',').Length, objDataCollectorService.CloudAccountName);
                                StringBuilder dr = new StringBuilder();
                                /*Code for Customized Time Table /Report*/
                                dr.AppendLine(sTimeTableHeader);

                                string rowTemplate = sTimeTableColumns;
                                // Only reportees who appear in that day's late or early rows
                                // produce CSV lines. A manager's other reportees are not listed.
                                foreach (DataRow row in dtlateEarlyDetail.Select("EmployeeId in (" + employeeids + ")"))
                                {

                                    // Copy the entire row template
                                    string rowHtml = rowTemplate;
                                    foreach (DataColumn column in dtlateEarlyDetail.Columns)
                                    {
                                        string cellValue = row[column.ColumnName].ToString().Replace(",", ";");
                                        if (column.ColumnName == "TotalDuration" || column.ColumnName == "Duration")
                                        {
                                            cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                                        }
                                        else if (column.ColumnName == "AttendanceDate")
                                        {
                                            cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                                        }
                                        else if (column.ColumnName == "StatusCode")
                                        {
                                            cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                        }

                                        rowHtml = rowHtml.Replace("$$" + column.ColumnName + "$$", cellValue);
                                    }

                                    dr.AppendLine(rowHtml);
                                }
                                // The file name combines account, a timestamp to hundredths of a
                                // second and the manager id, so files for different managers in
                                // the same pass do not collide.
                                string csvPath = outputCSVPath + @"\" + objDataCollectorService.CloudAccountName + "_LateEarly_" + DateTime.Now.ToString("yyyyMMddHHmmssff") + "_" + strReportingManagerId + ".csv";
                                // The manager mail body is only the signature; the data travels in
                                // the CSV attachment.
                                string memoAllEmpSignature = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                                // The file is written even when the manager has no email address
                                // or no matching rows; in the second case it contains only the
                                // header line.
                                File.WriteAllText(csvPath, dr.ToString());
                                string reportingManagerEmailId = objEmployeeDAL.GetEmployeeEmailByEmployeeId(strReportingManagerId, accountName);
                                string emailSubject = "Employee Attendance Summary Late\\Early By-" + lastRunDate.ToString("dd-MMM-yyyy");
                                WriteLogFile("{" + DateTime.Now.ToString() + "}SendMail to Manager eMailId-" + reportingManagerEmailId, objDataCollectorService.CloudAccountName);
                                if (!string.IsNullOrWhiteSpace(reportingManagerEmailId))
                                {
                                    // This matches the employee mail call except that the CSV path
                                    // is passed as the attachment and no CC is set.
                                    objSettingsDAL1.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName,
                                  objSMTPMailSetting.SMTPPort.ToString(),
                                  Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR",
                                  objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword,
                                 reportingManagerEmailId, emailSubject, memoAllEmpSignature, 1, 1, csvPath, accountName, "", "", "", 0);
                                }
                            }
                        }
                    }
                    // The day advances by one and the loop stops after processing today's date.
                    lastRunDate = lastRunDate.AddDays(1);
                }
                // The stamp is saved without the "Last Run at " prefix. The parse at the top of
                // the method accepts both forms.
                objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendMailLateEarlyLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), objDataCollectorService.CloudAccountName);
                // The in-memory service object is updated to the same value so later code in this
                // process sees the new stamp.
                objDataCollectorService.SendMailLateEarlyLastRun = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller cannot detect the failure.
                WriteLogFile("Error Occured SendMailToLateEarly-->" + ex.Message + Environment.NewLine + ex.StackTrace, objDataCollectorService.CloudAccountName);
            }
            // The flag is cleared after the try/catch so a failed run does not leave the job
            // marked as running.
            objDataCollectorService.IsSendLateComingEarlyGoingMailRunning = false;
            WriteLogFile("{" + DateTime.Now.ToString() + "}SendMailLateComingEarlyGoing End", objDataCollectorService.CloudAccountName);
        }
    }
}
