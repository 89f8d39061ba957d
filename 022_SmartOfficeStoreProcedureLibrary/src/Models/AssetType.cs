/*
 * Holds one asset type, linked to its AssetGroup through AssetGroupId, with a name and remarks.
 */
using System.ComponentModel.DataAnnotations;
namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class AssetType
    {
        public int AssetTypeId { get; set; }
        public int AssetGroupId { get; set; }
        public string AssetTypeName { get; set; }
        public string Remarks { get; set; }

    }
}
