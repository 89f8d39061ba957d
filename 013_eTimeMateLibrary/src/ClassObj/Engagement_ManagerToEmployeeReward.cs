using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// Reward points given by a manager to an employee (table Engagement_ManagerToEmployeeReward).
    /// </summary>
    public class Engagement_ManagerToEmployeeReward
    {
        public int? EmployeeId { get; set; }
        public int IsPostOnSocialWall { get; set; }
        public int? ManagerId { get; set; }
        public int ManagerToEmployeeRewardId { get; set; }
        public string Message { get; set; }
        public int RewardPoint { get; set; }
        public DateTime UpdatedOn { get; set; }
    }
}
