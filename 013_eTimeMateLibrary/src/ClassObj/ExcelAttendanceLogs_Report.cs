namespace eTimeMate_Library.ClassObj
{
    public class ExcelAttendanceLogs_Report
    {
    }
}
