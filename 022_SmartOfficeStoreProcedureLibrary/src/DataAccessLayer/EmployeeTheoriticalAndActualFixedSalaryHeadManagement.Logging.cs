/*
 * Adds a private helper that writes a message to the class's log at Info level, tagged as parallel
 * processing and stamped with the current time.
 */
using System;
using System.Web;
using DocumentFormat.OpenXml.Presentation;
using System.Data.SqlClient;
using DocumentFormat.OpenXml.Drawing.Charts;
using NCalc;
using eTimeMate_Library;
using log4net;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    public partial class EmployeeTheoriticalAndActualFixedSalaryHeadManagement : DatabaseGlobal
    {
        private void WriteLog(string Message)
        {
            // The timestamp uses the local clock, with day, abbreviated month name, four-digit
            // year and 24-hour time, and each entry ends with a newline.
            log.Info(" Parallel Processing-" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "--->" + Message + " " + Environment.NewLine);
        }
    }
}
