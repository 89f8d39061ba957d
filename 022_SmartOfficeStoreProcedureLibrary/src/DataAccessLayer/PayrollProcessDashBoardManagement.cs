/*
 * Keeps one process-wide error message in a static field; callers overwrite it and read it back,
 * and the last write wins.
 */
using System.Data.SqlClient;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Data.OleDb;
using System.Net.Mail;
using eTimeMate_Library.ClassObj;


namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public static class PayrollProcessDashBoardManagement
    {
        /// <summary>
        /// Starts empty and is shared by every caller, because it is static.
        /// </summary>
        public static string ErrorMessage = "";

        public static void SetErrorMessage(string _ErrorMessage)
        {
            ErrorMessage = _ErrorMessage;
        }
        public static string GetErrorMessage()
        {
            return ErrorMessage;
        }
    }
}
