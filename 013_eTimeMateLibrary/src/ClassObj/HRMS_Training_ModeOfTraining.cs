namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A mode of training (table HRMS_Training_ModeOfTraining); IsActive is 0 or 1.
    /// </summary>
    public class HRMS_Training_ModeOfTraining
    {
        public int IsActive { get; set; }
        public int ModeOfTrainingId { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
    }
}
