/*
 * Builds a table of attendance log rows for a date range, each log row joined with its employee,
 * company, department and device details, choosing how to query by the configured database type.
 * SQL Server is handed to GetDeviceLogsDataTable_New, which runs one joined query built from a
 * text template. MS Access adds FTP upload columns to the monthly log tables and asks a named grid
 * definition for the rows. Any other database type loads employees, devices and logs separately
 * and joins them in memory with LINQ. Errors whose message mentions IsFTPUpload cause that column
 * to be created, and other errors are logged; the method returns the table as far as it was filled
 * instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Data;
using Newtonsoft.Json;
using eTimeMate_Library;
using eTimeMate_Library.Data_Access_Layler;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using log4net;

namespace WindowsService1
{
    public partial class Service1 : ServiceBase
    {

        /// <summary>
        /// FromDate and ToDate must be text that Convert.ToDateTime can parse, and the filter
        /// expression is a raw SQL condition fragment pasted into the queries. The monthly log
        /// table name comes from FromDate: a FromDate in the third month gives DeviceLogs_3_
        /// followed by the four-digit year.
        /// </summary>
        DataTable GetDeviceLogsDataTable(string FromDate, string ToDate, string EmployeeDeviceLogsTableFilterExpression)
        {
            // Created before the try so the outer catch can fall through and return it, empty or
            // partly filled.
            DataTable objResultedDataTable = new DataTable();
            try
            {
                DatabaseSettingsDAL objDatabaseSettingsDAL = new DatabaseSettingsDAL();
                DataGridDAL objDataGridDAL = new DataGridDAL();
                // The result is compared as exact text with "SQL Server" and "MS Access". Any
                // other value takes the in-memory join branch.
                string strDataBaseType = objDatabaseSettingsDAL.GetDatabaseType();
                string clientsettings = "";
                SettingsDAL objSettingsDAL = new SettingsDAL();
                // The ClientName setting defaults to an empty string. It is read once here and
                // used only by the Grade/Team conversion loop in the in-memory branch.
                clientsettings = objSettingsDAL.GetSettingsScalerStr("mastersettings", "ClientName", "");
                if (strDataBaseType == "SQL Server")
                {
                    return GetDeviceLogsDataTable_New(FromDate, ToDate, EmployeeDeviceLogsTableFilterExpression); 
                }
                else if (strDataBaseType == "MS Access")
                {

                    // This is a plain text replacement, so it only matches the exact substring
                    // "DeviceId>5" with no spaces around the operator.
                    EmployeeDeviceLogsTableFilterExpression = EmployeeDeviceLogsTableFilterExpression.Replace("DeviceId>5", "Devices.DeviceId>5");
                    // The "M_yyyy" format gives the month without a leading zero, which matches
                    // the Month.ToString() naming in the other branches. When FromDate and ToDate
                    // fall in the same month, both names are the same and each ALTER below runs
                    // twice on one table.
                    string EmployeeDeviceLogsTableComun = "DeviceLogs_" + Convert.ToDateTime(FromDate).ToString("M_yyyy");
                    string EmployeeDeviceLogsTableComun1 = "DeviceLogs_" + Convert.ToDateTime(ToDate).ToString("M_yyyy");
                    // These ALTER statements run on every call, even when the columns already
                    // exist. An exception escaping them would reach the outer catch and return an
                    // empty table.
                    objSettingsDAL.ExecuteNonQueryTryCatch("alter table " + EmployeeDeviceLogsTableComun + " Add IsFTPUpload int");
                    objSettingsDAL.ExecuteNonQueryTryCatch("alter table " + EmployeeDeviceLogsTableComun1 + " Add IsFTPUpload int");
                    // >> Added for FTP UPDATE
                    objSettingsDAL.ExecuteNonQueryTryCatch("alter table " + EmployeeDeviceLogsTableComun + " Add FTPUploadOn DateTime");
                    objSettingsDAL.ExecuteNonQueryTryCatch("alter table " + EmployeeDeviceLogsTableComun1 + " Add FTPUploadOn DateTime");
                    // The named grid definition "DeviceLogExportFile" receives the rewritten
                    // filter and the date range, and its result is what this branch returns.
                    objResultedDataTable = objDataGridDAL.getDataGridRecords("DeviceLogExportFile", EmployeeDeviceLogsTableFilterExpression, FromDate, ToDate, "");
                }
                else
                {
                    // Only FromDate picks the table, so a range that crosses a month boundary
                    // reads only the first month's logs here.
                    string EmployeeDeviceLogsTable = "DeviceLogs_" + Convert.ToDateTime(FromDate).Month.ToString() + "_" + Convert.ToDateTime(FromDate).Year.ToString();

                    DeviceDAL objDeviceDAL = new DeviceDAL();

                    DataTable objEmployeeDeviceLogsDataTable = new DataTable();

                    DataTable objEmployeeDataTable = new DataTable();

                    DataTable objDevicesDataTable = new DataTable();

                    DataTable objEmployeeDeviceLogDataTable = new DataTable();
                    // Removes a trailing "and " so the fragment can follow WHERE. Remove cuts from
                    // the last "and " to the end, so "UserId='7' and " becomes "UserId='7' ". Only
                    // lowercase "and" followed by a space is matched.
                    if (EmployeeDeviceLogsTableFilterExpression.EndsWith("and "))
                    {
                        EmployeeDeviceLogsTableFilterExpression = EmployeeDeviceLogsTableFilterExpression.Remove(EmployeeDeviceLogsTableFilterExpression.LastIndexOf("and "));
                    }
                    log.Info("EmployeeDeviceLogsTableFilterExpression -  " + EmployeeDeviceLogsTableFilterExpression);
                    // Only employees with RecordStatus=1 are loaded. The inner joins also drop any
                    // employee whose company or department has no matching row, and those
                    // employees' logs then never appear in the result.
                    objDataGridDAL.getDataGridRecordsWithSQL("SELECT Employees.EmployeeId,Employees.Grade, Employees.Team,Employees.EmployeeCodeInDevice, Employees.EmployeeName, Employees.EmployeeCode, Companies.CompanySName, Departments.DepartmentSName FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1", ref objEmployeeDataTable, "");

                    var objTeamDAL = new TeamDAL();
                    var objGradeDAL = new GradeDAL();


                    //convert TeamId and GraddeId to name
                    try
                    {
                        // Grade and Team are rewritten in place in objEmployeeDataTable so the
                        // later join carries the converted values. An exception in any row ends
                        // the loop, leaving the remaining rows as stored, and the method goes on.
                        foreach (DataRow row in objEmployeeDataTable.Rows)
                        {
                            string GradeVal = row["Grade"].ToString();
                            string TeamVal = row["Team"].ToString();
                            // For the "garvenix" client the stored Grade and Team values are kept
                            // as they are. Other clients get them turned into a team name and a
                            // grade code.
                            if (clientsettings != "garvenix")
                            {
                                TeamVal = objTeamDAL.GetTeamByName(TeamVal);
                                GradeVal = objGradeDAL.GetGradeCodeById(GradeVal);
                            }
                            row["Grade"] = GradeVal;
                            row["Team"] = TeamVal;
                        }
                    }
                    catch (Exception ex)
                    {

                    }


                    // SELECT * keeps every log column, including IsFTPUpload and WorkCode,
                    // available to the projection below.
                    var strDeviceLogsFilterExp = "select * from " + EmployeeDeviceLogsTable ;
                    if (!string.IsNullOrWhiteSpace(EmployeeDeviceLogsTableFilterExpression))
                    {
                        strDeviceLogsFilterExp += " where "+ EmployeeDeviceLogsTableFilterExpression;
                    }
                    // Only devices of type 'Attendance' are loaded, so logs from any other device
                    // drop out at the DeviceId join.
                    objDataGridDAL.getDataGridRecordsWithSQL("select * from Devices where DeviceType='Attendance'", ref objDevicesDataTable, "");
                    log.Info("strDeviceLogsFilterExp -  " + strDeviceLogsFilterExp);
                    try
                    {
                        // If this query fails and the message mentions IsFTPUpload, the column is
                        // created for the range. The log table is then reloaded from DeviceLogs
                        // with DeviceLogId=0, so the join still runs against a table that has the
                        // DeviceLogs columns.
                        objDataGridDAL.getDataGridRecordsWithSQL(strDeviceLogsFilterExp, ref objEmployeeDeviceLogDataTable, "");
                    }
                    catch (Exception ex)
                    {
                        WriteErrorlog(ex);
                        if (ex.Message.ToLower().Contains("isftpupload"))
                        {
                            DatabaseSettingsDAL db = new DatabaseSettingsDAL();
                            db.CreateTableComun_IsFTPUpload(FromDate, ToDate);
                        }
                        objDataGridDAL.getDataGridRecordsWithSQL("select * from DeviceLogs where DeviceLogId=0", ref objEmployeeDeviceLogDataTable, "");

                    }
                    log.Info("Total Employee DeviceLogs Count -  " + objEmployeeDeviceLogDataTable.Rows.Count.ToString());
                    log.Info("Total Employee Count -  " + objEmployeeDataTable.Rows.Count.ToString());
                    log.Info("Total Device Count -  " + objDevicesDataTable.Rows.Count.ToString());

                    // Employees match log rows on EmployeeCodeInDevice = UserId, compared as
                    // lower-cased text, so "a12" matches "A12". The DeviceId join compares boxed
                    // column values with object.Equals, so both DeviceId columns need the same CLR
                    // type: an Int32 never equals an Int64. The query is deferred and only runs
                    // when the foreach below enumerates it.
                    var emp = (from table1 in objEmployeeDataTable.AsEnumerable()
                               join table2 in objEmployeeDeviceLogDataTable.AsEnumerable()
                               on table1["EmployeeCodeInDevice"].ToString().ToLower() equals table2["UserId"].ToString().ToLower()
                               select new { table1, table2 } into c
                               join table5 in objDevicesDataTable.AsEnumerable() on c.table2["DeviceId"] equals table5["DeviceId"]
                               select new
                               {
                                   // DeviceId is narrowed to Int16 here and widened back to int
                                   // later, so the range it carries ends at 32767. Database NULLs
                                   // arrive as DBNull.Value rather than null, so these null tests
                                   // take the ToString() side, which yields an empty string for
                                   // DBNull.
                                   DeviceId = table5["DeviceId"] != null ? Convert.ToInt16(table5["DeviceId"]) : 0,
                                   DeviceSName = table5["DeviceSName"] == null ? "" : table5["DeviceSName"].ToString(),
                                   SerialNumber = table5["SerialNumber"] == null ? "" : table5["SerialNumber"].ToString(),
                                   MachineId = table5["MachineId"] == null ? "0" : Convert.ToString(table5["MachineId"]),
                                   DeviceLogId = Convert.ToInt32(c.table2["DeviceLogId"]),
                                   LogDate = Convert.ToDateTime(c.table2["LogDate"]),
                                   DownloadDate = Convert.ToDateTime(c.table2["DownloadDate"]),
                                   LogRecordLocation = c.table2["LogRecordLocation"] == null ? "" : c.table2["LogRecordLocation"],
                                   AttDirection = c.table2["AttDirection"] == null ? "" : c.table2["AttDirection"].ToString(),
                                   WorkCode = c.table2["WorkCode"] == null ? "" : c.table2["WorkCode"].ToString(),
                                   IsFTPUpload = c.table2["IsFTPUpload"] == null ? "0" : c.table2["IsFTPUpload"].ToString(),
                                   EmployeeId = c.table1["EmployeeId"] == null ? 0 : Convert.ToInt32(c.table1["EmployeeId"]),
                                   EmployeeCodeInDevice = c.table1["EmployeeCodeInDevice"] == null ? "" : c.table1["EmployeeCodeInDevice"].ToString(),
                                   EmployeeCode = c.table1["EmployeeCode"] == null ? "" : c.table1["EmployeeCode"].ToString(),
                                   CompanySName = c.table1["CompanySName"] == null ? "" : c.table1["CompanySName"].ToString(),
                                   DepartmentSName = c.table1["DepartmentSName"] == null ? "" : c.table1["DepartmentSName"].ToString(),
                                   EmployeeName = c.table1["EmployeeName"] == null ? "" : c.table1["EmployeeName"].ToString(),
                                   DeviceLocation = table5["DeviceLocation"] == null ? "" : table5["DeviceLocation"].ToString(),
                                   Grade = c.table1["Grade"] == null ? "" : c.table1["Grade"].ToString(),
                                   Team = c.table1["Team"] == null ? "" : c.table1["Team"].ToString(),
                                   IPAddress= table5["IPAddress"] == null ? "" : table5["IPAddress"].ToString()
                               });
                    // This message is written before the deferred join has actually run. Any join
                    // or conversion error surfaces in the foreach below.
                    log.Info("Data Fetch Completed-  ");
                    // This is the result schema the caller reads. DeviceLogId is stored as long,
                    // WorkCodeName is filled by a per-row lookup rather than the join, and the
                    // column is spelled IpAddress.
                    objResultedDataTable.Columns.Add("EmployeeId", typeof(int));
                    objResultedDataTable.Columns.Add("DeviceId", typeof(int));
                    objResultedDataTable.Columns.Add("MachineId", typeof(string));
                    objResultedDataTable.Columns.Add("DeviceSName", typeof(string));
                    objResultedDataTable.Columns.Add("SerialNumber", typeof(string));
                    objResultedDataTable.Columns.Add("DeviceLogId", typeof(long));
                    objResultedDataTable.Columns.Add("LogDate", typeof(DateTime));
                    objResultedDataTable.Columns.Add("DownloadDate", typeof(DateTime));
                    objResultedDataTable.Columns.Add("LogRecordLocation", typeof(string));
                    objResultedDataTable.Columns.Add("EmployeeCodeInDevice", typeof(string));
                    objResultedDataTable.Columns.Add("EmployeeCode", typeof(string));
                    objResultedDataTable.Columns.Add("CompanySName", typeof(string));
                    objResultedDataTable.Columns.Add("DepartmentSName", typeof(string));
                    objResultedDataTable.Columns.Add("Grade", typeof(string));
                    objResultedDataTable.Columns.Add("Team", typeof(string));
                    objResultedDataTable.Columns.Add("EmployeeName", typeof(string));
                    objResultedDataTable.Columns.Add("AttDirection", typeof(string));
                    objResultedDataTable.Columns.Add("WorkCode", typeof(string));
                    objResultedDataTable.Columns.Add("IsFTPUpload", typeof(string));
                    objResultedDataTable.Columns.Add("WorkCodeName", typeof(string));
                    objResultedDataTable.Columns.Add("DeviceLocation", typeof(string));
                    objResultedDataTable.Columns.Add("IpAddress", typeof(string));
                    // Each iteration pulls one row from the deferred join. The per-row try logs
                    // and skips a row that fails while being filled or added. EmpStr is only set
                    // partway through, so a failure before that point is logged with an empty
                    // employee code.
                    foreach (var table in emp)
                    {
                        string EmpStr = "";
                        try
                        {
                            var dataRow = objResultedDataTable.NewRow();

                            dataRow["EmployeeId"] = Convert.ToInt32(table.EmployeeId);
                            dataRow["DeviceId"] = Convert.ToInt32(table.DeviceId);

                            dataRow["MachineId"] = Convert.ToString(table.MachineId);

                            dataRow["DeviceSName"] = Convert.ToString(table.DeviceSName);

                            dataRow["SerialNumber"] = Convert.ToString(table.SerialNumber);
                            dataRow["DeviceLogId"] = Convert.ToInt64(table.DeviceLogId);
                            dataRow["LogDate"] = Convert.ToDateTime(table.LogDate);
                            dataRow["DownloadDate"] = Convert.ToDateTime(table.DownloadDate);
                            dataRow["LogRecordLocation"] = Convert.ToString(table.LogRecordLocation);
                            dataRow["EmployeeCodeInDevice"] = Convert.ToString(table.EmployeeCodeInDevice);
                            EmpStr = Convert.ToString(table.EmployeeCodeInDevice);
                            dataRow["EmployeeCode"] = Convert.ToString(table.EmployeeCode);
                            dataRow["CompanySName"] = Convert.ToString(table.CompanySName);
                            dataRow["DepartmentSName"] = Convert.ToString(table.DepartmentSName);
                            dataRow["Grade"] = Convert.ToString(table.Grade);
                            dataRow["Team"] = Convert.ToString(table.Team);
                            dataRow["EmployeeName"] = Convert.ToString(table.EmployeeName);
                            dataRow["AttDirection"] = Convert.ToString(table.AttDirection);
                            dataRow["WorkCode"] = Convert.ToString(table.WorkCode).Trim();
                            dataRow["DeviceLocation"] = Convert.ToString(table.DeviceLocation).Trim();
                            dataRow["IsFTPUpload"] = Convert.ToString(table.IsFTPUpload).Trim();
                            dataRow["IpAddress"] = Convert.ToString(table.IPAddress).Trim();

                            var WorkCodeName_ = "";
                            // A new WorkCodeDAL and one lookup are made per log row, so this costs
                            // one call for each exported row. The code is trimmed so it matches
                            // the trimmed WorkCode stored above.
                            WorkCodeDAL wdl = new WorkCodeDAL();
                            WorkCodeName_ = wdl.GetworkCodeNameByCode(Convert.ToString(table.WorkCode).Trim());
                            dataRow["WorkCodeName"] = WorkCodeName_;
                            objResultedDataTable.Rows.Add(dataRow);
                        }
                        catch (Exception ex)
                        {
                            log.Info("Error occured for Employee - " + EmpStr + Environment.NewLine + ex.Message);
                        }
                    }
                    log.Info("objResultedDataTable-  " + objResultedDataTable.Rows.Count.ToString());
                    // Only the intermediate tables are disposed. objResultedDataTable is returned
                    // and the caller is responsible for it.
                    objDevicesDataTable.Dispose();
                    objEmployeeDeviceLogDataTable.Dispose();
                    objEmployeeDeviceLogsDataTable.Dispose();
                    objEmployeeDataTable.Dispose();

                }
            }
            catch (Exception ex)
            {
                // An IsFTPUpload error here creates the column but is not logged. Every other
                // error is logged. In both cases the partly built table is returned.
                if (ex.Message.ToLower().Contains("isftpupload"))
                {
                    DatabaseSettingsDAL db = new DatabaseSettingsDAL();
                    db.CreateTableComun_IsFTPUpload(FromDate, ToDate);
                }
                else
                {
                    log.Info("GetDeviceLogsDataTable -  " + ex.Message);
                }
            }
            return objResultedDataTable;
        }

        /// <summary>
        /// SQL Server path: builds one server-side query that joins the monthly log table with
        /// devices, employees, companies and departments, and returns its rows directly with the
        /// column names the query selects.
        /// </summary>
        DataTable GetDeviceLogsDataTable_New(string FromDate, string ToDate, string EmployeeDeviceLogsTableFilterExpression)
        {
            DataTable objResultedDataTable = new DataTable();
            DataGridDAL objDataGridDAL = new DataGridDAL();
            try
            {
                DataTable objEmploymentTypeDataTable = new DataTable();
                // An employment type takes part when IsSyncThirdPartyRestAPI is 1 or NULL; types
                // with any other value are left out of the filter list.
                string sql1 = "SELECT EmploymentTypeId FROM EmploymentType WHERE IsSyncThirdPartyRestAPI=1 OR IsSyncThirdPartyRestAPI IS NULL";
                objDataGridDAL.getDataGridRecordsWithSQL(sql1, ref objEmploymentTypeDataTable, "");
                var EmployementTypeFilterExpression = "";
                foreach (DataRow dr in objEmploymentTypeDataTable.Rows)
                {
                    // Builds a quoted, comma-separated list. Ids 2 and 5 give "'2','5'," and,
                    // after TrimEnd and the wrap below, EmployementType in ('2','5'). If no types
                    // qualify, the string stays empty and no employment type condition is added.
                    EmployementTypeFilterExpression += "'" + dr["EmploymentTypeId"].ToString() + "',";
                }
                EmployementTypeFilterExpression = EmployementTypeFilterExpression.TrimEnd(',');
                if(!string.IsNullOrWhiteSpace(EmployementTypeFilterExpression))
                {
                    EmployementTypeFilterExpression = "EmployementType in (" + EmployementTypeFilterExpression + ")";
                }
                Writelog("EmployementTypeFilterExpression-->" + EmployementTypeFilterExpression);
                // Uses the same month-and-year naming as the other branch. ToDate does not affect
                // which table is read.
                string EmployeeDeviceLogsTable = "DeviceLogs_" + Convert.ToDateTime(FromDate).Month.ToString() + "_" + Convert.ToDateTime(FromDate).Year.ToString();

                // The first step qualifies the bare DeviceId comparison so that the replacement at
                // 271 can then retarget it.
                EmployeeDeviceLogsTableFilterExpression = EmployeeDeviceLogsTableFilterExpression.Replace("DeviceId>5", "Devices.DeviceId>5");

                if (EmployeeDeviceLogsTableFilterExpression.EndsWith("and "))
                {
                    EmployeeDeviceLogsTableFilterExpression = EmployeeDeviceLogsTableFilterExpression.Remove(EmployeeDeviceLogsTableFilterExpression.LastIndexOf("and "));
                }


                // The fragment ends up inside the CTE, which selects from the log table alone.
                // Devices.DeviceId is therefore rewritten to the log table's DeviceId, and "order
                // by LogDate" is dropped because ordering is done by the outer query. For example,
                // "DeviceId>5 and " becomes "Devices.DeviceId>5 " and then the monthly table name
                // followed by ".DeviceId>5 ".
                EmployeeDeviceLogsTableFilterExpression = EmployeeDeviceLogsTableFilterExpression.Replace("order by LogDate", "").Replace("Devices.DeviceId", EmployeeDeviceLogsTable + ".DeviceId");
                
                // Template query: its placeholder table name and LogDate BETWEEN clause are
                // replaced at 304. They must stay character-for-character identical in both
                // templates, or Replace leaves them in place. The CTE narrows the logs first, and
                // the outer query keeps only devices whose type is 'Attendance' or NULL.
                string strsql = "WITH    CTE1   AS ( "
                    + " select * from DeviceLogs_3_2022 "
                    + " where LogDate between '2022-03-27 00:00' and '2022-03-27 23:59' "
                    + " ) "
                    + " SELECT Devices.DeviceId, Devices.DeviceSName, Devices.SerialNumber, Devices.MachineId, CTE1.DeviceLogId, CTE1.LogDate, CTE1.DownloadDate, CTE1.LogRecordLocation, "
                    + "                  CTE1.AttDirection, CTE1.WorkCode, CTE1.IsFTPUpload, Employees.EmployeeId, Employees.EmployeeCodeInDevice, Employees.EmployeeCode, Companies.CompanySName, "
                    + "                  Departments.DepartmentSName, Employees.EmployeeName, Devices.DeviceLocation, Employees.Grade, Employees.Team, Devices.IpAddress "
                    + "FROM     CTE1 INNER JOIN "
                    + "                 Devices ON CTE1.DeviceId = Devices.DeviceId INNER JOIN "
                    + "                 Employees ON CTE1.UserId = Employees.EmployeeCodeInDevice INNER JOIN  "
                    + "                 Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN  "
                    + "                 Departments ON Employees.DepartmentId = Departments.DepartmentId where Devices.DeviceType='Attendance' or Devices.DeviceType is null "
                    + " order by logdate desc";

                if (!string.IsNullOrWhiteSpace(EmployementTypeFilterExpression))
                {
                    // Same template with the employment type condition added. The device-type OR
                    // is wrapped in parentheses so the AND with the employment type applies to
                    // both device cases.
                    strsql = "WITH    CTE1   AS ( "
                    + " select * from DeviceLogs_3_2022 "
                    + " where LogDate between '2022-03-27 00:00' and '2022-03-27 23:59' "
                    + " ) "
                    + " SELECT Devices.DeviceId, Devices.DeviceSName, Devices.SerialNumber, Devices.MachineId, CTE1.DeviceLogId, CTE1.LogDate, CTE1.DownloadDate, CTE1.LogRecordLocation, "
                    + "                  CTE1.AttDirection, CTE1.WorkCode, CTE1.IsFTPUpload, Employees.EmployeeId, Employees.EmployeeCodeInDevice, Employees.EmployeeCode, Companies.CompanySName, "
                    + "                  Departments.DepartmentSName, Employees.EmployeeName, Devices.DeviceLocation, Employees.Grade, Employees.Team, Devices.IpAddress "
                    + "FROM     CTE1 INNER JOIN "
                    + "                 Devices ON CTE1.DeviceId = Devices.DeviceId INNER JOIN "
                    + "                 Employees ON CTE1.UserId = Employees.EmployeeCodeInDevice INNER JOIN  "
                    + "                 Companies ON Employees.CompanyId = Companies.CompanyId INNER JOIN  "
                    + "                 Departments ON Employees.DepartmentId = Departments.DepartmentId where (Devices.DeviceType='Attendance' or Devices.DeviceType is null) and "+ EmployementTypeFilterExpression+ "  order by logdate desc";

                }

                // The caller's condition replaces the whole placeholder BETWEEN clause, so it
                // becomes the entire WHERE of the CTE and must be a complete boolean expression.
                strsql = strsql.Replace("DeviceLogs_3_2022", EmployeeDeviceLogsTable).Replace("LogDate between '2022-03-27 00:00' and '2022-03-27 23:59'", EmployeeDeviceLogsTableFilterExpression);
                log.Info("GetDeviceLogsDataTable_New strsql->" + strsql);
                // The result table takes its columns straight from the SELECT list, including the
                // IpAddress spelling and the logdate descending order.
                objDataGridDAL.getDataGridRecordsWithSQL(strsql, ref objResultedDataTable, "");
                log.Info("GetDeviceLogsDataTable_New Total Records Count->" + objResultedDataTable.Rows.Count.ToString());

            }
            catch (Exception ex)
            {
                // An IsFTPUpload error triggers column creation for the range, and every error is
                // logged. The table returned is whatever was filled before the failure, often
                // empty.
                if (ex.Message.ToLower().Contains("isftpupload"))
                {
                    DatabaseSettingsDAL db = new DatabaseSettingsDAL();
                    db.CreateTableComun_IsFTPUpload(FromDate, ToDate);
                }
                log.Info("GetDeviceLogsDataTable_New Total Error occured->" + ex.Message);
            }
            return objResultedDataTable;
        }

    }
}
