/*
 * Turns a sequence of rows into a new DataTable or, when the sequence is null or empty, an empty
 * clone of the given table's columns.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace eTimeMate_Library
{
    public static class DataTableExtensions
    {
        public static DataTable ToDataTableOrEmpty(this IEnumerable<DataRow> rows, DataTable schemaSource)
        {
            if (rows == null || !rows.Any())
                return schemaSource.Clone(); // empty but with correct columns
            return rows.CopyToDataTable();   // normal path
        }
    }
}
