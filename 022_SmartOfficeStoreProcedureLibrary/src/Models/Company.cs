/*
 * Describes one company or branch. It has its names, address, contact and visibility, the zone,
 * state and master company, and the responsible person's details. It also holds the PF, PT and ESI
 * groups it belongs to and the establishment, EPF, EPS and PF admin charge account numbers.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Company
    {
        public int CompanyId { get; set; }
        /// <summary>
        /// Only CompanyFName and ResponsiblePerson carry [Required], so validation rejects a
        /// company missing either one.
        /// </summary>
        [Required]
        public string CompanyFName { get; set; }
        public string CompanySName { get; set; }
        public string CompanyAddress { get; set; }
        /// <summary>
        /// CompanyIsVisible, RecordStatus, IsMetro and IsESIApplicable are ints rather than bools,
        /// so a caller compares them with numbers.
        /// </summary>
        public int CompanyIsVisible { get; set; }
        public string CompanyeMail { get; set; }
        public string CompanyWebsite { get; set; }
        public int RecordStatus { get; set; }
        public int ZoneId { get; set; }

        public string ResPersonName { get; set; }    
        public string ResPersonFatherName { get; set; }  

                public string MasterCompanyName { get; set; }       
        
                public string ResPersonDesignation { get; set; }      
        public string Place { get; set; }     
        public string BranchPANNo { get; set; }       
        public string BranchTanNo { get; set; }       
        [Required]
        public string ResponsiblePerson { get; set; }
        public int PFGroupId { get; set; }
        public int StateId { get; set; }

        /// <summary>
        /// Each group is held both by id and by name. The name is a separate copy, and nothing here
        /// derives it from the id.
        /// </summary>
        public string PFGroupName { get; set; }
        public int PTGroupId { get; set; }

        public string PTGroupName { get; set; }
        public int ESIGroupId { get; set; }

        public string ESIGroupName { get; set; }

        public int IsMetro { get; set; }
        
        public int IsESIApplicable { get; set; }
        public string EstablishmentPayAccountNumber { get; set; }
        public string EPFAccountNumber { get; set; }
        public string EPSAccountNumber { get; set; }
        
        public string PFAminChargeAccountNumber { get; set; }
     
    }
}
