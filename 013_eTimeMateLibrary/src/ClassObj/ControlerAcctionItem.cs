/*
 * Pairs a controller name with an action name, as two plain strings.
 */
namespace eTimeMate_Library.ClassObj
{
    public class ControlerAcctionItem
    {
        public string ControllerName { get; set; }
        public string ActionName { get; set; }
    }
}
