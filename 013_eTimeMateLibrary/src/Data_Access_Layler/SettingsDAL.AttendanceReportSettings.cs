/*
 * Reads report-layout settings from the database and turns them into either typed settings objects
 * or one-column tables of selected values, plus thin wrappers that run SQL through the inherited
 * DatabaseGlobal helpers. Each reader runs a select-all query, looks only at the first returned
 * row, and treats a table with no rows as nothing configured. The typed readers copy column values
 * into ExcelAttendanceLogs_Report or ExcelDeviceLogs_Report and fill in fallbacks for null or
 * absent optional columns. The DataTable readers keep, in column order Field1 to Field41, only
 * values whose lowercase text contains "true$". None of these methods reads or writes instance
 * fields, so each call queries the database again.
 */
using eTimeMate;
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Linq;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class SettingsDAL : DatabaseGlobal
    {
        #region ATTENDANCE LOG REPORT PART 

        /// <summary>
        /// GET ATTENDANCE LOGS SETTINGS FROM DATABASE
        /// </summary>
        public ExcelAttendanceLogs_Report GetAttendanceCustomizeReportSettingsDetails()
        {
            // Created before the query so that an empty settings table still yields a non-null
            // object, whose properties then hold whatever the ExcelAttendanceLogs_Report
            // constructor and initializers give them.
            ExcelAttendanceLogs_Report LogsTable = new ExcelAttendanceLogs_Report();
            // Selects every row, but only row 0 is ever read; any further rows are ignored, so the
            // layout in effect lives in a single row.
            string strSQL = "select * from ExcelAttendanceLogs_Report";
            // Called with the query alone; the DataTable reader below also passes an account name
            // to the same helper.
            DataTable dt = eTime_ReturnDataTable(strSQL);
            // Field1 is copied inside this guard, before the empty-table check. Both checks test
            // the same count, so the result is the same as reading it after the early return.
            if (dt.Rows.Count > 0)
            {
                // Uses ToString rather than a cast, so a DBNull value becomes an empty string
                // instead of throwing.
                LogsTable.Field1 = dt.Rows[0]["Field1"].ToString();
            }
            // With no rows the method returns the object as constructed. None of the fallback
            // formats set further down ("dd-MMM-yyyy", "csv", "Comma" and so on) are applied in
            // this case, so callers must cope with the constructor's values.
            if (dt.Rows.Count == 0)
            {
                // The source table is released on this early path as well as on the normal path at
                // the end.
                dt.Dispose();
                return LogsTable;
            }
            // Row 0 exists from here on. Fields 2 to 33 are read without a column check, so if any
            // of these columns is absent the DataTable indexer throws ArgumentException and the
            // exception leaves the method. A NULL value gives an empty string through ToString.
            LogsTable.Field2 = dt.Rows[0]["Field2"].ToString();
            LogsTable.Field3 = dt.Rows[0]["Field3"].ToString();
            LogsTable.Field4 = dt.Rows[0]["Field4"].ToString();
            LogsTable.Field5 = dt.Rows[0]["Field5"].ToString();
            LogsTable.Field6 = dt.Rows[0]["Field6"].ToString();
            LogsTable.Field7 = dt.Rows[0]["Field7"].ToString();
            LogsTable.Field8 = dt.Rows[0]["Field8"].ToString();
            LogsTable.Field9 = dt.Rows[0]["Field9"].ToString();
            LogsTable.Field10 = dt.Rows[0]["Field10"].ToString();
            LogsTable.Field11 = dt.Rows[0]["Field11"].ToString();
            LogsTable.Field12 = dt.Rows[0]["Field12"].ToString();
            LogsTable.Field13 = dt.Rows[0]["Field13"].ToString();
            LogsTable.Field14 = dt.Rows[0]["Field14"].ToString();
            LogsTable.Field15 = dt.Rows[0]["Field15"].ToString();
            LogsTable.Field16 = dt.Rows[0]["Field16"].ToString();
            LogsTable.Field17 = dt.Rows[0]["Field17"].ToString();
            LogsTable.Field18 = dt.Rows[0]["Field18"].ToString();
            LogsTable.Field19 = dt.Rows[0]["Field19"].ToString();
            LogsTable.Field20 = dt.Rows[0]["Field20"].ToString();
            LogsTable.Field21 = dt.Rows[0]["Field21"].ToString();
            LogsTable.Field22 = dt.Rows[0]["Field22"].ToString();
            LogsTable.Field23 = dt.Rows[0]["Field23"].ToString();
            LogsTable.Field24 = dt.Rows[0]["Field24"].ToString();
            LogsTable.Field25 = dt.Rows[0]["Field25"].ToString();
            LogsTable.Field26 = dt.Rows[0]["Field26"].ToString();
            LogsTable.Field27 = dt.Rows[0]["Field27"].ToString();
            LogsTable.Field28 = dt.Rows[0]["Field28"].ToString();
            LogsTable.Field29 = dt.Rows[0]["Field29"].ToString();
            LogsTable.Field30 = dt.Rows[0]["Field30"].ToString();
            LogsTable.Field31 = dt.Rows[0]["Field31"].ToString();
            LogsTable.Field32 = dt.Rows[0]["Field32"].ToString();
            LogsTable.Field33 = dt.Rows[0]["Field33"].ToString();
            // Fields 34 to 41 map DBNull to an empty string explicitly, which is the same result a
            // NULL gives for fields 2 to 33. Unlike the try blocks below, a missing column still
            // throws.
            LogsTable.Field34 = dt.Rows[0]["Field34"] == System.DBNull.Value ? "" : dt.Rows[0]["Field34"].ToString();
            LogsTable.Field35 = dt.Rows[0]["Field35"] == System.DBNull.Value ? "" : dt.Rows[0]["Field35"].ToString();
            LogsTable.Field36 = dt.Rows[0]["Field36"] == System.DBNull.Value ? "" : dt.Rows[0]["Field36"].ToString();
            LogsTable.Field37 = dt.Rows[0]["Field37"] == System.DBNull.Value ? "" : dt.Rows[0]["Field37"].ToString();
            LogsTable.Field38 = dt.Rows[0]["Field38"] == System.DBNull.Value ? "" : dt.Rows[0]["Field38"].ToString();
            LogsTable.Field39 = dt.Rows[0]["Field39"] == System.DBNull.Value ? "" : dt.Rows[0]["Field39"].ToString();
            LogsTable.Field40 = dt.Rows[0]["Field40"] == System.DBNull.Value ? "" : dt.Rows[0]["Field40"].ToString();
            LogsTable.Field41 = dt.Rows[0]["Field41"] == System.DBNull.Value ? "" : dt.Rows[0]["Field41"].ToString();
            // FileNameFormat, PrefixText and FileExtension are read without a guard, so these
            // columns must exist for the method to return.
            LogsTable.FileNameFormat = dt.Rows[0]["FileNameFormat"].ToString();

            // Convert.ToBoolean accepts a bit or bool value, or the strings "True" and "False" in
            // any case. DBNull raises InvalidCastException, text such as "1" or "yes" raises
            // FormatException, and a missing column raises ArgumentException. All three land in
            // the catch. Example: a stored "TRUE" gives true; a stored NULL gives false.
            try
            {
                LogsTable.IsPrefixText = Convert.ToBoolean(dt.Rows[0]["IsPrefixText"]);
            }
            catch (Exception ex)
            {
                // Every failure to read or convert the flag means no prefix.
                LogsTable.IsPrefixText = false;
            }

            // Read without a guard, like FileNameFormat. If this column or FileExtension is
            // missing, the exception leaves the method after earlier properties were set on an
            // object the caller never receives.
            LogsTable.PrefixText = dt.Rows[0]["PrefixText"].ToString();
            LogsTable.FileExtension = dt.Rows[0]["FileExtension"].ToString();
            // From here each optional column sits in a try block. A database that lacks the
            // column, which makes the indexer throw, still yields a usable object. For most of
            // these properties NULL and absent fall back to the same literal.
            try
            {
                // When the column is NULL or absent, the default is day, abbreviated month name
                // and four-digit year, joined by hyphens. Stored text is passed through as-is and
                // is not checked as a .NET format string here.
                LogsTable.AttDateFormat = dt.Rows[0]["AttDateFormat"] == System.DBNull.Value ? "dd-MMM-yyyy" : dt.Rows[0]["AttDateFormat"].ToString();
            }
            catch (Exception ex)
            {
                // Reached when the AttDateFormat column does not exist, giving the same value as a
                // NULL.
                LogsTable.AttDateFormat = "dd-MMM-yyyy";
            }
            try
            {
                // The in and out timestamp formats default to day-month-year with 24-hour hours,
                // minutes and seconds. Each has its own try, so one can come from the row while
                // the other falls back.
                LogsTable.InDateTimeFormat = dt.Rows[0]["InDateTimeFormat"] == System.DBNull.Value ? "dd-MM-yyyy HH:mm:ss" : dt.Rows[0]["InDateTimeFormat"].ToString();
            }
            catch (Exception ex)
            {
                // A missing InDateTimeFormat column gets the same format as a NULL.
                LogsTable.InDateTimeFormat = "dd-MM-yyyy HH:mm:ss";
            }
            try
            {
                // Same fallback as the in-time format, read independently of it.
                LogsTable.OutDateTimeFormat = dt.Rows[0]["OutDateTimeFormat"] == System.DBNull.Value ? "dd-MM-yyyy HH:mm:ss" : dt.Rows[0]["OutDateTimeFormat"].ToString();
            }
            catch (Exception ex)
            {
                // The absent-column case for the out format matches its NULL case.
                LogsTable.OutDateTimeFormat = "dd-MM-yyyy HH:mm:ss";
            }
            try
            {
                // The starting number is kept as text, and NULL gives "0". The catch is empty, so
                // when the column is missing SlNoStartFrom keeps its constructed value rather than
                // "0".
                LogsTable.SlNoStartFrom = dt.Rows[0]["SlNoStartFrom"] == System.DBNull.Value ? "0" : dt.Rows[0]["SlNoStartFrom"].ToString();
            }
            catch (Exception ex)
            {
            }
            // FileExtention and FieldSeprator, spelled as the columns are, share one try. If
            // FileExtention is missing, neither property is set. If only FieldSeprator is missing,
            // FileExtention keeps the value just read and FieldSeprator keeps its constructed
            // value. These properties are separate from the FileExtension property read earlier.
            try
            {
                // NULL gives "csv".
                LogsTable.FileExtention = dt.Rows[0]["FileExtention"] == System.DBNull.Value ? "csv" : dt.Rows[0]["FileExtention"].ToString();
                // NULL gives the text "Comma", a word rather than a separator character.
                LogsTable.FieldSeprator = dt.Rows[0]["FieldSeprator"] == System.DBNull.Value ? "Comma" : dt.Rows[0]["FieldSeprator"].ToString();
            }
            catch (Exception ex)
            {

            }
            // The in/out null texts share one try, and its catch resets both to empty. A missing
            // AttOutTimeNullValue column therefore also throws away an AttInTimeNullValue that was
            // read successfully.
            try
            {
                LogsTable.AttInTimeNullValue = dt.Rows[0]["AttInTimeNullValue"] == System.DBNull.Value ? "" : dt.Rows[0]["AttInTimeNullValue"].ToString();
                LogsTable.AttOutTimeNullValue = dt.Rows[0]["AttOutTimeNullValue"] == System.DBNull.Value ? "" : dt.Rows[0]["AttOutTimeNullValue"].ToString();
            }
            catch (Exception ex)
            {
                // Both are reset together, even when the first assignment in the try had already
                // succeeded.
                LogsTable.AttInTimeNullValue = "";
                LogsTable.AttOutTimeNullValue = "";
            }

            // Same pairing rule for the field-level null texts: either both come from the row,
            // with NULL giving empty, or both become empty if either column is missing.
            try
            {
                LogsTable.AttInTimeFieldNullValue = dt.Rows[0]["AttInTimeFieldNullValue"] == System.DBNull.Value ? "" : dt.Rows[0]["AttInTimeFieldNullValue"].ToString();
                LogsTable.AttOutTimeFieldNullValue = dt.Rows[0]["AttOutTimeFieldNullValue"] == System.DBNull.Value ? "" : dt.Rows[0]["AttOutTimeFieldNullValue"].ToString();
            }
            catch (Exception ex)
            {
                // Resetting both keeps the pair consistent when only one of the two columns
                // exists.
                LogsTable.AttInTimeFieldNullValue = "";
                LogsTable.AttOutTimeFieldNullValue = "";
            }

            // Three columns share one try, and a missing column at any position resets all three
            // to empty, including values already read. Example: LateByNullValue holds "-",
            // EarlyByNullValue holds "x", and the WorkDurationNullValue column is absent; the
            // result is three empty strings.
            try
            {
                LogsTable.LateByNullValue = dt.Rows[0]["LateByNullValue"] == System.DBNull.Value ? "" : dt.Rows[0]["LateByNullValue"].ToString();
                LogsTable.EarlyByNullValue = dt.Rows[0]["EarlyByNullValue"] == System.DBNull.Value ? "" : dt.Rows[0]["EarlyByNullValue"].ToString();
                LogsTable.WorkDurationNullValue = dt.Rows[0]["WorkDurationNullValue"] == System.DBNull.Value ? "" : dt.Rows[0]["WorkDurationNullValue"].ToString();
            }
            catch (Exception ex)
            {
                LogsTable.LateByNullValue = "";
                LogsTable.EarlyByNullValue = "";
                LogsTable.WorkDurationNullValue = "";
            }
            // Only reached when row 0 existed. Every value has already been copied into strings
            // and a boolean, so the source table is no longer needed.
            dt.Dispose();
            return LogsTable;
        }

        /// <summary>
        /// GET ATTENDANCE LOGS SETTINGS DATATABLE
        /// </summary>
        public DataTable GetAttendanceCustomizeReportSettingsDetails_DataTable(string CloudAccountName = "")
        {
            // Result shape: one untyped column named Field and one row per selected setting value.
            // With no settings row, the table comes back with the column and no rows.
            DataTable dtFieldHeader = new DataTable();
            dtFieldHeader.Columns.Add("Field");
            string strSQL = "select * from ExcelAttendanceLogs_Report";
            // CloudAccountName is forwarded to the shared query helper. Callers that omit it send
            // the empty-string default, and the helper decides what that means.
            DataTable dt = eTime_ReturnDataTable(strSQL, CloudAccountName);
            // Only row 0 is examined; other rows in the settings table play no part.
            if (dt.Rows.Count > 0)
            {
                String strField1 = dt.Rows[0]["Field1"].ToString();
                // Selection test: the value is lowercased and searched for the substring "true$"
                // anywhere, so "True$", "TRUE$" and text with "true$" in the middle all qualify.
                // "True" without the dollar sign, an empty string or a NULL column do not. The
                // added row keeps the original casing. Example: "Name$TRUE$" lowercases to
                // "name$true$", contains the marker, and is added unchanged.
                if (strField1.ToLower().Contains("true$"))
                {
                    // The whole stored value is added, not only the part after the marker, so
                    // callers get the full text to split or parse themselves.
                    dtFieldHeader.Rows.Add(strField1);
                }
                // Each following block repeats the test for the next column. Rows therefore appear
                // in column order Field1 to Field41, and two columns holding the same text produce
                // two identical rows.
                var strField2 = dt.Rows[0]["Field2"].ToString();
                if (strField2.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField2);
                }
                // Every FieldN column from 1 to 41 must exist. A missing one makes the indexer
                // throw ArgumentException, and the partly filled result is not returned.
                var strField3 = dt.Rows[0]["Field3"].ToString();
                if (strField3.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField3);
                }
                var strField4 = dt.Rows[0]["Field4"].ToString();
                if (strField4.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField4);
                }
                var strField5 = dt.Rows[0]["Field5"].ToString();
                if (strField5.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField5);
                }
                var strField6 = dt.Rows[0]["Field6"].ToString();
                if (strField6.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField6);
                }
                var strField7 = dt.Rows[0]["Field7"].ToString();
                if (strField7.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField7);
                }
                var strField8 = dt.Rows[0]["Field8"].ToString();
                if (strField8.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField8);
                }
                var strField9 = dt.Rows[0]["Field9"].ToString();
                if (strField9.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField9);
                }
                var strField10 = dt.Rows[0]["Field10"].ToString();
                if (strField10.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField10);
                }
                var strField11 = dt.Rows[0]["Field11"].ToString();
                if (strField11.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField11);
                }
                var strField12 = dt.Rows[0]["Field12"].ToString();
                if (strField12.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField12);
                }
                var strField13 = dt.Rows[0]["Field13"].ToString();
                if (strField13.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField13);
                }
                var strField14 = dt.Rows[0]["Field14"].ToString();
                if (strField14.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField14);
                }
                // The selection rule is the same for each column; changing it means changing every
                // block, and the matching blocks in the two mail readers.
                var strField15 = dt.Rows[0]["Field15"].ToString();
                if (strField15.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField15);
                }
                var strField16 = dt.Rows[0]["Field16"].ToString();
                if (strField16.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField16);
                }
                var strField17 = dt.Rows[0]["Field17"].ToString();
                if (strField17.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField17);
                }
                var strField18 = dt.Rows[0]["Field18"].ToString();
                if (strField18.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField18);
                }
                var strField19 = dt.Rows[0]["Field19"].ToString();
                if (strField19.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField19);
                }
                var strField20 = dt.Rows[0]["Field20"].ToString();
                if (strField20.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField20);
                }
                var strField21 = dt.Rows[0]["Field21"].ToString();
                if (strField21.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField21);
                }
                var strField22 = dt.Rows[0]["Field22"].ToString();
                if (strField22.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField22);
                }
                var strField23 = dt.Rows[0]["Field23"].ToString();
                if (strField23.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField23);
                }
                var strField24 = dt.Rows[0]["Field24"].ToString();
                if (strField24.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField24);
                }
                var strField25 = dt.Rows[0]["Field25"].ToString();
                if (strField25.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField25);
                }
                var strField26 = dt.Rows[0]["Field26"].ToString();
                if (strField26.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField26);
                }
                var strField27 = dt.Rows[0]["Field27"].ToString();
                if (strField27.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField27);
                }
                var strField28 = dt.Rows[0]["Field28"].ToString();
                if (strField28.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField28);
                }
                var strField29 = dt.Rows[0]["Field29"].ToString();
                if (strField29.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField29);
                }
                var strField30 = dt.Rows[0]["Field30"].ToString();
                if (strField30.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField30);
                }
                var strField31 = dt.Rows[0]["Field31"].ToString();
                if (strField31.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField31);
                }
                var strField32 = dt.Rows[0]["Field32"].ToString();
                if (strField32.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField32);
                }
                var strField33 = dt.Rows[0]["Field33"].ToString();
                if (strField33.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField33);
                }
                // Fields 34 to 41 are read here without the DBNull check the typed reader uses. A
                // NULL still yields an empty string, which never contains the marker, so such
                // fields are simply skipped.
                var strField34 = dt.Rows[0]["Field34"].ToString();
                if (strField34.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField34);
                }
                var strField35 = dt.Rows[0]["Field35"].ToString();
                if (strField35.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField35);
                }
                var strField36 = dt.Rows[0]["Field36"].ToString();
                if (strField36.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField36);
                }
                var strField37 = dt.Rows[0]["Field37"].ToString();
                if (strField37.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField37);
                }
                var strField38 = dt.Rows[0]["Field38"].ToString();
                if (strField38.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField38);
                }
                var strField39 = dt.Rows[0]["Field39"].ToString();
                if (strField39.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField39);
                }
                var strField40 = dt.Rows[0]["Field40"].ToString();
                if (strField40.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField40);
                }
                var strField41 = dt.Rows[0]["Field41"].ToString();
                if (strField41.ToLower().Contains("true$"))
                {
                    // The last column checked is Field41. The number of result rows is between
                    // zero and forty-one.
                    dtFieldHeader.Rows.Add(strField41);
                }             
            }
            // DataTable.Dispose does not clear Rows or Columns, so the caller still receives the
            // collected rows after this call.
            dtFieldHeader.Dispose();
            return dtFieldHeader;
        }

        /// <summary>
        /// GET ATTENDANCE LOGS SETTNIGS FROM DATABASE FOR SEND IN MAIL
        /// </summary>
        public DataTable GetAttendanceSendInMailDetails_DataTable()
        { 
            // Same filtering as the attendance-log reader, applied to the SendAttendanceLogsMail
            // table. This overload queries without an account name; the overload below passes one.
            DataTable dtFieldHeader = new DataTable();
            dtFieldHeader.Columns.Add("Field");
            string strSQL = "select * from SendAttendanceLogsMail";
            // Uses the single-argument form of the helper, as the typed readers do.
            DataTable dt = eTime_ReturnDataTable(strSQL);
            // Only row 0 is used. An empty mail-settings table returns the one-column table with
            // no rows.
            if (dt.Rows.Count > 0)
            {
                String strField1 = dt.Rows[0]["Field1"].ToString();
                // Lowercase substring search for "true$", as in the report reader. Values without
                // the marker, including NULLs read as empty strings, are left out.
                if (strField1.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField1);
                }
                // Columns are tested one after another, so the result keeps Field1 to Field41
                // order and keeps duplicates.
                var strField2 = dt.Rows[0]["Field2"].ToString();
                if (strField2.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField2);
                }
                var strField3 = dt.Rows[0]["Field3"].ToString();
                if (strField3.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField3);
                }
                var strField4 = dt.Rows[0]["Field4"].ToString();
                if (strField4.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField4);
                }
                var strField5 = dt.Rows[0]["Field5"].ToString();
                if (strField5.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField5);
                }
                var strField6 = dt.Rows[0]["Field6"].ToString();
                if (strField6.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField6);
                }
                var strField7 = dt.Rows[0]["Field7"].ToString();
                if (strField7.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField7);
                }
                var strField8 = dt.Rows[0]["Field8"].ToString();
                if (strField8.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField8);
                }
                var strField9 = dt.Rows[0]["Field9"].ToString();
                if (strField9.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField9);
                }
                var strField10 = dt.Rows[0]["Field10"].ToString();
                if (strField10.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField10);
                }
                var strField11 = dt.Rows[0]["Field11"].ToString();
                if (strField11.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField11);
                }
                var strField12 = dt.Rows[0]["Field12"].ToString();
                if (strField12.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField12);
                }
                var strField13 = dt.Rows[0]["Field13"].ToString();
                if (strField13.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField13);
                }
                var strField14 = dt.Rows[0]["Field14"].ToString();
                if (strField14.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField14);
                }
                var strField15 = dt.Rows[0]["Field15"].ToString();
                if (strField15.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField15);
                }
                var strField16 = dt.Rows[0]["Field16"].ToString();
                if (strField16.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField16);
                }
                var strField17 = dt.Rows[0]["Field17"].ToString();
                if (strField17.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField17);
                }
                var strField18 = dt.Rows[0]["Field18"].ToString();
                if (strField18.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField18);
                }
                var strField19 = dt.Rows[0]["Field19"].ToString();
                if (strField19.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField19);
                }
                var strField20 = dt.Rows[0]["Field20"].ToString();
                if (strField20.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField20);
                }
                var strField21 = dt.Rows[0]["Field21"].ToString();
                if (strField21.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField21);
                }
                var strField22 = dt.Rows[0]["Field22"].ToString();
                if (strField22.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField22);
                }
                var strField23 = dt.Rows[0]["Field23"].ToString();
                if (strField23.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField23);
                }
                var strField24 = dt.Rows[0]["Field24"].ToString();
                if (strField24.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField24);
                }
                var strField25 = dt.Rows[0]["Field25"].ToString();
                if (strField25.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField25);
                }
                var strField26 = dt.Rows[0]["Field26"].ToString();
                if (strField26.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField26);
                }
                var strField27 = dt.Rows[0]["Field27"].ToString();
                if (strField27.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField27);
                }
                var strField28 = dt.Rows[0]["Field28"].ToString();
                if (strField28.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField28);
                }
                var strField29 = dt.Rows[0]["Field29"].ToString();
                if (strField29.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField29);
                }
                var strField30 = dt.Rows[0]["Field30"].ToString();
                if (strField30.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField30);
                }
                var strField31 = dt.Rows[0]["Field31"].ToString();
                if (strField31.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField31);
                }
                var strField32 = dt.Rows[0]["Field32"].ToString();
                if (strField32.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField32);
                }
                var strField33 = dt.Rows[0]["Field33"].ToString();
                if (strField33.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField33);
                }
                // Fields 34 to 41 follow the same rule with no special NULL handling, since an
                // empty string cannot match.
                var strField34 = dt.Rows[0]["Field34"].ToString();
                if (strField34.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField34);
                }
                var strField35 = dt.Rows[0]["Field35"].ToString();
                if (strField35.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField35);
                }
                var strField36 = dt.Rows[0]["Field36"].ToString();
                if (strField36.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField36);
                }
                var strField37 = dt.Rows[0]["Field37"].ToString();
                if (strField37.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField37);
                }
                var strField38 = dt.Rows[0]["Field38"].ToString();
                if (strField38.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField38);
                }
                var strField39 = dt.Rows[0]["Field39"].ToString();
                if (strField39.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField39);
                }
                var strField40 = dt.Rows[0]["Field40"].ToString();
                if (strField40.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField40);
                }
                // A missing FieldN column in this table throws out of the method, as in the report
                // reader.
                var strField41 = dt.Rows[0]["Field41"].ToString();
                if (strField41.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField41);
                }              
            }
            // The returned table remains readable; Dispose does not empty it.
            dtFieldHeader.Dispose();
            return dtFieldHeader;
        }
        /// <summary>
        /// Account-aware overload of the mail reader. Its logic is identical apart from forwarding
        /// AccountName, so the three DataTable readers only stay consistent if a change to the
        /// selection rule is made in all of them.
        /// </summary>
        public DataTable GetAttendanceSendInMailDetails_DataTable(string AccountName)
        {
            DataTable dtFieldHeader = new DataTable();
            dtFieldHeader.Columns.Add("Field");
            string strSQL = "select * from SendAttendanceLogsMail";
            // AccountName is passed unchanged; how it affects the query is decided by
            // eTime_ReturnDataTable.
            DataTable dt = eTime_ReturnDataTable(strSQL, AccountName);
            // No row gives an empty result table, not null, so callers can iterate without a null
            // check.
            if (dt.Rows.Count > 0)
            {
                String strField1 = dt.Rows[0]["Field1"].ToString();
                // Same marker test: "true$" anywhere in the lowercased value selects the original
                // text.
                if (strField1.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField1);
                }
                // The blocks run in column order, so result rows follow Field1 to Field41
                // regardless of their content.
                var strField2 = dt.Rows[0]["Field2"].ToString();
                if (strField2.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField2);
                }
                var strField3 = dt.Rows[0]["Field3"].ToString();
                if (strField3.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField3);
                }
                var strField4 = dt.Rows[0]["Field4"].ToString();
                if (strField4.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField4);
                }
                var strField5 = dt.Rows[0]["Field5"].ToString();
                if (strField5.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField5);
                }
                var strField6 = dt.Rows[0]["Field6"].ToString();
                if (strField6.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField6);
                }
                var strField7 = dt.Rows[0]["Field7"].ToString();
                if (strField7.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField7);
                }
                var strField8 = dt.Rows[0]["Field8"].ToString();
                if (strField8.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField8);
                }
                var strField9 = dt.Rows[0]["Field9"].ToString();
                if (strField9.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField9);
                }
                var strField10 = dt.Rows[0]["Field10"].ToString();
                if (strField10.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField10);
                }
                var strField11 = dt.Rows[0]["Field11"].ToString();
                if (strField11.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField11);
                }
                var strField12 = dt.Rows[0]["Field12"].ToString();
                if (strField12.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField12);
                }
                var strField13 = dt.Rows[0]["Field13"].ToString();
                if (strField13.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField13);
                }
                var strField14 = dt.Rows[0]["Field14"].ToString();
                if (strField14.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField14);
                }
                var strField15 = dt.Rows[0]["Field15"].ToString();
                if (strField15.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField15);
                }
                var strField16 = dt.Rows[0]["Field16"].ToString();
                if (strField16.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField16);
                }
                var strField17 = dt.Rows[0]["Field17"].ToString();
                if (strField17.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField17);
                }
                var strField18 = dt.Rows[0]["Field18"].ToString();
                if (strField18.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField18);
                }
                var strField19 = dt.Rows[0]["Field19"].ToString();
                if (strField19.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField19);
                }
                var strField20 = dt.Rows[0]["Field20"].ToString();
                if (strField20.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField20);
                }
                var strField21 = dt.Rows[0]["Field21"].ToString();
                if (strField21.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField21);
                }
                var strField22 = dt.Rows[0]["Field22"].ToString();
                if (strField22.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField22);
                }
                var strField23 = dt.Rows[0]["Field23"].ToString();
                if (strField23.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField23);
                }
                var strField24 = dt.Rows[0]["Field24"].ToString();
                if (strField24.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField24);
                }
                var strField25 = dt.Rows[0]["Field25"].ToString();
                if (strField25.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField25);
                }
                var strField26 = dt.Rows[0]["Field26"].ToString();
                if (strField26.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField26);
                }
                var strField27 = dt.Rows[0]["Field27"].ToString();
                if (strField27.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField27);
                }
                var strField28 = dt.Rows[0]["Field28"].ToString();
                if (strField28.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField28);
                }
                var strField29 = dt.Rows[0]["Field29"].ToString();
                if (strField29.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField29);
                }
                var strField30 = dt.Rows[0]["Field30"].ToString();
                if (strField30.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField30);
                }
                var strField31 = dt.Rows[0]["Field31"].ToString();
                if (strField31.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField31);
                }
                var strField32 = dt.Rows[0]["Field32"].ToString();
                if (strField32.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField32);
                }
                var strField33 = dt.Rows[0]["Field33"].ToString();
                if (strField33.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField33);
                }
                // Fields 34 to 41 are read the same way; NULL becomes empty and is skipped.
                var strField34 = dt.Rows[0]["Field34"].ToString();
                if (strField34.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField34);
                }
                var strField35 = dt.Rows[0]["Field35"].ToString();
                if (strField35.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField35);
                }
                var strField36 = dt.Rows[0]["Field36"].ToString();
                if (strField36.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField36);
                }
                var strField37 = dt.Rows[0]["Field37"].ToString();
                if (strField37.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField37);
                }
                var strField38 = dt.Rows[0]["Field38"].ToString();
                if (strField38.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField38);
                }
                var strField39 = dt.Rows[0]["Field39"].ToString();
                if (strField39.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField39);
                }
                var strField40 = dt.Rows[0]["Field40"].ToString();
                if (strField40.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField40);
                }
                // Field41 is the last column tested, the same range as the other two DataTable
                // readers.
                var strField41 = dt.Rows[0]["Field41"].ToString();
                if (strField41.ToLower().Contains("true$"))
                {
                    dtFieldHeader.Rows.Add(strField41);
                }              
            }
            // The rows collected above survive this call and are what the caller sees.
            dtFieldHeader.Dispose();
            return dtFieldHeader;
        }

        #endregion

        #region DEVICE LOG REPORT PART 
        /// <summary>
        /// GET DEVICE LOGS SETTINGS FROM DATABASE
        /// </summary>
        public ExcelDeviceLogs_Report GetDeviceLogsCustomizeReportSettingsDetails()
        {
            // The device-log reader mirrors the attendance reader on a smaller set: twelve fields
            // plus file-name, prefix, extension and separator settings.
            ExcelDeviceLogs_Report LogsTable = new ExcelDeviceLogs_Report();
            string strSQL = "select * from ExcelDeviceLogs_Report";
            DataTable dt = eTime_ReturnDataTable(strSQL);
            // Field1 is read before the empty check, as in the attendance reader; the early return
            // below makes this order harmless.
            if (dt.Rows.Count > 0)
            {
                LogsTable.Field1 = dt.Rows[0]["Field1"].ToString();
            }
            // An empty table returns the object as constructed, with no fallback values filled in.
            if (dt.Rows.Count == 0)
            {
                dt.Dispose();
                return LogsTable;
            }
            // Fields 2 to 12, FileNameFormat, PrefixText, FileExtension and FieldSeprator are all
            // read without a guard, so any missing column throws ArgumentException out of the
            // method. NULL gives an empty string.
            LogsTable.Field2 = dt.Rows[0]["Field2"].ToString();
            LogsTable.Field3 = dt.Rows[0]["Field3"].ToString();
            LogsTable.Field4 = dt.Rows[0]["Field4"].ToString();
            LogsTable.Field5 = dt.Rows[0]["Field5"].ToString();
            LogsTable.Field6 = dt.Rows[0]["Field6"].ToString();
            LogsTable.Field7 = dt.Rows[0]["Field7"].ToString();
            LogsTable.Field8 = dt.Rows[0]["Field8"].ToString();
            LogsTable.Field9 = dt.Rows[0]["Field9"].ToString();
            LogsTable.Field10 = dt.Rows[0]["Field10"].ToString();
            LogsTable.Field11 = dt.Rows[0]["Field11"].ToString();
            LogsTable.Field12 = dt.Rows[0]["Field12"].ToString();
            LogsTable.FileNameFormat = dt.Rows[0]["FileNameFormat"].ToString();

            // Same boolean rule as the attendance reader: only a convertible true value gives
            // true. NULL, unparsable text or a missing column give false.
            try
            {
                LogsTable.IsPrefixText = Convert.ToBoolean(dt.Rows[0]["IsPrefixText"]);
            }
            catch (Exception ex)
            {
                LogsTable.IsPrefixText = false;
            }

            LogsTable.PrefixText = dt.Rows[0]["PrefixText"].ToString();
            LogsTable.FileExtension = dt.Rows[0]["FileExtension"].ToString();
            // The property is FieldSeparator but the column is FieldSeprator, so renaming either
            // side breaks this mapping. There is no "Comma" fallback here: NULL becomes an empty
            // string.
            LogsTable.FieldSeparator = dt.Rows[0]["FieldSeprator"].ToString();
            // The source table is released once every value has been copied.
            dt.Dispose();
            return LogsTable;
        }
        #endregion                   

        /// <summary>
        /// Public pass-through so callers can run a statement through the inherited helper. The SQL
        /// text is sent as given, so any quoting of embedded values is up to the caller.
        /// </summary>
        public void ExecuteNonQuery(string strSQL)
        {
            eTime_ExecuteNonQuery(strSQL);
        }

        /// <summary>
        /// Delegates to the try/catch variant of the helper with an empty string as its second
        /// argument; that helper decides how a failure is reported.
        /// </summary>
        public void ExecuteNonQueryTryCatch(string strSQL)
        {
            eTime_ExecuteNonQueryWithTryCatch(strSQL, "");
        }

        /// <summary>
        /// Tells whether the OptionSettings table holds exactly one visible row for the given
        /// screen name.
        /// </summary>
        public bool LoadOptionSettings(string ScreeName)
        {
            // A null screen name becomes an empty string, and each single quote is doubled so the
            // name stays inside the SQL literal. Example: Att'Log is sent as 'Att''Log'. Only rows
            // with IsVisible=1 are counted.
            string strSQL = "Select Count (*) from OptionSettings Where ScreenName='" + (ScreeName ?? "").Replace("'", "''") + "' and IsVisible=1";
            // The test is equality with 1, not greater than zero. No matching row gives false, and
            // so do two or more visible rows for the same screen. Example: a count of 2 returns
            // false.
            if (eTime_ExecuteScalarInt(strSQL) == 1)
            {
                return true;
            }
            // Covers zero matches as well as duplicate visible rows.
            return false;
        }
    }
}
