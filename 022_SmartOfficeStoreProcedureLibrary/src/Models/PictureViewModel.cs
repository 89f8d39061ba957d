/*
 * Holds one picture's id, name and URL, with a status flag.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class PictureViewModel
    {

        public int PictureId { get; set; }
        public string PictureName { get; set; }
        public string PictureUrl { get; set; }

        public bool Status { get; set; }
    }
}
