namespace WindowsService1
{
    public partial class Service1
    {
        /// <summary>
        /// The service's timer: each tick (TimerTickDuration, set in OnStart) runs the scheduler.
        /// OnStart starts it and OnStop stops it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.timer1.Interval = 10000D;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            this.ServiceName = "Service1";
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
        }
    }
}
