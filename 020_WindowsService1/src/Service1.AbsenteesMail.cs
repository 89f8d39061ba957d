/*
 * Recalculates recent attendance, then mails absence notices for each day since the last run and,
 * when enabled, sends each reporting manager a CSV summary. The day range comes from the stored
 * SendMailAbsentLastRun value and today's date. Recalculation runs first, starting one day before
 * the stored last run, unless the attendance month is locked. Absent rows for the whole mailing
 * range are fetched once, given designation, employment type and grade names, then filtered day by
 * day. A column layout from the customized report settings drives both the HTML table in each
 * employee's mail and the CSV lines sent to managers, and the last mailed date is saved at the
 * end.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.ServiceProcess;
using System.Text;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// There is no try/catch, so an exception thrown anywhere in this method leaves it before
        /// SaveLastRunSettings, and the next run starts again from the same stored date.
        /// </summary>
        private void SendMailToAbsentees()
        {
            log.Info("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Started");
            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            SettingsDAL objSettingsDAL = new SettingsDAL();
            // Supplies the stored last run and the SendMailAbsent, IsIncludeLastRunAutoMailer and
            // IsIncludeCurrentDayInMailer switches that are read further down.
            DataCollectorService objDataCollectorService = objSettingsDAL.GetDataCollectorServiceDetails("");
            log.Info("{" + DateTime.Now.ToString() + "}Fetch DataCollectorService Details");

            // This switch controls only the per-manager CSV report inside the day loop, not the
            // per-employee mails.
            bool isSendMailReportToAbsent = Convert.ToBoolean(objSettingsDAL.GetSettingsScalerBool("DataCollectorService", "SendMailReportToAbsent", ""));
            string strEmpIds = "";
            string strDeptIds = "";
            string strCompanyIds = "";
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // A 'Last Run at ' prefix is stripped before parsing; Convert.ToDateTime reads the
            // rest with the current culture and throws on text it cannot parse.
            DateTime lastRunDate = Convert.ToDateTime(objDataCollectorService.SendMailAbsentLastRun.Replace("Last Run at ", ""));
            DateTime newFromDate = DateTime.Now.Date;
            // Years 1900 and 3000 are treated as no usable last run, and the start falls back to
            // five days ago; this fallback keeps the current time of day, whereas the saved
            // yyyy-MM-dd value parses to midnight.
            if (lastRunDate.Year == 1900 || lastRunDate.Year == 3000)
            {
                lastRunDate = DateTime.Now.AddDays(-5);
            }
            DateTime FromDate = Convert.ToDateTime(lastRunDate);
            // Despite its name, ToDate is the start of the recalculation range, one day before the
            // last run, and newFromDate (today) is its end. Example: last run on day 5 and today
            // day 10 give recalculation from day 4 00:00:01 to day 10 23:59:59.
            DateTime ToDate = FromDate.AddDays(-1);

            SettingsDAL objSettings = new SettingsDAL();
            bool isIncludeCurrentDay = false;

            log.Info("{" + DateTime.Now.ToString() + "} Sending mail for Absentees FromDate - " + ToDate.ToString("yyyy-MM-dd") + " and ToDate - " + newFromDate.ToString("yyyy-MM-dd"));
            // Fills three comma-separated id lists through the ref arguments; the employee list is
            // split below.
            objEmployeeDAL.GetEmployeeIdsDepartmentIds("", ref strEmpIds, ref strDeptIds, ref strCompanyIds, "");


            // When IsAttendanceLocked reports the range as locked, recalculation is skipped, but
            // absentee mails are still built from the attendance already stored.
            if (new AttMonthDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 }).IsAttendanceLocked(ToDate.ToString("yyyy-MM-dd"), newFromDate.ToString("yyyy-MM-dd"), 0, ""))
            {
                log.Info("{" + DateTime.Now.ToString() + "}Message - Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
            }
            else
            {
                // A ToDate in the year 1900 is replaced by one month back; this moves only the
                // recalculation start, since the mailing range uses lastRunDate.
                if (ToDate.Year.Equals(1900))
                    ToDate = DateTime.Now.AddMonths(-1);

                log.Info("{" + DateTime.Now.ToString() + "} Start Calculating Attendance");
                // The calculator is built once for the whole range and all id lists, then asked to
                // recompute one employee at a time.
                CalculateAttendance objCalculateAttendance = new CalculateAttendance(ToDate.ToString("yyyy-MM-dd") + " 00:00:01", newFromDate.ToString("yyyy-MM-dd") + " 23:59:59", strDeptIds, strEmpIds, "NonPushService", strCompanyIds, "", new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                foreach (string strEmployeeId in strEmpIds.Split(','))
                {
                    // Split yields an empty entry for an empty list or a trailing comma; such
                    // entries are skipped instead of being passed as an employee id.
                    if (strEmployeeId != "")
                    {
                        objCalculateAttendance.CalculateEmployeeAttendance(ToDate.ToString("yyyy-MM-dd"), newFromDate.ToString("yyyy-MM-dd"), strEmployeeId, false, "");
                    }
                }
                log.Info("{" + DateTime.Now.ToString() + "} End Calculating Attendance");
            }
            DataTable dtAbsentees = new DataTable();
            string strEmployeeId_Email = "";
            SettingsDAL settingsDAL = new SettingsDAL();
            // Mail server settings and the memo templates (absence text, subject, signature) are
            // read once and reused for every message below.
            SMTPMailSetting objSMTPMailSetting = settingsDAL.GetMailSettingsDetails("");
            MasterDetail objMasterDetail = settingsDAL.GetMasterSettingsDetails("");

            log.Info("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Details Fetched.");
            // Both mailer switches shape only the mailing range, not the recalculation range
            // already processed above.
            bool isIncludeLastRunAutoMailer = Convert.ToBoolean(objDataCollectorService.IsIncludeLastRunAutoMailer);
            isIncludeCurrentDay = Convert.ToBoolean(objDataCollectorService.IsIncludeCurrentDayInMailer);
            // By default the mailing range starts the day after the stored last run, so a day
            // already mailed is not mailed again; with the switch on, that day is included again.
            if (!isIncludeLastRunAutoMailer)
            {
                lastRunDate = Convert.ToDateTime(lastRunDate);
                lastRunDate = lastRunDate.AddDays(1);
            }
            // Without the current-day switch the range ends yesterday, and that end is what gets
            // saved. Continuing the example with both switches off: days 6 to 9 are mailed and day
            // 9 is stored, so the next day's run mails day 10 only.
            if (!isIncludeCurrentDay)
            {
                newFromDate = newFromDate.AddDays(-1);
            }
            log.Info("{" + DateTime.Now.ToString() + "}SendMailToAbsentees Details Fetched. FromeDate-" + lastRunDate.ToString() + " and ToDate-" + newFromDate.ToString() + " and LastRun-" + objDataCollectorService.SendMailAbsentLastRun.Replace("Last Run at ", ""));

            DataGridDAL objDataGridDAL = new DataGridDAL();
            // The condition asks for rows flagged Absent=1 across the whole mailing range, with
            // the dates between # marks; they are fetched once and split by day later.
            string strWhereCondition = "AttendanceDate between #" + lastRunDate.ToString("yyyy-MM-dd") + " 00:00# and #" + newFromDate.ToString("yyyy-MM-dd") + " 23:59:59# and Absent=1 ";
            DataTable dtConsolidate_temp = objDataGridDAL.getDataGridRecords("AttendanceLogs", strWhereCondition, lastRunDate.ToString("yyyy-MM-dd"), newFromDate.ToString("yyyy-MM-dd"), "");



            // Each row's Field value defines one report column, in row order; the same layout is
            // used for the HTML mail table and for the manager CSV.
            DataTable dtAttendanceCustomizeReportSettings = settingsDAL.GetAttendanceCustomizeReportSettingsDetails_DataTable("");

            // Table Header
            string strTableHeader = "<tr style='background-color:gray'>";

            // Table Columns
            string strColumns = "<tr>";

            //DataTable column Name / Report Form Column name
            string strHeader = "";
            string strColumnName = "";

            foreach (DataRow dr in dtAttendanceCustomizeReportSettings.Rows)
            {
                string Field = dr["Field"].ToString();
                // Field is split on '$': the second part names the data column and the third its
                // display heading, so a Field with fewer than two '$' throws here. Example:
                // 'x$EmployeeCode$Code' adds heading Code and placeholder $$EmployeeCode$$.
                string dcolumnName = Field.Split('$')[1].ToString();
                string dlColumnName = Field.Split('$')[2].ToString();
                // strHeader becomes the CSV header line and strColumnName the CSV row template,
                // both ending in a comma; the two HTML strings become the heading row and a
                // one-row template whose cells hold $$column$$ placeholders.
                strHeader = strHeader + dlColumnName + ",";
                strColumnName = strColumnName + "$$" + dcolumnName + "$$,";
                strTableHeader = strTableHeader + "<th style='border: 1px solid black;'>" + dlColumnName + "</th>";
                strColumns = strColumns + "<td style='border: 1px solid black;'>$$" + dcolumnName + "$$</td>";
            }

            // Closes both rows; each mail later copies this template and fills in its placeholders
            // for one employee.
            strTableHeader += "</tr>";
            strColumns += "</tr>";

            DesignationDAL designationDAL = new DesignationDAL();
            // These lookup tables turn the Designation, EmployementType and Grade ids on
            // attendance rows into names.
            DataTable dtDesignation = designationDAL.GetDesignations();

            EmploymentTypeDAL employmentTypeDAL = new EmploymentTypeDAL();
            DataTable dtEmploymentType = employmentTypeDAL.GetEmploymentType();

            GradeDAL gradeDAL = new GradeDAL();
            DataTable dtGrade = gradeDAL.GetGrade();

            // Add Name columns to dtConsolidate_temp for later use
            dtConsolidate_temp.Columns.Add("DesignationsName", typeof(string));
            // The name columns are added before the day filter, so CopyToDataTable carries them
            // into each day's table, where the placeholder loops read them.
            dtConsolidate_temp.Columns.Add("EmploymentTypeName", typeof(string));
            dtConsolidate_temp.Columns.Add("GradeName", typeof(string));

            // Fetch Designation Names
            foreach (DataRow designationRow in dtDesignation.Rows)
            {
                string designationId = designationRow["DesignationId"].ToString();
                string designationName = designationRow["DesignationsName"].ToString();

                // Each lookup row scans all attendance rows and compares ids as strings; rows with
                // no matching id keep a null name, which reads back as an empty string.
                dtConsolidate_temp.Rows.Cast<DataRow>()
                    .Where(r => r["Designation"].ToString() == designationId)
                    .ToList()
                    .ForEach(r => r.SetField("DesignationsName", designationName));
            }

            // Fetch EmploymentType Names
            foreach (DataRow employmentRow in dtEmploymentType.Rows)
            {
                string employmentTypeId = employmentRow["EmploymentTypeId"].ToString();
                string employmentTypeName = employmentRow["EmploymentTypeName"].ToString();

                dtConsolidate_temp.Rows.Cast<DataRow>()
                    .Where(r => r["EmployementType"].ToString() == employmentTypeId)
                    .ToList()
                    .ForEach(r => r.SetField("EmploymentTypeName", employmentTypeName));
            }

            // Fetch Grade Names
            foreach (DataRow gradeRow in dtGrade.Rows)
            {
                string gradeId = gradeRow["GradeId"].ToString();
                string gradeName = gradeRow["GradeName"].ToString();

                dtConsolidate_temp.Rows.Cast<DataRow>()
                    .Where(r => r["Grade"].ToString() == gradeId)
                    .ToList()
                    .ForEach(r => r.SetField("GradeName", gradeName));
            }

            // One pass per calendar day from the mailing start to its end, inclusive; if the start
            // is after the end, nothing is sent but the end date is still saved.
            while (lastRunDate <= newFromDate)
            {
                // Rows are picked by an AttendanceDate at midnight of the day in progress and
                // ordered by Location, the order used for both the mails and the CSV.
                string strDateFilter = "AttendanceDate='" + lastRunDate.ToString("yyyy-MM-dd ") + " 00:00'";
                string strSort = "Location asc";

                DataTable dtConsolidate = new DataTable();
                DataRow[] FilterdTables = dtConsolidate_temp.Select(strDateFilter, strSort);

                // CopyToDataTable throws on an empty array, hence the length check; on a day
                // without matches, dtConsolidate stays an empty table with no columns and no rows.
                if (FilterdTables.Length != 0)
                {
                    // Convert DataTable Rows to DataTable and use for input;
                    dtConsolidate = FilterdTables.CopyToDataTable();
                }

                // Export to HTML
                string result = "<table cellpadding='2' cellspacing='2'>" + strTableHeader + strColumns + "</table>";


                log.Info("{" + DateTime.Now.ToString() + "}total All  Employees Mail count for Date " + lastRunDate.ToString("dd-MMM-yyyy") + ":" + dtConsolidate.Rows.Count);

                // Per-employee mails depend only on SendMailAbsent; the manager report below runs
                // regardless of this switch.
                if (Convert.ToBoolean(objDataCollectorService.SendMailAbsent))
                {

                    foreach (DataRow dr in dtConsolidate.Rows)
                    {

                        // Each employee starts from a fresh copy of the template, so values filled
                        // in for one row do not carry over to the next.
                        string strTable1 = result;
                        string strEmployeeId = dr["EmployeeId"].ToString();
                        string strEmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                        string strEmployeeName = Convert.ToString(dr["EmployeeName"]);

                        log.Info("{" + DateTime.Now.ToString() + "}SendMailToAbsentees for EmployeeCode-" + strEmployeeCode + " FromDate " + lastRunDate.ToString() + " to ToDate " + newFromDate.ToString());

                        // An employee without an email address is logged above but gets no mail
                        // and raises no error.
                        strEmployeeId_Email = objEmployeeDAL.GetEmployeeeMailByEmployeeId(strEmployeeId, "");
                        if (!String.IsNullOrWhiteSpace(strEmployeeId_Email))
                        {

                            string message = "";
                            // Every column of the day's table is tried as a placeholder;
                            // placeholders that name no column stay in the text unchanged, and
                            // columns absent from the layout are not shown.
                            foreach (DataColumn column in dtConsolidate.Columns)
                            {
                                string Value = dr[column.ColumnName].ToString();
                                if (column.ColumnName == "TotalDuration" || column.ColumnName == "Duration")
                                {
                                    Value = ConvertMinuteToProperFormat(Convert.ToDouble(Value));
                                }
                                else if (column.ColumnName == "AttendanceDate")
                                {
                                    Value = Convert.ToDateTime(Value).ToString("dd-MMM-yyyy");
                                }
                                else if (column.ColumnName == "StatusCode")
                                {
                                    // Fraction characters are spelled out, so for example '½P'
                                    // becomes '1/2P'.
                                    Value = Value.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                else if (column.ColumnName == "Designation")
                                {
                                    // Id columns are shown by the names looked up earlier, so the
                                    // $$Designation$$ placeholder shows a name and not an id.
                                    Value = dr["DesignationsName"].ToString();
                                }
                                else if (column.ColumnName == "EmployementType")
                                {
                                    Value = dr["EmploymentTypeName"].ToString();
                                }
                                else if (column.ColumnName == "Grade")
                                {
                                    Value = dr["GradeName"].ToString();
                                }

                                // Replace swaps every occurrence, so a column placed twice in the
                                // layout fills both cells.
                                strTable1 = strTable1.Replace("$$" + column.ColumnName + "$$", Value);
                            }

                            // Email with you have Absenteeism on  date. Please see details below.

                            message = objMasterDetail.MemoAbsentText.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName).Replace("$$AttendanceDate$$", lastRunDate.ToString("dd-MMM-yyyy")) + Environment.NewLine + strTable1;

                            // Email Subject
                            string strSubject = objMasterDetail.MemoAbsentSubject.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName).Replace("$$AttendanceDate$$", lastRunDate.ToString("dd-MMM-yyyy"));

                            // Newlines become <br> because the message is sent as HTML. The text
                            // appended here is read from MemoAllEmpSignature.
                            string strMemoAllEmpText = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");

                            // The memo text and the subject share the $$EmployeeCode$$,
                            // $$EmployeeName$$ and $$AttendanceDate$$ placeholders, where the date
                            // is the day in progress; the signature comes last.
                            message = message + Environment.NewLine + strMemoAllEmpText;

                            // Send Mail to Email id
                            string mailSentResult = CommonFunction.SendmailString(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, Convert.ToInt32(objSMTPMailSetting.SMTPPort), Convert.ToBoolean(objSMTPMailSetting.EnableSSL), objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, strEmployeeId_Email, strSubject, message, "", true, false);
                            // The returned text is only logged and not checked, so the loop moves
                            // on to the next employee whatever it says.
                            log.Info("{" + DateTime.Now.ToString() + "}Send Mail To Email toMailId-" + strEmployeeId_Email + "---->" + mailSentResult);

                        }
                    }
                }


                // The manager report needs its own switch and at least one absentee on this day.
                if (isSendMailReportToAbsent && dtConsolidate.Rows.Count > 0)
                {
                    #region create CSV and send Report manager
                    string strEmployeeIds = "";



                    log.Info("{" + DateTime.Now.ToString() + "}Send mail To Reporting Manager for All Details for Date " + lastRunDate.ToString("dd-MMM-yyyy") + "Started for account -" + this.strCurrentAccountPath);


                    foreach (DataRow dr in dtConsolidate.Rows)
                    {
                        // Builds a comma-separated list of this day's absent employee ids, with
                        // spaces trimmed, for the reporting-manager lookup.
                        strEmployeeIds = strEmployeeIds + dr["EmployeeId"].ToString().Trim() + ",";
                    }

                    if (string.IsNullOrWhiteSpace(strEmployeeIds))
                        continue;

                    if (strEmployeeIds.EndsWith(","))
                    {
                        // Drops the final comma, so '12,15,' becomes '12,15'.
                        strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(","));
                    }


                    //now fetch reporting manager list
                    DataTable dtReportingManager = objEmployeeDAL.GetDistinctReportToIdsEmailDataTable(strEmployeeIds, "");
                    log.Info("{" + DateTime.Now.ToString() + "}Total Reporting Manager - " + dtReportingManager.Rows.Count);
                    // Each manager gets one CSV listing this day's absentees among their
                    // reportees.
                    foreach (DataRow dr in dtReportingManager.Rows)
                    {
                        string strReportToEmployeeId = dr["ReportingManagerId"].ToString();
                        // Returns the manager's reportees as a comma list; the Select below keeps
                        // only those present in this day's absent rows.
                        string strReportToEmployeeEmpid = objEmployeeDAL.GetDistinctEmployeeidsByReportingManagerId(strReportToEmployeeId, "");

                        log.Info("{" + DateTime.Now.ToString() + "}ReportingManagerId - " + strReportToEmployeeId + " and TotalReporteeEmployee-" + strReportToEmployeeEmpid.Split(',').Length);

                        StringBuilder csvContent = new StringBuilder();
                        // The header line is the display names joined with commas and ends in a
                        // comma, like every data line.
                        csvContent.AppendLine(strHeader);
                        foreach (DataRow drEmployee in dtConsolidate.Select("EmployeeId in (" + strReportToEmployeeEmpid + ")", strSort))
                        {

                            // Each data line starts from the $$column$$ template and goes through
                            // the same conversions as the mail table.
                            string message = strColumnName;
                            foreach (DataColumn column in dtConsolidate.Columns)
                            {
                                string Value = drEmployee[column.ColumnName].ToString();
                                if (column.ColumnName == "TotalDuration" || column.ColumnName == "Duration")
                                {
                                    Value = ConvertMinuteToProperFormat(Convert.ToDouble(Value));
                                }
                                else if (column.ColumnName == "AttendanceDate")
                                {
                                    Value = Convert.ToDateTime(Value).ToString("dd-MMM-yyyy");
                                }
                                else if (column.ColumnName == "StatusCode")
                                {
                                    Value = Value.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                else if (column.ColumnName == "Designation")
                                {
                                    Value = drEmployee["DesignationsName"].ToString();
                                }
                                else if (column.ColumnName == "EmployementType")
                                {
                                    Value = drEmployee["EmploymentTypeName"].ToString();
                                }
                                else if (column.ColumnName == "Grade")
                                {
                                    Value = drEmployee["GradeName"].ToString();
                                }

                                message = message.Replace("$$" + column.ColumnName + "$$", Value);
                            }


                            csvContent.AppendLine(message);
                        }

                        // Create a file path for the new CSV file
                        string outputPath = AppDomain.CurrentDomain.BaseDirectory + "OutPutFile";
                        // The file name is built from a timestamp to the second, the attendance
                        // date and the manager id. The Exists check means a file already written in
                        // the same second for the same manager and date is kept and not overwritten.
                        string filePath = outputPath + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + lastRunDate.ToString("yyyyMMdd") + "_" + strReportToEmployeeId + ".csv";
                        // The manager mail body is only the signature, with newlines turned into
                        // <br>; the details travel in the attached file.
                        string strMemoAllEmpSignature = objMasterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                        // Write the CSV content to the file
                        if (!File.Exists(filePath))
                        {
                            // The OutPutFile folder under the base directory must already exist,
                            // because WriteAllText does not create it and throws otherwise.
                            File.WriteAllText(filePath, csvContent.ToString());
                        }


                        // If the manager has no address, the CSV is still written but not sent.
                        string strEmailId = objEmployeeDAL.GetEmployeeEmailByEmployeeId(strReportToEmployeeId, "");


                        // Email Subject
                        string strSubject = "Employee Attendance Summary Absenteeism-" + lastRunDate.ToString("dd-MMM-yyyy");
                        log.Info("{" + DateTime.Now.ToString() + "}SendMail to Manager eMailId-" + strEmailId);
                        if (!String.IsNullOrWhiteSpace(strEmailId))
                        {
                            // Attaches the CSV and uses the configured display name; the returned
                            // text is neither logged nor checked.
                            string sendMailWithalltext = CommonFunction.SendmailWithAttachment(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, Convert.ToInt32(objSMTPMailSetting.SMTPPort), Convert.ToBoolean(objSMTPMailSetting.EnableSSL),
                                                    objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, strEmailId, strSubject, strMemoAllEmpSignature, null, filePath, objSMTPMailSetting.DisplayName, false,
                                                     false, "", "");
                        }
                    }

                    #endregion


                }
                // Moves to the next day only after both the employee mails and the manager report
                // for the current day.
                lastRunDate = lastRunDate.AddDays(1);
            }

            string constName = "SendMailAbsentLastRun";
            // The last mailed date is saved. The next run parses this
            // value as its last run and, by default, starts from the following day.
            SaveLastRunSettings(constName, newFromDate.ToString("yyyy-MM-dd"));
            log.Info("{" + DateTime.Now.ToString() + "}SendMailToAbsentees End");
        }
    }
}
