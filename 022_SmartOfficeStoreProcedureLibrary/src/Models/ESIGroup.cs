/*
 * Holds one ESI group's settings as a plain data object. The [Required] marks on the name, number
 * and local office take effect only when a DataAnnotations validator runs.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ESIGroup
    {
        public int ESIGroupId { get; set; }

        [Required]
        public string ESIGroupName { get; set; }
        public string ESIOfficeAddress { get; set; }
        [Required]
        public string ESINumber { get; set; }
        [Required]
        public string ESILocalOffice { get; set; }
        public bool IsIndividuallyCalculateEmployeerESI { get; set; }
        public bool LimitESIGross { get; set; }
    }
}
