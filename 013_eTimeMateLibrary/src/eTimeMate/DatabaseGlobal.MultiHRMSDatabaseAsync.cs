/*
 * Runs a caller-supplied SQL query on the MultiDomainConnectionString database and returns every
 * row in a DataTable, using a fresh connection per call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;

namespace eTimeMate
{
    #region database_base_class
    public abstract partial class DatabaseGlobal
    {
        #region Async HRMS FULL DATABASE
        public static async Task<DataTable> GetfromMultiHRMSDBAsync(string cmdText)
        {
            DataTable dt = new DataTable();

            using (SqlConnection con = new SqlConnection(MultiDomainConnectionString))
            {
                await con.OpenAsync().ConfigureAwait(false);

                using (SqlCommand cmd = new SqlCommand(cmdText, con))
                {
                    // A query that runs longer than this raises a timeout exception.
                    cmd.CommandTimeout = 120; // 2 minutes

                    using (SqlDataReader rdr = await cmd.ExecuteReaderAsync().ConfigureAwait(false))
                    {
                        // Load copies all rows before the reader and connection are disposed, so
                        // the returned table stays usable.
                        dt.Load(rdr);
                    }
                }
            }

            return dt;
        }
        #endregion
    } 
    #endregion
}
