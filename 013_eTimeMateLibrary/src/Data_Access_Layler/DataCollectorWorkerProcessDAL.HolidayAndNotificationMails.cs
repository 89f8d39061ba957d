/*
 * Sends scheduled HR mails for one tenant account and formats minute counts as text. Both mail
 * methods follow the same path. They query today's rows with raw SQL through DataGridDAL, find a
 * document template through SettingsDAL, and load its text from disk or from cloud storage. They
 * then fill in each employee's placeholders and pass every finished message, with the tenant's
 * SMTP settings, to InsertWeeklyMailEntries. Afterwards they store the run date as a setting and
 * clear the matching running flag on the shared DataCollectorService object, which the caller
 * reads to decide on later runs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Drawing;
using eTimeMate;
using System.Data.SqlClient;
using eTimeMate_Library.ClassObj;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DataCollectorWorkerProcessDAL : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Builds holiday mails for every working employee when one or more active holidays fall on
        /// today's date. Each holiday row is handled on its own: only rows with a linked document
        /// template produce mail, and the last-run bookkeeping is written after each row.
        /// </summary>
        public void SendHolidayMailToEmployees(DataCollectorService objDataCollectorService,TenantDbContext objTenantDbContext,SystemUser objSystemUser)
        {
            string objCloudAccountName = objDataCollectorService.CloudAccountName;
            SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext,objSystemUser);
            DataGridDAL objDataGrid = new DataGridDAL(objTenantDbContext,objSystemUser);
            // Limits holidays to today's calendar date, from 00:00 up to 23:59:59, so holidays
            // stored with a time part still match.
            var assignedAfterDate = "HolidayDate between #" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00# and #" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59#";
            var holidaySql = "SELECT HolidayId, HolidayName,HolidayType, CompanySName, HolidayDate, Description, Companies.CompanyId,DocumentTemplateId FROM Holidays " +
                    " Left Outer " +
                    " JOIN Companies ON Holidays.CompanyId = Companies.CompanyId where Holidays.RecordStatus=1 and " + assignedAfterDate + "";
            DataTable dtHoliday = new DataTable();
            // Joins to Companies with a left outer join, so holidays without a company are still
            // returned.
            dtHoliday = objDataGrid.getDataGridRecordsWithSQL(holidaySql, objCloudAccountName);
            // On a day with no holidays, nothing is sent, and neither the last-run setting nor the
            // running flag is touched.
            if (dtHoliday != null && dtHoliday.Rows.Count > 0)
            {
                DataTable employeesData= new DataTable();
                // The employee list is loaded once and reused for every holiday row found today.
                string employeesSql = "Select EmployeeId,EmployeeCode,Employeename,Email from Employees where RecordStatus=1 and Status='Working'";
                employeesData = objDataGrid.getDataGridRecordsWithSQL(employeesSql, objCloudAccountName);
                foreach (DataRow objRow in dtHoliday.Rows)
                {
                    // A null template id becomes 0, which skips mail for that holiday but still
                    // records the run below.
                    int DocumentTemplateId = objRow["DocumentTemplateId"] != DBNull.Value ? Convert.ToInt16(objRow["DocumentTemplateId"]) : 0;
                    var HolidayName = objRow["HolidayName"] == DBNull.Value ? "" : Convert.ToString(objRow["HolidayName"]);

                    if (DocumentTemplateId > 0)
                    {
                        string DocumentName = objSettingsDAL.GetDocumentNameByDocumentTemplateId(DocumentTemplateId, objCloudAccountName);
                        // The template's mail header is used unchanged as the subject line of
                        // every holiday mail.
                        string DocumentTemplateMailHeader = objSettingsDAL.GetDocumentTemplateMailHeaderByDocumentTemplateId(DocumentTemplateId, objCloudAccountName);
                        // A template id with no document name produces no mail.
                        if (!string.IsNullOrWhiteSpace(DocumentName))
                        {
                            string TemplateSourceFilecontent = "";
                            // The non-cloud branch reads the template file under the application
                            // base directory. The cloud branch fetches the template text for this
                            // account.
                            if (!objSettingsDAL.GetCloudApp())
                            {
                                // For example, a document named "NewYear" is read from
                                // HRReportTemplate\NewYear.txt under the base directory.
                                string TemplateFilePath = AppDomain.CurrentDomain.BaseDirectory + "HRReportTemplate\\" + DocumentName + ".txt";
                                // A missing file leaves the content empty, and the empty-content
                                // check below then skips sending.
                                TemplateSourceFilecontent = System.IO.File.Exists(TemplateFilePath) ? System.IO.File.ReadAllText(TemplateFilePath) : "";
                            }
                            else
                            {
                                TemplateSourceFilecontent = CloudFileHelper.GetTextString("HRReportTemplate", DocumentName + ".txt", objCloudAccountName);
                            }
                            if (!string.IsNullOrWhiteSpace(TemplateSourceFilecontent))
                            {
                                // Replaces the editor's relative image path with an absolute
                                // address under CloudURL/RadEditorImage/<account>/, so the images
                                // in the mail point outside the application.
                                TemplateSourceFilecontent = TemplateSourceFilecontent.Replace("/SmartApp/ImageBrowser/Image?path=", DatabaseGlobal.CloudURL + "/RadEditorImage/" + objDataCollectorService.CloudAccountName + "/");
                                // SMTP settings are read once per holiday and shared by all of
                                // that holiday's employee mails.
                                var objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails(objCloudAccountName);
                                foreach (DataRow employe in employeesData.Rows)
                                {

                                    var objEmployeeId = employe["EmployeeId"].ToString();

                                    var EmployeeCode = employe["EmployeeCode"].ToString();
                                    var EmployeeName = employe["EmployeeName"].ToString();
                                    var Email = employe["Email"].ToString();
                                    // Employees with a blank email address are skipped without any
                                    // other effect.
                                    if (!string.IsNullOrWhiteSpace(Email))
                                    {
	                                    // Only the employee code, employee name and holiday name
	                                    // tokens are filled in. The template text itself is kept
	                                    // intact for the next employee.
	                                    var mailBody = TemplateSourceFilecontent.Replace(" $$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$HolidayName$$", HolidayName);
                                        // Sends as "HR" with the template header as subject and no
                                        // BCC. Every holiday mail for the day gets the same
                                        // subject.
                                        objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), "HR",
                                            objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, Email, DocumentTemplateMailHeader, mailBody, 1, 1, "", objCloudAccountName, "","","", 0);
                                    }
                                }
                            }
                        }

                    }
                    // Sits inside the holiday loop, so the date, the in-memory last-run time and
                    // the cleared flag are rewritten once for each holiday row.
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendHolidayMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), objCloudAccountName);
                    objDataCollectorService.SendHolidayMailLastRun = DateTime.Now;
                    objDataCollectorService.IsSendHolidayNotificationRunningMailRunning = false;
                }
            }
        }

        /// <summary>
        /// Sends birthday, probation, work-anniversary or wedding-anniversary mails chosen by
        /// NotificationType, which must be exactly "Birthday", "Probation", "Anniversary" or
        /// "WeddingAnniversary". The template is looked up by that type name. Each mail sent is
        /// logged in HRMS_DocumentTemplateMailHistory.
        /// </summary>
        public void SendNotificationMailToEmployees(DataCollectorService objDataCollectorService, string NotificationType, TenantDbContext objTenantDbContext, SystemUser objSystemUser)
        {
            try
            {
                SettingsDAL objSettingsDAL = new SettingsDAL(objTenantDbContext, objSystemUser);
                // The cloud flag, SMTP settings and the actual-date switch are read once, before
                // any query, and are used for every employee.
                bool objIsCloudApp = objSettingsDAL.GetCloudApp();
                var objSMTPMailSetting = objSettingsDAL.GetMailSettingsDetails(objDataCollectorService.CloudAccountName);
                // When this master setting is true, birthdays and work anniversaries use ActualDOB
                // and ActualDOJ instead of DOB and DOJ.
                var IsSendMailActualDOJ_ActualDOB = objSettingsDAL.GetSettingsScalerBool("MasterSettings", "IsSendMailActualDOJ_ActualDOB", objDataCollectorService.CloudAccountName);

                var sql = string.Empty;
                DateTime objDateTime;
                // Month and day only, so yearly events match whatever the year. For example, 15
                // June gives "06-15", which equals FORMAT(DOB,'MM-dd') for any employee born on 15
                // June.
                var filterDateMonthDay = DateTime.Now.ToString("MM-dd");
                var filterDateMonthDayYear = "";
                // Birthday picks working, active employees whose DOB month and day are today's.
                // Rows holding the 1900-01-01 placeholder date are excluded.
                if (NotificationType == "Birthday")
                {
                    sql = "SELECT Companies.CompanyFName, Companies.CompanyAddress,Departments.DepartmentFName,Designations.DesignationsName, Locations.LocationName, Employees.* FROM Companies " +
                        " INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId " +
                        " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                        " INNER JOIN Designations ON Employees.Designation = Designations.DesignationId " +
                        " INNER JOIN Locations ON Employees.Location = Locations.LocationId " +
                        " where Status='Working'" +
                        " and Employees.RecordStatus=1 and '" + filterDateMonthDay + "'=FORMAT (DOB, 'MM-dd')  and DOB<>'1900-01-01'";

                    // Replaces the whole query rather than adding to it, so only ActualDOB is
                    // checked when the switch is on.
                    if (IsSendMailActualDOJ_ActualDOB)
                    {
                        sql = "SELECT Companies.CompanyFName, Companies.CompanyAddress,Departments.DepartmentFName, Designations.DesignationsName, Locations.LocationName, Employees.* FROM Companies " +
                            " INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId " +
                            " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                            " INNER JOIN Designations ON Employees.Designation = Designations.DesignationId " +
                            " INNER JOIN Locations ON Employees.Location = Locations.LocationId " +
                            " where Status='Working'" +
                            " and Employees.RecordStatus=1 and '" + filterDateMonthDay + "'=FORMAT (ActualDOB, 'MM-dd') and ActualDOB<>'1900-01-01'";
                    }
                }
                else if (NotificationType == "Probation")
                {
                    // Probation needs an exact date, so the year is included. For example,
                    // "06-15-2024" matches only a DOC on that exact day.
                    objDateTime = DateTime.Now;
                    filterDateMonthDayYear = objDateTime.ToString("MM-dd-yyyy");
                    sql = "SELECT Companies.CompanyFName, Companies.CompanyAddress,Departments.DepartmentFName,Designations.DesignationsName, Locations.LocationName, Employees.* FROM Companies " +
                        " INNER JOIN Employees ON Companies.CompanyId = Employees.CompanyId " +
                        " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                        " INNER JOIN Designations ON Employees.Designation = Designations.DesignationId " +
                        " INNER JOIN Locations ON Employees.Location = Locations.LocationId " +
                        " where Status='Working'" +
                        " and Employees.RecordStatus=1 and '" + filterDateMonthDayYear + "'=FORMAT (DOC, 'MM-dd-yyyy') and DOC<>'1900-01-01'";
                }
                else if (NotificationType == "Anniversary")
                {
                    // Work anniversary matches DOJ month and day. Rows from the joining year
                    // itself are filtered out later through the completed-years check.
                    sql = "SELECT Companies.CompanyFName, Companies.CompanyAddress,Departments.DepartmentFName ,Employees.*, Designations.DesignationsName, Locations.LocationName FROM Employees" +
                        " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
                        " INNER JOIN Designations ON Employees.Designation = Designations.DesignationId " +
                        " INNER JOIN Locations ON Employees.Location = Locations.LocationId " +
                        " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                        " where Status='Working'" +
                        " and Employees.RecordStatus=1 and '" + filterDateMonthDay + "'=FORMAT (DOJ, 'MM-dd') and DOJ<>'1900-01-01'";
                    if(IsSendMailActualDOJ_ActualDOB)
                    {
                        sql = "SELECT Companies.CompanyFName,Companies.CompanyAddress, Departments.DepartmentFName , Employees.*, Designations.DesignationsName, Locations.LocationName FROM Employees" +
                        " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
                        " INNER JOIN Designations ON Employees.Designation = Designations.DesignationId " +
                        " INNER JOIN Locations ON Employees.Location = Locations.LocationId " +
                        " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                        " where Status='Working'" +
                        " and Employees.RecordStatus=1 and '" + filterDateMonthDay + "'=FORMAT (ActualDOJ, 'MM-dd') and ActualDOJ<>'1900-01-01'";
                    }
                    
                }
                else if (NotificationType == "WeddingAnniversary")
                {
                    // Wedding anniversary requires a row in proll_EmployeeImportantDates, because
                    // of the inner join, and matches MarriageAnniversary month and day.
                    sql = "SELECT proll_EmployeeImportantDates.MarriageAnniversary, Departments.DepartmentFName, Designations.DesignationsName, Locations.LocationName, Employees.*, Companies.CompanyFName , Companies.CompanyAddress FROM Employees " +
                        " INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId " +
                        " INNER JOIN proll_EmployeeImportantDates ON Employees.EmployeeId = proll_EmployeeImportantDates.EmployeeId " +
                        " INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId " +
                        " INNER JOIN Designations ON Employees.Designation = Designations.DesignationId " +
                        " INNER JOIN Locations ON Employees.Location = Locations.LocationId  where Status='Working' " +
                        " and Employees.RecordStatus=1 and '" + filterDateMonthDay + "'=FORMAT (MarriageAnniversary, 'MM-dd')";
                }

                DataTable dtemployees;
                DataGridDAL objDataGrid = new DataGridDAL(objTenantDbContext, objSystemUser);
                // Every query inner-joins company, department, designation and location, so an
                // employee missing any of these links gets no mail.
                dtemployees = objDataGrid.getDataGridRecordsWithSQL(sql, objDataCollectorService.CloudAccountName);

                // The template is found by type name, not by id, so one template serves each
                // notification type.
                var DocumentName = objSettingsDAL.GetDocumentNameByDocumentTemplateType(NotificationType, objDataCollectorService.CloudAccountName);
                if (!string.IsNullOrWhiteSpace(DocumentName))
                {
                    // Appends the extension only when it is missing. "Birthday" becomes
                    // "Birthday.txt", while "Wish.TXT" stays as it is.
                    DocumentName = DocumentName.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? DocumentName : DocumentName + ".txt";
                }

                var DocumentTemplateMailHeader = objSettingsDAL.GetDocumentTemplateMailHeaderByDocumentTemplateType(NotificationType, objDataCollectorService.CloudAccountName);
                // Logs the resolved document name, even when it is empty, before the template is
                // loaded.
                WriteLogFile(DocumentName, objDataCollectorService.CloudAccountName, "");

                if (!string.IsNullOrWhiteSpace(DocumentName))
                {
                    string TemplateSourceFilecontent = "";
                    if (!objIsCloudApp)
                    {
                        // Unlike the holiday method, the name already carries its extension here.
                        string TemplateFilePath = AppDomain.CurrentDomain.BaseDirectory + "HRReportTemplate\\" + DocumentName;
                        TemplateSourceFilecontent = System.IO.File.Exists(TemplateFilePath) ? System.IO.File.ReadAllText(TemplateFilePath) : "";
                    }
                    else
                    {
                        TemplateSourceFilecontent = CloudFileHelper.GetTextString("HRReportTemplate", DocumentName, objDataCollectorService.CloudAccountName);
                    }
                    if (!string.IsNullOrWhiteSpace(TemplateSourceFilecontent))
                    {
                        WriteLogFile("got TemplateSourceFilecontent", objDataCollectorService.CloudAccountName, "");
                        // Rewrites image paths the same way as the holiday method, once before the
                        // employee loop.
                        TemplateSourceFilecontent = TemplateSourceFilecontent.Replace("/SmartApp/ImageBrowser/Image?path=", DatabaseGlobal.CloudURL + "/RadEditorImage/" + objDataCollectorService.CloudAccountName + "/");
                        // Every column read below must exist in the result set. Employees.*
                        // supplies the codes, ids, grade, team and dates.
                        foreach (DataRow employe in dtemployees.Rows)
                        {
                            var objEmployeeId = employe["EmployeeId"].ToString();
                            var EmployeeCode = employe["EmployeeCode"].ToString();
                            var EmployeeName = employe["EmployeeName"].ToString();
                            var CompanyFName = employe["CompanyFName"].ToString();
                            var CompanyId = employe["CompanyId"].ToString();
                            var DepartmentId = employe["DepartmentId"].ToString();
                            var LocationName = employe["LocationName"].ToString();
                            var LocationId = employe["Location"].ToString();
                            var CompanyAddress = employe["CompanyAddress"].ToString();
                            var DepartmentFName = employe["DepartmentFName"].ToString();
                            var DesignationsName = employe["DesignationsName"].ToString();
                            var DesignationsId = employe["Designation"].ToString();
                            var Grade = employe["Grade"].ToString();
                            var Team = employe["Team"].ToString();
                            // A null date becomes a text default: 1900-01-01 for DOJ, DOC and DOB,
                            // and 3000-01-01 for DOR.
                            var DOJ = employe["DOJ"] != DBNull.Value ? Convert.ToDateTime(employe["DOJ"]).ToString("yyyy-MM-dd") : "1900-01-01";
                            var DOC = employe["DOC"] != DBNull.Value ? Convert.ToDateTime(employe["DOC"]).ToString("yyyy-MM-dd") : "1900-01-01";
                            var DOB = employe["DOB"] != DBNull.Value ? Convert.ToDateTime(employe["DOB"]).ToString("yyyy-MM-dd") : "1900-01-01";
                            var DOR = employe["DOR"] != DBNull.Value ? Convert.ToDateTime(employe["DOR"]).ToString("yyyy-MM-dd") : "3000-01-01";

                            int EmploymentCompletedInYears = 0;
                            // With the actual-date switch on, completed years are counted from
                            // ActualDOJ. Otherwise they are counted from DOJ.
                            if(IsSendMailActualDOJ_ActualDOB)
                            {
                                if(employe["actualdoj"]==DBNull.Value)
                                {
                                    // Sets every null actualdoj in Employees to 1900-01-01. The
                                    // current row was read before the update, so the next line
                                    // falls back to the same value.
                                    var UpdateActualDOJQuery = "Update Employees set actualdoj='1900-01-01' where actualdoj is null ";
                                    objSettingsDAL.eTime_ExecuteNonQuery(UpdateActualDOJQuery, objDataCollectorService.CloudAccountName);
                                }
                                var actJOd = employe["actualdoj"] != DBNull.Value ? Convert.ToDateTime(employe["actualdoj"]).ToString("yyyy-MM-dd") : "1900-01-01";
                                // Years are counted up to today's date through
                                // CommonFunction.DateDiff_int, with both dates passed as
                                // yyyy-MM-dd text.
                                EmploymentCompletedInYears = CommonFunction.DateDiff_int(DateInterval.Year, actJOd, DateTime.Now.Date.ToString("yyyy-MM-dd"));
                            }
                                
                            else
                                EmploymentCompletedInYears = CommonFunction.DateDiff_int(DateInterval.Year, Convert.ToDateTime(DOJ).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));

                            // For "Anniversary", a completed-years count of 0 suppresses the mail.
                            // For any other type, the mail goes out whatever the count.
                            if (EmploymentCompletedInYears != 0 || !(NotificationType == "Anniversary"))
                            {
                                // DataRow column names are matched without regard to case, so
                                // "EMail" reads the same column the query returns as Email.
                                var Email = employe["EMail"] == DBNull.Value ? "" : employe["EMail"].ToString();
                                if (!string.IsNullOrWhiteSpace(Email))
                                {

                                    // BCC addresses come from the employee's company, department,
                                    // location, designation, grade and team, and depend on the
                                    // notification type.
                                    var BCC = objSettingsDAL.GetBCCMailIdByClassification(objDataCollectorService, NotificationType, CompanyId, DepartmentId, LocationId, DesignationsId, Grade, Team);

                                    var pbody = TemplateSourceFilecontent;
                                    // The subject accepts three token styles, [Name], <Name> and
                                    // $$Name$$, for the employee name and code.
                                    var subject = DocumentTemplateMailHeader.Replace("[EmployeeName]", EmployeeName).Replace("<EmployeeName>", EmployeeName).Replace("$$EmployeeName$$", EmployeeName).Replace("[EmployeeCode]", EmployeeCode).Replace("<EmployeeCode>", EmployeeCode).Replace("$$EmployeeCode$$", EmployeeCode);


                                    pbody = pbody.Replace("[EmployeeName]", EmployeeName).Replace("<EmployeeName>", EmployeeName).Replace("$$EmployeeName$$", EmployeeName);
                                    pbody = pbody.Replace("[EmployeeCode]", EmployeeCode).Replace("<EmployeeCode>", EmployeeCode).Replace("$$EmployeeCode$$", EmployeeCode);
                                    pbody = pbody.Replace("[DOJ]", DOJ).Replace("<DOJ>", DOJ).Replace("$$DOJ$$", DOJ);
                                    pbody = pbody.Replace("[DOC]", DOC).Replace("<DOC>", DOC).Replace("$$DOC$$", DOC);
                                    pbody = pbody.Replace("[DOB]", DOB).Replace("<DOB>", DOB).Replace("$$DOB$$", DOB);
                                    pbody = pbody.Replace("[DOR]", DOR).Replace("<DOR>", DOR).Replace("$$DOR$$", DOR);
                                    // [Location] is replaced with the location id and $$Location$$
                                    // with the location name. [Designation] and $$Designation$$
                                    // follow the same pattern below.
                                    pbody = pbody.Replace("[Location]", LocationId).Replace("$$Location$$", LocationName);
                                    pbody = pbody.Replace("[Designation]", DesignationsId).Replace("$$Designation$$", DesignationsName);
                                    pbody = pbody.Replace("[CompanyName]", CompanyFName).Replace("$$CompanyName$$", CompanyFName);
                                    pbody = pbody.Replace("[Department]", DepartmentFName).Replace("$$Department$$", DepartmentFName);
                                    pbody = pbody.Replace("[CompanyAddress]", CompanyAddress).Replace("$$CompanyAddress$$", CompanyAddress);
                                    pbody = pbody.Replace("[Grade]", Grade).Replace("<Grade>", Grade).Replace("$$Grade$$", Grade);
                                    // EmploymentCompletedInYears and EmploymentCompleted both
                                    // receive the same year count, in all three token styles.
                                    pbody = pbody.Replace("[EmploymentCompletedInYears]", EmploymentCompletedInYears.ToString()).Replace("<EmploymentCompletedInYears>", EmploymentCompletedInYears.ToString()).Replace("$$EmploymentCompletedInYears$$", EmploymentCompletedInYears.ToString());
                                    pbody = pbody.Replace("[EmploymentCompleted]", EmploymentCompletedInYears.ToString()).Replace("<EmploymentCompleted>", EmploymentCompletedInYears.ToString()).Replace("$$EmploymentCompleted$$", EmploymentCompletedInYears.ToString());

                                    // Unlike holiday mails, these use the SMTP display name as
                                    // sender and include the BCC list.
                                    objSettingsDAL.InsertWeeklyMailEntries(objSMTPMailSetting.SenderEmail, objSMTPMailSetting.HostName, objSMTPMailSetting.SMTPPort.ToString(), Convert.ToInt16(objSMTPMailSetting.EnableSSL), objSMTPMailSetting.DisplayName,
                                    objSMTPMailSetting.SenderEmailUserName, objSMTPMailSetting.SenderEmailPassword, Email, subject, pbody, 1, 1, "", objDataCollectorService.CloudAccountName, BCC,"" ,"", 0);
                                    WriteLogFile(" EmployeeName - " + EmployeeName + " and Email " + Email, objDataCollectorService.CloudAccountName, "");

                                    // Records the employee id, the type (with single quotes
                                    // doubled) and the current timestamp for each mail passed to
                                    // the queue.
                                    sql = "Insert into HRMS_DocumentTemplateMailHistory(EmployeeId,DocumentTemplateType,MailTriggerOn) select " + objEmployeeId + ",'" + NotificationType.Replace("'", "''") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                                    objSettingsDAL.eTime_ExecuteNonQuery(sql, objDataCollectorService.CloudAccountName);
                                    WriteLogFile("inserted mail Weekly history", objDataCollectorService.CloudAccountName, "");
                                }
                            }
                        }
                    }
                }
                else
                {
                    WriteLogFile("Empty Document Name", objDataCollectorService.CloudAccountName, "");
                }


                // Stores today's date as the last run for the type and clears that type's running
                // flag. An unrecognised type updates nothing.
                if (NotificationType == "Birthday")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendBirthdayMailLastRun",
                        DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                    objDataCollectorService.SendBirthdayMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
                    objDataCollectorService.IsSendBirthdayNotificationRunningMailRunning = false;
                    
                }
                else if (NotificationType == "Probation")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendProbationMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                    objDataCollectorService.SendProbationMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
                    objDataCollectorService.IsSendConfirmationNotificationRunningMailRunning = false;
                }
                else if (NotificationType == "Anniversary")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "SendAnnivarsaryMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                    objDataCollectorService.SendAnnivarsaryMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
                    objDataCollectorService.IsSendWorkAnniversaryNotificationRunningMailRunning = false;
                }
                else if (NotificationType == "WeddingAnniversary")
                {
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "WeddingAnniversaryMailLastRun", DateTime.Now.ToString("yyyy-MM-dd"), objDataCollectorService.CloudAccountName);
                    objDataCollectorService.WeddingAnniversaryMailLastRun = DateTime.Now.ToString("yyyy-MM-dd");
                    objDataCollectorService.IsSendWeddingAnniversaryMailRunning = false;
                }

            }
            catch (Exception ex)
            {
                // Any failure is logged with the type, message and stack trace and is not
                // rethrown. A failure before the bookkeeping above leaves the last-run date and
                // running flag unchanged.
                WriteLogFile(NotificationType+"---->"+ex.Message + Environment.NewLine + ex.StackTrace, objDataCollectorService.CloudAccountName,"");
            }

        }
        
        /// <summary>
        /// Formats a minute count as hh:mm text. Examples: 125 gives "02:05", 7 gives "00:07" and
        /// 45 gives "00:45".
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string strRetVal;
            // Convert.ToInt64 rounds to the nearest whole number, with halves going to the even
            // number. For example, 59.5 becomes 60 and gives "01:00".
            long Mns = Convert.ToInt64(minuteInDouble);
            if (Mns >= 60)
            {
                //--Convert into hh:mm
                strRetVal = (Mns / 60).ToString().PadLeft(2, '0') + ":" + (Mns - Mns / 60 * 60).ToString().PadLeft(2, '0');
            }
            else if (Mns < 10)
            {
                // Single-digit minutes get a leading zero by hand.
                strRetVal = "00:0" + Mns.ToString();
            }
            else
            {
                // Covers 10 to 59 minutes, which need no padding.
                strRetVal = "00:" + Mns.ToString();
            }
            return strRetVal;
        }
    }
}
