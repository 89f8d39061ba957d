// One enrolment (backup number and its data) of an FK device user, as DeviceUsers queues them.
// The class stands in 001_WeldaLio/src/FKDataHS200/DeviceCommandHandlerAsync.cs
// (FKDataHS200.EnrollData), a file that stays out of the build as the async twin of
// DeviceCommandHandler (README); this is the part of it that DeviceUsers uses.
namespace FKDataHS200
{
    public class EnrollData
    {
        public int BackupNumber = -1;
        public byte[] bytData = new byte[0];
    }
}
