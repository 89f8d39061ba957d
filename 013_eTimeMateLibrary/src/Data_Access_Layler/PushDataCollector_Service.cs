/*
 * Runs the background worker that the timers in this class drive once OnRestart has read the
 * settings. The jobs collect pushed device log and bio files from folders under the application
 * base directory and run daily maintenance: leave credit, comp-off lapse, duplicate-row cleanup,
 * log shrink and device command migration. Other jobs recalculate attendance periodically, send
 * device status mails and device commands, import leave files, and send scheduled attendance
 * mails. Every Elapsed handler takes one static lock, so the jobs run one at a time even though
 * the timers fire on pool threads. Daily jobs compare a last-run time, kept in a field and saved
 * through SettingsDAL, with today's date. Mail jobs recalculate a date window, render per-employee
 * HTML and per-manager CSV from a column template, then record the run through
 * SaveLastRunSettings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Timers;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using System.Collections;
using System.Linq;
using eTimeMate_Library.ClassObj;
using System.Net.Mail;
using eTimeMate;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Inherits from DatabaseGlobal, which supplies the eTime_Execute query helpers, DatabaseType
    /// and the shared objMasterSettingsDetail used below. All timers, run flags and last-run times
    /// are static, so every instance shares them. LastCompOffLapseUpdatedOn belongs to the instance
    /// that OnRestart ran on.
    /// </summary>
    public class PushDataCollector_Service : DatabaseGlobal
    {
        /// <summary>
        /// All output, errors included, goes through this single logger at Info level. WriteLogs
        /// and WriteErrorlog differ only in the prefix they add.
        /// </summary>
        private static readonly log4net.ILog PushCollectorlog = log4net.LogManager.GetLogger("WorkerProcessLogger");
        /// <summary>
        /// Static lock taken by every Elapsed handler in this class. System.Timers.Timer raises
        /// Elapsed on thread-pool threads. Without the lock, two jobs, or two ticks of one slow
        /// job, could work on the same folders and tables at once. Because the lock is static, this
        /// holds across instances too.
        /// </summary>
        private static readonly object thisLock = new object();
        /// <summary>
        /// Polls the DeviceLogs and EmployeeBio folders every ten seconds, but only when
        /// IsWorkerProcess is on.
        /// </summary>
        public static Timer objPushCollectorTimer = new Timer();
        public static Timer objDatabaseBackupTimer = new Timer();
        public static Timer ShrinkDatabaseTimer = new Timer();
        public static Timer MigrateDeviceCommandTimer = new Timer();
        /// <summary>
        /// Set while timer5_AutoRecalculateAttendance is calculating and cleared after both success
        /// and failure. A tick that finds it set does no work.
        /// </summary>
        public static bool IsAttendanceCalculationRunning = false;
        /// <summary>
        /// Number of days before today at which automatic recalculation starts. OnRestart loads it
        /// and timer5_AutoRecalculateAttendance subtracts it from the current date.
        /// </summary>
        public static int BackDaysRecalculation = 0;
        public static Timer AutoRecalculateimer = new Timer();
        public static Timer DeviceStatusTimerimer = new Timer();

        /// <summary>
        /// One timer field serves both the get-all-users and the view-users features. Whichever
        /// block in OnRestart runs last decides which handler it ends up with.
        /// </summary>
        public static Timer GetAllUsersComandTimer = new Timer();
        public static Timer SyncDeviceTimeWithServerTimer = new Timer();
        public static Timer SyncImportEmployeeLeaveEntryTimer = new Timer();
        /// <summary>
        /// Folder scanned for leave entry files. It stays empty until OnRestart reads it, and
        /// TriggerImportEmployeeLeaveEntry does nothing while it is blank or the folder does not
        /// exist.
        /// </summary>
        public static string ImportLeaveEntryPath = "";

        public static Timer objPushSendMaillAllEmployee= new Timer();
        public static Timer objPushSendMaillLateEarlyEmployee = new Timer();
        public static Timer objPushSendMaillAbsentEmployee = new Timer();
        public static Timer objLapseCompoffDays_LeaveCreditAndOther = new Timer();
        /// <summary>
        /// Cached data-collector mail settings, loaded in OnRestart and reloaded by
        /// SaveLastRunSettings after each mail run. The all-employee mail handler reads its switch
        /// and schedule from this cache instead of querying again.
        /// </summary>
        public static DataCollectorService objDataCollectorService2;
        /// <summary>
        /// Each of these flags is set before its job starts and cleared afterwards or in the
        /// handler's catch. A tick that arrives while its flag is still set skips the job.
        /// </summary>
        public static bool IsSendAllEmployeeMailRunning = false;
        public static bool IsSendLateEarlyMailRunning = false;
        public static bool IsAbsentMailRunning = false;
        public static bool IsExecuteLpaseCompoffRunning = false;
        /// <summary>
        /// Time of the last comp-off lapse run. It is compared by calendar date only, so the
        /// maintenance in timer1_Elapsed_LapseCompoffDays_LeaveCreditAndOther runs at most once per
        /// day.
        /// </summary>
        private DateTime LastCompOffLapseUpdatedOn;
        /// <summary>
        /// Last run of each mail job. OnRestart builds these from the stored last-run date plus the
        /// schedule's HH:mm. SaveLastRunSettings later replaces the matching field with midnight of
        /// the run date.
        /// </summary>
        public static DateTime SendMailAllLastRun;
        public static DateTime SendMailAbsentLastRun;
        public static DateTime SendMailLateEarlyLastRun;
        public static DateTime CustomizeReportMailLastRun;
        public static bool IsExecuteMigratCommandRunning = false;
        /// <summary>
        /// Loaded in OnRestart and rewritten, in memory and in settings, after every attempt of the
        /// daily migration job, whether it succeeded or failed.
        /// </summary>
        public static DateTime MigrateCommandLastRun;
        public static bool IsExecuteShrinkDatabaseRunning = false;
        /// <summary>
        /// Same handling as MigrateCommandLastRun, for the daily duplicate-cleanup and shrink job.
        /// </summary>
        public static DateTime ShrinkDatabaseLastRun;
        /// <summary>
        /// Reads every scheduling setting and then creates each timer, in order. It must run before
        /// any handler fires, because the handlers depend on the fields loaded here. Any exception
        /// stops the setup at that point and is only logged, so timers further down keep whatever
        /// state they had.
        /// </summary>
        public void OnRestart()
        {
            try
            {
                // Every DAL in this class is built the same way, with a fresh TenantDbContext and
                // a SystemUser whose IsAdmin is 1.
                SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                bool IsWorkerProcess=settingsDAL.GetSettingsScalerBool("MasterSettings", "IsWorkerProcess", "");
                MasterDetail masterDetails = settingsDAL.GetGlobalMasterSettingsDetails("");
                bool IsAutoRecalculateAttendance = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsAutoRecalculateAttendance", "");
                int AutoRecalculateInterval = settingsDAL.GetSettingsScalerInt("MasterSettings", "AutoRecalculateAttendanceInterval", "");
                // Stored in the static field so the recalculation handler can read it on every
                // tick without querying settings again.
                BackDaysRecalculation = settingsDAL.GetSettingsScalerInt("MasterSettings", "BackDaysRecalculation", "");
                // A null result here is not checked. It only shows up at the last-run parsing at
                // the end of this method, after all timers have been set.
                objDataCollectorService2 = settingsDAL.GetDataCollectorServiceDetails("");
                bool IsSendDeviceStatusOnMail = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsSendDeviceStatusOnMail", "");
                int  DeviceStatusOnMailInterval= settingsDAL.GetSettingsScalerInt("MasterSettings", "DeviceStatusOnMailInterval", "");

                bool IsTriggerGetAllUsersCommand= settingsDAL.GetSettingsScalerBool("MasterSettings", "IsTriggerGetAllUsersCommand", "");
                bool IsSyncDeviceTimeWithServer = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsSyncDeviceTimeWithServer", "");
                bool IsImportLeaveEntry = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsImportLeaveEntry", "");
                // The setting name passed here ends with a space inside the quotes. Trimming or
                // changing it changes which stored setting is read.
                bool IsTriggerViewUsersInDevice = settingsDAL.GetSettingsScalerBool("MasterSettings", "IsTriggerViewUsersInDevice ", "");

                     // Instance field, so the lapse handler must be attached to this same instance
                     // to see the date loaded here.
                     LastCompOffLapseUpdatedOn = settingsDAL.GetSettingsScalerDateTime("MasterSettings", "LastCompOffLapseUpdatedOn", "");
                  MigrateCommandLastRun = settingsDAL.GetSettingsScalerDateTime("MasterSettings", "MigrateCommandLastRun", "");
                ShrinkDatabaseLastRun = settingsDAL.GetSettingsScalerDateTime("MasterSettings", "ShrinkDatabaseLastRun", "");
                  // When no backup date has been recorded, it is set to seven days ago so that
                  // timer2_Elapsed_DatabaseBackup has a real date to compare with.
                  if (DatabaseGlobal.objMasterSettingsDetail.LastBackUpDate == "")
                {
                    DatabaseGlobal.objMasterSettingsDetail.LastBackUpDate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");
                }
       

                // The file-polling timer starts only when this machine is set up as the worker
                // process. Every other timer below is controlled by its own setting or starts
                // unconditionally.
                if (IsWorkerProcess)
                {

                    // The current timer is stopped and replaced with a new instance instead of
                    // adding the handler again. A second OnRestart therefore leaves one Elapsed
                    // subscription rather than two on the same timer. Every timer below follows
                    // the same pattern.
                    objPushCollectorTimer.Stop();
                    objPushCollectorTimer = new Timer();
                    // 10,000 ms, so StartProcessingFiles is attempted every ten seconds while the
                    // shared lock is free.
                    objPushCollectorTimer.Interval = 10000;
                    objPushCollectorTimer.Elapsed += timer1_Elapsed;
                    objPushCollectorTimer.Enabled = true;

                    WriteLogs("Service Started");
                }

                // The backup timer depends on the global master settings row; a null row simply
                // skips it.
                if (masterDetails != null)
                {
                    // IsAutoBackUp goes through Convert.ToBoolean. A value it cannot parse throws
                    // here, and all later timer setup is skipped.
                    if (Convert.ToBoolean(masterDetails.IsAutoBackUp))
                    {
                        objDatabaseBackupTimer.Stop();
                        objDatabaseBackupTimer = new Timer();
                        // 1000 × 60 × 3 = 180,000 ms. The backup check runs every three minutes,
                        // and the day count inside the handler decides whether a backup is
                        // actually taken.
                        objDatabaseBackupTimer.Interval = 1000 * 60 * 3;
                        objDatabaseBackupTimer.Elapsed += timer2_Elapsed_DatabaseBackup;
                        objDatabaseBackupTimer.Enabled = true;

                        WriteLogs("IsAutoBackUp Service Started");

                    }


                }

                objLapseCompoffDays_LeaveCreditAndOther.Stop();
                objLapseCompoffDays_LeaveCreditAndOther = new Timer();
                // 1000 × 60 × 60 × 2 = 7,200,000 ms, a two-hour tick. The handler itself limits
                // the work to once per calendar day. Unlike the switch-controlled timers, this one
                // always starts.
                objLapseCompoffDays_LeaveCreditAndOther.Interval = 1000 * 60 * 60*2;

                objLapseCompoffDays_LeaveCreditAndOther.Elapsed += timer1_Elapsed_LapseCompoffDays_LeaveCreditAndOther;
                objLapseCompoffDays_LeaveCreditAndOther.Enabled = true;
                
                ShrinkDatabaseTimer.Stop();
                ShrinkDatabaseTimer = new Timer();

                // Also two hours. The handler runs the cleanup only once per calendar day.
                ShrinkDatabaseTimer.Interval = 1000 * 60 * 60 * 2;
                // When the machine name equals this fixed value, the check runs every two minutes
                // (120,000 ms) instead of every two hours.
                if (Environment.MachineName== "dev-laptop-01.example")
                {
                    ShrinkDatabaseTimer.Interval = 1000 * 2*60;
                }
                ShrinkDatabaseTimer.Elapsed += timer3_Elapsed_ShrinkDatabase;
                ShrinkDatabaseTimer.Enabled = true;


                MigrateDeviceCommandTimer.Stop();
                MigrateDeviceCommandTimer = new Timer();

                // Two-hour tick as well. timer4_Elapsed_MigrateDeviceCommand acts only once per
                // calendar day.
                MigrateDeviceCommandTimer.Interval = 1000 * 60 * 60 * 2;
                MigrateDeviceCommandTimer.Elapsed += timer4_Elapsed_MigrateDeviceCommand;
                MigrateDeviceCommandTimer.Enabled = true;

                // Started only when the feature is on and the interval is positive, because a zero
                // or negative Interval makes the Timer setter throw.
                if (IsAutoRecalculateAttendance && AutoRecalculateInterval > 0)
                {
                    AutoRecalculateimer.Stop();
                    AutoRecalculateimer = new Timer();
                    // Converts minutes to milliseconds: a setting of 15 gives 900,000 ms. The int
                    // product overflows above 35,791 minutes and turns negative. The setter
                    // rejects that value, which ends OnRestart through its catch.
                    AutoRecalculateimer.Interval = AutoRecalculateInterval * 60 * 1000;
                    AutoRecalculateimer.Elapsed += timer5_AutoRecalculateAttendance;
                    AutoRecalculateimer.Enabled = true;

                }
                // Device status mails need both the switch and a positive interval in minutes.
                if (IsSendDeviceStatusOnMail && DeviceStatusOnMailInterval > 0)
                {
                    DeviceStatusTimerimer.Stop();
                    DeviceStatusTimerimer = new Timer();
                    // Same minutes-to-milliseconds conversion as the recalculation timer; a
                    // setting of 60 gives 3,600,000 ms.
                    DeviceStatusTimerimer.Interval = DeviceStatusOnMailInterval * 60 * 1000;
                    DeviceStatusTimerimer.Elapsed += timer5_SendDeviceStatus;
                    DeviceStatusTimerimer.Enabled = true;

                }
                // Starts the hourly check for the get-all-users command.
                if (IsTriggerGetAllUsersCommand)
                {
                    GetAllUsersComandTimer.Stop();
                    GetAllUsersComandTimer = new Timer();
                    // Hourly tick (3,600,000 ms). TriggerGetAllUsersCommand decides from its day
                    // interval whether to send anything, so most ticks only write a log line.
                    GetAllUsersComandTimer.Interval = 1000 * 60 * 60;
                    if (Environment.MachineName == "dev-laptop-01.example")
                    {
                        // On the named machine the check runs every 25 seconds (25,000 ms)
                        // instead.
                        GetAllUsersComandTimer.Interval = 1000 * 25;
                    }

                    GetAllUsersComandTimer.Elapsed += timer_GetAllUsersCommands;
                    GetAllUsersComandTimer.Enabled = true;
                }

                // Builds the same timer field again, with the same intervals, but attaches
                // timer_ViewDeviceUsersCommand.
                if (IsTriggerViewUsersInDevice )
                {
                    GetAllUsersComandTimer.Stop();
                    GetAllUsersComandTimer = new Timer();
                    GetAllUsersComandTimer.Interval = 1000 * 60 * 60;
                    if (Environment.MachineName == "dev-laptop-01.example")
                    {
                        GetAllUsersComandTimer.Interval = 1000 * 25;
                    }

                    GetAllUsersComandTimer.Elapsed += timer_ViewDeviceUsersCommand;
                    GetAllUsersComandTimer.Enabled = true;
                }

                // Starts the device clock synchronisation check.
                if (IsSyncDeviceTimeWithServer)
                {
                    SyncDeviceTimeWithServerTimer.Stop();
                    SyncDeviceTimeWithServerTimer = new Timer();
                    SyncDeviceTimeWithServerTimer.Interval = 1000 * 60 * 60;
                    // The effective interval is one minute (60,000 ms), unless the machine-name
                    // check below sets 25 seconds. TriggerSyncTimeWithServer applies its own day
                    // interval on each tick.
                    SyncDeviceTimeWithServerTimer.Interval = 1000 * 60 * 1;
                    if (Environment.MachineName == "dev-laptop-01.example")
                    {
                        SyncDeviceTimeWithServerTimer.Interval = 1000 * 25;
                    }

                    SyncDeviceTimeWithServerTimer.Elapsed += timer_SyncDeviceTimeWithServerTimer;
                    SyncDeviceTimeWithServerTimer.Enabled = true;
                }
                // Leave file import runs only when the switch is on, and the folder path is read
                // only here. A path changed in settings takes effect at the next OnRestart.
                if (IsImportLeaveEntry)
                {
                    WriteLogs("IsImportLeaveEntry Started ");
                    ImportLeaveEntryPath= settingsDAL.GetSettingsScalerStr("MasterSettings", "ImportLeaveEntryPath", "");

                    WriteLogs("ImportLeaveEntryPath - " + ImportLeaveEntryPath);
                    SyncImportEmployeeLeaveEntryTimer.Stop();
                    SyncImportEmployeeLeaveEntryTimer = new Timer();
                    // Checks the import folder every minute. The machine-name branch below assigns
                    // the same one-minute value.
                    SyncImportEmployeeLeaveEntryTimer.Interval = 1000 * 60 * 1;
                    if (Environment.MachineName == "dev-laptop-02.example")
                    {
                        SyncImportEmployeeLeaveEntryTimer.Interval =   1000 * 60 * 1;
                    }

                    SyncImportEmployeeLeaveEntryTimer.Elapsed += timer_SyncImportEmployeeLeaveEntryTimer;
                    SyncImportEmployeeLeaveEntryTimer.Enabled = true;
                }



                // Rebuilds the last-run time from two stored strings. The text after the "Last Run
                // at " prefix gives the date, and the schedule gives HH:mm. For example, a run
                // stored at 18:05 on some day with a 09:30 schedule becomes that day at 09:30.
                // Text that cannot be parsed throws here and is caught below; by then all timers
                // have already been set up.
                SendMailAllLastRun = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendMailAllLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd")+" "+ Convert.ToDateTime(objDataCollectorService2.SendMailAllSchedule).ToString("HH:mm"));
                SendMailAbsentLastRun = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendMailAbsentLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(objDataCollectorService2.SendMailAllSchedule).ToString("HH:mm"));
                SendMailLateEarlyLastRun = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.SendMailLateEarlyLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(objDataCollectorService2.SendMailAllSchedule).ToString("HH:mm"));
                // Takes its time of day from CustomizeReportMailSchedule.
                CustomizeReportMailLastRun = Convert.ToDateTime(Convert.ToDateTime(objDataCollectorService2.CustomizeReportMailLastRun.Replace("Last Run at ", "")).Date.ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(objDataCollectorService2.CustomizeReportMailSchedule).ToString("HH:mm"));


            }
            catch (Exception ex)
            {
                // Passing true makes WriteLogs tag the entry ERROR.
                WriteLogs("OnRestart - " + ex.Message + Environment.NewLine + ex.StackTrace,true);
            }
        }

        /// <summary>
        /// Device-file polling handler. It holds the shared lock for the whole scan of DeviceLogs
        /// and EmployeeBio, so every other job waits until both folders have been processed.
        /// </summary>
        public void timer1_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                    // StartProcessingFiles catches its own errors. This catch only sees failures
                    // that escape it.
                    StartProcessingFiles();
                    
                }
                catch (Exception ex)
                {
                    WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace,true);
                }
            }
        }
        /// <summary>
        /// Daily maintenance handler, checked every two hours. It runs when the last lapse date is
        /// at least one calendar day before today and no run is flagged. The steps, in order, are
        /// leave credit, comp-off lapse, resignation of long-absent employees, and data clean-ups.
        /// </summary>
        public void timer1_Elapsed_LapseCompoffDays_LeaveCreditAndOther(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                // Both dates are cut down to .Date, so the time of day of the last run plays no
                // part in the comparison.
                if (CommonFunction.DateDiff_int(DateInterval.Day, LastCompOffLapseUpdatedOn.Date, DateTime.Now.Date) >= 1 && !IsExecuteLpaseCompoffRunning)
                {
                    try
                    {
                        // Inside the lock the flag adds a second guard. It is cleared after the
                        // catch below, so it never stays set after a failure.
                        IsExecuteLpaseCompoffRunning = true;
                        EmployeeDAL employeeDAL = new EmployeeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

                        SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                        WriteLogs("Leave Auto Credit Started");
                        // Leave is credited only when IsAutoCreditLeave is true, but
                        // LastLeaveRunOn is stamped either way.
                        if (settingsDAL.IsAutoCreditLeave(""))
                        {
                        EmployeeLeaveEntryDAL employeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

                            employeeLeaveEntryDAL.CreditEmployeeLeaveBalance(0, 0, "", false);
                        }
                        settingsDAL.UpdateSettingsScaler("MasterSettings", "LastLeaveRunOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                        WriteLogs("Leave Auto Credit End");


                        WriteLogs("Lpase Compoff Started");
                        // The comp-off lapse runs for all employees (id 0) before the lapse stamp
                        // is written.
                        employeeDAL.LapseCompOffExceedDate(0, "");
                        // The in-memory date changes before the settings row is written, so later
                        // ticks in this process see today even if the write fails. If any earlier
                        // step threw, neither copy is updated. The whole sequence, leave credit
                        // included, then runs again two hours later.
                        LastCompOffLapseUpdatedOn = DateTime.Now;
                        settingsDAL.UpdateSettingsScaler("MasterSettings", "LastCompOffLapseUpdatedOn", LastCompOffLapseUpdatedOn.ToString("yyyy-MM-dd HH:mm:ss"), "");
                        WriteLogs("Lpase Compoff End");

                        WriteLogs("ResignEmployeeNotPresentForNNoDays Started");
                        // Runs after the lapse stamp is set. A failure from here on is logged but
                        // does not cause a second run on the same day.
                        employeeDAL.ResignEmployeeNotPresentForNNoDays("");
                        WriteLogs("ResignEmployeeNotPresentForNNoDays End");



                        WriteLogs("UpdateZeroCompanyIdValues,UpdateZeroCompanyIdValues,UpdateNullShiftCompanyIdValues,UpdateLocations,SegregateEmployeeCode Started");
                        // These corrective updates run in a fixed order after the resignation
                        // step.
                        employeeDAL.SetEmployeeLeaveDay();
                        employeeDAL.UpdateZeroCompanyIdValues("");
                        employeeDAL.UpdateNullShiftCompanyIdValues("");
                        employeeDAL.UpdateLocations("");
                        employeeDAL.SegregateEmployeeCode("");
                        WriteLogs("UpdateZeroCompanyIdValues,UpdateZeroCompanyIdValues,UpdateNullShiftCompanyIdValues,UpdateLocations,SegregateEmployeeCode End");
                    }
                    catch (Exception ex)
                    {
                        WriteLogs("Lpase Compoff Error-" + ex.Message + Environment.NewLine + ex.StackTrace, true);
                    }
                    // Cleared outside the try, so the flag is released after both success and
                    // failure.
                    IsExecuteLpaseCompoffRunning = false;
                }
            }
        }
        /// <summary>
        /// Backup handler. Every three minutes it compares the days since LastBackUpDate with
        /// BackupDays and calls TakeDatabaseBackup when the count has been reached.
        /// </summary>
        public void timer2_Elapsed_DatabaseBackup(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                    // BackupDays is converted with Convert.ToInt16, so an empty or non-numeric
                    // value throws and is logged on every tick.
                    if (CommonFunction.DateDiff_int(DateInterval.Day,DatabaseGlobal.objMasterSettingsDetail.LastBackUpDate , DateTime.Now.ToString("yyyy-MMM-dd")) >= Convert.ToInt16(DatabaseGlobal.objMasterSettingsDetail.BackupDays))
                    {
                        WriteLogs("DatabaseBackup Started");

                        SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                        // The backup call takes no arguments here; the DAL works out the target
                        // itself.
                        settingsDAL.TakeDatabaseBackup();

                        WriteLogs("DatabaseBackup End");
                    }
                }
                catch (Exception ex)
                {
                    WriteLogs("timer2_Elapsed_DatabaseBackup-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);

                }
            }

        }
        /// <summary>
        /// Daily cleanup: duplicate attendance rows are removed, the upload folder is recreated,
        /// and the database log is shrunk, in that order.
        /// </summary>
        public void timer3_Elapsed_ShrinkDatabase(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                // Checks the flag first and then the calendar-day difference, the same way the
                // migration job does.
                if (!IsExecuteShrinkDatabaseRunning)
                {

                    if (CommonFunction.DateDiff_int(DateInterval.Day, ShrinkDatabaseLastRun.Date, DateTime.Now.Date) >= 1)
                    {

                        try
                        {
                            IsExecuteShrinkDatabaseRunning = true;
                            WriteLogs("Duplicate Delete Started.");
                            // Each step is logged before and after, so the log shows which step an
                            // exception came from.
                            DeleteDuplicateAttendanceLogs();
                            WriteLogs("Duplicate Delete End.");
                            WriteLogs("FileUpload_PostedFile  Started.");
                            DeleteAndRecreateFileUpload_PostedFile();
                            WriteLogs("FileUpload_PostedFile  End.");
                            WriteLogs("Database Shrink Started.");
                            ShrinkDatabase();
                            WriteLogs("Database Shrink Successfully.");
                        }
                        catch (Exception ex)
                        {
                            WriteLogs("timer3_Elapsed_ShrinkDatabase--->" + ex.Message + Environment.NewLine + ex.StackTrace, true);
                        }
                        // Stamped after the catch, so a failed attempt still counts as today's run
                        // and is not retried until the next calendar day.
                        ShrinkDatabaseLastRun = DateTime.Now;
                        SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                        settingsDAL.UpdateSettingsScaler("MasterSettings", "ShrinkDatabaseLastRun", ShrinkDatabaseLastRun.ToString("yyyy-MM-dd HH:mm:ss"), "");
                        IsExecuteShrinkDatabaseRunning = false;
                    }
                }
            }
        }

        /// <summary>
        /// Daily handler that calls MigrateDeviceCommand once per calendar day. It uses the same
        /// stamp-after-catch order as the shrink job.
        /// </summary>
        public void timer4_Elapsed_MigrateDeviceCommand(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                if (!IsExecuteMigratCommandRunning)
                {

                    // Compares dates only, as the other daily jobs do.
                    if (CommonFunction.DateDiff_int(DateInterval.Day, MigrateCommandLastRun.Date, DateTime.Now.Date) >= 1)
                    {
                        IsExecuteMigratCommandRunning = true;
                        try
                        {
                            WriteLogs("MigrateDeviceCommand Started");

                            DeviceDAL deviceDAL = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                            deviceDAL.MigrateDeviceCommand("");
                            WriteLogs("MigrateDeviceCommand Executed Successfully.");
                        }
                        catch (Exception ex)
                        {
                            WriteLogs("timer4_Elapsed_MigrateDeviceCommand-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);
                        }
                        // Written even when the migration threw, so a failure waits for the next
                        // day.
                        MigrateCommandLastRun = DateTime.Now;
                        SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                        settingsDAL.UpdateSettingsScaler("MasterSettings", "MigrateCommandLastRun", MigrateCommandLastRun.ToString("yyyy-MM-dd HH:mm:ss"), "");

                        IsExecuteMigratCommandRunning = false;
                    }
                }

            }

        }

        /// <summary>
        /// On every tick of the configured interval, recalculates attendance from
        /// BackDaysRecalculation days ago up to today.
        /// </summary>
        public void timer5_AutoRecalculateAttendance(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {

                    // The flag is checked and set inside the lock, and it is also cleared again on
                    // error below.
                    if (!IsAttendanceCalculationRunning)
                    {



                        IsAttendanceCalculationRunning = true;
                        WriteLogs("AutoRecalculateAttendance BackDaysRecalculation - " + BackDaysRecalculation.ToString());

                        // With BackDaysRecalculation at 3, the start is the date three days back
                        // in yyyy-MM-dd form. CalculateAttendance may move it later.
                        CalculateAttendance(DateTime.Now.AddDays(-BackDaysRecalculation).ToString("yyyy-MM-dd"));
                        IsAttendanceCalculationRunning = false;

                    }
                }
                catch (Exception ex)
                {

                    // Cleared here too, because an exception skips the reset inside the try.
                    // Without this line the flag would stay set and block every later
                    // recalculation.
                    IsAttendanceCalculationRunning = false;
                    WriteLogs("timer5_AutoRecalculateAttendance-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);
                }
            }

        }
        /// <summary>
        /// This handler and the three after it only wrap their worker method in the shared lock and
        /// log any exception under the handler name.
        /// </summary>
        public void timer5_SendDeviceStatus(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                   

                    // AutoMailDeviceStatus has its own catch, so this catch rarely sees anything.
                    AutoMailDeviceStatus();


                }
         
                catch (Exception ex)
                {
                   
                    WriteLogs("timer5_SendDeviceStatus-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);
                }
            }

        }
        public void timer_GetAllUsersCommands(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                   

                   // The day interval and the last-run stamp are checked inside the called method.
                   TriggerGetAllUsersCommand();


                }
         
                catch (Exception ex)
                {
                   
                    WriteLogs("timer_GetAllUsersCommands-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);
                }
            }

        }
        public void timer_ViewDeviceUsersCommand(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                   

                    // The called method filters devices by their last ping and keeps its own
                    // last-run stamp.
                    TriggerViewDeviceUsersCommand();


                }
         
                catch (Exception ex)
                {
                   
                    WriteLogs("timer_ViewDeviceUsersCommand-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);
                }
            }

        }

        public void timer_SyncDeviceTimeWithServerTimer(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                   

                    // The called method keeps its own day interval and stamp in settings.
                    TriggerSyncTimeWithServer();


                }
         
                catch (Exception ex)
                {
                   
                    WriteLogs("timer_SyncDeviceTimeWithServerTimer-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);
                }
            }

        }

        /// <summary>
        /// Late/early mail handler. Nothing happens before the configured time of day. After that
        /// time, the job runs if CommonFunction.DateDiff puts the last run more than one day back
        /// and no run is flagged.
        /// </summary>
        public void timer1_SendMailLateEarlyAllEmployee(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                    // A time-only string such as "09:30" converts to today at 09:30, so each day
                    // the check starts passing from that time on.
                    if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailLateEarlySchTime))
                    {
                        if (CommonFunction.DateDiff(DateInterval.Day, SendMailLateEarlyLastRun, DateTime.Now) > 1 && !IsSendLateEarlyMailRunning)
                        {
                            IsSendLateEarlyMailRunning = true;
                            // SaveLastRunSettings at the end of the job moves
                            // SendMailLateEarlyLastRun forward, and that is what stops later ticks
                            // on the same day from sending again.
                            SendMailLateComingEarlyGoing();
                            IsSendLateEarlyMailRunning = false;
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Cleared here because an exception inside the job skips the reset above. It
                    // also skips SaveLastRunSettings, so the job is retried on a later tick.
                    IsSendLateEarlyMailRunning = false;
                    WriteLogs("Error timer_SyncImportEmployeeLeaveEntryTimer-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);

                }
            }
        }

        /// <summary>
        /// Recalculates attendance for a window that ends today. Then, for each day in the mail
        /// range, it mails each late or early employee an HTML table of their own row and sends
        /// each reporting manager a CSV of their reportees' rows. Missed-punch notices may follow.
        /// </summary>
        public  void SendMailLateComingEarlyGoing()
        {

            WriteLogs("Sending Mail Started for LateComingEarlyGoing");
            EmployeeDAL employeeDAL = new EmployeeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // The settings are reloaded from the database here rather than taken from
            // objDataCollectorService2.
            DataCollectorService objDataCollectorService = settingsDAL.GetDataCollectorServiceDetails("");

            WriteLogs("Fetch Details for GetDataCollectorServiceDetails");
            string tempEmployeeIds = "", tempDepartmentIds = "";
            string  tempLocationIds = "";
            AttendanceLogDAL attendanceLogDAL = new AttendanceLogDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // The "Last Run at " prefix is stripped before the stored text is parsed.
            DateTime FromDatetemp = Convert.ToDateTime(objDataCollectorService.SendMailLateEarlyLastRun.Replace("Last Run at ", ""));
            DateTime FromDate = DateTime.Now.Date;
            // Years 1900 and 3000 are treated as having no usable last run and are replaced with
            // five days ago.
            if (FromDatetemp.Year == 1900 || FromDatetemp.Year == 3000)
            {
                FromDatetemp = DateTime.Now.AddDays(-5);
            }

            FromDatetemp = Convert.ToDateTime(FromDatetemp);
            // FromDateFrom, one day before the first mail day, is where recalculation starts.
            // FromDatetemp is the first day mailed and FromDate the last.
            DateTime FromDateFrom = FromDatetemp.AddDays(-1);

            DateTime ToDate = DateTime.Now.Date;
            
            SettingsDAL objSettingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            bool IncludeLastRunAutoMailer = Convert.ToBoolean(objDataCollectorService.IsIncludeLastRunAutoMailer);
            bool SendMailReportToLate = Convert.ToBoolean(objDataCollectorService.IsIncludeCurrentDayInMailer);

            // Worked window, with today as D and the last run on D-3. If the last-run day is
            // excluded, both mailing and recalculation start at D-2. If it is included, mailing
            // starts at D-3 and recalculation at D-4.
            if (!IncludeLastRunAutoMailer)
            {
                FromDatetemp = Convert.ToDateTime(FromDatetemp);
                FromDatetemp = FromDateFrom = FromDatetemp.AddDays(1);
            }
            if (!SendMailReportToLate)
            {
                // Without the current day, the last mail day and the recalculation end both move
                // to yesterday, D-1.
                FromDate = ToDate = FromDate.AddDays(-1);
            }
            if (SendMailReportToLate)
            {
                // With the current day, both mail bounds become today and only today is mailed.
                // Recalculation still starts at FromDateFrom.
                FromDatetemp = FromDate = DateTime.Now.Date;
            }

            // The log shows the recalculation window, not the mail window.
            WriteLogs("Sending Mail for FromDate " + FromDateFrom.ToString("yyyy-MM-dd") + " and toDate " + ToDate.ToString("yyyy-MM-dd"));

            (tempEmployeeIds, tempDepartmentIds, tempLocationIds) = employeeDAL.GetEmployeeIdsDepartmentIds("", "");

            string EmployeeIds = tempEmployeeIds;string DepartmentIds = tempDepartmentIds;string LocationIds = tempLocationIds;
            AttMonthDAL attMonthDAL = new AttMonthDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

            // If IsAttendanceLocked reports the range as locked, recalculation is skipped. The
            // mails below then use the attendance already stored.
            if (attMonthDAL.IsAttendanceLocked(FromDateFrom.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), 0, ""))
            {
                WriteLogs("{" + DateTime.Now + "}Message - Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
            }
            else
            {
                WriteLogs("Calculating Atterndance");
                // A start in year 1900 is replaced with one month ago before the calculator is
                // built.
                if (FromDateFrom.Year.Equals(1900))
                {
                    FromDateFrom = DateTime.Now.AddMonths(-1);
                }
                // This calculator gets null for the context and user, unlike the other two mail
                // jobs.
                CalculateAttendance calculateAttendance = new CalculateAttendance(FromDateFrom.ToString("yyyy-MM-dd") + " 00:00:01", ToDate.ToString("yyyy-MM-dd") + " 23:59:59", DepartmentIds, EmployeeIds, "NonPushService", LocationIds, "", null, null);

                // EmployeeIds is a comma-separated list. Empty entries, such as the one after a
                // trailing comma, are skipped.
                foreach (string strEmpId in EmployeeIds.Split(new[] { ',' }))
                {
                    if (strEmpId != "")
                        calculateAttendance.CalculateEmployeeAttendance(FromDateFrom.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), strEmpId, false, "");
                }
                WriteLogs("Attendance Calculated Successfully.");

            }

            DataTable empData = new DataTable();

            // The SMTP settings and master templates are fetched once and used for every mail in
            // this run.
            SMTPMailSetting smtpMailSetting = settingsDAL.GetMailSettingsDetails("");

            MasterDetail masterDetail = settingsDAL.GetMasterSettingsDetails("");
            DataGridDAL datagridDAL = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // Filter text for getDataGridRecords. It keeps rows dated from midnight of the first
            // mail day through 23:59:59 of the last, where LateBy or EarlyBy is above zero.
            string cDate = "AttendanceDate between #" + FromDatetemp.ToString("yyyy-MM-dd") + " 00:00# and #" + FromDate.ToString("yyyy-MM-dd") + " 23:59:59# and (LateBy>0 or EarlyBy>0) ";
            DataTable DtLateEarly = datagridDAL.getDataGridRecords("AttendanceLogs", cDate, FromDatetemp.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");

            // Same window, keeping rows flagged MissedOutPunch or MissedInPunch. This table is
            // used only when the missed-punch notice is switched on in the application settings.
            string AttendanceDateMissedOutPunch = "AttendanceDate between #" + FromDatetemp.ToString("yyyy-MM-dd") + " 00:00# and #" + FromDate.ToString("yyyy-MM-dd") + " 23:59:59# and (MissedOutPunch=1 or MissedInPunch=1) ";
            DataTable DtMissedOutPunch = datagridDAL.getDataGridRecords("AttendanceLogs", AttendanceDateMissedOutPunch, FromDatetemp.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");

            // Manager summaries for this job follow the SendMailReportToLate data-collector
            // setting.
            bool IsSendMailToReportingManager = Convert.ToBoolean(settingsDAL.GetSettingsScalerBool("DataCollectorService", "SendMailReportToLate", ""));
            // The columns come from the customize-report template, which the absentee job also
            // uses.
            DataTable dtReportDataTemplate = settingsDAL.GetAttendanceCustomizeReportSettingsDetails_DataTable("");
            string columnname = "<tr style='background-color:gray'>", columnvalue = "<tr>";

            string columns = "", fullSelectableFormat = "";

            // Each template Field is split on '$': the second part is the attendance column name
            // and the third is the header text. For "$EmployeeCode$Emp Code", the HTML header
            // gains <th>Emp Code</th> and the HTML value row gains <td>$$EmployeeCode$$</td>. The
            // CSV header gets "Emp Code," and the CSV row pattern gets "$$EmployeeCode$$,". A
            // Field with fewer than two '$' signs throws IndexOutOfRangeException.
            foreach (DataRow drCheck in dtReportDataTemplate.Rows)
            {
                string strField = drCheck["Field"].ToString();
                string tbl = strField.Split(new[] { '$' })[1].ToString();
                string tbl2 = strField.Split(new[] { '$' })[2].ToString();
                columns = columns + tbl2 + ",";
                fullSelectableFormat = fullSelectableFormat + "$$" + tbl + "$$,";
                columnname = columnname + "<th style='border: 1px solid black;'>" + tbl2 + "</th>";
                columnvalue = columnvalue + "<td style='border: 1px solid black;'>$$" + tbl + "$$</td>";


            }
            columnname += "</tr>";
            columnvalue += "</tr>";
            // The finished header and placeholder rows are logged once per run.
            WriteLogs(columnname+columnvalue);
            DesignationDAL designationDAL = new DesignationDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtDesignation = designationDAL.GetDesignations();
            EmploymentTypeDAL employmentTypeDAL = new EmploymentTypeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtEmploymentType = employmentTypeDAL.GetEmploymentType();
            GradeDAL gradeDAL = new GradeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtGrade = gradeDAL.GetGrade();
            // Adds three name columns and fills them by matching each row's Designation,
            // EmployementType and Grade id against the lookup tables, so the substitution below
            // can show names instead of ids. A row with no matching id keeps a null name, which
            // prints as empty text.
            DtLateEarly.Columns.Add("DesignationsName");
            DtLateEarly.Columns.Add("EmploymentTypeName");
            DtLateEarly.Columns.Add("GradeName");
            foreach (DataRow row in _dtDesignation.Rows)
            {
                string pkId_Local = row["DesignationId"].ToString();
                String pkValue_Local = row["DesignationsName"].ToString();
                // Each lookup row scans every attendance row, so the cost grows with the number of
                // lookups times the number of rows.
                DtLateEarly.Rows.Cast<DataRow>().Where(r => r["Designation"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("DesignationsName", pkValue_Local));
            }
            foreach (DataRow row in _dtEmploymentType.Rows)
            {
                string pkId_Local = row["EmploymentTypeId"].ToString();
                String pkValue_Local = row["EmploymentTypeName"].ToString();
                DtLateEarly.Rows.Cast<DataRow>().Where(r => r["EmployementType"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("EmploymentTypeName", pkValue_Local));
            }
            foreach (DataRow row in _dtGrade.Rows)
            {
                string pkId_Local = row["GradeId"].ToString();
                String pkValue_Local = row["GradeName"].ToString();
                DtLateEarly.Rows.Cast<DataRow>().Where(r => r["Grade"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("GradeName", pkValue_Local));
            }

            // One pass per mail day, from FromDatetemp through FromDate inclusive. FromDatetemp
            // moves forward one day at the end of each pass.
            while (FromDatetemp <= FromDate)
            {

                // Picks the current day's rows by AttendanceDate. When none match, dtt stays an
                // empty table with no columns, and the loops below do nothing.
                DataRow[] result = DtLateEarly.Select("AttendanceDate='" + FromDatetemp.ToString("yyyy-MM-dd ") + " 00:00'");
                DataTable dtt = new DataTable();
                if (result.Length> 0)
                {
                    dtt = result.CopyToDataTable();
                }
                // The count logged is the number of late or early rows for this day, before any
                // rows without an address are skipped.
                WriteLogs("total Late\\Early Mail count for Date " + FromDatetemp.ToString("dd-MMM-yyyy") + ":" + dtt.Rows.Count);

                // A fresh template for each day: the header row plus one value row whose
                // $$Column$$ placeholders are filled per employee.
                string memoLateEarlyTable = "<table cellpadding='2' cellspacing='2'>" + columnname + columnvalue + "</table>";
                bool IsSendAllAttendanceMail;
                // Individual employee mails depend on SendMailLateEarly. The manager summary below
                // does not.
                if (Convert.ToBoolean(objDataCollectorService.SendMailLateEarly))
                {
                    foreach (DataRow dr in dtt.Rows)
                    {
                        // A copy of the day's template is taken for each employee, so one
                        // employee's values never carry over to the next.
                        string memoAllEmpTexttemp = memoLateEarlyTable;
                        string EmployeeId = dr["EmployeeId"].ToString();
                        string strEmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                        string strEmployeeName = Convert.ToString(dr["EmployeeName"]);
                        WriteLogs("Send Late\\Early for EmployeeCode-" + strEmployeeCode + " FromDate " + FromDatetemp.ToString() + " to ToDate " + FromDate.ToString());

                        // Employees without an email address are skipped; only the log line above
                        // records them.
                        string empMail = employeeDAL.GetEmployeeeMailByEmployeeId(EmployeeId, "");

                        if (!string.IsNullOrWhiteSpace(empMail))
                        {
                            // Every column of the row is substituted. Columns that are not in the
                            // template find no placeholder and change nothing.
                            foreach (DataColumn dc in dtt.Columns)
                            {
                                string cellValue = dr[dc.ColumnName].ToString();
                                if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                                {
                                    cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                                }
                                else if (dc.ColumnName == "AttendanceDate")
                                {
                                    // Dates are shown as dd-MMM-yyyy, without a time.
                                    cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                                }
                                else if (dc.ColumnName == "StatusCode")
                                {
                                    // Fraction characters in status codes are spelled out as
                                    // "3/4", "1/2" and "1/4".
                                    cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                else if (dc.ColumnName == "Designation")
                                {
                                    // Id columns display the names filled in earlier.
                                    cellValue = dr["DesignationsName"].ToString();
                                }
                                else if (dc.ColumnName == "EmployementType")
                                {
                                    cellValue = dr["EmploymentTypeName"].ToString();
                                }
                                else if (dc.ColumnName == "Grade")
                                {
                                    cellValue = dr["GradeName"].ToString();
                                }
                                memoAllEmpTexttemp = memoAllEmpTexttemp.Replace("$$" + dc.ColumnName + "$$", cellValue);
                            }





                            // The body is the configured intro text, a newline, the filled table,
                            // and then the signature with line feeds turned into <br>.
                            var memoAllEmpText = masterDetail.MemoLateEarlyText + System.Environment.NewLine + memoAllEmpTexttemp;
                            // Fills $$EmployeeCode$$, $$EmployeeName$$ and $$AttendanceDate$$ in
                            // the subject for this employee and day.
                            string memoLateEarlySubject = masterDetail.MemoLateEarlySubject.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName).Replace("$$AttendanceDate$$", FromDatetemp.ToString("dd-MMM-yyyy"));
                            String memoAllEmpSignature1 = masterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                            memoAllEmpText = memoAllEmpText + Environment.NewLine + memoAllEmpSignature1;

                            // The returned status text is only written to the log.
                            string SendMailStatus = CommonFunction.SendmailString(smtpMailSetting.SenderEmail, smtpMailSetting.HostName, Convert.ToInt32(smtpMailSetting.SMTPPort), Convert.ToBoolean(smtpMailSetting.EnableSSL), smtpMailSetting.SenderEmailUserName, smtpMailSetting.SenderEmailPassword, empMail, memoLateEarlySubject, memoAllEmpText, "", true, false);
                            WriteLogs("{" + DateTime.Now + "}Send Mail To Email toMailId-" + empMail + "---->" + SendMailStatus);
                        }
                    }
                }
                WriteLogs("Send mail To Reporting Manager for Late Coming/ Early Going for Date " + FromDatetemp.ToString("dd-MMM-yyyy") + " IsSendMailToReportingManager-" + IsSendMailToReportingManager.ToString() + " and Employee Count-" + dtt.Rows.Count.ToString());

                // Manager summary: collects the day's employee ids, asks for the distinct
                // reporting managers behind them, and sends each manager one CSV of their
                // reportees for this day.
                if (IsSendMailToReportingManager && dtt.Rows.Count > 0)
                {
                    string tempEmployeeIds1 = "";
                    WriteLogs("{" + DateTime.Now + "}Send mail To Reporting Manager for Late Coming/ Early Going for Date " + FromDatetemp.ToString("dd-MMM-yyyy") + "Started for account -" );
                    foreach (DataRow dr in dtt.Rows)
                    {
                        // Ids are joined with a comma after each one.
                        tempEmployeeIds1 += dr["EmployeeId"].ToString().Trim() + ",";
                    }

                    if (string.IsNullOrWhiteSpace(tempEmployeeIds1))
                    {
                        continue;
                    }
                    if (tempEmployeeIds1.EndsWith(","))
                    {
                        // Removes the trailing comma so the list fits an IN (...) lookup; "4,7,"
                        // becomes "4,7".
                        tempEmployeeIds1 = tempEmployeeIds1.Remove(tempEmployeeIds1.LastIndexOf(","));
                    }

                    // Returns one row per distinct reporting manager of the listed employees.
                    DataTable dtDistinctReportToIds = employeeDAL.GetDistinctReportToIdsEmailDataTable(tempEmployeeIds1, "");


                    WriteLogs("{" + DateTime.Now + "}Total Reporting Manager - " + dtDistinctReportToIds.Rows.Count.ToString());
                    foreach (DataRow drDistinctReportToId in dtDistinctReportToIds.Rows)
                    {
                        string tempReportingManagerId = drDistinctReportToId["ReportingManagerId"].ToString();
                        // The reportee list comes from the database for that manager, not from the
                        // day's rows.
                        string tempEmployeeIds2 = employeeDAL.GetDistinctEmployeeidsByReportingManagerId(tempReportingManagerId, "");
                        WriteLogs("{" + DateTime.Now + "}ReportingManagerId - " + tempReportingManagerId+ " and TotalReporteeEmployee-" + tempEmployeeIds2.Split(new[] { ',' }).Length.ToString());



                        StringBuilder strData = new StringBuilder();
                        // The first CSV line is the header list built from the template, including
                        // its trailing comma.
                        strData.AppendLine(columns);

                        // The filter keeps only those reportees who appear in this day's late or
                        // early rows.
                        foreach (DataRow row in dtt.Select("EmployeeId in (" + tempEmployeeIds2 + ")"))
                        {

                            string fullSelectableFormat2 = fullSelectableFormat;
                            foreach (DataColumn dc in dtt.Columns)
                            {
                                string cellValue = "";
                                cellValue = row[dc.ColumnName].ToString();
                                if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                                {
                                    cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                                }
                                else if (dc.ColumnName == "AttendanceDate")
                                {
                                    cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                                }
                                else if (dc.ColumnName == "StatusCode")
                                {
                                    cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                else if (dc.ColumnName == "Designation")
                                {
                                    cellValue = row["DesignationsName"].ToString();
                                }
                                else if (dc.ColumnName == "EmployementType")
                                {
                                    cellValue = row["EmploymentTypeName"].ToString();
                                }
                                else if (dc.ColumnName == "Grade")
                                {
                                    cellValue = row["GradeName"].ToString();
                                }
                                // Same value formatting as the employee mail, but written into the
                                // comma-separated row pattern, giving one CSV line per reportee.
                                fullSelectableFormat2 = fullSelectableFormat2.Replace("$$" + dc.ColumnName + "$$", cellValue);
                            }
                            strData.AppendLine(fullSelectableFormat2);
                        }


                        // Files go to an OutPutFile folder under the application base directory.
                        // The folder is not created here, so it must already exist.
                        string pathFiles = AppDomain.CurrentDomain.BaseDirectory + "OutPutFile";
                        // The name is a timestamp to the second, an underscore and the manager id.
                        var csv = pathFiles + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + tempReportingManagerId + ".csv";
                        String memoAllEmpSignature = masterDetail.MemoAllEmpSignature.Replace("\n", "<br>");

                        // If a file with the same name already exists, it is kept and attached as
                        // it is.
                        if (!File.Exists(csv))
                        {
                            File.WriteAllText(csv, strData.ToString());
                        }
                        // The manager's address is looked up through GetEmployeeEmailByEmployeeId.
                        // Employee mails above use GetEmployeeeMailByEmployeeId instead.
                        string empMail = employeeDAL.GetEmployeeEmailByEmployeeId(tempReportingManagerId, "");

                        string strSubject = "Employee Attendance Summary Late\\Early By-" + FromDatetemp.ToString("dd-MMM-yyyy");
                        WriteLogs("{" + DateTime.Now + "}SendMail to Manager eMailId-" + empMail);
                        if (!string.IsNullOrWhiteSpace(empMail))
                        {
                            // The signature alone forms the body, and the CSV path is passed as
                            // the attachment.
                            CommonFunction.SendmailWithAttachment(smtpMailSetting.SenderEmail, smtpMailSetting.HostName, Convert.ToInt32(smtpMailSetting.SMTPPort), Convert.ToBoolean(smtpMailSetting.EnableSSL), smtpMailSetting.SenderEmailUserName, smtpMailSetting.SenderEmailPassword, empMail, strSubject, memoAllEmpSignature, null, csv, smtpMailSetting.DisplayName, false, false,"","");
                        }
                    }
                }
                IsSendAllAttendanceMail = false;
                // The missed-punch notice is controlled by the
                // IsSendMailNotificationForMissedOutPunch app setting. A missing setting means
                // off; any value other than true or false makes Convert.ToBoolean throw.
                if (System.Configuration.ConfigurationManager.AppSettings["IsSendMailNotificationForMissedOutPunch"] != null)
                {
                    IsSendAllAttendanceMail = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsSendMailNotificationForMissedOutPunch"]);
                }

                if (IsSendAllAttendanceMail)
                {
                    // Same per-day selection as above, applied to the missed-punch table.
                    DataRow[] resultMissedOutPunch = DtMissedOutPunch.Select("AttendanceDate='" + FromDatetemp.ToString("yyyy-MM-dd ") + " 00:00'");
                    DataTable dttMissedOutPunch = new DataTable();
                    if (resultMissedOutPunch.Length > 0)
                    {
                        dttMissedOutPunch = resultMissedOutPunch.CopyToDataTable();
                    }
                    foreach (DataRow dr in dttMissedOutPunch.Rows)
                    {
                        string EmployeeId = dr["EmployeeId"].ToString();
                        string strEmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                        string strEmployeeName = Convert.ToString(dr["EmployeeName"]);
                        string strCompanySName = Convert.ToString(dr["CompanySName"]);
                        string strDepartmentSName = Convert.ToString(dr["DepartmentSName"]);
                        string strCategorySName = Convert.ToString(dr["CategorySName"]);

                        string empMail = employeeDAL.GetEmployeeeMailByEmployeeId(EmployeeId, "");
                        // The body starts with an attendance-date line, followed by the
                        // MemoMissedPunchText template with the employee code and name filled in.
                        string MailMsg = "Attendance Date:-" + FromDatetemp.ToString("dd-MMM-yyyy") + System.Environment.NewLine + masterDetail.MemoMissedPunchText.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName);
                        CommonFunction.SendmailString(smtpMailSetting.SenderEmail, smtpMailSetting.HostName, Convert.ToInt32(smtpMailSetting.SMTPPort), Convert.ToBoolean(smtpMailSetting.EnableSSL), smtpMailSetting.SenderEmailUserName, smtpMailSetting.SenderEmailPassword, empMail, masterDetail.MemoMissedPunchSubject.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName), MailMsg, "", true, false);

                    }


                }


                // Moving the date forward here is what ends the while loop.
                FromDatetemp = FromDatetemp.AddDays(1);
            }

            // Stores today's date as the new last run, both in settings and in
            // SendMailLateEarlyLastRun, and reloads objDataCollectorService2.
            SaveLastRunSettings("SendMailLateEarlyLastRun", DateTime.Now.ToString("yyyy-MM-dd"));
            WriteLogs("SendMailLateComingEarlyGoing End");

        }

        /// <summary>
        /// All-employee mail handler. It needs SendMailAll on and the configured time reached. It
        /// then runs if CommonFunction.DateDiff puts SendMailAllLastRun more than one day back and
        /// no run is flagged.
        /// </summary>
        public void timer1_SendMailAllEmployee(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                    // Reads the cached settings, which SaveLastRunSettings refreshes after each
                    // run.
                    if (Convert.ToBoolean(objDataCollectorService2.SendMailAll))
                    {
                        if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailAllSchedule))
                        {
                            if (CommonFunction.DateDiff(DateInterval.Day, SendMailAllLastRun, DateTime.Now) > 1 && !IsSendAllEmployeeMailRunning)
                            {
                                IsSendAllEmployeeMailRunning = true;
                                SendMailToAllEmployees();
                                IsSendAllEmployeeMailRunning = false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    IsSendAllEmployeeMailRunning = false;
                    WriteLogs("Error timer_SyncImportEmployeeLeaveEntryTimer-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);

                }
            }
        }
        /// <summary>
        /// Same structure as the late/early job, with three differences. It mails every employee's
        /// daily row, takes its start from the in-memory SendMailAllLastRun, and catches errors per
        /// employee and per manager so that one failure does not stop the rest.
        /// </summary>
        public void SendMailToAllEmployees()
        {
            WriteLogs("SendMailToAllEmployees Started");
            EmployeeDAL employeeDAL = new EmployeeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            string tempEmployeeIds = "", tempDepartmentIds = "";
              string tempLocationIds = "";

            AttendanceLogDAL attendanceLogDAL = new AttendanceLogDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

            // Starts from the static last-run value set in OnRestart or SaveLastRunSettings, not
            // from the settings table.
            DateTime FromDatetemp = SendMailAllLastRun;
            DateTime FromDate = DateTime.Now.Date;
            if (FromDatetemp.Year == 1900 || FromDatetemp.Year == 3000)
            {
                FromDatetemp = DateTime.Now.AddDays(-5);
            }
            FromDatetemp = Convert.ToDateTime(FromDatetemp);
            // Recalculation starts one day before the last-run day.
            DateTime FromDateFrom = Convert.ToDateTime(FromDatetemp).AddDays(-1);

            DateTime ToDate = DateTime.Now.Date;

            SettingsDAL objSettingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            bool IncludeLastRunAutoMailer = Convert.ToBoolean(objDataCollectorService2.IsIncludeLastRunAutoMailer);
            bool SendMailReportToAll = Convert.ToBoolean(objDataCollectorService2.IsIncludeCurrentDayInMailer);

            // Excluding the last-run day moves only the mail start forward by one day. The
            // recalculation start stays one day before the last run.
            if (!IncludeLastRunAutoMailer)
            {
                
                FromDatetemp = Convert.ToDateTime(FromDatetemp);

                FromDatetemp = FromDatetemp.AddDays(1);
            }
            // Without the current day, the last mail day is yesterday, while recalculation still
            // runs through today.
            if (!SendMailReportToAll)
            {
                FromDate = FromDate.AddDays(-1);
            }
            // With the current day, mailing and recalculation both cover today only.
            if (SendMailReportToAll)
            {
               FromDate = DateTime.Now.Date;
                    ToDate = FromDateFrom = DateTime.Now.Date;
                FromDateFrom = DateTime.Now.Date;
                FromDatetemp = DateTime.Now.Date;

            }

            WriteLogs("{" + DateTime.Now + "} Sending mail for AllEmployees FromDate - " + FromDateFrom.ToString("yyyy-MM-dd") + " and ToDate - " + ToDate.ToString("yyyy-MM-dd"));
           
                (tempEmployeeIds, tempDepartmentIds, tempLocationIds) = employeeDAL.GetEmployeeIdsDepartmentIds("", "");

            string EmployeeIds = tempEmployeeIds; string DepartmentIds = tempDepartmentIds; string LocationIds = tempLocationIds;
            AttMonthDAL attMonthDAL = new AttMonthDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

            // Same lock check as the late/early job: a locked range skips recalculation and the
            // mails use stored attendance.
            if (attMonthDAL.IsAttendanceLocked(FromDateFrom.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), 0, ""))
            {
                WriteLogs("Message - Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
            }
            else
            {
                if (FromDateFrom.Year.Equals(1900))
                {
                    FromDateFrom = DateTime.Now.AddMonths(-1);
                }
                WriteLogs(" Start Calculating Attendance");
                // Unlike the late/early job, this calculator gets its own TenantDbContext and
                // admin SystemUser.
                CalculateAttendance calculateAttendance = new CalculateAttendance(FromDateFrom.ToString("yyyy-MM-dd") + " 00:00:01", ToDate.ToString("yyyy-MM-dd") + " 23:59:59", DepartmentIds, EmployeeIds, "NonPushService", LocationIds, "", new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

                foreach (string strEmpId in EmployeeIds.Split(new[] { ',' }))
                {
                    if (strEmpId != "")
                        calculateAttendance.CalculateEmployeeAttendance(FromDateFrom.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), strEmpId, false, "");
                }
                WriteLogs("{" + DateTime.Now + "} End Calculating Attendance");
            }


            DataTable empData = new DataTable();

            SMTPMailSetting smtpMailSetting = settingsDAL.GetMailSettingsDetails("");

            MasterDetail masterDetail = settingsDAL.GetMasterSettingsDetails("");
            WriteLogs("{" + DateTime.Now + "}SendMailToAllEmployees Details Fetched.");
            DataGridDAL datagridDAL = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // No status filter here: every attendance row in the window is selected.
            string cDate = "AttendanceDate between #" + FromDatetemp.ToString("yyyy-MM-dd") + " 00:00# and #" + FromDate.ToString("yyyy-MM-dd") + " 23:59:59#";
            WriteLogs("{" + DateTime.Now + "}" + cDate);

            DataTable dtAttendance = datagridDAL.getDataGridRecords("AttendanceLogs", cDate, FromDatetemp.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");

            // The columns come from the send-in-mail template rather than the customize-report
            // template used by the late/early and absent jobs.
            DataTable attReportDesignTemplet = settingsDAL.GetAttendanceSendInMailDetails_DataTable();

            string columnname = "<tr style='background-color:gray'>", columnvalue = "<tr>";

            string columns = "", fullSelectableFormat = "";

            foreach (DataRow drCheck in attReportDesignTemplet.Rows)
            {
                string strField = drCheck["Field"].ToString();
                string tbl = strField.Split(new[] { '$' })[1].ToString();
                string tbl2 = strField.Split(new[] { '$' })[2].ToString();
                columns = columns + tbl2 + ",";
                fullSelectableFormat = fullSelectableFormat + "$$" + tbl + "$$,";
                columnname = columnname + "<th style='border: 1px solid black;'>" + tbl2 + "</th>";
                columnvalue = columnvalue + "<td style='border: 1px solid black;'>$$" + tbl + "$$</td>";


            }
            columnname += "</tr>";
            columnvalue += "</tr>";
            DesignationDAL designationDAL = new DesignationDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtDesignation = designationDAL.GetDesignations();
            EmploymentTypeDAL employmentTypeDAL = new EmploymentTypeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtEmploymentType = employmentTypeDAL.GetEmploymentType();
            GradeDAL gradeDAL = new GradeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtGrade = gradeDAL.GetGrade();
            dtAttendance.Columns.Add("DesignationsName");
            dtAttendance.Columns.Add("EmploymentTypeName");
            dtAttendance.Columns.Add("GradeName");
            foreach (DataRow row in _dtDesignation.Rows)
            {


                string pkId_Local = row["DesignationId"].ToString();
                String pkValue_Local = row["DesignationsName"].ToString();
                dtAttendance.Rows.Cast<DataRow>().Where(r => r["Designation"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("DesignationsName", pkValue_Local));
            }
            foreach (DataRow row in _dtEmploymentType.Rows)
            {
                string pkId_Local = row["EmploymentTypeId"].ToString();
                String pkValue_Local = row["EmploymentTypeName"].ToString();
                dtAttendance.Rows.Cast<DataRow>().Where(r => r["EmployementType"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("EmploymentTypeName", pkValue_Local));
            }
            foreach (DataRow row in _dtGrade.Rows)
            {
                string pkId_Local = row["GradeId"].ToString();
                String pkValue_Local = row["GradeName"].ToString();
                dtAttendance.Rows.Cast<DataRow>().Where(r => r["Grade"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("GradeName", pkValue_Local));
            }
            // One pass per mail day, inclusive, advanced at the bottom of the loop.
            while (FromDatetemp <= FromDate)
            {

                DataRow[] result = dtAttendance.Select("AttendanceDate='" + FromDatetemp.ToString("yyyy-MM-dd ") + " 00:00'");
                WriteLogs("{" + DateTime.Now + "}total All  Employees Mail count for Date " + FromDatetemp.ToString("dd-MMM-yyyy") + ":" + result.Length);

                DataTable dtt = new DataTable();
                if (result.Length > 0)
                {
                    dtt = result.CopyToDataTable();
                }
                WriteLogs("total All  Employees Mail count for Date " + FromDatetemp.ToString("dd-MMM-yyyy") + ":" + dtt.Rows.Count);

                string memoAllEmpTable = "<table cellpadding='2' cellspacing='2'>" + columnname + columnvalue + "</table>";

                // A try/catch around each row means an employee whose row fails to format or send
                // is logged through WriteErrorlog, and the loop moves on.
                foreach (DataRow dr in dtt.Rows)
                {
                    try
                    {


                        string memoAllEmpTexttemp = memoAllEmpTable;
                        string EmployeeId = dr["EmployeeId"].ToString();
                        string strEmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                        string strEmployeeName = Convert.ToString(dr["EmployeeName"]);
                        WriteLogs("{" + DateTime.Now + "}SendMailToAllEmployee for EmployeeCode-" + strEmployeeCode + " FromDate " + FromDatetemp.ToString() + " to ToDate " + FromDate.ToString());
                        string empMail = employeeDAL.GetEmployeeeMailByEmployeeId(EmployeeId, "");
                        // The continue inside the try moves straight to the next employee.
                        if (string.IsNullOrWhiteSpace(empMail))
                        {
                            continue;
                        }
                        string memoAllEmpText = "";
                        // Iterates dtAttendance's columns. dtt was copied from it, so both have
                        // the same column set.
                        foreach (DataColumn dc in dtAttendance.Columns)
                        {
                            string cellValue = dr[dc.ColumnName].ToString();
                            if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                            {
                                cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                            }

                            else if (dc.ColumnName == "AttendanceDate")
                            {
                                cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                            }
                            else if (dc.ColumnName == "StatusCode")
                            {
                                cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                            }
                            else if (dc.ColumnName == "Designation")
                            {
                                cellValue = dr["DesignationsName"].ToString();
                            }
                            else if (dc.ColumnName == "EmployementType")
                            {
                                cellValue = dr["EmploymentTypeName"].ToString();
                            }
                            else if (dc.ColumnName == "Grade")
                            {
                                cellValue = dr["GradeName"].ToString();
                            }
                            memoAllEmpTexttemp = memoAllEmpTexttemp.Replace("$$" + dc.ColumnName + "$$", cellValue);
                        }

                        // Uses the MemoAllEmpText intro, with the same layout as the late/early
                        // body: intro, table, signature.
                        memoAllEmpText = masterDetail.MemoAllEmpText + System.Environment.NewLine + memoAllEmpTexttemp;
                        string memoAllEmpSubject = masterDetail.MemoAllEmpSubject.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName).Replace("$$AttendanceDate$$", FromDatetemp.ToString("dd-MMM-yyyy"));
                        String memoAllEmpSignature1 = masterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                        memoAllEmpText = memoAllEmpText + Environment.NewLine + memoAllEmpSignature1;

                        string SendMailStatus = CommonFunction.SendmailString(smtpMailSetting.SenderEmail, smtpMailSetting.HostName, Convert.ToInt32(smtpMailSetting.SMTPPort), Convert.ToBoolean(smtpMailSetting.EnableSSL), smtpMailSetting.SenderEmailUserName, smtpMailSetting.SenderEmailPassword, empMail, memoAllEmpSubject, memoAllEmpText, "", true, false);

                        WriteLogs("Send Mail To Email toMailId-" + empMail + "---->" + SendMailStatus);

                    }
                    catch (Exception ex)
                    {
                        WriteErrorlog(ex);
                    }


                }
                // The manager summary for this job is controlled by the SendMailReportToAbsent
                // setting, which is read from settings again for every mail day.
                if (Convert.ToBoolean(settingsDAL.GetSettingsScalerBool("DataCollectorService", "SendMailReportToAbsent", "")) && dtt.Rows.Count > 0)
                {
                    string tempAllEmployeeIds = "";
                    WriteLogs("{" + DateTime.Now + "}Send mail To Reporting Manager for absenteeism for Date " + FromDatetemp.ToString("dd-MMM-yyyy"));
                    foreach (DataRow dr in dtt.Rows)
                    {
                        tempAllEmployeeIds += dr["EmployeeId"].ToString().Trim() + ",";
                    }

                    if (string.IsNullOrWhiteSpace(tempAllEmployeeIds))
                    {
                        continue;
                    }
                    if (tempAllEmployeeIds.EndsWith(","))
                    {
                        tempAllEmployeeIds = tempAllEmployeeIds.Remove(tempAllEmployeeIds.LastIndexOf(","));
                    }

                    // Same reporting-manager expansion as the late/early job, here covering all of
                    // the day's employees.
                    DataTable dtDistinctReportToIds = employeeDAL.GetDistinctReportToIdsEmailDataTable(tempAllEmployeeIds, "");


                    WriteLogs("{" + DateTime.Now + "}Total Reporting Manager - " + dtDistinctReportToIds.Rows.Count.ToString());
                    foreach (DataRow drDistinctReportToId in dtDistinctReportToIds.Rows)
                    {
                        string tempReportingManagerId = drDistinctReportToId["ReportingManagerId"].ToString();
                        string tempEmployeeIds2 = employeeDAL.GetDistinctEmployeeidsByReportingManagerId(tempReportingManagerId, "");
                        WriteLogs("{" + DateTime.Now + "}ReportingManagerId - " + tempReportingManagerId + " and TotalReporteeEmployee-" + tempEmployeeIds2.Split(new[] { ',' }).Length.ToString());

                        StringBuilder strData = new StringBuilder();
                        strData.AppendLine(columns);

                        foreach (DataRow row in dtt.Select("EmployeeId in (" + tempEmployeeIds2 + ")"))
                        {

                            string fullSelectableFormat2 = fullSelectableFormat;
                            foreach (DataColumn dc in dtt.Columns)
                            {
                                string cellValue = "";
                                cellValue = row[dc.ColumnName].ToString();
                                if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                                {
                                    cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                                }
                                else if (dc.ColumnName == "AttendanceDate")
                                {
                                    cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                                }
                                else if (dc.ColumnName == "StatusCode")
                                {
                                    cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                else if (dc.ColumnName == "Designation")
                                {
                                    cellValue = row["DesignationsName"].ToString();
                                }
                                else if (dc.ColumnName == "EmployementType")
                                {
                                    cellValue = row["EmploymentTypeName"].ToString();
                                }
                                else if (dc.ColumnName == "Grade")
                                {
                                    cellValue = row["GradeName"].ToString();
                                }
                                fullSelectableFormat2 = fullSelectableFormat2.Replace("$$" + dc.ColumnName + "$$", cellValue);
                            }
                            strData.AppendLine(fullSelectableFormat2);
                        }


                        // Writing the file and sending the mail sit in their own try. A failure
                        // for one manager is logged and the next manager is still processed.
                        try
                        {
                            string pathFiles = AppDomain.CurrentDomain.BaseDirectory + "OutPutFile";
                            var csv = pathFiles + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + tempReportingManagerId + ".csv";

                            String memoAllEmpSignature = masterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                            WriteLogs("{" + DateTime.Now + "} Start Writing Data to File");
                            if (!File.Exists(csv))
                            {
                                File.WriteAllText(csv, strData.ToString());
                            }
                            WriteLogs("{" + DateTime.Now + "} End Writing Data to File");
                            string empMail = employeeDAL.GetEmployeeEmailByEmployeeId(tempReportingManagerId, "");
                            // The subject carries the mail day only; the body is the signature.
                            string strSubject = "Employee Attendance Summary-" + FromDatetemp.ToString("dd-MMM-yyyy");
                            WriteLogs("{" + DateTime.Now + "}SendMail to Manager eMailId-" + empMail);
                            if (!string.IsNullOrWhiteSpace(empMail))
                            {

                                CommonFunction.SendmailWithAttachment(smtpMailSetting.SenderEmail, smtpMailSetting.HostName, Convert.ToInt32(smtpMailSetting.SMTPPort), Convert.ToBoolean(smtpMailSetting.EnableSSL), smtpMailSetting.SenderEmailUserName, smtpMailSetting.SenderEmailPassword, empMail, strSubject, memoAllEmpSignature, null, csv, smtpMailSetting.DisplayName, false, false, "", "");
                            }
                        }
                        catch (Exception ex)
                        {
                            WriteErrorlog(ex);

                        }
                    }
                }
                FromDatetemp = FromDatetemp.AddDays(1);
            }
            // Recorded even when some individual mails failed, because those failures were caught
            // above.
            SaveLastRunSettings("SendMailAllLastRun", DateTime.Now.ToString("yyyy-MM-dd"));
            WriteLogs("{" + DateTime.Now + "}SendMailToAllEmployee End");

        }
        /// <summary>
        /// Writes the exception at Info level with a timestamp and an "Error -" prefix, without the
        /// ERROR tag that WriteLogs adds.
        /// </summary>
        private  void WriteErrorlog(Exception ex)
        {
            PushCollectorlog.Info("{" + DateTime.Now + "}Error -" + ex.Message + Environment.NewLine + ex.StackTrace);
        }
        /// <summary>
        /// Absentee mail handler. It uses the same gate as the late/early handler, with
        /// SendMailAbsentSchTime and SendMailAbsentLastRun.
        /// </summary>
        public void timer1_SendMailAbsentEmployee(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {

                    if (DateTime.Now >= Convert.ToDateTime(objDataCollectorService2.SendMailAbsentSchTime))
                    {
                        if (CommonFunction.DateDiff(DateInterval.Day, SendMailAbsentLastRun, DateTime.Now) > 1 && !IsAbsentMailRunning)
                        {
                            IsAbsentMailRunning = true;
                            SendMailToAbsentees();
                            IsAbsentMailRunning = false;
                        }
                        
                    }
                }
                catch (Exception ex)
                {
                    IsAbsentMailRunning = false;
                    WriteLogs("Error timer_SyncImportEmployeeLeaveEntryTimer-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);

                }
            }
        }
        /// <summary>
        /// Follows the same flow as SendMailLateComingEarlyGoing, but selects rows flagged Absent
        /// and sorts each day's rows by Location. It fills the MemoAbsent templates and uses an
        /// Absenteeism subject for the manager CSV.
        /// </summary>
        private void SendMailToAbsentees()
        {
            WriteLogs("{" + DateTime.Now + "}SendMailToAbsentees Started");
            EmployeeDAL employeeDAL = new EmployeeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataCollectorService objDataCollectorService = settingsDAL.GetDataCollectorServiceDetails("");


            WriteLogs("{" + DateTime.Now + "}Fetch DataCollectorService Details");
            // Manager summaries for absentees follow SendMailReportToAbsent.
            bool IsSendMailToReportingManager = Convert.ToBoolean(settingsDAL.GetSettingsScalerBool("DataCollectorService", "SendMailReportToAbsent", ""));

            string tempEmployeeIds = "", tempDepartmentIds = "";
          string  tempLocationIds = "";
            AttendanceLogDAL attendanceLogDAL = new AttendanceLogDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // The start is read from the settings text, not from the static SendMailAbsentLastRun.
            DateTime FromDatetemp = Convert.ToDateTime(objDataCollectorService.SendMailAbsentLastRun.Replace("Last Run at ", ""));
            DateTime FromDate = DateTime.Now.Date;
            if (FromDatetemp.Year == 1900 || FromDatetemp.Year == 3000)
            {
                FromDatetemp = DateTime.Now.AddDays(-5);
            }

            FromDatetemp = Convert.ToDateTime(FromDatetemp);
            DateTime FromDateFrom = FromDatetemp.AddDays(-1);

            DateTime ToDate = DateTime.Now.Date;
            

            SettingsDAL objSettingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            bool SendMailReportToAll = false;

            SMTPMailSetting smtpMailSetting = settingsDAL.GetMailSettingsDetails("");

            MasterDetail masterDetail = settingsDAL.GetMasterSettingsDetails("");
            WriteLogs("{" + DateTime.Now + "}SendMailToAbsentees Details Fetched.");

            SendMailReportToAll = Convert.ToBoolean(objDataCollectorService.IsIncludeCurrentDayInMailer);
            bool IncludeLastRunAutoMailer = Convert.ToBoolean(objDataCollectorService.IsIncludeLastRunAutoMailer);

            // The date window rules match SendMailToAllEmployees. Excluding the last-run day moves
            // only the mail start. Excluding today ends mailing yesterday, while recalculation
            // still reaches today.
            if (!IncludeLastRunAutoMailer)
            {
                FromDatetemp = Convert.ToDateTime(FromDatetemp);
                FromDatetemp = FromDatetemp.AddDays(1);
            }
            if (!SendMailReportToAll)
            {
                FromDate = FromDate.AddDays(-1);
            }
            if (SendMailReportToAll)
            {
                FromDate = DateTime.Now.Date;
                ToDate = FromDateFrom = DateTime.Now.Date;
                FromDateFrom = DateTime.Now.Date;
                FromDatetemp = DateTime.Now.Date;
            }

            WriteLogs("{" + DateTime.Now + "} Sending mail for Absentees FromDate - " + FromDateFrom.ToString("yyyy-MM-dd") + " and ToDate - " + ToDate.ToString("yyyy-MM-dd"));

            (tempEmployeeIds, tempDepartmentIds, tempLocationIds) = employeeDAL.GetEmployeeIdsDepartmentIds("", "");

            string EmployeeIds = tempEmployeeIds;string DepartmentIds = tempDepartmentIds;string LocationIds = tempLocationIds;
            AttMonthDAL attMonthDAL = new AttMonthDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            if (attMonthDAL.IsAttendanceLocked(FromDateFrom.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), 0, ""))
            {
                WriteLogs("{" + DateTime.Now + "}Message - Recalculation cannot occured. Since,Attendance month is locked for the selected date range");
            }
            else
            {
                if (FromDateFrom.Year.Equals(1900))
                {
                    FromDateFrom = DateTime.Now.AddMonths(-1);
                }
                WriteLogs("{" + DateTime.Now + "} Start Calculating Attendance");
                CalculateAttendance calculateAttendance = new CalculateAttendance(FromDateFrom.ToString("yyyy-MM-dd") + " 00:00:01", ToDate.ToString("yyyy-MM-dd") + " 23:59:59", DepartmentIds, EmployeeIds, "NonPushService", LocationIds, "", new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

                foreach (string strEmpId in EmployeeIds.Split(new[] { ',' }))
                {
                    if (strEmpId != "")
                        calculateAttendance.CalculateEmployeeAttendance(FromDateFrom.ToString("yyyy-MM-dd"), ToDate.ToString("yyyy-MM-dd"), strEmpId, false, "");
                }
                WriteLogs("{" + DateTime.Now + "} End Calculating Attendance");
            }
            DataTable empData = new DataTable();

            WriteLogs("{" + DateTime.Now + "}SendMailToAbsentees Details Fetched. FromeDate-" + FromDatetemp.ToString() + " and ToDate-" + FromDate.ToString() + " and LastRun-" + objDataCollectorService.SendMailAbsentLastRun.Replace("Last Run at ", ""));
            DataGridDAL datagridDAL = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // The filter keeps rows with Absent=1 in the mail window.
            string strABsent = "AttendanceDate between #" + FromDatetemp.ToString("yyyy-MM-dd") + " 00:00# and #" + FromDate.ToString("yyyy-MM-dd") + " 23:59:59# and Absent=1 ";

            DataTable dtAttendance = datagridDAL.getDataGridRecords("AttendanceLogs", strABsent, FromDatetemp.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"), "");
            DataTable dtReportDataTemplate = settingsDAL.GetAttendanceCustomizeReportSettingsDetails_DataTable("");
            string columnname = "<tr style='background-color:gray'>", columnvalue = "<tr>";


            string columns = "", fullSelectableFormat = "";

            foreach (DataRow drCheck in dtReportDataTemplate.Rows)
            {
                string strField = drCheck["Field"].ToString();
                string tbl = strField.Split(new[] { '$' })[1].ToString();
                string tbl2 = strField.Split(new[] { '$' })[2].ToString();
                columns = columns + tbl2 + ",";
                fullSelectableFormat = fullSelectableFormat + "$$" + tbl + "$$,";
                columnname = columnname + "<th style='border: 1px solid black;'>" + tbl2 + "</th>";
                columnvalue = columnvalue + "<td style='border: 1px solid black;'>$$" + tbl + "$$</td>";


            }
            columnname += "</tr>";
            columnvalue += "</tr>";
            DesignationDAL designationDAL = new DesignationDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtDesignation = designationDAL.GetDesignations();
            EmploymentTypeDAL employmentTypeDAL = new EmploymentTypeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtEmploymentType = employmentTypeDAL.GetEmploymentType();
            GradeDAL gradeDAL = new GradeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DataTable _dtGrade = gradeDAL.GetGrade();
            dtAttendance.Columns.Add("DesignationsName");
            dtAttendance.Columns.Add("EmploymentTypeName");
            dtAttendance.Columns.Add("GradeName");
            foreach (DataRow row in _dtDesignation.Rows)
            {


                string pkId_Local = row["DesignationId"].ToString();
                String pkValue_Local = row["DesignationsName"].ToString();
                dtAttendance.Rows.Cast<DataRow>().Where(r => r["Designation"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("DesignationsName", pkValue_Local));
            }
            foreach (DataRow row in _dtEmploymentType.Rows)
            {
                string pkId_Local = row["EmploymentTypeId"].ToString();
                String pkValue_Local = row["EmploymentTypeName"].ToString();
                dtAttendance.Rows.Cast<DataRow>().Where(r => r["EmployementType"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("EmploymentTypeName", pkValue_Local));
            }
            foreach (DataRow row in _dtGrade.Rows)
            {
                string pkId_Local = row["GradeId"].ToString();
                String pkValue_Local = row["GradeName"].ToString();
                dtAttendance.Rows.Cast<DataRow>().Where(r => r["Grade"].ToString() == pkId_Local).ToList().ForEach(r => r.SetField("GradeName", pkValue_Local));
            }
            while (FromDatetemp <= FromDate)
            {

                // Each day's rows, and below each manager's reportee rows, are sorted by Location
                // in ascending order.
                string sortExpression = "Location asc";
                DataRow[] result = dtAttendance.Select("AttendanceDate='" + FromDatetemp.ToString("yyyy-MM-dd ") + " 00:00'",sortExpression);
                WriteLogs("{" + DateTime.Now + "}total All  Employees Mail count for Date " + FromDatetemp.ToString("dd-MMM-yyyy") + ":" + result.Length);
                DataTable dtt = new DataTable();
                if (result.Length > 0)
                {
                    dtt = result.CopyToDataTable();
                }
                string memoAllEmpTable = "<table cellpadding='2' cellspacing='2'>" + columnname + columnvalue + "</table>";
                // Individual absentee mails depend on SendMailAbsent. The manager summary below
                // does not.
                if (Convert.ToBoolean(objDataCollectorService.SendMailAbsent))
                {
                    foreach (DataRow dr in dtt.Rows)
                    {
                        string memoAllEmpTexttemp = memoAllEmpTable;
                        string EmployeeId = dr["EmployeeId"].ToString();
                        string strEmployeeCode = Convert.ToString(dr["EmployeeCode"]);
                        string strEmployeeName = Convert.ToString(dr["EmployeeName"]);
                        WriteLogs("{" + DateTime.Now + "}SendMailToAbsentees for EmployeeCode-" + strEmployeeCode + " FromDate " + FromDatetemp.ToString() + " to ToDate " + FromDate.ToString());

                        string empMail = employeeDAL.GetEmployeeeMailByEmployeeId(EmployeeId, "");

                        if (!string.IsNullOrWhiteSpace(empMail))
                        {
                            string memoAllEmpText = "";
                            foreach (DataColumn dc in dtAttendance.Columns)
                            {
                                string cellValue = dr[dc.ColumnName].ToString();
                                if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                                {
                                    cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                                }

                                else if (dc.ColumnName == "AttendanceDate")
                                {
                                    cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                                }
                                else if (dc.ColumnName == "StatusCode")
                                {
                                    cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                else if (dc.ColumnName == "Designation")
                                {
                                    cellValue = dr["DesignationsName"].ToString();
                                }
                                else if (dc.ColumnName == "EmployementType")
                                {
                                    cellValue = dr["EmploymentTypeName"].ToString();
                                }
                                else if (dc.ColumnName == "Grade")
                                {
                                    cellValue = dr["GradeName"].ToString();
                                }
                                memoAllEmpTexttemp = memoAllEmpTexttemp.Replace("$$" + dc.ColumnName + "$$", cellValue);
                            }
                            // Unlike the other jobs, the intro text itself gets the employee code,
                            // name and date placeholders filled before the table is appended.
                            memoAllEmpText = masterDetail.MemoAbsentText.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName).Replace("$$AttendanceDate$$", FromDatetemp.ToString("dd-MMM-yyyy")) + System.Environment.NewLine + memoAllEmpTexttemp;
                            string memoAllEmpSubject = masterDetail.MemoAbsentSubject.Replace("$$EmployeeCode$$", strEmployeeCode).Replace("$$EmployeeName$$", strEmployeeName).Replace("$$AttendanceDate$$", FromDatetemp.ToString("dd-MMM-yyyy"));
                            String memoAllEmpSignature1 = masterDetail.MemoAllEmpSignature.Replace("\n", "<br>");
                            memoAllEmpText = memoAllEmpText + Environment.NewLine + memoAllEmpSignature1;

                            string SendMailStatus = CommonFunction.SendmailString(smtpMailSetting.SenderEmail, smtpMailSetting.HostName, Convert.ToInt32(smtpMailSetting.SMTPPort), Convert.ToBoolean(smtpMailSetting.EnableSSL), smtpMailSetting.SenderEmailUserName, smtpMailSetting.SenderEmailPassword, empMail, memoAllEmpSubject, memoAllEmpText, "", true, false);
                            WriteLogs("{" + DateTime.Now + "}Send Mail To Email toMailId-" + empMail + "---->" + SendMailStatus);

                        }
                    }
                }
                if (IsSendMailToReportingManager && dtt.Rows.Count > 0)
                {
                    string tempEmployeeIds1 = "";
                    WriteLogs("{" + DateTime.Now + "}Send mail To Reporting Manager for All Details for Date " + FromDatetemp.ToString("dd-MMM-yyyy") + "Started");
                    foreach (DataRow dr in dtt.Rows)
                    {
                        tempEmployeeIds1 += dr["EmployeeId"].ToString().Trim() + ",";
                    }

                    if (string.IsNullOrWhiteSpace(tempEmployeeIds1))
                    {
                        continue;
                    }
                    if (tempEmployeeIds1.EndsWith(","))
                    {
                        tempEmployeeIds1 = tempEmployeeIds1.Remove(tempEmployeeIds1.LastIndexOf(","));
                    }

                    DataTable dtDistinctReportToIds = employeeDAL.GetDistinctReportToIdsEmailDataTable(tempEmployeeIds1, "");


                    WriteLogs("{" + DateTime.Now + "}Total Reporting Manager - " + dtDistinctReportToIds.Rows.Count.ToString());
                    foreach (DataRow drDistinctReportToId in dtDistinctReportToIds.Rows)
                    {
                        string tempReportingManagerId = drDistinctReportToId["ReportingManagerId"].ToString();
                        string tempEmployeeIds2 = employeeDAL.GetDistinctEmployeeidsByReportingManagerId(tempReportingManagerId, "");
                        WriteLogs("{" + DateTime.Now + "}ReportingManagerId - " + tempReportingManagerId+ " and TotalReporteeEmployee-" + tempEmployeeIds2.Split(new[] { ',' }).Length.ToString());

                        StringBuilder strData = new StringBuilder();
                        strData.AppendLine(columns);

                        // The same Location sort is applied, so CSV lines are grouped by location.
                        foreach (DataRow row in dtt.Select("EmployeeId in (" + tempEmployeeIds2 + ")", sortExpression))
                        {

                            string fullSelectableFormat2 = fullSelectableFormat;
                            foreach (DataColumn dc in dtt.Columns)
                            {
                                string cellValue = "";
                                cellValue = row[dc.ColumnName].ToString();
                                if (dc.ColumnName == "TotalDuration" || dc.ColumnName == "Duration")
                                {
                                    cellValue = ConvertMinuteToProperFormat(Convert.ToDouble(cellValue));
                                }

                                else if (dc.ColumnName == "AttendanceDate")
                                {
                                    cellValue = Convert.ToDateTime(cellValue).ToString("dd-MMM-yyyy");
                                }
                                else if (dc.ColumnName == "StatusCode")
                                {
                                    cellValue = cellValue.Replace("¾", "3/4").Replace("½", "1/2").Replace("¼", "1/4");
                                }
                                else if (dc.ColumnName == "Designation")
                                {
                                    cellValue = row["DesignationsName"].ToString();
                                }
                                else if (dc.ColumnName == "EmployementType")
                                {
                                    cellValue = row["EmploymentTypeName"].ToString();
                                }
                                else if (dc.ColumnName == "Grade")
                                {
                                    cellValue = row["GradeName"].ToString();
                                }
                                fullSelectableFormat2 = fullSelectableFormat2.Replace("$$" + dc.ColumnName + "$$", cellValue);
                            }
                            strData.AppendLine(fullSelectableFormat2);
                        }

                        string pathFiles = AppDomain.CurrentDomain.BaseDirectory + "OutPutFile";
                        var csv = pathFiles + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + tempReportingManagerId + ".csv";

                        String memoAllEmpSignature = masterDetail.MemoAllEmpSignature.Replace("\n", "<br>");

                        if (!File.Exists(csv))
                        {
                            File.WriteAllText(csv, strData.ToString());
                        }
                        string empMail = employeeDAL.GetEmployeeEmailByEmployeeId(tempReportingManagerId, "");
                        string strSubject = "Employee Attendance Summary Absenteeism-" + FromDatetemp.ToString("dd-MMM-yyyy");
                        WriteLogs("{" + DateTime.Now + "}SendMail to Manager eMailId-" + empMail);
                        if (!string.IsNullOrWhiteSpace(empMail))
                        {
                            CommonFunction.SendmailWithAttachment(smtpMailSetting.SenderEmail, smtpMailSetting.HostName, Convert.ToInt32(smtpMailSetting.SMTPPort), Convert.ToBoolean(smtpMailSetting.EnableSSL), smtpMailSetting.SenderEmailUserName, smtpMailSetting.SenderEmailPassword, empMail, strSubject, memoAllEmpSignature, null, csv, smtpMailSetting.DisplayName, false, false, "", "");
                        }
                    }
                }
                FromDatetemp = FromDatetemp.AddDays(1);
            }

            // Records the run only after every day has been handled. An exception before this
            // point leaves the last run unchanged, so the job is tried again.
            SaveLastRunSettings("SendMailAbsentLastRun", DateTime.Now.ToString("yyyy-MM-dd"));

            WriteLogs("{" + DateTime.Now + "}SendMailToAbsentees End");


        }
        /// <summary>
        /// Saves a last-run date under the DataCollectorService section, copies it into the
        /// matching static field, and reloads the cached settings. Only the three names tested
        /// below update a field; any other name is only written to settings.
        /// </summary>
        public static void SaveLastRunSettings(string AppSettings, string LastrunDate)
        {
            SettingsDAL settingsDAL1 = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            settingsDAL1.UpdateSettingsScaler("DataCollectorService", AppSettings, LastrunDate, "");
            if (AppSettings == "SendMailAllLastRun")
            {
                // Convert.ToDateTime of a yyyy-MM-dd string gives midnight. After a run, the field
                // therefore holds the run day at 00:00 rather than the schedule time that
                // OnRestart combined in.
                SendMailAllLastRun = Convert.ToDateTime(LastrunDate);

            }
            else if (AppSettings == "SendMailLateEarlyLastRun")
            {
                SendMailLateEarlyLastRun = Convert.ToDateTime(LastrunDate);
            }
            else if (AppSettings == "SendMailAbsentLastRun")
            {
                SendMailAbsentLastRun = Convert.ToDateTime(LastrunDate);
            }
            // The reload keeps objDataCollectorService2 in step with what was just written, so the
            // handlers see the current switches and schedules.
            objDataCollectorService2 = settingsDAL1.GetDataCollectorServiceDetails("");
          

        }
        /// <summary>
        /// Formats a minute count as hours:minutes, with at least two digits on each side.
        /// </summary>
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string tempString;

            // Convert.ToInt64 rounds to the nearest whole minute, with halves going to the even
            // number: 89.5 becomes 90 and 88.5 becomes 88.
            long TotalMinut = Convert.ToInt64(minuteInDouble);

            if (TotalMinut >= 60)
            {

                // Integer division gives the hours and the subtraction gives the leftover minutes.
                // So 125 gives "02:05" and 600 gives "10:00", while 6000 gives "100:00" because
                // PadLeft never shortens.
                tempString = (TotalMinut / 60).ToString().PadLeft(2, '0') + ":" + (TotalMinut - (TotalMinut / 60) * 60).ToString().PadLeft(2, '0');
            }
            else if (TotalMinut < 10)
            {
                // Values below ten take this branch, negatives included. 7 gives "00:07", and -5
                // gives "00:0-5".
                tempString = "00:0" + TotalMinut.ToString();
            }
            else
            {

                // Values from 10 to 59 minutes: 45 gives "00:45".
                tempString = "00:" + TotalMinut.ToString();
            }

            return tempString;
        }
        /// <summary>
        /// Import handler, called every minute while the leave import feature is on.
        /// </summary>
        public void timer_SyncImportEmployeeLeaveEntryTimer(object sender, ElapsedEventArgs e)
        {
            lock (thisLock)
            {
                try
                {
                  

                    TriggerImportEmployeeLeaveEntry();


                }
                catch (Exception ex)
                {
                    WriteLogs("Error timer_SyncImportEmployeeLeaveEntryTimer-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);

                }
            }

        }
        /// <summary>
        /// Recalculates every employee from FromDate to 23:59 today. It never starts before the
        /// date returned by FetchPayrollBeginDateFromLockedMonth.
        /// </summary>
        public void CalculateAttendance(string FromDate)
        {

            WriteLogs("CalculateAttendance Process Started");
            

            
            AttMonthDAL attMonthDAL = new AttMonthDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DateTime beginDate = attMonthDAL.FetchPayrollBeginDateFromLockedMonth();
            // Year 1900 means no date was returned. Otherwise, a begin date later than the
            // requested start replaces it: a request three days back with a begin date of
            // yesterday starts from yesterday.
            if (beginDate.Year != 1900 && beginDate > Convert.ToDateTime(FromDate))
            {
                FromDate = beginDate.ToString("yyy-MM-dd");
            }
            // Index 0 holds the employee list, 1 the departments and 2 the locations.
            string[] strEmployeesDepartmentIds = GetEmployeesIdsDepartmentIds();
            string EmployeeIds = strEmployeesDepartmentIds[0];
            string DepartmentIds = strEmployeesDepartmentIds[1];
            // The end is today at 23:59, so today's punches are included.
            string toDate = DateTime.Now.ToString("yyyy-MM-dd")+" 23:59";
            try
            {
                WriteLogs("Started Attendance Calculation from Date - " + FromDate + " To Date - " + toDate);
                CalculateAttendance calculateAttendance = new CalculateAttendance(FromDate, toDate, DepartmentIds, EmployeeIds, "PushDataCollector_Service",strEmployeesDepartmentIds[2], "", new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

                // Empty entries from a trailing comma are skipped by the check below.
                foreach (string strEmpId in EmployeeIds.Split(new[] { ',' }))
                {
                    DateTime TempfromDate = Convert.ToDateTime(FromDate);
                    DateTime toDateTemp = Convert.ToDateTime(toDate);
                    // Passes true for the fourth argument, where the mail jobs pass false.
                    if (strEmpId != "")
                        calculateAttendance.CalculateEmployeeAttendance(FromDate, toDate, strEmpId, true, "");
                    TempfromDate = TempfromDate.AddDays(1);
                }
                WriteLogs("Attendance Calculation Successfully Done.");
            }
            catch (Exception ex)
            {
                // Errors are caught here, so timer5_AutoRecalculateAttendance sees a normal return
                // and clears its flag.
                WriteLogs("Attendance Calculation Error-->" + ex.Message + Environment.NewLine + ex.StackTrace,true);
            }
        }
        /// <summary>
        /// For each distinct email on usable devices, sorts that email's devices into online and
        /// offline by last ping and timeout. It mails the lists only when at least one device is
        /// offline.
        /// </summary>
        private void AutoMailDeviceStatus()
        {
            try
            {
                WriteLogs("AutoMailDeviceStatus");

                // Devices flagged IsNonUsableDevice or IsMEDevice are left out of both queries.
                string strSQL = "Select distinct email from Devices where IsNonUsableDevice=0 and IsMEDevice=0";
                DataGridDAL dataGridDAL = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });

                foreach (DataRow drr in dataGridDAL.getDataGridRecordsWithSQL(strSQL, "").Rows)
                {
                    string Onlinedevices = "", Offlinedevices = "";


                    string strEmail = drr["email"].ToString();
                    WriteLogs("email - " + strEmail);
                    if (string.IsNullOrWhiteSpace(strEmail))
                    {
                      continue;
                    }

                    // The address is passed through SqlEscape before it is placed in the query
                    // text.
                    strSQL = "Select * from Devices where IsNonUsableDevice=0 and IsMEDevice=0 and email='"+ SqlEscape(strEmail) + "'";
                    foreach (DataRow dr in dataGridDAL.getDataGridRecordsWithSQL(strSQL, "").Rows)
                    { 
                        

                        try
                        {
                            WriteLogs(dr["TimeOut"].ToString() + " and LastPing " + dr["LastPing"].ToString() + " and DeviceSName " + dr["DeviceSName"].ToString());

                            // A null TimeOut means 30 minutes, and a null LastPing means 1900,
                            // which always counts as offline. With TimeOut 30, a ping 40 minutes
                            // ago is offline and one 20 minutes ago is online. A TimeOut above
                            // 32,767 makes Convert.ToInt16 throw, and the device is skipped by the
                            // catch below.
                            int timeOut = (dr["TimeOut"] == DBNull.Value) ? 30 : Convert.ToInt16(dr["TimeOut"]);
                            DateTime lastPing = (dr["LastPing"] == DBNull.Value) ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(dr["LastPing"]);
                            if (lastPing.AddMinutes(timeOut) < DateTime.Now)
                            {
                                Offlinedevices = Offlinedevices + dr["DeviceSName"].ToString() + ",";
                            }
                            else
                            {
                                Onlinedevices = Onlinedevices + dr["DeviceSName"].ToString() + ",";
                            }

                        }
                        catch (Exception ex)
                        {
                            WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace);

                        }
                    }
                    // The sender account is the first row of maildetails. When some device is
                    // offline and that table is empty, Rows[0] throws, and the outer catch ends
                    // the method without processing the remaining emails.
                    strSQL = "Select * from maildetails";
                    var dtMailDetail =dataGridDAL.getDataGridRecordsWithSQL(strSQL, "");
                    if (Offlinedevices.Trim() != "")
                    {
                        // Removes the trailing comma: "A,B," becomes "A,B".
                        Offlinedevices = Offlinedevices.Remove(Offlinedevices.LastIndexOf(","));
                    }
                    if (Onlinedevices.Trim() != "")
                    {
                        Onlinedevices = Onlinedevices.Remove(Onlinedevices.LastIndexOf(","));
                    }
                    string Message = "Offline Devices" + Environment.NewLine + Offlinedevices + Environment.NewLine + Environment.NewLine + " Online Devices " + Environment.NewLine + Onlinedevices + Environment.NewLine;
                    WriteLogs(Message);
                    var strMailStatus = "";
                    // No mail is sent when every device is online; the empty status is still
                    // logged.
                    if (Offlinedevices.Trim() != "")
                    {
                        WriteLogs("Total Offline " + Offlinedevices.Split(new[] { ',' }).Length.ToString() + "  Devices");

                        // The stored password is passed through CommonFunction.Decrypt before use,
                        // and the port is converted with Convert.ToInt16.
                        strMailStatus = CommonFunction.SendmailString(dtMailDetail.Rows[0]["email"].ToString(), dtMailDetail.Rows[0]["SMTPHost"].ToString(), Convert.ToInt16(dtMailDetail.Rows[0]["Port"]), Convert.ToBoolean(dtMailDetail.Rows[0]["EnableSSL"]), dtMailDetail.Rows[0]["SMTPUserName"].ToString(), CommonFunction.Decrypt(dtMailDetail.Rows[0]["SMTPPassword"].ToString()), strEmail, "Biometrics Devices Status", Message, "", true, false);
                    }
                    WriteLogs(strMailStatus);

                }

            }
            catch (Exception ex)
            {
                WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace);

            }
        }
        /// <summary>
        /// Queues a get-all-users request for every usable device once the configured number of
        /// days has passed since GetAllUsersCommandLastRun.
        /// </summary>
        private void TriggerGetAllUsersCommand()
        {
            WriteLogs("TriggerGetAllUsersCommand");

            SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DateTime GetAllUsersCommandLastRun = settingsDAL.GetSettingsScalerDateTime("MasterSettings", "GetAllUsersCommandLastRun", "");
                        // The day interval is read from TriggerViewUsersInDeviceInterval, the same
                        // key TriggerViewDeviceUsersCommand uses. A value of zero or less disables
                        // sending.
                        int      SyncDeviceTimeWithServerInterval = settingsDAL.GetSettingsScalerInt("MasterSettings", "TriggerViewUsersInDeviceInterval", "");

            if (SyncDeviceTimeWithServerInterval > 0)
            {
                // Compares the full last-run time plus the interval with today's midnight. With an
                // interval of 2 and a last run three days ago at 10:00, the sum is yesterday
                // 10:00, which is earlier than today 00:00, so the request is sent.
                if(GetAllUsersCommandLastRun.AddDays(SyncDeviceTimeWithServerInterval) < DateTime.Now.Date)
                {
                    string strSQL = "Select distinct SerialNumber from Devices where IsNonUsableDevice=0 and IsMEDevice=0";
                    DataGridDAL dataGridDAL = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                    DataTable dt = dataGridDAL.getDataGridRecordsWithSQL(strSQL, "");
                    DeviceManagementOperationDAL deviceManagementOperationDAL = new DeviceManagementOperationDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                    string deviceSerialNumbers = "";
                    // Serial numbers are joined with a trailing comma, as in "S1,S2,". A null
                    // serial adds an empty entry.
                    foreach (DataRow drRow in dt.Rows)
                    {
                        string serialNumber = drRow["SerialNumber"] == DBNull.Value ? "" : drRow["SerialNumber"].ToString();

                        deviceSerialNumbers += serialNumber + ",";
                    }
                    deviceManagementOperationDAL.GetAllUsers(deviceSerialNumbers);

                    // Stamped after the request, so the interval is counted from this moment.
                    settingsDAL.UpdateSettingsScaler("MasterSettings", "GetAllUsersCommandLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                }

            }
        }
        /// <summary>
        /// Same scheme as TriggerGetAllUsersCommand, but with its own ViewUsersInDeviceLastRun
        /// stamp and only for devices that pinged within the last 30 minutes.
        /// </summary>
        private void TriggerViewDeviceUsersCommand()
        {
            WriteLogs("TriggerViewDeviceUsersCommand");

            SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DateTime ViewUsersInDeviceLastRun = settingsDAL.GetSettingsScalerDateTime("MasterSettings", "ViewUsersInDeviceLastRun", "");
                        int      SyncDeviceTimeWithServerInterval = settingsDAL.GetSettingsScalerInt("MasterSettings", "TriggerViewUsersInDeviceInterval", "");

            if (SyncDeviceTimeWithServerInterval > 0)
            {
                DateTime ViewUsersInDeviceLastRuntemp= ViewUsersInDeviceLastRun.AddDays(SyncDeviceTimeWithServerInterval);
                if(ViewUsersInDeviceLastRuntemp < DateTime.Now.Date)
                {
                    // The 30-minute cutoff is written into the SQL as a yyyy-MM-dd HH:mm:ss
                    // literal taken from the local clock.
                    string strSQL = "Select distinct SerialNumber from Devices where IsNonUsableDevice=0 and IsMEDevice=0 and LastPing>='"+ DateTime.Now.AddMinutes(-30).ToString("yyyy-MM-dd HH:mm:ss")+"'";
                    DataGridDAL dataGridDAL = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                    DataTable dt = dataGridDAL.getDataGridRecordsWithSQL(strSQL, "");
                    DeviceManagementOperationDAL deviceManagementOperationDAL = new DeviceManagementOperationDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                    string deviceSerialNumbers = "";
                    foreach (DataRow drRow in dt.Rows)
                    {
                        string serialNumber = drRow["SerialNumber"] == DBNull.Value ? "" : drRow["SerialNumber"].ToString();

                        deviceSerialNumbers += serialNumber + ",";
                    }
                    deviceManagementOperationDAL.ViewUsersInDevice(deviceSerialNumbers);

                    // The stamp is written even when no device qualified and the serial list was
                    // empty.
                    settingsDAL.UpdateSettingsScaler("MasterSettings", "ViewUsersInDeviceLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                }

            }
        }
        /// <summary>
        /// Imports and then deletes every file in ImportLeaveEntryPath, stamping
        /// ImportLeaveEntryLastRun after each file.
        /// </summary>
        private void TriggerImportEmployeeLeaveEntry()
        {
            WriteLogs("TriggerImportEmployeeLeaveEntry");

            SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            EmployeeLeaveEntryDAL employeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            if(!string.IsNullOrWhiteSpace(ImportLeaveEntryPath) && Directory.Exists(ImportLeaveEntryPath))
            {
                foreach(string fileName in Directory.GetFiles(ImportLeaveEntryPath))
                {
                   // Item2 of the result is logged, and the file is deleted whatever the import
                   // reported. If the import throws, the file stays, the remaining files wait, and
                   // the next tick starts again from the folder listing.
                   var tResult= employeeLeaveEntryDAL.ImportEmpoyeeLeaveEntries(fileName, "WorkerProcess", false);
                    WriteLogs(tResult.Item2);
                    File.Delete(fileName);
                    settingsDAL.UpdateSettingsScaler("MasterSettings", "ImportLeaveEntryLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                }
            }

        }
        /// <summary>
        /// Sends a time-sync request to every usable device once the day interval since
        /// SyncTimeWithServerLastRun has passed.
        /// </summary>
        private void TriggerSyncTimeWithServer()
        {
            WriteLogs("TriggerSyncTimeWithServer");

            SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            DateTime SyncTimeWithServerLastRun = settingsDAL.GetSettingsScalerDateTime("MasterSettings", "SyncTimeWithServerLastRun", "");
            int SyncDeviceTimeWithServerInterval = settingsDAL.GetSettingsScalerInt("MasterSettings", "SyncTimeWithServerDaysInterval", "");

            if (SyncDeviceTimeWithServerInterval > 0)
            {
                // Both sides are dates. With an interval of 1 and a last run yesterday, the sum is
                // today, which is not earlier than today, so the first send is tomorrow. The gap
                // is therefore interval plus one calendar days.
                if (SyncTimeWithServerLastRun.AddDays(SyncDeviceTimeWithServerInterval).Date < DateTime.Now.Date)
                {
                    string strSQL = "Select distinct SerialNumber from Devices where IsNonUsableDevice=0 and IsMEDevice=0";
                    DataGridDAL dataGridDAL = new DataGridDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                    DataTable dt = dataGridDAL.getDataGridRecordsWithSQL(strSQL, "");
                    DeviceManagementOperationDAL deviceManagementOperationDAL = new DeviceManagementOperationDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                    string deviceSerialNumbers = "";
                    foreach (DataRow drRow in dt.Rows)
                    {
                        string serialNumber = drRow["SerialNumber"] == DBNull.Value ? "" : drRow["SerialNumber"].ToString();

                        deviceSerialNumbers += serialNumber + ",";
                    }
                    deviceManagementOperationDAL.SyncTimeWithServer(deviceSerialNumbers);

                    // Stamped with the current time after the request is queued.
                    settingsDAL.UpdateSettingsScaler("MasterSettings", "SyncTimeWithServerLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                }

            }
        }
        /// <summary>
        /// Packs the employee, department and location id lists from GetEmployeeIdsDepartmentIds
        /// into a three-element array, in that order.
        /// </summary>
        public static string[] GetEmployeesIdsDepartmentIds()
        {
            string[] strEmployeesDepartmentIds = new string[3];
           

            EmployeeDAL employeeDAL = new EmployeeDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            (string tempEmployeeIds, string tempDepartmentIds, string tempLocationIds) = employeeDAL.GetEmployeeIdsDepartmentIds("", "");
            string  EmployeeIds = tempEmployeeIds; string DepartmentIds = tempDepartmentIds; string LocationIds = tempLocationIds; 

            strEmployeesDepartmentIds[0] = EmployeeIds;
            strEmployeesDepartmentIds[1] = DepartmentIds;
            strEmployeesDepartmentIds[2] = LocationIds;
            return strEmployeesDepartmentIds;
        }
        /// <summary>
        /// Deletes duplicate attendance rows in this month's and last month's tables. For each
        /// employeeid and AttendanceDate, it keeps the row with the highest AttendanceLogId: for
        /// ids 10, 11 and 15 on the same employee and date, only 15 survives.
        /// </summary>
        private void DeleteDuplicateAttendanceLogs()
        {
            string Query, tblCurrent, tblPrevious;
            // Table names use the month without a leading zero followed by the four-digit year, so
            // month 7 gives attendancelogs_7_ plus the year.
            tblCurrent = "attendancelogs_" + DateTime.Now.ToString("M_yyyy");
            tblPrevious = "attendancelogs_" + DateTime.Now.AddMonths(-1).ToString("M_yyyy");

            Query = "Delete FROM " + tblCurrent + "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM " + tblCurrent + "        GROUP BY employeeid, AttendanceDate);";
                    eTime_ExecuteNonQueryWithTryCatch(Query, "");
            Query = "Delete FROM " + tblPrevious + "    WHERE AttendanceLogId NOT IN    (        SELECT MAX(AttendanceLogId) AS MaxRecordID       FROM " + tblPrevious + "        GROUP BY employeeid, AttendanceDate);";
                    eTime_ExecuteNonQueryWithTryCatch(Query, "");
        }
        /// <summary>
        /// Empties the FileUpload_PostedFile folder under ApplicationDirectorPath by deleting it
        /// recursively and creating it again. Nothing happens when that app setting is missing.
        /// </summary>
        private void DeleteAndRecreateFileUpload_PostedFile()
        {

                try
                {
                    if (System.Configuration.ConfigurationManager.AppSettings["ApplicationDirectorPath"] != null)
                    {
                        string sPath = System.Configuration.ConfigurationManager.AppSettings["ApplicationDirectorPath"].ToString() + "\\FileUpload_PostedFile";
                        if (Directory.Exists(sPath))
                        {
                            Directory.Delete(sPath, true);
                        }
                        // Recreated whether or not the folder existed, so the path always exists
                        // after a successful call.
                        Directory.CreateDirectory(sPath);
                    }
                }
                catch (Exception ex)
                {
                    WriteLogs("{" + DateTime.Now + "}Error while Delete-" + ex.Message + Environment.NewLine + ex.StackTrace);

                }
           

        }
        /// <summary>
        /// Shrinks the main database's log file. It reads the connection parts from
        /// DatabaseSettings.txt and looks up the log file's logical name through master. It then
        /// switches the database to SIMPLE recovery, shrinks the log to 5 MB, and switches back to
        /// FULL.
        /// </summary>
        private void ShrinkDatabase()
        {

            string constring = @"Data Source=$$DBServerName$$;Initial Catalog=Master;User id=$$DBUserId$$;Password=$$DBPassword$$;";
            // Lines are used by position: the third holds the server, the fourth the database
            // name, the sixth the user and the seventh the password. A file with fewer than seven
            // lines throws IndexOutOfRangeException.
            string[] strDataBase = File.ReadAllLines(AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt");
            string DBServerName = strDataBase[2];
            string DBName = strDataBase[3];
            string DBUserName = strDataBase[5];
            string DBPassword = strDataBase[6];

            using (SqlConnection con = new SqlConnection(constring.Replace("$$DBServerName$$", DBServerName).Replace("$$DBUserId$$", DBUserName).Replace("$$DBPassword$$", DBPassword)))
            {
                con.Open();

                // The database name is passed as a parameter. If no LOG file row is found, the
                // name stays as the database name plus "_log".
                string sqlcommand = " select mf.name from sys.master_files mf INNER JOIN     sys.databases db ON db.database_id = mf.database_id \twhere db.name=@DBName and type_desc='LOG'";
                string LogFileName = DBName + "_log";
                using (SqlCommand objcmd = new SqlCommand(sqlcommand, con))
                {
                    objcmd.Parameters.AddWithValue("@DBName", DBName);
                    WriteLogs(sqlcommand);

                    object ress = objcmd.ExecuteScalar();
                    if (ress != null)
                    {
                        LogFileName = ress.ToString();
                    }
                    WriteLogs("LogFileName ->" + LogFileName);

                }
                // DBCC SHRINKFILE takes its target size in megabytes, so 5 asks for a 5 MB log.
                // Names are wrapped in square brackets with any ] doubled, so a]b becomes [a]]b].
                sqlcommand = "use $$DatabaseName$$;ALTER DATABASE $$DatabaseName$$ SET RECOVERY SIMPLE;DBCC SHRINKFILE ([" + LogFileName.Replace("]", "]]") + "], 5);ALTER DATABASE $$DatabaseName$$ SET RECOVERY FULL;";
                sqlcommand = sqlcommand.Replace("$$DatabaseName$$", "[" + DBName.Replace("]", "]]") + "]");
                WriteLogs(sqlcommand);
                using (SqlCommand cmd = new SqlCommand(sqlcommand, con))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// On each ten-second tick, device log files are processed before bio files. A failure that
        /// escapes the first step skips the second for that tick.
        /// </summary>
        private void StartProcessingFiles()
        {

            try
            {

               
                string strWebPath = AppDomain.CurrentDomain.BaseDirectory;

                Process_BiometricLogs(strWebPath);
                Process_EmployeeBios(strWebPath);
            }
            catch (Exception ex)
            {
                WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace,true);
            }

        }
        /// <summary>
        /// Each file in DeviceLogs is named DeviceId_TimeZone_Start, with '_' as the separator. A
        /// file is deleted only after AddPushDeviceLogs accepts it, so rejected or failing files
        /// are retried on every tick.
        /// </summary>
        private void Process_BiometricLogs(string strWebPath)
        {
            DirectoryInfo baseDir = new DirectoryInfo(strWebPath + "\\DeviceLogs");

            // GetFiles throws if DeviceLogs does not exist under the base directory.
            // StartProcessingFiles logs it and skips the bio step for that tick.
            FileInfo[] Files = baseDir.GetFiles();
            if (Files.Length > 0)
            {
                WriteLogs("Process Device Log files - " + Files.Length);
                SettingsDAL settingsDAL = new SettingsDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                // The parallel export settings and DeviceDAL are created once per scan and shared
                // by all files in it.
                ParallelDatabaseExport objParallelDatabaseExport = settingsDAL.GetParallelDatabaseExportDetails();
                DeviceDAL deviceDAL = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
                foreach (FileInfo strFile in Files)
                {
                    try
                    {
                        string FileName = strFile.Name;


                        string DeviceId = FileName.Split(new[] { '_' })[0];
                        string TimeZone = FileName.Split(new[] { '_' })[1];

                        string strDeviceSQL = "SELECT LocationCode FROM Devices INNER JOIN Locations ON Devices.Devicelocation = Locations.Locationid WHERE Deviceid='" + SqlEscape(DeviceId) + "'";
                        string OneLocationCode = eTime_ExecuteScalarStr(strDeviceSQL, "");


                        strDeviceSQL = "SELECT SerialNumber FROM Devices WHERE DeviceId='" + SqlEscape(DeviceId) + "'";
                        string SerialNumber = eTime_ExecuteScalarStr(strDeviceSQL, "");
                        // Files from a serial number listed in SMSDirection are skipped with an
                        // error log. The continue leaves the file in the folder, so it is checked
                        // and logged again on every tick.
                        strDeviceSQL = "SELECT COUNT(*) FROM SMSDirection WHERE SerialNumber='" + SqlEscape(SerialNumber) + "'";

                        if (eTime_ExecuteScalarInt(strDeviceSQL, "") > 0 )
                        {
                            WriteLogs("{Error}-Unauthorize vendor SerialNumber-" + SerialNumber);
                            continue;
                        }


 // A copy is kept only when IsBackupFile is true, BackupFilePath is set, and no file exists at
 // that exact path. The copy is named by the current minute, yyyyMMddHHmm, inside that folder.
 if (System.Configuration.ConfigurationManager.AppSettings["IsBackupFile"] != null &&
                                          System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsBackupFile"]) &&
                                          System.Configuration.ConfigurationManager.AppSettings["BackupFilePath"] != null &&
                                          !File.Exists(System.Configuration.ConfigurationManager.AppSettings["BackupFilePath"]))
                                          {
                                    string BackPath= System.Configuration.ConfigurationManager.AppSettings["BackupFilePath"].ToString() + "\\"+ System.DateTime.Now.ToString("yyyyMMddHHmm");
                                    strFile.CopyTo(BackPath, true);
                                                }
                        // The third '_' part holds the start as a date, a space, and a time
                        // written with dashes. "10-15-00" becomes "10:15:00", and the date part is
                        // kept unchanged.
                        string FromDate = FileName.Split(new[] { '_' })[2];

                        FromDate = FromDate.Split(new[] { ' ' })[0] + " " + FromDate.Split(new[] { ' ' })[1].Replace("-", ":");

                        StringBuilder strData = new StringBuilder();
                        strData.AppendLine(System.IO.File.ReadAllText(strFile.FullName));
                        WriteLogs("Start Processing File-" + strFile.Name);

                        // DeviceId must be numeric and fit in Int16, or Convert.ToInt16 throws and
                        // the file is left for the next tick.
                        var objDeviceDetail = deviceDAL.GetDeviceDetails(Convert.ToInt16(DeviceId), "");

                        if (deviceDAL.AddPushDeviceLogs(strData, FromDate, DeviceId, TimeZone))
                        {
                            strFile.Delete();

                            // Parallel export sends fields 2, 3, 4, 6 and 12 (counting from zero)
                            // of each comma-separated line, with '?' removed. A line with fewer
                            // than 13 fields throws after the file has already been deleted, so
                            // the later lines of that file are not exported.
                            if (objParallelDatabaseExport.IsParallelDatabaseExport == 1)
                            {
                                foreach (string rowData in strData.ToString().Split(new[] { '\n' }))
                                {
                                    if (!rowData.Equals("\r") && !string.IsNullOrWhiteSpace(rowData))
                                    {
                                        string[] columns = rowData.Split(new[] { ',' });

                                        deviceDAL.InsertParallelDatabaseLogs(objDeviceDetail, objParallelDatabaseExport, columns[2].Replace("?",""), columns[3].Replace("?", ""), columns[4].Replace("?", ""), columns[6].Replace("?", ""), columns[12].Replace("?", ""));
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace,true);

                    }
                }
            }
        }
        /// <summary>
        /// Reads each file in EmployeeBio line by line and routes each line by its marker. The
        /// device id is the second '_' part of the file name.
        /// </summary>
        private void Process_EmployeeBios(string strWebPath)
        {

            DirectoryInfo baseDir = new DirectoryInfo(strWebPath + "\\EmployeeBio");

            FileInfo[] Files = baseDir.GetFiles();
            if (Files.Length > 0)
            {
                WriteLogs("Process Employee Bio files - " + Files.Length);
                foreach (FileInfo strFile in Files)
                {
                    try
                    {
                        string FileName = strFile.Name;
                        string DeviceId = strFile.Name.Split(new[] { '_' })[1].ToString();

                        StringBuilder strData = new StringBuilder();
                        strData.AppendLine(File.ReadAllText(strFile.FullName));



                        WriteLogs("fileName - " + FileName);

                        foreach (string strBioRow in strData.ToString().Split(new[] { '\n' }))
                        {
                            string strBioRow1 = strBioRow;
                            // Spaces before ValidFromDate and ValidToDate become tabs so that
                            // those fields split like the others.
                            strBioRow1 = strBioRow1.Replace(" ValidFromDate", "\tValidFromDate").Replace(" ValidToDate", "\tValidToDate");
                            if (strBioRow1.Trim() != "")
                            {
                                // Markers are tested in the order OPLOG, USER PIN, FACE PIN,
                                // BIODATA Pin, FP PIN. The first one found chooses the handler,
                                // and a line with none of them is ignored.
                                if (strBioRow1.IndexOf("OPLOG", 0) >= 0)
                                {
                                    AddDeviceOperationLogs(strBioRow1, DeviceId);

                                }
                                else if (strBioRow1.IndexOf("USER PIN", 0) >= 0)
                                {
                                    AddEmployeeBasicInfo(strBioRow1, DeviceId);

                                }
                                else if (strBioRow1.IndexOf("FACE PIN", 0) >= 0)
                                {
                                    AddEmployeeFingerPrintInfo(strBioRow1, DeviceId);

                                }
                                else if (strBioRow1.IndexOf("BIODATA Pin", 0) >= 0)
                                {
                                    AddEmployeeFingerPrintInfo(strBioRow1, DeviceId);

                                }
                                else if (strBioRow1.IndexOf("FP PIN", 0) >= 0)
                                {
                                    AddEmployeeFingerPrintInfo(strBioRow1, DeviceId);

                                }

                            }

                        }
                        // The file is deleted only after every line has been handled. An exception
                        // leaves the file in place, and the next tick starts again from its first
                        // line.
                        strFile.Delete();

                    }
                    catch (Exception ex)
                    {
                        WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace,true);

                    }
                }
            }
        }
        /// <summary>
        /// Parses one tab-separated user record into a Hashtable and passes it to
        /// DeviceDAL.AddEmployeeBio. Absent fields keep their defaults: privilege "0", an empty
        /// name, password and card, and a fixed validity range.
        /// </summary>
        private void AddEmployeeBasicInfo(string strUserInfo, string DeviceId)
        {
            string[] strUserInfos = strUserInfo.Split(new[] { '\t' });
            string EmployeeCodeInDevice = "";
            string EmployeeName = "";
            string Privilege = "0";
            string BioPassword = "";
            string strCardNumber = "";
            string ValidFromDate = "2010-01-01";
            string ValidToDate = "2030-01-01";
            foreach (var strInfo in strUserInfos)
            {
                // For example, "USER PIN=203\tName=X\tPri=0\tPasswd=0\tCard=5501" gives code 203,
                // name X, privilege 0, no password and card 5501, because a password of "0" is
                // cleared.
                if (strInfo.Contains("USER PIN="))
                {
                    EmployeeCodeInDevice = strInfo.Replace("USER PIN=", "").Trim();
                }
                else if (strInfo.Contains("Name="))
                {
                    EmployeeName = strInfo.Replace("Name=", "").Trim();
                }
                else if (strInfo.Contains("Passwd="))
                {
                    BioPassword = strInfo.Replace("Passwd=", "").Trim();
                    if (!string.IsNullOrWhiteSpace(BioPassword))
                    {
                        if (BioPassword.Trim() == "0")
                        {
                            BioPassword = "";
                        }
                    }
                }
                else if (strInfo.Contains("Card=") && !strInfo.Contains("ViceCard="))
                {
                    strCardNumber = strInfo.Replace("Card=", "").Trim();
                }
                else if (strInfo.Contains("Pri="))
                {
                    Privilege = strInfo.Replace("Pri=", "").Trim();
                }
                else if (strInfo.Contains("ValidFromDate="))
                {
                    ValidFromDate = strInfo.Replace("ValidFromDate=", "").Trim();
                }
                else if (strInfo.Contains("ValidToDate="))
                {
                    ValidToDate = strInfo.Replace("ValidToDate=", "").Trim();
                }
                if (!strInfo.Contains("Grp="))
                {
                    string strSQL = "select IsUserBlock from EmployeesBio where EmployeeCodeInDevice='" + SqlEscape(EmployeeCodeInDevice) + "' and DeviceId='" + SqlEscape(DeviceId) + "'";
                    int IsUserBlock = eTime_ExecuteScalarInt(strSQL, "");

                }

            }



            // BioVersion "9", BioId "0" and an empty Bio are always sent as fixed values.
            Hashtable htEmployeeBio = new Hashtable();

            htEmployeeBio.Add("EmployeeCodeInDevice", EmployeeCodeInDevice);
            htEmployeeBio.Add("EmployeeName", EmployeeName);
            htEmployeeBio.Add("Privilege", Privilege);
            htEmployeeBio.Add("BioVersion", "9");
            htEmployeeBio.Add("BioId", "0");
            htEmployeeBio.Add("Bio", "");
            htEmployeeBio.Add("BioPassword", BioPassword);
            htEmployeeBio.Add("CardNumber", strCardNumber);
            htEmployeeBio.Add("DeviceId", DeviceId);
            htEmployeeBio.Add("ValidFromDate", ValidFromDate);
            htEmployeeBio.Add("ValidToDate", ValidToDate);



            DeviceDAL deviceDAL = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            // A new DeviceDAL is created for every record.
            deviceDAL.AddEmployeeBio(htEmployeeBio);


        }
        /// <summary>
        /// Parses one tab-separated template record of the FP, FACE, PHOTO, PALM or BIODATA kind
        /// into a Hashtable for AddHysoonPushEmployeeBioFingerPrintInformation. For the sample, the
        /// result is code 203, FID "0", template "tmp2", the default size 1648 and face id "0".
        /// Valid=1 matches no prefix and is ignored.
        /// </summary>
        private void AddEmployeeFingerPrintInfo(string strUserInfo, string DeviceId)
        {

            //FP PIN=203	FID=0	Valid=1	TMP=tmp2
            string[] strUserInfos = strUserInfo.Split(new[] { '\t' });
            string EmployeeCode = "";
            string FID = "0";
            string FingerPrint = "";
            string FaceId = "0";
            string Size = "1648";
            foreach (var strInfo in strUserInfos)
            {

                if (strInfo.Contains("FP PIN="))
                {
                    EmployeeCode = strInfo.Replace("FP PIN=", "").Trim();
                }
                else if (strInfo.Contains("FACE PIN="))
                {
                    EmployeeCode = strInfo.Replace("FACE PIN=", "").Trim();
                }
                else if (strInfo.Contains("PHOTO PIN="))
                {
                    EmployeeCode = strInfo.Replace("PHOTO PIN=", "").Trim();
                }
                else if (strInfo.Contains("PALM PIN="))
                {
                    EmployeeCode = strInfo.Replace("PALM PIN=", "").Trim();
                }
                else if (strInfo.Contains("BIODATA Pin="))
                {
                    EmployeeCode = strInfo.Replace("BIODATA Pin=", "").Trim();
                }
                else if (strInfo.Contains("FID="))
                {
                    // Both FID= and No= fill FID, and whichever comes later in the record wins. An
                    // empty value sets FID to "" rather than "0".
                    FID = string.IsNullOrWhiteSpace(strInfo.Replace("FID=", "")) ? "" : strInfo.Replace("FID=", "").Trim();
                }
                else if (strInfo.Contains("No="))
                {
                    FID = string.IsNullOrWhiteSpace(strInfo.Replace("No=", "")) ? "" : strInfo.Replace("No=", "").Trim();
                }
                else if (strInfo.Contains("size="))
                {
                    // An empty size keeps 1648.
                    Size = string.IsNullOrWhiteSpace(strInfo.Replace("size=", "")) ? "1648" : strInfo.Replace("size=", "").Trim();

                }
                else if (strInfo.Contains("TMP="))
                {
                    FingerPrint = string.IsNullOrWhiteSpace(strInfo.Replace("TMP=", "")) ? "" : strInfo.Replace("TMP=", "").Trim();
                }
                else if (strInfo.Contains("FACE ID="))
                {
                    FaceId = string.IsNullOrWhiteSpace(strInfo.Replace("FACE ID=", "")) ? "" : strInfo.Replace("FACE ID=", "").Trim();
                }



            }

            Hashtable htEmployeeBio = new Hashtable();

            htEmployeeBio.Add("EmployeeCodeInDevice", EmployeeCode);
            htEmployeeBio.Add("BioVersion", "9");
            htEmployeeBio.Add("Size", Size);
            htEmployeeBio.Add("FID", FID.ToString());
            htEmployeeBio.Add("FingerPrint", FingerPrint);
            htEmployeeBio.Add("FaceId", FaceId);
            htEmployeeBio.Add("DeviceId", DeviceId);



            DeviceDAL deviceDAL = new DeviceDAL(new TenantDbContext(), new SystemUser() { IsAdmin = 1 });
            deviceDAL.AddHysoonPushEmployeeBioFingerPrintInformation(htEmployeeBio);


        }
        /// <summary>
        /// Inserts one DeviceOperationLogs row per OPLOG line, unless a row with the same serial
        /// number and execution time already exists. When the table cannot be reached, it tries to
        /// create the table instead.
        /// </summary>
        public void AddDeviceOperationLogs(string strdata, string DeviceId)
        {
            //OPLOG 3	0	2020-10-27 12:20:12	0	0	0	0	0	0	0

            try
            {
                string SerialNumber = "";
                string strAttendanceSQL = "select SerialNumber from devices where DeviceId='" + SqlEscape(DeviceId) + "'";
                SerialNumber = eTime_ExecuteScalarStr(strAttendanceSQL, "");

                foreach (string strInner in strdata.Split(new[] { '\n' }))
                {
                    if (!string.IsNullOrWhiteSpace(strInner))
                    {

                        if(strInner.Contains("OPLOG"))
                        {
                            string[] strOperationLogsInfo = strInner.Split(new[] { '\t' });
                            // In the sample line, the first tab field "OPLOG 3" gives code 3 and
                            // the third field is the execution time. The code must fit in Int16.
                            int DeviceOperationLogCode = Convert.ToInt16(strOperationLogsInfo[0].Replace("OPLOG ", ""));
                            DateTime DeviceOperationLogExecutedOn = Convert.ToDateTime(strOperationLogsInfo[2]);
                           
                            string SqlQuery = "Select 1 from DeviceOperationLogs where SerialNumber='" + SqlEscape(SerialNumber) + "' and DeviceOperationLogExecutedOn='" + DeviceOperationLogExecutedOn.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                            // A scalar result of 0 is treated as meaning no matching row exists
                            // yet.
                            if (eTime_ExecuteScalarInt(SqlQuery, "") == 0)
                            {
                                SqlQuery = "Insert into DeviceOperationLogs(DeviceOperationLogCode, DeviceOperationLogExecutedOn, SerialNumber) values(" + DeviceOperationLogCode.ToString() + ",'"+ DeviceOperationLogExecutedOn.ToString("yyyy-MM-dd HH:mm:ss")+ "','"+ SqlEscape(SerialNumber)+ "')";
                                eTime_ExecuteNonQuery(SqlQuery, "");
                            }

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // An error whose message contains the table name triggers a CREATE TABLE for the
                // configured DatabaseType. The failed line itself is not inserted in this call.
                // Any other error is only logged.
                if(ex.Message.ToUpper().Contains("DEVICEOPERATIONLOGS"))
                {
                    if(DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        string SqlQuery = "CREATE TABLE dbo.DEVICEOPERATIONLOGS(DEVICEOPERATIONLOGSID   int, DEVICEOPERATIONLOGCODE int, DEVICEOPERATIONLOGEXECUTEDON DATETime , SERIALNUMBER VARCHAR(50))";

                        eTime_ExecuteNonQuery(SqlQuery, "");

                    }
                    else if (DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        string SqlQuery = "CREATE TABLE DEVICEOPERATIONLOGS(DEVICEOPERATIONLOGSID   NUMBER(10,0), DEVICEOPERATIONLOGCODE NUMBER(10,0) NOT NULL, DEVICEOPERATIONLOGEXECUTEDON DATE NOT NULL, SERIALNUMBER VARCHAR2(50) NOT NULL)";

                        eTime_ExecuteNonQuery(SqlQuery, "");
                    }
                }
                else
                {
                    WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace,true);
                }
            }
        }
        /// <summary>
        /// Deletes .txt files in DirPath that were created at least four whole days ago. A file 4
        /// days and 1 hour old is deleted; one 3 days and 23 hours old is kept. The extension
        /// comparison is case-sensitive, so ".TXT" files stay.
        /// </summary>
        public void DeleteOldErrorText(string DirPath)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(DirPath);
                FileInfo[] files = di.GetFiles();
                foreach (FileInfo file in files)
                {
                    if (file.Extension.Equals(".txt"))
                    {
                        if ((DateTime.Now - file.CreationTime).Days >= 4)
                            file.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLogs(ex.Message + Environment.NewLine + ex.StackTrace,true);
            }
        }
        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal, so a'b becomes a''b. A null
        /// value becomes an empty string.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Adds a dd-MMM-yyyy HH:mm:ss timestamp and an ERROR or INFO tag. Both kinds go to the
        /// logger at Info level, so only the tag tells them apart.
        /// </summary>
        private void WriteLogs(string strMessage,bool IsErrorLog=false)
        {
            if (IsErrorLog)
            {
                PushCollectorlog.Info("{" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "} ERROR - " + strMessage);
            }
            else
            {
                PushCollectorlog.Info("{" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "} INFO - " + strMessage);
            }
        }
    }




}
