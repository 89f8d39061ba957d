/*
 * Connects to a network resource with the Windows mpr.dll functions when constructed, using the
 * given credentials, and cancels that connection on Dispose, so a using block limits access to its
 * scope.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace eTimeMate_Library.Data_Access_Layler
{
    public class NetworkConnection : IDisposable
    {
        #region DLL Import

        [DllImport("mpr.dll")]
        private static extern int WNetAddConnection2(NETRESOURCE lpNetResource, string lpPassword, string lpUserName, int dwFlags);

        [DllImport("mpr.dll")]
        private static extern int WNetCancelConnection2(string lpName, int dwFlags, bool fForce);

        /// <summary>
        /// Declared as a sequential class so it is passed to native code by reference; field order
        /// must match the native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        #endregion

        private string _networkName;

        public NetworkConnection(string networkName, string user, string password)
        {
            _networkName = networkName;

            // Type 1 is RESOURCETYPE_DISK. No local name is set, so no drive letter is mapped.
            var netResource = new NETRESOURCE
            {
                dwType = 1,
                lpRemoteName = networkName
            };

            int result = WNetAddConnection2(netResource, password, user, 0);

            if (result != 0)
            {
                // A non-zero return is a Win32 error code. Throwing here means no object exists,
                // so Dispose never runs for a failed connection.
                throw new Win32Exception(result);
            }
        }

        public void Dispose()
        {
            if (!string.IsNullOrEmpty(_networkName))
            {
                // fForce true cancels even with files still open; the return value is ignored.
                WNetCancelConnection2(_networkName, 0, true);
                // Clearing the name makes a second Dispose call do nothing.
                _networkName = null;
            }
        }
    }
}
