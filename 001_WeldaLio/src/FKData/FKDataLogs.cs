using System;
using System.Text;

// The binary records of the FK "hdata" protocol that the hdata handlers (001 HdataCollector,
// 016 hdata) read when a device sends its log or user list as a block ("fk_bin_data_lib" in the
// device's info names the layout). FKDataHS100.UserIdInfo stands in FKDataHS100/DevHeartbeat.aspx.cs;
// the others are written here from their callers: the record sizes the handlers check (glog 12
// bytes, HS102 glog 32 and slog 40, user id 8, HS102 user id 20), the fields they read, and the
// mode texts as the numbers that CommonFunction.GetInOutDirection and the log files take.
// Numbers are little-endian; times are year-2000, month, day, hour, minute, second bytes;
// HS102 user ids are text (ASCII, NUL-padded).

namespace FKDataHS101
{
    public class GLog
    {
        public const int STRUCT_SIZE = 12;
        public uint UserId;
        public byte VerifyMode;
        public byte IoMode;
        public DateTime IoTime;

        public GLog(byte[] abytGLog)
        {
            FKRecord.ReadNumeric(abytGLog, out UserId, out VerifyMode, out IoMode, out IoTime);
        }

        public string GetIoTimeString() { return FKRecord.TimeString(IoTime); }
        public static string GetInOutModeString(long anIoMode) { return anIoMode.ToString(); }
        public static string GetVerifyModeString(long anVerifyMode) { return anVerifyMode.ToString(); }
    }

    public class UserIdInfo
    {
        public const int STRUCT_SIZE = 8;
        public uint UserId;
        public byte Privilege;
        public byte PasswordFlag;
        public byte CardFlag;
        public byte FpCount;
        public byte FaceFlag;

        /// <summary>UserId (4 bytes), Privilege, flags (bit 0 password, bit 1 card), FpCount, FaceFlag.</summary>
        public UserIdInfo(byte[] abytUserIdInfo)
        {
            if (abytUserIdInfo.Length != STRUCT_SIZE)
            {
                return;
            }
            UserId = BitConverter.ToUInt32(abytUserIdInfo, 0);
            Privilege = abytUserIdInfo[4];
            PasswordFlag = (byte)(abytUserIdInfo[5] & 1);
            CardFlag = (byte)((abytUserIdInfo[5] >> 1) & 1);
            FpCount = abytUserIdInfo[6];
            FaceFlag = abytUserIdInfo[7];
        }
    }
}

namespace FKDataHS100
{
    /// <summary>The HS100 glog: the HS101 layout.</summary>
    public class GLog : FKDataHS101.GLog
    {
        public GLog(byte[] abytGLog) : base(abytGLog) { }
    }
}

namespace FKDataHS200
{
    /// <summary>The HS200 glog: the HS101 layout.</summary>
    public class GLog : FKDataHS101.GLog
    {
        public GLog(byte[] abytGLog) : base(abytGLog) { }
    }

    /// <summary>The HS200 user id record: the HS100 layout.</summary>
    public class UserIdInfo : FKDataHS100.UserIdInfo
    {
        public UserIdInfo(byte[] abytUserIdInfo) : base(abytUserIdInfo) { }
    }
}

namespace FKDataHS102
{
    public class GLog
    {
        public const int STRUCT_SIZE = 32;
        public string UserId;
        public byte VerifyMode;
        public byte IoMode;
        public DateTime IoTime;
        public int WorkCode;

        /// <summary>UserId (16 bytes text), VerifyMode, IoMode, time (6 bytes), WorkCode (4 bytes), reserved.</summary>
        public GLog(byte[] abytGLog)
        {
            if (abytGLog.Length != STRUCT_SIZE)
            {
                return;
            }
            UserId = FKDataHS101.FKRecord.Text(abytGLog, 0, 16);
            VerifyMode = abytGLog[16];
            IoMode = abytGLog[17];
            IoTime = FKDataHS101.FKRecord.Time(abytGLog, 18);
            WorkCode = BitConverter.ToInt32(abytGLog, 24);
        }

