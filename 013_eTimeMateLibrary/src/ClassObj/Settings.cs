// Placeholder: filled in from its callers.
namespace eTimeMate_Library.ClassObj
{
    public class Settings
    {
    }
}
