using System;
using System.IO;
using System.ServiceProcess;
using eTimeMate_Library.Data_Access_Layler;

namespace WindowsService1
{
    static class Program
    {
        /// <summary>
        /// The service's entry point: the service control manager (Debian's mono-service here)
        /// starts the exe, and ServiceBase.Run hands it the service. log4net takes its appenders
        /// from the exe's config file. The database is the one DatabaseSettings.txt beside the
        /// exe names; a SQL Server database is reached through the SQL client, as the web site
        /// does (Global.asax), since no OLE DB provider for it exists outside Windows.
        /// </summary>
        static void Main()
        {
            KeepBaseDirectorySeparator();
            log4net.Config.XmlConfigurator.Configure();
            string strDatabaseSettings = AppDomain.CurrentDomain.BaseDirectory + "DatabaseSettings.txt";
            if (File.Exists(strDatabaseSettings) && File.ReadAllLines(strDatabaseSettings)[0].Trim() == "SQL Server")
            {
                new SettingsDAL().SetWebAppSqlClientSetting();
            }
            ServiceBase.Run(new ServiceBase[] { new Service1() });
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
