/*
 * Full subcategory record layered on the applicability fields it inherits. It declares its own
 * ExpenseSubCategoryId, which hides the inherited one, so the value read depends on the static
 * type used to reach the object.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ExpenseSubCategoryMaster : ExpenseSubCategoryApplicability
    {
        public int ExpenseSubCategoryId { get; set; }
        public int ExpenseCategoryId { get; set; }
        public bool IsActive { get; set; }
        public string ExpenseSubCategory { get; set; }
        public string ExpenseCategory { get; set; }
        public string Remarks { get; set; }
        public bool IsSystemGenerated { get; set; }
        public string ExpenseType { get; set; }
        public bool IsShowInPayslip { get; set; }
        public bool IsPaidInSalary { get; set; }
        public int JVID { get; set; }
    }
}
