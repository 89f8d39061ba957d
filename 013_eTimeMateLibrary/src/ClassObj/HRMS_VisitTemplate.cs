/*
 * Holds eight matching groups of five string properties, one group per field slot, plus the
 * template's id and name. There is no collection, so code that reads or writes a slot must name
 * each numbered property directly, and nothing here checks that a slot is filled in full.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// A visit template (table SalesForce_VisitTemplate) with up to eight fields to fill in on a
    /// visit.
    /// </summary>
    public class HRMS_VisitTemplate
    {
        /// <summary>
        /// Every field attribute is a string, the mandatory flag included, so its accepted values
        /// come from whatever code writes it, not from this type.
        /// </summary>
        public string Field1IsMandatory { get; set; }
        public string Field1Name { get; set; }
        public string Field1Option { get; set; }
        public string Field1Type { get; set; }
        public string Field1VisitFileName { get; set; }
        public string Field2IsMandatory { get; set; }
        public string Field2Name { get; set; }
        public string Field2Option { get; set; }
        public string Field2Type { get; set; }
        public string Field2VisitFileName { get; set; }
        public string Field3IsMandatory { get; set; }
        public string Field3Name { get; set; }
        public string Field3Option { get; set; }
        public string Field3Type { get; set; }
        public string Field3VisitFileName { get; set; }
        public string Field4IsMandatory { get; set; }
        public string Field4Name { get; set; }
        public string Field4Option { get; set; }
        public string Field4Type { get; set; }
        public string Field4VisitFileName { get; set; }
        public string Field5IsMandatory { get; set; }
        public string Field5Name { get; set; }
        public string Field5Option { get; set; }
        public string Field5Type { get; set; }
        public string Field5VisitFileName { get; set; }
        public string Field6IsMandatory { get; set; }
        public string Field6Name { get; set; }
        public string Field6Option { get; set; }
        public string Field6Type { get; set; }
        public string Field6VisitFileName { get; set; }
        public string Field7IsMandatory { get; set; }
        public string Field7Name { get; set; }
        public string Field7Option { get; set; }
        public string Field7Type { get; set; }
        public string Field7VisitFileName { get; set; }
        /// <summary>
        /// Slot 8 is the last one; a ninth field would need five more properties here, mapped
        /// wherever the other slots are mapped.
        /// </summary>
        public string Field8IsMandatory { get; set; }
        public string Field8Name { get; set; }
        public string Field8Option { get; set; }
        public string Field8Type { get; set; }
        public string Field8VisitFileName { get; set; }
        /// <summary>
        /// The only member that is not a string.
        /// </summary>
        public int SalesForceVisitTemplateId { get; set; }
        public string VisitTemplateName { get; set; }
    }
}
