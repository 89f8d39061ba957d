/*
 * Sends HR notification mails built from text templates for birthdays, probation, work
 * anniversaries and wedding anniversaries, and scheduled attendance SMS. For mail, working
 * employees whose chosen date falls on today's month and day are selected, and each one's template
 * copy has its placeholders filled. The mail is handed to InsertWeeklyMailEntries with a BCC list
 * from GetBCCMailIdByClassification and a history row is written. The run date is then stored and
 * the type's running flag cleared on the shared DataCollectorService object. For SMS, SendDailySMS
 * walks each day from a stored last run to today, skipping excluded dates, and
 * SendSMSAsPerDateForFirstIn texts each employee once for the earliest unflagged punch of that
 * day.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using log4net;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Windows.Forms.VisualStyles;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Handles one NotificationType per call; the type picks the query, the template, the BCC
        /// setting and which last-run value and running flag are updated at the end. Any exception
        /// is logged and swallowed, so the caller gets no signal.
        /// </summary>
        public void SendNotificationMailToEmployees(DataCollectorService objDataCollectorService, string NotificationType)
        {
            try
            {

                string CloudURL = "";

                if (ConfigurationManager.AppSettings["CloudURL"] != null)
                {
                    CloudURL = ConfigurationManager.AppSettings["CloudURL"].ToString();
                }

                SettingsDAL objSettingsDAL = new SettingsDAL();
                objSettingsDAL.GetCloudApp();

                SMTPMailSetting objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails("");
                // When true, birthday and work-anniversary selection and the years-completed count
                // use ActualDOB and ActualDOJ instead of DOB and DOJ.
                bool IsSendMailActualDOJ_ActualDOB = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSendMailActualDOJ_ActualDOB", "");
                string AppPhysicalPath = objSettingsDAL.GetSettingsScaler("MasterSettings", "AppPhysicalPath", "");

                // Only month and day are compared against FORMAT(column, 'MM-dd'), so the year is
                // ignored; on 7 March this is "03-07", and anyone born on any 7 March matches.
                string todayMonthDate = DateTime.Now.ToString("MM-dd");
                string sql = "";


                if (NotificationType == "Birthday")
                {

                    // Rows whose date is 1900-01-01 are excluded because that value stands for an
                    // unset date throughout this method.
                    sql = "SELECT * from Employees where Status='Working' and RecordStatus=1 and '" + todayMonthDate + "'=FORMAT (DOB, 'MM-dd') and DOB<>'1900-01-01'";

                    if (IsSendMailActualDOJ_ActualDOB == true)
                    {
                        sql = "SELECT * from Employees where Status='Working' and RecordStatus=1 and '" + todayMonthDate + "'=FORMAT (ActualDOB, 'MM-dd') and ActualDOB<>'1900-01-01'";
                    }
                }
                else if (NotificationType == "Probation")
                {
                    // Probation uses DOC and has no Actual-column variant.
                    sql = "SELECT * from Employees where Status='Working' and RecordStatus=1 and '" + todayMonthDate + "'=FORMAT (DOC, 'MM-dd') and DOC<>'1900-01-01'";
                }
                else if (NotificationType == "Anniversary")
                {
                    sql = "SELECT * from Employees where Status='Working' and RecordStatus=1 and '" + todayMonthDate + "'=FORMAT (DOJ, 'MM-dd') and DOJ<>'1900-01-01'";
                    if (IsSendMailActualDOJ_ActualDOB == true)
                    {
                        sql = "SELECT * from Employees where Status='Working' and RecordStatus=1 and '" + todayMonthDate + "'=FORMAT (ActualDOJ, 'MM-dd') and ActualDOJ<>'1900-01-01'";
                    }

                }
                else if (NotificationType == "WeddingAnniversary")
                {
                    // Wedding anniversaries come from the joined important-dates table, with no
                    // 1900-01-01 filter and no dependence on the Actual-date setting.
                    sql = "SELECT Employees.* from Employees inner join proll_EmployeeImportantDates on Employees.EmployeeId=proll_EmployeeImportantDates.EmployeeId where Status='Working' and RecordStatus=1 and '" + todayMonthDate + "'=FORMAT (MarriageAnniversary, 'MM-dd')";
                }

                // For a NotificationType other than the four above, sql is still empty when it
                // reaches this call.
                DataTable dtData = new DataGridDAL().getDataGridRecordsWithSQL(sql, "");



                // The template file name and the subject line are both looked up by
                // NotificationType; the subject is used as the source for placeholder replacement.
                string DocumentName = objSettingsDAL.GetDocumentNameByDocumentTemplateType(NotificationType, "");
                string DocumentTemplateMailHeader = objSettingsDAL.GetDocumentTemplateMailHeaderByDocumentTemplateType(NotificationType, "");

                // An empty template name logs a message and sends nothing, yet the last-run date
                // below is still saved, so the type will not be retried the same day.
                if (!string.IsNullOrWhiteSpace(DocumentName))
                {
                    // With AppPhysicalPath "C:\App" and a document name "Birthday", this becomes
                    // "C:\App\HRReportTemplate\Birthday.txt".
                    string MailTemplatePath = AppPhysicalPath + @"\HRReportTemplate\" + DocumentName + ".txt";


                    // A missing template file silently skips sending while still letting the
                    // last-run update run.
                    if (System.IO.File.Exists(MailTemplatePath))
                    {
                        string TemplateDetail = File.ReadAllText(MailTemplatePath);

                        // Rewrites relative image-browser links into absolute https links under
                        // the cloud account folder, so images embedded in the template can load
                        // outside the application.
                        TemplateDetail = TemplateDetail.Replace("/SmartApp/ImageBrowser/Image?path=", "https://" + CloudURL + "/smartapp/RadEditorImage/" + objDataCollectorService.CloudAccountName + "/");


                        // Each row is one employee selected for today; an empty table means no
                        // mail, but the last-run update still happens.
                        foreach (DataRow dr in dtData.Rows)
                        {
                            string EmployeeId = dr["EmployeeId"].ToString();
                            string EmployeeCode = dr["EmployeeCode"].ToString();
                            string EmployeeName = dr["EmployeeName"].ToString();
                            string CompanyId = dr["CompanyId"].ToString();
                            string DepartmentId = dr["DepartmentId"].ToString();
                            string Location = dr["Location"].ToString();
                            string Designation = dr["Designation"].ToString();
                            string Grade = dr["Grade"].ToString();
                            string Team = dr["Team"].ToString();

                            // Null dates become "1900-01-01", except DOR which defaults to
                            // "3000-01-01"; all are rendered as yyyy-MM-dd for the template.
                            string DOJ = dr["DOJ"] != DBNull.Value ? Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd") : "1900-01-01";
                            string DOC = dr["DOC"] != DBNull.Value ? Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd") : "1900-01-01";
                            string DOB = dr["DOB"] != DBNull.Value ? Convert.ToDateTime(dr["DOB"]).ToString("yyyy-MM-dd") : "1900-01-01";
                            string DOR = dr["DOR"] != DBNull.Value ? Convert.ToDateTime(dr["DOR"]).ToString("yyyy-MM-dd") : "3000-01-01";


                            int EmploymentCompleted = 0;
                            if (IsSendMailActualDOJ_ActualDOB == true)
                            {
                                // When this row's actualdoj is null, every null actualdoj in
                                // Employees is set to 1900-01-01; this row still holds DBNull, so
                                // the next line falls back to the same default.
                                if (dr["actualdoj"] == DBNull.Value)
                                {
                                    string sql1 = "Update Employees set actualdoj='1900-01-01' where actualdoj is null ";
                                    objSettingsDAL.eTime_ExecuteNonQuery(sql1, "");
                                }
                                string actualdoj = dr["actualdoj"] != DBNull.Value ? Convert.ToDateTime(dr["actualdoj"]).ToString("yyyy-MM-dd") : "1900-01-01";

                                // Whole years from the joining date to today as computed by
                                // CommonFunction.DateDiff_int; with a 1900-01-01 fallback the
                                // count is large.
                                EmploymentCompleted = CommonFunction.DateDiff_int(DateInterval.Year, actualdoj, DateTime.Now.Date.ToString("yyyy-MM-dd"));

                            }
                            else
                            {
                                EmploymentCompleted = CommonFunction.DateDiff_int(DateInterval.Year, Convert.ToDateTime(DOJ).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                            }

                            // Skips only a work-anniversary mail whose completed years is 0, which
                            // happens when the joining date is in the current year; other types
                            // are sent regardless of the count.
                            if ((!(EmploymentCompleted == 0 && NotificationType == "Anniversary")))
                            {
                                // Employees without an e-mail address get no mail and no history
                                // row.
                                string EmployeeMail = dr["EMail"] == DBNull.Value ? "" : dr["EMail"].ToString();

                                if (!string.IsNullOrWhiteSpace(EmployeeMail))
                                {
                                    // Computed per employee, because the Company, Department,
                                    // Location and other classifications depend on that employee's
                                    // own values.
                                    string BCCMailId = GetBCCMailIdByClassification(objDataCollectorService, NotificationType, CompanyId, DepartmentId, Location, Designation, Grade, Team);


                                    // Works on a copy so the shared template keeps its
                                    // placeholders for the next employee.
                                    string TemplateDetail1 = TemplateDetail;



                                    // Each placeholder is accepted in three spellings, [Name],
                                    // <Name> and $$Name$$; the subject supports only the employee
                                    // name and code.
                                    string MailSubject = DocumentTemplateMailHeader.Replace("[EmployeeName]", EmployeeName).Replace("<EmployeeName>", EmployeeName).Replace("$$EmployeeName$$", EmployeeName).Replace("[EmployeeCode]", EmployeeCode).Replace("<EmployeeCode>", EmployeeCode).Replace("$$EmployeeCode$$", EmployeeCode);

                                    TemplateDetail1 = TemplateDetail1.Replace("[EmployeeName]", EmployeeName).Replace("<EmployeeName>", EmployeeName).Replace("$$EmployeeName$$", EmployeeName);
                                    TemplateDetail1 = TemplateDetail1.Replace("[EmployeeCode]", EmployeeCode).Replace("<EmployeeCode>", EmployeeCode).Replace("$$EmployeeCode$$", EmployeeCode);
                                    // Dates are inserted as yyyy-MM-dd text, with the defaults
                                    // above when the column was null.
                                    TemplateDetail1 = TemplateDetail1.Replace("[DOJ]", DOJ).Replace("<DOJ>", DOJ).Replace("$$DOJ$$", DOJ);
                                    TemplateDetail1 = TemplateDetail1.Replace("[DOC]", DOC).Replace("<DOC>", DOC).Replace("$$DOC$$", DOC);
                                    TemplateDetail1 = TemplateDetail1.Replace("[DOB]", DOB).Replace("<DOB>", DOB).Replace("$$DOB$$", DOB);
                                    TemplateDetail1 = TemplateDetail1.Replace("[DOR]", DOR).Replace("<DOR>", DOR).Replace("$$DOR$$", DOR);

                                    TemplateDetail1 = TemplateDetail1.Replace("[Grade]", Grade).Replace("<Grade>", Grade).Replace("$$Grade$$", Grade);

                                    // Two placeholder names, EmploymentCompletedInYears and
                                    // EmploymentCompleted, both receive the same year count.
                                    TemplateDetail1 = TemplateDetail1.Replace("[EmploymentCompletedInYears]", EmploymentCompleted.ToString()).Replace("<EmploymentCompletedInYears>", EmploymentCompleted.ToString()).Replace("$$EmploymentCompletedInYears$$", EmploymentCompleted.ToString());
                                    TemplateDetail1 = TemplateDetail1.Replace("[EmploymentCompleted]", EmploymentCompleted.ToString()).Replace("<EmploymentCompleted>", EmploymentCompleted.ToString()).Replace("$$EmploymentCompleted$$", EmploymentCompleted.ToString());


                                    // Passes the SMTP settings read once before the loop together
                                    // with this employee's address, subject, body and BCC list.
                                    InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, Convert.ToString(objSMTPMailSetting.SMTPPort), Convert.ToInt16(objSMTPMailSetting.EnableSSL)

                                , objSMTPMailSetting.DisplayName, objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, EmployeeMail, MailSubject, TemplateDetail1, 1, 1
                                , "", "", BCCMailId, "", "");

                                    WriteLogFile(" EmployeeName - " + EmployeeName + " and Email " + EmployeeMail, "");

                                    //update history

                                    sql = "Insert into HRMS_DocumentTemplateMailHistory(EmployeeId,DocumentTemplateType,MailTriggerOn) select " + EmployeeId + ",'" + NotificationType + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";

                                    // The history row stores the employee id, the notification
                                    // type and the trigger time as yyyy-MM-dd HH:mm:ss; it reuses
                                    // the sql variable after the employee query has already run.
                                    objSettingsDAL.eTime_ExecuteNonQuery(sql, "");


                                }
                            }


                        }
                    }
                }
                else
                {
                    WriteLogFile("Empty Document Name", "");
                }

                // Reached after the loop whether or not any mail went out; it saves today's date
                // in settings and on the shared object, and clears the running flag. An exception
                // skips this step, so both stay as they were.
                if (NotificationType == "Birthday")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendBirthdayMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), "");

                    objDataCollectorService.SendBirthdayMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");

                    objDataCollectorService.IsSendBirthdayNotificationRunningMailRunning = false;
                }
                else if (NotificationType == "Probation")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendProbationMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), "");

                    objDataCollectorService.SendProbationMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
                    objDataCollectorService.IsSendConfirmationNotificationRunningMailRunning = false;
                }
                else if (NotificationType == "Anniversary")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendAnnivarsaryMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), "");

                    objDataCollectorService.SendAnnivarsaryMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
                    objDataCollectorService.IsSendWorkAnniversaryNotificationRunningMailRunning = false;
                }

                else if (NotificationType == "WeddingAnniversary")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "WeddingAnniversaryMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), "");

                    objDataCollectorService.WeddingAnniversaryMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
                    objDataCollectorService.IsSendWeddingAnniversaryMailRunning = false;
                }

            }
            catch (Exception ex)
            {
                // Returns without rethrowing, after logging the type with the message and stack
                // trace.
                WriteLogFile(NotificationType + "---->" + ex.Message + Environment.NewLine + ex.StackTrace, "");
                return;
            }
        }

        /// <summary>
        /// Returns a comma-separated list of e-mails for working employees in the same group as the
        /// recipient. The group is chosen by the type's BCC classification setting. A "None"
        /// setting, an unrecognised value or an unknown type returns "", and the list can include
        /// the recipient.
        /// </summary>
        public string GetBCCMailIdByClassification(DataCollectorService objDataCollectorService, string NotificationType, string CompanyId, string DepartmentId, string Location, string Designation, string Grade, string Team)
        {

            SettingsDAL objSettingsDAL = new SettingsDAL();

            string sql = "";

            string BCCMailClassification = "";

            // A value of "None" leaves BCCMailClassification empty, which matches no branch below
            // and leads to an empty sql.
            if (NotificationType == "Birthday" && objDataCollectorService.BirthdayMailBCCclassification != "None")
            {
                BCCMailClassification = objDataCollectorService.BirthdayMailBCCclassification;
            }
            else if (NotificationType == "Probation" && objDataCollectorService.ProbationMailBCCclassification != "None")
            {
                BCCMailClassification = objDataCollectorService.ProbationMailBCCclassification;
            }
            else if (NotificationType == "Anniversary" && objDataCollectorService.AnnivarsaryMailBCCclassification != "None")
            {
                BCCMailClassification = objDataCollectorService.AnnivarsaryMailBCCclassification;
            }
            else if (NotificationType == "WeddingAnniversary" && objDataCollectorService.WeddingAnniversaryMailBCC != "None")
            {
                BCCMailClassification = objDataCollectorService.WeddingAnniversaryMailBCC;
            }



            if (BCCMailClassification == "All")
            {

                // FOR XML PATH('') concatenates ",mail" for every row and STUFF drops the first
                // character, so addresses a@x and b@x give "a@x,b@x".
                sql = @"SELECT  STUFF((SELECT  ',' + EMail 
            FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>''      
          FOR XML PATH('')), 1, 1, '')";


            }
            else if (BCCMailClassification == "Company")
            {
                // CompanyId and DepartmentId are placed unquoted, so they are expected to be
                // numeric text.
                sql = @"SELECT  STUFF((SELECT  ',' + EMail 
            FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and CompanyId=" + CompanyId + @"     
          FOR XML PATH('')), 1, 1, '')";


            }

            else if (BCCMailClassification == "Department")
            {

                sql = @"SELECT  STUFF((SELECT  ',' + EMail 
            FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and DepartmentId=" + DepartmentId + @"     
          FOR XML PATH('')), 1, 1, '')";

            }
            else if (BCCMailClassification == "Location")
            {

                // Text groups have single quotes doubled and a null value treated as "", so a
                // location such as O'Hare is matched literally.
                sql = @"SELECT  STUFF((SELECT  ',' + EMail 
            FROM Employees where   status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Location='" + (Location ?? "").Replace("'", "''") + @"'     
          FOR XML PATH('')), 1, 1, '')";
            }
            else if (BCCMailClassification == "Designation")
            {
                sql = @"SELECT  STUFF((SELECT  ',' + EMail 
            FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Designation='" + (Designation ?? "").Replace("'", "''") + @"'     
          FOR XML PATH('')), 1, 1, '')";
            }
            else if (BCCMailClassification == "Grade")
            {
                sql = @"SELECT  STUFF((SELECT  ',' + EMail 
            FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Grade='" + (Grade ?? "").Replace("'", "''") + @"'     
          FOR XML PATH('')), 1, 1, '')";
            }
            else if (BCCMailClassification == "Team")
            {
                sql = @"SELECT  STUFF((SELECT  ',' + EMail 
            FROM Employees where  status='Working' and recordstatus=1 and EMail is not null and Email<>'' and Team='" + (Team ?? "").Replace("'", "''") + @"'     
          FOR XML PATH('')), 1, 1, '')";
            }


            // Without a recognised classification no query runs and "" is returned.
            if (!string.IsNullOrWhiteSpace(sql))
            {
                return objSettingsDAL.eTime_ExecuteScalarStr(sql, "");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Formats a minute count as hours:minutes, padding each part to two digits; the hour part
        /// is not capped, so 6000 gives "100:00".
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string Duration;
            // Convert.ToInt64 rounds to the nearest whole minute, with ties going to the even
            // number, so 75.5 becomes 76 and later "01:16".
            Int64 TmpExWrkHrsInMinute = Convert.ToInt64(minuteInDouble);

            if (TmpExWrkHrsInMinute >= Convert.ToInt64(60))
            {
                // Integer division gives hours and the remainder gives minutes, so 125 gives "02"
                // and "05", formatted as "02:05".
                Duration = ((TmpExWrkHrsInMinute / Convert.ToInt64(60))).ToString().PadLeft(2, '0') + ":" + ((TmpExWrkHrsInMinute - ((TmpExWrkHrsInMinute / Convert.ToInt64(60)) * Convert.ToInt64(60)))).ToString().PadLeft(2, '0');
            }
            else
            {
                // Values below 60 get a "00:" hour prefix, and values below 10 also get a leading
                // zero, so 7 gives "00:07" and 45 gives "00:45".
                if (TmpExWrkHrsInMinute < Convert.ToInt64(10))
                {
                    if (TmpExWrkHrsInMinute == 0)
                    {
                        Duration = "00:0" + TmpExWrkHrsInMinute;
                    }
                    else
                    {
                        Duration = "00:0" + TmpExWrkHrsInMinute;
                    }

                }
                else
                {
                    Duration = "00:" + TmpExWrkHrsInMinute;

                }
            }

            return Duration;

        }


        /// <summary>
        /// Reads service details, SMS settings and master settings once, then runs four independent
        /// jobs: first-in, last-out, all-in-out and no-punch. Each job is gated by its enable flag
        /// and schedule and walks dates day by day.
        /// </summary>
        private void SendDailySMS()
        {
            SettingsDAL objSettingsDAL = new SettingsDAL();
            DataCollectorService objDataCollectorService = objSettingsDAL.GetDataCollectorServiceDetails("");

            // The stored text has a "Last Run at " prefix removed before parsing; only the date is
            // kept, and the configured scheduled time is appended, so the result is that day at
            // the scheduled time.
            DateTime dtLastrunFirstIn = Convert.ToDateTime(objDataCollectorService.SendSMSForFirstInLastRun.Replace("Last Run at ", "")).Date;
            dtLastrunFirstIn = Convert.ToDateTime(dtLastrunFirstIn.ToString("yyyy-MM-dd") + " " + objDataCollectorService.SendSMSFirstInScheduledTime);

            DateTime dtLastrunLastOut = Convert.ToDateTime(objDataCollectorService.SendSMSForLastOutLastRun.Replace("Last Run at ", "")).Date;
            dtLastrunLastOut = Convert.ToDateTime(dtLastrunLastOut.ToString("yyyy-MM-dd") + " " + objDataCollectorService.SendSMSLastOutScheduledTime);

            DateTime dtLastrunNoPunch = Convert.ToDateTime(objDataCollectorService.SendSMSForNoPunchLastRun.Replace("Last Run at ", "")).Date;
            dtLastrunNoPunch = Convert.ToDateTime(dtLastrunNoPunch.ToString("yyyy-MM-dd") + " " + objDataCollectorService.SendSMSNoPunchScheduledTime);

            // The all-in-out value keeps its full stored timestamp rather than being moved to a
            // scheduled time.
            DateTime dtLastrunAllInOut = Convert.ToDateTime(objDataCollectorService.SendSMSForAllInOutLastRun.Replace("Last Run at ", ""));


            log.Info("SendSMSForFirstInLastRun - " + dtLastrunFirstIn.ToString());
            log.Info("SendSMSForLastOutLastRun - " + dtLastrunLastOut.ToString());
            log.Info("SendSMSForNoPunchLastRun - " + dtLastrunNoPunch.ToString());
            log.Info("SendSMSForAllInOutLastRun - " + dtLastrunAllInOut.ToString());


            SMSSettings objSMSSettings = objSettingsDAL.GetSMSSettingsDetails("");


            MasterDetail objMasterDetail = objSettingsDAL.GetMasterSettingsDetails("");


            DateTime todate = DateTime.Now.Date;

            // Runs before any of the exclusion lists below is read by the loops.
            SetValueForExcludeDays();

            // Runs only when first-in SMS is enabled and the current time has passed today's
            // scheduled time. Convert.ToDateTime on a time-only string gives that time today. The
            // last run must also be more than one day back as counted by CommonFunction.DateDiff.
            if (Convert.ToBoolean(objDataCollectorService.SendSMSIsFirstIn) == true && DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendSMSFirstInScheduledTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastrunFirstIn, DateTime.Now) > 1)
            {
                log.Info("{" + DateTime.Now.ToString() + "}" + "FirstIn  Started.");

                DateTime fromdate = dtLastrunFirstIn.Date;
                double totaldays = CommonFunction.DateDiff(DateInterval.Day, fromdate, todate);

                log.Info("FirstInExludeDays-" + FirstInExludeDays);

                // Inclusive walk from the last-run date to today; a date whose yyyy-MM-dd text is
                // in FirstInExludeDays is stepped over without sending.
                while (fromdate <= todate)
                {
                    if (FirstInExludeDays.Contains(fromdate.ToString("yyyy-MM-dd")))
                    {
                        fromdate = fromdate.AddDays(1);
                        continue;
                    }
                    SendSMSAsPerDateForFirstIn(fromdate, objSMSSettings, objMasterDetail, dtLastrunFirstIn);

                    fromdate = fromdate.AddDays(1);
                }
                log.Info("{" + DateTime.Now.ToString() + "}" + "FirstIn  Ended.");

            }

            log.Info("LastOutExludeDays-" + LastOutExludeDays);

            // Uses the same gating as first-in, but with the last-out flag, schedule and last-run
            // value.
            if (Convert.ToBoolean(objDataCollectorService.SendSMSIsLastOut) == true && DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendSMSLastOutScheduledTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastrunLastOut, DateTime.Now) > 1)
            {

                log.Info("{" + DateTime.Now.ToString() + "}" + "LastOut  Started.");

                DateTime fromdate = dtLastrunLastOut.Date;

                double totaldays = CommonFunction.DateDiff(DateInterval.Day, fromdate, todate);

                while (fromdate <= todate)
                {
                    if (LastOutExludeDays.Contains(fromdate.ToString("yyyy-MM-dd")))
                    {
                        fromdate = fromdate.AddDays(1);
                        continue;
                    }
                    log.Info("{" + DateTime.Now.ToString() + "}" + "LastOut  Started for Date - ." + fromdate.ToString());
                    // Each non-excluded day is processed separately, with the last-run time passed
                    // along unchanged.
                    SendSMSAsPerDateForLastOut(fromdate, objSMSSettings, objMasterDetail, dtLastrunLastOut);

                    fromdate = fromdate.AddDays(1);
                }
                log.Info("{" + DateTime.Now.ToString() + "}" + "LastOut  Ended.");
            }

            log.Info("AllInOutExludeDays-" + AllInOutExludeDays);

            // All-in-out has no scheduled-time check and no day-gap check; it runs whenever the
            // stored timestamp is not in the future.
            if (Convert.ToBoolean(objDataCollectorService.SendSMSAllInOut) == true && DateTime.Now >= dtLastrunAllInOut)
            {

                log.Info("{" + DateTime.Now.ToString() + "}" + "AllInOut  Started.");

                // Starts from the stored all-in-out date and covers every day up to today
                // inclusive.
                DateTime fromdate = dtLastrunAllInOut.Date;

                double totaldays = CommonFunction.DateDiff(DateInterval.Day, fromdate, todate);

                while (fromdate <= todate)
                {
                    if (AllInOutExludeDays.Contains(fromdate.ToString("yyyy-MM-dd")))
                    {
                        fromdate = fromdate.AddDays(1);
                        continue;
                    }
                    SendSMSAsPerDateForAllInOut(fromdate, objSMSSettings, objMasterDetail, dtLastrunAllInOut);

                    fromdate = fromdate.AddDays(1);
                }
                log.Info("{" + DateTime.Now.ToString() + "}" + "AllInOut  Ended.");
            }

            log.Info("NoPunchExludeDays-" + NoPunchExludeDays);

            log.Info("NoPunchesText-" + objSMSSettings.NoPunchesText);

            log.Info("NoPunchesText-" + dtLastrunNoPunch.ToString());

            // Uses the same gating as first-in, but with the no-punch flag, schedule and last-run
            // value.
            if (Convert.ToBoolean(objDataCollectorService.SendSMSIsNoPunches) == true && DateTime.Now >= Convert.ToDateTime(objDataCollectorService.SendSMSNoPunchScheduledTime) && CommonFunction.DateDiff(DateInterval.Day, dtLastrunNoPunch, DateTime.Now) > 1)
            {

                log.Info("{" + DateTime.Now.ToString() + "}" + "NoPunch  Started.");

                // Starts from today rather than the last run, so this loop processes at most the
                // current date.
                DateTime fromdate = DateTime.Now.Date;

                while (fromdate <= todate)
                {
                    if (NoPunchExludeDays.Contains(fromdate.ToString("yyyy-MM-dd")))
                    {
                        fromdate = fromdate.AddDays(1);
                        continue;
                    }
                    SendSMSAsPerDateForNoPunch(fromdate, objSMSSettings, objMasterDetail, dtLastrunNoPunch);

                    fromdate = fromdate.AddDays(1);
                }
                log.Info("{" + DateTime.Now.ToString() + "}" + "NoPunch  Ended.");

            }


        }

        /// <summary>
        /// Sends at most one first-in SMS per working employee for FromDate and bulk-saves what
        /// SendSMS reports. It returns early for an excluded date, so it can be called without the
        /// caller's own check.
        /// </summary>
        private void SendSMSAsPerDateForFirstIn(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail, DateTime SendSMSForFirstInLastRun)
        {
            if (FirstInExludeDays.Contains(FromDate.ToString("yyyy-MM-dd")))
            {
                return;
            }
            log.Info("{" + DateTime.Now.ToString() + "}" + "Entered in SendSMSAsPerDateForFirstIn.");

            EmployeeDAL objEmployeeDAL = new EmployeeDAL();

            DataTable Dt = new DataTable();
            DataGridDAL objDataGridDAL = new DataGridDAL();

            // DataTable filter syntax with #...# date literals covers FromDate from 00:00 to
            // 23:59.
            string Devicelogs_filterExpression = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
            string EmployeesFilterExpression = "Employees.RecordStatus=1 and Status='Working'";

            log.Info("{" + DateTime.Now.ToString() + "}" + "Devicelogs_filterExpression - ." + Devicelogs_filterExpression);
            log.Info("{" + DateTime.Now.ToString() + "}" + "EmployeesFilterExpression - ." + EmployeesFilterExpression);

            DataTable dt_Devicelogs = objDataGridDAL.getDataGridRecords("DeviceLog", Devicelogs_filterExpression, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
            DataTable dt_employees = objDataGridDAL.getDataGridRecords("Employee", EmployeesFilterExpression, "", "", "");

            log.Info("{" + DateTime.Now.ToString() + "}" + "Devicelogs Records Count - ." + dt_Devicelogs.Rows.Count.ToString());
            log.Info("{" + DateTime.Now.ToString() + "}" + "Employees Records Count - ." + dt_employees.Rows.Count.ToString());

            // Collects one row per SMS attempt in the column order used by the Rows.Add call
            // below.
            DataTable dtMessageLogs = new DataTable();
            dtMessageLogs.Columns.Add("DownloadDate", typeof(DateTime));
            dtMessageLogs.Columns.Add("EmployeeCode", typeof(string));
            dtMessageLogs.Columns.Add("MessageText", typeof(string));
            dtMessageLogs.Columns.Add("Status", typeof(string));
            dtMessageLogs.Columns.Add("IsSuccess", typeof(int));
            dtMessageLogs.Columns.Add("LogDate", typeof(string));
            dtMessageLogs.Columns.Add("SMSLogMobileNumber", typeof(string));

            // Maps each column to the destination column of the same name for
            // BulkInsertMessageLogs.
            Hashtable columns_MessageLogs = new Hashtable();
            columns_MessageLogs.Add("DownloadDate", "DownloadDate");
            columns_MessageLogs.Add("EmployeeCode", "EmployeeCode");
            columns_MessageLogs.Add("MessageText", "MessageText");
            columns_MessageLogs.Add("Status", "Status");
            columns_MessageLogs.Add("IsSuccess", "IsSuccess");
            columns_MessageLogs.Add("LogDate", "LogDate");
            columns_MessageLogs.Add("SMSLogMobileNumber", "SMSLogMobileNumber");

            foreach (DataRow dr in dt_employees.Rows)
            {
                // Sorting by LogDate ascending makes element 0 the employee's earliest punch of
                // the day, which is the first-in.
                DataRow[] dr_logs = dt_Devicelogs.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");

                if (dr_logs.Length > 0)
                {
                    // Only the earliest punch is considered; if its SMSFlag is set, no SMS is sent
                    // for that employee, even when later punches are unflagged.
                    if (dr_logs[0]["SMSFlag"].ToString() == "" || dr_logs[0]["SMSFlag"] == null || Convert.ToBoolean(dr_logs[0]["SMSFlag"]) == false)
                    {
                        // The tuple fills MessageText, Status and IsSuccess in the log row below,
                        // in that order.
                        Tuple<string, string, string> Result = SendSMS("FirstIn", objSMSSettings, dr_logs[0]["DeviceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(), dr_logs[0]["LogDate"].ToString(), dr_logs[0]["AttDirection"].ToString(), dr_logs[0]["DeviceSName"].ToString(), dr_logs[0]["LocationCode"].ToString());

                        // An attempt reporting an empty status is not logged.
                        if (!string.IsNullOrWhiteSpace(Result.Item2))
                        {
                            dtMessageLogs.Rows.Add(DateTime.Now, dr["EmployeeCode"].ToString(), Result.Item1, Result.Item2, Result.Item3, dr_logs[0]["LogDate"].ToString(), dr["ContactNo"].ToString());
                        }
                    }
                }
            }

            // The run time is saved as yyyy-MM-dd HH:mm before the bulk insert, even when no SMS
            // was sent.
            SaveLastRunSettings("SendSMSForFirstInLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

            // The bulk insert is skipped when no attempts were logged; strCurrentAccountPath is
            // passed through unchanged.
            if (dtMessageLogs.Rows.Count > 0)
            {
                SettingsDAL objSettingsDAL = new SettingsDAL();

                objSettingsDAL.BulkInsertMessageLogs(dtMessageLogs, columns_MessageLogs, strCurrentAccountPath, "");
            }
        }
    }
}
