/*
 * Runs as a Windows service whose timer, under a lock, processes each non-blank folder path listed
 * in WebPath.txt against that folder's database, one folder after another. For each folder it
 * loads the connection string and reads feature flags from MasterSettings and SmartProductType,
 * adding a missing column when a read fails. It then optionally calls PostDataToGreytHR, imports
 * the punch files in the folder's DeviceLogs subfolder (copying rows to the parallel export when
 * that is enabled), forwards pending mobile punches when IsEnterpriseLicense is set, and runs
 * Process_EmployeeBio. Per-folder values such as FileDirectory, MainConnectionString and the
 * loaded flags live in fields that the later steps read, so they are set before those steps run.
 * Import failures move the file to ErrorFiles, and errors on single rows are logged without
 * stopping the loop. Native fingerprint and face converters are declared at the end.
 */
namespace PushDataCollectorService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Security.Cryptography;
    using System.ServiceProcess;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml.Schema;
    using log4net;
    using Newtonsoft.Json.Linq;
    using RestSharp;
    using eTimeMate_Library.ClassObj;

    public partial class SmartOffice_PushDataCollectorService : ServiceBase
    {

        /// <summary>
        /// Result codes for the native converter imports at the end of the class; those imports
        /// return a plain int that is compared with these values.
        /// </summary>
        public const int FCCONV_SUCC = 0;  // Function returns success code
        public const int FCCONV_FAIL = 1; // Function returns failuer code
        public const int FCCONV_NOSUP = 2; // Not Suported

        public const int FPCONV_ERR_NONE = 0;	// No error 
        /// <summary>
        /// Data-version values passed as the version arguments of the FPCONV_ imports, which take
        /// and return versions as int.
        /// </summary>
        public const int DATA_VER_70 = 0x70;		// SYNO Fp data version 70
        public const int DATA_VER_80 = 0x80;		// SYNO Fp data version 80
        public const int DATA_VER_89 = 0x89;		// SYNO Fp data version 8.9


        /// <summary>
        /// Face-data version tags for _FcConvFaceEnrollData's anDstFaceDataVer argument; 0x64 and
        /// 0xC8 are the hex forms of the 100 and 200 in the names.
        /// </summary>
        public const int FACEDATAVER_100 = 0x64;		// A94 용(등록데이터 → 80바이트 등록 데이터)	#define FACEDATAVER_200	(200)	// A96,A98 용(등록데이터(368)→V1(80)+V2(528)), 인식(224)→V1(80)+V2(144)
        public const int FACEDATAVER_200 = 0xC8;
        public const int VER_FACEINFO_1 = 0x100;		// 등록 데이터 Tag
        public const int VER_FACEINFO_2_H = 0x210;		// 등록 데이터 Tag

        #region Variables
        /*System.String*/
        private string DatabaseType;
        /*System.String*/
        private string Url;
        /// <summary>
        /// Settings for the parallel database export; Process_DeviceLogs skips the export when this
        /// is null or its IsParallelDatabaseExport flag does not convert to true.
        /// </summary>
        private ParallelDatabaseExport objParallelDatabaseExport;
        /*DataTable*/
        private System.Data.DataTable objEmployeeBioDatatable;
        /*DataTable*/
        private System.Data.DataTable objDevicesDatatable;
        /*DataTable*/
        private System.Data.DataTable objUserFpsDatatable;
        /*DataTable*/
        private System.Data.DataTable objMultiMasterDeviceDatatable;



        /*System.Boolean*/
        private bool IsCloud = false;
        /// <summary>
        /// Read once in OnStart from the IsLogEnabled app setting; it stays false when the key is
        /// absent.
        /// </summary>
        private bool IsLogEnabled = false;
        private bool IsSendRealTimeSMS = false;
        /// <summary>
        /// Replaced for every folder in ProcessFiles before any query for that folder runs; an
        /// empty or whitespace value makes ProcessFiles skip the folder.
        /// </summary>
        private System.String MainConnectionString = "";
        private bool UploadUserPhoto;
        /// <summary>
        /// Current folder from WebPath.txt; Process_DeviceLogs reads DeviceLogs from under it and
        /// writes failed files to ErrorFiles under it.
        /// </summary>
        private System.String FileDirectory = "";
        private bool IsUseStringFormat = false;
        private System.DateTime LastRunMasterClient;

        /// <summary>
        /// IsUseOraOledb starts true and is cleared in OnStart only when a Provider setting exists
        /// and does not contain OraOLEDB.
        /// </summary>
        private bool IsNewUserInDefaultBool = true;
        private bool IsUseOraOledb = true;
        /// <summary>
        /// Kept as an int, not a bool, because it is read with eTimeMate_ExecuteScalerServiceint in
        /// setServiceStartData.
        /// </summary>
        private int IsSendDataInAPI = 0;

        #endregion

        #region Variables
        /// <summary>
        /// Push-notification settings loaded by setServiceStartData; they keep these defaults until
        /// a MasterSettings row is read, and keep the last values if a later read fails.
        /// </summary>
        private System.String PushNotification1 = "";
        private System.String PushNotification2 = "";
        private DateTime PushNotification1Time = DateTime.MinValue;
        private DateTime PushNotification2Time = DateTime.MinValue;
        private bool IsSendPushNotificatoToManager = false;

        #endregion

        /// <summary>
        /// Reloaded per folder in ProcessFiles; if the read throws, the field keeps whatever value
        /// the previous folder left.
        /// </summary>
        private bool IsSingleDataFP;

        /// <summary>
        /// Gates ProcessMobilePunchesForParallel; reloaded per folder and, like IsSingleDataFP,
        /// unchanged when its read fails.
        /// </summary>
        private bool IsEnterpriseLicense;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Drives all processing: OnStart starts it, OnStop stops it, and timer1_Elapsed does one
        /// full pass over the folders.
        /// </summary>
        private System.Timers.Timer timer1;


        public SmartOffice_PushDataCollectorService()
        {
            InitializeComponent();
        }

        #region Service

        /// <summary>
        /// Reads the start-up settings once; Convert.ToBoolean throws on values other than true or
        /// false (case-insensitive), so a malformed IsSendRealTimeSMS or IsLogEnabled value fails
        /// the start before the timer begins.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            // A missing Provider key leaves IsUseOraOledb at its default of true; only a present
            // value without OraOLEDB turns it off.
            if (System.Configuration.ConfigurationManager.AppSettings["Provider"] != null)
            {
                if (!System.Configuration.ConfigurationManager.AppSettings["Provider"].Contains("OraOLEDB"))
                {
                    IsUseOraOledb = false;
                }
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsSendRealTimeSMS"] != null)
            {
                IsSendRealTimeSMS = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsSendRealTimeSMS"]);
            }

            if (System.Configuration.ConfigurationManager.AppSettings["IsLogEnabled"] != null)
            {
                IsLogEnabled = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsLogEnabled"]);
            }

            // Logs whether the process runs as 64-bit, which matters because the native DLLs
            // declared below must match the process bitness to load.
            log.Info(System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "-->Process runnig  on 64 bit-->" + System.Environment.Is64BitProcess.ToString());

            // Timer Adding
            this.timer1.Start();
        }
        /// <summary>
        /// Stopping the timer prevents new ticks, but a pass already running inside timer1_Elapsed
        /// continues until ProcessFiles returns.
        /// </summary>
        protected override void OnStop()
        {
            // Timer Stopped
            this.timer1.Stop();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on pool threads, so a new tick can arrive while the
        /// previous pass is still running; the lock makes ticks wait and run one at a time instead
        /// of sharing the per-folder fields.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            lock (thisLock)
            {
                // Url and IsCloud are read on every tick before processing; when a key is absent
                // the field keeps its previous value, which for IsCloud starts as false.
                if (System.Configuration.ConfigurationManager.AppSettings["JalrozoService"] != null)
                {
                    Url = System.Configuration.ConfigurationManager.AppSettings["JalrozoService"];
                }
                if (System.Configuration.ConfigurationManager.AppSettings["IsCloud"] != null)
                {
                    IsCloud = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsCloud"]);

                }
                ProcessFiles();
            }
        }

        #endregion

        /// <summary>
        /// Does one pass over WebPath.txt in the base directory. ReadAllLines throws if the file is
        /// missing, and that exception leaves this method unhandled. Each non-blank line is handled
        /// in its own try, so a failure in one folder is logged and the next folder still runs.
        /// </summary>
        private void ProcessFiles()
        {
            string[] FilepathList = System.IO.File.ReadAllLines(System.AppDomain.CurrentDomain.BaseDirectory + "WebPath.txt");

            int Counter = 0;
            foreach (string FilePath in FilepathList)
            {
                if (!System.String.IsNullOrWhiteSpace(FilePath))
                {
                    // Counter counts only non-blank lines, so the number in the error log matches
                    // the position among real paths: with lines "A", "", "B", a failure in B logs
                    // 2.
                    Counter++;
                    try
                    {
                        this.FileDirectory = FilePath;
                        MainConnectionString = GetConnectionstring();
                        if (System.String.IsNullOrWhiteSpace(MainConnectionString))
                        {
                            continue;
                        }


                        #region To Do

                        // Each flag is read with a select; when the select throws (for example
                        // because the column does not exist), the catch adds the column so the
                        // next tick can read it. The flag is not set in that case.
                        try
                        {
                            string strSql = "Select IsSingleDataFP  from MasterSettings";
                            IsSingleDataFP = eTimeMate_ExecuteScalerServiceBool(strSql);
                        }
                        catch (System.Exception)
                        {
                            string strSqll = "Alter table MasterSettings Add IsSingleDataFP int";
                            eTimeMate_ExecuteNonQuery(strSqll);
                        }

                        try
                        {
                            string strSql = "Select IsEnterpriseLicense  from SmartProductType";
                            IsEnterpriseLicense = eTimeMate_ExecuteScalerServiceBool(strSql);
                        }
                        catch (System.Exception)
                        {
                            string strSqll = "Alter table SmartProductType Add IsEnterpriseLicense int";
                            eTimeMate_ExecuteNonQuery(strSqll);
                        }

                        #region GreytHr Punch Push

                        // Reads APIPrivateKey, DomainName and APIId from the first MasterSettings
                        // row and posts only when a private key is present. An empty table makes
                        // Rows[0] throw, and because that message lacks APIPRIVATEKEY, the catch
                        // adds no columns.
                        try
                        {
                            string strSqlgetprivatekey = "Select APIPrivateKey,DomainName,APIId  from MasterSettings";
                            System.Data.DataTable dtKey = eTimeMate_FillDataTable(strSqlgetprivatekey);
                            string APIPrivateKey = (dtKey.Rows[0]["APIPrivateKey"] == System.DBNull.Value) ? "" : dtKey.Rows[0]["APIPrivateKey"].ToString();
                            string DomainName = (dtKey.Rows[0]["DomainName"] == System.DBNull.Value) ? "" : dtKey.Rows[0]["DomainName"].ToString();
                            string ApiId = (dtKey.Rows[0]["APIId"] == System.DBNull.Value) ? "" : dtKey.Rows[0]["APIId"].ToString();
                            if (!System.String.IsNullOrWhiteSpace(APIPrivateKey))
                            {
                                PostDataToGreytHR(APIPrivateKey, DomainName, ApiId);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // Columns are added only when the error message names APIPRIVATEKEY.
                            // The DDL is chosen by DatabaseType: "SQL Server" and "Oracle" each
                            // get their own syntax, and any other value adds nothing.
                            if (ex.Message.ToUpper().Contains("APIPRIVATEKEY"))
                            {
                                if (DatabaseType == "SQL Server")
                                {
                                    string sQL1 = "Alter table MasterSettings Add APIPrivateKey varchar(600),DomainName varchar(600),APIId varchar(600)";
                                    eTimeMate_ExecuteNonQuery(sQL1);
                                }
                                else if (DatabaseType == "Oracle")
                                {
                                    string sQL1 = "ALTER TABLE MASTERSETTINGS ADD (APIPRIVATEKEY VARCHAR2(600),DOMAINNAME VARCHAR2(600),APIID VARCHAR2(600))";
                                    eTimeMate_ExecuteNonQuery(sQL1);
                                }
                            }
                        }
                        #endregion

                        #endregion


                        // Parallel-database details are loaded only for non-cloud installs. When
                        // loading fails, each missing column whose name appears in the error
                        // message is added, so a message naming both MachineId and VerifyMode adds
                        // both columns. The error is always logged.
                        try
                        {
                            if (IsCloud == false)
                            {
                                GetParallelDatabaseDetails();
                            }
                        }
                        catch (System.Exception ex)
                        {

                            string sQL1 = string.Empty;
                            if (ex.Message.ToUpper().Contains("MACHINEID"))
                            {
                                sQL1 = "ALTER TABLE ParallelDatabaseExportDetails ADD MachineId varchar(50)";
                                eTimeMate_ExecuteNonQuery(sQL1);
                            }
                            if (ex.Message.ToUpper().Contains("VERIFYMODE"))
                            {
                                sQL1 = "ALTER TABLE ParallelDatabaseExportDetails ADD VerifyMode varchar(50)";
                                eTimeMate_ExecuteNonQuery(sQL1);
                            }
                            if (ex.Message.ToUpper().Contains("EMPLOYEENAMEMAPPEDFIELD"))
                            {
                                sQL1 = "ALTER TABLE ParallelDatabaseExportDetails ADD EmployeeNameMappedField varchar(50)";
                                eTimeMate_ExecuteNonQuery(sQL1);
                            }
                            if (ex.Message.ToUpper().Contains("BRANCHNAMEMAPPEDFIELD"))
                            {
                                sQL1 = "ALTER TABLE ParallelDatabaseExportDetails ADD BranchNameMappedField varchar(50)";
                                eTimeMate_ExecuteNonQuery(sQL1);
                            }
                            log.Info("Error-" + System.DateTime.Now.ToString() + "-timer1_Elapsed--->" + ex.Message);
                        }
                        // Steps run in a fixed order: device log files first, then mobile punches
                        // (only with an enterprise licence), then Process_EmployeeBio. They run
                        // even if the settings and details reads above failed, because those
                        // failures were caught.
                        Process_DeviceLogs();
                        if (IsEnterpriseLicense)
                        {
                            ProcessMobilePunchesForParallel();
                        }
                        bool IsMySqlDatabase = false;
                        Process_EmployeeBio(ref IsMySqlDatabase);
                    }
                    catch (System.Exception ex)
                    {
                        log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(for " + Counter.ToString() + " File path)--->" + ex.Message + System.Environment.NewLine + ex.StackTrace);
                        // Login failures also append the folder path to LoginFailed.txt in the
                        // base directory, one line per failure per tick, so a path that keeps
                        // failing is listed again on each tick.
                        if (ex.Message.ToLower().Contains("login failed"))
                        {
                            System.IO.File.AppendAllText(System.AppDomain.CurrentDomain.BaseDirectory + "LoginFailed.txt", FilePath + System.Environment.NewLine);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Forwards punches with DeviceId 5 from this month's DeviceLogs table into the parallel
        /// database and marks each one with IsSuccessAPI=1. Rows where IsSuccessAPI is null or 0
        /// are pending. All errors are written with WriteLogFile and not thrown.
        /// </summary>
        private void ProcessMobilePunchesForParallel()
        {
            try
            {
                // The table is chosen by the current month in "M_yyyy" form with no leading zero
                // (month 3 gives DeviceLogs_3_ followed by the year). Pending rows left in an
                // earlier month's table are not looked at once the month changes.
                string _customTableName = "DeviceLogs_" + System.DateTime.Now.ToString("M_yyyy");
                string SqlTableCreation = "select 1  from " + _customTableName + " where (IsSuccessAPI is null or IsSuccessAPI=0) and DeviceId=5";

                // A cheap existence check first: when no pending row exists, the method returns
                // before filling a DataTable. A missing table makes the select throw into the
                // outer catch.
                if (eTimeMate_ExecuteScalerServiceBool(SqlTableCreation) == false)
                {
                    return;
                }

                SqlTableCreation = "select UserId,LogDate,DownloadDate,Direction from " + _customTableName + " where (IsSuccessAPI is null or IsSuccessAPI=0) and DeviceId=5";
                System.Data.DataTable dtData = eTimeMate_FillDataTable(SqlTableCreation);


                foreach (System.Data.DataRow drPunch in dtData.Rows)
                {
                    try
                    {

                        // The source and device fields are passed as "5", and the last three
                        // arguments are empty. LogDate and DownloadDate are formatted as
                        // yyyy-MM-dd HH:mm:ss strings.
                        InsertParallelDatabaseLogs(drPunch["UserId"].ToString(), System.Convert.ToDateTime(drPunch["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss"), System.Convert.ToDateTime(drPunch["DownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss"), drPunch["Direction"].ToString(), "", "5", "", "", "");
                        // The flag is set only after the insert succeeds; if the insert throws,
                        // the update is skipped and the row is retried on the next tick. The match
                        // is on UserId and LogDate, so pending duplicates with the same user and
                        // time are flagged together.
                        eTimeMate_ExecuteNonQuery("Update " + _customTableName + " set IsSuccessAPI=1 where (IsSuccessAPI is null or IsSuccessAPI=0) and DeviceId=5 and UserId='" + EscapeSqlValue(drPunch["UserId"].ToString()) + "' and LogDate=" + ToSqlDateLiteral(System.Convert.ToDateTime(drPunch["LogDate"])));
                    }
                    catch (System.Exception ex)
                    {
                        WriteLogFile("Error Cooucred ProcessMobilePunchesForParallel" + ex.Message + System.Environment.NewLine + ex.StackTrace);


                    }
                }





                // Each row is flagged as sent right after its own insert above. Rows that failed
                // stay pending and are retried on the next tick.
            }
            catch (System.Exception ex)
            {
                WriteLogFile("Error Cooucred ProcessMobilePunchesForParallel" + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }

        }

        #region Process DeviceLogs   
        /// <summary>
        /// Imports each file in FileDirectory\DeviceLogs. File names are split on '_' into
        /// DeviceId, TransactionStamp and at least one more part. On successful import the file is
        /// deleted, and the rows are copied to the parallel database when enabled. Failed files are
        /// moved to ErrorFiles. A missing DeviceLogs folder makes GetFiles throw, and that is
        /// logged by the outer catch.
        /// </summary>
        private void Process_DeviceLogs()
        {
            try
            {
                string directoryPath = FileDirectory + "\\ErrorFiles";

                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(FileDirectory + "\\DeviceLogs");
                // Files are listed before ErrorFiles is created or cleaned, so the listing covers
                // only DeviceLogs and is fixed for this pass; files arriving later wait for the
                // next tick.
                System.IO.FileInfo[] files = dir.GetFiles();

                if (!System.IO.Directory.Exists(directoryPath))
                {
                    System.IO.Directory.CreateDirectory(directoryPath);
                }

                DeleteOldErrorText(directoryPath);

                if (files.Length > 0)
                {
                    // Settings and the devices table are refreshed only when there is at least one
                    // file, so an empty folder costs no queries.
                    setServiceStartData();
                    {

                        foreach (System.IO.FileInfo file in files)
                        {

                            try
                            {
                                string FileName = file.Name;

                                // For a name like "12_3456_x.txt", DeviceId is "12" and
                                // TransationStamp is "3456". A name without '_' makes index 1
                                // throw, so the file goes to ErrorFiles.
                                string DeviceId = FileName.Split('_')[0];
                                string TransationStamp = FileName.Split('_')[1];
                                string LocationCode = "";

                                string strsql = "select LocationCode from devices inner join locations on devices.devicelocation=locations.locationid where deviceid='" + EscapeSqlValue(DeviceId) + "'";
                                LocationCode = eTimeMate_ExecuteScalerServiceStr(strsql);

                                strsql = "Select SerialNumber from Devices  where DeviceId='" + EscapeSqlValue(DeviceId) + "'";
                                string SerialNumber = eTimeMate_ExecuteScalerServiceStr(strsql);

                                //check is unauorize vendor device
                                strsql = "select Count(*)  from SMSDirection where SerialNumber='" + EscapeSqlValue(SerialNumber) + "'";
                                // A serial number found in SMSDirection stops processing of that
                                // file, and it is left in DeviceLogs. It is checked and logged
                                // again on every tick while it stays there.
                                if (eTimeMate_ExecuteScalerServiceint(strsql) > 0)
                                {
                                    WriteLogFile("{Error}-Unauthorize vendor SerialNumber-" + SerialNumber);
                                    continue;
                                }


                                // Backup copies are made only for non-cloud installs and only when
                                // IsBackupFile is true and BackupFilePath is set. The copy is
                                // named by the current minute (yyyyMMddHHmm) with overwrite
                                // enabled.
                                if (IsCloud == false)
                                {
                                    //backup file
                                    if (System.Configuration.ConfigurationManager.AppSettings["IsBackupFile"] != null)
                                    {
                                        bool IsBackup = System.Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsBackupFile"]);
                                        if (IsBackup)
                                        {
                                            if (System.Configuration.ConfigurationManager.AppSettings["BackupFilePath"] != null)
                                            {
                                                string BackupFileName = System.Configuration.ConfigurationManager.AppSettings["BackupFilePath"].ToString() + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmm");
                                                file.CopyTo(BackupFileName, true);
                                            }
                                        }
                                    }
                                }

                                // file name must have at least three parts
                                _ = FileName.Split('_')[2];

                                System.Text.StringBuilder textBuilder = new System.Text.StringBuilder();
                                {


                                    textBuilder.AppendLine(System.IO.File.ReadAllText(file.FullName));
                                    AddInfoLog("Start Processing File-" + file.Name);

                                    // The device's TransactionStamp is updated before the rows are
                                    // imported, so the stamp from the file name is stored even
                                    // when AddPushDeviceLogs then returns false.
                                    strsql = "Update Devices set TransactionStamp='" + EscapeSqlValue(TransationStamp) + "' where DeviceId='" + EscapeSqlValue(DeviceId) + "'";
                                    eTimeMate_ExecuteNonQuery(strsql);

                                    // Only a true result deletes the file. A false result without
                                    // an exception leaves the file in DeviceLogs, where it is
                                    // imported again on the next tick.
                                    bool IsSucess = AddPushDeviceLogs(textBuilder);
                                    if (IsSucess)
                                    {
                                        file.Delete();
                                        AddInfoLog("File Deleted");

                                        #region Parallel Database Export
                                        if (IsCloud == false)
                                        {
                                            if (objParallelDatabaseExport != null && System.Convert.ToBoolean(objParallelDatabaseExport.IsParallelDatabaseExport) == true)
                                            {
                                                // Each line is split on commas. Field 2 is the
                                                // employee code, fields 3, 1, 4 and 6 are passed
                                                // through as given, field 0 is the device id, field
                                                // 8 is the verify mode and field 12 is the optional
                                                // machine serial. A line with too few fields throws
                                                // inside the try and only that line is skipped.
                                                foreach (string Data in textBuilder.ToString().Split('\n'))
                                                {
                                                    if (Data.Trim() != "")
                                                    {
                                                        string[] arrData = Data.Split(',');
                                                        try
                                                        {
                                                            string empName = "";
                                                            string branchName = "";
                                                            // Employee and branch lookups run only when the
                                                            // matching mapped field is configured. They look
                                                            // only at active employees (RecordStatus=1).
                                                            if (!System.String.IsNullOrWhiteSpace(objParallelDatabaseExport.EmployeeNameMappedField))
                                                            {
                                                                strsql = "Select EmployeeName from Employees where EmployeeCodeInDevice='" + EscapeSqlValue(arrData[2].Trim()) + "' and RecordStatus=1";
                                                                empName = eTimeMate_ExecuteScalerServiceStr(strsql);
                                                            }

                                                            if (!System.String.IsNullOrWhiteSpace(objParallelDatabaseExport.BranchNameMappedField))
                                                            {
                                                                strsql = "Select CompanyId from Employees where EmployeeCodeInDevice='" + EscapeSqlValue(arrData[2].Trim()) + "' and RecordStatus=1";
                                                                int convertCompanyId = eTimeMate_ExecuteScalerServiceint(strsql);
                                                                strsql = "Select CompanySName from Companies where CompanyId=" + convertCompanyId.ToString();
                                                                branchName = eTimeMate_ExecuteScalerServiceStr(strsql);
                                                            }


                                                            string VerifyMode = "";
                                                            // The raw field-8 value is translated through
                                                            // BiometricVerifyMode. When no text is found, the
                                                            // raw value itself is exported, so mode "1" with no
                                                            // mapping is sent as "1".
                                                            if (!System.String.IsNullOrWhiteSpace(objParallelDatabaseExport.VerifyModeMappedField))
                                                            {
                                                                strsql = "Select VerifyModeText from BiometricVerifyMode where VerifyModeValue='" + EscapeSqlValue(arrData[8].Trim()) + "'";
                                                                VerifyMode = eTimeMate_ExecuteScalerServiceStr(strsql);
                                                                if (System.String.IsNullOrWhiteSpace(VerifyMode))
                                                                {
                                                                    VerifyMode = (arrData[8].Trim());
                                                                }
                                                            }


                                                            // A missing or blank relieving date falls back to
                                                            // 3000-01-01, and a value that cannot be parsed
                                                            // leaves relievingDate at that same far date. Either
                                                            // way the punch is exported.
                                                            string DOR = "3000-01-01";
                                                            string strsql1 = "Select DOR from Employees where EmployeeCodeInDevice='" + EscapeSqlValue(arrData[2].Trim()) + "' and RecordStatus=1";
                                                            DOR = eTimeMate_ExecuteScalerServiceStr(strsql1);

                                                            if (System.String.IsNullOrWhiteSpace(DOR))
                                                            {
                                                                DOR = "3000-01-01";
                                                            }

                                                            System.DateTime relievingDate = System.Convert.ToDateTime("3000-01-01");
                                                            try
                                                            {

                                                                relievingDate = System.Convert.ToDateTime(DOR);

                                                            }
                                                            catch (System.Exception)
                                                            {

                                                            }
                                                            // Punches for employees whose relieving date is
                                                            // before today are not exported. The continue moves
                                                            // to the next line of the file; a relieving date of
                                                            // today still exports.
                                                            if (relievingDate.Date < System.DateTime.Now.Date)
                                                            {
                                                                continue;
                                                            }

                                                            // Field 12 is optional: shorter lines keep "0"
                                                            // instead of failing the whole line.
                                                            string MachineSerial = "0";
                                                            try
                                                            {
                                                                MachineSerial = arrData[12];
                                                            }
                                                            catch
                                                            {

                                                            }

                                                            
                                                            InsertParallelDatabaseLogs(arrData[2], arrData[3], arrData[1], arrData[4], arrData[6], arrData[0].Trim(), VerifyMode, empName, MachineSerial);

                                                        }
                                                        catch (System.Exception ex)
                                                        {
                                                            log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(InsertParallelDatabaseLogs)--->" + ex.Message);
                                                            log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(InsertParallelDatabaseLogs)--->" + ex.StackTrace);
                                                        }

                                                    }
                                                }

                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // Errors containing "ConnectionOpen (Connect()" or "Could not find
                                // file" leave the file where it is to be retried. Any other error
                                // moves it to ErrorFiles, first deleting a file of the same name
                                // there, because File.Move throws when the target exists.
                                if (!ex.Message.Contains("ConnectionOpen (Connect()") && !ex.Message.Contains("Could not find file"))
                                {
                                    log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message + System.Environment.NewLine + ex.StackTrace);
                                    if (System.IO.File.Exists(directoryPath + "\\" + file.Name))
                                    {
                                        System.IO.File.Delete(directoryPath + "\\" + file.Name);
                                    }
                                    System.IO.File.Move(file.FullName, directoryPath + "\\" + file.Name);
                                }
                            }
                        }
                    }

                }

                // The forced collection and finalizer wait run after every pass that reaches this
                // point, including passes with no files.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

            }
            catch (System.Exception ex)
            {
                log.Info("Error-" + System.DateTime.Now.ToString() + "-Data Collector Windows Service(timer1_Elapsed)--->" + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads per-folder settings before files are imported. The API flag and the devices table
        /// share one try, so a failed flag query also skips GetDevicesDatatable. The
        /// push-notification settings are read separately, and when that read fails the columns are
        /// added.
        /// </summary>
        private void setServiceStartData()
        {
            try
            {
                // Only rows where IsSendDataInAPI is 1 are selected, so the value read is 1 when
                // the setting is on.
                string strsql = "Select IsSendDataInAPI  from MasterSettings where IsSendDataInAPI=1";
                IsSendDataInAPI = eTimeMate_ExecuteScalerServiceint(strsql);

                GetDevicesDatatable();
            }
            catch (System.Exception ex)
            {
                log.Info("Error  -" + System.DateTime.Now.ToString() + "-setServiceStartData--->" + ex.Message);
            }

            try
            {
                string strSql = "Select IsSendPushNotificatoToManager,PushNotification1,PushNotification2,PushNotification1Time,PushNotification2Time  from MasterSettings";
                System.Data.DataTable dtPushNotification = eTimeMate_FillDataTable(strSql);

                if (dtPushNotification.Rows.Count > 0)
                {

                    // Each DBNull column falls back to false, an empty string, or a fixed fallback
                    // time, so one unset column does not stop the others from loading.
                    IsSendPushNotificatoToManager = dtPushNotification.Rows[0]["IsSendPushNotificatoToManager"] == System.DBNull.Value ? false : System.Convert.ToBoolean(dtPushNotification.Rows[0]["IsSendPushNotificatoToManager"]);

                    PushNotification1 = dtPushNotification.Rows[0]["PushNotification1"] == System.DBNull.Value ? "" : System.Convert.ToString(dtPushNotification.Rows[0]["PushNotification1"]);
                    PushNotification2 = dtPushNotification.Rows[0]["PushNotification2"] == System.DBNull.Value ? "" : System.Convert.ToString(dtPushNotification.Rows[0]["PushNotification2"]);
                    PushNotification1Time = dtPushNotification.Rows[0]["PushNotification1Time"] == System.DBNull.Value ? System.Convert.ToDateTime("1900-01-01") : System.Convert.ToDateTime(dtPushNotification.Rows[0]["PushNotification1Time"]);
                    PushNotification2Time = dtPushNotification.Rows[0]["PushNotification2Time"] == System.DBNull.Value ? System.Convert.ToDateTime("1900-01-01") : System.Convert.ToDateTime(dtPushNotification.Rows[0]["PushNotification2Time"]);
                }
            }
            catch (System.Exception ex)
            {
                WriteLogFile(ex.Message);
                // The TryCatch variant is used so that an ALTER failing because a column already
                // exists does not stop the second ALTER.
                string strSql = "Alter TABLE MasterSettings Add IsSendPushNotificatoToManager int";
                eTimeMate_ExecuteNonQueryTryCatch(strSql);
                strSql = "alter table MasterSettings add PushNotification1 varchar(500),PushNotification2 varchar(500),PushNotification1Time varchar(500),PushNotification2Time varchar(500)";
                eTimeMate_ExecuteNonQueryTryCatch(strSql);
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when the code exists in both EmployeesBio and UsersFP. If EmployeesBio
        /// has no match, UsersFP is not queried at all.
        /// </summary>
        public bool IsUserExistsInEmployeesBioOrUsersFPS(System.String EmployeeCodeInDevice)
        {
            string strCheckEBio = "Select  1 from EmployeesBio where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "'";
            bool IsEmpFaceExist = eTimeMate_ExecuteScalerServiceBool(strCheckEBio);
            if (IsEmpFaceExist == false) { return false; }

            string strCheckEBio1 = "Select 1 from UsersFP where EmployeeCodeInDevice='" + EscapeSqlValue(EmployeeCodeInDevice) + "'";
            return eTimeMate_ExecuteScalerServiceBool(strCheckEBio1);

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Neil becomes
        /// O''Neil. Null is returned unchanged, so callers that concatenate it get an empty string
        /// in the SQL text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a date literal for direct use in SQL text. Oracle gets TO_DATE at whole-second
        /// precision. Other databases get a quoted ISO form with 'T' and milliseconds. Invariant
        /// culture keeps the digits and separators the same on every system locale.
        /// </summary>
        private string ToSqlDateLiteral(System.DateTime value)
        {
            if (DatabaseType == "Oracle")
            {
                return "TO_DATE('" + value.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "','YYYY-MM-DD HH24:MI:SS')";
            }
            return "'" + value.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "'";
        }


        #region FpDataConv.dll

        /*
* 글로벌 함수
*/
        [System.Runtime.InteropServices.DllImport("FpDataConv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern void FPCONV_Init();
        /*
        	//변환대상 FP Data에 대한 유효성 체크.
        	//Return -결과코드 (FPCONV_SUCC: 成功, FPCONV_FAIL: 失敗, FPCONV_NOSUP: 不x, 0xFF:未知)
        */
        [System.Runtime.InteropServices.DllImport("FpDataConv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int FPCONV_GetFpDataValidity(byte[] abytFpData);
        /*
        	//변환대상 FP Data의 버전과 FPData Size확인하기.
        	//Return -결과코드(FPCONV_SUCC: 成功, FPCONV_FAIL: 失敗, FPCONV_NOSUP: 不x, 0xFF:未知)
        	//bFpDataVer -Data 버전. (FP_DATA_VER_10: 10.0 Data, FP_DATA_VER_11: 11.0 Data, FP_DATA_VER_13:		13.0 Data)
        		FP_DATA_VER_10: 无
        		FP_DATA_VER_11: E7, E7Lite, A94(156 byte)
        		FP_DATA_VER_13: A94(160 byte), A96, A98
        	//bFpDataSize -Data Size(10.0Data:378 Byte, 11.0 Data: 1269 Byte, 13.0 Data: 1386 Byte)
        */
        [System.Runtime.InteropServices.DllImport("FpDataConv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int FPCONV_GetFpDataVersionAndSize(byte[] abytFpData, ref int anFpDataVer, ref int anFpDataSize);
        /*
        	//Fp Data Version에의한 Fp Data Size 얻기
        	///Return -결과코드(FPCONV_SUCC: 成功, FPCONV_FAIL: 失敗, FPCONV_NOSUP: 不x, 0xFF:未知
        	//nFpDataVer -Data 버전(FP_DATA_VER_10: 10.0 data, FP_DATA_VER_11: 11.0 data)
        	//nFpDataSize -Data Size(10.0Data:378 Byte, 11.0 Data: 1269 Byte, 13.0 Data:1386Byte, 0xFF:未知)//
        */
        [System.Runtime.InteropServices.DllImport("FpDataConv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int FPCONV_GetFpDataSize(int anFpDataVer, ref int anFpDataSize);

        /*
        	//FP Data의 버전을 변환한다.
        	//abytSrcFpData - 원본 데이터
        	//abytDstFpData - 변환된 데이터
        	//Return - 결과코드 (FPCONV_SUCC: 成功, FPCONV_FAIL: 失敗, FPCONV_NOSUP: 不x, 0xFF:未知)
        */
        [System.Runtime.InteropServices.DllImport("FpDataConv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int FPCONV_Convert(int anSrcFpDataVer, byte[] abytSrcFpData, int anDstFpDataVer, byte[] abytDstFpData);

        #endregion

        #region DLL to get Enrolldata
        /// <summary>
        /// 얼굴 등록 데이터를 변환한다.
        /// </summary>
        /// <param name="abytFaceData">원래의 얼굴 등록 데이터</param>
        /// <param name="nLength">원래의 길이 데이터</param>
        /// <param name="anDstFaceDataVer">변환된 데이터 버전</param>
        /*
        *  얼굴 데이터 변환	함수
        */
        /*
        	//Face 등록 데이터 변환	(A94,	A96, A98, A301)
        	//anDstFaceDataVer -변환된 Face 데이터의 버전
        	//Return - 결과코드 (FPCONV_SUCC, FPCONV_FAIL, FPCONV_NOSUP)
        */
        [System.Runtime.InteropServices.DllImport("FaceDataConv.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int _FcConvFaceEnrollData(byte[] abytFaceData, int nLength, int anDstFaceDataVer);
        #endregion DLL to get Enrolldata

    }
}
