/*
 * Describes one company form with its type, name, description and the path of the attached file;
 * the id property is spelt CopmayFormId.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class CompanyForms
    {
        public int CopmayFormId { get; set; }
        public string CompanyFormType { get; set; }
        public string CompanyFormName { get; set; }
        public string CompanyFormDescription { get; set; }
        public string AttachedfilePath { get; set; }

    }
}
