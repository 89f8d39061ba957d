using System.Collections.Generic;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A bulk attendance upload for one tenant; the reply comes back in the same shape.
    /// </summary>
    public class AttendanceRequest
    {
        public string tenantCode { get; set; }
        public List<AttendanceData> attendanceDataList { get; set; }
    }
}
