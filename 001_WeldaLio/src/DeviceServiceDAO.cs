/*
 * Serves a time clock's calls by building or refreshing device records and managing stamps and
 * commands. authenticateDevice looks a serial number up and either fills a fresh DeviceInfoDS with
 * defaults or just refreshes its last ping. updateDeviceStamp moves that record's per-type stamps
 * forward. DeviceCommandDS holds a command record that can be read and written through its public
 * fields or its get/set pairs. ModelDS supplies the label strings shared by such records.
 */
using System;
using System.Collections.Generic;
using System.Web;
using eTimeMateDevice.Global;
using sdktest;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Runtime.Serialization;

/// <summary>
/// Summary description for DeviceServiceDAO
/// </summary>
public class DeviceServiceDAO
{

    #region CommonUtil

    #region New Implemented

    /// <summary>
    /// When the lookup gives null, a new in-memory record is built with the serial number as its
    /// name, short name and description. Its ping, created and modified times come from the UTC
    /// clock. Any exception inside the try is caught, and dataInfo is returned as it stood, so the
    /// caller may get null or a partly filled record.
    /// </summary>
    public DeviceInfoDS authenticateDevice(string serialNumber)
    {
        DeviceInfoDS dataInfo = null;

        try
        {
            dataInfo = isDeviceRegistered(serialNumber);

            if (dataInfo == null)
            {
                dataInfo = new DeviceInfoDS();
                dataInfo.setSerialNumber(serialNumber);
                dataInfo.setLastPing(DateTimeUtils.getUTCCurrentTime());
                dataInfo.setLastLogDownloadDate(WebConstant.CON_DEFAULT_VALUE);
                dataInfo.setName(serialNumber);
                dataInfo.setShortName(serialNumber);
                dataInfo.setDescription(serialNumber);
                // Manufacture, creator and modifier get default ids from WebConstant, while
                // deletedBy gets CON_ISNONE, so a new device starts active and undeleted.
                dataInfo.setDeviceManufacture(new DeviceManufactureDS(WebConstant.CON_DEFAULT));
                dataInfo.setCreatedBy(new UserInfoDS(WebConstant.CON_USERID_DEFAULT));
                dataInfo.setModifiedBy(new UserInfoDS(WebConstant.CON_USERID_DEFAULT));
                dataInfo.setDeletedBy(new UserInfoDS(WebConstant.CON_ISNONE));
                dataInfo.setCreatedDate(DateTimeUtils.getUTCCurrentTime());
                dataInfo.setModifiedDate(DateTimeUtils.getUTCCurrentTime());
                dataInfo.setStatus(new StatusDS(WebConstant.CON_ISACTIVE));
                // TimeZone.CurrentTimeZone is the server's local zone, not one reported by the
                // device.
                dataInfo.setTimeZone(TimeZone.CurrentTimeZone);
            }
            else
            {
                // For a known device only the last ping changes; every other field keeps what the
                // lookup returned.
                dataInfo.setLastPing(DateTimeUtils.getUTCCurrentTime());
            }


        }
        catch (Exception ex)
        {

        }
        return dataInfo;
    }

    /// <summary>
    /// Returns the first entry of the lookup list, or null when that list is null or empty.
    /// </summary>
    private DeviceInfoDS isDeviceRegistered(string serialNumber)
    {
        DeviceInfoDS dataInfo = null;
        List<DeviceInfoDS> dataList = null;

        if (dataList != null && dataList.Count > 0)
        {
            dataInfo = dataList[0];
        }

        return dataInfo;
    }

    public int PostAttendanceLog(DeviceInfoDS data)
    {
        return 0;
    }



    /// <summary>
    /// The list goes into the DeviceCommandInfo property of SetDeviceCommandInfo, which is the
    /// wrapper that is handed back to the device.
    /// </summary>
    public SetDeviceCommandInfo getDeviceCommandList(DeviceInfoDS deviceInfo)
    {
        SetDeviceCommandInfo setDeviceCommandInfo = new SetDeviceCommandInfo();
        List<DeviceCommandInfo01> dataList = null;

        try
        {

            dataList = new List<DeviceCommandInfo01>();

        }
        catch (Exception e)
        {
            throw e;
        }

        setDeviceCommandInfo.DeviceCommandInfo = dataList;



        return setDeviceCommandInfo;
    }

