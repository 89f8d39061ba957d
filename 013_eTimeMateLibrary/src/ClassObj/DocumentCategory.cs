/*
 * Holds one document category: its integer id, display name and code string.
 */
namespace eTimeMate_Library.ClassObj
{
    public class DocumentCategory
    {
        public int DocumentCategoryId { get; set; }

        public string DocumentCategoryName { get; set; }
        public string DocumentCategoryCode { get; set; }

    }
}
