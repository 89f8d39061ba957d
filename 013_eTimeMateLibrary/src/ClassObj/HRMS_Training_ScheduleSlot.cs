using System;

namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A scheduled slot of a training (table HRMS_Training_ScheduleSlot): dates and daily begin and
    /// end times.
    /// </summary>
    public class HRMS_Training_ScheduleSlot
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public DateTime TrainingBeginTime { get; set; }
        public DateTime TrainingEndtime { get; set; }
        public int TrainingId { get; set; }
        public int TrainingScheduleSlotId { get; set; }
        public string TrainingScheduleSlotName { get; set; }
    }
}
