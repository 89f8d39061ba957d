/*
 * Plain record of an expense category: its id, name and remarks.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public  class ExpenseCategory
    {
        public int ExpenseCategoryId { get; set; }
        public string ExpenseName { get; set; }
        public string Remarks { get; set; }
    }
}
