namespace eTimeMate
{
    /// <summary>
    /// Reads values from the appSettings section of the application's configuration file.
    /// </summary>
    public class ClsWebConfigFunctions
    {
        /// <summary>
        /// The appSettings value stored under Key, or "" when the key is not present.
        /// </summary>
        public string GetAppSettingsValue(string Key)
        {
            return System.Configuration.ConfigurationManager.AppSettings[Key] ?? "";
        }
    }
}