    /// <summary>
    /// Each entry pairs a string id and a command type name with its payload as a raw JSON string,
    /// and the reset commands carry an empty payload. Ids are not in numeric order, since 324 comes
    /// before 319, so nothing may rely on their ordering.
    /// </summary>
    public List<DeviceCommandInfo01> GetCommandListExample(DeviceInfoDS deviceInfo)
    {
        return new List<DeviceCommandInfo01>() {
		new DeviceCommandInfo01("311","GetAttendanceLog","{\"fromDate\":1491004800000,\"toDate\":1491263999000,\"userPin\":507}"),
		new DeviceCommandInfo01("312","DeleteUserInfo","{\"userPin\":854}"),
		new DeviceCommandInfo01("313","SetUserInfo","{\"userPin\":16,\"name\":\"Alex Sample\",\"cardNumber\":\"\",\"password\":\"\"}"),
		new DeviceCommandInfo01("314","SetUserBio","{\"userPin\":\"16\",\"bioType\":\"finger\",\"bioVersion\":\"1.0\",\"fingerIndex\":2,\"bioIndex\":0,\"template\":\"YKgbT1dSdHwAAAAAEQAHCAUKCw8RAgQCAwkGDRIQAQcjO039EdblGu9wHRYVEyEjKh8eFaYZCVmW EMVFZVAUBQEAFQIOAQcDCBEUFQIYDQAKGhYKDAsABwECBBMSFxkBDgwHAxoYCQgTAQgEBgAFGBoD AAAAAAAUFQIEBwUDAAEYCAoNAAAAAAAAAAAAAAAAAAAAAAAAAAB1coeTeXpef1lOZUBfha/OyopG TY+WdEWZQJgAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAf4ZyWq/A0V9rXEuJRD2/akuY s7mRkUKgS6VEAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAGBoYDhwAIFI6IDBYbGxiamh AnLyBYU8bTXttQAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAD///////////////////// /////////6/q+v//////+q///////5+uqgDQ////6AIKAPj//48voAAAAP//+AIqAADw/48DAAAA AP//KZAAAAD4/88CAAAAAP//KAAAAADw/48uAAAAAP//qAAAAAD9/88AAAAA4P//DAAAAAD+/88A AAAA4P//CAAAAAD+/88AAAAA/P//CAAAAOD//88AAAAA/v//DAAAAPD//58CAAAA////6AIAgP// /68qgMb//////wOq/v////////////////////////////////+TAhgYZAAyAADnmPnzDNsm463Z 2CbVverWZQfNAD8FE/U1PQ/lF140PgikVMDASPAIhMoAy0qcCkgEoIEI9QBIAICLCOYMTABe\"}"),
		new DeviceCommandInfo01("315","DeleteOperationLog","{\"fromDate\":1491004800000,\"toDate\":1491263999000,\"userPin\":507}"),
		new DeviceCommandInfo01("316","GetOperationLog","{\"fromDate\":1491004800000,\"toDate\":1491263999000,\"userPin\":507}"),
		new DeviceCommandInfo01("317","DeleteAttendanceLog","{\"fromDate\":1491004800000,\"toDate\":1491263999000,\"userPin\":507}"),
		new DeviceCommandInfo01("318","SetShortMessage","{\"userPin\":\"12345\",\"shortMessage\":{\"messageType\":\"2\",\"expireTime\":60,\"startDate\":\"04/14/2017\",\"startTime\":1492208580999,\"message\":\"Demo\"}}"),
		new DeviceCommandInfo01("324","SetShortMessage","{\"shortMessage\":{\"messageType\":\"1\",\"expireTime\":60,\"startDate\":\"06/16/2017\",\"startTime\":1497571200999,\"message\":\"Happy New Year\"}}"),

		new DeviceCommandInfo01("319","ResetStamp",""),
		new DeviceCommandInfo01("320","ResetOperationStamp",""),
		new DeviceCommandInfo01("321","ResetAttendanceStamp",""),
		new DeviceCommandInfo01("322","ResetUserStamp",""),
		new DeviceCommandInfo01("323","SetShortMessage","{\"userPin\":\"56\",\"shortMessage\":{\"messageType\":\"2\",\"expireTime\":60,\"startDate\":\"04/14/2017\",\"startTime\":1492208580999,\"message\":\"Demo\"}}") ,
        };
    }



    /// <summary>
    /// A null or empty list skips the loop, and null entries inside it are passed over. Each id is
    /// widened from int to long and each isProcessed copied as an int into a DeviceCommandDS. The
    /// status starts at -1 and that value is what is returned.
    /// </summary>
    public int updateDeviceCommandProcessedStatus(List<DeviceCommandInfo> dataList, DeviceInfoDS deviceInfo)
    {
        int status = -1;

        try
        {

            if (dataList != null && dataList.Count > 0)
            {
                // The count is read once, so the loop bound is fixed before the walk starts.
                int size = dataList.Count;
                for (int index = 0; index < size; index++)
                {
                    DeviceCommandInfo obj = dataList[index];
                    if (obj != null)
                    {
                        DeviceCommandDS deviceCommandInfo = new DeviceCommandDS();
                        deviceCommandInfo.id = Convert.ToInt64(obj.id.ToString());
                        deviceCommandInfo.isProcessed = Convert.ToInt32(obj.isProcessed.ToString());
                    }
                }
            }


        }
        catch (Exception e)
        {

        }

        return status;
    }


    /// <summary>
    /// Performs no lookup and returns a new record holding only the given serial number, even when
    /// that number is null.
    /// </summary>
    public DeviceInfoDS checkDeviceExist(string serialNumber)
    {
        DeviceInfoDS dataInfo = null;
        try
        {
            dataInfo = new DeviceInfoDS();
            dataInfo.serialNumber = serialNumber;
        }
        catch (Exception e)
        {
            throw e;
        }

        return dataInfo;
    }

