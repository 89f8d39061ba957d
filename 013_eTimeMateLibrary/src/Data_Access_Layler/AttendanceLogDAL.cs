/*
 * Writes attendance records in three ways: overtime claims go into the EmployeeOTApproved table,
 * override entries are imported from a comma-separated file, and daily attendance rows are
 * exported to an external SQL Server, MySQL, Access or Oracle database. Queries against the
 * application's own database go through the base class executors with the default account name.
 * The import looks up employees and shifts through EmployeeDAL and ShiftDAL, built from the same
 * tenant and user, and passes each valid row to UpDateAttendanceOverride. The export builds its
 * own connection, deletes the row for the employee and date, then inserts the new row on that same
 * connection. Text values such as remarks, names and codes are passed through EscapeSqlLiteral
 * before they are put into SQL.
 */
namespace eTimeMate_Library.Data_Access_Layler
{
    using ClassObj;
    using log4net;
    using log4net.Config;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Text;
    using System.Web.Configuration;
    using System.Web;

    public partial class AttendanceLogDAL : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Tenant context kept so that the EmployeeDAL and ShiftDAL instances created during the
        /// import work against the same tenant as this object.
        /// </summary>
        TenantDbContext _tenantDbContext;
        /// <summary>
        /// Session user handed on, together with the tenant, to the helper DALs created during the
        /// import.
        /// </summary>
        SystemUser objSessionSystemUser;
        /// <summary>
        /// Logger for audit entries; AddEmployeeOTClaim writes one after a successful insert.
        /// </summary>
        LoggingDAL objLoggingManagement;
        public bool IsCheckTransferPromotion = false;
        // Account name passed to the executors by the methods below; "" is the default account.
        private readonly string eTimeConnection = "";

        /// <summary>
        /// The tenant goes to the base class, which owns the query executors, and is also kept here
        /// for the helper DALs; both arguments may be null.
        /// </summary>
        public AttendanceLogDAL(TenantDbContext tenant = null, SystemUser objSystemUser = null) : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;

