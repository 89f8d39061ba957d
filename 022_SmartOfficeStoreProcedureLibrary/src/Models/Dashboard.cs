/*
 * Holds the shapes for dashboard charts. MyViewModel gathers named series of decimal values
 * against a list of category labels. CompanyDepartmentDashBoard carries a company and department
 * with a series name, value and category, and may hold a list of SeriesField entries, each with
 * its own colour.
 */
using System.Collections.Generic;
using System.Web;

namespace SmartOfficeStoreProcedureLibrary.Models
{
    public class MySeriesData
    {
        public string Name { get; set; }
        public List<decimal> Data { get; set; }
    }

    public class MyViewModel
    {
        /// <summary>
        /// The constructor creates both lists. Series and Categories are therefore never null after
        /// construction, and their private setters mean callers add to the lists rather than
        /// replace them.
        /// </summary>
        public MyViewModel()
        {
            this.Series = new List<MySeriesData>();
            this.Categories = new List<string>();
        }

        public List<MySeriesData> Series { get; private set; }
        public List<string> Categories { get; private set; }
    } 

    
    public class CompanyDepartmentDashBoard
    {
        public string CompanySName { get; set; }
        public int CompanyId { get; set; }
        public string DepartmentSName { get; set; }
        public int DepartmentId { get; set; }
        public string SeriesNameField { get; set; }
        public decimal SeriesValueField { get; set; }
        public string CategoryNameField { get; set; }
        /// <summary>
        /// SeriesFieldList is not created here, so it stays null until a caller assigns it.
        /// </summary>
        public List<SeriesField> SeriesFieldList { get; set; }
    }

    public class SeriesField
    {
        public string color { get; set; }
        public string SeriesFieldName { get; set; }
        public decimal SeriesFieldValue { get; set; }
    }
}
