using System.Collections;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A role of system users with its flags and the permission ids granted to it.
    /// </summary>
    public class Roles
    {
        public int RoleId { get; set; }
        public string RoleName { get; set; }
        public string Remarks { get; set; }
        public int IsAdmin { get; set; }
        public int IsManager { get; set; }
        public bool IsComplnFreeLogin { get; set; }
        public ArrayList PermissionIds { get; set; }
    }
}
