namespace eTimeMate_Library.ClassObj
{
    public class ExcelDeviceLogs_Report
    {
    }
}
