namespace eTimeMate_Library
{
    /// <summary>
    /// Holiday types as stored in Holidays.HolidayType; the member name is the stored text.
    /// </summary>
    public enum HolidaysType
    {
        Mandatory
    }

    /// <summary>
    /// Fixed device ids of the virtual devices that punches can come from.
    /// </summary>
    public enum DeviceTypes
    {
        Mobile_Punch = 5
    }
}
