using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace eTimeMate_Library
{
    public static class DataRowExtensions
    {
        /// <summary>
        /// Unlike CopyToDataTable, this returns an empty clone of the schema when there are no
        /// rows, instead of throwing.
        /// </summary>
        public static DataTable CopyToDataTableOrEmpty(this IEnumerable<DataRow> rows, DataTable sourceSchema)
        {
            if (rows == null) throw new ArgumentNullException(nameof(rows));
            if (sourceSchema == null) throw new ArgumentNullException(nameof(sourceSchema));

            var list = rows.ToList();
            if (list.Count > 0)
                return list.CopyToDataTable();

            // return empty table with same schema
            return sourceSchema.Clone();
        }

        /// <summary>
        /// DataTableExtensions.AsDataView (an unfiltered, unsorted view of the table) throws
        /// PlatformNotSupportedException on Mono; this one, found first by the library's code,
        /// gives the same view.
        /// </summary>
        public static DataView AsDataView(this DataTable table) => new DataView(table);
    }
}
