/*
 * Reads and maintains biometric device records and their punch logs through SQL strings that this
 * class builds and runs with the base class's eTime_* helpers. Punch logs live in one table per
 * month, named DeviceLogs_ plus the month and year, so most queries work out that table name from
 * a date before querying it. The geo-punch distance method calls an external distance-matrix
 * service for each leg of an employee's day, stores each leg in DistanceMatrixGeoPunch, and then
 * reads the stored legs back into a two-table report. Other members handle device add and edit,
 * the live user list on each device, daily archiving of device commands, blacklist flags, and
 * moving attendance photos on the file system for cloud tenants.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using eTimeMate;
using eTimeMate_Library.ClassObj;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {
        /// <summary>
        /// Writes audit entries for device inserts and updates; it is built with the same tenant
        /// and user as this instance.
        /// </summary>
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Tenant context passed to the base class and to every helper DAL created here. Its
        /// DatabaseName is used as the lock key and as the tenant folder name, so the cloud-only
        /// paths need it to be non-null.
        /// </summary>
        private readonly TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user passed on to the LoggingDAL, EmployeeDAL, SettingsDAL and other helpers so
        /// that they act for the same user.
        /// </summary>
        private readonly SystemUser objSessionSystemUser;

        /// <summary>
        /// Both arguments are optional. The base class gets the tenant, and the logging helper is
        /// created at once so the insert and update paths can log without further setup.
        /// </summary>
        public DeviceDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            this._tenantDbContext = tenant;
            this.objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. Null is returned unchanged. Values placed outside quotes
        /// (numbers, IN lists, filter expressions) do not pass through here.
        /// </summary>
        private static string SqlSafe(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the id of the device flagged IsMEDevice. The geo-punch distance code uses this
        /// id to pick out its log rows.
        /// </summary>
        public int GetMEDeviceId()
        {
            string Query;
            Query = "select deviceid from devices where IsMEDevice = 1";
            return eTime_ExecuteScalarInt(Query);
        }

        /// <summary>
        /// Looks up the device by its short name 'Special Off Device' and returns its id as an int.
        /// </summary>
        public int GetOD_DeviceId()
        {
            string Query;
            Query = "select deviceid from devices where DeviceSName='Special Off Device'";
            return eTime_ExecuteScalarInt(Query);
        }



        /// <summary>
        /// Only cloud tenants do anything here. The per-tenant flag in _tenantLocks is 0 when the
        /// tenant is free and 1 when it is busy.
        /// </summary>
        public void UpdateDeviceLastPingTask()
        {

            // Run heavy logic in background
            if (IsCloudApp)
            {
                // The tenant's database name is the lock key, so each tenant is locked on its own.
                string tenantKey = _tenantDbContext.DatabaseName;
                // Ensure only one per tenant at a time (atomic check)
                int currentLock = _tenantLocks.GetOrAdd(tenantKey, 0);
                // TryUpdate changes the flag from 0 to 1 only if it is still 0. The check and the
                // set happen together, so of two callers racing for the same tenant only one gets
                // past this line.
                if (_tenantLocks.TryUpdate(tenantKey, 1, 0))
                {
                    // Mark tenant busy
                    _tenantLocks[tenantKey] = 1;

                    // The task is not awaited, so the caller returns at once. The finally block
                    // sets the flag back to 0 so that a later call can claim the tenant again.
                    _ = Task.Run(() =>
                    {
                        try
                        {
                        }
                        finally
                        {
                            _tenantLocks[tenantKey] = 0;
                        }
                    });
                }
            }

        }

        /// <summary>
        /// Counts devices whose latest log is more than two hours old and that are flagged
        /// IsDeviceOffline, usable and not the ME device. This query reads the DeviceLogs table
        /// that has no month suffix.
        /// </summary>
        public async Task<int> GetOfflineDeviceCount(string DeviceFilterExpression)
        {
            string Query;
            // The CTE keeps only MAX(LogDate) for each device. DATEDIFF(HOUR) counts hour
            // boundaries crossed, so a last log at 10:59 with the clock at 13:00 gives 3 and the
            // device is counted. A device with no log rows at all drops out at the inner join.
            Query = @"
WITH LatestDeviceLogs AS (
    SELECT 
        [DeviceId],
        MAX([LogDate]) AS LastPung
    FROM [DeviceLogs]
    GROUP BY [DeviceId]
)
SELECT COUNT(D.DeviceId) AS Count
FROM [Devices] D
INNER JOIN LatestDeviceLogs LDL ON D.DeviceId = LDL.DeviceId
WHERE 
    DATEDIFF(HOUR, LDL.LastPung, GETDATE()) > 2
    AND D.[IsDeviceOffline] = 1
    AND D.[IsNonUsableDevice] = 0
    AND D.[IsMEDevice] = 0";


            // A non-empty filter is added with AND inside parentheses, so OR terms inside it stay
            // within the device conditions above.
            if (DeviceFilterExpression != "")
            {
                Query = Query + Environment.NewLine;
                Query = Query + " and (" + DeviceFilterExpression + ")";
            }
            DataTable dtOfflineDevices = await eTime_ReturnDataTableAsync(Query, "");
            // COUNT always yields one row; the row check falls back to 0 if the table comes back
            // empty.
            return dtOfflineDevices.Rows.Count > 0 ? Convert.ToInt32(dtOfflineDevices.Rows[0]["Count"]) : 0;

        }

        /// <summary>
        /// Builds a per-employee report of total punches, the highest punch count at any one device
        /// location, and the name of that location, over a date range.
        /// </summary>
        public DataTable getMaxPunchRecordReport(string EmployeeFilterExpression, string FromDate, string ToDate)
        {
            // The query aliases Employees as E, so a caller's filter written against
            // Employees.Column is rewritten to E.Column to bind to that alias.
            EmployeeFilterExpression = EmployeeFilterExpression.Replace("Employees.", "E.");

            DateTime dtFromDate = Convert.ToDateTime(FromDate);
            DateTime dtToDate = Convert.ToDateTime(ToDate);
            FromDate = dtFromDate.ToString("yyyy-MM-dd HH:mm:ss");
            // The end date is pushed to 23:59:59 so that punches on the last day count under
            // BETWEEN. The start keeps the time of day given in FromDate.
            ToDate = dtToDate.ToString("yyyy-MM-dd") + " 23:59:59";

            // Only the monthly table for FromDate's month is queried. Punches in a later month
            // within the range are not in that table.
            string LogTable = "DeviceLogs_" + dtFromDate.ToString("M_yyyy");

            // PunchCounts counts punches for each user at each device location, and only for
            // devices that have a location. Example: 5 punches at location A and 3 at location B
            // give TotalPunches 8 (the SUM over both joined rows), MaxPunchesAtLocation 5, and
            // LocationWithMaxPunch set to A's name. ROW_NUMBER rn = 1 picks a single top location,
            // and ties are broken in no set order. Employees with no punches still appear through
            // the LEFT JOINs, with 0 and an empty location name.
            string Query = @"WITH PunchCounts AS (
    SELECT 
        DL.UserId,
        D.DeviceLocation AS LocationId,
        COUNT(*) AS PunchCount
    FROM DeviceLogs_1_2025 DL
    INNER JOIN Devices D ON DL.DeviceId = D.DeviceId
    WHERE D.DeviceLocation IS NOT NULL and DL.LogDate between '" + FromDate + @"' and '" + ToDate + @"'
    GROUP BY DL.UserId, D.DeviceLocation
),
MaxPunchLocation AS (
    SELECT 
        PC.UserId,
        MAX(PC.PunchCount) AS MaxPunchCount
    FROM PunchCounts PC
    GROUP BY PC.UserId
),
TopLocation AS (
    SELECT 
        PC.UserId,
        PC.LocationId,
        PC.PunchCount,
        ROW_NUMBER() OVER (PARTITION BY PC.UserId ORDER BY PC.PunchCount DESC) AS rn
    FROM PunchCounts PC
)
SELECT 
    E.EmployeeCode,
    E.EmployeeName,
    C.CompanyFName AS Company,
    L1.LocationName AS RegisteredLocation,
    ISNULL(SUM(PC.PunchCount), 0) AS TotalPunches,
    ISNULL(MPL.MaxPunchCount, 0) AS MaxPunchesAtLocation,
    ISNULL(L2.LocationName,'') AS LocationWithMaxPunch
FROM Employees E
LEFT JOIN Companies C ON E.CompanyId = C.CompanyId
LEFT JOIN Locations L1 ON E.Location = L1.LocationId
LEFT JOIN PunchCounts PC ON E.EmployeeCode = PC.UserId
LEFT JOIN MaxPunchLocation MPL ON E.EmployeeCode = MPL.UserId
LEFT JOIN (
    SELECT 
        TL.UserId,
        TL.LocationId
    FROM TopLocation TL
    WHERE TL.rn = 1
) TopLoc ON E.EmployeeCode = TopLoc.UserId
LEFT JOIN Locations L2 ON TopLoc.LocationId = L2.LocationId " + (string.IsNullOrWhiteSpace(EmployeeFilterExpression) ? "" : "where " + EmployeeFilterExpression) + @"
GROUP BY 
    E.EmployeeCode, E.EmployeeName, C.CompanyFName, L1.LocationName, MPL.MaxPunchCount, L2.LocationName
ORDER BY E.EmployeeName";
            // DeviceLogs_1_2025 in the text above is only a literal that this line swaps for the
            // month table computed from FromDate.
            Query = Query.Replace("DeviceLogs_1_2025", LogTable);

            return eTime_ReturnDataTable(Query);
        }

        /// <summary>
        /// Works in two passes. The first computes and stores each distance leg per day per
        /// employee. The second reads the stored legs back and returns a DataSet with a daily total
        /// table and a detailed leg table. The two comma lists are parallel: the Nth device code
        /// belongs to the Nth employee id.
        /// </summary>
        public DataSet CalculateDistanceMatrixGeoPunch(string EmployeeCodeInDevices, string EmployeeIds, DateTime FromDate, DateTime ToDate)
        {
            // Only log rows from the ME device are used as geo punches.
            int DeviceId = GetMEDeviceId();
            // The first loop advances FromDate, so the original range is kept in these copies for
            // the second loop.
            DateTime StrFromDate = FromDate;
            DateTime StrToDate = ToDate;

            DataTable dtDailyDistanceTravelled = new DataTable();
            dtDailyDistanceTravelled.TableName = "DailyDistanceTravelled";
            dtDailyDistanceTravelled.Columns.Add("EmployeeCode");
            dtDailyDistanceTravelled.Columns.Add("EmployeeName");
            dtDailyDistanceTravelled.Columns.Add("AttendanceDate");
            // The sum column is typed Decimal so that leg distances keep their three decimals. The
            // other columns default to string.
            dtDailyDistanceTravelled.Columns.Add("DistanceTraveledKM", typeof(Decimal));

            DataTable dtDailyDetailedDistanceTravelled = new DataTable();
            dtDailyDetailedDistanceTravelled.TableName = "DailyDetailedDistanceTravelled";
            dtDailyDetailedDistanceTravelled.Columns.Add("EmployeeCode");
            dtDailyDetailedDistanceTravelled.Columns.Add("EmployeeName");
            dtDailyDetailedDistanceTravelled.Columns.Add("AttendanceDate");
            dtDailyDetailedDistanceTravelled.Columns.Add("SourceLocation");
            dtDailyDetailedDistanceTravelled.Columns.Add("SourceLattitudeLongitude");
            dtDailyDetailedDistanceTravelled.Columns.Add("DestinationLattitudeLongitude");
            dtDailyDetailedDistanceTravelled.Columns.Add("DestinationLocation");
            dtDailyDetailedDistanceTravelled.Columns.Add("DistanceTraveledKM", typeof(Decimal));
            dtDailyDetailedDistanceTravelled.Columns.Add("LogDate");

            string Query;

            EmployeeDAL objEmployeeDAL = new EmployeeDAL(_tenantDbContext, objSessionSystemUser);

            // Pass 1 runs one day at a time, and each day reads from that day's month table.
            while (FromDate <= ToDate)
            {
                string SearchDate = FromDate.ToString("yyyy-MM-dd");
                string LogTable = "DeviceLogs_" + FromDate.ToString("M_yyyy");
                // i is the position in EmployeeIds that matches the current device code.
                int i = 0;
                foreach (string EmployeeCodeInDevice in EmployeeCodeInDevices.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(EmployeeCodeInDevice))
                    {

                        // i moves forward even when a device code is blank (see i++ below), so the
                        // lists stay aligned by position. EmployeeIds needs at least as many
                        // entries as EmployeeCodeInDevices.
                        string EmployeeId = EmployeeIds.Split(',')[i].ToString().Trim();

                        string LocationAdd = objEmployeeDAL.GetLocationLattitudeLongitude(EmployeeId);
                        // The location string is split on '$': part 0 is the home latitude, part 1
                        // is the home longitude and part 2 is the home location name.
                        string HomeLattitude = LocationAdd.Split('$')[0]; string HomeLongitude = LocationAdd.Split('$')[1]; string HomeLocationName = LocationAdd.Split('$')[2];

                        // Takes that day's 'in' punches from the ME device in time order, skipping
                        // rows whose coordinates are null or five characters or shorter.
                        Query = string.Format(@"Select Lattitude,Longitude,LogRecordLocation,LogDate From {0} where LogDate between '{1} 00:00' and '{2} 23:59'  and AttDirection='in' and userId = '{3}' and DeviceId={4} and Lattitude is not null and Longitude is not null and  len(Lattitude)>5 and len(Longitude)>5 order by LogDate asc", LogTable, SearchDate, SearchDate, SqlSafe(EmployeeCodeInDevice), DeviceId);

                        DataTable dtDeviceLogs = eTime_ReturnDataTable(Query);
                        if (dtDeviceLogs.Rows.Count > 0)
                        {
                            // When a usable home point exists, it is put before the first punch
                            // and again after the last one. Punches P1 and P2 then give the legs
                            // Home to P1, P1 to P2, and P2 to Home.
                            if (!string.IsNullOrWhiteSpace(HomeLattitude) && !string.IsNullOrWhiteSpace(HomeLongitude) && HomeLattitude.Length > 5 && HomeLongitude.Length > 5)
                            {
                                DataRow dr = dtDeviceLogs.NewRow();
                                dr[0] = HomeLattitude; dr[1] = HomeLongitude; dr[2] = HomeLocationName;
                                // The leading home row has no LogDate. Only the destination row's
                                // LogDate is read below, so the first leg takes its date from the
                                // first punch.
                                dtDeviceLogs.Rows.InsertAt(dr, 0);

                                object[] returnHomeRow = (object[])dr.ItemArray.Clone();
                                // The rows already include the home row at index 0, so Count - 1
                                // is still the last real punch. The trailing home row takes that
                                // punch's time as its LogDate.
                                returnHomeRow[3] = dtDeviceLogs.Rows[dtDeviceLogs.Rows.Count - 1]["LogDate"];
                                dtDeviceLogs.Rows.Add(returnHomeRow);
                            }
                            // Each row j and the next row j + 1 form one leg, from source to
                            // destination.
                            for (int j = 0; j < dtDeviceLogs.Rows.Count; j++)
                            {
                                try
                                {
                                    string SourceLattitude = dtDeviceLogs.Rows[j]["Lattitude"].ToString();
                                    string SourceLongitude = dtDeviceLogs.Rows[j]["Longitude"].ToString();
                                    string SourceLocation = dtDeviceLogs.Rows[j]["LogRecordLocation"] == DBNull.Value ? "" : dtDeviceLogs.Rows[j]["LogRecordLocation"].ToString();

                                    string DestinationLattitude = dtDeviceLogs.Rows[j + 1]["Lattitude"].ToString();
                                    string DestinationLongitude = dtDeviceLogs.Rows[j + 1]["Longitude"].ToString();
                                    string DestinationLocation = dtDeviceLogs.Rows[j + 1]["LogRecordLocation"] == DBNull.Value ? "" : dtDeviceLogs.Rows[j + 1]["LogRecordLocation"].ToString();
                                    string LogDate = Convert.ToDateTime(dtDeviceLogs.Rows[j + 1]["LogDate"]).ToString("yyyy-MM-dd HH:mm:ss");


                                    // A leg whose coordinates, employee and date are already
                                    // stored is skipped, so running again over the same range does
                                    // not insert duplicates or call the distance service again.
                                    Query = "Select 1 from DistanceMatrixGeoPunch where SourceLattitude='" + SqlSafe(SourceLattitude) + "' and SourceLongitude='" + SqlSafe(SourceLongitude) + "' and DestinationLattitude='" + SqlSafe(DestinationLattitude) + "' and DestinationLongitude='" + SqlSafe(DestinationLongitude) + "' and EmployeeId=" + EmployeeId + " and AttendanceDate='" + SearchDate + "'";
                                    if (eTime_ExecuteScalarbool(Query) == false)
                                    {
                                        // The service result is divided by 1000 and rounded to
                                        // three decimals. For example, 12345 becomes 12.345 in
                                        // DistanceTraveledKM.
                                        decimal DistanceTraveledKM = Math.Round((Convert.ToDecimal(CalculateDistanceTraveledKM(SourceLattitude, SourceLongitude, DestinationLattitude, DestinationLongitude)) / 1000), 3);

                                        // Every value, numbers included, is written as a quoted
                                        // literal. The insert time is taken from the local clock.
                                        Query = "Insert into DistanceMatrixGeoPunch(EmployeeId,SourceLattitude,SourceLongitude,DestinationLattitude,DestinationLongitude,DistanceTraveledKM,CalculatedOn,AttendanceDate,SourceLocation,DestinationLocation,LogDate)" + string.Format(@" Values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')", new string[] { SqlSafe(EmployeeId), SqlSafe(SourceLattitude), SqlSafe(SourceLongitude), SqlSafe(DestinationLattitude), SqlSafe(DestinationLongitude), DistanceTraveledKM.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), SearchDate, SqlSafe(SourceLocation), SqlSafe(DestinationLocation), LogDate });
                                        eTime_ExecuteNonQuery(Query);
                                    }
                                }
                                catch (Exception ex) { }
                            }
                        }

                    }
                    // Moves forward for blank codes as well, so later codes still line up with
                    // their employee ids.
                    i++;
                }

                FromDate = FromDate.AddDays(1);
            }


            // Pass 2 reads back, for each day, whatever pass 1 stored, including legs stored by
            // earlier runs.
            while (StrFromDate <= StrToDate)
            {
                foreach (string EmployeeId in EmployeeIds.Split(','))
                {

                    if (!string.IsNullOrWhiteSpace(EmployeeId))
                    {
                        // Each id from EmployeeIds is placed unquoted inside IN (...), and legs
                        // are ordered by LogDate.
                        Query = "Select DistanceMatrixGeoPunch.*,EmployeeCode,EmployeeName from DistanceMatrixGeoPunch inner join Employees on DistanceMatrixGeoPunch.EmployeeId=Employees.EmployeeId where AttendanceDate between '" + StrFromDate.ToString("yyyy-MM-dd") + " 00:00' and '" + StrFromDate.ToString("yyyy-MM-dd") + " 23:59' and Employees.EmployeeId in (" + EmployeeId + ") order by EmployeeId,LogDate";
                        DataTable dtt = eTime_ReturnDataTable(Query);

                        // These are reset for each employee and day. A daily row is added only
                        // when that day has at least one stored leg.
                        decimal sumDistanceTraveledKM = 0;
                        string EmployeeCode = "";
                        string EmployeeName = "";
                        if (dtt.Rows.Count > 0)
                        {
                            foreach (DataRow drr in dtt.Rows)
                            {
                                EmployeeCode = drr["EmployeeCode"].ToString();
                                EmployeeName = drr["EmployeeName"].ToString();
                                string SourceLattitude = drr["SourceLattitude"].ToString();
                                string SourceLongitude = drr["SourceLongitude"].ToString();
                                string SourceLocation = drr["SourceLocation"].ToString();
                                string DestinationLattitude = drr["DestinationLattitude"].ToString();
                                string DestinationLongitude = drr["DestinationLongitude"].ToString();
                                string DestinationLocation = drr["DestinationLocation"].ToString();
                                string AttendanceDate = Convert.ToDateTime(drr["AttendanceDate"]).ToString("dd-MMM-yyyy");
                                string LogDate = Convert.ToDateTime(drr["LogDate"]).ToString("dd-MMM-yyyy HH:mm:ss");
                                decimal DistanceTraveledKM = Convert.ToDecimal(drr["DistanceTraveledKM"]);

                                sumDistanceTraveledKM = sumDistanceTraveledKM + DistanceTraveledKM;

                                dtDailyDetailedDistanceTravelled.Rows.Add(EmployeeCode, EmployeeName, AttendanceDate, SourceLocation, SourceLattitude + "," + SourceLongitude, DestinationLattitude + "," + DestinationLongitude, DestinationLocation, DistanceTraveledKM,LogDate);
                            }
                            // The daily row holds the sum of the leg distances. For example, legs
                            // of 1.200 and 3.450 give 4.650.
                            dtDailyDistanceTravelled.Rows.Add(EmployeeCode, EmployeeName, StrFromDate.ToString("dd-MMM-yyyy"), sumDistanceTraveledKM);
                        }
                    }
                }

                StrFromDate = StrFromDate.AddDays(1);
            }



            // Table 0 holds the daily totals and table 1 holds the detailed legs.
            return new DataSet() { Tables = { dtDailyDistanceTravelled, dtDailyDetailedDistanceTravelled } };
        }

        /// <summary>
        /// Sends one origin and one destination to the distance-matrix service and sums the
        /// distance of every element in every row of the reply. For a single pair, that sum is the
        /// distance of the one leg. The caller divides the result by 1000.
        /// </summary>
        public int CalculateDistanceTraveledKM(string SourceLattitude, string SourceLongitude, string DestinationLattitude, string DestinationLongitude)
        {
            int TotalDistance = 0;

            // The coordinates go into the query string as given, each as latitude, comma, space,
            // longitude.
            string url = "https://api.olamaps.io/routing/v1/distanceMatrix?origins=" + SourceLattitude + ", " + SourceLongitude + "&destinations=" + DestinationLattitude + ", " + DestinationLongitude + "&api_key=YOUR_OLA_MAPS_API_KEY";


            // Enable TLS 1.2:
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            using (WebClient client = new WebClient())
            {
                string defaultmessage = client.DownloadString(url);
                var obj = JObject.Parse(defaultmessage);
                var rows = JArray.Parse(obj["rows"].ToString());
                foreach (var row in rows)
                {
                    var elements = JArray.Parse(row["elements"].ToString());
                    foreach (var element in elements)
                    {
                        // Convert.ToInt32 truncates nothing here; it throws if an element has no
                        // distance value, and the geo-punch caller catches that and skips the leg.
                        int distance = Convert.ToInt32(element["distance"]);
                        TotalDistance = TotalDistance + distance;
                    }
                }
            }

            return TotalDistance;

        }

        /// <summary>
        /// Validates the device fields and then inserts or updates the Devices row. It returns a
        /// success message, or the validation message when validation fails.
        /// </summary>
        public string AddorEditDevice(Hashtable objHashtable, string oldDeviceDirection, string FilterExpression)
        {
            string ValidationMessage = validateDevice(objHashtable);
            AttendanceLogDAL objAttendanceLogDAL = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
            // This runs before the validation result is checked, so it runs even when the save is
            // rejected.
            objAttendanceLogDAL.UpdateAttendanceEntryForMasterChanges();
            string Query;
            if (ValidationMessage == "")
            {
                // Hashtable.Add throws if the key is already present, so the incoming table must
                // not already hold these two flags. Every device saved here is marked usable and
                // not the ME device.
                objHashtable.Add("IsNonUsableDevice", "0");
                objHashtable.Add("IsMEDevice", "0");

                // A DeviceId above zero means the device already exists and is updated; zero or
                // less means a new device is inserted.
                if (Convert.ToInt16(objHashtable["DeviceId"]) > 0)
                {
                    string DeviceId = objHashtable["DeviceId"].ToString();
                    // When the direction has changed, the logs already stored for this device get
                    // the new direction in both the main and the monthly log tables before the
                    // device row itself changes.
                    if (oldDeviceDirection != objHashtable["DeviceDirection"].ToString())
                    {
                        UpdateLogDirectionByChangingDeviceDirection(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());
                        UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());
                    }
                    // DeviceId is removed so it is not written as a SET column. The row to update
                    // is chosen by FilterExpression.
                    objHashtable.Remove("DeviceId");
                    Query = generateUpdateCommand("Devices", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(Query);

                    objLoggingManagement.InserLog(" Updated Device -" + objHashtable["DeviceSName"].ToString(), "0", "0", "");
                    return "Device Updated Successfully.";

                }
                else
                {
                    objHashtable.Remove("DeviceId");
                    // Remove before Add avoids the duplicate-key exception. A new device starts
                    // with a last download date of 1900-01-01.
                    objHashtable.Remove("LastLogDownloadDate");
                    objHashtable.Add("LastLogDownloadDate", "1900-01-01");
                    Query = generateInsertCommand("Devices", objHashtable);
                    eTime_ExecuteNonQuery(Query);
                    objLoggingManagement.InserLog(" Inserted Device -" + objHashtable["DeviceSName"].ToString(), "0", "0", "");
                    return "Device Added Successfully.";
                }
            }
            return ValidationMessage;
        }

        /// <summary>
        /// Deletes any stored row for this user and device serial, then inserts the new one. The
        /// pair idd plus SerialNumber therefore keeps at most one row when callers go through here.
        /// </summary>
        public void AddUsersInLiveUsersInDevice(string idd, string name, string passd, string cardid, string is_admin, string fingersign, string DeviceId, string SerialNumber, string IsFace)
        {
            string Query = "Delete from  LiveUsersInDevice where idd='" + SqlSafe(idd) + "' and SerialNumber='" + SqlSafe(SerialNumber) + "'";
            eTime_ExecuteNonQuery(Query);
            Query = "Insert into  LiveUsersInDevice(idd,name,passd,cardid,is_admin,fingersign,DeviceId,SerialNumber,IsFace) values('" + SqlSafe(idd) + "','" + SqlSafe(name) + "','" + SqlSafe(passd) + "','" + SqlSafe(cardid) + "','" + SqlSafe(is_admin) + "','" + SqlSafe(fingersign) + "','" + SqlSafe(DeviceId) + "','" + SqlSafe(SerialNumber) + "','" + SqlSafe(IsFace) + "')";
            eTime_ExecuteNonQuery(Query);
        }


        /// <summary>
        /// Removes the user's row for that device serial; a missing row is not an error.
        /// </summary>
        public void DeleteUsersInLiveUsersInDevice(string idd, string SerialNumber)
        {
            string Query = "Delete from  LiveUsersInDevice where idd='" + SqlSafe(idd) + "' and SerialNumber='" + SqlSafe(SerialNumber) + "'";
            eTime_ExecuteNonQuery(Query);
        }


        /// <summary>
        /// Returns the latest punch time for a user in the range. It looks in ToDate's month table
        /// first and then in FromDate's month table. A range that spans more than two months only
        /// searches those two tables.
        /// </summary>
        public DateTime GetLastPunchDateTime(string EmployeeCodeInDevice, DateTime FromDate, DateTime ToDate)
        {
            try
            {
                string LogTable = "DeviceLogs_" + ToDate.ToString("M_yyyy");

                string Query = "Select top 1 LogDate From " + LogTable + " where UserId='" + SqlSafe(EmployeeCodeInDevice) + "' and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + " 00:00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59:59' order by LogDate desc";
                DateTime dt = eTime_ExecuteScalarDateTime(Query);
                // A result with year 1900 counts as no punch found. For example, a range that
                // starts in one month and ends early in the next can find its last punch only in
                // the earlier month's table.
                if (dt.Year == 1900)
                {
                    LogTable = "DeviceLogs_" + FromDate.ToString("M_yyyy");
                    Query = "Select  top 1 LogDate From " + LogTable + " where UserId='" + SqlSafe(EmployeeCodeInDevice) + "' and LogDate between '" + FromDate.ToString("yyyy-MM-dd") + " 00:00:00' and '" + ToDate.ToString("yyyy-MM-dd") + " 23:59:59' order by LogDate desc";
                    dt = eTime_ExecuteScalarDateTime(Query);
                }
                return dt;
            }
            catch (Exception ex)
            {
                // Any failure, such as a month table that does not exist, gives the same
                // 1900-01-01 result as a range with no punches.
                return Convert.ToDateTime("1900-01-01");
            }
        }
        /// <summary>
        /// Collects the ids of the devices a user has punched on in the month tables from one year
        /// ago through the current month, which is usually 13 tables.
        /// </summary>
        public string GetDevicePunchesDevices(string EmployeeCodeInDevice)
        {
            string PunchedDevices = "";
            for (DateTime MonthDate = DateTime.Now.AddYears(-1).Date; MonthDate <= DateTime.Now.Date; MonthDate = MonthDate.AddMonths(1))
            {
                string DeviceLogTable = "DeviceLogs_" + MonthDate.ToString("M_yyyy");

                // STRING_AGG turns one month's distinct device ids into a single comma list.
                string Query = "select STRING_AGG(DeviceId,',') from (select distinct DeviceId from " + DeviceLogTable + " where IsNonUsableDevice=0 and IsMEDevice=0 and UserId='" + SqlSafe(EmployeeCodeInDevice) + "') as a";
                string DeviceIds = eTime_ExecuteScalarStrWithTryCatch(Query);
                if (!string.IsNullOrWhiteSpace(DeviceIds))
                {
                    // Each month adds its list and a trailing comma. The result ends with a comma
                    // and can repeat an id that appears in more than one month.
                    PunchedDevices = PunchedDevices + DeviceIds + ",";
                }
            }
            return PunchedDevices;

        }

        /// <summary>
        /// Runs at most once a day at the configured time. It archives finished commands, and
        /// commands for devices not pinged lately, to DeviceCommands_bck, then rebuilds
        /// DeviceCommands from the pending commands it kept.
        /// </summary>
        public void MigrateDeviceCommand(string AccountName = "")
        {
            try
            {
                SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
                DeviceDAL objDeviceDAL = new DeviceDAL(_tenantDbContext, objSessionSystemUser);
                DateTime DeviceCommandMigrationLastRun = objSettingsDAL.GetSettingsScalerDateTime("DataCollectorService", "DeviceCommandMigrationLastRun", AccountName);
                string DeviceCommandMigrationScheduleOn = objSettingsDAL.GetSettingsScalerStr("DataCollectorService", "DeviceCommandMigrationScheduleOn", AccountName);
                // The next run time is the date of the last run plus the scheduled time of day.
                // With a last run on some day and a schedule of 02:00, the job becomes due at
                // 02:00 the next day.
                DeviceCommandMigrationLastRun = Convert.ToDateTime(DeviceCommandMigrationLastRun.ToString("yyyy-MM-dd") + " " + DeviceCommandMigrationScheduleOn);
                if (DeviceCommandMigrationLastRun.AddDays(1) <= DateTime.Now)
                {
                    // The run is stamped before any work starts, so a run that fails below is not
                    // tried again until the next day.
                    objSettingsDAL.UpdateSettingsScaler("DataCollectorService", "DeviceCommandMigrationLastRun", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), AccountName);

                    DataTable dtDeviceCommandError = new DataTable();
                    dtDeviceCommandError.Columns.Add("Title", typeof(string));
                    dtDeviceCommandError.Columns.Add("DeviceCommand", typeof(string));
                    dtDeviceCommandError.Columns.Add("SerialNumber", typeof(string));
                    dtDeviceCommandError.Columns.Add("Status", typeof(string));
                    dtDeviceCommandError.Columns.Add("CreationDate", typeof(DateTime));
                    dtDeviceCommandError.Columns.Add("ExecutionDate", typeof(DateTime));
                    dtDeviceCommandError.Columns.Add("ReturnValue", typeof(string));

                    // Each key maps a column name to the same name. This map has the eight columns
                    // of the archive query, while the one below has the columns of the pending
                    // rows that are reinserted.
                    Hashtable objHashtable = new Hashtable();
                    objHashtable.Add("Title", "Title");
                    objHashtable.Add("DeviceCommand", "DeviceCommand");
                    objHashtable.Add("SerialNumber", "SerialNumber");
                    objHashtable.Add("Status", "Status");
                    objHashtable.Add("CreationDate", "CreationDate");
                    objHashtable.Add("ExecutionDate", "ExecutionDate");
                    objHashtable.Add("ReturnValue", "ReturnValue");
                    objHashtable.Add("CommandExecutedBy", "CommandExecutedBy");

                    DataTable dtHDeviceCommandError = new DataTable();
                    dtHDeviceCommandError.Columns.Add("Title", typeof(string));
                    dtHDeviceCommandError.Columns.Add("DeviceCommand", typeof(string));
                    dtHDeviceCommandError.Columns.Add("SerialNumber", typeof(string));
                    dtHDeviceCommandError.Columns.Add("Status", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CreationDate", typeof(DateTime));
                    dtHDeviceCommandError.Columns.Add("ExecutionDate", typeof(DateTime));
                    dtHDeviceCommandError.Columns.Add("ReturnValue", typeof(string));
                    dtHDeviceCommandError.Columns.Add("HDeviceCommand", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CommandFrom", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr1", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr2", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr3", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr4", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr5", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr6", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr7", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr8", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr9", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr10", typeof(string));
                    dtHDeviceCommandError.Columns.Add("CmdParmStr11", typeof(string));

                    Hashtable objHHashtable = new Hashtable();
                    objHHashtable.Add("Title", "Title");
                    objHHashtable.Add("DeviceCommand", "DeviceCommand");
                    objHHashtable.Add("SerialNumber", "SerialNumber");
                    objHHashtable.Add("Status", "Status");
                    objHHashtable.Add("CreationDate", "CreationDate");
                    objHHashtable.Add("ExecutionDate", "ExecutionDate");
                    objHHashtable.Add("ReturnValue", "ReturnValue");
                    objHHashtable.Add("HDeviceCommand", "HDeviceCommand");
                    objHHashtable.Add("CmdParmStr1", "CmdParmStr1");
                    objHHashtable.Add("CmdParmStr2", "CmdParmStr2");
                    objHHashtable.Add("CmdParmStr3", "CmdParmStr3");
                    objHHashtable.Add("CmdParmStr4", "CmdParmStr4");
                    objHHashtable.Add("CmdParmStr5", "CmdParmStr5");
                    objHHashtable.Add("CmdParmStr6", "CmdParmStr6");
                    objHHashtable.Add("CmdParmStr7", "CmdParmStr7");
                    objHHashtable.Add("CmdParmStr8", "CmdParmStr8");
                    objHHashtable.Add("CmdParmStr9", "CmdParmStr9");
                    objHHashtable.Add("CmdParmStr10", "CmdParmStr10");
                    objHHashtable.Add("CmdParmStr11", "CmdParmStr11");


                    DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
                    // Keeps pending commands for devices that have pinged within the last five
                    // days.
                    dtDeviceCommandError = objDataGridDAL.getDataGridRecordsWithSQL("select DeviceCommands.* from DeviceCommands inner join Devices on DeviceCommands.SerialNumber=Devices.SerialNumber  where Status='Pending' and LastPing>='" + DateTime.Now.AddDays(-5).ToString("yyyy-MM-dd") + "'", AccountName);
                    // Archives every command that is no longer pending, or whose device has not
                    // pinged since five days ago.
                    dtHDeviceCommandError = objDataGridDAL.getDataGridRecordsWithSQL("select Title,DeviceCommand,DeviceCommands.SerialNumber,Status,CreationDate,ExecutionDate,ReturnValue,CommandExecutedBy from DeviceCommands inner join Devices on DeviceCommands.SerialNumber=Devices.SerialNumber  where Status<>'Pending' or LastPing<='" + DateTime.Now.AddDays(-5).ToString("yyyy-MM-dd") + "'", AccountName);


                    // The archive copy is written before the truncate, and the kept pending rows
                    // are held in memory, so both sets are read before any row is removed.
                    objDeviceDAL.AddDeviceCommandBulkInsert(dtHDeviceCommandError, "DeviceCommands_bck", false, objHashtable, AccountName);

                    string Query = "truncate table DeviceCommands";
                    eTime_ExecuteNonQuery(Query, AccountName);
                    objDeviceDAL.AddDeviceCommandBulkInsert(dtDeviceCommandError, "DeviceCommands", false, objHHashtable, AccountName);
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the collector log rather than thrown, so the caller
                // cannot tell that the run failed.
                WriteLogs("Error Occured in  MigrateDeviceCommand ->" + ex.Message, false);
            }
        }

        /// <summary>
        /// Writes one line: the timestamp in braces, then ERROR or INFO, then the message.
        /// </summary>
        private void WriteLogs(string strMessage, bool IsErrorLog = false)
        {
            if (IsErrorLog)
            {
                PushCollectorlog.Info("{" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "} " + "ERROR" + " - " + strMessage);
            }
            else
            {
                PushCollectorlog.Info("{" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "} " + "INFO" + " - " + strMessage);
            }

        }

        public void UpdateDeviceSeriesBySerialNumber(string SerialNumber, string DeviceSeries)
        {
            // Sets the series text on every device that has this serial number.
            string Query = "update devices set DeviceSeries='" + SqlSafe(DeviceSeries) + "' where SerialNumber='" + SqlSafe(SerialNumber) + "'";
            eTime_ExecuteNonQuery(Query);
        }

        public async Task UpdateDeviceSeriesBySerialNumberAsync(string SerialNumber, string DeviceSeries)
        {
            // Does the same as the synchronous version, but passes both values as SQL parameters
            // instead of quoted literals.
            var query = "update devices set DeviceSeries = @DeviceSeries where SerialNumber = @SerialNumber";
            await eTime_ExecuteNonQueryAsync(query, new List<SqlParameter> {
                new SqlParameter("@DeviceSeries", DeviceSeries),
                new SqlParameter("@SerialNumber", SerialNumber) }, "");
        }


        /// <summary>
        /// Returns true when at least one device is counted by GetInternationalDeviceCount.
        /// </summary>
        public bool IsAnyDeviceExistsOnInternationTimeZone()
        {
            if (GetInternationalDeviceCount() > 0)
            {
                return true;
            }
            return false;
        }

        public int GetInternationalDeviceCount()
        {
            string Query;
            // Counts usable, non-ME devices with a time zone set that is not one of the four
            // listed values and that have pinged since the start of yesterday's date.
            Query = "select count(*) from devices where IsNonUsableDevice=0 and IsMEDevice=0 and TimeZone is not null and TimeZone<>'' and TimeZone not in ('330','GMT+5.5','Asia/Calcutta','GMT+5:30') and lastPing>='" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "'";
            return eTime_ExecuteScalarInt(Query);

        }

        /// <summary>
        /// Builds a quoted, comma-separated list of the serial numbers of usable devices, such as
        /// 'S1','S2'. A null serial becomes ''. With no devices the result is an empty string.
        /// </summary>
        public string GetAllSerialNumberToCheckBlackListed()
        {
            string WhereCondition = "";

            DataTable dtRecords = new DataTable();

            string Query;
            Query = "SELECT SerialNumber from Devices where IsNonUsableDevice=0";

            eTime_FillDataTable(Query, "", dtRecords);

            foreach (DataRow dr in dtRecords.Rows)
            {
                WhereCondition = WhereCondition + "'" + (dr["SerialNumber"] == DBNull.Value ? "" : dr["SerialNumber"].ToString()) + "',";
            }
            if (WhereCondition.EndsWith(","))
            {
                // Only the trailing comma is removed, which leaves a list that fits inside IN
                // (...) in UpdateDeviceBlackListedStatus.
                WhereCondition = WhereCondition.Remove(WhereCondition.LastIndexOf(','));
            }
            return WhereCondition;
        }

        /// <summary>
        /// Counts distinct users in FromDate's month table. When the flag is set, only rows with
        /// IsSuccessAPI=1 are counted. Any error, such as a missing table, returns 0.
        /// </summary>
        public int GetUniqueUserIdCount(DateTime FromDate, bool IsSyncThirdPartyAPI)
        {
            try
            {
                string DeviceLogTable = "DeviceLogs_" + FromDate.ToString("M_yyyy");
                string Query = "SELECT COUNT (distinct userid) from " + DeviceLogTable;
                if (IsSyncThirdPartyAPI)
                {
                    Query = "SELECT COUNT (distinct userid) from " + DeviceLogTable + " where IsSuccessAPI=1";
                }
                return eTime_ExecuteScalarInt(Query);
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Clears the flag on every device first and then sets it for the listed serials, so the
        /// flags end up matching the given list exactly. An empty list leaves all devices cleared.
        /// </summary>
        public void UpdateDeviceBlackListedStatus(string StrSerialNumber)
        {
            string Query = "Update Devices set IsBListed=0";
            eTime_ExecuteNonQuery(Query);
            if (!string.IsNullOrWhiteSpace(StrSerialNumber))
            {
                // StrSerialNumber goes into the IN list unchanged, so it must already be quoted
                // and comma-separated, as GetAllSerialNumberToCheckBlackListed returns it.
                Query = "Update Devices set IsBListed=1 where SerialNumber in (" + StrSerialNumber + ")";
                eTime_ExecuteNonQuery(Query);
            }
        }

        public int GetCurrentDayPunchesCount()
        {
            // Counts rows in the current month's table with a LogDate between today's 00:00 and
            // 23:59.
            string LogTable = "DeviceLogs_" + DateTime.Now.ToString("M_yyyy");
            string Query;
            Query = "SELECT COUNT(*) FROM " + LogTable + " where LogDate between #" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00# and #" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59#";
            return eTime_ExecuteScalarInt(Query);
        }

        public void SetDeviceDefaultValue()
        {
            // Devices with no group are put in group 1.
            string Query = "Update Devices set DeviceGroupId=1 where DeviceGroupId is null";
            eTime_ExecuteNonQuery(Query);

            // TOP 1 without ORDER BY returns whichever row SQL Server gives first, so the default
            // location is not tied to any particular LocationId.
            Query = "Select top 1 LocationId From Locations";
            int LocationId = eTime_ExecuteScalarInt(Query);

            // Gives that location to devices whose DeviceLocation is null, or is 0 while the
            // device is usable and not the ME device.
            Query = "Update Devices set DeviceLocation=" + LocationId.ToString() + " where DeviceLocation is null or DeviceLocation=0 and IsNonUsableDevice=0 and IsMEDevice=0";
            eTime_ExecuteNonQuery(Query);
        }

        /// <summary>
        /// Cloud tenants only. First it moves this month's attendance photos from the compress
        /// folder tree into the matching wwwroot tree. Then it copies the files in the tenant's
        /// EmployeePhoto folder to a fixed site folder and deletes them.
        /// </summary>
        public void TransferEmployeeAttendancePhoto()
        {
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            if (objSettingsDAL.GetCloudApp())
            {
                string TenantName = _tenantDbContext.DatabaseName;
                // The same root path works whether the configured folder ends in wwwroot or in
                // AllCloudAppfolder, since either name is replaced with
                // CompressEmployeeAttendancePhoto.
                string RootAccessAttendenceFolder = objSettingsDAL.GetRootAllAccountAppFolder().Replace("wwwroot", "CompressEmployeeAttendancePhoto").Replace("AllCloudAppfolder", "CompressEmployeeAttendancePhoto");
                // Only the current yyyy-MM subfolder is read. Files from earlier months stay where
                // they are.
                string SourceRootAccessAttendence = RootAccessAttendenceFolder + @"\" + TenantName + @"\EmployeeAttendancePhoto\" + DateTime.Now.ToString("yyyy-MM");
                string DestinationAccessAttendenceFolder = RootAccessAttendenceFolder + @"\" + TenantName + @"\EmployeePhoto\";
                if (System.IO.Directory.Exists(SourceRootAccessAttendence))
                {

                    var allFiles = System.IO.Directory.GetFiles(SourceRootAccessAttendence);

                    foreach (var filePath in allFiles)
                    {
                        string sourceFullPath = System.IO.Path.GetFullPath(filePath);
                        // The destination is the same path with the tree name
                        // CompressEmployeeAttendancePhoto swapped for wwwroot.
                        string destFullPath = sourceFullPath.Replace("CompressEmployeeAttendancePhoto", "wwwroot");

                        // Ensure destination directory exists
                        System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destFullPath));

                        // A file already present at the destination is kept, and the source copy
                        // is deleted instead of being moved over it.
                        if (!System.IO.File.Exists(destFullPath))
                        {
                            try
                            {
                                System.IO.File.Move(sourceFullPath, destFullPath);
                            }
                            catch (Exception ex)
                            {
                                // A failed move is appended to a text log in the application's
                                // base directory, and the loop goes on to the next file.
                                System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "TransferEmployeeAttendancePhotolog.txt", $"ERROR moving: {sourceFullPath} → {destFullPath} | {ex.Message}{Environment.NewLine}");
                            }
                        }
                        else
                        {
                            System.IO.File.Delete(sourceFullPath);
                        }
                    }
                }

                if (System.IO.Directory.Exists(DestinationAccessAttendenceFolder))
                {
                    var allFiles = System.IO.Directory.GetFiles(DestinationAccessAttendenceFolder);
                    foreach (var filePath in allFiles)
                    {
                        string sourceFullPath = System.IO.Path.GetFullPath(filePath);
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(filePath);
                        // Every file goes to the tenant's folder under the fixed site photo path,
                        // keeping its file name.
                        string destFullPath = @"C:\inetpub\wwwroot\SmartApp\Employee Photos\" + TenantName + @"\" + fileInfo.Name;
                        try
                        {
                            // Copy with overwrite and then delete, so a file with the same name at
                            // the destination is replaced. If the copy throws, the source is kept
                            // and the error is logged.
                            System.IO.File.Copy(sourceFullPath, destFullPath, true);
                            System.IO.File.Delete(sourceFullPath);
                        }
                        catch (Exception ex)
                        {
                            System.IO.File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "TransferEmployeeAttendancePhotolog.txt", $"ERROR moving: {sourceFullPath} → {destFullPath} | {ex.Message}{Environment.NewLine}");
                        }
                    }

                }

            }

        }

    }
}
