/*
 * Records a device's latest operation or transaction stamp in the Devices table, matched by serial
 * number, and refreshes its LastPing with the current local time in the same statement. Each
 * method builds its SQL text and passes it to the shared cloud non-query helper.
 */
using eTimeMate;
using eTimeMate_Library;
using log4net;
using MySql.Data.MySqlClient;
using System;
using System.Threading.Tasks;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class DeviceDAL : DatabaseGlobal
    {

        public async Task UpdateDeviceOpstampByIdAsync(string OPStamp, string SerialNumber)
        {
            // Null inputs become empty text and single quotes are doubled, so A'B is written as
            // 'A''B'.
            string query = "update Devices set OpStamp='" + (OPStamp ?? string.Empty).Replace("'", "''") + "',LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where SerialNumber='" + (SerialNumber ?? string.Empty).Replace("'", "''") + "'";
            await eTime_ExecuteNonQuery_CloudAsync(query, "").ConfigureAwait(false);
        }

        public async Task UpdateDeviceTransactionstampByIdAsync(string TransactionStamp, string SerialNumber)
        {
            // Built the same way as the OpStamp update; only the column set differs.
            string query = "update Devices set TransactionStamp='" + (TransactionStamp ?? string.Empty).Replace("'", "''") + "',LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where SerialNumber='" + (SerialNumber ?? string.Empty).Replace("'", "''") + "'";
            await eTime_ExecuteNonQuery_CloudAsync(query, "").ConfigureAwait(false);
        }

    }
}
