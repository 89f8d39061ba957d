namespace eTimeMate_Library
{
    /// <summary>
    /// Names used by the settings readers.
    /// </summary>
    public static class eTimeMate_Enums
    {
        /// <summary>
        /// The settings tables; a member's name is the table name.
        /// </summary>
        public enum SetttingPageGroup
        {
            MasterSettings
        }
    }
}
