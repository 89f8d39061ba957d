/*
 * Holds one qualification as degree, specialization and subject.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Qualification
    {
        public int QualificationId { get; set; }
        public string Degree { get; set; }
        public string Specialization { get; set; }
        public string Subject { get; set; }


    }
}
