namespace PushDataCollectorService
{
    static class Program
    {
        /// <summary>
        /// The service's entry point: the service control manager (Debian's mono-service here)
        /// starts the exe, and ServiceBase.Run hands it the service, whose OnStart starts the timer.
        /// log4net takes its appenders from the exe's config file.
        /// </summary>
        static void Main()
        {
            KeepBaseDirectorySeparator();
            log4net.Config.XmlConfigurator.Configure();
            System.ServiceProcess.ServiceBase.Run(new System.ServiceProcess.ServiceBase[] { new SmartOffice_PushDataCollectorService() });
        }

        /// <summary>
        /// mono-service makes the working directory (-d:) the service's application base, without
        /// the trailing separator that .NET Framework's AppDomain.BaseDirectory always ends with
        /// and that the code relies on (BaseDirectory + "WebPath.txt", + "DatabaseSettings.txt").
        /// The separator is put back before anything reads it.
        /// </summary>
        static void KeepBaseDirectorySeparator()
        {
            string strBase = System.AppDomain.CurrentDomain.BaseDirectory;
            if (strBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                return;
            }
            var objSetupProperty = typeof(System.AppDomain).GetProperty("SetupInformationNoCopy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (objSetupProperty != null)
            {
                ((System.AppDomainSetup)objSetupProperty.GetValue(System.AppDomain.CurrentDomain)).ApplicationBase = strBase + System.IO.Path.DirectorySeparatorChar;
            }
        }
    }
}
