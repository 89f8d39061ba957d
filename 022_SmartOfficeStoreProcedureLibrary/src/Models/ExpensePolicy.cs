/*
 * Describes an expense policy and the subcategories it covers, each with per-instance and
 * per-month limits and an included flag. The policy carries the subcategory data twice, as a typed
 * list and as plain strings, and nothing here keeps the two in step; the list is null until
 * assigned.
 */
using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class ExpensePolicy
    {
        public int ExpensePolicyId { get; set; }
        public string ExpensePolicyName { get; set; }
        public string ExpensePolicy_SubCateGoryItems { get; set; }
        public List<ExpensePolicy_SubCategory> ExpensePolicy_SubCategoryList { get; set; }
        public string SubcategoryIds { get; set; }
        public string Subcategory_PerInstanceLimits { get; set; }
        public string Subcategory_PerMonthLimits { get; set; }
    }

    public class ExpensePolicy_SubCategory
    {
        public int ExpensePolicy_SubCategoryId { get; set; }
        public int ExpensePolicyId { get; set; }
        public int ExpenseSubCategoryId { get; set; }
        public string ExpenseSubCategory { get; set; }
        public long PerInstanceLimit { get; set; }
        public long PerMonthLimit { get; set; }
        public bool IsIncluded { get; set; }
    }
}