    /// <summary>
    /// Keeps each stamp from going backwards: it is replaced only by a strictly larger value. For
    /// example, an attendance stamp of 500 stays 500 for an input of 450 and becomes 600 for 600. A
    /// null deviceInfo throws only for the three matched types.
    /// </summary>
    public void updateDeviceStamp(DeviceInfoDS deviceInfo, String processType, long stamp)
    {
        try
        {

            switch (processType)
            {

                case "attendanceLog":
                    if (deviceInfo.getAttendanceStamp() < stamp)
                        deviceInfo.setAttendanceStamp(stamp);
                    break;

                case "operationLog":
                    if (deviceInfo.getOperationStamp() < stamp)
                        deviceInfo.setOperationStamp(stamp);
                    break;

                // userInfo and userBio share one user stamp, so uploads of either kind advance the
                // same counter.
                case "userInfo":
                case "userBio":

                    if (deviceInfo.getUserStamp() < stamp)
                        deviceInfo.setUserStamp(stamp);

                    break;

                // Any other processType, including null, falls here and leaves deviceInfo
                // untouched.
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }
    #endregion

    #endregion

}

/// <summary>
/// DataContractSerializer writes only members marked DataMember, so jsonStr is the single
/// serialized value.
/// </summary>
[DataContract]
public class jSonStr
{
    [DataMember]
    public String jsonStr { get; set; }

}



/// <summary>
/// Label strings naming the common record fields, with the trailing comments giving each value's
/// type.
/// </summary>
public class ModelDS
{
    public const string LBL_ID = "id";
    public const string LBL_NAME = "name";
    public const string LBL_CREATED_BY = "createdBy";
    public const string LBL_CREATED_DATE = "createdDate";
    public const string LBL_MODIFIED_BY = "modifiedBy";
    public const string LBL_MODIFIED_DATE = "modifiedDate";
    public const string LBL_DELETED_BY = "deletedBy"; // DeleteUserDS
    public const string LBL_DELETED_DATE = "deletedDate";

    public const string LBL_IS_DEFAULT = "isDefault"; // int
    public const string LBL_IS_DELETED = "isDeleted"; // int

}


/// <summary>
/// Adds its own labels to the inherited ones, and the public fields beside the accessors mean
/// callers such as the DAO may set values directly.
/// </summary>
public class DeviceCommandDS : ModelDS
{
    public const string LBL_TYPE = "type";
    public const string LBL_COMMAND = "command";
    public const string LBL_IS_PROCESSED = "isProcessed";
    public const string LBL_DEVICE_INFO = "deviceInfo";
    /// <summary>
    /// Held as long, while DeviceCommandInfo carries its id as int.
    /// </summary>
    public long id;
    public string name;
    public string type;
    public string command;
    public DeviceInfoDS deviceInfo;
    /// <summary>
    /// An int flag copied straight from DeviceCommandInfo.isProcessed.
    /// </summary>
    public int isProcessed;
    public long executionDate;
    public int isDeleted;
    public UserInfoDS createdBy;
    public long createdDate;
    public UserInfoDS deletedBy;
    public long deletedDate;
    public long getId()
    {
        return id;
    }

    public void setId(long id)
    {
        this.id = id;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public string getType()
    {
        return type;
    }

    public void setType(string type)
    {
        this.type = type;
    }

    public string getCommand()
    {
        return command;
    }

    public void setCommand(string command)
    {
        this.command = command;
    }

    public DeviceInfoDS getDeviceInfo()
    {
        return deviceInfo;
    }

    public void setDeviceInfo(DeviceInfoDS deviceInfo)
    {
        this.deviceInfo = deviceInfo;
    }

    public int getIsProcessed()
    {
        return isProcessed;
    }

    public void setIsProcessed(int isProcessed)
    {
        this.isProcessed = isProcessed;
    }

    public long getExecutionDate()
    {
        return executionDate;
    }

    public void setExecutionDate(long executionDate)
    {
        this.executionDate = executionDate;
    }

    public int getIsDeleted()
    {
        return isDeleted;
    }

    public void setIsDeleted(int isDeleted)
    {
        this.isDeleted = isDeleted;
    }

    public UserInfoDS getCreatedBy()
    {
        return createdBy;
    }

    public void setCreatedBy(UserInfoDS createdBy)
    {
        this.createdBy = createdBy;
    }

    public long getCreatedDate()
    {
        return createdDate;
    }

    public void setCreatedDate(long createdDate)
    {
        this.createdDate = createdDate;
    }

    public UserInfoDS getDeletedBy()
    {
        return deletedBy;
    }

    public void setDeletedBy(UserInfoDS deletedBy)
    {
        this.deletedBy = deletedBy;
    }

    public long getDeletedDate()
    {
        return deletedDate;
    }

    public void setDeletedDate(long deletedDate)
    {
        this.deletedDate = deletedDate;
    }
}