        public string GetUserID() { return UserId; }
        public string GetIoTimeString() { return FKDataHS101.FKRecord.TimeString(IoTime); }
        public static string GetInOutModeInt(long anIoMode) { return anIoMode.ToString(); }
        public static string GetInOutModeString(long anIoMode) { return anIoMode.ToString(); }
        public static string GetVerifyModeString(long anVerifyMode) { return anVerifyMode.ToString(); }
    }

    /// <summary>A management log: who (16 bytes), on whom (16 bytes), kind, backup number, time.</summary>
    public class SLog
    {
        public const int STRUCT_SIZE = 40;
        public string UserId;
        public string ToUserId;
        public byte Kind;
        public byte ToBackupNumber;
        public DateTime IoTime;

        public SLog(byte[] abytSLog)
        {
            if (abytSLog.Length != STRUCT_SIZE)
            {
                return;
            }
            UserId = FKDataHS101.FKRecord.Text(abytSLog, 0, 16);
            ToUserId = FKDataHS101.FKRecord.Text(abytSLog, 16, 16);
            Kind = abytSLog[32];
            ToBackupNumber = abytSLog[33];
            IoTime = FKDataHS101.FKRecord.Time(abytSLog, 34);
        }

        public string GetUserID() { return UserId; }
        public string GettoUserID() { return ToUserId; }
        public string GetIoTimeString() { return FKDataHS101.FKRecord.TimeString(IoTime); }
        public string GetKindModeString() { return Kind.ToString(); }
        public string GettoBackupNumberModeString() { return ToBackupNumber.ToString(); }
    }

    /// <summary>UserId (16 bytes text), Privilege, flags (bit 0 password, bit 1 card), FpCount, FaceFlag.</summary>
    public class UserIdInfo
    {
        public const int STRUCT_SIZE = 20;
        public string UserId;
        public byte Privilege;
        public byte PasswordFlag;
        public byte CardFlag;
        public byte FpCount;
        public byte FaceFlag;

        public UserIdInfo(byte[] abytUserIdInfo)
        {
            if (abytUserIdInfo.Length != STRUCT_SIZE)
            {
                return;
            }
            UserId = FKDataHS101.FKRecord.Text(abytUserIdInfo, 0, 16);
            Privilege = abytUserIdInfo[16];
            PasswordFlag = (byte)(abytUserIdInfo[17] & 1);
            CardFlag = (byte)((abytUserIdInfo[17] >> 1) & 1);
            FpCount = abytUserIdInfo[18];
            FaceFlag = abytUserIdInfo[19];
        }

        public string GetUserID() { return UserId; }
    }
}

namespace FKDataHS101
{
    /// <summary>Field readers shared by the records above.</summary>
    public static class FKRecord
    {
        /// <summary>The 12-byte glog: UserId (4 bytes), VerifyMode, IoMode, time (6 bytes).</summary>
        public static void ReadNumeric(byte[] rec, out uint userId, out byte verifyMode, out byte ioMode, out DateTime ioTime)
        {
            userId = 0; verifyMode = 0; ioMode = 0; ioTime = DateTime.MinValue;
            if (rec.Length != 12)
            {
                return;
            }
            userId = BitConverter.ToUInt32(rec, 0);
            verifyMode = rec[4];
            ioMode = rec[5];
            ioTime = Time(rec, 6);
        }

        public static DateTime Time(byte[] rec, int offset)
        {
            try
            {
                return new DateTime(2000 + rec[offset], rec[offset + 1], rec[offset + 2], rec[offset + 3], rec[offset + 4], rec[offset + 5]);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }

        public static string TimeString(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string Text(byte[] rec, int offset, int length)
        {
            return Encoding.ASCII.GetString(rec, offset, length).TrimEnd('\0', ' ');
        }
    }
}
