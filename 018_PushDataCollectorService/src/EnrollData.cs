namespace PushDataCollectorService
{
    /// <summary>
    /// One enrolment block of an FK ("N series") terminal user: the backup number (0-9 finger,
    /// 10 user info, 11 meta data, 12 face, 15 photo) and its bytes.
    /// </summary>
    public class EnrollData
    {
        public int BackupNumber;
        public byte[] bytData;

        public EnrollData()
        {
            this.BackupNumber = -1;
            this.bytData = new byte[0];
        }
    }
}
