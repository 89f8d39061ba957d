using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A training course (table Training): its company, schedule, coordinator and place.
    /// </summary>
    public class Training
    {
        public int TrainingId { get; set; }
        public string CourseName { get; set; }
        public int CompanyId { get; set; }
        public string Status { get; set; }
        public DateTime DateSchedule { get; set; }
        public DateTime TrainingTime { get; set; }
        public int CoordinatorId { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
    }
}
