using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// One header or footer row of a custom payroll spreadsheet report with its cells.
    /// </summary>
    public class KendoExcelHeader
    {
        public bool IsHeader { get; set; }
        public int HeaderOrder { get; set; }
        public int height { get; set; }
        public List<KendoExcelCell> objKendoExcelCellList { get; set; }
    }
}