            // Built once per instance from the same tenant and user, so audit entries land in the
            // same tenant as the data.
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Replaces the overtime claim for one employee and date. The claim is refused only when
        /// another row with a different EmployeeOTApprovedId already exists for that pair.
        /// Otherwise every row for the pair is deleted, the new row is inserted, an audit entry is
        /// written, and a status message is returned instead of throwing.
        /// </summary>
        public string AddEmployeeOTClaim(EmployeeOTApproved objEmployeeOTApproved)
        {
            // The date literal here uses # delimiters and is built with the same format string as
            // the insert, so the match is on the full date and time. Example: editing claim 12 for
            // employee 5 on a date where only row 12 exists counts 0 and goes ahead; submitting a
            // new claim with id 0 on that date counts 1 and is refused.
            string qry1 = "select count(*) from EmployeeOTApproved where AttendanceDate=#" + objEmployeeOTApproved.AttendanceDate.ToString("yyyy-MM-dd HH:mm:ss") + "# and EmployeeId=" + objEmployeeOTApproved.EmployeeId.ToString() + " and EmployeeOTApprovedId<>" + objEmployeeOTApproved.EmployeeOTApprovedId.ToString();
            if (eTime_ExecuteScalarInt(qry1, eTimeConnection) == 0)
            {
                // Deletes the edited row itself as well, so an edit becomes a delete followed by
                // an insert, and the claim gets a fresh row.
                qry1 = "Delete from EmployeeOTApproved where AttendanceDate=#" + objEmployeeOTApproved.AttendanceDate.ToString("yyyy-MM-dd HH:mm:ss") + "# and EmployeeId=" + objEmployeeOTApproved.EmployeeId.ToString();
                eTime_ExecuteNonQuery(qry1, eTimeConnection);

                // IsApproved is put in without quotes, so its ToString form must be something the
                // database accepts as a value. ManagerRemarks and ApprovedBy are the only
                // free-text parts, and both have their quotes doubled.
                qry1 = "Insert into EmployeeOTApproved(AttendanceDate,EmployeeId,OverTime,ActualOverTime,AppliedDate,IsApproved,ManagerRemarks,ApprovedBy) values('" + objEmployeeOTApproved.AttendanceDate.ToString("yyyy-MM-dd HH:mm:ss") + "','" + objEmployeeOTApproved.EmployeeId.ToString() + "','" + objEmployeeOTApproved.OverTime.ToString() + "','" + objEmployeeOTApproved.ActualOverTime.ToString() + "','" + objEmployeeOTApproved.AppliedDate.ToString("yyyy-MM-dd HH:mm:ss") + "'," + objEmployeeOTApproved.IsApproved.ToString() + ",'" + EscapeSqlLiteral(objEmployeeOTApproved.ManagerRemarks) + "','" + EscapeSqlLiteral(Convert.ToString(objEmployeeOTApproved.ApprovedBy)) + "')";
                eTime_ExecuteNonQuery(qry1, eTimeConnection);

                // Logged only on the success path; a refused claim leaves no audit entry.
                objLoggingManagement.InserLog(" EmployeeOTClaim Applied EmployeeId" + objEmployeeOTApproved.EmployeeId.ToString() + " and AttendanceDate=" + objEmployeeOTApproved.AttendanceDate.ToString(), objEmployeeOTApproved.EmployeeId.ToString(), "0", "");
                return "Entry Applied Successfully.";
            }
            else
                return "Entry has already Applied for the selected date.";
        }
        /// <summary>
        /// Imports override rows from a text file with the columns employee code, attendance date,
        /// shift code and three more values that are passed straight to UpDateAttendanceOverride.
        /// Each data line needs at least six comma-separated fields. The result is an HTML-ready
        /// message that gives the import count and the errors for each line.
        /// </summary>
        public string ImportOverrideAttendanceEntries(string fileLocation)
        {
            // The file is split on the newline character only, so Windows line endings leave a
            // trailing carriage return on each line; the Trim on every column removes it.
            string[] lines = File.ReadAllText(fileLocation).Split('\n');
            string strColumns;

            // Checks the date column (index 1) on every line before anything is written, so a
            // single badly formatted date stops the whole import.
            strColumns = CommonFunction.IsValidateDesiredDateFormatYYYYMMDD(lines, new int[] { 1 });
            // The validation message is returned as HTML, so its line breaks are turned into <br
            // /> tags to match the other messages.
            strColumns = strColumns.Replace("\r\n", "<br />");

            if (!string.IsNullOrWhiteSpace(strColumns))
            {
                return strColumns;
            }

            StringBuilder strBuilder = new StringBuilder();
            int importCount = 0;
            // Rows are handled independently; a bad employee or shift on one line is recorded and
            // the loop moves on, so valid lines are imported even when others fail.
            foreach (string line in lines)
            {
                // Skips the header line, or any line that contains the text "EmployeeCode,", and
                // lines that are blank after trimming.
                if (!line.Contains("EmployeeCode,") && line.Trim() != "")
                {
                    string[] strColumnsArr = line.Split(',');

                    EmployeeDAL objEmployeedal = new EmployeeDAL(this._tenantDbContext, this.objSessionSystemUser);

                    // An empty device code means that no employee has this code.
                    if (objEmployeedal.GetEmployeeCodeInDeviceByEmployeeCode(strColumnsArr[0].Trim()) == "")
                    {
                        strBuilder.AppendLine("Employee " + strColumnsArr[0].Trim() + " does not exist<br />");
                    }
                    else
                    {
                        // A blank shift code is replaced by "NS" before the lookup. The error
                        // message below still shows the raw column, so in that case it names an
                        // empty shift.
                        string shiftcode = strColumnsArr[2].Trim();
                        if (string.IsNullOrWhiteSpace(shiftcode))
                        {
                            shiftcode = "NS";
                        }

                        string attendanceDate = strColumnsArr[1].Trim();


                        ShiftDAL objShiftdal = new ShiftDAL(this._tenantDbContext, this.objSessionSystemUser);

                        string EmployeeId = objEmployeedal.GetEmployeeIdByEmployeeCode(strColumnsArr[0].Trim());
                        int ShiftId = objShiftdal.GetShiftIdByShiftCode(shiftcode);

                        // An unknown code gives a shift whose ShiftId is 0, which is treated as
                        // not found.
                        if (objShiftdal.GetShiftDetails(ShiftId, eTimeConnection).ShiftId == 0)
                        {
                            strBuilder.AppendLine("Shift " + strColumnsArr[2].Trim() + " not found for employee " + strColumnsArr[0].Trim() + "<br />");
                        }

                        else
                        {

                            // The date column is used as the punch time, and the same string is
                            // parsed for both DateTime arguments, so it must be parseable by
                            // Convert.ToDateTime under the current culture.
                            string punchtime = attendanceDate;
                            UpDateAttendanceOverride(strColumnsArr[3].Trim(), strColumnsArr[4].Trim(), ShiftId.ToString(), punchtime, strColumnsArr[5].Trim(), EmployeeId, Convert.ToDateTime(punchtime), Convert.ToDateTime(punchtime), "", 1);
                            // Counts only the rows passed to UpDateAttendanceOverride; rows that
                            // were skipped or failed appear only in the error text.
                            importCount++;
                        }
                    }
                }
            }

            // With any errors, the count comes first and the collected error lines follow;
            // otherwise only the count is returned.
            if (strBuilder.ToString().Trim() != "")
            {
                return "Total " + importCount.ToString() + " Entries Imported Successfully and below errors occurred for the remaining entries:<br />" + strBuilder.ToString().Trim();
            }

            return "Total " + importCount.ToString() + " Entries Imported Successfully.";
        }

