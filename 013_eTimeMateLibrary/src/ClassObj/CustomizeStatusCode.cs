/*
 * Pairs a main status code string with a custom status code string, without logic.
 */
namespace eTimeMate_Library.ClassObj
{
    public class CustomizeStatusCode
    {
        public string MainStatusCode { get; set; }
        public string CustomStatusCode { get; set; }
    }
}
