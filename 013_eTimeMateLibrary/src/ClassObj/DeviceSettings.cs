/*
 * Holds device download options as int flags plus an int interval, with the chosen devices kept as
 * one string in CheckedDeviceIds.
 */
namespace eTimeMate_Library.ClassObj
{
    public class DeviceSettings
    {
        public int IsAutoDownLoading { get; set; }
        public int IsParallelDatabaseDownload { get; set; }
        public int IsAutoClearLogs { get; set; }
        public int IsDownLoadingFromBegining { get; set; }
        public int DownloadInterval { get; set; }
        public string CheckedDeviceIds { get; set; }
    }
}
