/*
 * Only a data holder; the project refers to its customer and administrator by integer ids.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A project (table Projects).
    /// </summary>
    public class Project
    {
        public int CustomerId { get; set; }
        public string Description { get; set; }
        public int ProjectAdminId { get; set; }
        public string ProjectName { get; set; }
    }
}
