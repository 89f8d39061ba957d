/*
 * A flat record of one report layout: two grouping slots followed by thirty-one numbered field
 * slots, all strings, with no logic. The slots are separate properties rather than a collection.
 * Code that walks them must name each one or reach them by reflection, and a new slot needs a new
 * property.
 */
namespace eTimeMate_Library.ClassObj
{
    /// <summary>
    /// The customizable report layout (table CustomizeReport): two grouping columns and the
    /// field slots Field1 to Field31, each kept as stored.
    /// </summary>
    public class CustomizeReport
    {
        /// <summary>
        /// Group1 and Group2 are ordinary strings; an unset slot reads null, which is not the same
        /// as an empty string.
        /// </summary>
        public string Group1 { get; set; }
        public string Group2 { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        public string Field10 { get; set; }
        public string Field11 { get; set; }
        public string Field12 { get; set; }
        public string Field13 { get; set; }
        public string Field14 { get; set; }
        public string Field15 { get; set; }
        public string Field16 { get; set; }
        public string Field17 { get; set; }
        public string Field18 { get; set; }
        public string Field19 { get; set; }
        public string Field20 { get; set; }
        public string Field21 { get; set; }
        public string Field22 { get; set; }
        public string Field23 { get; set; }
        public string Field24 { get; set; }
        public string Field25 { get; set; }
        public string Field26 { get; set; }
        public string Field27 { get; set; }
        public string Field28 { get; set; }
        public string Field29 { get; set; }
        public string Field30 { get; set; }
        /// <summary>
        /// The slots are numbered 1 to 31 with no gaps, and no member counts or lists them.
        /// </summary>
        public string Field31 { get; set; }
    }
}
