/*
 * Holds an empty Command class with a getNetwork helper that returns an empty string.
 */
namespace WeldaLio
{
    public class Command
    {
        public Command()
        {

        }

        static string getNetwork()
        {
            return "";
        }
    }
}
