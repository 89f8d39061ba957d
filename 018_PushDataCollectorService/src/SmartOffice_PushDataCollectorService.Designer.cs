namespace PushDataCollectorService
{
    public partial class SmartOffice_PushDataCollectorService
    {
        /// <summary>
        /// The service's timer: every 10 seconds timer1_Elapsed looks for new DeviceLogs and
        /// EmployeeBio files in each site of WebPath.txt. OnStart starts it and OnStop stops it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.timer1.Interval = 10000D;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            this.ServiceName = "SmartOffice_PushDataCollectorService";
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
        }
    }
}
