/*
 * Holds where a qualification was earned: state, district, location and college.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class QualificationArea
    {
        public int QualificationAreaId { get; set; }
        public string State { get; set; }
        public string District { get; set; }
        public string Location { get; set; }
        public string College { get; set; }

    }
}
