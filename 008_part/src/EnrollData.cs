// One enrolment (backup number and its data) of an FK device user, as DeviceUsers queues them.
// The full class stands in 001_WeldaLio/src/FKDataHS200/DeviceCommandHandlerAsync.cs
// (FKDataHS200.EnrollData), which is not built yet; when Part001 builds, Part008 references it
// and this file goes.
namespace FKDataHS200
{
    public class EnrollData
    {
        public int BackupNumber = -1;
        public byte[] bytData = new byte[0];
    }
}
