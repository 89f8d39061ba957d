/*
 * Loads a prepared report layout and its data into the ReportViewer1 control. The report's name,
 * data tables and parameters come from one of two sources: separate session entries, or JSON files
 * under TempReports when a report key is in session. On every request Page_Load first hides the
 * Excel, PDF and Word export options the signed-in user may not use. On the first request only, it
 * then picks a loader, maps the report name to an .rdlc path, swaps in a department, location or
 * employee variant for some layouts, and attaches data sources and parameters. Both loaders
 * consume what they read, removing session keys or deleting temp files, so the data and parameters
 * of one hand-off can be read only once. ReplaceColumn supports the file loader by retyping
 * columns when chunked parts disagree on a column's type.
 */
using Microsoft.Reporting.WebForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using eTimeMate_Library.Data_Access_Layler;
using eTimeMate_Library.ClassObj;
using System.Data;
using Newtonsoft.Json;

public partial class Reports_ReportViewer : System.Web.UI.Page
{

    /// <summary>
    /// Builds the viewer settings from separate session entries. ReportName is required here and is
    /// not removed afterwards, so it stays readable on later requests. Each header parameter is
    /// copied only when its key is present. RpLatePunchTimeDiffText is read only on this path, and
    /// RpEmpNameHeaderText is read only by the file loader.
    /// </summary>
    private GlobalReportViewerClass GetCloudSessionData()
    {
        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();
        objGlobalReportViewerClass.ReportName = Session["ReportName"].ToString();
        if (Session["ReportDataSource1Name"] != null && Session["ReportDataSource1Value"] != null)
        {
            // A data source is created only when both its name key and its value key are set. A
            // value that is not a DataTable becomes a null table through the as cast.
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource(Session["ReportDataSource1Name"].ToString(), (Session["ReportDataSource1Value"] as System.Data.DataTable));
        }
        if (Session["ReportDataSource2Name"] != null && Session["ReportDataSource2Value"] != null)
        {
            objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource(Session["ReportDataSource2Name"].ToString(), (Session["ReportDataSource2Value"] as System.Data.DataTable));
        }
        if (Session["objReportParameter"] != null)
        {
            // The main parameter is the one whose first value Page_Load later compares with texts
            // such as Department Wise to pick a layout variant.
            objGlobalReportViewerClass.objReportParameter = Session["objReportParameter"] as ReportParameter;
        }
        if (Session["RpEmployeeHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpEmployeeHeaderText = Session["RpEmployeeHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpEmpCodeHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpEmpCodeHeaderText = Session["RpEmpCodeHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpCompanyHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpCompanyHeaderText = Session["RpCompanyHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpDepartmentHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpDepartmentHeaderText = Session["RpDepartmentHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpCategoryHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpCategoryHeaderText = Session["RpCategoryHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpTeamHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpTeamHeaderText = Session["RpTeamHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpEmploymentTypeHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpEmploymentTypeHeaderText = Session["RpEmploymentTypeHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpDesignationHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpDesignationHeaderText = Session["RpDesignationHeaderText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }
        if (Session["RpLatePunchTimeDiffText"] != null)
        {
            objGlobalReportViewerClass.RpLatePunchTimeDiffText = Session["RpLatePunchTimeDiffText"] as Microsoft.Reporting.WebForms.ReportParameter;
        }

        // Every data and parameter key is removed after reading, whether or not it was set, so a
        // later call sees only entries stored again since then. Removing an absent key has no
        // effect.
        Session.Remove("ReportDataSource1Name");
        Session.Remove("ReportDataSource1Value");
        Session.Remove("ReportDataSource2Name");
        Session.Remove("ReportDataSource2Value");

        Session.Remove("RpEmployeeHeaderText");
        Session.Remove("RpEmpCodeHeaderText");
        Session.Remove("RpCompanyHeaderText");
        Session.Remove("RpDepartmentHeaderText");
        Session.Remove("RpCategoryHeaderText");
        Session.Remove("RpTeamHeaderText");
        Session.Remove("RpEmploymentTypeHeaderText");
        Session.Remove("RpDesignationHeaderText");
        Session.Remove("RpLatePunchTimeDiffText");
        Session.Remove("objReportParameter");
        return objGlobalReportViewerClass;
    }

    /// <summary>
    /// Restores viewer settings from files written under TempReports for the key held in
    /// Session["ReportKey"]. With no key, or no metadata file for it, the method returns an empty
    /// object and leaves the session key in place. Otherwise the metadata supplies the report name,
    /// the parameters and the second data source, and the first data source is rebuilt from
    /// numbered part files. Part files and the metadata file are deleted as they are consumed and
    /// the key is removed, so a second call finds nothing to restore.
    /// </summary>
    private GlobalReportViewerClass GetCloudSessionDataFromFile()
    {
        GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();

        // The as cast yields null for a missing entry or one that is not a string, and that
        // returns the empty object just like an empty key.
        string reportKey = Session["ReportKey"] as string;
        if (string.IsNullOrEmpty(reportKey))
        {
            return objGlobalReportViewerClass;
        }

        // BaseDirectory is the application root, so for a key of abc the metadata is looked for at
        // TempReports/abc_meta.json beneath it.
        string tempReportsPath = AppDomain.CurrentDomain.BaseDirectory + "TempReports/";
        string metaFilePath = System.IO.Path.Combine(tempReportsPath, reportKey + "_meta.json");

        if (!System.IO.File.Exists(metaFilePath))
        {
            return objGlobalReportViewerClass;
        }

        // Read metadata
        string metaJson = System.IO.File.ReadAllText(metaFilePath);
        // Values are deserialized as plain object, so a nested value may arrive as a Json.NET
        // token or as a string. In both cases ToString gives JSON text, which is parsed again into
        // its own type below.
        var meta = JsonConvert.DeserializeObject<Dictionary<string, object>>(metaJson);

        // Restore ReportName
        if (meta.ContainsKey("ReportName") && meta["ReportName"] != null)
        {
            objGlobalReportViewerClass.ReportName = meta["ReportName"].ToString();
        }

        // Restore parameters
        if (meta.ContainsKey("objReportParameter") && meta["objReportParameter"] != null)
        {
            // A missing key or a null value leaves the property unset, so the matching report
            // parameter is not sent later.
            objGlobalReportViewerClass.objReportParameter = JsonConvert.DeserializeObject<ReportParameter>(meta["objReportParameter"].ToString());
        }
        if (meta.ContainsKey("RpEmployeeHeaderText") && meta["RpEmployeeHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpEmployeeHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpEmployeeHeaderText"].ToString());
        }
        if (meta.ContainsKey("RpEmpCodeHeaderText") && meta["RpEmpCodeHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpEmpCodeHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpEmpCodeHeaderText"].ToString());
        }
        // Only this loader restores RpEmpNameHeaderText; the session loader has no entry for it.
        if (meta.ContainsKey("RpEmpNameHeaderText") && meta["RpEmpNameHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpEmpNameHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpEmpNameHeaderText"].ToString());
        }
        if (meta.ContainsKey("RpCompanyHeaderText") && meta["RpCompanyHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpCompanyHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpCompanyHeaderText"].ToString());
        }
        if (meta.ContainsKey("RpDepartmentHeaderText") && meta["RpDepartmentHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpDepartmentHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpDepartmentHeaderText"].ToString());
        }
        if (meta.ContainsKey("RpCategoryHeaderText") && meta["RpCategoryHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpCategoryHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpCategoryHeaderText"].ToString());
        }
        if (meta.ContainsKey("RpTeamHeaderText") && meta["RpTeamHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpTeamHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpTeamHeaderText"].ToString());
        }
        if (meta.ContainsKey("RpEmploymentTypeHeaderText") && meta["RpEmploymentTypeHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpEmploymentTypeHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpEmploymentTypeHeaderText"].ToString());
        }
        if (meta.ContainsKey("RpDesignationHeaderText") && meta["RpDesignationHeaderText"] != null)
        {
            objGlobalReportViewerClass.RpDesignationHeaderText = JsonConvert.DeserializeObject<ReportParameter>(meta["RpDesignationHeaderText"].ToString());
        }

        // Restore ReportDataSource1 from parts
        if (meta.ContainsKey("ReportDataSource1Name") && meta.ContainsKey("ReportDataSource1Parts"))
        {
            // Reached only when the metadata holds both the name and the part count. A null name
            // is kept as null.
            string ds1Name = meta["ReportDataSource1Name"] != null ? meta["ReportDataSource1Name"].ToString() : null;
            // Json.NET turns JSON integers into boxed longs, and Convert.ToInt32 accepts those as
            // well as numeric text. A count of 0 skips the loop and leaves the table null.
            int ds1Parts = Convert.ToInt32(meta["ReportDataSource1Parts"]);

            DataTable mergedTable = null;
            // Parts are read in index order, from 0 to count−1, from files named
            // {key}_part{i}.json, so rows are appended part by part in that order. A missing part
            // file is skipped without error.
            for (int i = 0; i < ds1Parts; i++)
            {
                string partPath = System.IO.Path.Combine(tempReportsPath, reportKey + "_part" + i + ".json");
                if (System.IO.File.Exists(partPath))
                {
                    string partJson = System.IO.File.ReadAllText(partPath);
                    DataTable partTable = JsonConvert.DeserializeObject<DataTable>(partJson);

                    // Merge part into mergedTable
                    if (mergedTable == null)
                    {
                        // The first part found sets the schema. Clone copies its columns without
                        // rows, and Merge then copies its rows in.
                        mergedTable = partTable.Clone();
                        mergedTable.Merge(partTable, true, System.Data.MissingSchemaAction.Add);
                    }
                    else
                    {
                        // Ensure compatible schemas (same columns & types)
                        foreach (DataColumn col in partTable.Columns.Cast<DataColumn>().ToList())
                        {
                            // Columns are walked over a ToList snapshot because ReplaceColumn adds
                            // and removes columns of partTable inside the loop, which would break
                            // enumeration of the live collection. Only columns already in the
                            // merged table are checked here; columns that are new are added by the
                            // Merge below.
                            if (mergedTable.Columns.Contains(col.ColumnName))
                            {
                                // Each part is deserialized on its own, so its column types follow
                                // that part's data. The same column can therefore come back as
                                // Int64 in one part and String in another, and only such a
                                // mismatch triggers conversion.
                                if (mergedTable.Columns[col.ColumnName].DataType != col.DataType)
                                {
                                    // If types differ, convert the values to the merged column's type
                                    Type targetType = mergedTable.Columns[col.ColumnName].DataType;
                                    // One slot per row of the part, filled in row order so that
                                    // array index r lines up with row r when ReplaceColumn reads
                                    // it.
                                    object[] convertedValues = new object[partTable.Rows.Count];
                                    int rowIndex = -1;
                                    foreach (DataRow row in partTable.Rows)
                                    {
                                        var val = row[col.ColumnName];
                                        rowIndex++;
                                        // Null and DBNull stay DBNull instead of going through
                                        // ChangeType.
                                        if (val == null || val == DBNull.Value)
                                        {
                                            convertedValues[rowIndex] = DBNull.Value;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Worked example: the merged column is Int64 and the
                                                // part column is String with rows "12" and "abc".
                                                // "12" converts to 12L; "abc" throws, so it is kept
                                                // as text and the merged column becomes String. The
                                                // 12L already stored is then turned into "12" by
                                                // ReplaceColumn, because the new type is String, so
                                                // both rows end up as text.
                                                convertedValues[rowIndex] = Convert.ChangeType(val, targetType);
                                            }
                                            catch
                                            {
                                                // fallback to string conversion
                                                convertedValues[rowIndex] = val.ToString();
                                                // ensure merged table also string
                                                if (targetType != typeof(string))
                                                {
                                                    // No value array is passed, so the merged table's
                                                    // existing rows are retyped from their own values.
                                                    // This makes earlier parts text as well, and the
                                                    // Merge below still sees equal types.
                                                    ReplaceColumn(mergedTable, col.ColumnName, typeof(string), null);
                                                    // Once targetType is String, every later value
                                                    // converts without error. The final ReplaceColumn
                                                    // also uses String, and this branch cannot run a
                                                    // second time for the same column.
                                                    targetType = typeof(string);
                                                }
                                            }
                                        }
                                    }
                                    // After the values are converted, the part's column is replaced
                                    // by one of the merged column's type, so the Merge below sees
                                    // matching types.
                                    ReplaceColumn(partTable, col.ColumnName, targetType, convertedValues);
                                }
                            }
                        }

                        // With preserveChanges true and MissingSchemaAction.Add, rows are
                        // appended, and columns found only in this part are added to the merged
                        // table, empty for rows of earlier parts.
                        mergedTable.Merge(partTable, true, MissingSchemaAction.Add);
                    }

                    // Each part file is deleted right after its rows are merged, even while later
                    // parts are still unread.
                    System.IO.File.Delete(partPath); // Clean up part file
                }
            }

            // If no part file was found, mergedTable is still null and the data source carries no
            // table.
            objGlobalReportViewerClass.ReportDataSource1 = new ReportDataSource(ds1Name, mergedTable);
        }

        // Restore ReportDataSource2 (not chunked)
        if (meta.ContainsKey("ReportDataSource2Name") && meta.ContainsKey("ReportDataSource2Value"))
        {
            // The second table is stored inside the metadata itself and parsed the same way as the
            // parameters; a null name stays null.
            string ds2Name = meta["ReportDataSource2Name"] != null ? meta["ReportDataSource2Name"].ToString() : null;
            DataTable ds2Table = JsonConvert.DeserializeObject<DataTable>(meta["ReportDataSource2Value"].ToString());
            objGlobalReportViewerClass.ReportDataSource2 = new ReportDataSource(ds2Name, ds2Table);
        }

        // Clean up metadata file
        System.IO.File.Delete(metaFilePath);
        // The metadata file has already been deleted. Removing the key means the next first-time
        // Page_Load falls back to the session loader.
        Session.Remove("ReportKey");

        return objGlobalReportViewerClass;
    }

    /// <summary>
    /// Replaces a column with one of the given type at the same position. Values come from the
    /// array when given, otherwise from the old column; string columns get each value as text.
    /// </summary>
    private static void ReplaceColumn(DataTable table, string columnName, Type newType, object[] values)
    {
        // The ordinal is saved before any change so the replacement can go back to the same
        // position once the old column is removed.
        DataColumn oldCol = table.Columns[columnName];
        int ordinal = oldCol.Ordinal;
        // A temporary name lets the old and new columns exist side by side while values are
        // copied. It becomes the real name once the old column is gone.
        DataColumn newCol = new DataColumn(columnName + "_converted", newType);
        table.Columns.Add(newCol);
        for (int r = 0; r < table.Rows.Count; r++)
        {
            // When given, values must hold at least one entry per row; the caller builds it with
            // exactly Rows.Count entries. Without an array, each row's value is taken from the old
            // column.
            object val = values != null ? values[r] : table.Rows[r][oldCol];
            if (val == null || val == DBNull.Value)
            {
                table.Rows[r][newCol] = DBNull.Value;
            }
            else if (newType == typeof(string))
            {
                // For a String target every value is stored as its text; for example, 12L becomes
                // "12".
                table.Rows[r][newCol] = val.ToString();
            }
            else
            {
                // Other targets get the value as it is, so it must already suit newType. The
                // caller ensures this through Convert.ChangeType.
                table.Rows[r][newCol] = val;
            }
        }
        table.Columns.Remove(oldCol);
        // Renaming only after Remove avoids a duplicate column name. SetOrdinal then restores the
        // position, so a column that was at index 2 returns to index 2.
        newCol.ColumnName = columnName;
        newCol.SetOrdinal(ordinal);
    }

    /// <summary>
    /// The export restrictions sit outside the postback check, so they are applied on every
    /// request. The report path, data and parameters are set only on the first request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The signed-in user must already be in session; both the permission ids and the admin
        // flag come from it.
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
       

        // Each of the three checks hides one export format when the user lacks that format's
        // permission id and is not an admin. An admin sees all formats, whatever the permission
        // list holds.
        if (objSystemUser.PermissionIds.IndexOf((int)GlobalEnums.GeneralEnums.Permissions.ReportExcelExport) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // The extension is found by name, ignoring case. Its non-public m_isVisible field is
            // set to false through reflection, which leaves that format out of the viewer's export
            // choices.
            var renderExtension1 = ReportViewer1.LocalReport
            .ListRenderingExtensions()
            .ToList<RenderingExtension>()
            .Find(x => x.Name.Equals("Excel", StringComparison.CurrentCultureIgnoreCase));
            var type1 = renderExtension1.GetType();
            var field1 = type1.GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance);
            field1.SetValue(renderExtension1, false);
        }
        // Same pattern for the PDF extension.
        if (objSystemUser.PermissionIds.IndexOf((int)GlobalEnums.GeneralEnums.Permissions.ReportPdfExport) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            var renderExtension1 = ReportViewer1.LocalReport
            .ListRenderingExtensions()
            .ToList<RenderingExtension>()
            .Find(x => x.Name.Equals("PDF", StringComparison.CurrentCultureIgnoreCase));
            var type1 = renderExtension1.GetType();
            var field1 = type1.GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance);
            field1.SetValue(renderExtension1, false);
        }
        // Same pattern for the Word extension, matched as WORD without regard to case.
        if (objSystemUser.PermissionIds.IndexOf((int)GlobalEnums.GeneralEnums.Permissions.ReportWordExport) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            var renderExtension = ReportViewer1.LocalReport
            .ListRenderingExtensions()
            .ToList<RenderingExtension>()
            .Find(x => x.Name.Equals("WORD", StringComparison.CurrentCultureIgnoreCase));
            var type = renderExtension.GetType();
            var field = type.GetField("m_isVisible", BindingFlags.NonPublic | BindingFlags.Instance);
            field.SetValue(renderExtension, false);
        }

        if (!this.IsPostBack)
        {
            // The settings reader is built for the session user. It is also used further down to
            // look up a custom layout for the monthly basic report.
            SettingsDAL objSettingsDAL = new SettingsDAL(null, System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
            string ClientNameSettings = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "ClientName", "");

            GlobalReportViewerClass objGlobalReportViewerClass = new GlobalReportViewerClass();

            // A report key in session selects the file-based hand-off; otherwise the separate
            // session entries are used. Both loaders return a new object, so the instance created
            // above is replaced.
            if (Session["ReportKey"] != null)
            {
                objGlobalReportViewerClass = GetCloudSessionDataFromFile();
            }
            else
            {
                objGlobalReportViewerClass = GetCloudSessionData();
            }


            // Maps the report name to its layout file. Server.MapPath resolves the relative names
            // against this page's folder, and a name not listed leaves ReportPath unset. Some
            // names share one layout, such as the three leave entry reports and the two employee
            // detail reports.
            switch (objGlobalReportViewerClass.ReportName)
            {
                // Daily reports

                case "Daily Basic Attendance Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_BasicReport.rdlc");
                    break;
                case "Daily Detailed Attendance Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_DetailedReport.rdlc");
                    break;
                case "DailyAttendance_DetailedReportForDepartmentWithZone":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_DetailedReportForDepartmentWithZone.rdlc"); break;
                case "Daily Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_SummaryReport.rdlc"); break;

                case "Daily Detailed Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("WorkDurationReport.rdlc"); break;
                case "In Out Duration Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeInOutDuration.rdlc"); break;
                case "In Out Punch Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_InOutPunchReport.rdlc"); break;
                case "Daily Basic Attendance Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_BasicReport_EmployeeWise.rdlc"); break;
                case "Daily Detailed Attendance Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_DetailedReport_EmployeeWise.rdlc"); break;
                case "Daily Summary Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_SummaryReport_EmployeeWise.rdlc"); break;
                case "Daily Detailed Summary Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("WorkDurationReport_EmployeeWise.rdlc"); break;
                case "In Out Duration Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeInOutDuration_EmployeeWise.rdlc"); break;
                case "In Out Punch Report Employee Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_InOutPunchReport_EmployeeWise.rdlc"); break;

                case "Daily Detailed Status Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_DetailedStatusReport.rdlc"); break;

                //Log Reports
                case "Log Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("LogReport.rdlc"); break;
                case "Device Wise Duration Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DeviceWiseDurationReport.rdlc"); break;
                case "Log Record Location":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_LogRecordLocation.rdlc"); break;
                case "Log Report Matrix":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("LogReportMatrix.rdlc"); break;


                //Custom Reports

                case "DailyCustomizeReport1Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyCustomizeReport1Name.rdlc"); break;
                case "DailyCustomizeReport2Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyCustomizeReport2Name.rdlc"); break;
                case "DailyCustomizeReport3Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyCustomizeReport3Name.rdlc"); break;

                //Monthly Reports
                case "Monthly Basic Attendance Report":  
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_BasicReport.rdlc"); break;
                case "Monthly Detailed Attendance Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_DetailedReport.rdlc"); break;
                case "MonthlyAttendanceReportWithBranchZone":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_DetailedReportWithBranchZone.rdlc"); break;
                case "Weekly Status Report (Detailed Work Duration)":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("WeeklyReport.rdlc"); break;
                case "Monthly Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_SummaryReport.rdlc"); break;
                case "Monthly Matrix Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyMatrixReport.rdlc"); break;
                case "Monthly WorkDuration Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_WorkDurationReport.rdlc"); break;
                case "Monthly TotalDuration Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_TotalDurationReport.rdlc"); break;
                case "Monthly Period Wise Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_PeriodWiseReport.rdlc"); break;
                case "Monthly InOut Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_InOutReport.rdlc"); break;
                case "Monthly Period Wise Detailed Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyWorkingPeriodReport.rdlc"); break;
                case "OT Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_OTSummaryReport.rdlc"); break;
                case "Monthly Shift Register":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_MonthlyShiftRegister.rdlc"); break;
                case "OT1 OT2 Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Monthly_OT1OT2SummaryReport.rdlc"); break;

                //Monthly Custom Reports
                case "MonthlyCustomizeReport1Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyCustomizeReport1Name.rdlc"); break;
                case "MonthlyCustomizeReport2Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyCustomizeReport2Name.rdlc"); break;
                case "MonthlyCustomizeReport3Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyCustomizeReport3Name.rdlc"); break;
                case "MonthlyCustomizeReport4Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyCustomizeReport4Name.rdlc"); break;
                case "MonthlyCustomizeReport5Name":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyCustomizeReport5Name.rdlc"); break;

                //Yearly Reports
                case "Yearly Summary Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("Yearly_SummaryReport.rdlc"); break;

                // Leave Reports
                case "Employee Leave Entries":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("LeaveEntriesReport.rdlc"); break;
                case "Employees Restricted Holiday Entries":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("LeaveEntriesReport.rdlc"); break;
                case "Employees Comp Off Entries":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("LeaveEntriesReport.rdlc"); break;
                case "Employee Leave Summary":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeLeaveSummaryReport.rdlc"); break;
                case "Employee Out Door Entries":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("OutDoorEntriesReport.rdlc"); break;
                case "Random Check Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeRandomCheckReport.rdlc"); break;
                case "Continuous Abnormality Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ContinuousAbnormalityReport.rdlc"); break;

                //Graph Reports 
                case "Employee Graph Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeGraph.rdlc"); break;
                case "Department Graph Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DepartmentGraph.rdlc"); break;
                case "Company Graph Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("CompanyGraph.rdlc"); break;

                //Memo Reports
                case "GenerateMemoSummary":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("GenerateMemoSummary.rdlc"); break;
                case "GenerateMemoIndividual":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("GenerateMemoIndividual.rdlc"); break;

                //Employee Reports
                case "Employee Details Report(Working)":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeDetails_Reports.rdlc"); break;
                case "Employee Details Report(Resigned)":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeDetails_Reports.rdlc"); break;
                case "Employee Head Count Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("EmployeeHeadCountReport.rdlc"); break;

                //Customize Report for Employee Share Entries 
                case "Employee Customize Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_CustomizeReport.rdlc"); break;

                //Classified Aggregate Report
                case "Classified Aggregate Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ClassifiedAggregateReport.rdlc"); break;

                //MultiShift Attendance
                case "Daily Attendance Multi Shift Detailed Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendanceMultiShift_DetailedReport.rdlc"); break;
                case "Daily Attendance Multi Shift Basic Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendanceMultiShift_BasicReport.rdlc"); break;
                case "Daily Attendance Multi Shift Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendanceMultiShiftReport.rdlc"); break;
                case "Present\\Absent Count – Daily":
                    // These three cases build the path from the application root plus Reports/
                    // instead of using MapPath.
                    ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/MultiShiftDailyAttendance_PresentCountReport.rdlc"; break;
                case "Present\\Absent Count – Weekly":
                    ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/MultiShiftWeeklyPresentAbsentCountReport.rdlc"; break;
                case "Present\\Absent Count – Monthly":
                    ReportViewer1.LocalReport.ReportPath = AppDomain.CurrentDomain.BaseDirectory + "Reports/MultiShiftMonthlyPresentAbsentCountReport.rdlc"; break;

                case "WeeklyOff Holiday Present Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("WeeklyOffHolidayPresentReport.rdlc"); break;
                case "Shift Group Wise Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ShiftGroupWiseMultiShiftReport.rdlc"); break;

                case "Form J Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("FormJReport.rdlc"); break;

                case "Muster Roll Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MusterRoleReport.rdlc"); break;

                case "Daily Indiviual Attendance":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ClientCustomiseReport/DailyIndiviualAttendanceReport.rdlc"); break;

                case "Activity Summary Monthly":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ClientCustomiseReport/ActivitySummaryMonthly.rdlc"); break;

                // Client Customise Report
                case "Staff Monthly Attendance":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ClientCustomiseReport/StaffMonthlyAttendanceReport.rdlc"); break;
                case "Labour Summary by Site":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ClientCustomiseReport/LabourSummarybySite.rdlc"); break;

                case "Staff Labour":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ClientCustomiseReport/StaffLabourReport.rdlc"); break;

                case "Payroll Labour":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("ClientCustomiseReport/PayrollLabourReport.rdlc"); break;
                case "GeoDistanceReport":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("GeoDistanceReport.rdlc"); break;
                case "Monthly Late Punching Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyLatePunchingReport.rdlc"); break;
                

                case "Multi Shift Monthly Basic Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyAttendanceMultiShift_BasicReport.rdlc"); break;

                //Canteen Reports
                case "Canteen Daily Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("WorkCodeCountDailyReport.rdlc"); break;
                case "Canteen Monthly Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("WorkCodeCountMonthlyReport.rdlc"); break;

                case "Canteen Timing wise Count":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("CanteenTimingwiseCount.rdlc"); break;
                case "Canteen Timing Wise Monthly Count":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("CanteenTimingwiseMonthlyCount.rdlc"); break;
                case "Canteen Timing wise Count for Location":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("CanteenTimingwiseCount_Location.rdlc"); break;
                case "Canteen Timing Wise Monthly Count for Location":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("CanteenTimingwiseMonthlyCount_Location.rdlc"); break;

                case "Work Duration Report":
                    // Uses the same layout as Monthly Period Wise Detailed Report.
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MonthlyWorkingPeriodReport.rdlc"); break;

                case "Multi Week Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("MultiWeekReport.rdlc"); break;

                case "Temperature Log Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("LogTempereatureReport.rdlc"); break;

                case "Labour Report":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("DailyAttendance_LabourReport.rdlc"); break;
                case "Canteen Device Group Wise":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("CanteenDeviceGroupWise.rdlc"); break;
                case "Canteen Device Group Wise Monthly":
                    ReportViewer1.LocalReport.ReportPath = Server.MapPath("CanteenDeviceGroupWiseMonthly.rdlc"); break;
            }


            //Department Wise Reports
            if (objGlobalReportViewerClass.objReportParameter != null && objGlobalReportViewerClass.objReportParameter.Values[0].Equals("Department Wise"))
            {
                // Four daily layouts have department and location variants. With Values[0] equal
                // to Department Wise, ForDepartment is inserted before the extension, so
                // DailyAttendance_BasicReport.rdlc becomes
                // DailyAttendance_BasicReportForDepartment.rdlc. The daily and monthly name lists
                // do not overlap and Values[0] holds a single text, so at most one suffix is ever
                // added.
                if (objGlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report Employee Wise") || objGlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report Employee Wise"))
                {
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForDepartment.rdlc");
                }
            }
            // The same four daily reports, with ForLocation when Values[0] is Location Wise.
            if (objGlobalReportViewerClass.objReportParameter != null && objGlobalReportViewerClass.objReportParameter.Values[0].Equals("Location Wise"))
            {
                if (objGlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Daily Basic Attendance Report Employee Wise") || objGlobalReportViewerClass.ReportName.Equals("Daily Detailed Attendance Report Employee Wise"))
                {
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForLocation.rdlc");
                }
            }

            string Monthlynamecheck;
            if (objGlobalReportViewerClass.objReportParameter != null && objGlobalReportViewerClass.objReportParameter.Values[0].Equals("Employee Wise"))
            {
                // Employee variants cover seven monthly reports, including both OT summaries; all
                // but the monthly basic report always take the ForEmployee suffix.
                if (objGlobalReportViewerClass.ReportName.Equals("Monthly Summary Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly WorkDuration Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly Basic Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly Detailed Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly Period Wise Report") || objGlobalReportViewerClass.ReportName.Equals("OT Summary Report") || objGlobalReportViewerClass.ReportName.Equals("OT1 OT2 Summary Report"))
                {
                    if (objGlobalReportViewerClass.ReportName.Equals("Monthly Basic Attendance Report"))
                    {
                        // For the monthly basic report, a MonthlyBasicReportName setting that is
                        // not blank replaces the whole path with that file, mapped from this
                        // page's folder. A blank setting falls back to the ForEmployee variant.
                        Monthlynamecheck = objSettingsDAL.GetSettingsScalerStr("MasterSettings", "MonthlyBasicReportName", "");

                        if (!string.IsNullOrWhiteSpace(Monthlynamecheck))
                        {
                            ReportViewer1.LocalReport.ReportPath = Server.MapPath(Monthlynamecheck);
                        }
                        else
                        {
                            ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForEmployee.rdlc");
                        }

                    }
                    else
                    {
                        ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForEmployee.rdlc");
                    }
                }
            }

            // Department and location variants exist only for four monthly reports, a shorter list
            // than the employee one.
            if (objGlobalReportViewerClass.objReportParameter != null && objGlobalReportViewerClass.objReportParameter.Values[0].Equals("Department Wise"))
            {
                if (objGlobalReportViewerClass.ReportName.Equals("Monthly Summary Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly WorkDuration Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly Basic Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly Detailed Attendance Report"))
                {
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForDepartment.rdlc");
                }
            }
            if (objGlobalReportViewerClass.objReportParameter != null && objGlobalReportViewerClass.objReportParameter.Values[0].Equals("Location Wise"))
            {
                if (objGlobalReportViewerClass.ReportName.Equals("Monthly Summary Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly WorkDuration Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly Basic Attendance Report") || objGlobalReportViewerClass.ReportName.Equals("Monthly Detailed Attendance Report"))
                {
                    ReportViewer1.LocalReport.ReportPath = ReportViewer1.LocalReport.ReportPath.Replace(".rdlc", "ForLocation.rdlc");
                }
            }


            // Cleared first so that only this report's sources remain. Each source is added only
            // when its loader set it, and its name must match a dataset name in the chosen layout.
            ReportViewer1.LocalReport.DataSources.Clear();

            // Lets layouts show external images and working hyperlinks.
            ReportViewer1.LocalReport.EnableExternalImages = true;
            ReportViewer1.LocalReport.EnableHyperlinks = true;
            if (objGlobalReportViewerClass.ReportDataSource1 != null)
            {
                ReportViewer1.LocalReport.DataSources.Add(objGlobalReportViewerClass.ReportDataSource1);
            }
            if (objGlobalReportViewerClass.ReportDataSource2 != null)
            {
                ReportViewer1.LocalReport.DataSources.Add(objGlobalReportViewerClass.ReportDataSource2);
            }

            // Most parameters are collected here and sent together in one call near the end. A few
            // are set on their own as they are met.
            var lstReportParameter = new List<Microsoft.Reporting.WebForms.ReportParameter>();
            if (objGlobalReportViewerClass.objReportParameter != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.objReportParameter);
            }
            // Only DailyCustomizeReport2Name receives the six extra parameters, each in its own
            // SetParameters call. Neither loader above assigns these properties.
            if (objGlobalReportViewerClass.ReportName == "DailyCustomizeReport2Name")
            {
                if (objGlobalReportViewerClass.ReportParameter1 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.ReportParameter1);
                }
                if (objGlobalReportViewerClass.ReportParameter2 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.ReportParameter2);
                }
                if (objGlobalReportViewerClass.ReportParameter3 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.ReportParameter3);
                }
                if (objGlobalReportViewerClass.ReportParameter4 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.ReportParameter4);
                }
                if (objGlobalReportViewerClass.ReportParameter5 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.ReportParameter5);
                }
                if (objGlobalReportViewerClass.ReportParameter6 != null)
                {
                    ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.ReportParameter6);
                }
            }


            // Header parameters are added only when set. Each loader restores a different subset,
            // so the list can differ between the session path and the file path.
            if (objGlobalReportViewerClass.RpEmployeeHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpEmployeeHeaderText);
            }
            if (objGlobalReportViewerClass.RpEmpCodeHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpEmpCodeHeaderText);
            }
            // Set only by the file loader.
            if (objGlobalReportViewerClass.RpEmpNameHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpEmpNameHeaderText);
            }
            if (objGlobalReportViewerClass.RpCompanyHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpCompanyHeaderText);
            }
            if (objGlobalReportViewerClass.RpDepartmentHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpDepartmentHeaderText);
            }
            if (objGlobalReportViewerClass.RpCategoryHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpCategoryHeaderText);
            }
            if (objGlobalReportViewerClass.RpTeamHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpTeamHeaderText);
            }
            // The grade header is set directly rather than through the list.
            if (objGlobalReportViewerClass.RpGradeHeaderText != null)
            {
                ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.RpGradeHeaderText);
            }
            if (objGlobalReportViewerClass.RpEmploymentTypeHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpEmploymentTypeHeaderText);
            }
            if (objGlobalReportViewerClass.RpDesignationHeaderText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpDesignationHeaderText);
            }
            // Set only by the session loader.
            if (objGlobalReportViewerClass.RpLatePunchTimeDiffText != null)
            {
                lstReportParameter.Add(objGlobalReportViewerClass.RpLatePunchTimeDiffText);
            }

            //For Leave
            if (objGlobalReportViewerClass.objReportParameterList != null)
            {
                // The parameter list for leave reports is applied on its own, before the collected
                // list.
                ReportViewer1.LocalReport.SetParameters(objGlobalReportViewerClass.objReportParameterList);
            }

            // SetParameters works against the loaded report definition, so it runs only after the
            // path is final. An empty list is not sent.
            if (lstReportParameter.Count > 0)
            {
                ReportViewer1.LocalReport.SetParameters(lstReportParameter);
            }
            // Called last, after path, data and parameters are in place, so the local report gives
            // up its sandbox application domain.
            ReportViewer1.LocalReport.ReleaseSandboxAppDomain();
        }
    }
    /// <summary>
    /// Hides the viewer's find controls, then shows them again if the user's permission list
    /// contains the id 84. Later ids do not turn them off again, so one match is enough.
    /// </summary>
    private void CheclLoginUserPermission()
    {
        eTimeMate_Library.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as eTimeMate_Library.ClassObj.SystemUser;
        ReportViewer1.ShowFindControls = false;

        foreach (int intPermission in objSystemUser.PermissionIds)
        {
            // Each id is cast to short before it is compared with the case label.
            switch ((short)intPermission)
            {
                case 84:
                    ReportViewer1.ShowFindControls = true;
                    break;
            }
        }
    }
}
