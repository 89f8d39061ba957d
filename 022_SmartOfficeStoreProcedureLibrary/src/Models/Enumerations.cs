/*
 * Nests one enum of state names inside a static class, numbered from zero.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public static class Enumerations
    {
        public enum StateList123
        {
            Karnataka,
            Rajasthan,
            Kerla
        }
    }
}
