/*
 * Holds one asset group, with its id, name and free-text remarks; AssetType points to it through
 * AssetGroupId.
 */
using System.ComponentModel.DataAnnotations;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class AssetGroup
    {
        public int AssetGroupId { get; set; }
        public string AssetGroupName { get; set; }
        public string Remarks { get; set; }

    }
}
