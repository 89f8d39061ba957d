/*
 * Handles device callbacks. register echoes a device's serial number and firmware back with a
 * fixed token, and stores that token in a static field that getToken later returns. getNextCommand
 * reads a device's first command row and marks it Running.
 */
namespace WeldaLio {
    using eTimeMate_Library.ClassObj;
    using eTimeMate_Library.Data_Access_Layler;
    using System.Collections.Generic;
    using System.Data;

    public class callback {

        #region Private Field
        /// <summary>
        /// Shared by every device and every instance, so it holds whichever token the last register
        /// call stored; null until register runs.
        /// </summary>
        static string token_FLAG;
        #endregion

        #region Constructor
        public callback() {

        }
        #endregion

        #region Register
        public static object register(object data) {
            string token = "11111111";
            // data must be a Dictionary<string, string> with serial_number and firmware keys;
            // otherwise the cast or the key lookup throws.
            string id = ((Dictionary<string, string>)data)["serial_number"];
            token_FLAG = token;

            var RESPONSE = new Dictionary<string, string>() {
                {"dev_id", id},
                {"token",token},
                {"firmware",((Dictionary<string, string>)data)["firmware"]}
            };

            return RESPONSE;
        }
        #endregion

        #region Get Token
        public static string getToken(string id) {
            return token_FLAG;
        }
        #endregion


        #region Get Next CMD 
        /// <summary>
        /// Returns an empty dictionary, not null, when the device has no command rows.
        /// </summary>
        public static object getNextCommand(string DeviceSerialNumber) {
            DeviceDAL Objdevice = new DeviceDAL(null, null);
            DataTable dt = Objdevice.GetHysoonDeviceCommandDataTable(DeviceSerialNumber);

            Dictionary<string, string> cmd = new Dictionary<string, string>();
            if (dt.Rows.Count > 0) {
                // Only the first row is used, so any further rows wait for later calls.
                DataRow dr = dt.Rows[0];
                cmd.Add("DeviceCommandId", dr["DeviceCommandId"].ToString());
                cmd.Add("DeviceCommand", dr["DeviceCommand"].ToString());
                cmd.Add("CmdParmStr", dr["CmdParmStr"].ToString());
                //update cmd status to "Running"
                Objdevice.UpdateDeviceCommandStatus(dr["DeviceCommandId"].ToString(), "Running", DeviceSerialNumber, "1");
            }

            return cmd;
        }
        #endregion
    }
}
