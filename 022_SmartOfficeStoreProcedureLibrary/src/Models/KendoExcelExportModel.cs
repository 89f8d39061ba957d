using System.Collections.Generic;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    /// <summary>
    /// Header rows, footer rows and column totals of a custom payroll spreadsheet report.
    /// </summary>
    public class KendoExcelExportModel
    {
        public List<KendoExcelHeader> objKendoExcelHeader { get; set; }
        public List<KendoExcelHeader> objKendoExcelFooter { get; set; }
        public List<KnedoColumnSum> objKnedoColumnSumList { get; set; }
    }
}
