namespace eTimeMate
{
    /// <summary>
    /// Database kinds compared by name with DatabaseGlobal.DatabaseType, for example
    /// DatabaseType.Oracle.ToString() == "Oracle".
    /// </summary>
    public enum DatabaseType
    {
        Oracle
    }
}
