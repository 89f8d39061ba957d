namespace eTimeMate_Library
{
    public partial class Attendance
    {
        public class DailyAttendanceDataTable { }
        public class DailyAttendanceRow { }
        public class DailyInOutPunchReportDataTable { }
        public class DailyInOutPunchReportRow { }
        public class EmployeeInOutDurationDataTable { }
        public class EmployeeInOutDurationRow { }
        public class WorkDurationDataTable { }
        public class WorkDurationRow { }
        public class DailyAttendanceRowChangeEvent { }
        public class WorkDurationRowChangeEvent { }
    }
}
