/*
 * Ties an expense subcategory to company, department, category, salary structure, location and
 * designation ids. Unset ids default to 0, and no meaning for 0 is defined here.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ExpenseSubCategoryApplicability
    {
        public int ExpenseSubCategoryApplicableId { get; set; }
        public int ExpenseSubCategoryId { get; set; }
        public int CompanyId { get; set; }
        public int DepartmentId { get; set; }
        public int CategoryId { get; set; }
        public int SalaryStructureId { get; set; }
        public int LocationId { get; set; }
        public int DesignationId { get; set; }
    }
}
