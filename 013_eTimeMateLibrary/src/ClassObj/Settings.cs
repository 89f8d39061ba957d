namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Named by an alias in the payroll customise-report code; no caller reads or sets a member
    /// of it, so it declares none.
    /// </summary>
    public class Settings
    {
    }
}
