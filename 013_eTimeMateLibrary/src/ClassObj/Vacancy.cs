namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A vacancy (table Vacancies); IsActive is 0 or 1.
    /// </summary>
    public class Vacancy
    {
        public string Description { get; set; }
        public int HiringManagerId { get; set; }
        public int IsActive { get; set; }
        public int JobTitleId { get; set; }
        public int NumberOfPosition { get; set; }
        public int VacancyId { get; set; }
        public string VacancyName { get; set; }
    }
}
