/*
 * Holds one search result as a name, description and URL.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Searchs
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
    }
}
