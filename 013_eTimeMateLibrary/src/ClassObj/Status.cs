namespace eTimeMate
{
    /// <summary>
    /// States of a queued device command (DeviceCommands.Status). The names are what is stored
    /// and compared as text, so they must not be renamed.
    /// </summary>
    public enum Status
    {
        Pending,
        Success
    }
}