        /// <summary>
        /// Exports one employee's attendance for one day to an external database described by the
        /// settings object. It builds a connection string for the configured database type and an
        /// INSERT that covers only the columns with a non-blank mapping. It then deletes the
        /// existing row for the same employee code and date and inserts the new one on the same
        /// connection.
        /// </summary>
        public void InsertParallelDatabaseAttendanceLogs(ParallelAttExport objParallelAttendanceLogsExport, string EmployeeCodeInDevice, string EmployeeCode, string AttendanceDate, DateTime InTime, DateTime OutTime, string LateBy, string EarlyBy, string ShiftCode, string EmployeeName, string ShiftBeginTime, string ShiftEndTime, string TotalDuration, string OverTime, string StatusCode)
        {
            bool IsOracleDotNetCompatible = false;

            string Query = string.Empty;
            string DeleteQry = string.Empty;
            // Default time text is hours and minutes, for example 09:05. It is replaced below when
            // the settings mark the column as a date-time with its own format.
            string InTimeParsed = InTime.ToString("HH:mm");
            string OuttimeParsed = OutTime.ToString("HH:mm");
            string locationName = "";

            // The location is looked up only when a location column is mapped. Otherwise the value
            // stays empty and is never used.
            if (!string.IsNullOrWhiteSpace(objParallelAttendanceLogsExport.EmployeeLocationMappedField))
            {
                string qEmployeeLocation = "select LocationName from locations inner join Employees on locations.LocationId=Employees.Location where EmployeeCode='" + EscapeSqlLiteral(EmployeeCode) + "'";
                locationName = eTime_ExecuteScalarStrWithTryCatch(qEmployeeLocation, eTimeConnection);
            }

            string DBConnectionString = string.Empty;

            // The DatabaseType text must match one of these labels exactly. Any other value leaves
            // the connection string empty and falls through to the OLE DB branch when the
            // statements are run.
            if (objParallelAttendanceLogsExport.DatabaseType == "SQL Server")
            {
                if (objParallelAttendanceLogsExport.Authentication == "Windows Authentication")
                {
                    DBConnectionString = "Data Source=" + objParallelAttendanceLogsExport.DatabaseServer + ";Initial Catalog=" + objParallelAttendanceLogsExport.DatabaseName + ";Integrated Security=SSPI;";
                }
                else
                {
                    DBConnectionString = "Data Source=" + objParallelAttendanceLogsExport.DatabaseServer + ";Initial Catalog=" + objParallelAttendanceLogsExport.DatabaseName + ";User ID=" + objParallelAttendanceLogsExport.UserName + ";Password=" + objParallelAttendanceLogsExport.DatabasePassword + ";";
                }
            }
            else if (objParallelAttendanceLogsExport.DatabaseType == "MS Access")
            {
                DBConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + objParallelAttendanceLogsExport.FilePath;
            }
            else if (objParallelAttendanceLogsExport.DatabaseType == "Oracle")
            {
                if (IsOracleDotNetCompatible)
                {
                    DBConnectionString = @"Provider=OraOLEDB.Oracle;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelAttendanceLogsExport.DatabaseServer + ")(PORT = " + objParallelAttendanceLogsExport.PortNumber + ")))(CONNECT_DATA = (SERVICE_NAME = " + objParallelAttendanceLogsExport.ServiceName + "))); User Id =" + objParallelAttendanceLogsExport.UserName + "; Password = " + objParallelAttendanceLogsExport.DatabasePassword + ";";
                }
                else
                {
                    DBConnectionString = @"Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + objParallelAttendanceLogsExport.DatabaseServer + ")(PORT = " + objParallelAttendanceLogsExport.PortNumber + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + objParallelAttendanceLogsExport.ServiceName + "))); User Id =" + objParallelAttendanceLogsExport.UserName + "; Password = " + objParallelAttendanceLogsExport.DatabasePassword + ";";
                }
            }
            else if (objParallelAttendanceLogsExport.DatabaseType == "MY SQL")
            {
                DBConnectionString = "Server=" + objParallelAttendanceLogsExport.DatabaseServer + "; database=" + objParallelAttendanceLogsExport.DatabaseName + "; UID=" + objParallelAttendanceLogsExport.UserName + "; password=" + objParallelAttendanceLogsExport.DatabasePassword + "";
                // A local server uses the short form without a port. Any other host uses the
                // datasource form, which adds PortNumber.
                if (objParallelAttendanceLogsExport.DatabaseServer.ToLower() != "localhost")
                {
                    DBConnectionString = @"datasource=" + objParallelAttendanceLogsExport.DatabaseServer + ";port=" + objParallelAttendanceLogsExport.PortNumber + ";username=" + objParallelAttendanceLogsExport.UserName + ";password=" + objParallelAttendanceLogsExport.DatabasePassword + ";database=" + objParallelAttendanceLogsExport.DatabaseName + "";
                }
            }

            log.Info("Connection String built for " + objParallelAttendanceLogsExport.DatabaseType);




            // Left-pads the code to EmployeeCodeLength with the prefix character, for example 42
            // with length 6 and prefix 0 becomes 000042. Codes that are already long enough are
            // unchanged. Convert.ToChar needs the prefix text to be exactly one character.
            if (Convert.ToBoolean(objParallelAttendanceLogsExport.IsEmployeeCodePrefix))
            {
                EmployeeCode = EmployeeCode.PadLeft(Convert.ToInt16(objParallelAttendanceLogsExport.EmployeeCodeLength), Convert.ToChar(objParallelAttendanceLogsExport.EmployeeCodePrefixText));
            }

            // Applies the custom format only when the flag is set and a format is given, for
            // example yyyy-MM-dd HH:mm:ss gives the full date and time instead of 09:05.
            if (Convert.ToBoolean(objParallelAttendanceLogsExport.IsInTimeDataTime) && !string.IsNullOrWhiteSpace(objParallelAttendanceLogsExport.InTimeDateFormat))
            {
                InTimeParsed = InTime.ToString(objParallelAttendanceLogsExport.InTimeDateFormat);
            }

            if (Convert.ToBoolean(objParallelAttendanceLogsExport.IsOutTimeDataTime) && !string.IsNullOrWhiteSpace(objParallelAttendanceLogsExport.OutTimeDateFormat))
            {
                OuttimeParsed = OutTime.ToString(objParallelAttendanceLogsExport.OutTimeDateFormat);
            }


            // Column names are added in a fixed order, each followed by a comma. The value list
            // below must follow exactly the same order and the same conditions, or values will
            // land in the wrong columns.
            Query = "Insert into " + objParallelAttendanceLogsExport.TableNameMappedField.Trim() + "(";
            if (objParallelAttendanceLogsExport.EmployeeCodeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.EmployeeCodeMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.AttendanceDateMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.AttendanceDateMappedField.Trim() + ",";

            }
            if (objParallelAttendanceLogsExport.ShiftCodeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.ShiftCodeMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.ShiftBeginTimeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.ShiftBeginTimeMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.ReservedField1MappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.ReservedField1MappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.ReservedField2MappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.ReservedField2MappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.ReservedField3MappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.ReservedField3MappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.ShiftEndTimeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.ShiftEndTimeMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.InTimeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.InTimeMappedField.Trim() + ",";

            }
            if (objParallelAttendanceLogsExport.OutTimeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.OutTimeMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.LateByMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.LateByMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.EmployeeLocationMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.EmployeeLocationMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.EarlyByMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.EarlyByMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.TotalDurationMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.TotalDurationMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.OverTimeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.OverTimeMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.StatusCodeMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.StatusCodeMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.EmployeeCodeInDeviceMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.EmployeeCodeInDeviceMappedField.Trim() + ",";
            }
            if (objParallelAttendanceLogsExport.EmpNameMappedField.Trim() != "")
            {
                Query += objParallelAttendanceLogsExport.EmpNameMappedField.Trim() + ",";
            }

            // Removes the trailing comma. At least one column must be mapped; otherwise
            // LastIndexOf returns -1 and Remove throws.
            Query = Query.Remove(Query.LastIndexOf(","));
            Query += ") Values(";

            // Every value is written as a quoted string with its quotes doubled, whatever the
            // column type in the target table is.
            if (objParallelAttendanceLogsExport.EmployeeCodeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(EmployeeCode) + "',";
            }
            if (objParallelAttendanceLogsExport.AttendanceDateMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(AttendanceDate) + "',";

            }
            if (objParallelAttendanceLogsExport.ShiftCodeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(ShiftCode) + "',";
            }
            if (objParallelAttendanceLogsExport.ShiftBeginTimeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(ShiftBeginTime) + "',";
            }
            // The three reserved columns take fixed values from the export settings, not values
            // taken from the attendance data.
            if (objParallelAttendanceLogsExport.ReservedField1MappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(objParallelAttendanceLogsExport.ReservedField1MappedFieldValue) + "',";
            }

            if (objParallelAttendanceLogsExport.ReservedField2MappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(objParallelAttendanceLogsExport.ReservedField2MappedFieldValue) + "',";
            }

            if (objParallelAttendanceLogsExport.ReservedField3MappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(objParallelAttendanceLogsExport.ReservedField3MappedFieldValue) + "',";
            }

            if (objParallelAttendanceLogsExport.ShiftEndTimeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(ShiftEndTime) + "',";
            }

            if (objParallelAttendanceLogsExport.InTimeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(InTimeParsed) + "',";

            }

            if (objParallelAttendanceLogsExport.OutTimeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(OuttimeParsed) + "',";
            }
            if (objParallelAttendanceLogsExport.LateByMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(LateBy) + "',";
            }

            if (objParallelAttendanceLogsExport.EmployeeLocationMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(locationName) + "',";
            }

            if (objParallelAttendanceLogsExport.EarlyByMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(EarlyBy) + "',";
            }
            if (objParallelAttendanceLogsExport.TotalDurationMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(TotalDuration) + "',";
            }
            if (objParallelAttendanceLogsExport.OverTimeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(OverTime) + "',";
            }
            if (objParallelAttendanceLogsExport.StatusCodeMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(StatusCode) + "',";
            }
            if (objParallelAttendanceLogsExport.EmployeeCodeInDeviceMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(EmployeeCodeInDevice) + "',";
            }
            if (objParallelAttendanceLogsExport.EmpNameMappedField.Trim() != "")
            {
                Query += "'" + EscapeSqlLiteral(EmployeeName) + "',";
            }

            // Same trimming as for the column list, so the statement ends with the last value and
            // a closing bracket.
            Query = Query.Remove(Query.LastIndexOf(","));
            Query += ")";


            // Filters on employee code and attendance date when they are mapped, so running the
            // export again for a day replaces that day's row instead of adding a second one.
            DeleteQry =
                "Delete from " + objParallelAttendanceLogsExport.TableNameMappedField + " where " +
                (objParallelAttendanceLogsExport.EmployeeCodeMappedField.Trim() != "" ? objParallelAttendanceLogsExport.EmployeeCodeMappedField + "='" + EscapeSqlLiteral(EmployeeCode) + "' and " : "") +
                (objParallelAttendanceLogsExport.AttendanceDateMappedField.Trim() != "" ? objParallelAttendanceLogsExport.AttendanceDateMappedField + "='" + EscapeSqlLiteral(AttendanceDate) + "'" : "");

            // With neither column mapped, the string ends in "where " and the keyword is removed,
            // so the delete has no filter.
            if (DeleteQry.EndsWith("where "))
            {
                DeleteQry = DeleteQry.Remove(DeleteQry.LastIndexOf("where"));
            }
            // With only the employee code mapped, the dangling "and " is removed. LastIndexOf
            // finds the trailing one because it is the last occurrence.
            if (DeleteQry.EndsWith("and "))
            {
                DeleteQry = DeleteQry.Remove(DeleteQry.LastIndexOf("and"));
            }

            log.Info(DeleteQry);

            // All three branches follow the same steps: open, delete, then insert on the same
            // connection, with no transaction around the pair.
            if (objParallelAttendanceLogsExport.DatabaseType == "SQL Server")
            {
                using (SqlConnection conn = new SqlConnection(DBConnectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand(DeleteQry, conn))
                    {
                        // A DELETE returns no result set, so ExecuteScalar normally yields null
                        // and the insert runs. The insert is skipped only when the statement
                        // returns a non-zero first value.
                        object deleteResult = cmd.ExecuteScalar();
                        if (deleteResult == null || deleteResult == DBNull.Value || Convert.ToInt16(deleteResult) == 0)
                        {
                            log.Info(Query);
                            using (SqlCommand mc = new SqlCommand(Query, conn))
                            {
                                mc.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            else if (objParallelAttendanceLogsExport.DatabaseType == "MY SQL")
            {
                using (MySqlConnection conn = new MySqlConnection(DBConnectionString))
                {
                    conn.Open();
                    // Backslash is kept as a plain character, so doubled quotes alone delimit the literals.
                    using (MySqlCommand cmdMode = new MySqlCommand("SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, IF(@@SESSION.sql_mode = '', '', ','), 'NO_BACKSLASH_ESCAPES')", conn))
                    {
                        // sql_mode is set per session, so this must run on this open connection
                        // before the delete and insert. The new mode is appended to the current
                        // one, with a comma only when the mode is not empty; for example
                        // STRICT_TRANS_TABLES becomes STRICT_TRANS_TABLES,NO_BACKSLASH_ESCAPES,
                        // and an empty mode becomes just NO_BACKSLASH_ESCAPES.
                        cmdMode.ExecuteNonQuery();
                    }
                    // Uses the same null, DBNull or zero test as the SQL Server branch before
                    // inserting.
                    using (MySqlCommand cmd = new MySqlCommand(DeleteQry, conn))
                    {
                        var deleteResult = cmd.ExecuteScalar();
                        if (deleteResult == null || deleteResult == DBNull.Value || Convert.ToInt16(deleteResult) == 0)
                        {
                            log.Info(Query);
                            using (MySqlCommand mysqlcmd = new MySqlCommand(Query, conn))
                            {
                                mysqlcmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            else
            {
                // MS Access, Oracle and any unrecognised type all go through OLE DB with the
                // provider named in the connection string.
                using (OleDbConnection conn = new OleDbConnection(DBConnectionString))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(DeleteQry, conn))
                    {
                        var deleteResult = cmd.ExecuteScalar();
                        if (deleteResult == null || deleteResult == DBNull.Value || Convert.ToInt16(deleteResult) == 0)
                        {
                            log.Info(Query);
                            using (OleDbCommand CMD = new OleDbCommand(Query, conn))
                            {
                                CMD.ExecuteNonQuery();
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. Null is returned as null, and string concatenation then turns it
        /// into an empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
