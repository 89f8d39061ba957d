using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI.WebControls;

namespace eTimeMate_Library
{
    /// <summary>
    /// Static helpers shared by the data access classes, the payroll library and the web parts:
    /// date arithmetic, financial years, data row and table conversions, input checks, the
    /// stored-credential cipher, mail and SMS sending, and the byte buffers of the device
    /// protocols.
    /// </summary>
    public static class CommonFunction
    {
        #region Date differences

        /// <summary>
        /// Difference from Date1 to Date2 with Visual Basic's DateDiff rules: Second, Minute, Hour
        /// and Day count whole units of the elapsed time, truncated toward zero (23 hours is 0
        /// days); Month and Year count calendar boundaries (31 Dec to 1 Jan is 1 year). PreciseDay
        /// gives the elapsed days with their fraction. Date2 before Date1 gives a negative value.
        /// </summary>
        public static double DateDiff(DateInterval Interval, DateTime Date1, DateTime Date2)
        {
            TimeSpan span = Date2.Subtract(Date1);
            switch (Interval)
            {
                case DateInterval.Second:
                    return Math.Truncate(span.TotalSeconds);
                case DateInterval.Minute:
                    return Math.Truncate(span.TotalMinutes);
                case DateInterval.Hour:
                    return Math.Truncate(span.TotalHours);
                case DateInterval.Day:
                    return Math.Truncate(span.TotalDays);
                case DateInterval.PreciseDay:
                    return span.TotalDays;
                case DateInterval.Month:
                    return (Date2.Year - Date1.Year) * 12 + Date2.Month - Date1.Month;
                case DateInterval.Year:
                    return Date2.Year - Date1.Year;
                default:
                    throw new ArgumentOutOfRangeException(nameof(Interval));
            }
        }

        /// <summary>
        /// As DateDiff, with both dates given as text in any format Convert.ToDateTime reads.
        /// </summary>
        public static double DateDiff(DateInterval Interval, string Date1, string Date2)
        {
            return DateDiff(Interval, Convert.ToDateTime(Date1), Convert.ToDateTime(Date2));
        }

        /// <summary>
        /// As DateDiff, with the first date as text (a stored last-run time, say).
        /// </summary>
        public static double DateDiff(DateInterval Interval, string Date1, DateTime Date2)
        {
            return DateDiff(Interval, Convert.ToDateTime(Date1), Date2);
        }

        public static int DateDiff_int(DateInterval Interval, DateTime Date1, DateTime Date2)
        {
            return Convert.ToInt32(DateDiff(Interval, Date1, Date2));
        }

        public static int DateDiff_int(DateInterval Interval, string Date1, string Date2)
        {
            return Convert.ToInt32(DateDiff(Interval, Date1, Date2));
        }

        public static long DateDiff_Long(DateInterval Interval, DateTime Date1, DateTime Date2)
        {
            return Convert.ToInt64(DateDiff(Interval, Date1, Date2));
        }

        /// <summary>
        /// The exact difference: Second, Minute, Hour, Day and PreciseDay keep the fraction of
        /// the unit (36 hours is 1.5 days); Month and Year count calendar boundaries as in DateDiff.
        /// </summary>
        public static double ExcatDateDiff(DateInterval Interval, DateTime Date1, DateTime Date2)
        {
            TimeSpan span = Date2.Subtract(Date1);
            switch (Interval)
            {
                case DateInterval.Second:
                    return span.TotalSeconds;
                case DateInterval.Minute:
                    return span.TotalMinutes;
                case DateInterval.Hour:
                    return span.TotalHours;
                case DateInterval.Day:
                case DateInterval.PreciseDay:
                    return span.TotalDays;
                default:
                    return DateDiff(Interval, Date1, Date2);
            }
        }

        /// <summary>
        /// Minutes from StartTime to EndTime, both times of day such as "09:30" or "5:45 PM".
        /// </summary>
        public static double TimeDiff(string StartTime, string EndTime)
        {
            return DateDiff(DateInterval.Minute, Convert.ToDateTime(StartTime), Convert.ToDateTime(EndTime));
        }

