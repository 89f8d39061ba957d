using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An employee's nomination for a training slot (table HRMS_Training_EmployeeTraining) with the
    /// scores before and after.
    /// </summary>
    public class HRMS_Training_EmployeeTraining
    {
        public DateTime DOC { get; set; }
        public int EmployeeId { get; set; }
        public int EmployeeTrainingId { get; set; }
        public int IsNominationApproved { get; set; }
        public int IsTrainingAttended { get; set; }
        public int PostTrainingScore { get; set; }
        public int PreTrainingScore { get; set; }
        public DateTime TrainingBeginTime { get; set; }
        public DateTime TrainingEndtime { get; set; }
        public int TrainingId { get; set; }
        public int TrainingScheduleSlotId { get; set; }
    }
}
