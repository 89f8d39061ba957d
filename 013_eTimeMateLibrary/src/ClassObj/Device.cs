/*
 * Carries the settings and status of one attendance device as a plain data object that only stores
 * values. Almost every member is a property over a private backing field, but AdminId and
 * IsFaceDevice are public fields, so code that lists properties by reflection will not see them.
 * Values are kept exactly as given: nothing is trimmed, parsed or validated. Strings start as null
 * and integers start at 0.
 */
namespace eTimeMate_Library.ClassObj
{
    public class Device
    {
        /// <summary>
        /// Backing fields keep their type defaults until a setter runs, so reading a string
        /// property before it is assigned gives null, not an empty string.
        /// </summary>
        private int _DeviceId;
        private int _DeviceGroupId;
        private string _DeviceFName;
        private string _DeviceSName;
        private string _DeviceDirection;
        private string _SerialNumber;
        private string _ConnectionType;
        private string _IpAddress;
        private int _CompanyId;
        /// <summary>
        /// Baud rate, time-out, transfer counts and transfer interval are held as strings, so a
        /// caller that needs numbers must parse them and handle null or non-numeric text itself.
        /// </summary>
        private string _BaudRate;
        private string _ComPort;
        /// <summary>
        /// Date and time values such as the last download date and last ping are also plain
        /// strings, and this class enforces no format on them.
        /// </summary>
        private string _LastLogDownloadDate;
        private string _CommKey;
        private string _TransactionStamp;
        private string _LastPing;
        private string _DeviceType;
        private string _OpStamp;
        private string _DownLoadType;
        private string _Timezone;
        private string _DeviceLocation;
        private string _TimeOut;
        /// <summary>
        /// IsRealTime is an int rather than a bool, so any integer can be stored, not just 0 and 1.
        /// </summary>
        private int _IsRealTime;
        private string _TransTimes;
        private string _TransInterval;
        private string _DeviceVendor;
        private string _TransFlag;
        private int _MasterDeviceId;
        /// <summary>
        /// This is a public field, not a property, so it has no accessor and is read and written
        /// directly.
        /// </summary>
        public int AdminId;
        /// <summary>
        /// Backing field for operationStamp, which is kept apart from _OpStamp; setting one of the
        /// two properties leaves the other unchanged.
        /// </summary>
        private string _operationStamp;
        /// <summary>
        /// Also a public int field, so the notes on AdminId and IsRealTime apply to it as well.
        /// </summary>
        public int IsFaceDevice;
        private string _DeviceInfo;
        private string _email;

        private string _MachineId;

        public int DeviceId
        {
            set { _DeviceId = value; }
            get { return _DeviceId; }
        }
        public int DeviceGroupId
        {
            set { _DeviceGroupId = value; }
            get { return _DeviceGroupId; }
        }

        /// <summary>
        /// MasterDeviceId is an ordinary integer, with no check that it names an existing device or
        /// that it differs from DeviceId.
        /// </summary>
        public int MasterDeviceId
        {
            set { _MasterDeviceId = value; }
            get { return _MasterDeviceId; }
        }
        public int CompanyId
        {
            set { _CompanyId = value; }
            get { return _CompanyId; }
        }

        public string DeviceFName
        {
            set { _DeviceFName = value; }
            get { return _DeviceFName; }
        }
        public string DeviceSName
        {
            set { _DeviceSName = value; }
            get { return _DeviceSName; }
        }

        public string operationStamp
        {
            set { _operationStamp = value; }
            get { return _operationStamp; }
        }

        public string DeviceDirection
        {
            set { _DeviceDirection = value; }
            get { return _DeviceDirection; }
        }
        public string SerialNumber
        {
            set { _SerialNumber = value; }
            get { return _SerialNumber; }
        }
        public string ConnectionType
        {
            set { _ConnectionType = value; }
            get { return _ConnectionType; }
        }
        public string IpAddress
        {
            set { _IpAddress = value; }
            get { return _IpAddress; }
        }
        public string BaudRate
        {
            set { _BaudRate = value; }
            get { return _BaudRate; }
        }
        public string ComPort
        {
            set { _ComPort = value; }
            get { return _ComPort; }
        }
        public string LastLogDownloadDate
        {
            set { _LastLogDownloadDate = value; }
            get { return _LastLogDownloadDate; }
        }
        public string CommKey
        {
            set { _CommKey = value; }
            get { return _CommKey; }
        }
        public string TransactionStamp
        {
            set { _TransactionStamp = value; }
            get { return _TransactionStamp; }
        }
        public string LastPing
        {
            set { _LastPing = value; }
            get { return _LastPing; }
        }
        public string DeviceType
        {
            set { _DeviceType = value; }
            get { return _DeviceType; }
        }
        public string OpStamp
        {
            set { _OpStamp = value; }
            get { return _OpStamp; }
        }
        public string DownLoadType
        {
            set { _DownLoadType = value; }
            get { return _DownLoadType; }
        }
        public string Timezone
        {
            set { _Timezone = value; }
            get { return _Timezone; }
        }
        public string DeviceLocation
        {
            set { _DeviceLocation = value; }
            get { return _DeviceLocation; }
        }
        public string TimeOut
        {
            set { _TimeOut = value; }
            get { return _TimeOut; }
        }
        public int IsRealTime
        {
            set { _IsRealTime = value; }
            get { return _IsRealTime; }
        }
        public string TransTimes
        {
            set { _TransTimes = value; }
            get { return _TransTimes; }
        }
        public string TransInterval
        {
            set { _TransInterval = value; }
            get { return _TransInterval; }
        }
        public string DeviceVendor
        {
            set { _DeviceVendor = value; }
            get { return _DeviceVendor; }
        }
        public string DeviceInfo
        {
            set { _DeviceInfo = value; }
            get { return _DeviceInfo; }
        }
        public string TransFlag
        {
            set { _TransFlag = value; }
            get { return _TransFlag; }
        }
        /// <summary>
        /// Unlike the other properties this name is lower-case, so code that matches members by
        /// name must use "email" exactly.
        /// </summary>
        public string email
        {
            set { _email = value; }
            get { return _email; }
        }

        public string MachineId
        {
            set { _MachineId = value; }
            get { return _MachineId; }
        }

    }
}
