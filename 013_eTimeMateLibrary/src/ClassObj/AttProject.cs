/*
 * Carries one attendance project's integer id, code, name and description.
 */
namespace eTimeMate_Library.ClassObj
{
    public class AttProject
    {
        public int ProjectId { get; set; }
        public string ProjectCode { get; set; }
        public string ProjectName { get; set; }
        public string ProjectDescription { get; set; }
    }
}
