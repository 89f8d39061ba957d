namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A key result (table Onboarding_keyresult): its name, description, unit and the target to
    /// achieve.
    /// </summary>
    public class Onboarding_keyresult
    {
        public string KeyResultName { get; set; }
        public string KeyResult { get; set; }
        public int UnitId { get; set; }
        public int TargetToAchieved { get; set; }
    }
}
