// Permission ids that the pages of part 009 test (Permissions table, UserPermissions): a master's
// id hides the buttons (view only), the next three show its add, edit and delete buttons, as
// Main.aspx and the other masters use them (Location 337: 337-340).

/// <summary>Location.aspx: the Location master's permissions (337-340).</summary>
public enum PermissionConstants
{
    HideAllButtons = 337,
    ViewAddButton = 338,
    ViewEditButton = 339,
    ViewDeleteButton = 340
}

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// DepartmentsMultiShift.aspx: view is the Multi Shift menu's permission (90); add, edit and
    /// delete have no row in Permissions yet (341-343), so only administrators get those buttons
    /// until a role is given them.
    /// </summary>
    public enum Permission
    {
        DepartmentMultiShiftView = 90,
        DepartmentMultiShiftAdd = 341,
        DepartmentMultiShiftEdit = 342,
        DepartmentMultiShiftDelete = 343
    }
}
