using System.Collections.Generic;
using System.Web;
using eTimeMate_Library.ClassObj;

/// <summary>
/// Summary description for AttendanceLog
/// </summary>
public class AttendanceLog
{
    /// <summary>
    /// Fields that clocks send are held as strings. Parsing into dates or numbers happens
    /// elsewhere.
    /// </summary>
    public string workCode { get; set; }
    public string userPin { get; set; }
    public string lon { get; set; }
    public string timeZoneOffset { get; set; }
    public string logDate { get; set; }
    public string timeZoneName { get; set; }
    public string taskCode { get; set; }
    public string punchStatus { get; set; }
    public string lat { get; set; }
    public string verifyType { get; set; }
    public string photo { get; set; }
}

/// <summary>
/// Summary description for OperationLog
/// </summary>
public class OperationLog
{
    public string message { get; set; }
    public string userPin { get; set; }
    public string operationTypeId { get; set; }
    public string logDate { get; set; }
}

/// <summary>
/// Summary description for UserInfo
/// </summary>
public class UserInfo
{
    public string userPin { get; set; }
    public string logDate { get; set; }
    public string photo { get; set; }
    public string password { get; set; }
    public string name { get; set; }
    public string cardNumber { get; set; }
}

/// <summary>
/// Summary description for UserBio
/// </summary>
public class UserBio
{
    public string template { get; set; }
    public string fingerIndex { get; set; }
    public string bioType { get; set; }
    public string userPin { get; set; }
    public string logDate { get; set; }
    public string bioIndex { get; set; }
    public string bioVersion { get; set; }
}

/// <summary>
/// Summary description for DeviceInfo
/// </summary>
public class DeviceInfo
{
    public string stamp { get; set; }
    public string serialNumber { get; set; }
}

/// <summary>
/// Summary description for GetDeviceInfo
/// </summary>
public class GetDeviceInfo
{
    public string serialNumber { get; set; }
}

/// <summary>
/// Summary description for StampInfo
/// </summary>
public class StampInfo
{
    /// <summary>
    /// Base for the stamped uploads. Each subclass adds one list for its own kind of record.
    /// </summary>
    public DeviceInfo deviceInfo { get; set; }
}

/// <summary>
/// Summary description for OperationStampInfo
/// </summary>
public class OperationStampInfo : StampInfo
{
    public List<OperationLog> operationLog { get; set; }
}

/// <summary>
/// Summary description for UserInfoStampInfo
/// </summary>
public class UserInfoStampInfo : StampInfo
{
    public List<UserInfo> userInfo { get; set; }
}

/// <summary>
/// Summary description for UserBioStampInfo
/// </summary>
public class UserBioStampInfo : StampInfo
{
    public List<UserBio> userBio { get; set; }
}

/// <summary>
/// Summary description for AttendanceStampInfo
/// </summary>
public class AttendanceStampInfo : StampInfo
{
    public List<AttendanceLog> attendanceLog { get; set; }
}

/// <summary>
/// Summary description for AuthenticateDeviceInfo
/// </summary>
public class AuthenticateDeviceInfo
{
    /// <summary>
    /// lon and lat are doubles here, as a clock sends fractional degrees, and timeZoneOffset an int,
    /// while AttendanceLog holds the same names as strings.
    /// </summary>
    public string serialNumber { get; set; }
    public double lon { get; set; }
    public string timeZoneName { get; set; }
    public int timeZoneOffset { get; set; }
    public double lat { get; set; }

}

/// <summary>
/// Summary description for DeviceCommandInfo
/// </summary>
public class DeviceCommandInfo
{
    /// <summary>
    /// Report from a clock about a command: its numeric id and a processed flag stored as an int.
    /// </summary>
    public int id { get; set; }
    public int isProcessed { get; set; }
}

/// <summary>
/// Summary description for DeviceCommandInfo01
/// </summary>
public class DeviceCommandInfo01
{
    /// <summary>
    /// Outgoing command. The id is text and command is an object, so it can carry a ready-made JSON
    /// string or an empty string.
    /// </summary>
    public DeviceCommandInfo01(string id, string type, object command)
    {
        this.id = id;
        this.type = type;
        this.command = command;
    }
    public string id { get; set; }
    public string type { get; set; }
    public object command { get; set; }
}

/// <summary>
/// Summary description for SetDeviceCommandInfo
/// </summary>
public class SetDeviceCommandInfo
{
    /// <summary>
    /// Property name matches the type name DeviceCommandInfo, which is the key it serializes under.
    /// </summary>
    public List<DeviceCommandInfo01> DeviceCommandInfo { get; set; }

}

/// <summary>
/// Summary description for GetDeviceCommandInfo
/// </summary>
public class GetDeviceCommandInfo
{
    public GetDeviceInfo deviceInfo { get; set; }
}

/// <summary>
/// Summary description for UpdateDeviceCommandInfo
/// </summary>
public class UpdateDeviceCommandInfo
{
    /// <summary>
    /// Carries the processed flags together with the serial number of the clock that sent them.
    /// </summary>
    public List<DeviceCommandInfo> DeviceCommandInfo { get; set; }
    public GetDeviceInfo deviceInfo { get; set; }

}
