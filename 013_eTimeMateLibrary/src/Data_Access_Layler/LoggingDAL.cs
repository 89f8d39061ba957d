namespace eTimeMate_Library.Data_Access_Layler
{
    public class LoggingDAL
    {
    }
}
