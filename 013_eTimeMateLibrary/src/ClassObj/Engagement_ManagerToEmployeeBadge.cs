using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A badge given by a manager to an employee (table Engagement_ManagerToEmployeeBadge).
    /// </summary>
    public class Engagement_ManagerToEmployeeBadge
    {
        public int BadgeId { get; set; }
        public int? EmployeeId { get; set; }
        public int IsPostOnSocialWall { get; set; }
        public int? ManagerId { get; set; }
        public int ManagerToEmployeeBadgeId { get; set; }
        public string Message { get; set; }
        public DateTime UpdatedOn { get; set; }
    }
}
