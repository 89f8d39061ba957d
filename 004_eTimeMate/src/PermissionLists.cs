// The permission ids that Categories and Devices compare with SystemUser.PermissionIds; no file of
// the snapshot holds these enums. The ids are those of the Permissions table: a master's parent row
// is its View permission and the next three are Add, Edit and Delete (Companies checks 9..12 the
// same way; 'Category' is row 19); ViewDevice 195, ModifyDevice 196 and ViewUsersInDevice 412 are
// the rows the 013 upgrade steps insert under DeviceManagement.
public enum PermissionsList : short
{
    Categories__View = 19,
    Categories__Add = 20,
    Categories__Edit = 21,
    Categories__Delete = 22
}

public class EnumObject
{
    public enum enumPermission : short
    {
        DeviceView = 195,
        DeviceEdit = 196,
        View_Device_Users = 412
    }
}
