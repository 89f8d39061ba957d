/*
 * Holds one row with a month, interest, principal and reducing principal, all as doubles.
 */
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class LoanCalcualtor
    {
        public double Month { get; set; }
        public double Interest { get; set; }
        public double Principal { get; set; }
        public double ReducingPrincipal { get; set; }
    }
}
