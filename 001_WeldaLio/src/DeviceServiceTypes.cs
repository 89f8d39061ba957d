using System;

// The types that the JSON device service (Service.refined.cs) and its DAO (DeviceServiceDAO.cs)
// use and that no file of the program holds: the device record and the replies, the user, status
// and manufacturer records and the constants and time helper of the namespaces the DAO imports
// (eTimeMateDevice.Global, sdktest). Written from their callers, with the members they call.

/// <summary>
/// A device as the JSON device service keeps it: id, serial number, the three stamps (attendance,
/// operation, user), dates as ticks, and the DAO's default fields.
/// </summary>
public class DeviceInfoDS
{
    public long id { get; set; }
    public string serialNumber { get; set; }
    public string name { get; set; }
    public string shortName { get; set; }
    public string description { get; set; }
    public long attendanceStamp { get; set; }
    public long operationStamp { get; set; }
    public long userStamp { get; set; }
    public long lastLogDownloadDate { get; set; }
    public long lastPing { get; set; }
    public long createdDate { get; set; }
    public long modifiedDate { get; set; }
    public TimeZone timeZone { get; set; }
    public sdktest.DeviceManufactureDS deviceManufacture { get; set; }
    public sdktest.UserInfoDS createdBy { get; set; }
    public sdktest.UserInfoDS modifiedBy { get; set; }
    public sdktest.UserInfoDS deletedBy { get; set; }
    public sdktest.StatusDS status { get; set; }

    public void setSerialNumber(string serialNumber) { this.serialNumber = serialNumber; }
    public void setName(string name) { this.name = name; }
    public void setShortName(string shortName) { this.shortName = shortName; }
    public void setDescription(string description) { this.description = description; }
    public void setLastPing(long lastPing) { this.lastPing = lastPing; }
    public void setLastLogDownloadDate(long lastLogDownloadDate) { this.lastLogDownloadDate = lastLogDownloadDate; }
    public void setCreatedDate(long createdDate) { this.createdDate = createdDate; }
    public void setModifiedDate(long modifiedDate) { this.modifiedDate = modifiedDate; }
    public void setTimeZone(TimeZone timeZone) { this.timeZone = timeZone; }
    public void setDeviceManufacture(sdktest.DeviceManufactureDS deviceManufacture) { this.deviceManufacture = deviceManufacture; }
    public void setCreatedBy(sdktest.UserInfoDS createdBy) { this.createdBy = createdBy; }
    public void setModifiedBy(sdktest.UserInfoDS modifiedBy) { this.modifiedBy = modifiedBy; }
    public void setDeletedBy(sdktest.UserInfoDS deletedBy) { this.deletedBy = deletedBy; }
    public void setStatus(sdktest.StatusDS status) { this.status = status; }
    public long getAttendanceStamp() { return attendanceStamp; }
    public void setAttendanceStamp(long stamp) { attendanceStamp = stamp; }
    public long getOperationStamp() { return operationStamp; }
    public void setOperationStamp(long stamp) { operationStamp = stamp; }
    public long getUserStamp() { return userStamp; }
    public void setUserStamp(long stamp) { userStamp = stamp; }
}

/// <summary>The JSON reply of the device service: status 0 = done, 1 = refused or failed.</summary>
public class DeviceResponse
{
    public int status { get; set; }
}

/// <summary>The reply to AuthenticateDevice: the status and the device's record with its stamps.</summary>
public class AuthenticateDeviceResponse : DeviceResponse
{
    public DeviceInfoDS deviceInfo { get; set; }

    public AuthenticateDeviceResponse() { }

    public AuthenticateDeviceResponse(DeviceInfoDS deviceInfo)
    {
        this.deviceInfo = deviceInfo;
    }
}

public static class DateTimeUtils
{
    /// <summary>The current UTC time as ticks, the form of the record's dates.</summary>
    public static long getUTCCurrentTime()
    {
        return DateTime.UtcNow.Ticks;
    }
}

namespace eTimeMateDevice.Global
{
    /// <summary>Default values the DAO puts in a new device record.</summary>
    public static class WebConstant
    {
        public const long CON_DEFAULT_VALUE = 0;
        public const long CON_DEFAULT = 1;
        public const long CON_USERID_DEFAULT = 1;
        public const long CON_ISNONE = 0;
        public const long CON_ISACTIVE = 1;
    }
}

namespace sdktest
{
    public class UserInfoDS
    {
        public long id { get; set; }
        public UserInfoDS(long id) { this.id = id; }
    }

    public class StatusDS
    {
        public long id { get; set; }
        public StatusDS(long id) { this.id = id; }
    }

    public class DeviceManufactureDS
    {
        public long id { get; set; }
        public DeviceManufactureDS(long id) { this.id = id; }
    }
}
