/*
 * Seven independent boolean switches, one per section, all defaulting to false. The type itself
 * does not fix whether true means show or hide.
 */
namespace SmartOfficeStoreProcedureLibrary.Models

{
    public class HideShowOption
    {
        public bool AdditionalEarning { get; set; }
        public bool AdditionalDeduction { get; set; }
        public bool ArrearBreakups { get; set; }
        public bool Increment { get; set; }
        public bool SalaryRevisionHistory { get; set; }
        public bool HRABreakups { get; set; }
        public bool AllDefaultedHeads { get; set; }
    }
}
