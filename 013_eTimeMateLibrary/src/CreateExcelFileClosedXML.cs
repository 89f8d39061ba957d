/*
 * Writes DataTables and DataSets into Excel workbooks through ClosedXML, and reads workbooks back
 * into a DataSet. The main report writer lays out styled header cells from a layout table, then
 * writes the data either flat or grouped by the distinct values of one column, with collapsible
 * outline groups and per-group total rows. It then places footer cells below the last used row,
 * fits the column widths and saves to a path. Colour, alignment and type names are turned into
 * ClosedXML values by small shared helpers, and hour:minute totals pass from
 * GetSumOfHourMinColumns into ConvertMinuteToProperFormat. The two DataSet writers put each table
 * on its own sheet, one saving to a file and one returning a MemoryStream.
 */
using ClosedXML.Excel;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace eTimeMate_Library
{
    /// <summary>
    /// All members are static, and the only field is the logger.
    /// </summary>
    public class CreateExcelFileClosedXML
    {

        /// <summary>
        /// One logger, looked up by the name SOApplicationLogs, is shared by every call in the
        /// class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger("SOApplicationLogs");
        /// <summary>
        /// Writes one info line made of the class name, the current local time in dd-MMM-yyyy
        /// HH:mm:ss form and the message, joined with the separators shown.
        /// </summary>
        private static void WriteLog(string Message)
        {
            log.Info(" CreateExcelFileClosedXML-" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "--->" + Message + " " + Environment.NewLine);
        }

        /// <summary>
        /// Create Excel report with header, footer, optional grouping and column sums
        /// </summary>
        public static bool CreateExcelDocument(string FromDate, string ToDate, string GeneratedOn, string GeneratedBy, DataTable objDataTableHeaderFooter, DataTable CustomizeReportSelectedFieldTable, string xlsxFilePath, bool IsAddDataTableColumn, string GroupByFields, string GroupByLableName, string SumColumns, string[] strAllFieldNameFields)
        {
            //Create DataTable based on Group Fields With Distint, We will create group based on distinct values of Group Fields values
            using (XLWorkbook wb = new XLWorkbook())
            {
                // Every part of the report goes onto this one sheet; colNumber and rowNumber act
                // as a write cursor that the header, data and group passes move forward in turn.
                var ws = wb.Worksheets.Add("EmployeeDetails");
                int colNumber = 1, rowNumber = 1; ;

                //Add Header Information in Sheet
                if (objDataTableHeaderFooter != null && objDataTableHeaderFooter.Rows.Count > 0 && objDataTableHeaderFooter.Select("IsHeader=1", "RowNumber").Length > 0)
                {
                    // Header layout rows come back sorted by RowNumber, so the last one holds the
                    // highest header row and data starts on the row after it: header rows 1, 2 and
                    // 3 put the cursor at 4. With no header rows the cursor stays at 1.
                    DataTable dtHeader = objDataTableHeaderFooter.Select("IsHeader=1", "RowNumber").CopyToDataTable();
                    rowNumber = Convert.ToInt16(dtHeader.Rows[dtHeader.Rows.Count - 1]["RowNumber"]) + 1;

                    // Each layout row styles and fills one cell, and the {FromDate}, {ToDate},
                    // {GeneratedBy} and {GeneratedOn} tokens in its text are swapped for the
                    // arguments of the same name.
                    foreach (DataRow drHeader in dtHeader.Rows)
                    {
                        int RowNumber = Convert.ToInt32(drHeader["RowNumber"]);
                        int CellNumber = Convert.ToInt32(drHeader["CellNumber"]);
                        var CellValue = Convert.ToString(drHeader["CellValue"]);

                        //Replace Header Information
                        CellValue = CellValue.Replace("{FromDate}", FromDate).Replace("{ToDate}", ToDate).Replace("{GeneratedBy}", GeneratedBy).Replace("{GeneratedOn}", GeneratedOn);

                        // A start column of 0 or less means no merge; otherwise the cells from the
                        // start column to the end column on this row are merged before the value
                        // is written at CellNumber.
                        int CellMergeStartColumns = Convert.ToInt32(drHeader["CellMergeStartColumns"]);
                        int CellMergeEndColumns = Convert.ToInt32(drHeader["CellMergeEndColumns"]);

                        ws.Row(RowNumber).Height = Convert.ToInt32(drHeader["CellHeight"]);
                        // Colour names that GetFontColor does not know give NoColor, both here for
                        // the font and below for the fill.
                        ws.Cell(RowNumber, CellNumber).Style.Font.FontColor = GetFontColor(drHeader["color"].ToString());
                        ws.Cell(RowNumber, CellNumber).Style.Font.FontSize = Convert.ToDouble(drHeader["CellFontSize"]);
                        ws.Cell(RowNumber, CellNumber).Style.Font.FontName = Convert.ToString(drHeader["fontName"]);
                        ws.Cell(RowNumber, CellNumber).Style.Font.Bold = Convert.ToBoolean(drHeader["bold"]);
                        ws.Cell(RowNumber, CellNumber).Style.Font.Italic = Convert.ToBoolean(drHeader["italic"]);
                        ws.Cell(RowNumber, CellNumber).Style.Fill.SetBackgroundColor(GetFontColor(drHeader["background"].ToString()));

                        ws.Cell(RowNumber, CellNumber).Style.Alignment.SetHorizontal(GetHorizontalAlignment(drHeader["hAlign"].ToString()));
                        ws.Cell(RowNumber, CellNumber).Style.Alignment.SetVertical(GetVerticalAlignment(drHeader["vAlign"].ToString()));

                        //Merge Coumns of Excel report
                        if (CellMergeStartColumns > 0)
                        {
                            ws.Range(ws.Cell(RowNumber, CellMergeStartColumns), ws.Cell(RowNumber, CellMergeEndColumns)).Merge();
                        }
                        ws.Cell(RowNumber, CellNumber).SetValue(CellValue);
                    }

                }


                // Stays empty unless a group field is given, and an empty table sends the code
                // down the flat path below.
                DataTable GroupByValuesDataTable = new DataTable();

                if (!string.IsNullOrWhiteSpace(GroupByFields))
                {
                    // Distinct values of the group column, in order of first appearance. Row 0 of
                    // the source table holds the column headings, so the first distinct value is
                    // the heading row's own value.
                    GroupByValuesDataTable = CustomizeReportSelectedFieldTable.DefaultView.ToTable(true, new string[] { GroupByFields });
                }
                //If no group by fileds are selected
                if (GroupByValuesDataTable.Rows.Count == 0)
                {
                    //Add Column Names in header
                    foreach (DataRow dr in CustomizeReportSelectedFieldTable.Rows)
                    {
                        //Reset After each Row
                        colNumber = 1;

                        // In the flat path every row is written in full, row 0 included, so row 0
                        // becomes the heading line and the rest follow as data. Each cell is
                        // written as text after its type is set from the column type.
                        foreach (DataColumn dc in CustomizeReportSelectedFieldTable.Columns)
                        {
                            ws.Cell(rowNumber, colNumber).DataType = GetDataType(dc.DataType);
                            ws.Cell(rowNumber, colNumber).SetValue(dr[dc.ColumnName].ToString());
                            colNumber++;
                        }

                        rowNumber++;
                    }
                }
                else//If Group by fields are selected
                {
                    // Counts the distinct values seen, so that the first one, which comes from the
                    // heading row, is passed over.
                    int GroupByValuesCounter = 0;

                    // Row 0 is written once as the heading line without the group column, so every
                    // later line has one column fewer than the source table.
                    DataRow drHeader = CustomizeReportSelectedFieldTable.Rows[0];
                    colNumber = 1;
                    foreach (DataColumn dc in CustomizeReportSelectedFieldTable.Columns)
                    {
                        //Skip GroupByFields column (Column name which have same name as grouping column name)
                        if (dc.ColumnName != GroupByFields)
                        {
                            ws.Cell(rowNumber, colNumber).DataType = GetDataType(dc.DataType);
                            ws.Cell(rowNumber, colNumber).SetValue(drHeader[dc.ColumnName].ToString());
                            colNumber++;
                        }
                    }
                    rowNumber++;

                    // Each later non-blank value gets a green label row, with GroupByLableName in
                    // column A and the value in column B. Its data rows and one grey total row
                    // follow, and all of them are folded into one outline group.
                    foreach (DataRow drGroupByValuesDataTable in GroupByValuesDataTable.Rows)
                    {
                        if (GroupByValuesCounter > 0)
                        {
                            string GroupName = drGroupByValuesDataTable[0].ToString();
                            if (!string.IsNullOrWhiteSpace(GroupName))
                            {
                                ws.Cell(rowNumber, 1).SetValue(GroupByLableName);
                                ws.Cell(rowNumber, 2).SetValue(GroupName);


                                ws.Row(rowNumber).Style.Fill.BackgroundColor = XLColor.Green;
                                ws.Row(rowNumber).Style.Font.FontColor = XLColor.FromHtml("#FFFFFF");

                                rowNumber++;
                                // First data row of this group, kept for the outline range below.
                                int rowStartGrouping = rowNumber;

                                // Single quotes in the value are doubled so the filter stays a
                                // valid string literal; O'Neil becomes 'O''Neil'.
                                DataRow[] GroupByValuesDataRows = CustomizeReportSelectedFieldTable.Select(GroupByFields + "='" + GroupName.Replace("'", "''") + "'");

                                if (GroupByValuesDataRows != null && GroupByValuesDataRows.Length > 0)
                                {
                                    foreach (DataRow dr in GroupByValuesDataRows)
                                    {
                                        //Reset After each Row
                                        colNumber = 1;

                                        //Add row Data
                                        foreach (DataColumn dc in CustomizeReportSelectedFieldTable.Columns)
                                        {
                                            //Skip GroupByFields column (Column name which have same name as grouping column name)
                                            if (dc.ColumnName != GroupByFields)
                                            {
                                                ws.Cell(rowNumber, colNumber).DataType = GetDataType(dc.DataType);
                                                ws.Cell(rowNumber, colNumber).SetValue(dr[dc.ColumnName].ToString());
                                                colNumber++;
                                            }
                                        }

                                        rowNumber++;
                                    }


                                    //Calculate And Add Column "Sum" values
                                    for (int counter = 0; counter < SumColumns.Split(',').Length; counter++)
                                    {
                                        // SumColumns is a comma list of column numbers such as
                                        // "3,5", and empty entries are skipped. Every total of one
                                        // group lands on the same row, which is coloured grey.
                                        string SumColumnName = SumColumns.Split(',')[counter];

                                        if (!string.IsNullOrWhiteSpace(SumColumnName))
                                        {
                                            // The entry "3" gives 2, which is used both to look up
                                            // the field name in strAllFieldNameFields and as the
                                            // column number the total is written to; the values
                                            // themselves are read from the column named Column3.
                                            int SelectedColumnIndex = Convert.ToInt16(SumColumnName.Replace("Column", "")) - 1;

                                            //add label based on column name
                                            string ColumnNameFromList = strAllFieldNameFields[SelectedColumnIndex];
                                            // Fields whose name contains one of the listed
                                            // duration names hold hh:mm text and are added as
                                            // time; all other fields are added as decimals.
                                            string SumOfColumnValue = "0";
                                            //as we required Hour:Minute format
                                            if (ColumnNameFromList.Contains("TotalOTHours") || ColumnNameFromList.Contains("TotalWorkDuration") || ColumnNameFromList.Contains("TotalDurationWithOT") || ColumnNameFromList.Contains("TotalOT1Hours") || ColumnNameFromList.Contains("TotalOT2Hours") || ColumnNameFromList.Contains("TotalOT3Hours") || ColumnNameFromList.Contains("AvrageHours") || ColumnNameFromList.Contains("TotalLateByHours") || ColumnNameFromList.Contains("TotalEarlyByHours"))
                                            {
                                                SumOfColumnValue = GetSumOfHourMinColumns(GroupByValuesDataRows, SumColumnName);
                                            }
                                            else
                                            {
                                                //as column names from data row are Column1,column2 and column1,column2 column name are used in collection
                                                SumColumnName = "Column" + SumColumnName;
                                                // Each value in the column goes through
                                                // Convert.ToDecimal, so a blank or non-numeric cell
                                                // makes this call throw.
                                                SumOfColumnValue = GroupByValuesDataRows.CopyToDataTable().AsEnumerable().Sum(x => Convert.ToDecimal(x["" + SumColumnName + ""])).ToString();
                                            }
                                            ws.Cell(rowNumber, SelectedColumnIndex).SetValue(SumOfColumnValue);

                                            ws.Row(rowNumber).Style.Fill.BackgroundColor = XLColor.Gray;
                                            ws.Row(rowNumber).Style.Font.FontColor = XLColor.FromHtml("#FFFFFF");
                                        }
                                    }

                                    // Moves past the total row; this step is skipped when the
                                    // filter finds no rows for the group.
                                    rowNumber++;
                                }

                                // With no header layout, the heading line is row 1, the first
                                // label row is row 2 and its data starts at row 3. In that case
                                // the label row is grouped too, covering rows 2 to rowNumber.
                                // Otherwise the group covers only the first data row to rowNumber,
                                // and rowNumber is already one past the total row here.
                                if (rowStartGrouping == 3)
                                {
                                    ws.Rows(2, rowNumber).Group();
                                    //In Case of SHO(Suv Holiday Off) Report required one more record of monday to make hide/show work becuase after expand monday and after that another header we need then we need some record
                                }
                                else
                                {
                                    ws.Rows(rowStartGrouping, rowNumber).Group();
                                }



                                //Make some empty spaces after and grouping of each row(mostly it was like hide all group so when we opened report Monday record will be shown below and next row from hide sections)
                                rowNumber++;
                            }
                        }
                        // Counted for every distinct value, blank ones included, so only the very
                        // first value is skipped.
                        GroupByValuesCounter++;
                    }
                }


                // Forces a full collection, waits for pending finalizers and collects again before
                // the footer pass.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();

                //It will help us to find first Available Row for adding footer of excel report sheet
                int FirstEmptyRowAfterDataTableData = ws.LastRowUsed()?.RowNumber() ?? 0;

                // Add Footer Information in Excel Report Sheet
                if (objDataTableHeaderFooter != null && objDataTableHeaderFooter.Rows.Count > 0 && objDataTableHeaderFooter.Select("IsHeader=0", "RowNumber").Length > 0)
                {
                    // Footer RowNumber values are offsets from the last used row: if the data ends
                    // on row 40, footer row 2 goes to row 42. On an empty sheet the offset is 0,
                    // so footer rows land on their own numbers.
                    DataTable dtGroupByValuestFooter = objDataTableHeaderFooter.Select("IsHeader=0", "RowNumber").CopyToDataTable();
                    foreach (DataRow drGroupByValuesFooter in dtGroupByValuestFooter.Rows)
                    {
                        int RowNumber = Convert.ToInt32(drGroupByValuesFooter["RowNumber"]);

                        //Make Relative Position of Excel Report table footer by adding First Empty Row
                        RowNumber = RowNumber + FirstEmptyRowAfterDataTableData;

                        int CellNumber = Convert.ToInt32(drGroupByValuesFooter["CellNumber"]);
                        var CellValue = Convert.ToString(drGroupByValuesFooter["CellValue"]);

                        //Replace Header Information
                        CellValue = CellValue.Replace("{FromDate}", FromDate).Replace("{ToDate}", ToDate).Replace("{GeneratedBy}", GeneratedBy).Replace("{GeneratedOn}", GeneratedOn);

                        int CellMergeStartColumns = Convert.ToInt32(drGroupByValuesFooter["CellMergeStartColumns"]);
                        int CellMergeEndColumns = Convert.ToInt32(drGroupByValuesFooter["CellMergeEndColumns"]);

                        ws.Cell(RowNumber, CellNumber).SetValue(CellValue);

                        ws.Row(RowNumber).Height = Convert.ToInt32(drGroupByValuesFooter["CellHeight"]);
                        ws.Cell(RowNumber, CellNumber).Style.Font.FontColor = GetFontColor(drGroupByValuesFooter["color"].ToString());
                        ws.Cell(RowNumber, CellNumber).Style.Font.FontSize = Convert.ToDouble(drGroupByValuesFooter["CellFontSize"]);
                        ws.Cell(RowNumber, CellNumber).Style.Font.FontName = Convert.ToString(drGroupByValuesFooter["fontName"]);
                        ws.Cell(RowNumber, CellNumber).Style.Font.Bold = Convert.ToBoolean(drGroupByValuesFooter["bold"]);
                        ws.Cell(RowNumber, CellNumber).Style.Font.Italic = Convert.ToBoolean(drGroupByValuesFooter["italic"]);
                        ws.Cell(RowNumber, CellNumber).Style.Fill.SetBackgroundColor(GetFontColor(drGroupByValuesFooter["background"].ToString()));

                        ws.Cell(RowNumber, CellNumber).Style.Alignment.SetHorizontal(GetHorizontalAlignment(drGroupByValuesFooter["hAlign"].ToString()));
                        ws.Cell(RowNumber, CellNumber).Style.Alignment.SetVertical(GetVerticalAlignment(drGroupByValuesFooter["vAlign"].ToString()));
                        if (CellMergeStartColumns > 0)
                        {
                            ws.Range(ws.Cell(RowNumber, CellMergeStartColumns), ws.Cell(RowNumber, CellMergeEndColumns)).Merge();
                        }
                    }
                }

                // Runs after the header, data and footer are all in place, so the fitted widths
                // reflect all of them; it fits each column from 1 up to the count that
                // ws.Columns() returns.
                int colCount = ws.Columns().Count();

                for (int col = 1; col <= colCount; col++)
                {
                    ws.Column(col).AdjustToContents();
                }

                //Save Excel File on provided File Path
                wb.SaveAs(xlsxFilePath);

            }
            // Returns true whenever it reaches this point; there is no catch, so any failure comes
            // out as an exception rather than false.
            return true;
        }


        //Get Sum of Columns with Hour:Minute format
        public static string GetSumOfHourMinColumns(DataRow[] GroupByValuesDataRows, string ColumnName)
        {

            // Uses the same numbering as the decimal totals: "4" reads the column named Column4.
            ColumnName = "Column" + ColumnName;
            int Hour = 0;
            int Min = 0;

            foreach (DataRow dr in GroupByValuesDataRows)
            {
                string val = dr["" + ColumnName + ""].ToString();
                // Only values with a colon count. Text before the first colon is hours, text
                // between the first and second colon is minutes, and anything after that is
                // ignored. For "07:30" and "02:45" the totals are 9 hours and 75 minutes, which is
                // 615 minutes and is returned as "10:15".
                if (!string.IsNullOrWhiteSpace(val) && val.Contains(":"))
                {
                    int hour = Convert.ToInt16(val.Split(':')[0]);
                    int min = Convert.ToInt16(val.Split(':')[1]);
                    Hour = Hour + hour;
                    Min = Min + min;
                }
            }

            int totalIntegerValueMinute = Hour * 60 + Min;
            return ConvertMinuteToProperFormat(totalIntegerValueMinute);
        }

        /// <summary>
        /// Rounds the input to whole minutes with Convert.ToInt64, which sends halves to the even
        /// number. It then writes hours and leftover minutes, each padded to at least two digits:
        /// 615 gives "10:15", 125 gives "02:05", 45 gives "00:45" and 5 gives "00:05". Hours are
        /// not capped, so 6000 gives "100:00".
        /// </summary>
        public static string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            string ResultValue;
            long minutesValue = Convert.ToInt64(minuteInDouble);

            if (minutesValue >= 60)
            {
                // minutesValue - minutesValue / 60 * 60 is the remainder after whole hours, worked
                // out with integer division.
                ResultValue = (minutesValue / 60).ToString().PadLeft(2, '0') + ":" + (minutesValue - (minutesValue / 60 * 60)).ToString().PadLeft(2, '0');
            }
            else if (minutesValue < 10)
            {
                ResultValue = "00:0" + minutesValue.ToString();
            }
            else
            {
                ResultValue = "00:" + minutesValue.ToString();
            }

            return ResultValue;

        }



        /// <summary>
        /// Writes each table of the DataSet to its own sheet in memory and returns the stream
        /// rewound to position 0, and the caller then owns it. Each sheet has three merged title
        /// lines, a blank line, a styled heading row on row 5 and then the data, with a thin border
        /// on every data and heading cell.
        /// </summary>
        public static MemoryStream CreateExcelDocumentStreaming(DataSet objDataSet, string dateFormat, string[] strDateColumns, string selectedMonth, string exportedOn, string excelTitle)
        {
            MemoryStream stream = new MemoryStream();

            using (XLWorkbook wb = new XLWorkbook(XLEventTracking.Disabled))
            {
                foreach (DataTable dt in objDataSet.Tables)
                {
                    // The table name becomes the sheet name, and a blank name falls back to
                    // "Sheet".
                    var ws = wb.Worksheets.Add(!string.IsNullOrWhiteSpace(dt.TableName) ? dt.TableName : "Sheet");
                    int totalCols = dt.Columns.Count;
                    int rowNumber = 1;

                    // Title Row
                    ws.Cell(rowNumber, 1).Value = excelTitle;
                    // Each title line is merged across as many columns as the table has.
                    ws.Range(rowNumber, 1, rowNumber, totalCols).Merge();
                    ws.Cell(rowNumber, 1).Style.Font.Bold = true;
                    ws.Cell(rowNumber, 1).Style.Font.FontSize = 18;
                    ws.Cell(rowNumber, 1).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                    rowNumber++;

                    // Selected Month Row
                    ws.Cell(rowNumber, 1).Value = "Selected Month - " + selectedMonth;
                    ws.Range(rowNumber, 1, rowNumber, totalCols).Merge();
                    ws.Cell(rowNumber, 1).Style.Font.Bold = true;
                    ws.Cell(rowNumber, 1).Style.Font.FontSize = 12;
                    rowNumber++;

                    // Exported Date Row
                    ws.Cell(rowNumber, 1).Value = "Exported On - " + exportedOn;
                    ws.Range(rowNumber, 1, rowNumber, totalCols).Merge();
                    ws.Cell(rowNumber, 1).Style.Font.FontSize = 11;
                    rowNumber++;

                    // Empty Row
                    rowNumber++;

                    // Header Row
                    int headerRowNumber = rowNumber;
                    for (int i = 0; i < totalCols; i++)
                    {
                        var headerCell = ws.Cell(headerRowNumber, i + 1);
                        // Square brackets are removed from column names for the heading text.
                        headerCell.Value = dt.Columns[i].ColumnName.Replace("[", "").Replace("]", "");
                        headerCell.Style.Font.Bold = true;
                        headerCell.Style.Font.FontColor = XLColor.White;
                        headerCell.Style.Fill.BackgroundColor = XLColor.FromHtml("#1f4e78");
                        headerCell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                        headerCell.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                    }

                    rowNumber++;

                    // Data Rows
                    HashSet<string> dateColSet = strDateColumns != null
                        ? new HashSet<string>(strDateColumns)
                        : new HashSet<string>();

                    foreach (DataRow row in dt.Rows)
                    {
                        for (int i = 0; i < totalCols; i++)
                        {
                            var cell = ws.Cell(rowNumber, i + 1);
                            var value = row[i];
                            if (value != DBNull.Value)
                            {
                                // A listed date column, matched by exact name, keeps real DateTime
                                // values and gets dateFormat, or dd-MMM-yyyy when dateFormat is
                                // blank. A listed column whose value is not a DateTime is written
                                // like any other value, and nulls become empty text.
                                if (dateColSet.Contains(dt.Columns[i].ColumnName) &&
                                    value is DateTime)
                                {
                                    DateTime dateValue = (DateTime)value;
                                    cell.Value = dateValue;
                                    cell.Style.DateFormat.Format = !string.IsNullOrWhiteSpace(dateFormat)
                                        ? dateFormat
                                        : "dd-MMM-yyyy";
                                }
                                else
                                {
                                    cell.Value = value;
                                }
                            }
                            else
                            {
                                cell.Value = string.Empty;
                            }
                            cell.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                        }
                        rowNumber++;
                    }

                    ws.Columns().AdjustToContents();
                    // Rows 1 to 5, up to and including the heading row, stay fixed while
                    // scrolling.
                    ws.SheetView.FreezeRows(headerRowNumber);
                }

                // The stream is created outside the using block, so it outlives the workbook that
                // is disposed here.
                wb.SaveAs(stream);
            }

            // Rewound so the caller reads the file from its start.
            stream.Position = 0;
            return stream;
        }


        /// <summary>
        /// Create Multiple Sheets in Excel File and Save it on provided File Path
        /// </summary>
        /// <param name="objDataSet"></param>
        /// <returns></returns>
        public static bool CreateExcelDocument(DataSet objDataSet, string xlsxFilePath, string DateFormat, string[] strDateColumns)
        {
            // Each table gets heading row 1 and data from row 2. Unlike the streaming writer,
            // every value is written as its ToString() text.
            using (XLWorkbook wb = new XLWorkbook())
            {
                int totalTable = 0;
                foreach (DataTable dt in objDataSet.Tables)
                {
                    totalTable++;

                    // Unnamed tables are numbered by position, so the third table gets Sheet_3.
                    string TableName = "Sheet_" + totalTable.ToString();

                    if (!string.IsNullOrWhiteSpace(dt.TableName))
                    {
                        TableName = dt.TableName;
                    }

                    var ws = wb.Worksheets.Add(TableName);

                    int colNumber = 1, rowNumber = 2;
                    //Add Column Names in header
                    foreach (DataColumn dc in dt.Columns)
                    {
                        ws.Cell(1, colNumber).Value = dc.ColumnName.Replace("[", "").Replace("]", "");
                        ws.Cell(1, colNumber).Style.Fill.SetBackgroundColor(XLColor.Gray);
                        // The width is fitted right after the heading is written and before any
                        // data, so it follows the heading text only.
                        ws.Column(colNumber).AdjustToContents();

                        colNumber++;
                    }

                    foreach (DataRow dr in dt.Rows)
                    {
                        //Reset After each Row
                        colNumber = 1;

                        foreach (DataColumn dc in dt.Columns)
                        {
                            // The cell type comes from GetDataType, then the value's ToString()
                            // text is written, and DBNull gives empty text.
                            ws.Cell(rowNumber, colNumber).DataType = GetDataType(dc.DataType);

                            ws.Cell(rowNumber, colNumber).Value = dr[dc.ColumnName].ToString();

                            //Apply date format to the listed date columns
                            if (!string.IsNullOrWhiteSpace(DateFormat) && strDateColumns != null && Array.IndexOf(strDateColumns, dc.ColumnName) >= 0)
                            {
                                // The format is applied only when DateFormat is set and the column
                                // name appears in strDateColumns, matched exactly.
                                ws.Cell(rowNumber, colNumber).Style.NumberFormat.Format = DateFormat;
                            }

                            colNumber++;
                        }
                        rowNumber++;
                    }
                }

                //Save Excel File on provided File Path
                wb.SaveAs(xlsxFilePath);
            }
            // Returns true whenever saving finishes; failures come out as exceptions.
            return true;
        }


        /// <summary>
        /// Map a column type to the Excel cell data type
        /// </summary>
        /// <param name="objDataType"></param>
        /// <returns></returns>
        public static XLDataType GetDataType(Type objDataType)
        {
            // Types not listed here, among them double, short, bool and string, map to Text.
            if (objDataType == typeof(DateTime))
            {
                return XLDataType.DateTime;
            }
            else if ((objDataType == typeof(decimal)) || (objDataType == typeof(float)) || (objDataType == typeof(int)) || (objDataType == typeof(long)))
            {
                return XLDataType.Number;
            }
            else
            {
                return XLDataType.Text;
            }
        }


        /// <summary>
        /// Get Excel color from color name
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static XLColor GetFontColor(string color)
        {
            // Names must match exactly, case included: "red" or an empty string gives NoColor, and
            // the callers use the result for both font and fill.
            if (color == "Red")
            { return XLColor.Red; }
            else if (color == "Yellow")
            { return XLColor.Yellow; }
            else if (color == "Green")
            { return XLColor.Green; }
            else if (color == "Blue")
            { return XLColor.Blue; }
            else if (color == "Black")
            { return XLColor.Black; }
            else
            { return XLColor.NoColor; }
        }

        /// <summary>
        /// Get horizontal alignment from alignment name
        /// </summary>
        /// <param name="Alignment"></param>
        /// <returns></returns>
        public static XLAlignmentHorizontalValues GetHorizontalAlignment(string Alignment)
        {
            // Unknown names, including empty ones, fall back to Left, the same as "Left".
            if (Alignment == "Left")
            { return XLAlignmentHorizontalValues.Left; }
            else if (Alignment == "Right")
            { return XLAlignmentHorizontalValues.Right; }
            else if (Alignment == "Center")
            { return XLAlignmentHorizontalValues.Center; }
            else
            { return XLAlignmentHorizontalValues.Left; }
        }

        /// <summary>
        /// Get vertical alignment from alignment name
        /// </summary>
        /// <param name="Alignment"></param>
        /// <returns></returns>
        public static XLAlignmentVerticalValues GetVerticalAlignment(string Alignment)
        {
            // Unknown names, including empty ones, fall back to Center.
            if (Alignment == "Bottom")
            { return XLAlignmentVerticalValues.Bottom; }
            else if (Alignment == "Center")
            { return XLAlignmentVerticalValues.Center; }
            else if (Alignment == "Top")
            { return XLAlignmentVerticalValues.Top; }
            else
            { return XLAlignmentVerticalValues.Center; }
        }


        /// <summary>
        /// Read all worksheets of an Excel file into a DataSet, one table per sheet
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>DataSet</returns>
        public static DataSet ReadXLSXFile_DataTable(string filePath)
        {
            // Each sheet becomes a table named after it. The first used row gives the column names
            // from its used cells, and every later used row gives one data row of strings.
            DataSet dataSet = new DataSet();

            using (XLWorkbook wb = new XLWorkbook(filePath))
            {
                foreach (IXLWorksheet ws in wb.Worksheets)
                {
                    DataTable dt = new DataTable(ws.Name);
                    // An empty sheet has no first used row, so it yields a table with no columns
                    // and no rows. Repeated heading text makes the column add throw, since column
                    // names must be unique in a DataTable, and blank heading cells are not used
                    // cells, so they add no column.
                    ws.FirstRowUsed()?.CellsUsed().ToList().ForEach(x => dt.Columns.Add(x.Value.ToString()));
                    // Skip(1) drops the heading row; blank rows between data rows are not used
                    // rows, so they are left out.
                    foreach (var row in ws.RowsUsed().Skip(1))
                    {
                        DataRow dr = dt.NewRow();

                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            // Cells are read by position from column A, one per heading column, so
                            // data lines up with the headings only when the heading cells start in
                            // column A with no gaps.
                            dr[i] = row.Cell(i + 1).Value.ToString();
                        }
                        dt.Rows.Add(dr);
                    }
                    dataSet.Tables.Add(dt);
                }
            }

            return dataSet;
        }
    }
}