        /// <summary>
        /// Days of a leave from FromDate to ToDate, both days counted, times LeaveStatus (1 for a
        /// full day, 0.5 for a half day): 10 to 12 March at 0.5 gives 1.5.
        /// </summary>
        public static double GetLeaveDays(string FromDate, string ToDate, string LeaveStatus)
        {
            return (DateDiff(DateInterval.Day, Convert.ToDateTime(FromDate).Date, Convert.ToDateTime(ToDate).Date) + 1) * Convert.ToDouble(LeaveStatus, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Which occurrence of its weekday in the month the date is, as text: the 2nd Saturday of
        /// a month gives "2". Week-off rules list these numbers, for example "2,4".
        /// </summary>
        public static string GetDateForWeekDay(DateTime Date)
        {
            return ((Date.Day - 1) / 7 + 1).ToString();
        }

        /// <summary>
        /// The current time at a UTC offset given in minutes, for example 330 for India.
        /// </summary>
        public static DateTime GetCurrentTimeByTimeZoneValue(int TimeZoneInMinutes)
        {
            return DateTime.UtcNow.AddMinutes(TimeZoneInMinutes);
        }

        /// <summary>
        /// Local time of a Unix time in milliseconds.
        /// </summary>
        public static DateTime UnixTimeMillisecondsToDateTime(long UnixTimeMilliseconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(UnixTimeMilliseconds).LocalDateTime;
        }

        /// <summary>
        /// Minutes of a time of day written as hours and minutes: "8.30", "8:30" and "0830" all
        /// give 510. Empty text gives 0.
        /// </summary>
        public static int ConvertDecimalToMinutes(string HoursMinutes)
        {
            string value = (HoursMinutes ?? "").Trim().Replace(":", ".");
            if (value == "" || value == ".")
            {
                return 0;
            }
            string hours, minutes;
            int dot = value.IndexOf('.');
            if (dot >= 0)
            {
                hours = value.Substring(0, dot);
                minutes = value.Substring(dot + 1);
            }
            else if (value.Length > 2)
            {
                hours = value.Substring(0, value.Length - 2);
                minutes = value.Substring(value.Length - 2);
            }
            else
            {
                hours = value;
                minutes = "0";
            }
            int h = string.IsNullOrWhiteSpace(hours) ? 0 : Convert.ToInt32(hours);
            int m = string.IsNullOrWhiteSpace(minutes) ? 0 : Convert.ToInt32(minutes.PadRight(2, '0').Substring(0, 2));
            return h * 60 + m;
        }

        /// <summary>
        /// A date read from import text, returned as yyyy-MM-dd. Text that is not a date throws,
        /// so importers can fall back to their default date.
        /// </summary>
        public static string StrToDateTime(string DateText)
        {
            return Convert.ToDateTime(DateText.Trim()).ToString("yyyy-MM-dd");
        }

        #endregion

        #region Financial and calendar years

        // The financial year runs from 1 April to 31 March and is named by the calendar year in
        // which it starts: financial year 2024 is 2024-04-01 to 2025-03-31. Dates come back as
        // yyyy-MM-dd text, which both SQL and Convert.ToDateTime read.

        public static string GetFinancialYearBeginDateByYear(int Year)
        {
            return GetFinancialYearBeginDateByYear_DateTime(Year).ToString("yyyy-MM-dd");
        }

        public static string GetFinancialYearBeginDateByYear(string Year)
        {
            return GetFinancialYearBeginDateByYear(Convert.ToInt32(Year));
        }

        public static string GetFinancialYearEndDateByYear(int Year)
        {
            return GetFinancialYearEndDate_DateTimeByYear(Year).ToString("yyyy-MM-dd");
        }

        public static string GetFinancialYearEndDateByYear(string Year)
        {
            return GetFinancialYearEndDateByYear(Convert.ToInt32(Year));
        }

        public static string GetFinancialYearEndYearDateByYear(int Year)
        {
            return GetFinancialYearEndDateByYear(Year);
        }

        public static string GetFinancialYearEndYearDateByYear(string Year)
        {
            return GetFinancialYearEndDateByYear(Convert.ToInt32(Year));
        }

        public static DateTime GetFinancialYearBeginDateByYear_DateTime(int Year)
        {
            return new DateTime(Year, 4, 1);
        }

        public static DateTime GetFinancialYearEndDate_DateTimeByYear(int Year)
        {
            return new DateTime(Year + 1, 3, 31);
        }

        public static DateTime GetFinancialYearEndDate_DateTime(int FinancialYear)
        {
            return GetFinancialYearEndDate_DateTimeByYear(FinancialYear);
        }

        /// <summary>
        /// The financial year a month falls in: January to March belong to the year that began
        /// the April before.
        /// </summary>
        public static int GetFinancialYearByPayrollMonth(DateTime PayrollMonth)
        {
            return PayrollMonth.Month >= 4 ? PayrollMonth.Year : PayrollMonth.Year - 1;
        }

        public static int GetCurrentFinancialYear()
        {
            return GetFinancialYearByPayrollMonth(DateTime.Now);
        }

        /// <summary>
        /// Start of the financial year that contains the given month (any date text).
        /// </summary>
        public static string GetFinancialYearBeginDate(string MonthYear)
        {
            return GetFinancialYearBeginDateByYear(GetFinancialYearByPayrollMonth(Convert.ToDateTime(MonthYear)));
        }

        /// <summary>
        /// End of the financial year that contains the given month (any date text).
        /// </summary>
        public static string GetFinancialYearEndDate(string MonthYear)
        {
            return GetFinancialYearEndDateByYear(GetFinancialYearByPayrollMonth(Convert.ToDateTime(MonthYear)));
        }

        public static DateTime GetFinancialYearEndDateByMonth_DateTime(string MonthYear)
        {
            return GetFinancialYearEndDate_DateTimeByYear(GetFinancialYearByPayrollMonth(Convert.ToDateTime(MonthYear)));
        }

        public static DateTime GetCalendarYearBeginDateByYear_DateTime(int Year)
        {
            return new DateTime(Year, 1, 1);
        }

        public static DateTime GetCalendarYearEndDateByYear_DateTime(int Year)
        {
            return new DateTime(Year, 12, 31);
        }

        #endregion

        #region Data rows and tables

        // The Get* readers return the default when the row lacks the column or holds DBNull.

        public static decimal GetDecimal(DataRow Row, string ColumnName, decimal DefaultValue = 0)
        {
            object value = GetValue(Row, ColumnName);
            return value == null ? DefaultValue : Convert.ToDecimal(value);
        }

        public static bool GetBool(DataRow Row, string ColumnName, bool DefaultValue = false)
        {
            object value = GetValue(Row, ColumnName);
            if (value == null)
            {
                return DefaultValue;
            }
            if (value is string text)
            {
                text = text.Trim();
                if (text == "1") return true;
                if (text == "0") return false;
                return Convert.ToBoolean(text);
            }
            return Convert.ToBoolean(value);
        }

        public static string GetString(DataRow Row, string ColumnName, string DefaultValue = "")
        {
            object value = GetValue(Row, ColumnName);
            return value == null ? DefaultValue : value.ToString();
        }

        public static short GetInt16(DataRow Row, string ColumnName, short DefaultValue = 0)
        {
            object value = GetValue(Row, ColumnName);
            return value == null ? DefaultValue : Convert.ToInt16(value);
        }

        public static int GetInt32(DataRow Row, string ColumnName, int DefaultValue = 0)
        {
            object value = GetValue(Row, ColumnName);
            return value == null ? DefaultValue : Convert.ToInt32(value);
        }

        /// <summary>
        /// A missing value gives DefaultValue, or DateTime.MinValue when no default is given.
        /// </summary>
        public static DateTime GetDateTime(DataRow Row, string ColumnName, DateTime? DefaultValue = null)
        {
            object value = GetValue(Row, ColumnName);
            return value == null ? DefaultValue.GetValueOrDefault(DateTime.MinValue) : Convert.ToDateTime(value);
        }

        private static object GetValue(DataRow Row, string ColumnName)
        {
            if (Row == null || !Row.Table.Columns.Contains(ColumnName))
            {
                return null;
            }
            object value = Row[ColumnName];
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// One T per row. Each column fills the writable property of the same name (case is
        /// ignored), converted to the property's type; columns without a property, and DBNull
        /// values, are left out.
        /// </summary>
        public static List<T> ConvertDataTable<T>(this DataTable dt)
        {
            List<T> list = new List<T>();
            if (dt == null)
            {
                return list;
            }
            Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite && property.GetIndexParameters().Length == 0 && !properties.ContainsKey(property.Name))
                {
                    properties.Add(property.Name, property);
                }
            }
            List<KeyValuePair<DataColumn, PropertyInfo>> mapping = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            foreach (DataColumn column in dt.Columns)
            {
                if (properties.TryGetValue(column.ColumnName, out PropertyInfo property))
                {
                    mapping.Add(new KeyValuePair<DataColumn, PropertyInfo>(column, property));
                }
            }
            foreach (DataRow row in dt.Rows)
            {
                T item = Activator.CreateInstance<T>();
                foreach (KeyValuePair<DataColumn, PropertyInfo> pair in mapping)
                {
                    object value = row[pair.Key];
                    if (value == DBNull.Value)
                    {
                        continue;
                    }
                    pair.Value.SetValue(item, ChangeType(value, pair.Value.PropertyType), null);
                }
                list.Add(item);
            }
            return list;
        }

        private static object ChangeType(object value, Type targetType)
        {
            Type type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(string))
            {
                return value.ToString();
            }
            if (type.IsEnum)
            {
                return value is string enumText ? Enum.Parse(type, enumText, true) : Enum.ToObject(type, value);
            }
            if (type == typeof(bool) && value is string boolText)
            {
                boolText = boolText.Trim();
                return boolText == "1" || (boolText != "0" && Convert.ToBoolean(boolText));
            }
            if (type == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            if (type == typeof(DateTime) && value is string dateText)
            {
                return Convert.ToDateTime(dateText);
            }
            if (type == typeof(TimeSpan) && value is string timeText)
            {
                return TimeSpan.Parse(timeText);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The first column of every row joined by commas, for example "HR,Sales,IT".
        /// </summary>
        public static string ConvertColumnsToCommaSeprateString(DataTable dt)
        {
            return string.Join(",", FirstColumnValues(dt));
        }

        /// <summary>
        /// The first column of every row joined by commas. With IsSkipBlank, empty values are
        /// left out, so the list can go straight into an IN clause.
        /// </summary>
        public static string GetCommaSepratedValues(DataTable dt, bool IsSkipBlank = false)
        {
            IEnumerable<string> values = FirstColumnValues(dt);
            if (IsSkipBlank)
            {
                values = values.Where(v => !string.IsNullOrWhiteSpace(v));
            }
            return string.Join(",", values);
        }

        public static string ConvertDataTableToCommaSepratedString(DataTable dt)
        {
            return string.Join(",", FirstColumnValues(dt));
        }

        private static IEnumerable<string> FirstColumnValues(DataTable dt)
        {
            if (dt == null || dt.Columns.Count == 0)
            {
                return Enumerable.Empty<string>();
            }
            return dt.Rows.Cast<DataRow>().Select(r => r[0] == DBNull.Value ? "" : r[0].ToString());
        }

        /// <summary>
        /// A one-column table ("Value") of the comma separated values converted to ColumnType.
        /// Blank entries, such as the one after a trailing comma, are skipped.
        /// </summary>
        public static DataTable ConvertCommaSepratedValueToDataTable(string CommaSepratedValues, Type ColumnType)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Value", ColumnType);
            foreach (string item in (CommaSepratedValues ?? "").Split(','))
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    dt.Rows.Add(Convert.ChangeType(item.Trim(), ColumnType, CultureInfo.InvariantCulture));
                }
            }
            return dt;
        }

