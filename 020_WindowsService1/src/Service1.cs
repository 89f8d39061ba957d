/*
 * Runs as a Windows service that signs in, loads export and data-collector settings, then calls
 * RunScheduler on a repeating timer. OnStart reads the app settings and picks one of two modes
 * with IsUseMultiAccount. In single-account mode it logs in once and loads settings into fields.
 * In multi-account mode each line of WebPath.txt names an account database, and the service
 * switches to it before logging in or scheduling. The timer is started last, only after every step
 * before it succeeds, so a failed start leaves the service running with no ticks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceProcess;

namespace WindowsService1
{
    using eTimeMate_Library.ClassObj;
    using eTimeMate_Library.Data_Access_Layler;

    using Newtonsoft.Json;

    using System.Data.OleDb;
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// log4net logger named after Service1, used for the Info lines; errors go through
        /// WriteErrorlog and Writelog instead.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Export settings loaded in single-account mode and handed to ListnerClient; set back to
        /// null when OnStart fails.
        /// </summary>
        private ParallelDatabaseExport objParallelDatabaseExport = null;
        private ParallelAttExport objParallelAttExport = null;
        private DataTable objEmployeeBioDatatable;
        /// <summary>
        /// Data-collector settings for the current account; nulled before each account's
        /// RunScheduler call so one account's settings are not reused for the next.
        /// </summary>
        private DataCollectorService objDataCollectorService2 = null;
        /// <summary>
        /// Holds the WebPath.txt line of the account that RunScheduler is working on during a
        /// multi-account tick.
        /// </summary>
        string strCurrentAccountPath = "";
        /// <summary>
        /// Reset to false at start and before each account in a multi-account tick.
        /// </summary>
        bool IsNonPushServiceRunning;
        /// <summary>
        /// Set while a multi-account tick walks the account list, so a tick that fires during that
        /// walk does nothing.
        /// </summary>
        bool IsMultiDomainDownloadLogsRunning;
        private MessageLogDAL objMessageLogManagement;
        string FirstInExludeDays = "";
        string LastOutExludeDays = "";
        string AllInOutExludeDays = "";
        string NoPunchExludeDays = "";
        string PresentExludeDays = "";
        string AbsentExludeDays = "";
        bool IsRestartTheService = false;
        string ServiceRestartTime = "03:00:00";
        private bool IsUseMultiAccount = false;
        private FetchControllerLogs objFetchControllerLogs;
        bool IsUseOraOledb = true;
        /// <summary>
        /// Timer interval in milliseconds; the default of 10000 gives one tick every 10 seconds
        /// unless the TimerTickDuration setting overrides it.
        /// </summary>
        long TimerTickDuration = 10000;
        private OleDbConnection objControllerOleDbConnection = null;
        private System.ComponentModel.IContainer components;
        private System.Timers.Timer timer1;

        /// <summary>
        /// OnStart uses timer1 without a null check, so timer1 must exist by the time OnStart runs.
        /// </summary>
        public Service1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any exception stops the remaining steps, including timer1.Start, so no scheduling
        /// happens until the service is restarted.
        /// </summary>
        protected override void OnStart(string[] args)
        {

            try
            {
                objEmployeeBioDatatable = new DataTable();

                SetVaraiblesValues();
                IsNonPushServiceRunning = false;
                IsMultiDomainDownloadLogsRunning = false;
                if (System.Configuration.ConfigurationManager.AppSettings["IsUseMultiAccount"] != null)
                {
                    // Convert.ToBoolean accepts only "true" or "false", in any letter case; any
                    // other text throws and sends control to the catch below with the timer never
                    // started.
                    IsUseMultiAccount = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsUseMultiAccount"]);
                }

                if (System.Configuration.ConfigurationManager.AppSettings["TimerTickDuration"] != null)
                {
                    // A non-numeric value throws here for the same reason, and the default of
                    // 10000 is then never applied to the timer.
                    TimerTickDuration = Convert.ToInt64(System.Configuration.ConfigurationManager.AppSettings["TimerTickDuration"]);
                }
                timer1.Interval = Convert.ToDouble(TimerTickDuration);

                if (IsUseMultiAccount == false)
                {
                    /////////***** Content Start for SmartOffice Code *******///////// 
                    log.Info("{" + DateTime.Now.ToString() + "} User Login started.");
                    // UserLogin swallows its own exceptions, so a failed login does not stop the
                    // settings from loading.
                    UserLogin();

                    log.Info("{" + DateTime.Now.ToString() + "} User Login End.");
                    // Must run before the next line, which reads objDataCollectorService2 and
                    // would hit a null field otherwise.
                    LoadDataCollectorAndParallelDatabaseSettings();
                    ListnerClient objListnerClient = new ListnerClient(Convert.ToBoolean(objDataCollectorService2.IsCaptureLogs), objParallelDatabaseExport);

                    /////////***** Content End for SmartOffice Code *******/////////////////

                }
                else
                {
                    // Logs in to every listed account now; the settings for each account are
                    // loaded later, per tick, inside RunScheduler.
                    Scheduler_MultiAccount_UserLogin();
                }

                if (System.Configuration.ConfigurationManager.AppSettings["Provider"] != null && !System.Configuration.ConfigurationManager.AppSettings["Provider"].Contains("OraOLEDB"))
                {
                    IsUseOraOledb = true;
                }
                log.Info("{" + DateTime.Now.ToString() + "} Service started.");
                timer1.Start();
            }
            catch (Exception ex)
            {
                // A start-up error whose message names IsEmployeeSync triggers
                // CreateMissedEmployeeSyncColumn, but the service does not retry the start here.
                if (ex.Message.Contains("IsEmployeeSync"))
                {
                    SettingsDAL objSettingsDAL = new SettingsDAL();
                    objSettingsDAL.CreateMissedEmployeeSyncColumn();
                }
                WriteErrorlog(ex);
                // Both settings fields are cleared after a failed start so nothing half-loaded is
                // left in them.
                objDataCollectorService2 = null;
                objParallelDatabaseExport = null;
            }
        }

        /// <summary>
        /// Finds the top admin system user through UserDAL and passes that user, with a new
        /// MasterDetail, to LoginDAL.UserLogin. Every exception is caught and dropped, so callers
        /// cannot tell whether the login worked.
        /// </summary>
        private void UserLogin()
        {
            try
            {
                eTimeMate_Library.ClassObj.SystemUser objSystemUser = new UserDAL(new TenantDbContext(), new SystemUser()).GetTop1AdminSystemUserDetails();
                MasterDetail objmasterdetail = new MasterDetail();
                new LoginDAL(new TenantDbContext(), new SystemUser()).UserLogin(ref objSystemUser, ref objmasterdetail, false, true);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Missing keys leave the defaults in place: no restart and "03:00:00".
        /// </summary>
        private void SetVaraiblesValues()
        {
            if (System.Configuration.ConfigurationManager.AppSettings["IsRestartTheService"] != null)
            {
                IsRestartTheService = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsRestartTheService"]);
            }
            if (System.Configuration.ConfigurationManager.AppSettings["ServiceRestartTime"] != null)
            {
                ServiceRestartTime = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["ServiceRestartTime"]);
            }
        }

        /// <summary>
        /// Stopping the timer prevents new ticks; a handler already running is not interrupted.
        /// </summary>
        protected override void OnStop()
        {
            timer1.Stop();
        }

        /// <summary>
        /// Loads the export and data-collector settings through SettingsDAL. Errors from the first
        /// and last reads are not caught here and reach OnStart's handler.
        /// </summary>
        private void LoadDataCollectorAndParallelDatabaseSettings()
        {
            SettingsDAL objSettingsDAL = new SettingsDAL();

            // Replaced by the result of GetDataCollectorServiceDetails at the end of this method.
            objDataCollectorService2 = new DataCollectorService();

            objParallelDatabaseExport = objSettingsDAL.GetParallelDatabaseExportDetails();
            try
            {
                objParallelAttExport = objSettingsDAL.GetParallelAttExportDetails("");
            }
            catch (Exception ex)
            {
                // Only an error whose message names the ParallelAttExportDetails table is handled.
                // The table is created with one default row and then read again. Any other error
                // is dropped here, and objParallelAttExport stays null.
                if (ex.Message.ToUpper().Contains("PARALLELATTEXPORTDETAILS"))
                {
                    DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL();
                    DataGridDAL objDataGridDAL = new DataGridDAL();
                    string strDatabasetType = objDatabaseSettingsDAL.GetDatabaseType();
                    // GetDatabaseType decides the column types: SQL Server uses varchar, MS Access
                    // uses Text, and every other value gets the VARCHAR2 and NUMBER layout of the
                    // last branch.
                    if (strDatabasetType == "SQL Server")
                    {
                        string strSQl = @"  CREATE TABLE dbo.ParallelAttExportDetails(
	IsParallelAttExport int ,
	DatabaseType varchar(255) ,
	Authentication varchar(255) ,
	DatabaseServer varchar(255) ,
	DatabaseName varchar(255) ,
	UserName varchar(255) ,
	DatabasePassword varchar(255) ,
	ServiceName varchar(255) ,
	PortNumber varchar(255) ,
	FilePath varchar(255) ,
	TableNameMappedField varchar(255) ,
	EmployeeCodeMappedField varchar(255) ,
	EmployeeCodeLength varchar(255) ,
	IsEmployeeCodePrefix int ,
	EmployeeCodePrefixText varchar(255) ,
	AttendanceDateMappedField varchar(255) ,
	ShiftCodeMappedField varchar(255) ,
	ShiftBeginTimeMappedField varchar(255) ,
	ReservedField1MappedField varchar(255) ,
	ReservedField1MappedFieldValue varchar(255) ,
	ReservedField2MappedField varchar(255) ,
	ReservedField2MappedFieldValue varchar(255) ,
	ReservedField3MappedField varchar(255) ,
	ReservedField3MappedFieldValue varchar(255) ,
	ShiftEndTimeMappedField varchar(50) ,
	InTimeMappedField varchar(50) ,
	OutTimeMappedField varchar(50) ,
	LateByMappedField varchar(50) ,
	EarlyByMappedField varchar(50) ,
	TotalDurationMappedField varchar(50) ,
	WorkDurationMappedField varchar(50) ,
	OverTimeMappedField varchar(100) ,
	StatusCodeMappedField varchar(100) ,
	StatusMappedField varchar(200) ,
	IsInTimeDataTime int ,
	InTimeDateFormat varchar(50) ,
	IsOutTimeDataTime int ,
	OutTimeDateFormat varchar(50),
	InTimeNullValue varchar(50),
	OutTimeNullValue varchar(50),LateByFormat varchar(50),EarlyByFormat varchar(50),TotalDurationFormat varchar(50),WorkDurationFormat varchar(50),OverTimeFormat varchar(50)) 
";
                        // The table must exist before the insert on the next statement; both go
                        // through eTime_ExecuteNonQuery.
                        objDataGridDAL.eTime_ExecuteNonQuery(strSQl, "");

                        // The seed row sets IsParallelAttExport to 0 and fills only the connection
                        // columns, leaving the mapping columns empty.
                        strSQl = @"  insert into ParallelAttExportDetails(IsParallelAttExport,DatabaseType,Authentication,DatabaseServer,DatabaseName) values('0','SQL Server','Windows Authentication','Localhost','SmartOffice')";
                        objDataGridDAL.eTime_ExecuteNonQuery(strSQl, "");
                    }
                    else if (strDatabasetType == "MS Access")
                    {
                        string strSQl = @"  CREATE TABLE ParallelAttExportDetails(
	IsParallelAttExport int ,
	DatabaseType Text(255) ,
	Authentication Text(255) ,
	DatabaseServer Text(255) ,
	DatabaseName Text(255) ,
	UserName Text(255) ,
	DatabasePassword Text(255) ,
	ServiceName Text(255) ,
	PortNumber Text(255) ,
	FilePath Text(255) ,
	TableNameMappedField Text(255) ,
	EmployeeCodeMappedField Text(255) ,
	EmployeeCodeLength Text(255) ,
	IsEmployeeCodePrefix int ,
	EmployeeCodePrefixText Text(255) ,
	AttendanceDateMappedField Text(255) ,
	ShiftCodeMappedField Text(255) ,
	ShiftBeginTimeMappedField Text(255) ,
	ReservedField1MappedField Text(255) ,
	ReservedField1MappedFieldValue Text(255) ,
	ReservedField2MappedField Text(255) ,
	ReservedField2MappedFieldValue Text(255) ,
	ReservedField3MappedField Text(255) ,
	ReservedField3MappedFieldValue Text(255) ,
	ShiftEndTimeMappedField Text(50) ,
	InTimeMappedField Text(50) ,
	OutTimeMappedField Text(50) ,
	LateByMappedField Text(50) ,
	EarlyByMappedField Text(50) ,
	TotalDurationMappedField Text(50) ,
	WorkDurationMappedField Text(50) ,
	OverTimeMappedField Text(100) ,
	StatusCodeMappedField Text(100) ,
	StatusMappedField Text(200) ,
	IsInTimeDataTime int ,
	InTimeDateFormat Text(50) ,
	IsOutTimeDataTime int ,
	OutTimeDateFormat Text(50),
	 InTimeNullValue Text(50),
	OutTimeNullValue Text(50),LateByFormat Text(50),EarlyByFormat Text(50),TotalDurationFormat Text(50),WorkDurationFormat Text(50),OverTimeFormat Text(50)) 
";
                        objDataGridDAL.eTime_ExecuteNonQuery(strSQl, "");

                        strSQl = @"  insert into ParallelAttExportDetails(IsParallelAttExport,DatabaseType,Authentication,DatabaseServer,DatabaseName) values('0','SQL Server','Windows Authentication','Localhost','SmartOffice')";
                        objDataGridDAL.eTime_ExecuteNonQuery(strSQl, "");
                    }
                    else
                    {
                        string strSQl = @"  CREATE TABLE PARALLELATTEXPORTDETAILS(
	ISPARALLELATTEXPORT NUMBER(10,0) ,
	DATABASETYPE VARCHAR2(255) ,
	AUTHENTICATION VARCHAR2(255) ,
	DATABASESERVER VARCHAR2(255) ,
	DATABASENAME VARCHAR2(255) ,
	USERNAME VARCHAR2(255) ,
	DATABASEPASSWORD VARCHAR2(255) ,
	SERVICENAME VARCHAR2(255) ,
	PORTNUMBER VARCHAR2(255) ,
	FILEPATH VARCHAR2(255) ,
	TABLENAMEMAPPEDFIELD VARCHAR2(255) ,
	EMPLOYEECODEMAPPEDFIELD VARCHAR2(255) ,
	EMPLOYEECODELENGTH VARCHAR2(255) ,
	ISEMPLOYEECODEPREFIX NUMBER(10,0) ,
	EMPLOYEECODEPREFIXTEXT VARCHAR2(255) ,
	ATTENDANCEDATEMAPPEDFIELD VARCHAR2(255) ,
	SHIFTCODEMAPPEDFIELD VARCHAR2(255) ,
	SHIFTBEGINTIMEMAPPEDFIELD VARCHAR2(255) ,
	RESERVEDFIELD1MAPPEDFIELD VARCHAR2(255) ,
	RESERVEDFIELD1MAPPEDFIELDVALUE VARCHAR2(255) ,
	RESERVEDFIELD2MAPPEDFIELD VARCHAR2(255) ,
	RESERVEDFIELD2MAPPEDFIELDVALUE VARCHAR2(255) ,
	RESERVEDFIELD3MAPPEDFIELD VARCHAR2(255) ,
	RESERVEDFIELD3MAPPEDFIELDVALUE VARCHAR2(255) ,
	SHIFTENDTIMEMAPPEDFIELD VARCHAR2(50) ,
	INTIMEMAPPEDFIELD VARCHAR2(50) ,
	OUTTIMEMAPPEDFIELD VARCHAR2(50) ,
	LATEBYMAPPEDFIELD VARCHAR2(50) ,
	EARLYBYMAPPEDFIELD VARCHAR2(50) ,
	TOTALDURATIONMAPPEDFIELD VARCHAR2(50) ,
	WORKDURATIONMAPPEDFIELD VARCHAR2(50) ,
	OVERTIMEMAPPEDFIELD VARCHAR2(100) ,
	STATUSCODEMAPPEDFIELD VARCHAR2(100) ,
	STATUSMAPPEDFIELD VARCHAR2(200) ,
	ISINTIMEDATATIME NUMBER(10,0) ,
	INTIMEDATEFORMAT VARCHAR2(50) ,
	ISOUTTIMEDATATIME NUMBER(10,0) ,
	OUTTIMEDATEFORMAT VARCHAR2(50),
	INTIMENULLVALUE VARCHAR2(50),
	OUTTIMENULLVALUE VARCHAR2(50),LATEBYFORMAT VARCHAR2(50),EARLYBYFORMAT VARCHAR2(50),TOTALDURATIONFORMAT VARCHAR2(50),WORKDURATIONFORMAT VARCHAR2(50),OVERTIMEFORMAT VARCHAR2(50)) 
";
                        objDataGridDAL.eTime_ExecuteNonQuery(strSQl, "");

                        strSQl = @"  insert into ParallelAttExportDetails(IsParallelAttExport,DatabaseType,Authentication,DatabaseServer,DatabaseName) values('0','SQL Server','Windows Authentication','Localhost','SmartOffice')";
                        objDataGridDAL.eTime_ExecuteNonQuery(strSQl, "");
                    }

                    // Read again now that the table and its row exist, so objParallelAttExport is
                    // filled when this branch completes.
                    objParallelAttExport = objSettingsDAL.GetParallelAttExportDetails("");
                }
            }
            objDataCollectorService2 = objSettingsDAL.GetDataCollectorServiceDetails("");
        }

        /// <summary>
        /// Runs on each timer tick. In single-account mode it calls RunScheduler once. In
        /// multi-account mode it calls RunScheduler once for each line of WebPath.txt, after
        /// switching the database to that line.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (IsUseMultiAccount == true)
            {
                Writelog("IsMultiDomainDownloadLogsRunning - " + IsMultiDomainDownloadLogsRunning.ToString());
                // Ticks raised while a previous multi-account pass is still running only log the
                // flag and return.
                if (IsMultiDomainDownloadLogsRunning == false)
                {
                    string filePath = System.AppDomain.CurrentDomain.BaseDirectory + "WebPath.txt";
                    // With no WebPath.txt the tick does nothing, and the flag is never set.
                    if (File.Exists(filePath))
                    {
                        DatabaseSettingsDAL objDatabase = new DatabaseSettingsDAL();
                        string[] allLines = File.ReadAllLines(filePath);
                        // Set only after the file has been read, so a failed read leaves the flag
                        // false.
                        IsMultiDomainDownloadLogsRunning = true;
                        try
                        {
                            foreach (string lineData in allLines)
                            {
                                IsNonPushServiceRunning = false;
                                try
                                {
                                    // Each line, blank ones included, is passed to ChangeDatabase
                                    // as it is; if the switch throws, that account is logged and
                                    // skipped.
                                    objDatabase.ChangeDatabase(lineData);
                                    Writelog("ChangeDatabase - " + lineData);
                                    strCurrentAccountPath = lineData;
                                    // Cleared so RunScheduler starts this account without the
                                    // previous account's collector settings.
                                    objDataCollectorService2 = null;
                                    RunScheduler();
                                }
                                catch (Exception ex)
                                {
                                    WriteErrorlog(ex);
                                }
                                finally
                                {
                                    // The connection is closed after every account, whether it
                                    // succeeded or failed, before the next line switches database.
                                    objDatabase.CloseDBConnection();
                                }
                            }
                        }
                        finally
                        {
                            // Cleared in a finally block so an error escaping the loop cannot
                            // leave later ticks skipping forever.
                            IsMultiDomainDownloadLogsRunning = false;
                        }
                    }
                }
            }
            else
            {
                RunScheduler();
            }
        }

        /// <summary>
        /// Runs once from OnStart in multi-account mode. It calls UserLogin for each WebPath.txt
        /// line after switching to that line's database, and a failure on one line does not stop
        /// the others.
        /// </summary>
        private void Scheduler_MultiAccount_UserLogin()
        {
            log.Info("{" + DateTime.Now.ToString() + "} Scheduler_MultiAccount_UserLogin started.");
            string filePath = System.AppDomain.CurrentDomain.BaseDirectory + "WebPath.txt";
            // A missing file means no account logs in, and OnStart still goes on to start the
            // timer.
            if (File.Exists(filePath))
            {
                DatabaseSettingsDAL objDatabase = new DatabaseSettingsDAL();
                string[] allLines = File.ReadAllLines(filePath);
                foreach (string lineData in allLines)
                {
                    log.Info("{" + DateTime.Now.ToString() + "} AccountPath - ." + lineData);
                    try
                    {
                        objDatabase.ChangeDatabase(lineData);
                        UserLogin();
                    }
                    catch (Exception ex)
                    {
                        WriteErrorlog(ex);
                    }
                    finally
                    {
                        // Closing the connection in finally keeps the next line's ChangeDatabase
                        // from starting with the previous connection still open.
                        objDatabase.CloseDBConnection();
                    }
                }
            }
        }
    }
}
