namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// An objective (table Onboarding_objective) with its description.
    /// </summary>
    public class Onboarding_objective
    {
        public string ObjectiveName { get; set; }
        public string ObjectiveDescription { get; set; }
    }
}
