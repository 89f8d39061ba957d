namespace eTimeMate_Library.ClassObj
{
    public class EmployeeContact
    {
    }
}
