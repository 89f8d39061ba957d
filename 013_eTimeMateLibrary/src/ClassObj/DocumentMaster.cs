/*
 * Holds one document master entry: its id, name and description.
 */
namespace eTimeMate_Library.ClassObj
{
    public class  DocumentMaster
    {

        public int DocumentMasterId { get; set; }

        public string DocumentName { get; set; }
        public string Description { get; set; }
    }
}
