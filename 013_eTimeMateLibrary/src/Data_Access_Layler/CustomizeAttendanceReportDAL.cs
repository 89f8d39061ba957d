/*
 * Stores custom attendance-report definitions and their header/footer cell formats, then builds
 * report files from them. Definitions hold comma-separated field and header templates, with lines
 * split by ",NewLine,". GetCustomizeReportByCustomizeAttendanceReportId loads a definition and
 * expands its header lines. It then expands each field line once per attendance row, taken either
 * from a supplied monthly table or from LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC. The
 * MasterSettings "ReportBuilderTool" setting picks the writer (ClosedXML, OpenXML or CSV), and the
 * generated file name is returned. All SQL runs through inherited DatabaseGlobal helpers for the
 * tenant passed to the constructor.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Web;

namespace eTimeMate_Library.Data_Access_Layler
{
    /// <summary>
    /// Data-access class for the CustomizeAttendanceReport and
    /// CustomizeAttendanceReport_HeaderFooter tables; it inherits connection and query helpers such
    /// as eTime_ExecuteNonQuery and eTime_ReturnDataTable from DatabaseGlobal.
    /// </summary>
    public class CustomizeAttendanceReportDAL: DatabaseGlobal
    {
        /// <summary>
        /// Tenant and session user are kept so that helper DALs created later (logging, leave
        /// entry, settings, a second instance of this class) run against the same tenant.
        /// </summary>
        TenantDbContext _tenantDbContext;
        SystemUser objSessionSystemUser;
        LoggingDAL objLoggingManagement;
        /// <summary>
        /// Shared static logger bound to the "SOApplicationLogs" logger name; only WriteLog writes
        /// to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");  //log object for Logging
        /// <summary>
        /// The tenant goes both to the base class and to the field, and the logging DAL is built
        /// with the same tenant and user so that delete entries are logged there.
        /// </summary>
        public CustomizeAttendanceReportDAL(TenantDbContext tenant, SystemUser objSystemUser)
            : base(tenant)
        {
            _tenantDbContext = tenant;
            objSessionSystemUser = objSystemUser;
            objLoggingManagement = new LoggingDAL(tenant, objSystemUser);
        }

        /// <summary>
        /// Inserts a new definition when the id is zero or negative and updates the row with that
        /// id otherwise. All eight definition columns are written through bound parameters, and the
        /// method returns "Added Successfully" for both inserts and updates.
        /// </summary>
        public string SaveAttendanceReport_Parametrize(int CustomizeAttendanceReportId, string CustomizeAttendanceReportName, string FieldName, string FieldHaderName, int IsMothlyAttendanceData, string GroupByFields, string GroupByLableName, string SumColumns, string CustomizeAttFilterExpression)
        {

            // SQL client and cloud deployments use SqlClient with named parameters on a connection
            // opened per call; every other deployment uses the shared OleDb connection held by
            // DatabaseGlobal.
            if (DatabaseGlobal.IsSQLClientApp || DatabaseGlobal.IsCloudApp)
            {
                SqlConnection conn = ConnctToDBSQLClientWeb(_tenantDbContext?.DatabaseName ?? "", true);
                String SSQL = @"Insert into CustomizeAttendanceReport(CustomizeAttendanceReportName,FieldName,FieldHaderName,IsMothlyAttendanceData,GroupByFields,GroupByLableName,SumColumns,CustomizeAttFilterExpression) values(@CustomizeAttendanceReportName,@FieldName,@FieldHaderName,@IsMothlyAttendanceData,@GroupByFields,@GroupByLableName,@SumColumns,@CustomizeAttFilterExpression)";
                // The same positive-id test chooses both the statement text and, further down,
                // whether the id parameter is bound, so the two checks must change together.
                if (CustomizeAttendanceReportId > 0)
                {
                    SSQL = "Update CustomizeAttendanceReport set CustomizeAttendanceReportName=@CustomizeAttendanceReportName,FieldName=@FieldName,FieldHaderName=@FieldHaderName,IsMothlyAttendanceData=@IsMothlyAttendanceData,GroupByFields=@GroupByFields,GroupByLableName=@GroupByLableName,SumColumns=@SumColumns,CustomizeAttFilterExpression=@CustomizeAttFilterExpression where CustomizeAttendanceReportId=@CustomizeAttendanceReportId";
                }
                using (SqlCommand cmd = new SqlCommand(SSQL, conn))
                {
                    cmd.Parameters.Add(new SqlParameter("@CustomizeAttendanceReportName", CustomizeAttendanceReportName));
                    cmd.Parameters.Add(new SqlParameter("@FieldName", FieldName));
                    cmd.Parameters.Add(new SqlParameter("@FieldHaderName", FieldHaderName));
                    cmd.Parameters.Add(new SqlParameter("@IsMothlyAttendanceData", IsMothlyAttendanceData));
                    cmd.Parameters.Add(new SqlParameter("@GroupByFields", GroupByFields));
                    cmd.Parameters.Add(new SqlParameter("@GroupByLableName", GroupByLableName));
                    cmd.Parameters.Add(new SqlParameter("@SumColumns", SumColumns));
                    cmd.Parameters.Add(new SqlParameter("@CustomizeAttFilterExpression", CustomizeAttFilterExpression));
                    if (CustomizeAttendanceReportId > 0)
                    {
                        cmd.Parameters.Add(new SqlParameter("@CustomizeAttendanceReportId", CustomizeAttendanceReportId));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            else
            {
                // OleDb binds "?" placeholders by position, not by name, so the AddWithValue calls
                // below must follow the column order of these statements exactly.
                string SSQL = @"Insert into CustomizeAttendanceReport(CustomizeAttendanceReportName,FieldName,FieldHaderName,IsMothlyAttendanceData,GroupByFields,GroupByLableName,SumColumns,CustomizeAttFilterExpression) values(?,?,?,?,?,?,?,?)";
                if (CustomizeAttendanceReportId > 0)
                {
                    SSQL = "Update CustomizeAttendanceReport set CustomizeAttendanceReportName=?,FieldName=?,FieldHaderName=?,IsMothlyAttendanceData=?,GroupByFields=?,GroupByLableName=?,SumColumns=?,CustomizeAttFilterExpression=? where CustomizeAttendanceReportId=?";
                }

                using (OleDbCommand cmd = new OleDbCommand(SSQL, DatabaseGlobal.objOleDbConnection))
                {
                    cmd.Parameters.AddWithValue("@CustomizeAttendanceReportName", CustomizeAttendanceReportName);
                    cmd.Parameters.AddWithValue("@FieldName", FieldName);
                    cmd.Parameters.AddWithValue("@FieldHaderName", FieldHaderName);
                    cmd.Parameters.AddWithValue("@IsMothlyAttendanceData", IsMothlyAttendanceData);
                    cmd.Parameters.AddWithValue("@GroupByFields", GroupByFields);
                    cmd.Parameters.AddWithValue("@GroupByLableName", GroupByLableName);
                    cmd.Parameters.AddWithValue("@SumColumns", SumColumns);
                    cmd.Parameters.AddWithValue("@CustomizeAttFilterExpression", CustomizeAttFilterExpression);

                    // The id is added last because it fills the final "?" in the WHERE clause of
                    // the update; the insert has only eight placeholders and gets no id.
                    if (CustomizeAttendanceReportId > 0)
                    {
                        cmd.Parameters.AddWithValue("@CustomizeAttendanceReportId", CustomizeAttendanceReportId);
                    }
                    cmd.ExecuteNonQuery();
                }
            }
            // The same message is returned after an update, so callers cannot tell an insert from
            // an update by the result.
            return ("Added Successfully");
        }

        /// <summary>
        /// Older save path that writes only the name, field list, header list and monthly flag by
        /// building SQL text; the group-by, sum and filter columns are left untouched. An id of
        /// exactly 0 inserts, and any other value, including a negative one, updates.
        /// </summary>
        public string SaveAttendanceReport(int CustomizeAttendanceReportId, string CustomizeAttendanceReportName, string FieldName, string FieldHaderName, int IsMothlyAttendanceData)
        {
            String SSQL = "";

            if (CustomizeAttendanceReportId == 0)
            {
                // Each text value goes through EscapeSqlText before it is placed inside quotes.
                // FieldName and FieldHaderName use N'' Unicode literals while the report name does
                // not, and the integer flag is also written as a quoted literal.
                SSQL = string.Format(@"Insert into CustomizeAttendanceReport(CustomizeAttendanceReportName,FieldName,FieldHaderName,IsMothlyAttendanceData) values('{0}',N'{1}',N'{2}','{3}')", EscapeSqlText(CustomizeAttendanceReportName), EscapeSqlText(FieldName), EscapeSqlText(FieldHaderName), IsMothlyAttendanceData);
            }
            else
            {
                SSQL = string.Format(@"Update CustomizeAttendanceReport set CustomizeAttendanceReportName='{0}',FieldName=N'{1}',FieldHaderName=N'{2}',IsMothlyAttendanceData='{3}' where CustomizeAttendanceReportId={4}", EscapeSqlText(CustomizeAttendanceReportName), EscapeSqlText(FieldName), EscapeSqlText(FieldHaderName), IsMothlyAttendanceData, CustomizeAttendanceReportId);
            }

            // Runs through the inherited helper, so which provider is used depends on
            // DatabaseGlobal rather than on this method.
            eTime_ExecuteNonQuery(SSQL);
            return ("Added Successfully");
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a SQL string literal, for example
        /// O'Neil becomes O''Neil; null is returned as null, which string.Format then writes as an
        /// empty string.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// To Delete Customize Attendance Report By ID
        /// </summary>
        /// <param name="CustomizeAttendanceReportId"></param>
        /// <returns></returns>
        public string DeleteCustomizeAttendanceReport(int CustomizeAttendanceReportId)
        {
            string srtSQL = string.Empty;
            string srtResult = "";

            // The id is an int, so plain concatenation yields a numeric literal; a delete that
            // matches no row still logs and reports success.
            srtSQL = "Delete from CustomizeAttendanceReport where CustomizeAttendanceReportId=" + CustomizeAttendanceReportId;
            eTime_ExecuteNonQuery(srtSQL);
            objLoggingManagement.InserLog(" CustomizeAttendanceReport Deleted", "0", "0", "");
            srtResult = "Customize Attendance Report Deleted Successfully.";

            return srtResult;
        }

        /// <summary>
        /// Returns a new, unsaved CustomizeAttendanceReport whose properties keep their defaults
        /// when no row matches. CloudAccountName is passed through to the query helper, and the
        /// object's id property is not filled from the row.
        /// </summary>
        public CustomizeAttendanceReport GetCustomizeAttendanceReport(int CustomizeAttendanceReportId, string CloudAccountName = "")
        {
            CustomizeAttendanceReport objCustomizeAttendanceReport = new CustomizeAttendanceReport();
            String SSQL = "Select * from CustomizeAttendanceReport where CustomizeAttendanceReportId=" + CustomizeAttendanceReportId;

            DataTable dt = new DataTable();
            dt = eTime_ReturnDataTable(SSQL, CloudAccountName);

            // Only the first row is read; the id filter is expected to match at most one.
            if (dt.Rows.Count > 0)
            {
                objCustomizeAttendanceReport.CustomizeAttendanceReportName = dt.Rows[0]["CustomizeAttendanceReportName"].ToString();
                objCustomizeAttendanceReport.FieldName = dt.Rows[0]["FieldName"].ToString();
                objCustomizeAttendanceReport.FieldHaderName = dt.Rows[0]["FieldHaderName"].ToString();
                // A NULL monthly flag becomes 1, while NULL text columns become empty strings
                // (ToString on DBNull also gives an empty string).
                objCustomizeAttendanceReport.IsMothlyAttendanceData = dt.Rows[0]["IsMothlyAttendanceData"] == DBNull.Value ? 1 : Convert.ToInt32(dt.Rows[0]["IsMothlyAttendanceData"]);
                objCustomizeAttendanceReport.GroupByFields = dt.Rows[0]["GroupByFields"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["GroupByFields"]);
                objCustomizeAttendanceReport.GroupByLableName = dt.Rows[0]["GroupByLableName"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["GroupByLableName"]);
                objCustomizeAttendanceReport.SumColumns = dt.Rows[0]["SumColumns"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["SumColumns"]);
                objCustomizeAttendanceReport.CustomizeAttFilterExpression = dt.Rows[0]["CustomizeAttFilterExpression"] == DBNull.Value ? "" : Convert.ToString(dt.Rows[0]["CustomizeAttFilterExpression"]);
            }
            dt.Dispose();

            return objCustomizeAttendanceReport;
        }

        /// <summary>
        /// To Delete ExcellCellFormate By ID
        /// </summary>
        /// <param name="AttendanceCustomizeReportId"></param>
        /// <returns></returns>
        public string DeleteExcellCellFormate(int AttendanceCustomizeReportId)
        {
            string srtSQL = string.Empty;
            string srtResult = "";

            // The filter uses the AttendanceCustomizeReportId column, which is a different column
            // from the CustomizeAttendanceReportId used when the formats are listed for a report.
            srtSQL = "Delete from CustomizeAttendanceReport_HeaderFooter where AttendanceCustomizeReportId=" + AttendanceCustomizeReportId;
            eTime_ExecuteNonQuery(srtSQL);
            objLoggingManagement.InserLog(" ExcellCellFormate Deleted", "0", "0", "");
            srtResult = "Excell Cell Formate Deleted Successfully.";

            return srtResult;
        }

        /// <summary>
        /// Reads one header/footer format row by its AttendanceCustomizeReportId and fills the
        /// parent report name through a second lookup. When no row matches, the object keeps its
        /// defaults and the name lookup uses the object's unset id.
        /// </summary>
        public CustomizeAttendanceReport_HeaderFooter GetCustomizeAttendanceExcellCellFormate(int AttendanceCustomizeReportId)
        {
            CustomizeAttendanceReport_HeaderFooter objCustomizeAttendanceReport_HeaderFooter = new CustomizeAttendanceReport_HeaderFooter();
            // A second instance of this class on the same tenant and user, used only for the
            // report-name lookup.
            CustomizeAttendanceReportDAL objCustomizeAttendanceReportDAL = new CustomizeAttendanceReportDAL(_tenantDbContext, objSessionSystemUser);
            String SSQL = "Select * from CustomizeAttendanceReport_HeaderFooter where AttendanceCustomizeReportId=" + AttendanceCustomizeReportId;

            DataTable dt = new DataTable();
            dt = eTime_ReturnDataTable(SSQL);

            if (dt.Rows.Count > 0)
            {
                // The parent report id is copied first because the name lookup that follows needs
                // it.
                objCustomizeAttendanceReport_HeaderFooter.CustomizeAttendanceReportId = Convert.ToInt32(dt.Rows[0]["CustomizeAttendanceReportId"].ToString());
            }

            //getting CustomizeAttendanceReportName from CustomizeAttendanceReport using CustomizeAttendanceReportId
            objCustomizeAttendanceReport_HeaderFooter.CustomizeAttendanceReportName = objCustomizeAttendanceReportDAL.GetCustomizeAttendanceReportNameByCustomizeAttendanceReportId(objCustomizeAttendanceReport_HeaderFooter.CustomizeAttendanceReportId);

            // Null columns fall back to 0 for numbers, empty strings for text and "0" for
            // CellValue; RowNumber is read through a 16-bit conversion.
            if (dt.Rows.Count > 0)
            {
            objCustomizeAttendanceReport_HeaderFooter.IsHeader = dt.Rows[0]["IsHeader"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["IsHeader"]);
            objCustomizeAttendanceReport_HeaderFooter.RowNumber = dt.Rows[0]["RowNumber"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["RowNumber"]) : 0;
            objCustomizeAttendanceReport_HeaderFooter.CellNumber = dt.Rows[0]["CellNumber"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["CellNumber"].ToString());
            objCustomizeAttendanceReport_HeaderFooter.CellValue = dt.Rows[0]["CellValue"] == DBNull.Value ? "0" : dt.Rows[0]["CellValue"].ToString();
            objCustomizeAttendanceReport_HeaderFooter.CellFontSize = dt.Rows[0]["CellFontSize"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["CellFontSize"].ToString());
            objCustomizeAttendanceReport_HeaderFooter.CellMergeStartColumns = dt.Rows[0]["CellMergeStartColumns"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["CellMergeStartColumns"].ToString());
            objCustomizeAttendanceReport_HeaderFooter.CellMergeEndColumns = dt.Rows[0]["CellMergeEndColumns"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["CellMergeEndColumns"].ToString());
            objCustomizeAttendanceReport_HeaderFooter.CellTextAlign = dt.Rows[0]["CellTextAlign"] == DBNull.Value ? "" : dt.Rows[0]["CellTextAlign"].ToString();
            objCustomizeAttendanceReport_HeaderFooter.CellHeight = dt.Rows[0]["CellHeight"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["CellHeight"].ToString());
            objCustomizeAttendanceReport_HeaderFooter.Bold = dt.Rows[0]["bold"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["bold"]);
            objCustomizeAttendanceReport_HeaderFooter.Italic = (dt.Rows[0]["italic"] == DBNull.Value) ? 0 : Convert.ToInt32(dt.Rows[0]["italic"]);
            objCustomizeAttendanceReport_HeaderFooter.Color = (dt.Rows[0]["color"] == DBNull.Value) ? "" : dt.Rows[0]["color"].ToString();
            objCustomizeAttendanceReport_HeaderFooter.Background = (dt.Rows[0]["background"] == DBNull.Value) ? "" : dt.Rows[0]["background"].ToString();
            objCustomizeAttendanceReport_HeaderFooter.FontName = (dt.Rows[0]["fontName"] == DBNull.Value) ? "" : dt.Rows[0]["fontName"].ToString();
            objCustomizeAttendanceReport_HeaderFooter.HAlign = (dt.Rows[0]["hAlign"] == DBNull.Value) ? "" : dt.Rows[0]["hAlign"].ToString();
            objCustomizeAttendanceReport_HeaderFooter.VAlign = (dt.Rows[0]["vAlign"] == DBNull.Value) ? "" : dt.Rows[0]["vAlign"].ToString();
            objCustomizeAttendanceReport_HeaderFooter.IsShowBorder = dt.Rows[0]["IsShowBorder"] == DBNull.Value ? 0 : Convert.ToInt32(dt.Rows[0]["IsShowBorder"].ToString());
            }

            dt.Dispose();

            return objCustomizeAttendanceReport_HeaderFooter;
        }

        public DataTable GetCustomizeAttendanceExcellCellFormateDataTable(int CustomizeAttendanceReportId, string CloudAccountName = "")
        {
            // Returns every format row for a report, in RowNumber order, as a DataTable;
            // GetCustomizeReportByCustomizeAttendanceReportId passes it unchanged to the ClosedXML
            // writer.
            String SSQL = "Select * from CustomizeAttendanceReport_HeaderFooter where CustomizeAttendanceReportId=" + CustomizeAttendanceReportId + " order by RowNumber";

            return eTime_ReturnDataTable(SSQL, CloudAccountName);

        }

        //get CustomizeAttendanceReportName from CustomizeAttendanceReport using CustomizeAttendanceReportId
        public string GetCustomizeAttendanceReportNameByCustomizeAttendanceReportId(int CustomizeAttendanceReportId)
        {
            // Returns the single name column through the scalar-string helper; the id is
            // concatenated as a numeric literal.
            String SSQL = "select CustomizeAttendanceReportName from CustomizeAttendanceReport where CustomizeAttendanceReportId=" + CustomizeAttendanceReportId;

            return eTime_ExecuteScalarStr(SSQL);
        }


        /// <summary>
        /// Saves one format row given as column-to-value pairs. A positive
        /// "AttendanceCustomizeReportId" entry selects an update limited by FilterExpression, and
        /// anything else selects an insert. Convert.ToInt32 turns a missing key (null) into 0, so a
        /// missing key also inserts.
        /// </summary>
        public string AddorEditExcellCellFormateDetails(Hashtable objHashtable, string FilterExpression)
        {
            String SSQL = "";

            if (Convert.ToInt32(objHashtable["AttendanceCustomizeReportId"]) > 0)
            {
                // The key is removed from the caller's Hashtable in both branches so that it is
                // never written as a column; the caller's table is changed by this call.
                objHashtable.Remove("AttendanceCustomizeReportId");
                SSQL = generateUpdateCommand("CustomizeAttendanceReport_HeaderFooter", objHashtable, FilterExpression);

                eTime_ExecuteNonQuery(SSQL);
                return "Customize Attendance Excell Cell Formate Updated Successfully.";
            }
            else
            {
                objHashtable.Remove("AttendanceCustomizeReportId");
                SSQL = generateInsertCommand("CustomizeAttendanceReport_HeaderFooter", objHashtable);
                eTime_ExecuteNonQuery(SSQL);
                return "Customize Attendance Excell Cell Formate Saved Successfully.";
            }

        }

        /// <summary>
        /// Builds the report file for one definition and returns only the file name. Rows come from
        /// objMonthlyWorkDurationDataTable when IsDailyReport is false, and from a per-employee
        /// database query when it is true. The output table has one cell per entry in the first
        /// field line.
        /// </summary>
        public string GetCustomizeReportByCustomizeAttendanceReportId(string Attendancelogs_filterExpression, string CommaSepratedCustomColumns, string FromDate, string ToDate, string GeneratedOn, string GeneratedBy, int CustomizeAttendanceReportId, string EmployeeIds, DataTable objMonthlyWorkDurationDataTable, bool IsDailyReport, bool IsSingleAttTable, string CloudAccountName, CancellationToken token)
        {
            CustomizeAttendanceReport objCustomizeAttendanceReport = GetCustomizeAttendanceReport(CustomizeAttendanceReportId, CloudAccountName);
            // Each header segment between ",NewLine," markers becomes one header row at the top of
            // the sheet.
            string[] ArrHead = objCustomizeAttendanceReport.FieldHaderName.Split(new string[] { ",NewLine," }, StringSplitOptions.None);
            // The column count comes only from the first field line. A definition "A,B,NewLine,C"
            // gives two columns, Column1 and Column2, so no header or field line may have more
            // entries than the first.
            string[] ArrField = (objCustomizeAttendanceReport.FieldName).Split(new string[] { ",NewLine," }, StringSplitOptions.None)[0].Split(',');
            DataTable dtEXCELProcess = new DataTable();
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            for (int j = 1; j <= ArrField.Length; j++)
            {
                dtEXCELProcess.Columns.Add("Column" + j);
            }

            // Header cells are addressed by the name "Column" + position, starting at 1, so entry
            // k of a header line goes into Column k.
            foreach (string ArryLine in ArrHead)
            {
                DataRow xRowHead = dtEXCELProcess.NewRow();
                int xColHead = 1;
                foreach (string arrHeadCol in ArryLine.Split(','))
                {
                    // A {Name} header entry is replaced with the Name column from row 0 of the
                    // monthly table, so that table needs at least one row whenever a header uses a
                    // placeholder.
                    if (arrHeadCol.StartsWith("{") && arrHeadCol.EndsWith("}"))
                    {
                        string Monthlytotal = objMonthlyWorkDurationDataTable.Rows[0][arrHeadCol.Replace("{", "").Replace("}", "")].ToString();
                        xRowHead["Column" + xColHead] = Monthlytotal;
                    }
                    else
                    {
                        xRowHead["Column" + xColHead] = arrHeadCol;
                    }
                    xColHead++;
                }
                dtEXCELProcess.Rows.Add(xRowHead);
            }

            // Blank ids are skipped, so a trailing comma in EmployeeIds, as in "12,15,", adds no
            // rows.
            foreach (string strEmpID in EmployeeIds.Split(','))
            {
                if (!String.IsNullOrWhiteSpace(strEmpID))
                {
                    DataTable objATTDS = new DataTable();

                    if (IsDailyReport == false)
                    {
                        // Monthly mode filters the supplied table in memory by employee, doubling
                        // any quote in the id so the filter text stays valid; no matching rows
                        // leaves an empty table and adds no output rows.
                        DataRow[] objdataRows = objMonthlyWorkDurationDataTable.Select("EmployeeId='" + strEmpID.Replace("'", "''") + "'");

                        if (objdataRows != null && objdataRows.Length > 0)
                        {
                            objATTDS = objdataRows.CopyToDataTable();
                        }
                    }
                    else
                    {

                        // Daily mode queries the attendance tables directly for this one employee
                        // over the requested date range.
                        objATTDS = LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC(Attendancelogs_filterExpression, strEmpID, Convert.ToDateTime(FromDate), Convert.ToDateTime(ToDate), objCustomizeAttendanceReport, CommaSepratedCustomColumns, IsSingleAttTable, CloudAccountName);
                    }

                    if (objATTDS != null && objATTDS.Rows.Count > 0)
                    {
                        foreach (DataRow dr in objATTDS.Rows)
                        {
                            // The date reformatting runs only when the monthly table has an
                            // InTimeDateTime column at a position after the first; OutTimeDateTime
                            // is then expected to exist too.
                            if (objMonthlyWorkDurationDataTable.Columns.IndexOf("InTimeDateTime") > 0)
                            {

                                if (!string.IsNullOrWhiteSpace(dr["InTimeDateTime"].ToString()))
                                {
                                    // The default date the code checks for marks a missing punch,
                                    // so both the date-time and date cells are blanked. Any other
                                    // value is rewritten as dd-MM-yyyy for the date and dd-MM-yyyy
                                    // HH:mm:ss for the date-time.
                                    if (Convert.ToDateTime(dr["InTimeDateTime"]).ToString("yyyy-MM-dd") == "1900-01-01")
                                    {
                                        dr["InTimeDateTime"] = dr["InTimeDate"] = "";
                                    }
                                    else
                                    {
                                        dr["InTimeDate"] = Convert.ToDateTime(dr["InTimeDateTime"]).ToString("dd-MM-yyyy");
                                        dr["InTimeDateTime"] = Convert.ToDateTime(dr["InTimeDateTime"]).ToString("dd-MM-yyyy HH:mm:ss");
                                    }
                                }

                                if (!string.IsNullOrWhiteSpace(dr["OutTimeDateTime"].ToString()))
                                {
                                    if (Convert.ToDateTime(dr["OutTimeDateTime"]).ToString("yyyy-MM-dd") == "1900-01-01")
                                    {
                                        dr["OutTimeDateTime"] = dr["OutTimeDate"] = "";
                                    }
                                    else
                                    {
                                        dr["OutTimeDate"] = Convert.ToDateTime(dr["OutTimeDateTime"]).ToString("dd-MM-yyyy");
                                        dr["OutTimeDateTime"] = Convert.ToDateTime(dr["OutTimeDateTime"]).ToString("dd-MM-yyyy HH:mm:ss");
                                    }
                                }


                            }
                            // Every attendance row produces one output row per field line. With
                            // two field lines and 30 rows for an employee, that employee
                            // contributes 60 rows.
                            foreach (string arrFields in (objCustomizeAttendanceReport.FieldName).Split(new string[] { ",NewLine," }, StringSplitOptions.None))
                            {
                                string Field_FullName_New = arrFields;
                                // One trailing comma is removed so that a line ending in a
                                // separator does not yield an extra empty cell.
                                if (Field_FullName_New.EndsWith(","))
                                    Field_FullName_New = Field_FullName_New.Remove(Field_FullName_New.LastIndexOf(","));

                                string[] line = Field_FullName_New.Split(',');
                                int xCol = 0;
                                DataRow xRow = dtEXCELProcess.NewRow();
                                foreach (string s in line)
                                {
                                    // A "- Balance" entry gives a leave balance for the leave type
                                    // code left after removing the suffix and braces. For example,
                                    // "{CL}- Balance" asks for code CL in the leave year that
                                    // matches FromDate, and both lookups run again for every
                                    // attendance row.
                                    if (s.Contains("- Balance"))
                                    {
                                        string strLeaveType = s.Replace("- Balance", "").Replace("{", "").Replace("}", "").Trim();

                                        int LeaveYear = objEmployeeLeaveEntryDAL.GetLeaveYearAsPerFromDate(FromDate, "");
                                        Decimal LeaveBalance = objEmployeeLeaveEntryDAL.getemployeeLeaveBalanceByEmployeeIdLeaveTypeCode(strEmpID, strLeaveType, LeaveYear.ToString(), "");
                                        xRow[xCol] = LeaveBalance.ToString();
                                    }
                                    else if (s.StartsWith("{") && s.EndsWith("}"))
                                    {
                                        // {Column} copies that attendance column's value; a name
                                        // missing from the row's table raises an error.
                                        xRow[xCol] = dr[s.Replace("{", "").Replace("}", "")].ToString();
                                    }
                                    else if (s.StartsWith("[") && s.EndsWith("]"))
                                    {
                                        // [expression] reads the column whose name includes the
                                        // brackets. In daily mode such columns are added and
                                        // evaluated by
                                        // LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC.
                                        xRow[xCol] = dr[s].ToString();
                                    }
                                    else
                                    {
                                        // Any other entry is copied as fixed text, such as a label
                                        // or a blank spacer cell.
                                        xRow[xCol] = s;
                                    }
                                    xCol++;
                                }
                                dtEXCELProcess.Rows.Add(xRow);
                            }
                        }
                    }
                }
            }
            // Format rows are looked up by CustomizeAttendanceReportId and only the ClosedXML
            // writer uses them.
            DataTable dtCellFprmatInfo = GetCustomizeAttendanceExcellCellFormateDataTable(CustomizeAttendanceReportId, CloudAccountName);
            DateTime captureTime = DateTime.Now;
            // The name is a yyyyMMddHHmmss timestamp plus a 32-character GUID, so two reports made
            // in the same second still get different files.
            string reportfilename = captureTime.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N") + ".xlsx";
            string strFullNameWithPath = AppDomain.CurrentDomain.BaseDirectory + @"FileUpload_PostedFile\" + reportfilename;
            SettingsDAL objSettingsDAL = new SettingsDAL(_tenantDbContext, objSessionSystemUser);
            // An empty setting is treated the same as "ClosedXML". Any value other than ClosedXML,
            // OpenXML or CSV writes no file, but the .xlsx name is still returned.
            string FileType = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ReportBuilderTool", CloudAccountName);

            if (FileType == "" || FileType == "ClosedXML")
            {
                CreateExcelFileClosedXML.CreateExcelDocument(FromDate, ToDate, GeneratedOn, GeneratedBy, dtCellFprmatInfo, dtEXCELProcess, strFullNameWithPath, false, objCustomizeAttendanceReport.GroupByFields, objCustomizeAttendanceReport.GroupByLableName, objCustomizeAttendanceReport.SumColumns, ArrField);
            }
            else if (FileType == "OpenXML")
            {
                // The OpenXML writer gets only the data table and ignores cell formats, grouping
                // and sum columns.
                CreateExcelFile.CreateExcelDocument(dtEXCELProcess, strFullNameWithPath);
            }
            else if (FileType == "CSV")
            {
                // CSV needs a .csv name, so the timestamp, GUID and path are built again, and this
                // new name is the one returned.
                captureTime = DateTime.Now;
                reportfilename = captureTime.ToString("yyyyMMddHHmmss") + "_" + Guid.NewGuid().ToString("N") + ".csv";
                strFullNameWithPath = AppDomain.CurrentDomain.BaseDirectory + @"FileUpload_PostedFile\" + reportfilename;

                CommonFunction.ConvertDataTableToCSV(dtEXCELProcess, strFullNameWithPath, false);
            }


            // Only the bare file name is returned; callers must combine it with the
            // FileUpload_PostedFile folder under the application base directory.
            return reportfilename;
        }

        /// <summary>
        /// Writes an info entry that carries a "Report Builder-" prefix and the current local time.
        /// </summary>
        private void WriteLog(string Message)
        {
            log.Info(" Report Builder-" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "--->" + Message);
        }

        /// <summary>
        /// Turns a comma-separated column list into bracket-quoted SQL Server identifiers. For
        /// example, " Dept ,[Zone],a]b" becomes "[Dept],[Zone],[a]]b]".
        /// </summary>
        private static string QuoteColumnList(string columns)
        {
            // Null, empty or whitespace input is returned as is, and the query builder then adds
            // no custom columns.
            if (String.IsNullOrWhiteSpace(columns))
                return columns;
            // Entries are trimmed and empty ones dropped, so "A,,B" gives "[A],[B]".
            return String.Join(",", columns.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).Select(c =>
            {
                // One outer pair of brackets is removed first so that an already-quoted name is
                // not wrapped twice.
                if (c.Length > 1 && c.StartsWith("[") && c.EndsWith("]"))
                    c = c.Substring(1, c.Length - 2);
                // A ']' inside the name is doubled, which is how SQL Server escapes that character
                // inside a bracketed identifier.
                return "[" + c.Replace("]", "]]") + "]";
            }));
        }

        /// <summary>
        /// Loads one employee's daily attendance rows, joined to employee and lookup tables, for
        /// FromDate to ToDate. It reads each monthly attendance table the range touches, or the
        /// single table when IsSingleAttTable is true, then adds and evaluates bracketed expression
        /// columns.
        /// </summary>
        public DataTable LoadDailyAttendanceDatatableDirectlyFromDB_UsingCTC(string Attendancelogs_filterExpression, string EmployeeId, DateTime FromDate, DateTime ToDate, CustomizeAttendanceReport objCustomizeAttendanceReport, string CommaSepratedCustomColumns, bool IsSingleAttTable, string CloudAccountName="")
        {
            long parsedEmployeeId;
            // The id must parse as a long or an ArgumentException is thrown. It is then rewritten
            // in canonical form, so " 007" becomes "7" before being concatenated into the SQL.
            if (!long.TryParse(EmployeeId, out parsedEmployeeId))
                throw new ArgumentException("Invalid employee id.", "EmployeeId");
            EmployeeId = parsedEmployeeId.ToString();
            CommaSepratedCustomColumns = QuoteColumnList(CommaSepratedCustomColumns);
            // The incoming filter expression is replaced here, so only the date range and employee
            // id limit the query, whatever the caller passed.
            Attendancelogs_filterExpression = "AttendanceDate between '" + FromDate.ToString("yyyy-MM-dd") + "' and '" + ToDate.ToString("yyyy-MM-dd") + "' and EmployeeId=" + EmployeeId + "";
            // The compliance-free test further down reads this new SystemUser, not the session
            // user held by the class.
            SystemUser objsys = new SystemUser();
            DataTable objATTDS = new DataTable();
            new DatabaseSettingsDAL(_tenantDbContext,objsys);
            new SettingsDAL(_tenantDbContext, objsys);

            // Monthly tables are named by month and year without padding, so month 3 of a year
            // gives "AttendanceLogs_3_" followed by the four-digit year.
            string mAttendanceTableName = "AttendanceLogs_" + FromDate.ToString("M_yyyy");

            if (IsSingleAttTable)
            {
                mAttendanceTableName = "AttendanceLogs";
            }

            // CTE1 selects attendance rows and CTE2 selects the employee with any quoted custom
            // columns, and both are then joined to the lookup tables. Inner joins drop attendance
            // rows missing a category, company, grade, team, employment type, designation,
            // department, either device, a shift or a location. Convert styles 23 and 120 give
            // yyyy-mm-dd and yyyy-mm-dd hh:mi:ss text.
            String SSQL = "WITH    CTE1   AS (  select OverTime as OverTimeNumeric,TotalDuration,Duration,LateBy,EarlyBy,AttendanceLogId,AttendanceDate,AttendanceDateStr,InTimeDateTime,OutTimeDateTime,TotalDurationInHHMM,InTime,\t\t\tOutTime,ShiftDuration,IsPartialDay,DurationHHMM,LateGoingInHHMM,EarlyComingInHHMM,IsOnLeave,IsOnCompOff,LeaveTypeId,LeaveTypeId2,LeaveType,LeaveDuration,LeaveRemarks,LeaveStatus,LeaveStatus2,IsonSpecialOff,IsOnRestrictedHoliday,SpecialOffType,SpecialOffRemark,WeeklyOff,Holiday,PunchRecords,ReportPunchRecords,CompOff,PunchDirections,PunchDevicesName,Present,Absent,DailyLateLOP,DailyEarlyLOP,Status AS AttStatus, StatusCode, DetailedStatusCode, DetailedStatus, P1Status, P2Status, P3Status,P1InTime,P1Duration,P1OutTime,P2InTime,P2OutTime,P2Duration, OverTimeHHMM AS OverTime,OverTimeE, MissedOutPunch, MissedInPunch, LateByAdjustment, LateComEarlygoingAdjustment, OverTime1, OverTime2,OverTime3,DeductedBreakDuration, EarlyByAdjustment, Remarks AS Remarks, SMSFlag,BeginTime,EndTime,ActualHourInTime,ActualHourOutTime,ActualHourWorked,Status,OverTimeHHMM,InDeviceId,OutDeviceId,ShiftId,EmployeeId from " + mAttendanceTableName + @" where EmployeeId in (" + EmployeeId + ") and " + Attendancelogs_filterExpression + "), "
                          + " CTE2     AS (        select EmployeeId,EmployeeName,FatherName,BankAccountNumber,PermanentAddress,ResidentialAddress, ESINo, PFNo, Email AS Email, SalaryStructureId, EmployeeCode,StringCode, ReportTo, NumericCode, PANNo, Team, UIDNo,UANNo, VoterIdNo, DepartmentId,Gender, Designation,DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, DOB, RecordStatus,Grade,Location,CategoryId,CompanyId" + ((!String.IsNullOrWhiteSpace(CommaSepratedCustomColumns)) ? "," + CommaSepratedCustomColumns : "") + @" from employees where  EmployeeId in (" + EmployeeId + " )) " +
                           "SELECT convert(varchar, CTE1.InTimeDateTime, 23) as InTimeDate,convert(varchar, CTE1.OutTimeDateTime, 23) as OutTimeDate,convert(varchar, CTE1.InTimeDateTime, 120) as InTimeDateTime,convert(varchar, CTE1.OutTimeDateTime, 120) as OutTimeDateTime,CTE1.OverTime3,CTE1.DeductedBreakDuration as DeductedBreakDurationNumeric,CTE1.TotalDuration as TotalDiurationnumeric,CTE1.Duration as DurationNumeric,OverTimeNumeric ,CTE1.LateBy as LateByNumeric,CTE1.EarlyBy as EarlyByNumeric, Team.TeamName as Team,EmploymentType.EmploymentTypeName as EmployementType,Grade.GradeName as Grade,CTE1.AttendanceLogId,CTE1.AttendanceDate AS AttendanceDateDateTime, CTE1.AttendanceDateStr AS AttendanceDate, CTE2.EmployeeId, CTE2.EmployeeName,Designations.DesignationCode as Designation, CTE2.FatherName, Companies.CompanyAddress, CTE2.BankAccountNumber, CTE2.ESINo, CTE2.PFNo, CTE2.Email AS Email, CTE2.SalaryStructureId, CTE2.EmployeeCode,ActualHourInTime,ActualHourOutTime,ActualHourWorked, CTE2.StringCode, CTE2.ReportTo, CTE2.NumericCode, CTE2.PANNo, CTE2.Team, CTE2.UIDNo, CTE1.InTimeDateTime, CTE1.OutTimeDateTime, CTE2.UANNo, CTE2.VoterIdNo, Categories.TotalDurationFormula, CTE1.TotalDurationInHHMM AS TotalDuration, CTE1.InTime, CTE1.OutTime, CTE1.ShiftDuration, CTE1.IsPartialDay, CTE1.DurationHHMM AS Duration, CTE1.LateGoingInHHMM AS LateBy, CTE1.EarlyComingInHHMM AS EarlyBy, CTE1.IsOnLeave, CTE1.IsOnCompOff, CTE1.LeaveTypeId,CTE1.LeaveTypeId2, CTE1.LeaveType, CTE1.LeaveDuration, CTE1.LeaveRemarks, CTE1.LeaveStatus,CTE1.LeaveStatus2, CTE1.IsonSpecialOff, CTE1.IsOnRestrictedHoliday, CTE1.SpecialOffType, CTE1.SpecialOffRemark, CTE1.WeeklyOff, CTE1.Holiday, CTE1.PunchRecords, CTE1.ReportPunchRecords, CTE1.CompOff, CTE1.PunchDirections, CTE1.PunchDevicesName, CTE1.Present, CTE1.Absent, CTE1.DailyLateLOP, CTE1.DailyEarlyLOP, CTE1.Status AS AttStatus, CTE1.StatusCode, CTE1.DetailedStatusCode, CTE1.DetailedStatus, CTE1.P1Status, CTE1.P2Status, CTE1.P3Status, CTE1.P1InTime,CTE1.P1OutTime,CTE1.P1Duration,CTE1.P2InTime,CTE1.P2OutTime,CTE1.P2Duration,CTE1.OverTimeHHMM AS OverTime, CTE1.OverTimeE, CTE1.MissedOutPunch, CTE1.MissedInPunch, CTE1.LateByAdjustment, CTE1.LateComEarlygoingAdjustment, CTE1.OverTime1, CTE1.OverTime2, CTE1.DeductedBreakDuration, CTE1.EarlyByAdjustment, CTE1.Remarks AS Remarks, CTE1.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, CTE2.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName,Categories.CategoryName, Categories.IsDeductBreakHourFromD, Devices.DeviceId AS InDeviceId, Devices.DeviceSName AS InDeviceName, Devices_1.DeviceId AS OutDeviceId, Devices_1.DeviceSName AS OutDeviceName, Shifts.ShiftId,Shifts.ShiftScheduleType, Shifts.ShiftName, Shifts.FlexiShiftDuration, Shifts.ShiftCode, CTE1.BeginTime, CTE1.EndTime, Shifts.PartialDayBeginTime, Shifts.PartialDayEndTime, Shifts.Break1, Shifts.Break2, Shifts.Break1BeginTime, Shifts.Break2BeginTime, Shifts.Break1EndTime, Shifts.Break2EndTime, CTE2.Gender, CTE2.Designation, CTE2.DOJ, CTE2.DOR, CTE2.DOC, CTE2.EmployeeCodeInDevice, CTE2.EmployementType, CTE2.Status, CTE2.DOB, CTE2.RecordStatus, Locations.LocationCode AS Location, CTE2.Grade, Locations_1.LocationCode as InDeviceLocation, Locations_2.LocationCode  as OutDeviceLocation " + ((!String.IsNullOrWhiteSpace(CommaSepratedCustomColumns)) ? "," + CommaSepratedCustomColumns : "") + @" FROM ((((((((((((((CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN Categories ON CTE2.CategoryId = Categories.CategoryId) INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId)INNER JOIN Grade ON CTE2.Grade = Grade.GradeId) INNER JOIN Team ON CTE2.Team = Team.TeamId)  INNER JOIN EmploymentType ON CTE2.EmployementType = EmploymentType.EmploymentTypeId)  INNER JOIN Designations ON CTE2.Designation = Designations.DesignationId) INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON CTE1.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON CTE1.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON CTE1.ShiftId = Shifts.ShiftId) left JOIN Zones ON Companies.ZoneId = Zones.ZoneId) INNER JOIN Locations ON CTE2.Location = Locations.LocationId) LEFT JOIN Locations AS Locations_1 ON Devices.DeviceLocation = Locations_1.LocationId) LEFT JOIN Locations AS Locations_2 ON Devices_1.DeviceLocation = Locations_2.LocationId";

            // The compliance-free query aliases the ComplinFree columns to the standard names so
            // that later steps read the same column names. It does not add the custom columns.
            if (objsys.IsComplnFreeLogin)
            {
                SSQL = "WITH    CTE1   AS (  select ComplinFreeOverTime as OverTimeNumeric,TotalDuration,ComplinFreeDuration as Duration,LateBy,ComplinFreeEarlyBy as EarlyBy,AttendanceLogId,AttendanceDate,AttendanceDateStr,InTimeDateTime,OutTimeDateTime,ComplinFreeTotalDurationInHHMM as TotalDurationInHHMM,ComplinFreeInTime as InTime,\t\t\tComplinFreeOutTime as OutTime,ShiftDuration,IsPartialDay,ComplinFreeDurationHHMM as DurationHHMM,ComplinLateGoingInHHMM as LateGoingInHHMM,ComplinEarlyComingInHHMM as EarlyComingInHHMM,IsOnLeave,IsOnCompOff,LeaveTypeId,LeaveTypeId2,LeaveType,LeaveDuration,LeaveRemarks,LeaveStatus,LeaveStatus2,IsonSpecialOff,IsOnRestrictedHoliday,SpecialOffType,SpecialOffRemark,WeeklyOff,Holiday,ComplinFreePunchRecords as PunchRecords,ComplinReportPunchRecords as ReportPunchRecords,CompOff,PunchDirections,PunchDevicesName,Present,Absent,DailyLateLOP,DailyEarlyLOP,ComplinFreeStatus as AttStatus, ComplinFreeStatusCode as StatusCode, ComplinFreeDetailedStatusCode as DetailedStatusCode,ComplinFreeDetailedStatus as DetailedStatus, P1Status, P2Status, P3Status,P1InTime,P1OutTime,P1Duration,P2InTime,P2OutTime,P2Duration, ComplinFreeOverTime as OverTime,OverTimeE, MissedOutPunch, MissedInPunch, LateByAdjustment, LateComEarlygoingAdjustment, ComplinFreeOverTime1 as OverTime1,ComplinFreeOverTime2 as OverTime2,ComplinFreeOverTime3 as OverTime3,DeductedBreakDuration, EarlyByAdjustment, Remarks AS Remarks, SMSFlag,BeginTime,EndTime,ActualHourInTime,ActualHourOutTime,ActualHourWorked,Status,ComplinFreeOverTimeHHMM as OverTimeHHMM,ComplinFreeTotalDuration as TotalDuration,InDeviceId,OutDeviceId,ShiftId,EmployeeId from " + mAttendanceTableName + @" where EmployeeId in (" + EmployeeId + ") and " + Attendancelogs_filterExpression + "), "
                          + " CTE2     AS (        select EmployeeId,EmployeeName,FatherName,BankAccountNumber,PermanentAddress,ResidentialAddress, ESINo, PFNo, Email AS Email, SalaryStructureId, EmployeeCode,StringCode, ReportTo, NumericCode, PANNo, Team, UIDNo,UANNo, VoterIdNo, DepartmentId,Gender, Designation,DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Status, DOB, RecordStatus,Grade,Location,CategoryId,CompanyId from employees where  EmployeeId in ( " + EmployeeId + " )) " +
                           "SELECT convert(varchar, CTE1.InTimeDateTime, 23) as InTimeDate,convert(varchar, CTE1.OutTimeDateTime, 23) as OutTimeDate,convert(varchar, CTE1.InTimeDateTime, 120) as InTimeDateTime,convert(varchar, CTE1.OutTimeDateTime, 120) as OutTimeDateTime,CTE1.OverTime3,CTE1.DeductedBreakDuration as DeductedBreakDurationNumeric,CTE1.TotalDuration as TotalDiurationnumeric,CTE1.Duration as DurationNumeric,OverTimeNumeric ,CTE1.LateBy as LateByNumeric,CTE1.EarlyBy as EarlyByNumeric, Team.TeamName as Team,EmploymentType.EmploymentTypeName as EmployementType,Grade.GradeName as Grade,CTE1.AttendanceLogId,CTE1.AttendanceDate AS AttendanceDateDateTime, CTE1.AttendanceDateStr AS AttendanceDate, CTE2.EmployeeId, CTE2.EmployeeName,Designations.DesignationCode as Designation, CTE2.FatherName, Companies.CompanyAddress, CTE2.BankAccountNumber, CTE2.ESINo, CTE2.PFNo, CTE2.Email AS Email, CTE2.SalaryStructureId, CTE2.EmployeeCode,ActualHourInTime,ActualHourOutTime,ActualHourWorked, CTE2.StringCode, CTE2.ReportTo, CTE2.NumericCode, CTE2.PANNo, CTE2.Team, CTE2.UIDNo, CTE1.InTimeDateTime, CTE1.OutTimeDateTime, CTE2.UANNo, CTE2.VoterIdNo, Categories.TotalDurationFormula, CTE1.TotalDurationInHHMM AS TotalDuration, CTE1.InTime, CTE1.OutTime, CTE1.ShiftDuration, CTE1.IsPartialDay, CTE1.DurationHHMM AS Duration, CTE1.LateGoingInHHMM AS LateBy, CTE1.EarlyComingInHHMM AS EarlyBy, CTE1.IsOnLeave, CTE1.IsOnCompOff, CTE1.LeaveTypeId,CTE1.LeaveTypeId2, CTE1.LeaveType, CTE1.LeaveDuration, CTE1.LeaveRemarks, CTE1.LeaveStatus,CTE1.LeaveStatus2, CTE1.IsonSpecialOff, CTE1.IsOnRestrictedHoliday, CTE1.SpecialOffType, CTE1.SpecialOffRemark, CTE1.WeeklyOff, CTE1.Holiday, CTE1.PunchRecords, CTE1.ReportPunchRecords, CTE1.CompOff, CTE1.PunchDirections, CTE1.PunchDevicesName, CTE1.Present, CTE1.Absent, CTE1.DailyLateLOP, CTE1.DailyEarlyLOP, CTE1.Status AS AttStatus, CTE1.StatusCode, CTE1.DetailedStatusCode, CTE1.DetailedStatus, CTE1.P1Status, CTE1.P2Status, CTE1.P3Status, CTE1.P1InTime,CTE1.P1OutTime,CTE1.P1Duration,CTE1.P2InTime,CTE1.P2OutTime,CTE1.P2Duration,CTE1.OverTimeHHMM AS OverTime, CTE1.OverTimeE, CTE1.MissedOutPunch, CTE1.MissedInPunch, CTE1.LateByAdjustment, CTE1.LateComEarlygoingAdjustment, CTE1.OverTime1, CTE1.OverTime2, CTE1.DeductedBreakDuration, CTE1.EarlyByAdjustment, CTE1.Remarks AS Remarks, CTE1.SMSFlag, Companies.CompanyId, Companies.CompanyFName, Companies.CompanySName, CTE2.DepartmentId, Departments.DepartmentSName, Categories.CategoryId, Categories.CategorySName,Categories.CategoryName, Categories.IsDeductBreakHourFromD, Devices.DeviceId AS InDeviceId, Devices.DeviceSName AS InDeviceName, Devices_1.DeviceId AS OutDeviceId, Devices_1.DeviceSName AS OutDeviceName, Shifts.ShiftId,Shifts.ShiftScheduleType, Shifts.ShiftName, Shifts.FlexiShiftDuration, Shifts.ShiftCode, CTE1.BeginTime, CTE1.EndTime, Shifts.PartialDayBeginTime, Shifts.PartialDayEndTime, Shifts.Break1, Shifts.Break2, Shifts.Break1BeginTime, Shifts.Break2BeginTime, Shifts.Break1EndTime, Shifts.Break2EndTime, CTE2.Gender, CTE2.Designation, CTE2.DOJ, CTE2.DOR, CTE2.DOC, CTE2.EmployeeCodeInDevice, CTE2.EmployementType, CTE2.Status, CTE2.DOB, CTE2.RecordStatus, Locations.LocationCode AS Location, CTE2.Grade, Locations_1.LocationCode as InDeviceLocation, Locations_2.LocationCode  as OutDeviceLocation FROM ((((((((((((((CTE1 INNER JOIN CTE2 ON CTE1.EmployeeId = CTE2.EmployeeId) INNER JOIN Categories ON CTE2.CategoryId = Categories.CategoryId) INNER JOIN Companies ON CTE2.CompanyId = Companies.CompanyId)INNER JOIN Grade ON CTE2.Grade = Grade.GradeId) INNER JOIN Team ON CTE2.Team = Team.TeamId)  INNER JOIN EmploymentType ON CTE2.EmployementType = EmploymentType.EmploymentTypeId)  INNER JOIN Designations ON CTE2.Designation = Designations.DesignationId) INNER JOIN Departments ON CTE2.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON CTE1.InDeviceId = Devices.DeviceId) INNER JOIN Devices AS Devices_1 ON CTE1.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON CTE1.ShiftId = Shifts.ShiftId) left JOIN Zones ON Companies.ZoneId = Zones.ZoneId) INNER JOIN Locations ON CTE2.Location = Locations.LocationId) LEFT JOIN Locations AS Locations_1 ON Devices.DeviceLocation = Locations_1.LocationId) LEFT JOIN Locations AS Locations_2 ON Devices_1.DeviceLocation = Locations_2.LocationId";
            }
            // Rewrites boolean literals such as "=true " into bit values, so that filter text
            // written with true/false works on SQL Server.
            SSQL = SSQL.Replace("=true ", "=1 ").Replace("= true ", "= 1 ");
            SSQL = SSQL.Replace("=false", "=0 ").Replace("=false", "=0 ");


            DataGridDAL objDGDAL = new DataGridDAL(_tenantDbContext,objsys);

            // ORDER BY is added before the month loop, so each later month's query is sorted the
            // same way.
            SSQL = SSQL + @" ORDER BY CTE1.AttendanceDate ASC";
            objDGDAL.eTime_FillDataTable(SSQL, "", objATTDS, CloudAccountName);

            // Runs only when the range crosses a month boundary and monthly tables are in use; the
            // first month was already read above.
            if (FromDate.ToString("M_yyyy") != ToDate.ToString("M_yyyy") && !IsSingleAttTable)
            {
                // Steps by first-of-month dates. From a day in month 11 to a day in month 2 of the
                // next year, it reads months 12, 1 and 2 in addition to month 11.
                for (DateTime monthStart = new DateTime(FromDate.Year, FromDate.Month, 1).AddMonths(1); monthStart <= new DateTime(ToDate.Year, ToDate.Month, 1); monthStart = monthStart.AddMonths(1))
                {
                    DataTable objATTDS_Monthend = new DataTable();
                    // Only the table name changes; the full date-range filter stays and trims each
                    // month's rows to the range.
                    string monthSQL = SSQL.Replace(mAttendanceTableName, "AttendanceLogs_" + monthStart.ToString("M_yyyy"));
                    objDGDAL.eTime_FillDataTable(monthSQL, "", objATTDS_Monthend, CloudAccountName);
                    // Merge appends the month's rows; the filled table has no primary key set
                    // here, so rows are added rather than matched.
                    objATTDS.Merge(objATTDS_Monthend);
                }
            }

            //add the new columns after the creation of the attendance datatable
            if (objCustomizeAttendanceReport != null)
            {
                // Expression columns are computed only for daily-type definitions (flag 0); when
                // the flag is 1 the rows come back unchanged.
                if (objCustomizeAttendanceReport.IsMothlyAttendanceData == 0)
                {
                    if ((objCustomizeAttendanceReport.FieldName).Contains("["))
                    {
                        // Splitting the whole field list on single commas turns the ",NewLine,"
                        // markers into plain "NewLine" entries, which are skipped because they do
                        // not start with '['.
                        foreach (string strFiledName in (objCustomizeAttendanceReport.FieldName).Split(new char[] { ',' }))
                        {
                            if (!String.IsNullOrWhiteSpace(strFiledName))
                            {
                                if (strFiledName.StartsWith("["))
                                {
                                    // The column name keeps its brackets so that
                                    // GetCustomizeReportByCustomizeAttendanceReportId can find it
                                    // with the same entry text.
                                    objATTDS.Columns.Add(strFiledName, typeof(string));

                                    foreach (DataRow dr in objATTDS.Rows)
                                    {
                                        String newstrFiledName = strFiledName;
                                        // Every {ColumnName} is replaced with that row's value.
                                        // This includes columns added earlier in this loop, so a
                                        // later expression can use an earlier result.
                                        foreach (DataColumn dc in objATTDS.Columns)
                                        {
                                            string drval = "{" + dc.ColumnName + "}";
                                            newstrFiledName = newstrFiledName.Replace(drval, dr[dc].ToString());
                                        }
                                        // '$' stands for the comma in function arguments, because
                                        // a real comma would split the entry. Brackets are
                                        // removed, and any braces left become single quotes. For
                                        // example, "[{Present}+{Absent}]" with values 1 and 0
                                        // becomes "1+0".
                                        newstrFiledName = newstrFiledName.Replace("$", ",").Replace("[", "").Replace("]", "").Replace("{", "'").Replace("}", "'");
                                        // The expression text is evaluated with NCalc and its
                                        // result stored as text, so "1+0" stores "1".
                                        NCalc.Expression exp = new NCalc.Expression(newstrFiledName);
                                        var result1 = exp.Evaluate();
                                        dr[strFiledName] = (result1).ToString();

                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The table returned holds the query columns plus one string column for each bracketed
            // expression, in attendance-date order within each month.
            return objATTDS;

        }

    }
}
