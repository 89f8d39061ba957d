/// <summary>
/// Sub-permissions of the restricted-holiday entry screen that EmployeesRestrictedHolidayEntry
/// checks for a user who is not an admin. No file held the enum; written from that caller. The
/// Permissions table holds no rows with these ids, so until such rows are granted only an admin
/// gets the add, edit and delete buttons.
/// </summary>
public enum etmPermission : short
{
    EmployeesRestircteHolidayEntryBlock = 3080,
    EmployeesRestircteHolidayEntryAdd = 3081,
    EmployeesRestircteHolidayEntryEdit = 3082,
    EmployeesRestircteHolidayEntryDelete = 3083
}
