/*
 * Summarises stock for one asset type as counts of total, allotted and available assets.
 */
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class AssetStock
    {
        public string AssetTypeName { get; set; }
        public int TotalAsset { get; set; }
        public int AllotedAsset { get; set; }
        public int AvailableAsset { get; set; }
    }
}
