/*
 * Plain data holder pairing a loan id with a name and description.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class Loan
    {
        public int LoanId { get; set; }
        public string LoanName { get; set; }
        public string Description { get; set; }
    }
}
