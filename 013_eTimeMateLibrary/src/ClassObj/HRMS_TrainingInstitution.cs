/*
 * Holds one training institution row as plain properties with no logic.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An institution that gives trainings (table HRMS_TrainingInstitution).
    /// </summary>
    public class HRMS_TrainingInstitution
    {
        public string Address { get; set; }
        public string ContactPerson { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// IsActive defaults to false, so a new instance reads as inactive until the flag is set.
        /// </summary>
        public bool IsActive { get; set; }
        public string Name { get; set; }
        public string PinCode { get; set; }
        public string SpecilizationArea { get; set; }
        public int TrainingInstitutionId { get; set; }
        public string website { get; set; }
    }
}