        /// <summary>
        /// "(Column IN (1,2,...) OR Column IN (...))" with at most ChunkSize values in each list,
        /// for id lists too long for one IN list. The values are written as given, unquoted.
        /// </summary>
        public static string BuildChunkedInClause<T>(string ColumnName, IEnumerable<T> Values, int ChunkSize = 1000)
        {
            List<T> list = Values.ToList();
            List<string> parts = new List<string>();
            for (int i = 0; i < list.Count; i += ChunkSize)
            {
                parts.Add(ColumnName + " IN (" + string.Join(",", list.Skip(i).Take(ChunkSize)) + ")");
            }
            if (parts.Count == 0)
            {
                return ColumnName + " IN ()";
            }
            return "(" + string.Join(" OR ", parts) + ")";
        }

        /// <summary>
        /// FirstTable with the columns of SecondTable added, matched on KeyColumn (a left join:
        /// rows without a match keep empty values). Columns FirstTable already has are not added
        /// again.
        /// </summary>
        public static DataTable joindatatables(DataTable FirstTable, DataTable SecondTable, string KeyColumn)
        {
            DataTable result = FirstTable.Copy();
            List<DataColumn> addedColumns = new List<DataColumn>();
            foreach (DataColumn column in SecondTable.Columns)
            {
                if (!result.Columns.Contains(column.ColumnName))
                {
                    result.Columns.Add(column.ColumnName, column.DataType);
                    addedColumns.Add(column);
                }
            }
            Dictionary<string, DataRow> secondRows = new Dictionary<string, DataRow>();
            foreach (DataRow row in SecondTable.Rows)
            {
                string key = row[KeyColumn].ToString();
                if (!secondRows.ContainsKey(key))
                {
                    secondRows.Add(key, row);
                }
            }
            foreach (DataRow row in result.Rows)
            {
                if (secondRows.TryGetValue(row[KeyColumn].ToString(), out DataRow match))
                {
                    foreach (DataColumn column in addedColumns)
                    {
                        row[column.ColumnName] = match[column.ColumnName];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A table of text columns from CSV lines: the first line gives the column names, each
        /// further non-blank line one row. Repeated names get a numeric suffix.
        /// </summary>
        public static DataTable ConvertStringBuilderToDataTable(StringBuilder CSVText)
        {
            return CSVLinesToDataTable(CSVText.ToString(), false);
        }

        /// <summary>
        /// As ConvertStringBuilderToDataTable, with the column names made safe for grid binding:
        /// characters other than letters, digits and underscores become underscores.
        /// </summary>
        public static DataTable ConvertStringBuilderToDataTable_GridView(StringBuilder CSVText)
        {
            return CSVLinesToDataTable(CSVText.ToString(), true);
        }

        private static DataTable CSVLinesToDataTable(string text, bool IsGridColumnNames)
        {
            DataTable dt = new DataTable();
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            bool isHeader = true;
            foreach (string line in lines)
            {
                if (isHeader)
                {
                    if (line.Trim() == "")
                    {
                        continue;
                    }
                    foreach (string name in line.Split(','))
                    {
                        string columnName = IsGridColumnNames ? Regex.Replace(name.Trim(), @"[^A-Za-z0-9_]", "_") : name.Trim();
                        if (columnName == "")
                        {
                            columnName = "Column";
                        }
                        string uniqueName = columnName;
                        for (int i = 1; dt.Columns.Contains(uniqueName); i++)
                        {
                            uniqueName = columnName + "_" + i.ToString();
                        }
                        dt.Columns.Add(uniqueName, typeof(string));
                    }
                    isHeader = false;
                    continue;
                }
                if (line.Trim() == "")
                {
                    continue;
                }
                string[] values = line.Split(',');
                DataRow row = dt.NewRow();
                for (int i = 0; i < dt.Columns.Count && i < values.Length; i++)
                {
                    row[i] = values[i];
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Writes the table as CSV, with a header line of column names when IsAddDataTableColumn.
        /// Values holding a comma, quote or line break are quoted.
        /// </summary>
        public static void ConvertDataTableToCSV(DataTable dt, string FilePath, bool IsAddDataTableColumn)
        {
            StringBuilder sb = new StringBuilder();
            if (IsAddDataTableColumn)
            {
                sb.AppendLine(string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => CsvValue(c.ColumnName))));
            }
            foreach (DataRow row in dt.Rows)
            {
                sb.AppendLine(string.Join(",", row.ItemArray.Select(v => CsvValue(v == DBNull.Value ? "" : Convert.ToString(v)))));
            }
            string directory = Path.GetDirectoryName(FilePath);
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Writes the table as CSV with its header line.
        /// </summary>
        public static void WriteToCsvFile(DataTable dt, string FilePath)
        {
            ConvertDataTableToCSV(dt, FilePath, true);
        }

        private static string CsvValue(string value)
        {
            value = value ?? "";
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        /// <summary>
        /// The first worksheet of an .xlsx file as a table of text columns named by its first row.
        /// </summary>
        public static DataTable ReadXLSXFile_DataTable(string FilePath)
        {
            return CreateExcelFileClosedXML.ReadXLSXFile_DataTable(FilePath).Tables[0];
        }

        #endregion

        #region Text and number checks

        /// <summary>
        /// True for a whole or decimal number such as "12", "-3" or "4.5"; false for empty text.
        /// </summary>
        public static bool IsValidNumeric(string Value)
        {
            return !string.IsNullOrWhiteSpace(Value) && Regex.IsMatch(Value.Trim(), @"^-?[0-9]+(\.[0-9]+)?$");
        }

        public static bool IsValidDateTime(string Value)
        {
            return DateTime.TryParse(Value, out _);
        }

        /// <summary>
        /// True when the text is a date in dd.MM.yyyy form, for example 25.03.2024.
        /// </summary>
        public static bool IsCorrectddMMyyyFormat(string Value)
        {
            return DateTime.TryParseExact((Value ?? "").Trim(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
        }

        /// <summary>
        /// Checks the given columns (0 based) of every data line of an import file for a
        /// yyyy-MM-dd date. Header lines (holding "EmployeeCode,") and blank lines are skipped.
        /// Returns one line per error, or "" when all dates are valid.
        /// </summary>
        public static string IsValidateDesiredDateFormatYYYYMMDD(string[] Lines, int[] ColumnIndexes)
        {
            return ValidateImportColumns(Lines, ColumnIndexes, new[] { "yyyy-MM-dd" }, "date", "yyyy-MM-dd");
        }

        /// <summary>
        /// Checks the given columns (0 based) of every data line of an import file for a time of
        /// day written HH.mm.ss, for example 09.30.00. Returns one line per error, or "".
        /// </summary>
        public static string IsValidTimeFormatHH_DOT_MM_DOT_SS(string[] Lines, int[] ColumnIndexes)
        {
            return ValidateImportColumns(Lines, ColumnIndexes, new[] { "HH.mm.ss", "H.mm.ss" }, "time", "HH.mm.ss");
        }

        private static string ValidateImportColumns(string[] Lines, int[] ColumnIndexes, string[] Formats, string Kind, string DesiredFormat)
        {
            StringBuilder errors = new StringBuilder();
            int rowNumber = 0;
            foreach (string line in Lines)
            {
                if (line.Trim() == "" || line.IndexOf("EmployeeCode,", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    continue;
                }
                rowNumber++;
                string[] values = line.Split(',');
                foreach (int index in ColumnIndexes)
                {
                    string value = index < values.Length ? values[index].Trim() : "";
                    if (!DateTime.TryParseExact(value, Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                    {
                        errors.Append("Row Number - " + rowNumber + " : invalid " + Kind + " '" + value + "' in column " + (index + 1) + ", the " + Kind + " format must be " + DesiredFormat + "\r\n");
                    }
                }
            }
            return errors.ToString();
        }

        private static readonly string[] SpecialCharacters = { "'", "\"", "<", ">", ";", "=", "`", "|", "&", "*", "%", "\\", "{", "}", "--", "/*" };

        /// <summary>
        /// True when the text holds a character that could break out of SQL text or HTML:
        /// quotes, angle brackets, ; = ` | &amp; * % \ { } or the comment markers -- and /*.
        /// Commas, hyphens, dots, slashes, colons, spaces, @ and $ are allowed, so import lines
        /// with dates, times and mail addresses pass.
        /// </summary>
        public static bool IsContainsSpecialCharacter(string Value)
        {
            if (string.IsNullOrEmpty(Value))
            {
                return false;
            }
            return SpecialCharacters.Any(s => Value.Contains(s));
        }

        private static readonly string[] SQLKeywords = { "select ", "insert ", "update ", "delete ", "drop ", "truncate ", "alter ", "exec ", "execute ", "union ", "declare ", "xp_", "sp_" };

        /// <summary>
        /// True when any of the filter values holds a special character (as
        /// IsContainsSpecialCharacter) or an SQL statement word.
        /// </summary>
        public static bool IsContainsSpecialCharacter_SQLInjection(string[] Values)
        {
            foreach (string value in Values)
            {
                if (string.IsNullOrEmpty(value))
                {
                    continue;
                }
                string lower = value.ToLowerInvariant();
                if (IsContainsSpecialCharacter(lower) || SQLKeywords.Any(k => lower.Contains(k)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the text holds anything but letters and digits.
        /// </summary>
        public static bool HasSpecialChars(string Value)
        {
            return !string.IsNullOrEmpty(Value) && Regex.IsMatch(Value, "[^A-Za-z0-9]");
        }

        /// <summary>
        /// True when the text holds anything but letters, digits and underscores.
        /// </summary>
        public static bool HasSpecialCharExpectUnderScore(string Value)
        {
            return !string.IsNullOrEmpty(Value) && Regex.IsMatch(Value, "[^A-Za-z0-9_]");
        }

        /// <summary>
        /// True when a query-string value of the request holds a special character (as
        /// IsContainsSpecialCharacter). Device requests carry only plain identifiers there.
        /// </summary>
        public static bool IsBadRequest(HttpRequest Request)
        {
            foreach (string key in Request.QueryString.AllKeys)
            {
                if (IsContainsSpecialCharacter(key) || IsContainsSpecialCharacter(Request.QueryString[key]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True for a non-empty text of at most MaxLength English letters and digits, the form of
        /// device ids and request codes.
        /// </summary>
        public static bool IsValidEngDigitString(string Value, int MaxLength)
        {
            if (string.IsNullOrEmpty(Value) || Value.Length > MaxLength)
            {
                return false;
            }
            return Value.All(c => (c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'));
        }

        public static bool IsValidEmail(string Email)
        {
            return !string.IsNullOrWhiteSpace(Email) && Regex.IsMatch(Email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// True for 10 to 15 digits with an optional leading +.
        /// </summary>
        public static bool IsValidPhoneNumber(string PhoneNumber)
        {
            return !string.IsNullOrWhiteSpace(PhoneNumber) && Regex.IsMatch(PhoneNumber.Trim(), @"^\+?[0-9]{10,15}$");
        }

        /// <summary>
        /// Splits an employee code into its non-digit and digit characters, in order: "EMP0012"
        /// gives "EMP" and "0012". Either part may be empty.
        /// </summary>
        public static void BreakStringIntoStringandNumber(string Code, ref string StringCode, ref string NumericCode)
        {
            StringBuilder text = new StringBuilder();
            StringBuilder digits = new StringBuilder();
            foreach (char c in Code ?? "")
            {
                if (c >= '0' && c <= '9')
                {
                    digits.Append(c);
                }
                else
                {
                    text.Append(c);
                }
            }
            StringCode = text.ToString();
            NumericCode = digits.ToString();
        }

        public static string ReverseString(string Value)
        {
            char[] chars = (Value ?? "").ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        /// <summary>
        /// The MIME type of a file extension such as ".pdf".
        /// </summary>
        public static string ReturnFiletype(string Extension)
        {
            return MimeMapping.GetMimeMapping("file" + Extension);
        }

        #endregion

        #region Amounts

        /// <summary>
        /// An amount rounded to whole units, halves away from zero (12.5 gives 13).
        /// </summary>
        public static long ConvertToLong(object Amount)
        {
            return Convert.ToInt64(Math.Round(Convert.ToDecimal(Amount), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// An amount with two decimals and Indian digit grouping (12,34,567.50), with the currency
        /// symbol of CultureName in front when IsShowCurrencySymbol.
        /// </summary>
        public static string ConvertStringToIndianCurrency(decimal Amount, string CultureName, bool IsShowCurrencySymbol)
        {
            NumberFormatInfo format = (NumberFormatInfo)new CultureInfo(CultureName).NumberFormat.Clone();
            format.NumberGroupSizes = new[] { 3, 2 };
            format.CurrencyGroupSizes = new[] { 3, 2 };
            return Amount.ToString(IsShowCurrencySymbol ? "C2" : "N2", format);
        }

        private static readonly string[] Units = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        private static readonly string[] Tens = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };

        /// <summary>
        /// An amount in words with the Indian scale: 125050 gives "One Lakh Twenty Five Thousand
        /// Fifty". Zero gives "Zero"; a negative amount starts with "Minus".
        /// </summary>
        public static string NumberToWord(int Number)
        {
            if (Number == 0)
            {
                return "Zero";
            }
            if (Number < 0)
            {
                return "Minus " + NumberToWord(-(long)Number);
            }
            return NumberToWord((long)Number);
        }

        private static string NumberToWord(long Number)
        {
            List<string> words = new List<string>();
            long crore = Number / 10000000;
            Number %= 10000000;
            if (crore > 0)
            {
                words.Add((crore > 99 ? NumberToWord(crore) : TwoDigitsToWord((int)crore)) + " Crore");
            }
            long lakh = Number / 100000;
            Number %= 100000;
            if (lakh > 0)
            {
                words.Add(TwoDigitsToWord((int)lakh) + " Lakh");
            }
            long thousand = Number / 1000;
            Number %= 1000;
            if (thousand > 0)
            {
                words.Add(TwoDigitsToWord((int)thousand) + " Thousand");
            }
            long hundred = Number / 100;
            Number %= 100;
            if (hundred > 0)
            {
                words.Add(Units[hundred] + " Hundred");
            }
            if (Number > 0)
            {
                words.Add(TwoDigitsToWord((int)Number));
            }
            return string.Join(" ", words);
        }

        private static string TwoDigitsToWord(int Number)
        {
            if (Number < 20)
            {
                return Units[Number];
            }
            return (Tens[Number / 10] + " " + Units[Number % 10]).Trim();
        }

        /// <summary>
        /// Monthly instalment of a loan at a flat rate: the interest for the whole term
        /// (Principal x RateOfInterest% x months / 12) is added to the principal and the total is
        /// spread evenly over the instalments.
        /// </summary>
        public static double emi_calculator_FixedInterestRate(float Principal, float RateOfInterest, float NoOfInstallments)
        {
            double interest = Principal * (RateOfInterest / 100.0) * (NoOfInstallments / 12.0);
            return Math.Round((Principal + interest) / NoOfInstallments, 2);
        }

        /// <summary>
        /// Monthly instalment of a loan on the reducing balance (the standard EMI formula with the
        /// yearly RateOfInterest spread over 12 months), rounded to whole units.
        /// </summary>
        public static long emi_calculator_ReducingBalance(float Principal, float RateOfInterest, float NoOfInstallments)
        {
            return Convert.ToInt64(Math.Round(ReducingBalanceInstallment(Principal, RateOfInterest, NoOfInstallments), 0, MidpointRounding.AwayFromZero));
        }

        private static double ReducingBalanceInstallment(double Principal, double RateOfInterest, double NoOfInstallments)
        {
            double monthlyRate = RateOfInterest / 12.0 / 100.0;
            if (monthlyRate == 0)
            {
                return Principal / NoOfInstallments;
            }
            double factor = Math.Pow(1 + monthlyRate, NoOfInstallments);
            return Principal * monthlyRate * factor / (factor - 1);
        }

        /// <summary>
        /// The month-by-month split of a reducing-balance loan: one row per instalment with
        /// InstallmentNo, InstallmentAmount, InterestAmount (on the balance at the start of the
        /// month), ReducingPrincipalAmount (the principal repaid) and BalancePrincipalAmount (the
        /// principal still owed afterwards).
        /// </summary>
        public static DataTable AmortizationSchedule(long Principal, float RateOfInterest, float NoOfInstallments)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("InstallmentNo", typeof(int));
            dt.Columns.Add("InstallmentAmount", typeof(decimal));
            dt.Columns.Add("InterestAmount", typeof(decimal));
            dt.Columns.Add("ReducingPrincipalAmount", typeof(decimal));
            dt.Columns.Add("BalancePrincipalAmount", typeof(decimal));

            int count = (int)Math.Round(NoOfInstallments);
            double monthlyRate = RateOfInterest / 12.0 / 100.0;
            double installment = ReducingBalanceInstallment(Principal, RateOfInterest, count);
            double balance = Principal;
            for (int i = 1; i <= count; i++)
            {
                double interest = balance * monthlyRate;
                double principalPart = installment - interest;
                if (i == count)
                {
                    // The last instalment clears what rounding left of the balance.
                    principalPart = balance;
                }
                balance -= principalPart;
                dt.Rows.Add(i, Math.Round((decimal)(principalPart + interest), 2), Math.Round((decimal)interest, 2),
                    Math.Round((decimal)principalPart, 2), Math.Round((decimal)Math.Max(balance, 0), 2));
            }
            return dt;
        }

        #endregion

        #region Stored-credential cipher

        // Passwords (login, SMTP, SMS) and licence fields are stored encrypted with AES-256 in CBC
        // mode. Key and IV are fixed, derived from the passphrase below, so the same text always
        // gives the same cipher text: the login compares Encrypt(typed password) with the stored
        // value. The cipher text is Base64.
        private const string CredentialPassphrase = "eTimeMate_Library.CommonFunction/StoredCredential/v1";

        private static byte[] CredentialKey()
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(CredentialPassphrase));
            }
        }

        private static byte[] CredentialIV()
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(CredentialPassphrase + "/IV"));
            }
        }

        /// <summary>
        /// Encrypts the text for storage. Null or empty text gives "".
        /// </summary>
        public static string Encrypt(string PlainText)
        {
            if (string.IsNullOrEmpty(PlainText))
            {
                return "";
            }
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform encryptor = aes.CreateEncryptor(CredentialKey(), CredentialIV()))
                {
                    byte[] plainBytes = Encoding.UTF8.GetBytes(PlainText);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
                }
            }
        }

        /// <summary>
        /// Reverses Encrypt. Null or empty text gives ""; text that Encrypt did not produce
        /// throws (FormatException or CryptographicException).
        /// </summary>
        public static string Decrypt(string CipherText)
        {
            if (string.IsNullOrEmpty(CipherText))
            {
                return "";
            }
            byte[] cipherBytes = Convert.FromBase64String(CipherText.Trim());
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor(CredentialKey(), CredentialIV()))
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
                }
            }
        }

        #endregion

        #region Mail and SMS

        // Mail goes out through System.Net.Mail with the settings passed in. A port of 0 leaves
        // the port to SmtpClient's configuration. Recipient lists may separate addresses with ','
        // or ';'. The string senders return "Mail Sent Successfully." or the error message.

        private const string MailSentText = "Mail Sent Successfully.";

        private static void SendMailMessage(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword,
            string toMailId, string Subject, string BodyContent, string DisplayName, bool IsHTML, bool IsHighPriority,
            string CCMailId, string BccMailId, Stream AttachmentStream, string AttachmentFileName, Action<MailMessage> Customize = null)
        {
            ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12;
            using (SmtpClient smtpClient = Port == 0 ? new SmtpClient(SMTPHost) : new SmtpClient(SMTPHost, Port))
            using (MailMessage msg = new MailMessage())
            {
                smtpClient.EnableSsl = EnableSSL;
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = new NetworkCredential(SMTPUserName, SMTPPassword);

                msg.From = string.IsNullOrWhiteSpace(DisplayName) ? new MailAddress(FromMailId) : new MailAddress(FromMailId, DisplayName);
                AddAddresses(msg.To, toMailId);
                AddAddresses(msg.CC, CCMailId);
                AddAddresses(msg.Bcc, BccMailId);
                msg.Subject = Subject;
                msg.Body = BodyContent;
                msg.IsBodyHtml = IsHTML;
                msg.Priority = IsHighPriority ? MailPriority.High : MailPriority.Normal;

                if (AttachmentStream != null)
                {
                    msg.Attachments.Add(new Attachment(AttachmentStream, Path.GetFileName(AttachmentFileName ?? "Attachment")));
                }
                else if (!string.IsNullOrWhiteSpace(AttachmentFileName) && File.Exists(AttachmentFileName))
                {
                    msg.Attachments.Add(new Attachment(AttachmentFileName));
                }
                Customize?.Invoke(msg);
                smtpClient.Send(msg);
            }
        }

        private static void AddAddresses(MailAddressCollection collection, string MailIds)
        {
            if (string.IsNullOrWhiteSpace(MailIds))
            {
                return;
            }
            foreach (string mailId in MailIds.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!string.IsNullOrWhiteSpace(mailId))
                {
                    collection.Add(mailId.Trim());
                }
            }
        }

        private static string ErrorText(Exception ex)
        {
            return ex.InnerException == null ? ex.Message : ex.Message + Environment.NewLine + ex.InnerException.Message;
        }

        public static string SendmailString(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword,
            string toMailId, string Subject, string BodyContent, string DisplayName, bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {
                SendMailMessage(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, DisplayName, IsHTML, IsHighPriority, "", "", null, "");
            }
            catch (Exception ex)
            {
                return ErrorText(ex);
            }
            return MailSentText;
        }

        /// <summary>
        /// Sends the mail with the file at AttachmentFilePath attached when that file exists.
        /// Despite the name, the call waits for the send and returns its result.
        /// </summary>
        public static string SendmailString_Async(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string DisplayName, string SMTPUserName, string SMTPPassword,
            string toMailId, string Subject, string BodyContent, bool IsHTML, bool IsHighPriority, string AttachmentFilePath)
        {
            try
            {
                SendMailMessage(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, DisplayName, IsHTML, IsHighPriority, "", "", null, AttachmentFilePath);
            }
            catch (Exception ex)
            {
                return ErrorText(ex);
            }
            return MailSentText;
        }

        /// <summary>
        /// As SendmailString_Async for a mail that carries a meeting link in its body;
        /// MeetingTitle is set as the message's Thread-Topic header so mail clients group the
        /// invitation under the meeting.
        /// </summary>
        public static string SendmailString_GMeetURLAsync(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string DisplayName, string SMTPUserName, string SMTPPassword,
            string toMailId, string Subject, string MeetingTitle, string BodyContent, bool IsHTML, bool IsHighPriority, string AttachmentFilePath)
        {
            try
            {
                SendMailMessage(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, DisplayName, IsHTML, IsHighPriority, "", "", null, AttachmentFilePath,
                    msg =>
                    {
                        if (!string.IsNullOrWhiteSpace(MeetingTitle))
                        {
                            msg.Headers.Add("Thread-Topic", MeetingTitle);
                        }
                    });
            }
            catch (Exception ex)
            {
                return ErrorText(ex);
            }
            return MailSentText;
        }

        /// <summary>
        /// Sends the mail with one attachment: AttachmentStream under the name FileName when a
        /// stream is given, otherwise the file at the path FileName when it exists.
        /// </summary>
        public static string SendmailWithAttachment(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword,
            string toMailId, string Subject, string BodyContent, Stream AttachmentStream, string FileName, string DisplayName,
            bool IsHTML, bool IsHighPriority, string CCMailId, string BccMailId)
        {
            try
            {
                SendMailMessage(FromMailId, SMTPHost, Port, EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, DisplayName, IsHTML, IsHighPriority, CCMailId, BccMailId, AttachmentStream, FileName);
            }
            catch (Exception ex)
            {
                return ErrorText(ex);
            }
            return MailSentText;
        }

        /// <summary>
        /// Sends an HTML mail; true when it was handed to the server.
        /// </summary>
        public static bool SendMail(string FromMailId, string SMTPHost, string Port, bool EnableSSL, string SMTPUserName, string SMTPPassword,
            string toMailId, string Subject, string BodyContent)
        {
            try
            {
                SendMailMessage(FromMailId, SMTPHost, string.IsNullOrWhiteSpace(Port) ? 0 : Convert.ToInt32(Port), EnableSSL, SMTPUserName, SMTPPassword, toMailId, Subject, BodyContent, "", true, false, "", "", null, "");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the text to each comma separated mobile number through the SMS gateway URL of
        /// the SMS settings (placeholders $$UserName$$, $$Password$$, $$SenderId$$,
        /// $$MobileNumber$$, $$MessageText$$; "##" stands for "&amp;") and logs every attempt in
        /// MessageLogs. A reply containing "invalid" is logged as failed. Returns the last
        /// gateway reply; nothing is sent without a number, a text or a gateway URL.
        /// </summary>
        public static string SendSMS(string MobileNumber, string Message, string EmployeeCode)
        {
            string response = "";
            if (string.IsNullOrWhiteSpace(MobileNumber) || string.IsNullOrWhiteSpace(Message))
            {
                return response;
            }
            SettingsDAL objSettingsDAL = new SettingsDAL(null, null);
            SMSSettings objSMSSettings = objSettingsDAL.GetSMSSettingsDetails("");
            if (objSMSSettings == null || string.IsNullOrWhiteSpace(objSMSSettings.SMSURL))
            {
                return response;
            }
            MessageLogDAL objMessageLogDAL = new MessageLogDAL(null, null);
            string password = Decrypt(objSMSSettings.SMSPassword);
            foreach (string number in MobileNumber.Split(','))
            {
                if (string.IsNullOrWhiteSpace(number))
                {
                    continue;
                }
                string url = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", password)
                    .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", number.Trim())
                    .Replace("$$MessageText$$", HttpUtility.UrlEncode(Message)).Replace("##", "&");
                int isSent;
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        response = client.DownloadString(url);
                    }
                    isSent = response.ToLower().Contains("invalid") ? 0 : 1;
                }
                catch (Exception ex)
                {
                    response = ex.Message;
                    isSent = 0;
                }
                objMessageLogDAL.AddMessageLog(EmployeeCode, "", Message, response ?? "", isSent, number.Trim());
            }
            return response;
        }

        /// <summary>
        /// SendSMS on a background task, so the caller does not wait for the gateway.
        /// </summary>
        public static void SendSMS_Async(string MobileNumber, string Message, string EmployeeCode)
        {
            Task.Run(() => SendSMS(MobileNumber, Message, EmployeeCode));
        }

        #endregion

        #region Files, images and lists

        /// <summary>
        /// A copy of the image drawn at the given size with high-quality scaling.
        /// </summary>
        public static System.Drawing.Image ResizeImage(System.Drawing.Image SourceImage, Size NewSize)
        {
            Bitmap bitmap = new Bitmap(NewSize.Width, NewSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.DrawImage(SourceImage, 0, 0, NewSize.Width, NewSize.Height);
            }
            return bitmap;
        }

        /// <summary>
        /// Address of the employee's photo for mails: the photo under CloudURL when the file
        /// "Employee Photos/&lt;account&gt;/&lt;code&gt;.jpg" exists under the photo folder, otherwise
        /// the shared noPhoto.jpg.
        /// </summary>
        public static string GetEmployeePhotoURL(SettingsDAL objSettingsDAL, string EmployeeCode, string AccountName)
        {
            string cloudURL = objSettingsDAL.GetCloudURL();
            if (File.Exists(objSettingsDAL.GetEmployeePhotoCloudPath() + "Employee Photos//" + AccountName + "//" + EmployeeCode + ".jpg"))
            {
                return cloudURL + "/Employee%20Photos/" + AccountName + "//" + EmployeeCode + ".jpg";
            }
            return cloudURL + "/Employee%20Photos//noPhoto.jpg";
        }

        /// <summary>
        /// Cache of the CustomizeStatusCode table (main code to the name shown), loaded on first
        /// use. Set it to null after the codes are edited so that the next call reloads them.
        /// </summary>
        public static DataTable objCustomizeStatusCodeDataTable;

        /// <summary>
        /// The customised name of an attendance status code. The match ignores case and treats
        /// "1/2" and "½" alike; a code without a customised name comes back unchanged.
        /// </summary>
        public static string GetCustomizeStatusCode(string MainStatusCode)
        {
            DataTable table = objCustomizeStatusCodeDataTable;
            if (table == null)
            {
                table = new CustomizeStatusCodeDAL(new TenantDbContext(), null).getCustomizeStatusCode();
                objCustomizeStatusCodeDataTable = table;
            }
            string code = (MainStatusCode ?? "").ToLower().Replace("1/2", "½");
            foreach (DataRow row in table.Rows)
            {
                if (row["MainStatusCode"].ToString().ToLower().Replace("1/2", "½") == code)
                {
                    return row["CustomStatusCode"].ToString().Replace("1/2", "½");
                }
            }
            return MainStatusCode;
        }

        /// <summary>
        /// Fills the list with the twelve months: text "January", value "01".
        /// </summary>
        public static void LoadMonth(ref DropDownList MonthList)
        {
            MonthList.Items.Clear();
            for (int month = 1; month <= 12; month++)
            {
                MonthList.Items.Add(new ListItem(CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(month), month.ToString().PadLeft(2, '0')));
            }
        }

        /// <summary>
        /// Fills the list with the years from 2010 to next year, text and value alike, the current year selected.
        /// </summary>
        public static void LoadYear(ref DropDownList YearList)
        {
            YearList.Items.Clear();
            for (int year = 2010; year <= DateTime.Now.Year + 1; year++)
            {
                YearList.Items.Add(new ListItem(year.ToString(), year.ToString()));
            }
            YearList.SelectedValue = DateTime.Now.Year.ToString();
        }

        /// <summary>
        /// The cell colours the Excel report writer knows (CreateExcelFileClosedXML.GetFontColor).
        /// </summary>
        public static List<ListItem> LoadExcelCellColorList_SelectList()
        {
            return new[] { "Black", "Red", "Yellow", "Green", "Blue" }.Select(c => new ListItem(c, c)).ToList();
        }

        public static List<ListItem> LoadExcelCellHAlign_SelectList()
        {
            return new[] { "Left", "Center", "Right" }.Select(a => new ListItem(a, a)).ToList();
        }

        public static List<ListItem> LoadExcelCellVAlign_SelectList()
        {
            return new[] { "Top", "Center", "Bottom" }.Select(a => new ListItem(a, a)).ToList();
        }

        /// <summary>
        /// Fonts offered for Excel report cells.
        /// </summary>
        public static List<ListItem> LoadFontName()
        {
            return new[] { "Arial", "Calibri", "Cambria", "Courier New", "Georgia", "Tahoma", "Times New Roman", "Trebuchet MS", "Verdana" }
                .Select(f => new ListItem(f, f)).ToList();
        }

        /// <summary>
        /// Decimal degrees of a GPS coordinate given as decimal degrees ("22.5726"), degrees and
        /// minutes ("22 34.356") or degrees, minutes and seconds ("22°34'21.4\"N"). A trailing or
        /// leading S or W makes the value negative.
        /// </summary>
        public static double ConvertDegreeAngleToDouble(string Coordinate)
        {
            string text = (Coordinate ?? "").Trim();
            MatchCollection numbers = Regex.Matches(text, @"-?[0-9]+(\.[0-9]+)?");
            if (numbers.Count == 0)
            {
                return 0;
            }
            double degrees = double.Parse(numbers[0].Value, CultureInfo.InvariantCulture);
            double minutes = numbers.Count > 1 ? double.Parse(numbers[1].Value, CultureInfo.InvariantCulture) : 0;
            double seconds = numbers.Count > 2 ? double.Parse(numbers[2].Value, CultureInfo.InvariantCulture) : 0;
            double value = Math.Abs(degrees) + minutes / 60.0 + seconds / 3600.0;
            bool negative = degrees < 0 || Regex.IsMatch(text, "[SsWw]");
            return negative ? -value : value;
        }

        #endregion

        #region Device protocol buffers

        // Command parameters are stored in DeviceCommands.CmdParmStr as the decimal value of each
        // byte followed by "$" ("12$0$255$").

        public static string ConvertBytesToString(byte[] Data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte item in Data)
            {
                sb.Append(item).Append('$');
            }
            return sb.ToString();
        }

        public static byte[] ConvertStringToBytes(string Value)
        {
            List<byte> bytes = new List<byte>();
            foreach (string item in (Value ?? "").Split('$'))
            {
                if (!string.IsNullOrWhiteSpace(item))
                {
                    bytes.Add((byte)Convert.ToInt16(item));
                }
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// Replaces Dest with Dest followed by Src. An empty Src leaves Dest as it is.
        /// </summary>
        public static void ConcateByteArray(ref byte[] Dest, byte[] Src)
        {
            if (Src.Length == 0)
            {
                return;
            }
            byte[] joined = new byte[Dest.Length + Src.Length];
            Buffer.BlockCopy(Dest, 0, joined, 0, Dest.Length);
            Buffer.BlockCopy(Src, 0, joined, Dest.Length, Src.Length);
            Dest = joined;
        }

        /// <summary>
        /// The FK command buffer of a text: a 4-byte little-endian length, the UTF-8 text and a
        /// zero byte; the length counts the zero byte. Empty text gives four zero bytes.
        /// </summary>
        public static bool CreateBSCommBufferFromString(string CmdParamText, out byte[] Buffer)
        {
            Buffer = new byte[4];
            try
            {
                if (CmdParamText.Length == 0)
                {
                    return true;
                }
                byte[] text = Encoding.UTF8.GetBytes(CmdParamText);
                byte[] length = BitConverter.GetBytes(Convert.ToUInt32(text.Length + 1));
                if (!BitConverter.IsLittleEndian)
                {
                    Array.Reverse(length);
                }
                Buffer = new byte[4 + text.Length + 1];
                length.CopyTo(Buffer, 0);
                text.CopyTo(Buffer, 4);
                Buffer[4 + text.Length] = 0;
                return true;
            }
            catch
            {
                Buffer = new byte[4];
                return false;
            }
        }

        /// <summary>
        /// FK device time text: yyyyMMddHHmmss.
        /// </summary>
        public static string GetFKTimeString14(DateTime Time)
        {
            return Time.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// FK device time text (yyyyMMddHHmmss) as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public static string ConvertFKTimeToNormalTimeString(string FKTime)
        {
            return DateTime.ParseExact(FKTime.Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Punch direction of an FK io_mode: 0, 3, 4 and 9 are "in", 1, 2, 5 and 8 are "out",
        /// other modes give "". Large values carry flags above the low byte, which holds the mode.
        /// </summary>
        public static string GetInOutDirection(string IOMode)
        {
            if (!long.TryParse((IOMode ?? "").Trim(), out long mode))
            {
                return "";
            }
            switch (mode & 0xFF)
            {
                case 0:
                case 3:
                case 4:
                case 9:
                    return "in";
                case 1:
                case 2:
                case 5:
                case 8:
                    return "out";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Description of an FK management-log kind number; other text comes back unchanged.
        /// </summary>
        public static string GetSLOGDescription(string Kind)
        {
            switch ((Kind ?? "").Trim())
            {
                case "3": return "Enroll User";
                case "4": return "Enroll Manager";
                case "5": return "Delete Fingerprint";
                case "6": return "Delete Password";
                case "7": return "Delete Card";
                case "8": return "Delete All Logs";
                case "9": return "Modify System Settings";
                case "10": return "Modify Date and Time";
                case "11": return "Modify Log Settings";
                case "12": return "Modify Communication Settings";
                case "13": return "Modify Time Zone";
                case "14": return "Modify Door Settings";
                default: return Kind;
            }
        }

        /// <summary>
        /// Meaning of the return code that a push-protocol terminal reports for a command.
        /// </summary>
        public static string GetKSeriesErrorDescription(string ReturnCode)
        {
            switch ((ReturnCode ?? "").Trim())
            {
                case "0": return "Success";
                case "-1": return "Parameter error";
                case "-2": return "User photo data does not match the given size";
                case "-3": return "Read or write error";
                case "-9": return "Template data does not match the given size";
                case "-10": return "User does not exist in the device";
                case "-11": return "Invalid fingerprint template format";
                case "-12": return "Invalid fingerprint template";
                case "-1001": return "Capacity limit reached";
                case "-1002": return "Not supported by the device";
                case "-1003": return "Command execution timed out";
                case "-1004": return "Data does not match the device configuration";
                case "-1005": return "Device is busy";
                case "-1006": return "Data is too long";
                case "-1007": return "Memory error";
                case "-1008": return "Failed to get server data";
                default: return "Unknown error";
            }
        }

        // Binary records of the web-protocol terminals. Firmware 4 and later identify a user by a
        // 28-byte big-endian UTF-16 id (ID_TYPE.TYPE_VER_4_NEWID); older firmware by a 5-byte
        // big-endian number (ID_TYPE.TYPE_VER_OLD_ID), in the "_Old" forms. Times count seconds
        // from 2000-01-02.

        public static byte[] string16tobytes(string HexText)
        {
            byte[] buffer = new byte[HexText.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = Convert.ToByte(HexText.Substring(i * 2, 2), 16);
            }
            return buffer;
        }

        private static void WriteNewId(byte[] Buffer, string Id)
        {
            int length = (int)ID_TYPE.TYPE_VER_4_NEWID;
            byte[] text = Encoding.Unicode.GetBytes(Id);
            for (int i = 0; i + 1 < length; i += 2)
            {
                if (i + 1 < text.Length)
                {
                    Buffer[i] = text[i + 1];
                    Buffer[i + 1] = text[i];
                }
                else
                {
                    Buffer[i] = 0;
                    Buffer[i + 1] = 0;
                }
            }
        }

        private static void WriteOldId(byte[] Buffer, string Id)
        {
            int length = (int)ID_TYPE.TYPE_VER_OLD_ID;
            ulong number = Convert.ToUInt64(Id);
            for (int i = 0; i < length; i++)
            {
                Buffer[i] = (byte)(number >> (8 * (length - i - 1)));
            }
        }

        private static string DictionaryValue(Dictionary<string, string> Data, string Key, string DefaultValue)
        {
            return Data.ContainsKey(Key) ? Data[Key] : DefaultValue;
        }

        /// <summary>
        /// The 72-byte user record of command 2102 (write one user) from the keys idd, passd,
        /// cardid, name (10 characters at most), deptid, group_id, identity_type, is_admin,
        /// starttime and endtime (yyyy-MM-dd HH:mm:ss). Without idd the record is all zeros.
        /// </summary>
        public static byte[] setEmployee(Dictionary<string, string> Data)
        {
            int pos = (int)ID_TYPE.TYPE_VER_4_NEWID;
            byte[] buffer = new byte[72];
            if (!Data.ContainsKey("idd"))
            {
                return buffer;
            }
            WriteNewId(buffer, Data["idd"]);
            WriteUserFields(buffer, pos, Data);

            DateTime timeBase = new DateTime(2000, 1, 2);
            DateTime timeStart = DateTime.ParseExact(DictionaryValue(Data, "starttime", "2000-01-02 00:00:00"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            DateTime timeEnd = DateTime.ParseExact(DictionaryValue(Data, "endtime", "2100-01-02 00:00:00"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            WriteInt32BigEndian(buffer, pos + 35, (int)(timeStart - timeBase).TotalSeconds);
            WriteInt32BigEndian(buffer, pos + 39, (int)(timeEnd - timeBase).TotalSeconds);
            return buffer;
        }

        /// <summary>
        /// The 40-byte user record of older firmware: as setEmployee with the numeric 5-byte id
        /// and no validity period.
        /// </summary>
        public static byte[] setEmployee_Old(Dictionary<string, string> Data)
        {
            int pos = (int)ID_TYPE.TYPE_VER_OLD_ID;
            byte[] buffer = new byte[40];
            if (!Data.ContainsKey("idd"))
            {
                return buffer;
            }
            WriteOldId(buffer, Data["idd"]);
            WriteUserFields(buffer, pos, Data);
            return buffer;
        }

        private static void WriteUserFields(byte[] buffer, int pos, Dictionary<string, string> Data)
        {
            string passd = DictionaryValue(Data, "passd", "");
            string cardid = DictionaryValue(Data, "cardid", "");
            string name = DictionaryValue(Data, "name", "");

            if (passd == "")
            {
                buffer[pos] = 0;
                buffer[pos + 1] = 0;
                buffer[pos + 2] = 0xff;
            }
            else
            {
                // The high nibble holds the password length, so leading zeros survive.
                int password = Convert.ToInt32(passd);
                buffer[pos] = (byte)(((passd.Length << 4) + (password >> 16)) & 0xff);
                buffer[pos + 1] = (byte)((password >> 8) & 0xff);
                buffer[pos + 2] = (byte)(password & 0xff);
            }

            if (cardid == "")
            {
                buffer[pos + 3] = 0xff;
                buffer[pos + 4] = 0xff;
                buffer[pos + 5] = 0xff;
                buffer[pos + 6] = 0xff;
            }
            else
            {
                WriteInt32BigEndian(buffer, pos + 3, Convert.ToInt32(cardid));
            }

            if (name.Length > 10)
            {
                name = name.Substring(0, 10);
            }
            byte[] nameBytes = Encoding.Unicode.GetBytes(name);
            Array.Copy(nameBytes, 0, buffer, pos + 7, nameBytes.Length);

            buffer[pos + 27] = Convert.ToByte(DictionaryValue(Data, "deptid", "0"));
            buffer[pos + 28] = Convert.ToByte(DictionaryValue(Data, "group_id", "1"));
            buffer[pos + 29] = Convert.ToByte(DictionaryValue(Data, "identity_type", "6"));
            // Fingerprint sign: 0 for a written record.
            buffer[pos + 30] = 0;
            buffer[pos + 31] = 0;
            buffer[pos + 32] = Convert.ToByte(DictionaryValue(Data, "is_admin", "64"));
            buffer[pos + 33] = 0x20;
            buffer[pos + 34] = 0x20;
        }

        private static void WriteInt32BigEndian(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)((value >> 24) & 0xFF);
            buffer[offset + 1] = (byte)((value >> 16) & 0xFF);
            buffer[offset + 2] = (byte)((value >> 8) & 0xFF);
            buffer[offset + 3] = (byte)(value & 0xFF);
        }

        /// <summary>
        /// The id buffer of commands 2002 (read one user) and 2022 (delete one user).
        /// </summary>
        public static byte[] getEmployee(string EmployeeCodeInDevice)
        {
            byte[] buffer = new byte[(int)ID_TYPE.TYPE_VER_4_NEWID];
            if (!string.IsNullOrEmpty(EmployeeCodeInDevice))
            {
                WriteNewId(buffer, EmployeeCodeInDevice);
            }
            return buffer;
        }

        public static byte[] getEmployee_Old(string EmployeeCodeInDevice)
        {
            byte[] buffer = new byte[(int)ID_TYPE.TYPE_VER_OLD_ID];
            if (!string.IsNullOrEmpty(EmployeeCodeInDevice))
            {
                WriteOldId(buffer, EmployeeCodeInDevice);
            }
            return buffer;
        }

        public static byte[] delEmployee(string EmployeeCodeInDevice)
        {
            return getEmployee(EmployeeCodeInDevice);
        }

        public static byte[] delEmployee_Old(string EmployeeCodeInDevice)
        {
            return getEmployee_Old(EmployeeCodeInDevice);
        }

        /// <summary>
        /// The 368-byte record of command 2132 (write one fingerprint): id, sign id and the
        /// 338-byte template. Any other template length gives an all-zero record.
        /// </summary>
        public static byte[] setFinger(string EmployeeCodeInDevice, string SignId, byte[] Finger)
        {
            int pos = (int)ID_TYPE.TYPE_VER_4_NEWID;
            byte[] buffer = new byte[368];
            if (string.IsNullOrEmpty(EmployeeCodeInDevice) || Finger.Length != 338)
            {
                return buffer;
            }
            WriteNewId(buffer, EmployeeCodeInDevice);
            buffer[pos] = Convert.ToByte(SignId);
            Array.Copy(Finger, 0, buffer, pos + 1, Finger.Length);
            return buffer;
        }

        /// <summary>
        /// The 344-byte fingerprint record of older firmware (5-byte numeric id).
        /// </summary>
        public static byte[] setFinger_Old(string EmployeeCodeInDevice, string SignId, byte[] Finger)
        {
            int pos = (int)ID_TYPE.TYPE_VER_OLD_ID;
            byte[] buffer = new byte[344];
            if (string.IsNullOrEmpty(EmployeeCodeInDevice) || Finger.Length != 338)
            {
                return buffer;
            }
            WriteOldId(buffer, EmployeeCodeInDevice);
            buffer[pos] = Convert.ToByte(SignId);
            Array.Copy(Finger, 0, buffer, pos + 1, Finger.Length);
            return buffer;
        }

        /// <summary>
        /// The 6 bytes of command 1004 (set date and time) from the keys year, month, day, hour,
        /// minute and second; the year is counted from 2000.
        /// </summary>
        public static byte[] setDeviceDateTime(Dictionary<string, string> Data)
        {
            int year = Convert.ToInt32(DictionaryValue(Data, "year", "0"));
            if (year >= 2000)
            {
                year -= 2000;
            }
            return new[]
            {
                Convert.ToByte(year),
                Convert.ToByte(DictionaryValue(Data, "month", "0")),
                Convert.ToByte(DictionaryValue(Data, "day", "0")),
                Convert.ToByte(DictionaryValue(Data, "hour", "0")),
                Convert.ToByte(DictionaryValue(Data, "minute", "0")),
                Convert.ToByte(DictionaryValue(Data, "second", "0"))
            };
        }

        /// <summary>
        /// The range of a "read records" command: Start and Limit as two 8-digit numbers.
        /// </summary>
        public static byte[] getAllRecord(string Start, string Limit)
        {
            return Encoding.ASCII.GetBytes(Start.PadLeft(8, '0') + Limit.PadLeft(8, '0'));
        }

        #endregion
    }
}
