using System;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One row of PRoll_PFZeroPensionSetting: from EffectiveFrom, no pension share past ZeroPensionAge.
    /// </summary>
    public class PFZeroPensionSetting
    {
        public int PFZeroPensionSettingId { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public int ZeroPensionAge { get; set; }
        public bool ShowZeroPensionEmp { get; set; }
    }
}
